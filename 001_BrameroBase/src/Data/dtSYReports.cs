using System;
using System.Data;
using System.Data.SqlClient;
using Bramero.Base;

namespace Bramero.Base.Data
{
	/// <summary>
	/// This class is a result of executing "SYReports_GetByID".
	/// </summary>
	public sealed class dtSYReports
	{
		# region Fields names
		/// <summary>
		/// Represent the "ReportID" field in the database
		/// </summary>
		public const string FName_ReportID = "ReportID";
		/// <summary>
		/// Represent the "ReportGroupID" field in the database
		/// </summary>
		public const string FName_ReportGroupID = "ReportGroupID";
		/// <summary>
		/// Represent the "ReportName" field in the database
		/// </summary>
		public const string FName_ReportName = "ReportName";
		/// <summary>
		/// Represent the "VisibilityFlags" field in the database
		/// </summary>
		public const string FName_VisibilityFlags = "VisibilityFlags";
		/// <summary>
		/// Represent the "OrderByClause" field in the database
		/// </summary>
		public const string FName_OrderByClause = "OrderByClause";
		/// <summary>
		/// Represent the "ReportCaption" field in the database
		/// </summary>
		public const string FName_ReportCaption = "ReportCaption";
		/// <summary>
		/// Represent the "IsVisible" field in the database
		/// </summary>
		public const string FName_IsVisible = "IsVisible";
		/// <summary>
		/// Represent the "ReportType" field in the database
		/// </summary>
		public const string FName_ReportType = "ReportType";
		/// <summary>
		/// Represent the "DescAdmin" field in the database
		/// </summary>
		public const string FName_DescAdmin = "DescAdmin";
		/// <summary>
		/// Represent the "DescUser" field in the database
		/// </summary>
		public const string FName_DescUser = "DescUser";
		/// <summary>
		/// Represent the "ConnType" field in the database
		/// </summary>
		public const string FName_ConnType = "ConnType";
		/// <summary>
		/// Represent the "RptFileID" field in the database
		/// </summary>
		public const string FName_RptFileID = "RptFileID";
		/// <summary>
		/// Represent the "FileInDB" field in the database
		/// </summary>
		public const string FName_FileInDB = "FileInDB";
		/// <summary>
		/// Represent the "OutputType" field in the database
		/// </summary>
		public const string FName_OutputType = "OutputType";
		/// <summary>
		/// Represent the "RptFileID2" field in the database
		/// </summary>
		public const string FName_RptFileID2 = "RptFileID2";
		/// <summary>
		/// Represent the "Timeout" field in the database
		/// </summary>
		public const string FName_Timeout = "Timeout";
		/// <summary>
		/// Represent the "AdvOptions" field in the database
		/// </summary>
		public const string FName_AdvOptions = "AdvOptions";
		# endregion


		# region Fields in  this row
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_ReportID;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_ReportGroupID;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_ReportName;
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
		private string pF_ReportCaption;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private bool pF_IsVisible;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_ReportType;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_DescAdmin;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_DescUser;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_ConnType;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private int pF_RptFileID;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private bool pF_FileInDB;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_OutputType;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_RptFileID2;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private int pF_Timeout;
		/// <summary>
		/// The member holds the underlying data for the corresponding field in the database
		/// </summary>
		private string pF_AdvOptions;
		# endregion


		#region Constructors
		/// <summary>
		/// This constructor get a "DataRow" and set all the fields according to it
		/// </summary>
		/// <param name="Row">A data table row</param>
		public dtSYReports (DataRow Row) 
		{
			// A DBNull column leaves the field at its default: null for strings, 0 for numbers,
			// false for flags. String columns must really be strings, or the casts throw.
			if(Row[FName_ReportID] != System.DBNull.Value)
				pF_ReportID=(string)Row[FName_ReportID];
			if(Row[FName_ReportGroupID] != System.DBNull.Value)
				pF_ReportGroupID=(string)Row[FName_ReportGroupID];
			if(Row[FName_ReportName] != System.DBNull.Value)
				pF_ReportName=(string)Row[FName_ReportName];
			if(Row[FName_VisibilityFlags] != System.DBNull.Value)
				pF_VisibilityFlags=(string)Row[FName_VisibilityFlags];
			// Numeric and flag columns are read through ToString and then Parse, so they depend on
			// the text form of the boxed value. Bit columns give "True" or "False"; culture
			// affects number parsing.
			if(Row[FName_OrderByClause] != System.DBNull.Value) 
				pF_OrderByClause=double.Parse(Row[FName_OrderByClause].ToString());
			if(Row[FName_ReportCaption] != System.DBNull.Value)
				pF_ReportCaption=(string)Row[FName_ReportCaption];
			if(Row[FName_IsVisible] != System.DBNull.Value) 
				pF_IsVisible=bool.Parse(Row[FName_IsVisible].ToString());
			if(Row[FName_ReportType] != System.DBNull.Value)
				pF_ReportType=(string)Row[FName_ReportType];
			if(Row[FName_DescAdmin] != System.DBNull.Value)
				pF_DescAdmin=(string)Row[FName_DescAdmin];
			if(Row[FName_DescUser] != System.DBNull.Value)
				pF_DescUser=(string)Row[FName_DescUser];
			if(Row[FName_ConnType] != System.DBNull.Value)
				pF_ConnType=(string)Row[FName_ConnType];
			if(Row[FName_RptFileID] != System.DBNull.Value) 
				pF_RptFileID=int.Parse(Row[FName_RptFileID].ToString());
			if(Row[FName_FileInDB] != System.DBNull.Value) 
				pF_FileInDB=bool.Parse(Row[FName_FileInDB].ToString());
			if(Row[FName_OutputType] != System.DBNull.Value)
				pF_OutputType=(string)Row[FName_OutputType];
			if(Row[FName_RptFileID2] != System.DBNull.Value)
				pF_RptFileID2=(string)Row[FName_RptFileID2];
			// A DBNull timeout leaves 0, and DB_Update then writes 0 back rather than NULL.
			if(Row[FName_Timeout] != System.DBNull.Value) 
				pF_Timeout=int.Parse(Row[FName_Timeout].ToString());
			if(Row[FName_AdvOptions] != System.DBNull.Value)
				pF_AdvOptions=(string)Row[FName_AdvOptions];
		}

		/// <summary>
		/// This constructor simply init this class
		/// </summary>
		public dtSYReports () 
		{
		}
		#endregion
	
		#region Properties

		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_ReportID 
		{
			get { return pF_ReportID; }
			set { pF_ReportID = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_ReportGroupID 
		{
			get { return pF_ReportGroupID; }
			set { pF_ReportGroupID = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_ReportName 
		{
			get { return pF_ReportName; }
			set { pF_ReportName = value; }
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
		public string F_ReportCaption 
		{
			get { return pF_ReportCaption; }
			set { pF_ReportCaption = value; }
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
		public string F_ReportType 
		{
			get { return pF_ReportType; }
			set { pF_ReportType = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_DescAdmin 
		{
			get { return pF_DescAdmin; }
			set { pF_DescAdmin = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_DescUser 
		{
			get { return pF_DescUser; }
			set { pF_DescUser = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_ConnType 
		{
			get { return pF_ConnType; }
			set { pF_ConnType = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public int F_RptFileID 
		{
			get { return pF_RptFileID; }
			set { pF_RptFileID = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public bool F_FileInDB 
		{
			get { return pF_FileInDB; }
			set { pF_FileInDB = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_OutputType 
		{
			get { return pF_OutputType; }
			set { pF_OutputType = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_RptFileID2 
		{
			get { return pF_RptFileID2; }
			set { pF_RptFileID2 = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public int F_Timeout 
		{
			get { return pF_Timeout; }
			set { pF_Timeout = value; }
		}
		/// <summary>
		/// This property is related to one field in the database
		/// </summary>
		public string F_AdvOptions 
		{
			get { return pF_AdvOptions; }
			set { pF_AdvOptions = value; }
		}
		#endregion
	
		#region Methods

		/// <summary>
		/// This method uses an Insert or an Update stored procedures to update the database
		/// </summary>
		/// <param name="_ReportID">"_ReportID" pass this parameter when update the database</param>
		/// <param name="_ReportGroupID">"_ReportGroupID" pass this parameter when update the database</param>
		/// <param name="_ReportName">"_ReportName" pass this parameter when update the database</param>
		/// <param name="_VisibilityFlags">"_VisibilityFlags" pass this parameter when update the database</param>
		/// <param name="_OrderByClause">"_OrderByClause" pass this parameter when update the database</param>
		/// <param name="_ReportCaption">"_ReportCaption" pass this parameter when update the database</param>
		/// <param name="_IsVisible">"_IsVisible" pass this parameter when update the database</param>
		/// <param name="_ReportType">"_ReportType" pass this parameter when update the database</param>
		/// <param name="_DescAdmin">"_DescAdmin" pass this parameter when update the database</param>
		/// <param name="_DescUser">"_DescUser" pass this parameter when update the database</param>
		/// <param name="_ConnType">"_ConnType" pass this parameter when update the database</param>
		/// <param name="_RptFileID">"_RptFileID" pass this parameter when update the database</param>
		/// <param name="_FileInDB">"_FileInDB" pass this parameter when update the database</param>
		/// <param name="_OutputType">"_OutputType" pass this parameter when update the database</param>
		/// <param name="_RptFileID2">"_RptFileID2" pass this parameter when update the database</param>
		/// <param name="_Timeout">"_Timeout" pass this parameter when update the database</param>
		/// <param name="_AdvOptions">"_AdvOptions" pass this parameter when update the database</param>
		/// <returns>A SYReports instance filled with new values</returns>
		public static dtSYReports DB_Update(string _ReportID ,string _ReportGroupID ,string _ReportName ,string _VisibilityFlags ,double _OrderByClause ,string _ReportCaption ,bool _IsVisible ,string _ReportType ,string _DescAdmin ,string _DescUser ,string _ConnType ,int _RptFileID ,bool _FileInDB ,string _OutputType ,string _RptFileID2 ,int _Timeout ,string _AdvOptions)
		{
		    SqlParameter pReportID=new SqlParameter();
		    pReportID.ParameterName="@ReportID";
		    pReportID.Value=_ReportID;
		    pReportID.Direction=ParameterDirection.InputOutput;
		    pReportID.DbType=DbType.String;
		    pReportID.Size=50;
		    // The array order must match the 17 parameters the procedure expects. The report id is
		    // InputOutput and limited to 50 characters so an assigned key can come back.
		    SqlParameter[] myParams=new SqlParameter[17]{
			    pReportID,
			    new SqlParameter("@ReportGroupID",(_ReportGroupID==null ? (object)System.DBNull.Value : (object)_ReportGroupID)),
			    new SqlParameter("@ReportName",(_ReportName==null ? (object)System.DBNull.Value : (object)_ReportName)),
			    new SqlParameter("@VisibilityFlags",(_VisibilityFlags==null ? (object)System.DBNull.Value : (object)_VisibilityFlags)),
					new SqlParameter("@OrderByClause",(_OrderByClause)),
			    new SqlParameter("@ReportCaption",(_ReportCaption==null ? (object)System.DBNull.Value : (object)_ReportCaption)),
					new SqlParameter("@IsVisible",(_IsVisible)),
			    new SqlParameter("@ReportType",(_ReportType==null ? (object)System.DBNull.Value : (object)_ReportType)),
			    new SqlParameter("@DescAdmin",(_DescAdmin==null ? (object)System.DBNull.Value : (object)_DescAdmin)),
			    new SqlParameter("@DescUser",(_DescUser==null ? (object)System.DBNull.Value : (object)_DescUser)),
			    new SqlParameter("@ConnType",(_ConnType==null ? (object)System.DBNull.Value : (object)_ConnType)),
					new SqlParameter("@RptFileID",(_RptFileID)),
					new SqlParameter("@FileInDB",(_FileInDB)),
			    new SqlParameter("@OutputType",(_OutputType==null ? (object)System.DBNull.Value : (object)_OutputType)),
			    new SqlParameter("@RptFileID2",(_RptFileID2==null ? (object)System.DBNull.Value : (object)_RptFileID2)),
					new SqlParameter("@Timeout",(_Timeout)),
			    new SqlParameter("@AdvOptions",(_AdvOptions==null ? (object)System.DBNull.Value : (object)_AdvOptions))};

			// Only the id is read from the procedure's output; all other fields echo the
			// arguments. The string cast throws if the id comes back as DBNull.
			SqlParameterCollection Pc=DataReader.MSSQL_DB_Update("SYReports_Update",myParams);
			return new dtSYReports 
								{
									F_ReportID = (string)Pc["@ReportID"].Value,
									F_ReportGroupID = _ReportGroupID,
									F_ReportName = _ReportName,
									F_VisibilityFlags = _VisibilityFlags,
									F_OrderByClause = _OrderByClause,
									F_ReportCaption = _ReportCaption,
									F_IsVisible = _IsVisible,
									F_ReportType = _ReportType,
									F_DescAdmin = _DescAdmin,
									F_DescUser = _DescUser,
									F_ConnType = _ConnType,
									F_RptFileID = _RptFileID,
									F_FileInDB = _FileInDB,
									F_OutputType = _OutputType,
									F_RptFileID2 = _RptFileID2,
									F_Timeout = _Timeout,
									F_AdvOptions = _AdvOptions
								};
		}

		/// <summary>
		/// This method uses the stored procedure "SYReports_Update"
		/// to update the database with the current values in the instance
		/// </summary>
		/// <returns>A SYReports instance filled with new values</returns>
		public dtSYReports DB_Update()
		{
			// Writes this instance's values; the instance itself is not updated with any returned
			// id.
			return DB_Update(this.F_ReportID,this.F_ReportGroupID,this.F_ReportName,this.F_VisibilityFlags,this.F_OrderByClause,this.F_ReportCaption,this.F_IsVisible,this.F_ReportType,this.F_DescAdmin,this.F_DescUser,this.F_ConnType,this.F_RptFileID,this.F_FileInDB,this.F_OutputType,this.F_RptFileID2,this.F_Timeout,this.F_AdvOptions);
		}

		/// <summary>
		/// This method delete a row from the database based on the input parameters specified for the method
		/// </summary>
		/// <param name="_ReportID">"ReportID" pass this parameter to delete spacific row</param>
		public static void DB_Remove(string _ReportID)
		{
			SqlParameter[] myParams=new SqlParameter[1]{new SqlParameter("@ReportID",_ReportID)};

			DataReader.MSSQL_DB_Remove("SYReports_Remove",myParams);
		}

		/// <summary>
		/// This method returns a certain row from the database based on the input parameters specified for the method
		/// </summary>
		/// <param name="_ReportID">"ReportID" pass this parameter to return that specific row</param>
		/// <returns>A SYReports instance with all the data corresponding to that row in the database</returns>
		public static dtSYReports DB_GetByID(string _ReportID)
		{
			SqlParameter[] myParams=new SqlParameter[1]{new SqlParameter("@ReportID",_ReportID)};

			return (dtSYReports)DataReader.MSSQL_DB_GetRow(typeof(dtSYReports),"SYReports_GetByID",myParams);
		}
		
		/// <summary>
		/// This method returns all the rows from the database
		/// </summary>
		/// <returns>An array of instances of SYReports with all the data corresponding to each row in the database</returns>
		public static dtSYReports[] DB_Get()
		{
			return (dtSYReports[])DataReader.MSSQL_DB_Get(typeof(dtSYReports),"SYReports_Get");
		}

		/// <summary>
		/// This method returns rows from the database found by the specified criterias
		/// </summary>
		/// <param name="_ReportID">"ReportID" pass this parameter to search that specific row</param>
		/// <param name="_ReportGroupID">"ReportGroupID" pass this parameter to search that specific row</param>
		/// <param name="_ReportName">"ReportName" pass this parameter to search that specific row</param>
		/// <param name="_VisibilityFlags">"VisibilityFlags" pass this parameter to search that specific row</param>
		/// <param name="_OrderByClause">"OrderByClause" pass this parameter to search that specific row</param>
		/// <param name="_ReportCaption">"ReportCaption" pass this parameter to search that specific row</param>
		/// <param name="_IsVisible">"IsVisible" pass this parameter to search that specific row</param>
		/// <param name="_ReportType">"ReportType" pass this parameter to search that specific row</param>
		/// <param name="_DescAdmin">"DescAdmin" pass this parameter to search that specific row</param>
		/// <param name="_DescUser">"DescUser" pass this parameter to search that specific row</param>
		/// <param name="_ConnType">"ConnType" pass this parameter to search that specific row</param>
		/// <param name="_RptFileID">"RptFileID" pass this parameter to search that specific row</param>
		/// <param name="_FileInDB">"FileInDB" pass this parameter to search that specific row</param>
		/// <param name="_OutputType">"OutputType" pass this parameter to search that specific row</param>
		/// <param name="_RptFileID2">"RptFileID2" pass this parameter to search that specific row</param>
		/// <param name="_Timeout">"Timeout" pass this parameter to search that specific row</param>
		/// <param name="_AdvOptions">"AdvOptions" pass this parameter to search that specific row</param>
		/// <returns>An array of instances of SYReports with all the data corresponding to each row in the database</returns>
		public static dtSYReports[] DB_Search(string _ReportID ,string _ReportGroupID ,string _ReportName ,string _VisibilityFlags ,double _OrderByClause ,string _ReportCaption ,bool _IsVisible ,string _ReportType ,string _DescAdmin ,string _DescUser ,string _ConnType ,int _RptFileID ,bool _FileInDB ,string _OutputType ,string _RptFileID2 ,int _Timeout ,string _AdvOptions)
		{
			// Null string criteria are sent without DBNull conversion, so they are omitted and the
			// procedure's defaults apply. Ints, doubles and bools are always sent, so 0 or false
			// is an active value for the procedure to interpret.
			SqlParameter[] myParams=new SqlParameter[17]{
					new SqlParameter("@ReportID",_ReportID),
					new SqlParameter("@ReportGroupID",_ReportGroupID),
					new SqlParameter("@ReportName",_ReportName),
					new SqlParameter("@VisibilityFlags",_VisibilityFlags),
					new SqlParameter("@OrderByClause",_OrderByClause),
					new SqlParameter("@ReportCaption",_ReportCaption),
					new SqlParameter("@IsVisible",_IsVisible),
					new SqlParameter("@ReportType",_ReportType),
					new SqlParameter("@DescAdmin",_DescAdmin),
					new SqlParameter("@DescUser",_DescUser),
					new SqlParameter("@ConnType",_ConnType),
					new SqlParameter("@RptFileID",_RptFileID),
					new SqlParameter("@FileInDB",_FileInDB),
					new SqlParameter("@OutputType",_OutputType),
					new SqlParameter("@RptFileID2",_RptFileID2),
					new SqlParameter("@Timeout",_Timeout),
					new SqlParameter("@AdvOptions",_AdvOptions)};

			return (dtSYReports[])DataReader.MSSQL_DB_Get(typeof(dtSYReports),"SYReports_Search",myParams);
		}

		/// <summary>
		/// The member names are used as the option keys by AdvOptionGet through ToString. Renaming
		/// a member changes which key is looked up in the stored AdvOptions text.
		/// </summary>
		public enum eAdvOptionReport
			{
			RSServerUrl,
			RSUser,
			RSPass,
			RSOnlyDefinedParam,
			Encoding,
			Replace
			}

		/// <summary>
		/// Reads one option from this report's F_AdvOptions text, keyed by the enum name, and
		/// converts it to T through BaseClass.Shareds.AdvOptionGet.
		/// </summary>
		public T AdvOptionGet<T>(eAdvOptionReport _Option)
			{
			return BaseClass.Shareds.AdvOptionGet<T>(this.F_AdvOptions,_Option.ToString());
			}

		public static dtSYReports[] DB_GetByReportGroupID(string _ReportGroupID ,string _Filtr)
		{
			SqlParameter[] myParams=new SqlParameter[2]{
					new SqlParameter("@ReportGroupID",_ReportGroupID),
							new SqlParameter("@Filtr",_Filtr)};

			return (dtSYReports[])DataReader.MSSQL_DB_Get(typeof(dtSYReports),"SYReports_GetByReportGroupID",myParams);
		}

		/// <summary>
		/// Same lookup by group as DB_GetByReportGroupID, but through a separate procedure with no
		/// filter argument.
		/// </summary>
		public static dtSYReports[] DB_GetByReportGroupIDToUse(string _ReportGroupID)
		{
			SqlParameter[] myParams=new SqlParameter[1]{new SqlParameter("@ReportGroupID",_ReportGroupID)};

			return (dtSYReports[])DataReader.MSSQL_DB_Get(typeof(dtSYReports),"SYReports_GetByReportGroupIDToUse",myParams);
		}

		/// <summary>
		/// Runs the copy procedure through the remove helper because no result is read back. Only
		/// the procedure decides what rows are copied.
		/// </summary>
		public static void DB_CopyReport(string _ReportID ,string _NewReportID ,string _ReportGroupID)
		{
			SqlParameter[] myParams=new SqlParameter[3]{
					new SqlParameter("@ReportID",_ReportID),
							new SqlParameter("@NewReportID",_NewReportID),
							new SqlParameter("@ReportGroupID",_ReportGroupID)};

			DataReader.MSSQL_DB_Remove("SYReports_CopyReport",myParams);
		}

		/// <summary>
		/// Copies one query entry, identified by the table name, from one report to another under
		/// the new name, as a fire-and-forget procedure call.
		/// </summary>
		public static void DB_CopySelect(string _TableName ,string _NewTableName ,string _ReportID ,string _NewReportID)
		{
			SqlParameter[] myParams=new SqlParameter[4]{
					new SqlParameter("@TableName",_TableName),
							new SqlParameter("@NewTableName",_NewTableName),
							new SqlParameter("@ReportID",_ReportID),
							new SqlParameter("@NewReportID",_NewReportID)};

			DataReader.MSSQL_DB_Remove("SYReports_CopySelect",myParams);
		}

		/// <summary>
		/// Copies one field definition from one report to another under _NewFieldID; nothing is
		/// returned.
		/// </summary>
		public static void DB_CopyField(string _FieldID ,string _NewFieldID ,string _ReportID ,string _NewReportID)
		{
			SqlParameter[] myParams=new SqlParameter[4]{
					new SqlParameter("@FieldID",_FieldID),
							new SqlParameter("@NewFieldID",_NewFieldID),
							new SqlParameter("@ReportID",_ReportID),
							new SqlParameter("@NewReportID",_NewReportID)};

			DataReader.MSSQL_DB_Remove("SYReports_CopyField",myParams);
		}

		/// <summary>
		/// Records an error row; every null argument is sent as DBNull, so any of them may be left
		/// out.
		/// </summary>
		public static void DB_ErrorAdd(string _Title ,string _ErrSource ,string _ErrMessage ,string _FormID ,string _UserID ,string _DepID ,string _QS)
		{
			SqlParameter[] myParams=new SqlParameter[7]{new SqlParameter("@Title",(_Title==null ? (object)System.DBNull.Value : (object)_Title)),
							new SqlParameter("@ErrSource",(_ErrSource==null ? (object)System.DBNull.Value : (object)_ErrSource)),
							new SqlParameter("@ErrMessage",(_ErrMessage==null ? (object)System.DBNull.Value : (object)_ErrMessage)),
							new SqlParameter("@FormID",(_FormID==null ? (object)System.DBNull.Value : (object)_FormID)),
							new SqlParameter("@UserID",(_UserID==null ? (object)System.DBNull.Value : (object)_UserID)),
							new SqlParameter("@DepID",(_DepID==null ? (object)System.DBNull.Value : (object)_DepID)),
							new SqlParameter("@QS",(_QS==null ? (object)System.DBNull.Value : (object)_QS))};

			DataReader.MSSQL_DB_Update("VS_Errors_Add",myParams);
		}
		#endregion
	}
}
