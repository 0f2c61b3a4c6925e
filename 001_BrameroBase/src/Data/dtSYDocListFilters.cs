using System;
using System.Web;
using System.Data.OracleClient;
using System.Data;
using System.Data.SqlClient;
using Bramero.Base.Data;
namespace Bramero.Base.Data
{
	/// <summary>
	/// DBTYPE : SQL Server 
	/// DBJNAME : 5Download
	/// DBSNAME : Bramero.Base
	/// TBLNAME : SYDocListFilters
	/// TBLDESC : Risk Management Documentation Filters
	/// TBLPRUM : None
	/// </summary>
	public sealed class dtSYDocListFilters
	{
		// FIELD DESCRIPTIONS
		public const string FName_FilterID		= "FilterID";		// Record ID
		public const string FName_DocTypeID		= "DocTypeID";		// Document Type
		public const string FName_LabelText		= "LabelText";		// Field Label
		public const string FName_LabelWidth		= "LabelWidth";		// Label Width
		public const string FName_FilterType		= "FilterType";		// Field Type
		public const string FName_FilterWidth		= "FilterWidth";		// Field Width
		public const string FName_DefaultValue		= "DefaultValue";		// Default or Link Field
		public const string FName_FilterOrder		= "FilterOrder";		// Field Order
		public const string FName_Visible		= "Visible";		// Visible
		public const string FName_Roles		= "Roles";		// Roles to see
		public const string FName_DataSource		= "DataSource";		// Data Source

		// PRIVATE CLASS FIELDS FOR PROPERTY VALUES
		private string pF_FilterID;	
		private string pF_DocTypeID;	
		private string pF_LabelText;	
		private long pF_LabelWidth;	
		private string pF_FilterType;	
		private long pF_FilterWidth;	
		private string pF_DefaultValue;	
		private int pF_FilterOrder;	
		private bool pF_Visible;	
		private string pF_Roles;	
		private string pF_DataSource;	

		// CONSTRUCTOR
		public dtSYDocListFilters(DataRow Row)
		{
			// A column that is DBNull leaves its field at the type default: null for strings, 0
			// for widths and order, false for Visible. Every named column must still exist in the
			// row, or the indexer throws.
			if(Row[FName_FilterID] != System.DBNull.Value) pF_FilterID = (string)Row[FName_FilterID];
			if(Row[FName_DocTypeID] != System.DBNull.Value) pF_DocTypeID = (string)Row[FName_DocTypeID];
			if(Row[FName_LabelText] != System.DBNull.Value) pF_LabelText = (string)Row[FName_LabelText];
			// The value is parsed from its text form rather than cast, so any numeric column type
			// is accepted as long as its text fits a long; text such as "12.5" throws a
			// FormatException.
			if(Row[FName_LabelWidth] != System.DBNull.Value) pF_LabelWidth = long.Parse(Row[FName_LabelWidth].ToString());
			if(Row[FName_FilterType] != System.DBNull.Value) pF_FilterType = (string)Row[FName_FilterType];
			if(Row[FName_FilterWidth] != System.DBNull.Value) pF_FilterWidth = long.Parse(Row[FName_FilterWidth].ToString());
			if(Row[FName_DefaultValue] != System.DBNull.Value) pF_DefaultValue = (string)Row[FName_DefaultValue];
			if(Row[FName_FilterOrder] != System.DBNull.Value) pF_FilterOrder = int.Parse(Row[FName_FilterOrder].ToString());
			// bool.Parse accepts only "True" or "False" in any case, which is what a bit column
			// gives through ToString; a stored 1 or 0 held as an integer or string throws instead.
			if(Row[FName_Visible] != System.DBNull.Value) pF_Visible = bool.Parse(Row[FName_Visible].ToString());
			if(Row[FName_Roles] != System.DBNull.Value) pF_Roles = (string)Row[FName_Roles];
			if(Row[FName_DataSource] != System.DBNull.Value) pF_DataSource = (string)Row[FName_DataSource];
		}
		/// <summary>
		/// Used when building a record in code, as DB_Update does; every field starts at its type
		/// default until set.
		/// </summary>
		public dtSYDocListFilters()
		{
		}

		#region CLASS PROPERTIES
		// CLASS PROPERTIES
		/// <summary>
		/// Record ID
		/// </summary>
		public string F_FilterID
		{
			get	
			{ 
				return pF_FilterID;
			}
			set
			{
				pF_FilterID	= value;	
			}
		}
		/// <summary>
		/// Document Type
		/// </summary>
		public string F_DocTypeID
		{
			get	
			{ 
				return pF_DocTypeID;
			}
			set
			{
				pF_DocTypeID	= value;	
			}
		}
		/// <summary>
		/// Field Label
		/// </summary>
		public string F_LabelText
		{
			get	
			{ 
				return pF_LabelText;
			}
			set
			{
				pF_LabelText	= value;	
			}
		}
		/// <summary>
		/// Label Width
		/// </summary>
		public long F_LabelWidth
		{
			get	
			{ 
				return pF_LabelWidth;
			}
			set
			{
				pF_LabelWidth	= value;	
			}
		}
		/// <summary>
		/// Field Type
		/// </summary>
		public string F_FilterType
		{
			get	
			{ 
				return pF_FilterType;
			}
			set
			{
				pF_FilterType	= value;	
			}
		}
		/// <summary>
		/// Field Width
		/// </summary>
		public long F_FilterWidth
		{
			get	
			{ 
				return pF_FilterWidth;
			}
			set
			{
				pF_FilterWidth	= value;	
			}
		}
		/// <summary>
		/// Default or Link Field
		/// </summary>
		public string F_DefaultValue
		{
			get	
			{ 
				return pF_DefaultValue;
			}
			set
			{
				pF_DefaultValue	= value;	
			}
		}
		/// <summary>
		/// Field Order
		/// </summary>
		public int F_FilterOrder
		{
			get	
			{ 
				return pF_FilterOrder;
			}
			set
			{
				pF_FilterOrder	= value;	
			}
		}
		/// <summary>
		/// Visible
		/// </summary>
		public bool F_Visible
		{
			get	
			{ 
				return pF_Visible;
			}
			set
			{
				pF_Visible	= value;	
			}
		}
		/// <summary>
		/// Roles to see
		/// </summary>
		public string F_Roles
		{
			get	
			{ 
				return pF_Roles;
			}
			set
			{
				pF_Roles	= value;	
			}
		}
		/// <summary>
		/// Data Source
		/// </summary>
		public string F_DataSource
		{
			get	
			{ 
				return pF_DataSource;
			}
			set
			{
				pF_DataSource	= value;	
			}
		}
		#endregion
		#region STATIC METHODS
		// STATIC METHODS TO LOAD A RECORD

		/// <summary>
		/// 5Download Updates the record if the primary key exists. Creates if it does not exist.
		/// </summary>
		public static dtSYDocListFilters DB_Update(string _FilterID, string _DocTypeID, string _LabelText, long _LabelWidth, string _FilterType, long _FilterWidth, string _DefaultValue, int _FilterOrder, bool _Visible, string _Roles, string _DataSource)
		{
			// FilterID is in and out so the stored procedure can hand back the key it used, which
			// the returned record takes. The size of 50 is needed for an output string parameter;
			// a longer key coming back is cut to 50 characters.
			SqlParameter FilterIDParam = new SqlParameter();
			FilterIDParam.ParameterName = "@FilterID";
			// A null key is sent as a missing value, not as DBNull, unlike the other string
			// parameters below.
			FilterIDParam.Value = _FilterID;
			FilterIDParam.Direction = ParameterDirection.InputOutput;
			FilterIDParam.DbType = DbType.String;
			FilterIDParam.Size = 50;
			// Null strings become DBNull because a parameter whose Value is null is not sent at
			// all. The long, int and bool values are always sent, so an unset width goes in as 0
			// and an unset Visible as false.
			SqlParameter[] SqlParams = new SqlParameter[]{FilterIDParam,
			new SqlParameter("@DocTypeID", _DocTypeID==null?System.DBNull.Value:(object)_DocTypeID),
			new SqlParameter("@LabelText", _LabelText==null?System.DBNull.Value:(object)_LabelText),
			new SqlParameter("@LabelWidth", _LabelWidth),
			new SqlParameter("@FilterType", _FilterType==null?System.DBNull.Value:(object)_FilterType),
			new SqlParameter("@FilterWidth", _FilterWidth),
			new SqlParameter("@DefaultValue", _DefaultValue==null?System.DBNull.Value:(object)_DefaultValue),
			new SqlParameter("@FilterOrder", _FilterOrder),
			new SqlParameter("@Visible", _Visible),
			new SqlParameter("@Roles", _Roles==null?System.DBNull.Value:(object)_Roles),
			new SqlParameter("@DataSource", _DataSource==null?System.DBNull.Value:(object)_DataSource)
			};
			// The order of steps matters: the key is read back only after the procedure has run,
			// and the other fields are copied from the arguments, not reread from the table.
			SqlParameterCollection SqlParams2 = DataReader.MSSQL_DB_Update("SYDocListFilters_Update",SqlParams);
			dtSYDocListFilters toReturn = new dtSYDocListFilters();
			// The cast throws if the procedure leaves the key as DBNull.
			toReturn.F_FilterID = (string)SqlParams2["@FilterID"].Value;
			toReturn.F_DocTypeID = _DocTypeID;
			toReturn.F_LabelText = _LabelText;
			toReturn.F_LabelWidth = _LabelWidth;
			toReturn.F_FilterType = _FilterType;
			toReturn.F_FilterWidth = _FilterWidth;
			toReturn.F_DefaultValue = _DefaultValue;
			toReturn.F_FilterOrder = _FilterOrder;
			toReturn.F_Visible = _Visible;
			toReturn.F_Roles = _Roles;
			toReturn.F_DataSource = _DataSource;
			return toReturn;
		}

		/// <summary>
		/// 5Download Updates the record if the primary key exists. Creates if it does not exist.
		/// </summary>
		public dtSYDocListFilters DB_Update()
		{
			// Saves the current field values; the record returned is a new object, and this
			// instance is not given any key the procedure hands back.
			return DB_Update(F_FilterID, F_DocTypeID, F_LabelText, F_LabelWidth, F_FilterType, F_FilterWidth, F_DefaultValue, F_FilterOrder, F_Visible, F_Roles, F_DataSource);
		}

		/// <summary>
		/// 5Download Removes the record with the primary key values provided if it exists.
		/// </summary>
		public static void DB_Remove(string _FilterID)
		{
			DataReader.MSSQL_DB_Remove("SYDocListFilters_Remove",new SqlParameter[]{
			new SqlParameter("@FilterID", _FilterID)
			});
		}

		/// <summary>
		/// 5Download Gets the record with the primary key values provided if it exists.
		/// </summary>
		public static dtSYDocListFilters DB_GetByID(string _FilterID)
		{
			return (dtSYDocListFilters)DataReader.MSSQL_DB_GetRow(typeof(dtSYDocListFilters),"SYDocListFilters_GetByID",new SqlParameter[]{
			new SqlParameter("@FilterID", _FilterID)
			});

		}
		/// <summary>
		/// 5Download Gets all the records in the table SYDocListFilters.
		/// </summary>
		public static dtSYDocListFilters[] DB_Get()
		{
			return (dtSYDocListFilters[])DataReader.MSSQL_DB_Get(typeof(dtSYDocListFilters),"SYDocListFilters_Get");
		}
		/// <summary>
		/// 5Download Searches for records with the values provided. 
		/// </summary>
		public static dtSYDocListFilters[] DB_Search(string _FilterID, string _DocTypeID, string _LabelText, long _LabelWidth, string _FilterType, long _FilterWidth, string _DefaultValue, int _FilterOrder, bool _Visible, string _Roles, string _DataSource)
		{
			// Unlike DB_Update, null strings are not turned into DBNull here, so a null argument
			// leaves that parameter unsent. The numeric and bool parameters are always sent, so a
			// search can never leave them out; a 0 or false goes in as a real value.
			SqlParameter[] paramList = new SqlParameter[]{
			new SqlParameter("@FilterID", _FilterID),
			new SqlParameter("@DocTypeID", _DocTypeID),
			new SqlParameter("@LabelText", _LabelText),
			new SqlParameter("@LabelWidth", _LabelWidth),
			new SqlParameter("@FilterType", _FilterType),
			new SqlParameter("@FilterWidth", _FilterWidth),
			new SqlParameter("@DefaultValue", _DefaultValue),
			new SqlParameter("@FilterOrder", _FilterOrder),
			new SqlParameter("@Visible", _Visible),
			new SqlParameter("@Roles", _Roles),
			new SqlParameter("@DataSource", _DataSource)
			};
			return (dtSYDocListFilters[])DataReader.MSSQL_DB_Get(typeof(dtSYDocListFilters),"SYDocListFilters_Search",paramList);
		}
		/// <summary>
		/// 5Download Removes the record with the foreign key values provided if it exists from SYDocListFilters.
		/// </summary>
		public static void DB_RemoveByDocTypeID(string _DocTypeID)
		{
			DataReader.MSSQL_DB_Remove("SYDocListFilters_RemoveByDocTypeID",new SqlParameter[]{
			new SqlParameter("@DocTypeID", _DocTypeID)
			});
		}
		/// <summary>
		/// 5Download Get record with the foreign key values provided if it exists from SYDocListFilters.
		/// </summary>
		public static dtSYDocListFilters[] DB_GetByDocID(string _DocID)
		{
			// The parameter name is @DocID, not @DocTypeID as used by DB_RemoveByDocTypeID, and
			// the stored procedure must match that name.
			return (dtSYDocListFilters[])DataReader.MSSQL_DB_Get(typeof(dtSYDocListFilters),"SYDocListFilters_GetByDocID", new SqlParameter("@DocID", _DocID));
		}
		#endregion
	}
}
