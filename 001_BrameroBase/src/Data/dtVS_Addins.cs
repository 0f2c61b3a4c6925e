/*
 * Maps rows of add-in data to a typed object and wraps the commands that write, remove, fetch and
 * search them. The DataRow constructor reads each column named by an FName_ constant and leaves a
 * field at its default when the column holds DBNull. The static DB_ methods build SqlParameter
 * arrays and pass them, with a command name, to DataReader, which returns either the parameters or
 * typed objects. On the way in, null and DateTime.MinValue stand for database NULL, mirroring the
 * defaults a DBNull column leaves on the way out.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Bramero.Tools;

namespace Bramero.Base.Data
{
    public sealed class dtVS_Addins
    {
        /// <summary>
        /// Column names read by the row constructor; each must match a column of the table handed
        /// to it.
        /// </summary>
        public const string FName_ID = "ID";
        public const string FName_IsActive = "IsActive";
        public const string FName_AddinName = "AddinName";
        public const string FName_Path = "Path";
        public const string FName_CREDATE = "CREDATE";
        public const string FName_CREUSER = "CREUSER";
        public const string FName_UPDDATE = "UPDDATE";
        public const string FName_UPDUSER = "UPDUSER";

        #region Fields
        string pF_ID;
        bool pF_IsActive;
        string pF_AddinName;
        string pF_Path;
        DateTime pF_CREDATE;
        string pF_CREUSER;
        DateTime pF_UPDDATE;
        string pF_UPDUSER;
        #endregion

        #region Constructors
        public dtVS_Addins(DataRow Row)
        {
            // Every named column must exist in the row's table, or the indexer throws
            // ArgumentException. Strings are cast directly, so a column of another type throws
            // InvalidCastException.
            if (Row[FName_ID] != DBNull.Value)
                pF_ID = (string)Row[FName_ID];

            // The value is parsed from its text. A bit column boxes to bool, whose text "True" or
            // "False" parses back, while a text value such as "1" throws FormatException.
            if (Row[FName_IsActive] != DBNull.Value)
                pF_IsActive = bool.Parse(Row[FName_IsActive].ToString());

            if (Row[FName_AddinName] != DBNull.Value)
                pF_AddinName = (string)Row[FName_AddinName];

            if (Row[FName_Path] != DBNull.Value)
                pF_Path = (string)Row[FName_Path];

            // Dates round-trip through the current culture's default text form, which keeps whole
            // seconds only, so fractions of a second are dropped.
            if (Row[FName_CREDATE] != DBNull.Value)
                pF_CREDATE = DateTime.Parse(Row[FName_CREDATE].ToString());

            if (Row[FName_CREUSER] != DBNull.Value)
                pF_CREUSER = (string)Row[FName_CREUSER];

            if (Row[FName_UPDDATE] != DBNull.Value)
                pF_UPDDATE = DateTime.Parse(Row[FName_UPDDATE].ToString());

            if (Row[FName_UPDUSER] != DBNull.Value)
                pF_UPDUSER = (string)Row[FName_UPDUSER];



        }
        public dtVS_Addins()
        {
        }
        #endregion

        #region Properties
        public string F_ID
        {
            get { return pF_ID; }
            set { pF_ID = value; }
        }
        public bool F_IsActive
        {
            get { return pF_IsActive; }
            set { pF_IsActive = value; }
        }
        public string F_AddinName
        {
            get { return pF_AddinName; }
            set { pF_AddinName = value; }
        }
        public string F_Path
        {
            get { return pF_Path; }
            set { pF_Path = value; }
        }
        public DateTime F_CREDATE
        {
            get { return pF_CREDATE; }
            set { pF_CREDATE = value; }
        }
        public string F_CREUSER
        {
            get { return pF_CREUSER; }
            set { pF_CREUSER = value; }
        }
        public DateTime F_UPDDATE
        {
            get { return pF_UPDDATE; }
            set { pF_UPDDATE = value; }
        }
        public string F_UPDUSER
        {
            get { return pF_UPDUSER; }
            set { pF_UPDUSER = value; }
        }

        #endregion

        #region Primary Keys
        #endregion

        #region Dataurega Methods
        public static dtVS_Addins DB_Update(string _ID, bool _IsActive, string _AddinName, string _Path, DateTime _CREDATE, string _CREUSER, DateTime _UPDDATE, string _UPDUSER)
        {
            SqlParameter ParamOut = new SqlParameter();
            ParamOut.ParameterName = "@ID";
            ParamOut.Value = _ID;
            ParamOut.Direction = ParameterDirection.InputOutput;
            ParamOut.DbType = DbType.String;
            ParamOut.Size = 50;

            // null strings and MinValue dates become DBNull. A row loaded from a DBNull date holds
            // MinValue, so writing it back sends NULL again.
            SqlParameter[] Parameters = new SqlParameter[] { 
					ParamOut
					 ,new SqlParameter("@IsActive",_IsActive)
					 ,new SqlParameter("@AddinName",_AddinName == null ? DBNull.Value : (object)_AddinName)
					 ,new SqlParameter("@Path",_Path == null ? DBNull.Value : (object)_Path)
					 ,new SqlParameter("@CREDATE",_CREDATE == DateTime.MinValue ? DBNull.Value : (object)_CREDATE)
					 ,new SqlParameter("@CREUSER",_CREUSER == null ? DBNull.Value : (object)_CREUSER)
					 ,new SqlParameter("@UPDDATE",_UPDDATE == DateTime.MinValue ? DBNull.Value : (object)_UPDDATE)
					 ,new SqlParameter("@UPDUSER",_UPDUSER == null ? DBNull.Value : (object)_UPDUSER)
            };

            SqlParameterCollection Parameters2 = DataReader.MSSQL_DB_Update("VS_Addins_Update", Parameters);

            dtVS_Addins Row = new dtVS_Addins
            {
                F_ID = (string)Parameters2["@ID"].Value,
                F_IsActive = _IsActive,
                F_AddinName = _AddinName,
                F_Path = _Path,
                F_CREDATE = _CREDATE,
                F_CREUSER = _CREUSER,
                F_UPDDATE = _UPDDATE,
                F_UPDUSER = _UPDUSER
            };

            return Row;

        }
        /// <summary>
        /// Sends this object's current fields, but the result is a separate object. A key set by
        /// the command lands on the result, not on this instance.
        /// </summary>
        public dtVS_Addins DB_Update()
        {
            return DB_Update(F_ID, F_IsActive, F_AddinName, F_Path, F_CREDATE, F_CREUSER, F_UPDDATE, F_UPDUSER);
        }

        public static void DB_Remove(string _ID)
        {
            SqlParameter[] Parameters = new SqlParameter[] { 
					 new SqlParameter("@ID",_ID)
            };

            DataReader.MSSQL_DB_Remove("VS_Addins_Remove", Parameters);
        }

        public static dtVS_Addins DB_GetByID(string _ID)
        {
            SqlParameter[] Parameters = new SqlParameter[] { 
					 new SqlParameter("@ID",_ID)
            };

            // The cast passes a null result through unchanged.
            return (dtVS_Addins)DataReader.MSSQL_DB_GetRow(typeof(dtVS_Addins), "VS_Addins_GetByID", Parameters);

        }

        public static dtVS_Addins[] DB_Get()
        {
            return (dtVS_Addins[])DataReader.MSSQL_DB_Get(typeof(dtVS_Addins), "VS_Addins_Get");

        }

        /// <summary>
        /// Only the two dates map MinValue to DBNull here. Strings are passed as given, and
        /// IsActive is always sent as true or false.
        /// </summary>
        public static dtVS_Addins[] DB_Search(string _ID, bool _IsActive, string _AddinName, string _Path, DateTime _CREDATE, string _CREUSER, DateTime _UPDDATE, string _UPDUSER)
        {
            SqlParameter[] Parameters = new SqlParameter[] { 
					 new SqlParameter("@ID",_ID)
					 ,new SqlParameter("@IsActive",_IsActive)
					 ,new SqlParameter("@AddinName",_AddinName)
					 ,new SqlParameter("@Path",_Path)
					 ,new SqlParameter("@CREDATE",_CREDATE == DateTime.MinValue ? DBNull.Value : (object)_CREDATE)
					 ,new SqlParameter("@CREUSER",_CREUSER)
					 ,new SqlParameter("@UPDDATE",_UPDDATE == DateTime.MinValue ? DBNull.Value : (object)_UPDDATE)
					 ,new SqlParameter("@UPDUSER",_UPDUSER)
            };

            return (dtVS_Addins[])DataReader.MSSQL_DB_Get(typeof(dtVS_Addins), "VS_Addins_Search", Parameters);

        }
        #endregion
    }


}
