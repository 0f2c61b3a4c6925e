/*
 * Holds one row of the SYExMaps table as four string properties and fetches the rows for a report
 * through a stored procedure. The constructor reads each column by the FName_ constants, and
 * DB_GetByReportIDToUse passes this type and a single @ReportID parameter to
 * DataReader.MSSQL_DB_Get, then casts the result to an array of this class.
 */
using System.Data.SqlClient;

namespace Bramero.Base.Data
{
    /// <summary>Summary description for TABLE SYExMaps
    /// FIELDS: 
    /// 			ReportID=>System.String
    /// 			TableName=>System.String
    /// 			Type=>System.String
    /// 			FieldName=>System.String
    ///</summary>
    public sealed class dtSYExMaps
    {
        /// <summary>
        /// The constructor reads columns by these names, so a row without any one of them makes the
        /// DataRow indexer throw ArgumentException.
        /// </summary>
        public const string FName_ReportID = "ReportID";
        public const string FName_TableName = "TableName";
        public const string FName_Type = "Type";
        public const string FName_FieldName = "FieldName";

        /// <summary>
        /// Builds an export map record from a result row; a NULL column leaves its string null.
        /// </summary>
        public dtSYExMaps(System.Data.DataRow Row)
        {
            // The cast expects a string column; a non-null value of another type throws
            // InvalidCastException.
            if (Row[FName_ReportID] != System.DBNull.Value)
                F_ReportID = (string)Row[FName_ReportID];
            if (Row[FName_TableName] != System.DBNull.Value)
                F_TableName = (string)Row[FName_TableName];
            if (Row[FName_Type] != System.DBNull.Value)
                F_Type = (string)Row[FName_Type];
            if (Row[FName_FieldName] != System.DBNull.Value)
                F_FieldName = (string)Row[FName_FieldName];
        }

        public string F_ReportID { get; set; }
        public string F_TableName { get; set; }
        public string F_Type { get; set; }
        public string F_FieldName { get; set; }

        public static dtSYExMaps[] DB_GetByReportIDToUse(string _ReportID)
        {
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@ReportID", _ReportID);
            return (dtSYExMaps[])DataReader.MSSQL_DB_Get(typeof(dtSYExMaps), "SYExMaps_GetByReportIDToUse", parameters);
        }
    }
}
