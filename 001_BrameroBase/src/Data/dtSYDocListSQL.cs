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
	/// TBLNAME : SYDocListSQL
	/// TBLDESC : Source Configurations
	/// TBLPRUM : None
	/// </summary>
	public sealed class dtSYDocListSQL
	{
		// FIELD DESCRIPTIONS
		public const string FName_DocType		= "DocType";		// Document Type
		public const string FName_DocSQL		= "DocSQL";		// Document Source SQL
		public const string FName_DocSQLWhere		= "DocSQLWhere";		// Default Where Clause
		public const string FName_DocSQLOrderBy		= "DocSQLOrderBy";		// Default Order By
		public const string FName_Comment		= "Comment";		// Comment
		public const string FName_DocSQLGroupBy		= "DocSQLGroupBy";		// Group By Clause
		public const string FName_DocSQLIDValue		= "DocSQLIDValue";		// ID Value for Policy Config Table
		public const string FName_NotAutoLoad		= "NotAutoLoad";		// Not Auto Load
		public const string FName_AutoReload		= "AutoReload";		// Auto Reload After Popup
		public const string FName_Buttons		= "Buttons";		// Horizontal Buttons, Coma Delimited
		public const string FName_Caption		= "Caption";		// Caption
		public const string FName_GroupOn		= "GroupOn";		// Group Records On
		public const string FName_PageSize		= "PageSize";		// "25,50,100,200,500"

		// PRIVATE CLASS FIELDS FOR PROPERTY VALUES
		private string pF_DocType;	
		private string pF_DocSQL;	
		private string pF_DocSQLWhere;	
		private string pF_DocSQLOrderBy;	
		private string pF_Comment;	
		private string pF_DocSQLGroupBy;	
		private string pF_DocSQLIDValue;	
		private bool pF_NotAutoLoad;	
		private bool pF_AutoReload;	
		private string pF_Buttons;	
		private string pF_Caption;	
		private bool pF_GroupOn;	
		private int pF_PageSize;	

		// CONSTRUCTOR
		public dtSYDocListSQL(DataRow Row)
		{
			// A column that is DBNull leaves its field at the type default: null for strings,
			// false for the flags, 0 for PageSize. Every named column must still exist in the row,
			// or the indexer throws.
			if(Row[FName_DocType] != System.DBNull.Value) pF_DocType = (string)Row[FName_DocType];
			if(Row[FName_DocSQL] != System.DBNull.Value) pF_DocSQL = (string)Row[FName_DocSQL];
			if(Row[FName_DocSQLWhere] != System.DBNull.Value) pF_DocSQLWhere = (string)Row[FName_DocSQLWhere];
			if(Row[FName_DocSQLOrderBy] != System.DBNull.Value) pF_DocSQLOrderBy = (string)Row[FName_DocSQLOrderBy];
			if(Row[FName_Comment] != System.DBNull.Value) pF_Comment = (string)Row[FName_Comment];
			if(Row[FName_DocSQLGroupBy] != System.DBNull.Value) pF_DocSQLGroupBy = (string)Row[FName_DocSQLGroupBy];
			if(Row[FName_DocSQLIDValue] != System.DBNull.Value) pF_DocSQLIDValue = (string)Row[FName_DocSQLIDValue];
			// bool.Parse accepts only "True" or "False" in any case, which is what a bit column
			// gives through ToString; a stored 1 or 0 held as text or a number throws instead.
			if(Row[FName_NotAutoLoad] != System.DBNull.Value) pF_NotAutoLoad = bool.Parse(Row[FName_NotAutoLoad].ToString());
			if(Row[FName_AutoReload] != System.DBNull.Value) pF_AutoReload = bool.Parse(Row[FName_AutoReload].ToString());
			if(Row[FName_Buttons] != System.DBNull.Value) pF_Buttons = (string)Row[FName_Buttons];
			if(Row[FName_Caption] != System.DBNull.Value) pF_Caption = (string)Row[FName_Caption];
			if(Row[FName_GroupOn] != System.DBNull.Value) pF_GroupOn = bool.Parse(Row[FName_GroupOn].ToString());
			// The page size is parsed from its text form, so a stored "25" gives 25; text such as
			// "25,50" throws a FormatException, so only one number fits here even though the
			// comment on the column lists several.
			if(Row[FName_PageSize] != System.DBNull.Value) pF_PageSize = int.Parse(Row[FName_PageSize].ToString());
		}
		/// <summary>
		/// Used when building a record in code, as DB_Update does; every field starts at its type
		/// default until set.
		/// </summary>
		public dtSYDocListSQL()
		{
		}

		#region CLASS PROPERTIES
		// CLASS PROPERTIES
		/// <summary>
		/// Document Type
		/// </summary>
		public string F_DocType
		{
			get	
			{ 
				return pF_DocType;
			}
			set
			{
				pF_DocType	= value;	
			}
		}
		/// <summary>
		/// Document Source SQL
		/// </summary>
		public string F_DocSQL
		{
			get	
			{ 
				return pF_DocSQL;
			}
			set
			{
				pF_DocSQL	= value;	
			}
		}
		/// <summary>
		/// Default Where Clause
		/// </summary>
		public string F_DocSQLWhere
		{
			get	
			{ 
				return pF_DocSQLWhere;
			}
			set
			{
				pF_DocSQLWhere	= value;	
			}
		}
		/// <summary>
		/// Default Order By
		/// </summary>
		public string F_DocSQLOrderBy
		{
			get	
			{ 
				return pF_DocSQLOrderBy;
			}
			set
			{
				pF_DocSQLOrderBy	= value;	
			}
		}
		/// <summary>
		/// Comment
		/// </summary>
		public string F_Comment
		{
			get	
			{ 
				return pF_Comment;
			}
			set
			{
				pF_Comment	= value;	
			}
		}
		/// <summary>
		/// Group By Clause
		/// </summary>
		public string F_DocSQLGroupBy
		{
			get	
			{ 
				return pF_DocSQLGroupBy;
			}
			set
			{
				pF_DocSQLGroupBy	= value;	
			}
		}
		/// <summary>
		/// ID Value for Policy Config Table
		/// </summary>
		public string F_DocSQLIDValue
		{
			get	
			{ 
				return pF_DocSQLIDValue;
			}
			set
			{
				pF_DocSQLIDValue	= value;	
			}
		}
		/// <summary>
		/// Not Auto Load
		/// </summary>
		public bool F_NotAutoLoad
		{
			get	
			{ 
				return pF_NotAutoLoad;
			}
			set
			{
				pF_NotAutoLoad	= value;	
			}
		}
		/// <summary>
		/// Auto Reload After Popup
		/// </summary>
		public bool F_AutoReload
		{
			get	
			{ 
				return pF_AutoReload;
			}
			set
			{
				pF_AutoReload	= value;	
			}
		}
		/// <summary>
		/// Horizontal Buttons, Coma Delimited
		/// </summary>
		public string F_Buttons
		{
			get	
			{ 
				return pF_Buttons;
			}
			set
			{
				pF_Buttons	= value;	
			}
		}
		/// <summary>
		/// Caption
		/// </summary>
		public string F_Caption
		{
			get	
			{ 
				return pF_Caption;
			}
			set
			{
				pF_Caption	= value;	
			}
		}
		/// <summary>
		/// Group Records On
		/// </summary>
		public bool F_GroupOn
		{
			get	
			{ 
				return pF_GroupOn;
			}
			set
			{
				pF_GroupOn	= value;	
			}
		}
		/// <summary>
		/// "25,50,100,200,500"
		/// </summary>
		public int F_PageSize
		{
			get	
			{ 
				return pF_PageSize;
			}
			set
			{
				pF_PageSize	= value;	
			}
		}
		#endregion
		#region STATIC METHODS
		// STATIC METHODS TO LOAD A RECORD

		/// <summary>
		/// 5Download Updates the record if the primary key exists. Creates if it does not exist.
		/// </summary>
		public static dtSYDocListSQL DB_Update(string _DocType, string _DocSQL, string _DocSQLWhere, string _DocSQLOrderBy, string _Comment, string _DocSQLGroupBy, string _DocSQLIDValue, bool _NotAutoLoad, bool _AutoReload, string _Buttons, string _Caption, bool _GroupOn, int _PageSize)
		{
			// DocType is the key and goes both in and out so the stored procedure can hand back
			// the key it used, which the returned record takes. The size of 50 is needed for an
			// output string parameter; a longer value coming back is cut to 50 characters.
			SqlParameter DocTypeParam = new SqlParameter();
			DocTypeParam.ParameterName = "@DocType";
			// A null key is sent as a missing value, not as DBNull, unlike the other string
			// parameters below.
			DocTypeParam.Value = _DocType;
			DocTypeParam.Direction = ParameterDirection.InputOutput;
			DocTypeParam.DbType = DbType.String;
			DocTypeParam.Size = 50;
			// Null strings become DBNull because a parameter whose Value is null is not sent at
			// all. The bool and int values are always sent, so an unset PageSize is saved as 0 and
			// unset flags as false.
			SqlParameter[] SqlParams = new SqlParameter[]{DocTypeParam,
			new SqlParameter("@DocSQL", _DocSQL==null?System.DBNull.Value:(object)_DocSQL),
			new SqlParameter("@DocSQLWhere", _DocSQLWhere==null?System.DBNull.Value:(object)_DocSQLWhere),
			new SqlParameter("@DocSQLOrderBy", _DocSQLOrderBy==null?System.DBNull.Value:(object)_DocSQLOrderBy),
			new SqlParameter("@Comment", _Comment==null?System.DBNull.Value:(object)_Comment),
			new SqlParameter("@DocSQLGroupBy", _DocSQLGroupBy==null?System.DBNull.Value:(object)_DocSQLGroupBy),
			new SqlParameter("@DocSQLIDValue", _DocSQLIDValue==null?System.DBNull.Value:(object)_DocSQLIDValue),
			new SqlParameter("@NotAutoLoad", _NotAutoLoad),
			new SqlParameter("@AutoReload", _AutoReload),
			new SqlParameter("@Buttons", _Buttons==null?System.DBNull.Value:(object)_Buttons),
			new SqlParameter("@Caption", _Caption==null?System.DBNull.Value:(object)_Caption),
			new SqlParameter("@GroupOn", _GroupOn),
			new SqlParameter("@PageSize", _PageSize)
			};
			// The key is read back only after the procedure has run; every other field is copied
			// from the arguments, so anything the procedure changes or fills in is not seen in the
			// result.
			SqlParameterCollection SqlParams2 = DataReader.MSSQL_DB_Update("SYDocListSQL_Update",SqlParams);
			dtSYDocListSQL toReturn = new dtSYDocListSQL();
			// The cast throws if the procedure leaves the key as DBNull.
			toReturn.F_DocType = (string)SqlParams2["@DocType"].Value;
			toReturn.F_DocSQL = _DocSQL;
			toReturn.F_DocSQLWhere = _DocSQLWhere;
			toReturn.F_DocSQLOrderBy = _DocSQLOrderBy;
			toReturn.F_Comment = _Comment;
			toReturn.F_DocSQLGroupBy = _DocSQLGroupBy;
			toReturn.F_DocSQLIDValue = _DocSQLIDValue;
			toReturn.F_NotAutoLoad = _NotAutoLoad;
			toReturn.F_AutoReload = _AutoReload;
			toReturn.F_Buttons = _Buttons;
			toReturn.F_Caption = _Caption;
			toReturn.F_GroupOn = _GroupOn;
			toReturn.F_PageSize = _PageSize;
			return toReturn;
		}

		/// <summary>
		/// 5Download Updates the record if the primary key exists. Creates if it does not exist.
		/// </summary>
		public dtSYDocListSQL DB_Update()
		{
			// Saves the current field values; the record returned is a new object, and this
			// instance is not given any key the procedure hands back.
			return DB_Update(F_DocType, F_DocSQL, F_DocSQLWhere, F_DocSQLOrderBy, F_Comment, F_DocSQLGroupBy, F_DocSQLIDValue, F_NotAutoLoad, F_AutoReload, F_Buttons, F_Caption, F_GroupOn, F_PageSize);
		}

		/// <summary>
		/// 5Download Removes the record with the primary key values provided if it exists.
		/// </summary>
		public static void DB_Remove(string _DocType)
		{
			DataReader.MSSQL_DB_Remove("SYDocListSQL_Remove",new SqlParameter[]{
			new SqlParameter("@DocType", _DocType)
			});
		}

		/// <summary>
		/// 5Download Gets the record with the primary key values provided if it exists.
		/// </summary>
		public static dtSYDocListSQL DB_GetByID(string _DocType)
		{
			return (dtSYDocListSQL)DataReader.MSSQL_DB_GetRow(typeof(dtSYDocListSQL),"SYDocListSQL_GetByID",new SqlParameter[]{
			new SqlParameter("@DocType", _DocType)
			});

		}
		/// <summary>
		/// 5Download Gets all the records in the table SYDocListSQL.
		/// </summary>
		public static dtSYDocListSQL[] DB_Get()
		{
			return (dtSYDocListSQL[])DataReader.MSSQL_DB_Get(typeof(dtSYDocListSQL),"SYDocListSQL_Get");
		}
		/// <summary>
		/// 5Download Searches for records with the values provided. 
		/// </summary>
		public static dtSYDocListSQL[] DB_Search(string _DocType, string _DocSQL, string _DocSQLWhere, string _DocSQLOrderBy, string _Comment, string _DocSQLGroupBy, string _DocSQLIDValue, bool _NotAutoLoad, bool _AutoReload, string _Buttons, string _Caption, bool _GroupOn, int _PageSize)
		{
			// Unlike DB_Update, null strings are not turned into DBNull here, so a null argument
			// leaves that parameter unsent. The three flags and PageSize are always sent, so a
			// search can never leave them out; a 0 or false goes in as a real value.
			SqlParameter[] paramList = new SqlParameter[]{
			new SqlParameter("@DocType", _DocType),
			new SqlParameter("@DocSQL", _DocSQL),
			new SqlParameter("@DocSQLWhere", _DocSQLWhere),
			new SqlParameter("@DocSQLOrderBy", _DocSQLOrderBy),
			new SqlParameter("@Comment", _Comment),
			new SqlParameter("@DocSQLGroupBy", _DocSQLGroupBy),
			new SqlParameter("@DocSQLIDValue", _DocSQLIDValue),
			new SqlParameter("@NotAutoLoad", _NotAutoLoad),
			new SqlParameter("@AutoReload", _AutoReload),
			new SqlParameter("@Buttons", _Buttons),
			new SqlParameter("@Caption", _Caption),
			new SqlParameter("@GroupOn", _GroupOn),
			new SqlParameter("@PageSize", _PageSize)
			};
			return (dtSYDocListSQL[])DataReader.MSSQL_DB_Get(typeof(dtSYDocListSQL),"SYDocListSQL_Search",paramList);
		}
		#endregion
	}
}
