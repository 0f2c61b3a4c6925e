/*
 * Maps rows describing add-in methods to a typed object keyed by the pair AddinID and Method, and
 * wraps the commands that write, remove, fetch and search them. The DataRow constructor reads each
 * column named by an FName_ constant and leaves a field at its default on DBNull. The static DB_
 * methods build SqlParameter arrays and pass them, with a command name, to DataReader. null
 * strings and DateTime.MinValue stand for database NULL when writing, matching the defaults a
 * DBNull column leaves when reading. Params and Description are stored as plain text, with no
 * structure imposed here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Bramero.Tools;

namespace Bramero.Base.Data
{
    public sealed class dtVS_AddinsMethod
    {
        /// <summary>
        /// Column names read by the row constructor; each must match a column of the table handed
        /// to it.
        /// </summary>
        public const string FName_AddinID = "AddinID";
        public const string FName_Method = "Method";
        public const string FName_Params = "Params";
        public const string FName_Description = "Description";
        public const string FName_IsActive = "IsActive";
        public const string FName_CREDATE = "CREDATE";
        public const string FName_CREUSER = "CREUSER";
        public const string FName_UPDDATE = "UPDDATE";
        public const string FName_UPDUSER = "UPDUSER";

        #region Fields
        string pF_AddinID;
        string pF_Method;
        string pF_Params;
        string pF_Description;
        bool pF_IsActive;
        DateTime pF_CREDATE;
        string pF_CREUSER;
        DateTime pF_UPDDATE;
        string pF_UPDUSER;
        #endregion

        #region Constructors
        public dtVS_AddinsMethod(DataRow Row)
        {
            // Every named column must exist in the row's table, or the indexer throws
            // ArgumentException. Strings are cast directly, so a column of another type throws
            // InvalidCastException.
            if (Row[FName_AddinID] != DBNull.Value)
                pF_AddinID = (string)Row[FName_AddinID];

            if (Row[FName_Method] != DBNull.Value)
                pF_Method = (string)Row[FName_Method];

            if (Row[FName_Params] != DBNull.Value)
                pF_Params = (string)Row[FName_Params];

            if (Row[FName_Description] != DBNull.Value)
                pF_Description = (string)Row[FName_Description];

            // The value is parsed from its text. A bit column boxes to bool, whose text "True" or
            // "False" parses back, while a text value such as "1" throws FormatException.
            if (Row[FName_IsActive] != DBNull.Value)
                pF_IsActive = bool.Parse(Row[FName_IsActive].ToString());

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
        public dtVS_AddinsMethod()
        {
        }
        #endregion

        #region Properties
        public string F_AddinID
        {
            get { return pF_AddinID; }
            set { pF_AddinID = value; }
        }
        public string F_Method
        {
            get { return pF_Method; }
            set { pF_Method = value; }
        }
        public string F_Params
        {
            get { return pF_Params; }
            set { pF_Params = value; }
        }
        public string F_Description
        {
            get { return pF_Description; }
            set { pF_Description = value; }
        }
        public bool F_IsActive
        {
            get { return pF_IsActive; }
            set { pF_IsActive = value; }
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
        /// <summary>
        /// Writes one method record through VS_AddinsMethod_Update and returns a new object. Both
        /// key parts are InputOutput nvarchar parameters of size 50, so their values after the call
        /// come from the command and are bounded at 50 characters each. Every other field echoes
        /// the argument rather than what is stored.
        /// </summary>
        public static dtVS_AddinsMethod DB_Update(string _AddinID, string _Method, string _Params, string _Description, bool _IsActive, DateTime _CREDATE, string _CREUSER, DateTime _UPDDATE, string _UPDUSER)
        {
            SqlParameter ParamOut = new SqlParameter();
            ParamOut.ParameterName = "@AddinID";
            ParamOut.Value = _AddinID;
            ParamOut.Direction = ParameterDirection.InputOutput;
            ParamOut.DbType = DbType.String;
            ParamOut.Size = 50;

            // Set up like @AddinID, so the command can also supply or change the method name that
            // is read back.
            SqlParameter ParamOut2 = new SqlParameter();
            ParamOut2.ParameterName = "@Method";
            ParamOut2.Value = _Method;
            ParamOut2.Direction = ParameterDirection.InputOutput;
            ParamOut2.DbType = DbType.String;
            ParamOut2.Size = 50;

            // null strings and MinValue dates become DBNull, and IsActive is always sent. A loaded
            // row with a DBNull date holds MinValue, so writing it back sends NULL again.
            SqlParameter[] Parameters = new SqlParameter[] { 
					ParamOut
					 ,ParamOut2
					 ,new SqlParameter("@Params",_Params == null ? DBNull.Value : (object)_Params)
					 ,new SqlParameter("@Description",_Description == null ? DBNull.Value : (object)_Description)
					 ,new SqlParameter("@IsActive",_IsActive)
					 ,new SqlParameter("@CREDATE",_CREDATE == DateTime.MinValue ? DBNull.Value : (object)_CREDATE)
					 ,new SqlParameter("@CREUSER",_CREUSER == null ? DBNull.Value : (object)_CREUSER)
					 ,new SqlParameter("@UPDDATE",_UPDDATE == DateTime.MinValue ? DBNull.Value : (object)_UPDDATE)
					 ,new SqlParameter("@UPDUSER",_UPDUSER == null ? DBNull.Value : (object)_UPDUSER)
            };

            SqlParameterCollection Parameters2 = DataReader.MSSQL_DB_Update("VS_AddinsMethod_Update", Parameters);

            dtVS_AddinsMethod Row = new dtVS_AddinsMethod
            {
                F_AddinID = (string)Parameters2["@AddinID"].Value,
                F_Method = (string)Parameters2["@Method"].Value,
                F_Params = _Params,
                F_Description = _Description,
                F_IsActive = _IsActive,
                F_CREDATE = _CREDATE,
                F_CREUSER = _CREUSER,
                F_UPDDATE = _UPDDATE,
                F_UPDUSER = _UPDUSER
            };

            return Row;

        }
        /// <summary>
        /// Sends this object's current fields, but the result is a separate object. Key values set
        /// by the command land on the result, not on this instance.
        /// </summary>
        public dtVS_AddinsMethod DB_Update()
        {
            return DB_Update(F_AddinID, F_Method, F_Params, F_Description, F_IsActive, F_CREDATE, F_CREUSER, F_UPDDATE, F_UPDUSER);
        }

        /// <summary>
        /// Both key parts are needed to name one record. Each is passed as given, with no DBNull
        /// mapping.
        /// </summary>
        public static void DB_Remove(string _AddinID, string _Method)
        {
            SqlParameter[] Parameters = new SqlParameter[] { 
					new SqlParameter("@AddinID",_AddinID)
					 ,new SqlParameter("@Method",_Method)
            };

            DataReader.MSSQL_DB_Remove("VS_AddinsMethod_Remove", Parameters);
        }

        public static dtVS_AddinsMethod DB_GetByID(string _AddinID, string _Method)
        {
            SqlParameter[] Parameters = new SqlParameter[] { 
					 new SqlParameter("@AddinID",_AddinID)
					 ,new SqlParameter("@Method",_Method)
            };

            // The cast passes a null result through unchanged.
            return (dtVS_AddinsMethod)DataReader.MSSQL_DB_GetRow(typeof(dtVS_AddinsMethod), "VS_AddinsMethod_GetByID", Parameters);

        }

        public static dtVS_AddinsMethod[] DB_Get()
        {
            return (dtVS_AddinsMethod[])DataReader.MSSQL_DB_Get(typeof(dtVS_AddinsMethod), "VS_AddinsMethod_Get");

        }

        /// <summary>
        /// Only the two dates map MinValue to DBNull here. Strings are passed as given, and
        /// IsActive is always sent as true or false.
        /// </summary>
        public static dtVS_AddinsMethod[] DB_Search(string _AddinID, string _Method, string _Params, string _Description, bool _IsActive, DateTime _CREDATE, string _CREUSER, DateTime _UPDDATE, string _UPDUSER)
        {
            SqlParameter[] Parameters = new SqlParameter[] { 
					 new SqlParameter("@AddinID",_AddinID)
					 ,new SqlParameter("@Method",_Method)
					 ,new SqlParameter("@Params",_Params)
					 ,new SqlParameter("@Description",_Description)
					 ,new SqlParameter("@IsActive",_IsActive)
					 ,new SqlParameter("@CREDATE",_CREDATE == DateTime.MinValue ? DBNull.Value : (object)_CREDATE)
					 ,new SqlParameter("@CREUSER",_CREUSER)
					 ,new SqlParameter("@UPDDATE",_UPDDATE == DateTime.MinValue ? DBNull.Value : (object)_UPDDATE)
					 ,new SqlParameter("@UPDUSER",_UPDUSER)
            };

            return (dtVS_AddinsMethod[])DataReader.MSSQL_DB_Get(typeof(dtVS_AddinsMethod), "VS_AddinsMethod_Search", Parameters);

        }
        #endregion
    }


}
