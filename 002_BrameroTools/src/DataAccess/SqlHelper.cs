/*
 * Runs single commands, each on a connection created for that call and disposed when it returns,
 * so no connection is shared between calls. FillDataset lets the adapter open and close the
 * connection; ExecuteScalar opens it explicitly.
 */
using System.Data;
using System.Data.SqlClient;

namespace Bramero.Tools.DataAccess
{
    /// <summary>
    /// Runs a command on its own SqlConnection, opened from the given connection string.
    /// </summary>
    public static class SqlHelper
    {
        public static void FillDataset(string connectionString, CommandType commandType, string commandText, DataSet dataSet, string[] tableNames)
        {
            using (SqlConnection vConnection = new SqlConnection(connectionString))
            using (SqlDataAdapter vAdapter = new SqlDataAdapter(new SqlCommand(commandText, vConnection) { CommandType = commandType }))
            {
                // Result sets arrive as Table, Table1, Table2 and so on; mapping them in order
                // means {"A","B"} names the tables A and B. A null array throws, and unmapped
                // result sets keep their default names.
                for (int i = 0; i < tableNames.Length; i++)
                    vAdapter.TableMappings.Add(i == 0 ? "Table" : "Table" + i, tableNames[i]);
                vAdapter.Fill(dataSet);
            }
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection vConnection = new SqlConnection(connectionString))
            using (SqlCommand vCommand = new SqlCommand(commandText, vConnection) { CommandType = commandType })
            {
                // A null parameter array is allowed. ExecuteScalar returns the first column of the
                // first row, or null when there is no row.
                if (commandParameters != null)
                    vCommand.Parameters.AddRange(commandParameters);
                vConnection.Open();
                return vCommand.ExecuteScalar();
            }
        }
    }
}
