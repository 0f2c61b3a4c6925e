/*
 * Reads and writes SYUserActivity rows through stored procedures and also exposes session calls
 * that return a status code. The DataRow constructor copies named columns into private fields, and
 * the property setters let callers fill an object by hand. Each static DB_ method builds a
 * SqlParameter array and passes it with a procedure name to DataReader. The read methods also pass
 * typeof(dtSYUserActivity) so DataReader can build instances from rows. DB_Update,
 * DB_AutorizeActivity and DB_CheckActivity read InputOutput parameters back from the returned
 * collection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Bramero.Base.Data
{
	public sealed class dtSYUserActivity
	{

		/// <summary>
		/// These column names are shared by the row constructor and must match the result-set
		/// columns exactly, or the Row[...] lookups fail.
		/// </summary>
		public const string FName_ID = "ID";
		public const string FName_UserID = "UserID";
		public const string FName_Login = "Login";
		public const string FName_SessionID = "SessionID";
		public const string FName_lSid = "lSid";

		private int pF_ID;
		//------------------------------------
		//ID
		//------------------------------------
		private string pF_UserID;
		//------------------------------------
		//UserID
		//------------------------------------
		private DateTime pF_Login;
		//------------------------------------
		//Login
		//------------------------------------
		private string pF_SessionID;
		//------------------------------------
		//SessionID
		//------------------------------------
		private int pF_lSid;
		//------------------------------------
		//lSid
		//------------------------------------



		public dtSYUserActivity(DataRow Row)
		{

			// A column is copied only when it is not DBNull. So a NULL ID or lSid leaves 0, a NULL
			// Login leaves DateTime.MinValue, and NULL strings leave null.
			if (Row[FName_ID] != System.DBNull.Value)
			{
				// Parsing the ToString text instead of casting accepts any numeric column whose
				// text is a whole number, for example a bigint holding 42.
				pF_ID = int.Parse(Row[FName_ID].ToString());
			}
			if (Row[FName_UserID] != System.DBNull.Value)
			{
				pF_UserID = (string) Row[FName_UserID];
			}
			if (Row[FName_Login] != System.DBNull.Value)
			{
				// The value is turned into text and parsed back, so it passes through the current
				// culture's date format.
				pF_Login = DateTime.Parse(Row[FName_Login].ToString());
			}
			if (Row[FName_SessionID] != System.DBNull.Value)
			{
				pF_SessionID = (string) Row[FName_SessionID];
			}
			if (Row[FName_lSid] != System.DBNull.Value)
			{
				pF_lSid = int.Parse(Row[FName_lSid].ToString());
			}

		}

		/// <summary>
		/// The object initializers in DB_Update use this empty constructor.
		/// </summary>
		public dtSYUserActivity()
		{}

		public int F_ID
		{
			get {return pF_ID;}
			set {pF_ID = value;}
		}

		public string F_UserID
		{
			get {return pF_UserID;}
			set {pF_UserID = value;}
		}

		public DateTime F_Login
		{
			get {return pF_Login;}
			set {pF_Login = value;}
		}

		public string F_SessionID
		{
			get {return pF_SessionID;}
			set {pF_SessionID = value;}
		}

		public int F_lSid
		{
			get {return pF_lSid;}
			set {pF_lSid = value;}
		}

		public static dtSYUserActivity DB_Update(int _ID,string _UserID,DateTime _Login,string _SessionID,int _lSid)
		{

			SqlParameter[] ParamArray = new SqlParameter[5]{
				new SqlParameter{ParameterName="@ID",Value=_ID,Direction=ParameterDirection.InputOutput,DbType=DbType.Int32, Size=50},
				new SqlParameter("@UserID",_UserID == null?System.DBNull.Value:(object) _UserID),
				new SqlParameter("@Login",_Login == DateTime.MinValue?System.DBNull.Value:(object) _Login),
				new SqlParameter("@SessionID",_SessionID == null?System.DBNull.Value:(object) _SessionID),
				new SqlParameter("@lSid",_lSid),
			};

			SqlParameterCollection Param = DataReader.MSSQL_DB_Update("SYUserActivity_Update",ParamArray);

			return new dtSYUserActivity(){
				F_ID = (int)Param["@ID"].Value,
				F_UserID = _UserID,
				F_Login = _Login,
				F_SessionID = _SessionID,
				F_lSid = _lSid,
			};

		}

		/// <summary>
		/// This overload sends the current property values. It returns a new object and does not
		/// change F_ID on this instance.
		/// </summary>
		public dtSYUserActivity DB_Update()
		{
			return DB_Update(F_ID,F_UserID,F_Login,F_SessionID,F_lSid);
		}

		public static void DB_Remove (int _ID)
		{
			DataReader.MSSQL_DB_Remove("SYUserActivity_Remove",new SqlParameter{ParameterName="@ID",Value=_ID});
		}

		public static dtSYUserActivity DB_GetByID (int _ID)
		{
			return (dtSYUserActivity)DataReader.MSSQL_DB_GetRow(typeof(dtSYUserActivity),"SYUserActivity_GetByID",new SqlParameter{ParameterName="@ID",Value=_ID});
		}

		public static dtSYUserActivity[] DB_Get()
		{
			return (dtSYUserActivity[])DataReader.MSSQL_DB_Get(typeof(dtSYUserActivity),"SYUserActivity_Get");
		}

		/// <summary>
		/// Only Login has its MinValue mapped to DBNull here; ID and lSid are always sent as
		/// numbers, so 0 goes as 0.
		/// </summary>
		public static dtSYUserActivity[] DB_Search(int _ID,string _UserID,DateTime _Login,string _SessionID,int _lSid)
		{

			SqlParameter[] ParamArray = new SqlParameter[5]{
				new SqlParameter("@ID",_ID),
				new SqlParameter("@UserID",_UserID),
				new SqlParameter("@Login",_Login == DateTime.MinValue?System.DBNull.Value:(object) _Login),
				new SqlParameter("@SessionID",_SessionID),
				new SqlParameter("@lSid",_lSid),
			};

			return (dtSYUserActivity[])DataReader.MSSQL_DB_Get(typeof(dtSYUserActivity),"SYUserActivity_Search",ParamArray);

		}

		public static int DB_AutorizeActivity(string _UserID,string _SessionID)
		{

			SqlParameter[] ParamArray = new SqlParameter[3]{
				new SqlParameter{ParameterName="@Status",Value=0,Direction=ParameterDirection.InputOutput,DbType=DbType.Int32, Size=50},
				new SqlParameter("@UserID",_UserID),
				new SqlParameter("@SessionID",_SessionID),
			};

			SqlParameterCollection Param = DataReader.MSSQL_DB_Update("SYUserActivity_AutorizeActivity",ParamArray);

			return (int)Param["@Status"].Value;

		}

		/// <summary>
		/// This reuses the update path only to run the procedure; the returned parameter collection
		/// is ignored.
		/// </summary>
		public static void DB_UnautorizeActivity(string _UserID,string _SessionID,string _OptionalInfo)
		{
			DataReader.MSSQL_DB_Update("SYUserActivity_UnautorizeActivity",new SqlParameter[]{
					new SqlParameter("@UserID",_UserID),
					new SqlParameter("@SessionID",_SessionID),
					new SqlParameter("@OptionalInfo",_OptionalInfo),
					});

		}

		public static void DB_RefreshActivity(string _UserID,string _SessionID)
		{
			DataReader.MSSQL_DB_Update("SYUserActivity_RefreshActivity",new SqlParameter[]{
					new SqlParameter("@UserID",_UserID),
					new SqlParameter("@SessionID",_SessionID),
					});

		}

		public static int DB_CheckActivity(string _UserID,string _SessionID)
		{

			SqlParameter[] ParamArray = new SqlParameter[3]{
				new SqlParameter("@UserID",_UserID),
				new SqlParameter("@SessionID",_SessionID),
				new SqlParameter{ParameterName="@Status",Value=0,Direction=ParameterDirection.InputOutput,DbType=DbType.Int32, Size=50},
			};

			SqlParameterCollection Param = DataReader.MSSQL_DB_Update("SYUserActivity_CheckActivity",ParamArray);

			return (int)Param["@Status"].Value;

		}

	}

}
