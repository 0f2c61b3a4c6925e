using System.Data;
using System.Data.SqlClient;
using Bramero.Base.Configuration;

namespace Bramero.Base.Data
{
    /// <summary>
    /// Klasa pomocnicza dostępu do bazy danych MSSQL
    /// </summary>
    public sealed class DataAccess
    {
        /// <summary>
        /// Wypełnia zbiór danych wynikiem podanego zapytania SQL
        /// </summary>
        /// <param name="SQL">Treść zapytania</param>
        /// <param name="Dataset">Zbiór danych do wypełnienia</param>
        public static void FillDataset(string SQL, ref DataSet Dataset)
        {
            using (var conn = new SqlConnection(Configure.ConnectionStringMSSQL))
            {
                // ReconfigureConnection runs before the connection is opened. SqlDataAdapter opens
                // the connection itself in Fill and closes it again, because it found it closed.
                ReconfigureConnection(conn);
                using (var adapter = new SqlDataAdapter(SQL, conn))
                {
                    // Dataset is passed by ref but is never reassigned here, so the caller must
                    // supply an instance that is not null.
                    adapter.Fill(Dataset);
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Dostosowuje ustawienia otwartego połączenia
        /// </summary>
        /// <param name="conn">Połączenie</param>
        public static void ReconfigureConnection(SqlConnection conn)
        {
        }
    }
}
