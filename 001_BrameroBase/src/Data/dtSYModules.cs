/*
 * Maps rows of the SYModules table, keyed by ModuleCode, to one object per row and runs the
 * table's stored procedures through the DataReader helper. The DataRow constructor turns one
 * result row into an instance, and the read methods return single instances or arrays cast from
 * the helper's results. DB_Update sends all five fields and reads back only the key from the
 * database. There is no shared state, and each static method makes one helper call.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Web.SessionState;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI;

//------------------------------------- Local Classes   -------------------------

namespace Bramero.Base.Data
{
    /// <summary>Summary description for TABLE SYModules
    /// FIELDS: 
    /// 			ModuleCode=>System.String
    /// 			ModuleDesc=>System.String
    /// 			VerticalCaption=>System.String
    /// 			INIFileName=>System.String
    /// 			Orders=>System.Double
    ///
    /// PRIMARY KEY: ModuleCode
    ///</summary>
    public sealed class dtSYModules
    {
        /// <summary>
        /// Column names the DataRow constructor indexes. A row missing any of these five makes the
        /// indexer throw ArgumentException.
        /// </summary>
        public const string FName_ModuleCode = "ModuleCode";
        public const string FName_ModuleDesc = "ModuleDesc";
        public const string FName_VerticalCaption = "VerticalCaption";
        public const string FName_INIFileName = "INIFileName";
        public const string FName_Orders = "Orders";

        #region Row

        /// <summary>
        /// DBNull columns are skipped, leaving null strings or an Orders of 0. String columns are
        /// cast directly and throw InvalidCastException if they hold another type.
        /// </summary>
        public dtSYModules(System.Data.DataRow Row)
        {
            if (Row[FName_ModuleCode] != System.DBNull.Value)
            {
                pF_ModuleCode = (string) Row[FName_ModuleCode];
            }

            if (Row[FName_ModuleDesc] != System.DBNull.Value)
            {
                pF_ModuleDesc = (string) Row[FName_ModuleDesc];
            }

            if (Row[FName_VerticalCaption] != System.DBNull.Value)
            {
                pF_VerticalCaption = (string) Row[FName_VerticalCaption];
            }

            if (Row[FName_INIFileName] != System.DBNull.Value)
            {
                pF_INIFileName = (string) Row[FName_INIFileName];
            }

            if (Row[FName_Orders] != System.DBNull.Value)
            {
                // Orders is a double parsed from its text. ToString and double.Parse both use the
                // current culture, so a stored 2.5 comes back as 2.5, while text that is not a
                // number throws FormatException.
                pF_Orders = double.Parse(Row[FName_Orders].ToString());
            }
        }

        /// <summary>
        /// Empty instance for setting properties before calling the instance DB_Update.
        /// </summary>
        public dtSYModules()
        {
        }

        private string pF_ModuleCode;

        public string F_ModuleCode
        {
            get { return pF_ModuleCode; }
            set { pF_ModuleCode = value; }
        }

        private string pF_ModuleDesc;

        public string F_ModuleDesc
        {
            get { return pF_ModuleDesc; }
            set { pF_ModuleDesc = value; }
        }

        private string pF_VerticalCaption;

        public string F_VerticalCaption
        {
            get { return pF_VerticalCaption; }
            set { pF_VerticalCaption = value; }
        }

        private string pF_INIFileName;

        public string F_INIFileName
        {
            get { return pF_INIFileName; }
            set { pF_INIFileName = value; }
        }

        private double pF_Orders;

        public double F_Orders
        {
            get { return pF_Orders; }
            set { pF_Orders = value; }
        }

        #endregion

        #region Static DB Methods

        /// <summary>
        /// Update, returns the stored record
        /// </summary>
        public static dtSYModules DB_Update(string _ModuleCode, string _ModuleDesc, 
            string _VerticalCaption, string _INIFileName, double _Orders)
        {
            SqlParameter[] InsParams = new SqlParameter[5];
            SqlParameterCollection ParamsMethod;//returned values
            // There is only one InputOutput key here, so its single parameter object is created up
            // front and filled in below.
            SqlParameter myParameter= new SqlParameter();


            //Key parameter
            myParameter.ParameterName= "@ModuleCode";
            myParameter.Value= _ModuleCode;
            // InputOutput lets SYModules_Update send the stored ModuleCode back, and Size 50 sets
            // the key length used in both directions.
            myParameter.Direction = ParameterDirection.InputOutput;
            myParameter.DbType = DbType.String;
            myParameter.Size = 50;
            InsParams[0] = myParameter; //Set in array

            //regular parameters in list
            InsParams[1] = new SqlParameter("@ModuleDesc", (_ModuleDesc != null)? (object)_ModuleDesc:System.DBNull.Value);
            InsParams[2] = new SqlParameter("@VerticalCaption", (_VerticalCaption != null)? (object)_VerticalCaption:System.DBNull.Value);
            InsParams[3] = new SqlParameter("@INIFileName", (_INIFileName != null)? (object)_INIFileName:System.DBNull.Value);
            // Null strings above are sent as DBNull. Orders is a value type and is always sent, so
            // the procedure receives 0 rather than NULL.
            InsParams[4] = new SqlParameter("@Orders", _Orders);

            ParamsMethod= DataReader.MSSQL_DB_Update("SYModules_Update", InsParams); //Execute stored procedure
            
            // Only ModuleCode comes from the database, and a DBNull key makes its cast throw
            // InvalidCastException. The other three fields echo the arguments.
            return new dtSYModules
            {
                F_ModuleCode= (string) ParamsMethod["@ModuleCode"].Value,
                F_ModuleDesc= _ModuleDesc,
                F_VerticalCaption= _VerticalCaption,
                F_INIFileName= _INIFileName,
                F_Orders= _Orders
                };
        }

        //Method no static del DB_Update
        public dtSYModules DB_Update()
        {
            // Returns a new object; this instance keeps its own values, including its key.
            return DB_Update(F_ModuleCode,F_ModuleDesc,F_VerticalCaption,F_INIFileName,F_Orders);
        }

        /// <summary>
        /// Remove by key
        /// </summary>
        public static void DB_Remove(string _ModuleCode)
        {
            DataReader.MSSQL_DB_Remove("SYModules_Remove",
                new SqlParameter("@ModuleCode", _ModuleCode)); 
        }

        /// <summary>
        /// Get a specific
        /// </summary>
        public static dtSYModules DB_GetByID(string _ModuleCode)
        {
            // The cast requires the helper to return a dtSYModules for this type.
            return (dtSYModules) DataReader.MSSQL_DB_GetRow(typeof(dtSYModules),"SYModules_GetByID",
                new SqlParameter("@ModuleCode", _ModuleCode)); 
        }

        /// <summary>
        /// Get all the records
        /// </summary>
        public static dtSYModules[] DB_Get()
        {
            return (dtSYModules[])DataReader.MSSQL_DB_Get (typeof(dtSYModules), "SYModules_Get"); //Stored procedure
        }

        /// <summary>
        /// Search By Example
        /// </summary>
        public static dtSYModules[] DB_Search(string _ModuleCode, string _ModuleDesc, 
            string _VerticalCaption, string _INIFileName, double _Orders)
        {
            // Null strings are passed unconverted, and Orders is always sent, so 0 reaches
            // SYModules_Search as an ordinary value.
            SqlParameter[] Parameters= new SqlParameter[]{ new SqlParameter("@ModuleCode", _ModuleCode), 
                new SqlParameter("@ModuleDesc", _ModuleDesc), 
                new SqlParameter("@VerticalCaption", _VerticalCaption), 
                new SqlParameter("@INIFileName", _INIFileName), new SqlParameter("@Orders", _Orders)}; //Parameter collection
            
            // The cast succeeds only if the helper returns an actual dtSYModules[].
            return (dtSYModules[])  DataReader.MSSQL_DB_Get(typeof(dtSYModules), "SYModules_Search", Parameters); //Execute stored procedure and convert to table
        }

        #endregion
    }
}
