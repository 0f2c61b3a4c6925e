/*
 * Maps rows that record an add-in call (add-in, method, parameters and returned value) to a typed
 * object keyed by TranID, and wraps the commands that write, remove, fetch and search them. Unlike
 * the other row constructors in this set, most columns are read through ToString, so they accept
 * any column type. The static DB_ methods build SqlParameter arrays and pass them, with a command
 * name, to DataReader. When writing, null strings and DateTime.MinValue stand for database NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Bramero.Tools;

namespace Bramero.Base.Data
{
    public sealed class dtVS_AddinsReturn
    {
        /// <summary>
        /// Column names read by the row constructor; each must match a column of the table handed
        /// to it.
        /// </summary>
        public const string FName_TranID = "TranID";
        public const string FName_AddinID = "AddinID";
        public const string FName_Method = "Method";
        public const string FName_Params = "Params";
        public const string FName_ReturnValue = "ReturnValue";
        public const string FName_CREDATE = "CREDATE";
        public const string FName_CREUSER = "CREUSER";
        public const string FName_UPDDATE = "UPDDATE";
        public const string FName_UPDUSER = "UPDUSER";

        #region Fields
        string pF_TranID;
        string pF_AddinID;
        string pF_Method;
        string pF_Params;
        string pF_ReturnValue;
        DateTime pF_CREDATE;
        string pF_CREUSER;
        DateTime pF_UPDDATE;
        string pF_UPDUSER;
        #endregion

        #region Constructors
        public dtVS_AddinsReturn(DataRow Row)
        {
            // ToString accepts any column type. A uniqueidentifier or int TranID column, for
            // example, becomes its text form. The direct casts used for CREUSER and UPDUSER
            // instead throw InvalidCastException on a non-string column. A missing column throws
            // ArgumentException.
            if (Row[FName_TranID] != DBNull.Value)
                pF_TranID = Row[FName_TranID].ToString();

            if (Row[FName_AddinID] != DBNull.Value)
                pF_AddinID = Row[FName_AddinID].ToString();

            if (Row[FName_Method] != DBNull.Value)
                pF_Method = Row[FName_Method].ToString();

            if (Row[FName_Params] != DBNull.Value)
                pF_Params = Row[FName_Params].ToString();

            if (Row[FName_ReturnValue] != DBNull.Value)
                pF_ReturnValue = Row[FName_ReturnValue].ToString();

            // Dates round-trip through the current culture's default text form, which keeps whole
            // seconds only, so fractions of a second are dropped.
            if (Row[FName_CREDATE] != DBNull.Value)
                pF_CREDATE = DateTime.Parse((Row[FName_CREDATE].ToString()));

            if (Row[FName_CREUSER] != DBNull.Value)
                pF_CREUSER = (string)Row[FName_CREUSER];

            if (Row[FName_UPDDATE] != DBNull.Value)
                pF_UPDDATE = DateTime.Parse(Row[FName_UPDDATE].ToString());

            if (Row[FName_UPDUSER] != DBNull.Value)
                pF_UPDUSER = (string)Row[FName_UPDUSER];

        }
        public dtVS_AddinsReturn()
        {
        }
        #endregion

        #region Properties
        public string F_TranID
        {
            get { return pF_TranID; }
            set { pF_TranID = value; }
        }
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
        public string F_ReturnValue
        {
            get { return pF_ReturnValue; }
            set { pF_ReturnValue = value; }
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
        public static dtVS_AddinsReturn DB_Update(string _TranID, string _AddinID, string _Method, string _Params, string _ReturnValue, DateTime _CREDATE, string _CREUSER, DateTime _UPDDATE, string _UPDUSER)
        {
            SqlParameter ParamOut = new SqlParameter();
            ParamOut.ParameterName = "@TranID";
            ParamOut.Value = _TranID;
            ParamOut.Direction = ParameterDirection.InputOutput;
            ParamOut.DbType = DbType.String;
            ParamOut.Size = 50;

            // Every string argument, including AddinID and Method, maps null to DBNull, and
            // MinValue dates do the same. A loaded row with a DBNull date holds MinValue, so
            // writing it back sends NULL again.
            SqlParameter[] Parameters = new SqlParameter[] { 
					ParamOut
					 ,new SqlParameter("@AddinID",_AddinID == null ? DBNull.Value : (object)_AddinID)
					 ,new SqlParameter("@Method",_Method == null ? DBNull.Value : (object)_Method)
					 ,new SqlParameter("@Params",_Params == null ? DBNull.Value : (object)_Params)
					 ,new SqlParameter("@ReturnValue",_ReturnValue == null ? DBNull.Value : (object)_ReturnValue)
					 ,new SqlParameter("@CREDATE",_CREDATE == DateTime.MinValue ? DBNull.Value : (object)_CREDATE)
					 ,new SqlParameter("@CREUSER",_CREUSER == null ? DBNull.Value : (object)_CREUSER)
					 ,new SqlParameter("@UPDDATE",_UPDDATE == DateTime.MinValue ? DBNull.Value : (object)_UPDDATE)
					 ,new SqlParameter("@UPDUSER",_UPDUSER == null ? DBNull.Value : (object)_UPDUSER)
            };

            SqlParameterCollection Parameters2 = DataReader.MSSQL_DB_Update("VS_AddinsReturn_Update", Parameters);

            dtVS_AddinsReturn Row = new dtVS_AddinsReturn
            {
                F_TranID = (string)Parameters2["@TranID"].Value,
                F_AddinID = _AddinID,
                F_Method = _Method,
                F_Params = _Params,
                F_ReturnValue = _ReturnValue,
                F_CREDATE = _CREDATE,
                F_CREUSER = _CREUSER,
                F_UPDDATE = _UPDDATE,
                F_UPDUSER = _UPDUSER
            };

            return Row;

        }
        /// <summary>
        /// Sends this object's current fields, but the result is a separate object. A TranID set by
        /// the command lands on the result, not on this instance.
        /// </summary>
        public dtVS_AddinsReturn DB_Update()
        {
            return DB_Update(F_TranID, F_AddinID, F_Method, F_Params, F_ReturnValue, F_CREDATE, F_CREUSER, F_UPDDATE, F_UPDUSER);
        }

        /// <summary>
        /// Removes by TranID alone, passed as given.
        /// </summary>
        public static void DB_Remove(string _TranID)
        {
            SqlParameter[] Parameters = new SqlParameter[] { 
					 new SqlParameter("@TranID",_TranID)
            };

            DataReader.MSSQL_DB_Remove("VS_AddinsReturn_Remove", Parameters);
        }

        public static dtVS_AddinsReturn DB_GetByID(string _TranID)
        {
            SqlParameter[] Parameters = new SqlParameter[] { 
					 new SqlParameter("@TranID",_TranID)
            };

            // The cast passes a null result through unchanged.
            return (dtVS_AddinsReturn)DataReader.MSSQL_DB_GetRow(typeof(dtVS_AddinsReturn), "VS_AddinsReturn_GetByID", Parameters);

        }

        public static dtVS_AddinsReturn[] DB_Get()
        {
            return (dtVS_AddinsReturn[])DataReader.MSSQL_DB_Get(typeof(dtVS_AddinsReturn), "VS_AddinsReturn_Get");

        }

        /// <summary>
        /// Only the two dates map MinValue to DBNull here. Every string, ReturnValue included, is
        /// passed as given.
        /// </summary>
        public static dtVS_AddinsReturn[] DB_Search(string _TranID, string _AddinID, string _Method, string _Params, string _ReturnValue, DateTime _CREDATE, string _CREUSER, DateTime _UPDDATE, string _UPDUSER)
        {
            SqlParameter[] Parameters = new SqlParameter[] { 
					 new SqlParameter("@TranID",_TranID)
					 ,new SqlParameter("@AddinID",_AddinID)
					 ,new SqlParameter("@Method",_Method)
					 ,new SqlParameter("@Params",_Params)
					 ,new SqlParameter("@ReturnValue",_ReturnValue)
					 ,new SqlParameter("@CREDATE",_CREDATE == DateTime.MinValue ? DBNull.Value : (object)_CREDATE)
					 ,new SqlParameter("@CREUSER",_CREUSER)
					 ,new SqlParameter("@UPDDATE",_UPDDATE == DateTime.MinValue ? DBNull.Value : (object)_UPDDATE)
					 ,new SqlParameter("@UPDUSER",_UPDUSER)
            };

            return (dtVS_AddinsReturn[])DataReader.MSSQL_DB_Get(typeof(dtVS_AddinsReturn), "VS_AddinsReturn_Search", Parameters);

        }
        #endregion
    }


}
