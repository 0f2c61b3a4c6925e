using System;
using System.Collections;
using System.Data;

using System.Data.SqlClient;
using System.Data.OracleClient;
using Bramero.Base.VisionData;
using Bramero.Base.Configuration;
namespace Bramero.Base.Data
{
    /// <summary>
    /// Klasa odpowiedzialna za pobieranie danych bazodanowych
    /// </summary>		
    public sealed class DataReader
    {
        /// <summary>
        /// Generyczna metoda zwracania tablicy obiektów na podstawie nazwy procedury składowanej oraz tablicy parametrów 
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        /// <returns></returns>
        [Obsolete("Używać z przedrostkami określającymi typ bazy MSSQL / ORACLE")]
        public static Array DB_Get(Type type, string proc, SqlParameter[] parms)
        {
            var objectList = new ArrayList();

            var dsDB = new DataSet();
            using (var conn = new SqlConnection(Configure.ConnectionStringMSSQL))
            {
                conn.Open();

                DataAccess.ReconfigureConnection(conn);

                using (var cmd = new SqlCommand(proc, conn)) 
                {
                    // ConnectionTimeout is given in seconds, the same unit as CommandTimeout, so
                    // the query is allowed as long as the login was. With a connection-string
                    // value of 15, a procedure running longer than 15 seconds fails.
                    cmd.CommandTimeout = conn.ConnectionTimeout;
                    cmd.CommandType = CommandType.StoredProcedure;
                    for (int i = 0; i < parms.Length; i++)
                    {
                        cmd.Parameters.Add(parms[i]);
                    }

                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        adapter.Fill(dsDB);
                        // The last table is used, so when a procedure returns several result sets
                        // only the final one is mapped. If it returns none, Tables.Count is 0 and
                        // the index -1 throws.
                        DataRow[] rows = dsDB.Tables[dsDB.Tables.Count - 1].Select();
                        for (int counter = 0; counter < rows.Length; counter++)
                        {
                            // Each row of the last result table becomes one object, so the target
                            // type must have a public constructor that takes a single DataRow; if
                            // it does not, Activator throws MissingMethodException.
                            objectList.Add(Activator.CreateInstance(type, new object[] { rows[counter] }));
                        }
                    }
                }
                conn.Close();
            }

            // ToArray(type) builds an array whose element type is the given type, so callers can
            // cast the result straight to an array of that class. With no rows it returns an empty
            // array, not null.
            return objectList.ToArray(type);
        }
        /// <summary>
        /// Generyczna metoda zwracania tablicy obiektów na podstawie nazwy procedury składowanej
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <returns></returns>
        [Obsolete("Używać z przedrostkami określającymi typ bazy MSSQL / ORACLE")]
        public static Array DB_Get(Type type, string proc)
        {
            return DB_Get(type, proc, new SqlParameter[0]);
        }

        /// <summary>
        /// Generyczna metoda zwracania tablicy obiektów na podstawie nazwy procedury składowanej oraz parametru
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parm">Parametr procedury składowanej</param>
        /// <returns></returns>
        [Obsolete("Używać z przedrostkami określającymi typ bazy MSSQL / ORACLE")]
        public static Array DB_Get(Type type, string proc, SqlParameter parm)
        {
            return DB_Get(type, proc, new SqlParameter[] { parm });
        }

        /// <summary>
        /// Metoda zwraca obiekt dataTable na podstawie nazwy procedury składowanej oraz tablicy parametrów
        /// </summary>
        /// <param name="proc">Nazwa procedru składowanej</param>
        /// <param name="parms">Tablica parametrów procedury składowanej</param>
        /// <returns></returns>
        [Obsolete("Używać z przedrostkami określającymi typ bazy MSSQL / ORACLE")]
        public static DataTable DBDT_Get(string proc, SqlParameter[] parms)
        {
            DataSet dsDB = new DataSet();
            // This overload connects through ConnectionString, whereas DB_Get connects through
            // ConnectionStringMSSQL, so the two can reach different databases.
            using (SqlConnection conn = new SqlConnection(Configure.ConnectionString))
            {
                conn.Open();

                DataAccess.ReconfigureConnection(conn);

                using (SqlCommand cmd = new SqlCommand(proc, conn))
                {
                    cmd.CommandTimeout = conn.ConnectionTimeout;
                    cmd.CommandType = CommandType.StoredProcedure;
                    for (int i = 0; i < parms.Length; i++)
                    {
                        cmd.Parameters.Add(parms[i]);
                    }
                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {
                        adapter.Fill(dsDB);
                    }
                }
                conn.Close();
            }
            // Only the first table is returned, and an empty DataSet throws
            // IndexOutOfRangeException here rather than returning null.
            return dsDB.Tables[0];
        }

        /// <summary>
        /// Metoda zwraca obiekt dataTable na podstawie nazwy procedury składowanej
        /// </summary>
        /// <param name="proc">Nazwa procedru składowanej</param>
        /// <returns></returns>
        [Obsolete("Używać z przedrostkami określającymi typ bazy MSSQL / ORACLE")]
        public static DataTable DBDT_Get(string proc)
        {
            return DBDT_Get(proc, new SqlParameter[0]);
        }

        /// <summary>
        /// Generyczna metoda zwracania obiektu na podstawie nazwy procedury składowanej oraz tablicy parametrów
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        /// <returns></returns>
        [Obsolete("Używać z przedrostkami określającymi typ bazy MSSQL / ORACLE")]
        public static object DB_GetRow(Type type, string proc, SqlParameter[] parms)
        {
            object result = null;

            DataSet dsDB = new DataSet();
            using (SqlConnection conn = new SqlConnection(Configure.ConnectionString))
            {
                conn.Open();

                DataAccess.ReconfigureConnection(conn);

                using (SqlCommand cmd = new SqlCommand(proc, conn))
                {
                    cmd.CommandTimeout = conn.ConnectionTimeout;
                    cmd.CommandType = CommandType.StoredProcedure;
                    for (int i = 0; i < parms.Length; i++)
                    {
                        cmd.Parameters.Add(parms[i]);
                    }

                    using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    {

                        adapter.Fill(dsDB);
                        // Only the first row of the first table is mapped and any further rows are
                        // ignored. The method returns null when the procedure returns no rows.
                        DataRow[] rows = dsDB.Tables[0].Select();
                        if (rows.Length > 0)
                        {
                            result = Activator.CreateInstance(type, new object[] { rows[0] });
                        }
                    }
                }
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }

            return result;
        }

        /// <summary>
        /// Generyczna metoda zwracania obiektu na podstawie nazwy procedury składowanej oraz parametru
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="param">Parametr</param>
        /// <returns></returns>
        [Obsolete("Używać z przedrostkami określającymi typ bazy MSSQL / ORACLE")]
        public static object DB_GetRow(Type type, string proc, SqlParameter param)
        {
            return DB_GetRow(type, proc, new SqlParameter[] { param });
        }

        /// <summary>
        /// Metoda modyfikacji danych (INSERT, UPDATE, DELETE)
        /// </summary>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        /// <returns></returns>
        [Obsolete("Używać z przedrostkami określającymi typ bazy MSSQL / ORACLE")]
        public static SqlParameterCollection DB_Update(string proc, SqlParameter[] parms)
        {
            // The connection and command are not wrapped in using blocks, so the finally block
            // below is the only place the connection gets closed.
            SqlConnection conn = new SqlConnection(Configure.ConnectionString);

            

            SqlCommand cmd = new SqlCommand(proc, conn);
            cmd.CommandTimeout = conn.ConnectionTimeout;
            cmd.CommandType = CommandType.StoredProcedure;
            for (int i = 0; i < parms.Length; i++)
            {
                cmd.Parameters.Add(parms[i]);
            }
            try
            {
                conn.Open();
                DataAccess.ReconfigureConnection(conn);
                cmd.ExecuteNonQuery();

                // The parameter collection is returned so that callers can read output and
                // InputOutput values after the procedure has run.
                return cmd.Parameters;
            }
            catch (SqlException)
            {
                throw;
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
        }


        /// <summary>
        /// Metoda kasowania danych dla podanego kryterium
        /// </summary>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="param">Parametr</param>
        [Obsolete("Używać z przedrostkami określającymi typ bazy MSSQL / ORACLE")]
        public static void DB_Remove(string proc, SqlParameter param)
        {
            DB_Remove(proc, new SqlParameter[] { param });
        }


        /// <summary>
        /// Metoda kasowania danych dla podanego kryterium
        /// </summary>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        [Obsolete("Używać z przedrostkami określającymi typ bazy MSSQL / ORACLE")]
        public static void DB_Remove(string proc, SqlParameter[] parms)
        {
            SqlConnection conn = new SqlConnection(Configure.ConnectionString);

            SqlCommand cmd = new SqlCommand(proc, conn);
            cmd.CommandTimeout = conn.ConnectionTimeout;
            cmd.CommandType = CommandType.StoredProcedure;
            for (int i = 0; i < parms.Length; i++)
            {
                cmd.Parameters.Add(parms[i]);
            }
            try
            {
                conn.Open();
                DataAccess.ReconfigureConnection(conn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
        }





        /// <summary>
        /// Generyczna metoda zwracania tablicy obiektów na podstawie nazwy procedury składowanej oraz tablicy parametrów
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        /// <returns></returns>
        public static Array MSSQL_DB_Get(Type type, string proc, params SqlParameter[] parms)
        {
            var objectList = new ArrayList();

            var dsDB = new DataSet();
            // In SOAP_VD mode the procedure runs on the remote data service instead of a local
            // connection, and the SqlParameter objects are used only for their names and values.
            if (Configure.ConnectionType == eConnectionType.SOAP_VD)
            {
                var vd = new VisionData.VisionData();
                vd.Url = Configure.SOAPUrl;
                var uc = new UserCredentials();
                uc.userName = Configure.SOAPUserName;
                uc.password = Configure.SOAPPassword;
                vd.UserCredentialsValue = uc;

                if (parms.Length > 0)
                {
                   // The parameters are sent as a single-row table named "VisionData" with one
                   // column per parameter. When there are no parameters no table is added and the
                   // service receives an empty DataSet.
                   var newDataTable =  new DataTable("VisionData");
                    for (int i = 0; i < parms.Length; i++) { //all parms are sql params
                        var dataColumn = new DataColumn();
                        // Substring(1) drops the first character of the name, so "@ItemKey"
                        // becomes the column "ItemKey". Every parameter name therefore needs a
                        // one-character prefix, or its first letter is lost. Two parameters with
                        // the same name make Columns.Add throw DuplicateNameException.
                        dataColumn.ColumnName = parms[i].ParameterName.Substring(1);
                        if (parms[i].Value != null && parms[i].Value != DBNull.Value) dataColumn.DataType = parms[i].Value.GetType();
                        newDataTable.Columns.Add(dataColumn);
                    }

                    var newRow = newDataTable.NewRow();
                    for (int i = 0; i < parms.Length; i++) //all parms are sql params
                    {
                        newRow[parms[i].ParameterName.Substring(1)] = parms[i].Value;
                    }
                    newDataTable.Rows.Add(newRow);
                    dsDB.Tables.Add(newDataTable);
                }
                // The DataSet returned by the service replaces the local one, and mapping below
                // reads its last table in the same way as the SQL path.
                dsDB = vd.exec(proc, dsDB);
                var rows = dsDB.Tables[dsDB.Tables.Count - 1].Select();
                for (int counter = 0; counter < rows.Length; counter++)
                {
                    objectList.Add(Activator.CreateInstance(type, new object[] { rows[counter] }));
                }
            }
            else
            {
                using (var conn = new SqlConnection(Configure.ConnectionStringMSSQL))
                {
                    conn.Open();
                    DataAccess.ReconfigureConnection(conn);

                    using (var cmd = new SqlCommand(proc, conn))
                    {
                        cmd.CommandTimeout = conn.ConnectionTimeout;
                        cmd.CommandType = CommandType.StoredProcedure;
                        for (int i = 0; i < parms.Length; i++)
                        {
                            cmd.Parameters.Add(parms[i]);
                        }

                        using (var adapter = new SqlDataAdapter(cmd))
                        {
                            adapter.Fill(dsDB);
                            var rows = dsDB.Tables[dsDB.Tables.Count - 1].Select();
                            for (int counter = 0; counter < rows.Length; counter++)
                            {
                                objectList.Add(Activator.CreateInstance(type, new object[] { rows[counter] }));
                            }
                        }
                    }
                    conn.Close();
                }
            }
            return objectList.ToArray(type);
        }

        public static Array MSSQL_DB_Get(Type type, string proc)
        {
            return MSSQL_DB_Get(type, proc, new SqlParameter[0]);
        }
        public static Array MSSQL_DB_Get(Type type, string proc, SqlParameter parm)
        {
            return MSSQL_DB_Get(type, proc, new SqlParameter[] { parm });
        }


        /// <summary>
        /// Metoda zwraca obiekt dataTable na podstawie nazwy procedury składowanej oraz tablicy parametrów
        /// </summary>
        /// <param name="proc">Nazwa procedru składowanej</param>
        /// <param name="parms">Tablica parametrów procedury składowanej</param>
        /// <returns></returns>
        public static DataTable MSSQL_DBDT_Get(string proc, params SqlParameter[] parms)
        {
            var dsDB = new DataSet();
            if (Configure.ConnectionType == eConnectionType.SOAP_VD)
            {
                var vd = new VisionData.VisionData();
                vd.Url = Configure.SOAPUrl;
                var uc = new UserCredentials();
                uc.userName = Configure.SOAPUserName;
                uc.password = Configure.SOAPPassword;
                vd.UserCredentialsValue = uc;

                if (parms.Length > 0)
                {
                    var newDataTable = new DataTable("VisionData");
                    for (int i = 0; i < parms.Length; i++) { //all parms are sql params
                        var dataColumn = new DataColumn();
                        dataColumn.ColumnName = parms[i].ParameterName.Substring(1);
                        if (parms[i].Value != null && parms[i].Value != DBNull.Value) dataColumn.DataType = parms[i].Value.GetType();
                        newDataTable.Columns.Add(dataColumn);
                    }

                    var newRow = newDataTable.NewRow();
                    for (int i = 0; i < parms.Length; i++) //all parms are sql params
                    {
                        newRow[parms[i].ParameterName.Substring(1)] = parms[i].Value;
                    }
                    newDataTable.Rows.Add(newRow);
                    dsDB.Tables.Add(newDataTable);
                }
                dsDB = vd.exec(proc, dsDB);
            }
            else
            {
                using (var conn = new SqlConnection(Configure.ConnectionStringMSSQL))
                {
                    conn.Open();
                    DataAccess.ReconfigureConnection(conn);

                    using (var cmd = new SqlCommand(proc, conn))
                    {
                        cmd.CommandTimeout = conn.ConnectionTimeout;
                        cmd.CommandType = CommandType.StoredProcedure;
                        for (int i = 0; i < parms.Length; i++)
                        {
                            cmd.Parameters.Add(parms[i]);
                        }
                        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        {
                            adapter.Fill(dsDB);
                        }
                    }
                    conn.Close();
                }
            }
            // In both modes only the first table is returned. If the service returns a DataSet
            // without tables, this line throws.
            return dsDB.Tables[0];
        }

        /// <summary>
        /// Metoda zwraca obiekt dataTable na podstawie nazwy procedury składowanej
        /// </summary>
        /// <param name="proc">Nazwa procedru składowanej</param>
        /// <returns></returns>
        public static DataTable MSSQL_DBDT_Get(string proc)
        {
            return MSSQL_DBDT_Get(proc, new SqlParameter[0]);
        }

        /// <summary>
        /// Generyczna metoda zwracania obiektu na podstawie nazwy procedury składowanej oraz tablicy parametrów
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        /// <returns></returns>
        public static object MSSQL_DB_GetRow(Type type, string proc, params SqlParameter[] parms)
        {
            object result = null;

            DataSet dsDB = new DataSet();

            if (Configure.ConnectionType == eConnectionType.SOAP_VD)
            {
                var vd = new VisionData.VisionData();
                vd.Url = Configure.SOAPUrl;
                var uc = new UserCredentials();

                uc.userName = Configure.SOAPUserName;
                uc.password = Configure.SOAPPassword;
                vd.UserCredentialsValue = uc;
                if (parms.Length > 0)
                {
                    var newDataTable = new DataTable("VisionData");
                    for (int i = 0; i < parms.Length; i++) { //all parms are sql params
                        var dataColumn = new DataColumn();
                        dataColumn.ColumnName = parms[i].ParameterName.Substring(1);
                        if (parms[i].Value != null && parms[i].Value != DBNull.Value) dataColumn.DataType = parms[i].Value.GetType();
                        newDataTable.Columns.Add(dataColumn);
                    }

                    var newRow = newDataTable.NewRow();
                    for (int i = 0; i < parms.Length; i++) //all parms are sql params
                    {
                        newRow[parms[i].ParameterName.Substring(1)] = parms[i].Value;
                    }
                    newDataTable.Rows.Add(newRow);
                    dsDB.Tables.Add(newDataTable);
                }
                dsDB = vd.exec(proc, dsDB);

                // The SOAP path reads the first table, just as the SQL path does for single-row
                // reads.
                var rows = dsDB.Tables[0].Select();
                if (rows.Length > 0)
                {
                    result = Activator.CreateInstance(type, new object[] { rows[0] });
                }
            }
            else
            {
                using (var conn = new SqlConnection(Configure.ConnectionStringMSSQL))
                {
                    conn.Open();

                    DataAccess.ReconfigureConnection(conn);

                    using (var cmd = new SqlCommand(proc, conn))
                    {
                        cmd.CommandTimeout = conn.ConnectionTimeout;
                        cmd.CommandType = CommandType.StoredProcedure;
                        for (int i = 0; i < parms.Length; i++)
                        {
                            cmd.Parameters.Add(parms[i]);
                        }

                        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        {
                            adapter.Fill(dsDB);
                            var rows = dsDB.Tables[0].Select();
                            if (rows.Length > 0)
                            {
                                result = Activator.CreateInstance(type, new object[] { rows[0] });
                            }
                        }
                    }
                    if (conn.State == ConnectionState.Open)
                        conn.Close();
                }
            }
            return result;
        }

        /// <summary>
        /// Generyczna metoda zwracania obiektu na podstawie nazwy procedury składowanej oraz parametru
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="param">Parametr</param>
        /// <returns></returns>
        public static object MSSQL_DB_GetRow(Type type, string proc, SqlParameter param)
        {
            return MSSQL_DB_GetRow(type, proc, new SqlParameter[] { param });
        }

       
        /// <summary>
        /// Metoda modyfikacji danych (INSERT, UPDATE, DELETE)
        /// </summary>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        /// <returns></returns>
        public static SqlParameterCollection MSSQL_DB_Update(string proc, params SqlParameter[] parms)
        {
            if (Configure.ConnectionType == eConnectionType.SOAP_VD)
            {
              
                var dsDB = new DataSet();
                var vd = new VisionData.VisionData();
                vd.Url = Configure.SOAPUrl;
                var uc = new UserCredentials();

                uc.userName = Configure.SOAPUserName;
                uc.password = Configure.SOAPPassword;
                vd.UserCredentialsValue = uc;

                if (parms.Length > 0)
                {
                    var newDataTable = new DataTable("VisionData");
                    for (int i = 0; i < parms.Length; i++) { //all parms are sql params
                        var dataColumn = new DataColumn
                        {
                            ColumnName = parms[i].ParameterName.Substring(1)
                        };
                        if (parms[i].Value != null && parms[i].Value != DBNull.Value) dataColumn.DataType = parms[i].Value.GetType();
                        newDataTable.Columns.Add(dataColumn);
                    }

                    var newRow = newDataTable.NewRow();
                    for (int i = 0; i < parms.Length; i++) //all parms are sql params
                    {
                        newRow[parms[i].ParameterName.Substring(1)] = parms[i].Value;
                    }
                    newDataTable.Rows.Add(newRow);
                    dsDB.Tables.Add(newDataTable);
                }
                dsDB = vd.exec(proc, dsDB);

                // This command is never executed. It only collects the parameters so that this
                // branch returns the same SqlParameterCollection type as the SQL branch.
                var cmd = new SqlCommand();
                for (int i = 0; i < parms.Length; i++) {
                    if (dsDB != null) {
                        // Every parameter value, input ones included, is overwritten from the
                        // column of the same name in the first row of the first returned table. A
                        // missing column or an empty result throws here.
                        parms[i].Value = dsDB.Tables[0].Rows[0][parms[i].ParameterName.Substring(1)];
                    }
                    // A SqlParameter can belong to only one collection at a time, so an array
                    // already attached to another command cannot be passed in again until it is
                    // detached.
                    cmd.Parameters.Add(parms[i]);
                }

                return cmd.Parameters;
            }
            else
            {
                // Unlike the read methods, the connection is opened inside try, so a failure to
                // connect is also rethrown and still passes through the finally block.
                using (var conn = new SqlConnection(Configure.ConnectionStringMSSQL))
                {
                    using (var cmd = new SqlCommand(proc, conn))
                    {
                        cmd.CommandTimeout = conn.ConnectionTimeout;
                        cmd.CommandType = CommandType.StoredProcedure;
                        for (int i = 0; i < parms.Length; i++)
                        {
                            cmd.Parameters.Add(parms[i]);
                        }

                        try
                        {
                            conn.Open();
                            DataAccess.ReconfigureConnection(conn);
                            cmd.ExecuteNonQuery();

                            return cmd.Parameters;
                        }
                        catch (SqlException)
                        {
                            throw;
                        }
                        finally
                        {
                            if (conn.State == ConnectionState.Open)
                                conn.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metoda kasowania danych dla podanego kryterium
        /// </summary>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="param">Parametr</param>
        public static void MSSQL_DB_Remove(string proc, SqlParameter param)
        {
            MSSQL_DB_Remove(proc, new SqlParameter[] { param });
        }


        /// <summary>
        /// Metoda kasowania danych dla podanego kryterium
        /// </summary>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        public static void MSSQL_DB_Remove(string proc, params SqlParameter[] parms)
        {
            // In SOAP_VD mode the delete runs on the remote data service through the same exec call
            // as MSSQL_DB_Update.
            if (Configure.ConnectionType == eConnectionType.SOAP_VD)
            {
                MSSQL_DB_Update(proc, parms);
                return;
            }
            using (var conn = new SqlConnection(Configure.ConnectionStringMSSQL))
            {
                using (var cmd = new SqlCommand(proc, conn))
                {
                    cmd.CommandTimeout = conn.ConnectionTimeout;
                    cmd.CommandType = CommandType.StoredProcedure;
                    for (int i = 0; i < parms.Length; i++)
                    {
                        cmd.Parameters.Add(parms[i]);
                    }
                    try
                    {
                        conn.Open();
                        DataAccess.ReconfigureConnection(conn);
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    finally
                    {
                        if (conn.State == ConnectionState.Open)
                            conn.Close();
                    }
                }
            }
        }






        /// <summary>
        /// Generyczna metoda zwracania tablicy obiektów na podstawie nazwy procedury składowanej oraz tablicy parametrów
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        /// <returns></returns>
        public static Array ORACLE_DB_Get(Type type, string proc, OracleParameter[] parms)
        {
            var objectList = new ArrayList();

            var dsDB = new DataSet();
            // The Oracle path calls neither ReconfigureConnection nor the SOAP service; it always
            // connects through ConnectionStringORACLE.
            using (var conn = new OracleConnection(Configure.ConnectionStringORACLE))
            {
                conn.Open();
                using (var cmd = new OracleCommand(proc, conn))
                {
                    cmd.CommandTimeout = conn.ConnectionTimeout;
                    cmd.CommandType = CommandType.StoredProcedure;
                    for (int i = 0; i < parms.Length; i++)
                    {
                        cmd.Parameters.Add(parms[i]);
                    }
                    using (var adapter = new OracleDataAdapter(cmd))
                    {
                        adapter.Fill(dsDB);
                        // As on SQL Server, only the last table is mapped, and a call with no
                        // result tables throws.
                        var rows = dsDB.Tables[dsDB.Tables.Count - 1].Select();
                        for (int counter = 0; counter < rows.Length; counter++)
                        {
                            objectList.Add(Activator.CreateInstance(type, new object[] { rows[counter] }));
                        }
                    }
                }
                conn.Close();
            }
            return objectList.ToArray(type);
        }
        /// <summary>
        /// Generyczna metoda zwracania tablicy obiektów na podstawie nazwy procedury składowanej
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <returns></returns>
        public static Array ORACLE_DB_Get(Type type, string proc)
        {
            return ORACLE_DB_Get(type, proc, new OracleParameter[0]);
        }

        /// <summary>
        /// Generyczna metoda zwracania tablicy obiektów na podstawie nazwy procedury składowanej oraz parametru
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parm">Parametr procedury składowanej</param>
        /// <returns></returns>
        public static Array ORACLE_DB_Get(Type type, string proc, OracleParameter parm)
        {
            return ORACLE_DB_Get(type, proc, new OracleParameter[] { parm });
        }

        /// <summary>
        /// Metoda zwraca obiekt dataTable na podstawie nazwy procedury składowanej oraz tablicy parametrów
        /// </summary>
        /// <param name="proc">Nazwa procedru składowanej</param>
        /// <param name="parms">Tablica parametrów procedury składowanej</param>
        /// <returns></returns>
        public static DataTable ORACLE_DBDT_Get(string proc, OracleParameter[] parms)
        {
            DataSet dsDB = new DataSet();
            using (OracleConnection conn = new OracleConnection(Configure.ConnectionStringORACLE))
            {
                conn.Open();
                using (OracleCommand cmd = new OracleCommand(proc, conn))
                {
                    cmd.CommandTimeout = conn.ConnectionTimeout;
                    cmd.CommandType = CommandType.StoredProcedure;
                    for (int i = 0; i < parms.Length; i++)
                    {
                        cmd.Parameters.Add(parms[i]);
                    }
                    using (OracleDataAdapter adapter = new OracleDataAdapter(cmd))
                    {
                        adapter.Fill(dsDB);
                    }
                }
                conn.Close();
            }
            return dsDB.Tables[0];
        }

        /// <summary>
        /// Metoda zwraca obiekt dataTable na podstawie nazwy procedury składowanej
        /// </summary>
        /// <param name="proc">Nazwa procedru składowanej</param>
        /// <returns></returns>
        public static DataTable ORACLE_DBDT_Get(string proc)
        {
            return ORACLE_DBDT_Get(proc, new OracleParameter[0]);
        }

        /// <summary>
        /// Generyczna metoda zwracania obiektu na podstawie nazwy procedury składowanej oraz tablicy parametrów
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        /// <returns></returns>
        public static object ORACLE_DB_GetRow(Type type, string proc, OracleParameter[] parms)
        {
            object result = null;

            DataSet dsDB = new DataSet();
            using (OracleConnection conn = new OracleConnection(Configure.ConnectionStringORACLE))
            {
                conn.Open();
                using (OracleCommand cmd = new OracleCommand(proc, conn))
                {
                    cmd.CommandTimeout = conn.ConnectionTimeout;
                    cmd.CommandType = CommandType.StoredProcedure;
                    for (int i = 0; i < parms.Length; i++)
                    {
                        cmd.Parameters.Add(parms[i]);
                    }
                    using (OracleDataAdapter adapter = new OracleDataAdapter(cmd))
                    {
                        adapter.Fill(dsDB);
                        DataRow[] rows = dsDB.Tables[0].Select();
                        if (rows.Length > 0)
                        {
                            result = Activator.CreateInstance(type, new object[] { rows[0] });
                        }
                    }
                }
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }

            return result;
        }

        /// <summary>
        /// Generyczna metoda zwracania obiektu na podstawie nazwy procedury składowanej oraz parametru
        /// </summary>
        /// <param name="type">Nazwa klasy w której umieszczone są dane</param>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="param">Parametr</param>
        /// <returns></returns>
        public static object ORACLE_DB_GetRow(Type type, string proc, OracleParameter param)
        {
            return ORACLE_DB_GetRow(type, proc, new OracleParameter[] { param });
        }


        /// <summary>
        /// Metoda modyfikacji danych (INSERT, UPDATE, DELETE)
        /// </summary>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        /// <returns></returns>
        public static OracleParameterCollection ORACLE_DB_Update(string proc, OracleParameter[] parms)
        {
            OracleConnection conn = new OracleConnection(Configure.ConnectionStringORACLE);
            OracleCommand cmd = new OracleCommand(proc, conn);
            cmd.CommandTimeout = conn.ConnectionTimeout;
            cmd.CommandType = CommandType.StoredProcedure;
            for (int i = 0; i < parms.Length; i++)
            {
                cmd.Parameters.Add(parms[i]);
            }
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();

                // Output parameter values can be read from the returned collection after the call.
                return cmd.Parameters;
            }
            catch (OracleException)
            {
                throw;
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
        }


        /// <summary>
        /// Metoda kasowania danych dla podanego kryterium
        /// </summary>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="param">Parametr</param>
        public static void ORACLE_DB_Remove(string proc, OracleParameter param)
        {
            ORACLE_DB_Remove(proc, new OracleParameter[] { param });
        }


        /// <summary>
        /// Metoda kasowania danych dla podanego kryterium
        /// </summary>
        /// <param name="proc">Nazwa procedury składowanej</param>
        /// <param name="parms">Tablica parametrów</param>
        public static void ORACLE_DB_Remove(string proc, OracleParameter[] parms)
        {
            OracleConnection conn = new OracleConnection(Configure.ConnectionStringORACLE);
            OracleCommand cmd = new OracleCommand(proc, conn);
            cmd.CommandTimeout = conn.ConnectionTimeout;
            cmd.CommandType = CommandType.StoredProcedure;
            for (int i = 0; i < parms.Length; i++)
            {
                cmd.Parameters.Add(parms[i]);
            }
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                if (conn.State == ConnectionState.Open)
                    conn.Close();
            }
        }
    }
}
