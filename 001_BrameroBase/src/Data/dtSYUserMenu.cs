/*
 * Reads and writes per-user menu settings, where UserID and MenuKey together identify a row,
 * through stored procedures. Each row carries a module code and three flags that turn off insert,
 * edit and delete. The DataRow constructor and the property setters fill an object. The static DB_
 * methods send parameter arrays to DataReader, and DB_Update reads both key parameters back.
 * DB_Copy sends a source user and module together with a target user and module.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Bramero.Base.Data
{
	public sealed class dtSYUserMenu
	{

		public const string FName_UserID = "UserID";
		public const string FName_MenuKey = "MenuKey";
		public const string FName_ModuleCode = "ModuleCode";
		/// <summary>
		/// These three flag columns are read with bool.Parse on their text. A bit column gives
		/// "True" or "False", but a numeric 1 would give "1", which bool.Parse rejects.
		/// </summary>
		public const string FName_DisableInsert = "DisableInsert";
		public const string FName_DisableEdit = "DisableEdit";
		public const string FName_DisableDelete = "DisableDelete";

		private string pF_UserID;
		//------------------------------------
		//UserID
		//------------------------------------
		private string pF_MenuKey;
		//------------------------------------
		//MenuKey
		//------------------------------------
		private string pF_ModuleCode;
		//------------------------------------
		//ModuleCode
		//------------------------------------
		private bool pF_DisableInsert;
		//------------------------------------
		//DisableInsert
		//------------------------------------
		private bool pF_DisableEdit;
		//------------------------------------
		//DisableEdit
		//------------------------------------
		private bool pF_DisableDelete;
		//------------------------------------
		//DisableDelete
		//------------------------------------



		public dtSYUserMenu(DataRow Row)
		{

			// Columns that are DBNull are skipped, so missing strings stay null and missing flags
			// stay false.
			if (Row[FName_UserID] != System.DBNull.Value)
			{
				pF_UserID = (string) Row[FName_UserID];
			}
			if (Row[FName_MenuKey] != System.DBNull.Value)
			{
				pF_MenuKey = (string) Row[FName_MenuKey];
			}
			if (Row[FName_ModuleCode] != System.DBNull.Value)
			{
				pF_ModuleCode = (string) Row[FName_ModuleCode];
			}
			if (Row[FName_DisableInsert] != System.DBNull.Value)
			{
				pF_DisableInsert = bool.Parse(Row[FName_DisableInsert].ToString());
			}
			if (Row[FName_DisableEdit] != System.DBNull.Value)
			{
				pF_DisableEdit = bool.Parse(Row[FName_DisableEdit].ToString());
			}
			if (Row[FName_DisableDelete] != System.DBNull.Value)
			{
				pF_DisableDelete = bool.Parse(Row[FName_DisableDelete].ToString());
			}

		}

		public dtSYUserMenu()
		{}

		public string F_UserID
		{
			get {return pF_UserID;}
			set {pF_UserID = value;}
		}

		public string F_MenuKey
		{
			get {return pF_MenuKey;}
			set {pF_MenuKey = value;}
		}

		public string F_ModuleCode
		{
			get {return pF_ModuleCode;}
			set {pF_ModuleCode = value;}
		}

		public bool F_DisableInsert
		{
			get {return pF_DisableInsert;}
			set {pF_DisableInsert = value;}
		}

		public bool F_DisableEdit
		{
			get {return pF_DisableEdit;}
			set {pF_DisableEdit = value;}
		}

		public bool F_DisableDelete
		{
			get {return pF_DisableDelete;}
			set {pF_DisableDelete = value;}
		}

		/// <summary>
		/// Both keys are InputOutput strings of size 50, so the procedure can send key values back.
		/// The returned object takes UserID and MenuKey from those outputs and the other fields
		/// from the arguments.
		/// </summary>
		public static dtSYUserMenu DB_Update(string _UserID,string _MenuKey,string _ModuleCode,bool _DisableInsert,bool _DisableEdit,bool _DisableDelete)
		{

			SqlParameter[] ParamArray = new SqlParameter[6]{
				new SqlParameter{ParameterName="@MenuKey",Value=_MenuKey,Direction=ParameterDirection.InputOutput,DbType=DbType.String, Size=50},
				new SqlParameter{ParameterName="@UserID",Value=_UserID,Direction=ParameterDirection.InputOutput,DbType=DbType.String, Size=50},
				new SqlParameter("@ModuleCode",_ModuleCode == null?System.DBNull.Value:(object) _ModuleCode),
				new SqlParameter("@DisableInsert",_DisableInsert),
				new SqlParameter("@DisableEdit",_DisableEdit),
				new SqlParameter("@DisableDelete",_DisableDelete),
			};

			SqlParameterCollection Param = DataReader.MSSQL_DB_Update("SYUserMenu_Update",ParamArray);

			return new dtSYUserMenu(){
				F_UserID = (string)Param["@UserID"].Value,
				F_MenuKey = (string)Param["@MenuKey"].Value,
				F_ModuleCode = _ModuleCode,
				F_DisableInsert = _DisableInsert,
				F_DisableEdit = _DisableEdit,
				F_DisableDelete = _DisableDelete,
			};

		}

		/// <summary>
		/// This overload passes the current property values in the static method's order, UserID
		/// first, and returns a new object.
		/// </summary>
		public dtSYUserMenu DB_Update()
		{
			return DB_Update(F_UserID,F_MenuKey,F_ModuleCode,F_DisableInsert,F_DisableEdit,F_DisableDelete);
		}

		/// <summary>
		/// The arguments here are ordered MenuKey then UserID, the reverse of DB_Update's UserID
		/// then MenuKey, so callers must watch the order.
		/// </summary>
		public static void DB_Remove (string _MenuKey,string _UserID)
		{
			DataReader.MSSQL_DB_Remove("SYUserMenu_Remove",new SqlParameter{ParameterName="@MenuKey",Value=_MenuKey}
				,new SqlParameter{ParameterName="@UserID",Value=_UserID});
		}

		/// <summary>
		/// This uses the same MenuKey-then-UserID order as DB_Remove. The result is a single object
		/// cast from what DataReader returns.
		/// </summary>
		public static dtSYUserMenu DB_GetByID (string _MenuKey,string _UserID)
		{
			return (dtSYUserMenu)DataReader.MSSQL_DB_GetRow(typeof(dtSYUserMenu),"SYUserMenu_GetByID",new SqlParameter{ParameterName="@MenuKey",Value=_MenuKey}
				,new SqlParameter{ParameterName="@UserID",Value=_UserID});
		}

		public static dtSYUserMenu[] DB_Get()
		{
			return (dtSYUserMenu[])DataReader.MSSQL_DB_Get(typeof(dtSYUserMenu),"SYUserMenu_Get");
		}

		/// <summary>
		/// Search passes every argument unchanged. A false flag is sent as false, not as NULL, and
		/// null strings go in as they are.
		/// </summary>
		public static dtSYUserMenu[] DB_Search(string _UserID,string _MenuKey,string _ModuleCode,bool _DisableInsert,bool _DisableEdit,bool _DisableDelete)
		{

			SqlParameter[] ParamArray = new SqlParameter[6]{
				new SqlParameter("@UserID",_UserID),
				new SqlParameter("@MenuKey",_MenuKey),
				new SqlParameter("@ModuleCode",_ModuleCode),
				new SqlParameter("@DisableInsert",_DisableInsert),
				new SqlParameter("@DisableEdit",_DisableEdit),
				new SqlParameter("@DisableDelete",_DisableDelete),
			};

			return (dtSYUserMenu[])DataReader.MSSQL_DB_Get(typeof(dtSYUserMenu),"SYUserMenu_Search",ParamArray);

		}

		public static void DB_Copy(string _UserID,string _ModuleCode,string _UserIDCopyTo,string _ModuleCodeCopyTo)
		{
			DataReader.MSSQL_DB_Update("SYUserMenu_Copy",new SqlParameter[]{
					new SqlParameter("@UserID",_UserID),
					new SqlParameter("@ModuleCode",_ModuleCode),
					new SqlParameter("@UserIDCopy",_UserIDCopyTo),
					new SqlParameter("@ModuleCodeCopy",_ModuleCodeCopyTo),
					});

		}

	}

}
