using System;
using System.Data;
using System.Data.SqlClient;
using Bramero.Base;

namespace Bramero.Base.Data
{
	/// <summary>
	/// This class is a result of executing "SYReportGroup_GetByID".
	/// </summary>
	public sealed class dtSYReportGroup
	{
		# region Fields names
		/// <summary>
		/// Represent the "ReportGroupId" field in the database
		/// </summary>
		public const string FName_ReportGroupId = "ReportGroupId";
		/// <summary>
		/// Represent the "ReportGroupName" field in the database
		/// </summary>
		public const string FName_ReportGroupName = "ReportGroupName";
		/// <summary>
		/// Represent the "VisibilityFlags" field in the database
		/// </summary>
		public const string FName_VisibilityFlags = "VisibilityFlags";
		/// <summary>
		/// Represent the "OrderByClause" field in the database
		/// </summary>
		public const string FName_OrderByClause = "OrderByClause";
		/// <summary>
		/// Represent the "MenuItemID" field in the database
		/// </summary>
		public const string FName_MenuItemID = "MenuItemID";
		/// <summary>
		/// Represent the "IsVisible" field in the database
		/// </summary>
		public const string FName_IsVisible = "IsVisible";
		/// <summary>
		/// Represent the "DefaultReport" field in the database
		/// </summary>
		public const string FName_DefaultReport = "DefaultReport";
		# endregion


		# region Fields in  this row
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_ReportGroupId;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_ReportGroupName;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_VisibilityFlags;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private double pF_OrderByClause;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_MenuItemID;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private bool pF_IsVisible;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_DefaultReport;
		# endregion


		#region Constructors
		/// <summary>
		/// This constructor get a "DataRow" and set all the fields according to it
		/// </summary>
		/// <param name="Row">A data table row</param>
		public dtSYReportGroup (DataRow Row) 
		{
			// A DBNull column leaves the field at its default: null for strings, 0 for numbers,
			// false for flags. The direct string casts throw InvalidCastException if the column
			// comes back with any other type.
			if(Row[FName_ReportGroupId] != System.DBNull.Value)
				pF_ReportGroupId=(string)Row[FName_ReportGroupId];
			if(Row[FName_ReportGroupName] != System.DBNull.Value)
				pF_ReportGroupName=(string)Row[FName_ReportGroupName];
			if(Row[FName_VisibilityFlags] != System.DBNull.Value)
				pF_VisibilityFlags=(string)Row[FName_VisibilityFlags];
			// Going through ToString and Parse accepts any numeric column type, such as decimal or
			// int, at the cost of depending on the current culture's number format.
			if(Row[FName_OrderByClause] != System.DBNull.Value) 
				pF_OrderByClause=double.Parse(Row[FName_OrderByClause].ToString());
			if(Row[FName_MenuItemID] != System.DBNull.Value)
				pF_MenuItemID=(string)Row[FName_MenuItemID];
			// bool.Parse accepts only "True" or "False" text, which is what a bit column's boxed
			// bool gives from ToString; a numeric 0 or 1 column would throw FormatException.
			if(Row[FName_IsVisible] != System.DBNull.Value) 
				pF_IsVisible=bool.Parse(Row[FName_IsVisible].ToString());
			if(Row[FName_DefaultReport] != System.DBNull.Value)
				pF_DefaultReport=(string)Row[FName_DefaultReport];
		}

		/// <summary>
		/// This constructor simply init this class
		/// </summary>
		public dtSYReportGroup () 
		{
		}
		#endregion
	
		#region Properties

		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_ReportGroupId 
		{
			get { return pF_ReportGroupId; }
			set { pF_ReportGroupId = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_ReportGroupName 
		{
			get { return pF_ReportGroupName; }
			set { pF_ReportGroupName = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_VisibilityFlags 
		{
			get { return pF_VisibilityFlags; }
			set { pF_VisibilityFlags = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public double F_OrderByClause 
		{
			get { return pF_OrderByClause; }
			set { pF_OrderByClause = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_MenuItemID 
		{
			get { return pF_MenuItemID; }
			set { pF_MenuItemID = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public bool F_IsVisible 
		{
			get { return pF_IsVisible; }
			set { pF_IsVisible = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_DefaultReport 
		{
			get { return pF_DefaultReport; }
			set { pF_DefaultReport = value; }
		}
		#endregion
	
		#region Methods

		/// <summary>
		/// This method uses an Insert or an Update stored procedures to update the database
		/// </summary>
		/// <param name="_ReportGroupId">"_ReportGroupId" pass this parameter when update the database</param>
		/// <param name="_ReportGroupName">"_ReportGroupName" pass this parameter when update the database</param>
		/// <param name="_VisibilityFlags">"_VisibilityFlags" pass this parameter when update the database</param>
		/// <param name="_OrderByClause">"_OrderByClause" pass this parameter when update the database</param>
		/// <param name="_MenuItemID">"_MenuItemID" pass this parameter when update the database</param>
		/// <param name="_IsVisible">"_IsVisible" pass this parameter when update the database</param>
		/// <param name="_DefaultReport">"_DefaultReport" pass this parameter when update the database</param>
		/// <returns>A SYReportGroup instance filled with new values</returns>
		public static dtSYReportGroup DB_Update(string _ReportGroupId ,string _ReportGroupName ,string _VisibilityFlags ,double _OrderByClause ,string _MenuItemID ,bool _IsVisible ,string _DefaultReport)
		{
		    // The id is InputOutput with a fixed size of 50 so the procedure can hand back the key
		    // it assigns when inserting. A longer returned value would be cut to 50 characters.
		    SqlParameter pReportGroupId=new SqlParameter();
		    pReportGroupId.ParameterName="@ReportGroupId";
		    pReportGroupId.Value=_ReportGroupId;
		    pReportGroupId.Direction=ParameterDirection.InputOutput;
		    pReportGroupId.DbType=DbType.String;
		    pReportGroupId.Size=50;
		    // Null strings become DBNull explicitly, because a parameter whose Value is null is
		    // not sent at all and the procedure would then fail for a missing argument. Value-type
		    // fields are always sent as they are.
		    SqlParameter[] myParams=new SqlParameter[7]{
			    pReportGroupId,
			    new SqlParameter("@ReportGroupName",(_ReportGroupName==null ? (object)System.DBNull.Value : (object)_ReportGroupName)),
			    new SqlParameter("@VisibilityFlags",(_VisibilityFlags==null ? (object)System.DBNull.Value : (object)_VisibilityFlags)),
					new SqlParameter("@OrderByClause",(_OrderByClause)),
			    new SqlParameter("@MenuItemID",(_MenuItemID==null ? (object)System.DBNull.Value : (object)_MenuItemID)),
					new SqlParameter("@IsVisible",(_IsVisible)),
			    new SqlParameter("@DefaultReport",(_DefaultReport==null ? (object)System.DBNull.Value : (object)_DefaultReport))};

			// Only the id is read back from the database. Every other field of the result is the
			// caller's input, so any value the procedure changes or defaults is not reflected
			// here.
			SqlParameterCollection Pc=DataReader.MSSQL_DB_Update("SYReportGroup_Update",myParams);
			return new dtSYReportGroup 
								{
									F_ReportGroupId = (string)Pc["@ReportGroupId"].Value,
									F_ReportGroupName = _ReportGroupName,
									F_VisibilityFlags = _VisibilityFlags,
									F_OrderByClause = _OrderByClause,
									F_MenuItemID = _MenuItemID,
									F_IsVisible = _IsVisible,
									F_DefaultReport = _DefaultReport
								};
		}

		/// <summary>
		/// This method uses the stored procedure "SYReportGroup_Update"
		/// to update the database with the current values in the instance
		/// </summary>
		/// <returns>A SYReportGroup instance filled with new values</returns>
		public dtSYReportGroup DB_Update()
		{
			// The current instance is not changed; a new id assigned by an insert is only in the
			// returned object.
			return DB_Update(this.F_ReportGroupId,this.F_ReportGroupName,this.F_VisibilityFlags,this.F_OrderByClause,this.F_MenuItemID,this.F_IsVisible,this.F_DefaultReport);
		}

		/// <summary>
		/// This method delete a row from the database based on the input parameters specified for the method
		/// </summary>
		/// <param name="_ReportGroupId">"ReportGroupId" pass this parameter to delete spacific row</param>
		public static void DB_Remove(string _ReportGroupId)
		{
			// A null id is not converted to DBNull here, so the parameter is omitted and the
			// procedure receives no value for it.
			SqlParameter[] myParams=new SqlParameter[1]{new SqlParameter("@ReportGroupId",_ReportGroupId)};

			DataReader.MSSQL_DB_Remove("SYReportGroup_Remove",myParams);
		}

		/// <summary>
		/// This method returns a certain row from the database based on the input parameters specified for the method
		/// </summary>
		/// <param name="_ReportGroupId">"ReportGroupId" pass this parameter to return that specific row</param>
		/// <returns>A SYReportGroup instance with all the data corresponding to that row in the database</returns>
		public static dtSYReportGroup DB_GetByID(string _ReportGroupId)
		{
			SqlParameter[] myParams=new SqlParameter[1]{new SqlParameter("@ReportGroupId",_ReportGroupId)};

			return (dtSYReportGroup)DataReader.MSSQL_DB_GetRow(typeof(dtSYReportGroup),"SYReportGroup_GetByID",myParams);
		}
		
		/// <summary>
		/// This method returns all the rows from the database
		/// </summary>
		/// <returns>An array of instances of SYReportGroup with all the data corresponding to each row in the database</returns>
		public static dtSYReportGroup[] DB_Get()
		{
			return (dtSYReportGroup[])DataReader.MSSQL_DB_Get(typeof(dtSYReportGroup),"SYReportGroup_Get");
		}

		/// <summary>
		/// This method returns rows from the database found by the specified criterias
		/// </summary>
		/// <param name="_ReportGroupId">"ReportGroupId" pass this parameter to search that specific row</param>
		/// <param name="_ReportGroupName">"ReportGroupName" pass this parameter to search that specific row</param>
		/// <param name="_VisibilityFlags">"VisibilityFlags" pass this parameter to search that specific row</param>
		/// <param name="_OrderByClause">"OrderByClause" pass this parameter to search that specific row</param>
		/// <param name="_MenuItemID">"MenuItemID" pass this parameter to search that specific row</param>
		/// <param name="_IsVisible">"IsVisible" pass this parameter to search that specific row</param>
		/// <param name="_DefaultReport">"DefaultReport" pass this parameter to search that specific row</param>
		/// <returns>An array of instances of SYReportGroup with all the data corresponding to each row in the database</returns>
		public static dtSYReportGroup[] DB_Search(string _ReportGroupId ,string _ReportGroupName ,string _VisibilityFlags ,double _OrderByClause ,string _MenuItemID ,bool _IsVisible ,string _DefaultReport)
		{
			// Unlike DB_Update, null strings are passed without DBNull conversion, so those
			// parameters are left out. The procedure's own defaults then decide how an unset
			// criterion filters. Numbers and flags are always sent, even when zero or false.
			SqlParameter[] myParams=new SqlParameter[7]{
					new SqlParameter("@ReportGroupId",_ReportGroupId),
							new SqlParameter("@ReportGroupName",_ReportGroupName),
							new SqlParameter("@VisibilityFlags",_VisibilityFlags),
							new SqlParameter("@OrderByClause",_OrderByClause),
							new SqlParameter("@MenuItemID",_MenuItemID),
							new SqlParameter("@IsVisible",_IsVisible),
							new SqlParameter("@DefaultReport",_DefaultReport)};

			return (dtSYReportGroup[])DataReader.MSSQL_DB_Get(typeof(dtSYReportGroup),"SYReportGroup_Search",myParams);
		}

		/// <summary>
		/// Stores _ReportID as the default report of the group; either argument may be null and is
		/// then sent as DBNull.
		/// </summary>
		public static void DB_SetDefaultReport(string _ReportGroupId ,string _ReportID)
		{
			SqlParameter[] myParams=new SqlParameter[2]{new SqlParameter("@ReportGroupId",(_ReportGroupId==null ? (object)System.DBNull.Value : (object)_ReportGroupId)),
							new SqlParameter("@ReportID",(_ReportID==null ? (object)System.DBNull.Value : (object)_ReportID))};

			DataReader.MSSQL_DB_Update("SYReportGroup_SetDefaultReport",myParams);
		}

		/// <summary>
		/// Returns the first cell of the first row as text, which is an empty string when that cell
		/// is DBNull. If no rows come back, indexing row 0 throws.
		/// </summary>
		public static string DB_GetDefaultReport(string _ReportID)
		{
			SqlParameter[] myParams=new SqlParameter[1]{new SqlParameter("@ReportID",_ReportID)};

			DataTable Tbl=DataReader.MSSQL_DBDT_Get("SYReportGroup_GetDefaultReport",myParams);
			return Tbl.DefaultView[0][0].ToString();
		}

		/// <summary>
		/// _Filtr is passed through as given; null criteria are omitted rather than sent as DBNull.
		/// </summary>
		public static dtSYReportGroup[] DB_GetGroupsByID(string _ReportGroupId ,string _Filtr)
		{
			SqlParameter[] myParams=new SqlParameter[2]{
					new SqlParameter("@ReportGroupId",_ReportGroupId),
							new SqlParameter("@Filtr",_Filtr)};

			return (dtSYReportGroup[])DataReader.MSSQL_DB_Get(typeof(dtSYReportGroup),"SYReportGroup_GetGroupsByID",myParams);
		}

		#endregion
	}
}
