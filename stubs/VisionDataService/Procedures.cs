// Stands in for the product's VisionData data service, which is absent here: how its exec call
// finds and runs a procedure on PostgreSQL.
//
// 1. A function in schema public named exactly like the procedure (e.g. "SYUsers_LogIn") is
//    called with the parameters by name ("Proc"("UserID" => @p0, ...), names matched without
//    regard to case), each value converted to the type of its argument. A function with OUT or
//    INOUT arguments, or one returning void, answers one row with every parameter's value after the
//    call (its outputs typed as the function declares them); any other answers its rows.
// 2. Otherwise the procedure name is split at its last '_' into a table (found without regard to
//    case) and an action: Get, GetByID and GetBy<Column> give the rows where every parameter equals
//    its column; Search gives the rows where every non-null parameter matches its column (text with
//    ILIKE, so a value without wildcards is a case-insensitive equality, as on SQL Server; other
//    types with =); Update inserts or updates the row by the table's primary key and answers one
//    row with every parameter's value after the call. A key sent empty (null, "", or 0 for a
//    number) is filled in by the column's default (serial, identity) or, with no default, by
//    gen_random_uuid(). Remove, Remove2 and RemoveBy<Column> delete the rows where every
//    parameter equals its column and answer as Update does.
// Values always go in as parameters; identifiers come from the catalog and are quoted.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web.Services.Protocols;
using Npgsql;
using NpgsqlTypes;

namespace VisionDataService
{
    internal static class Procedures
    {
        private sealed class Param
        {
            public string Name;
            public object Value;
        }

        private sealed class Column
        {
            public string Name, Type;
            public bool HasDefault, IsKey;
        }

        public static DataSet Run(NpgsqlConnection vConn, string proc, DataSet ds)
        {
            List<Param> vParams = ReadParams(ds);
            DataTable vResult = CallFunction(vConn, proc, vParams) ?? RunGeneric(vConn, proc, vParams);
            DataSet vReply = new DataSet("VisionData");
            vReply.Tables.Add(vResult);
            return vReply;
        }

        private static List<Param> ReadParams(DataSet ds)
        {
            List<Param> vList = new List<Param>();
            if (ds == null || ds.Tables.Count == 0)
                return vList;
            DataTable vTable = ds.Tables.Contains("VisionData") ? ds.Tables["VisionData"] : ds.Tables[0];
            if (vTable.Rows.Count == 0)
                return vList;
            foreach (DataColumn vCol in vTable.Columns)
                vList.Add(new Param { Name = vCol.ColumnName, Value = vTable.Rows[0][vCol] ?? DBNull.Value });
            return vList;
        }

        private static DataTable CallFunction(NpgsqlConnection vConn, string proc, List<Param> vParams)
        {
            string[] vNames, vModes, vTypes;
            bool vVoid;
            using (NpgsqlCommand vCmd = new NpgsqlCommand(
                @"SELECT p.proargnames, p.proargmodes::text[],
                    ARRAY(SELECT t.typname::text FROM unnest(COALESCE(p.proallargtypes, p.proargtypes::oid[])) WITH ORDINALITY a(typ, n)
                          JOIN pg_type t ON t.oid = a.typ ORDER BY a.n),
                    p.prorettype = 'void'::regtype
                  FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace
                  WHERE n.nspname = 'public' AND p.proname = @proc", vConn))
            {
                vCmd.Parameters.AddWithValue("proc", proc);
                using (NpgsqlDataReader vReader = vCmd.ExecuteReader())
                {
                    if (!vReader.Read())
                        return null;
                    vNames = vReader.IsDBNull(0) ? new string[0] : (string[])vReader.GetValue(0);
                    vModes = vReader.IsDBNull(1) ? null : (string[])vReader.GetValue(1);
                    vTypes = (string[])vReader.GetValue(2);
                    vVoid = vReader.GetBoolean(3);
                    if (vReader.Read())
                        throw new SoapException("Procedure " + proc + " has more than one function.", SoapException.ServerFaultCode);
                }
            }

            bool vHasOutput = vModes != null && (Array.IndexOf(vModes, "o") >= 0 || Array.IndexOf(vModes, "b") >= 0);
            List<string> vArgs = new List<string>();
            using (NpgsqlCommand vCmd = new NpgsqlCommand { Connection = vConn })
            {
                for (int k = 0; k < vParams.Count; k++)
                {
                    int vArg = -1;
                    for (int i = 0; i < vNames.Length; i++)
                    {
                        bool vIn = vModes == null || vModes[i] == "i" || vModes[i] == "b";
                        if (vIn && string.Equals(vNames[i], vParams[k].Name, StringComparison.OrdinalIgnoreCase))
                            vArg = i;
                    }
                    if (vArg < 0)
                        throw new SoapException("Procedure " + proc + " has no parameter @" + vParams[k].Name + ".", SoapException.ClientFaultCode);
                    vArgs.Add(Quote(vNames[vArg]) + " => @p" + k);
                    vCmd.Parameters.Add(MakeParam("p" + k, vParams[k].Value, vTypes[vArg]));
                }
                string vCall = Quote(proc) + "(" + string.Join(", ", vArgs) + ")";
                if (vVoid)
                {
                    vCmd.CommandText = "SELECT " + vCall;
                    vCmd.ExecuteNonQuery();
                    return Echo(vParams, null, false);
                }
                vCmd.CommandText = "SELECT * FROM " + vCall;
                DataTable vRows = Fill(vCmd);
                if (!vHasOutput)
                    return vRows;
                return Echo(vParams, vRows.Rows.Count > 0 ? vRows.Rows[0] : null, true);
            }
        }

        private static DataTable RunGeneric(NpgsqlConnection vConn, string proc, List<Param> vParams)
        {
            int vCut = proc == null ? -1 : proc.LastIndexOf('_');
            string vTable = vCut > 0 ? proc.Substring(0, vCut) : null;
            List<Column> vColumns = vTable == null ? new List<Column>() : LoadTable(vConn, ref vTable);
            if (vColumns.Count == 0)
                throw new SoapException("Procedure " + proc + " not found: no function of that name and no table for it.", SoapException.ClientFaultCode);
            string vAction = proc.Substring(vCut + 1);
            Column[] vCols = new Column[vParams.Count];
            for (int k = 0; k < vParams.Count; k++)
            {
                vCols[k] = vColumns.Find(c => string.Equals(c.Name, vParams[k].Name, StringComparison.OrdinalIgnoreCase));
                if (vCols[k] == null)
                    throw new SoapException("Procedure " + proc + ": table " + vTable + " has no column " + vParams[k].Name + ".", SoapException.ClientFaultCode);
            }
            List<Column> vKeys = vColumns.FindAll(c => c.IsKey);

            using (NpgsqlCommand vCmd = new NpgsqlCommand { Connection = vConn })
            {
                bool vRemove = vAction == "Remove" || vAction == "Remove2" || vAction.StartsWith("RemoveBy", StringComparison.Ordinal);
                if (vRemove || vAction == "Get" || vAction.StartsWith("GetBy", StringComparison.Ordinal) || vAction == "Search")
                {
                    bool vSearch = vAction == "Search";
                    List<string> vWhere = new List<string>();
                    for (int k = 0; k < vParams.Count; k++)
                    {
                        if (vSearch && vParams[k].Value is DBNull)
                            continue;
                        string vOp = !vSearch ? " IS NOT DISTINCT FROM " : IsText(vCols[k].Type) ? " ILIKE " : " = ";
                        vWhere.Add(Quote(vCols[k].Name) + vOp + "@p" + k);
                        vCmd.Parameters.Add(MakeParam("p" + k, vParams[k].Value, vCols[k].Type));
                    }
                    string vFilter = vWhere.Count > 0 ? " WHERE " + string.Join(" AND ", vWhere) : "";
                    if (vRemove)
                    {
                        vCmd.CommandText = "DELETE FROM " + Quote(vTable) + vFilter;
                        vCmd.ExecuteNonQuery();
                        return Echo(vParams, null, false);
                    }
                    vCmd.CommandText = "SELECT * FROM " + Quote(vTable) + vFilter
                        + (vKeys.Count > 0 ? " ORDER BY " + string.Join(", ", vKeys.ConvertAll(c => Quote(c.Name))) : "");
                    return Fill(vCmd);
                }
                if (vAction == "Update")
                {
                    if (vKeys.Count == 0)
                        throw new SoapException("Procedure " + proc + ": table " + vTable + " has no primary key.", SoapException.ServerFaultCode);
                    List<string> vNames = new List<string>(), vValues = new List<string>(), vSets = new List<string>();
                    for (int k = 0; k < vParams.Count; k++)
                    {
                        Column vCol = vCols[k];
                        string vValue = "@p" + k;
                        if (vCol.IsKey && IsEmptyKey(vParams[k].Value, vCol.Type))
                        {
                            if (vCol.HasDefault)
                                continue;
                            if (IsText(vCol.Type))
                                vValue = "gen_random_uuid()::text";
                            else if (vCol.Type == "uuid")
                                vValue = "gen_random_uuid()";
                            else
                                throw new SoapException("Procedure " + proc + ": key " + vCol.Name + " needs a value.", SoapException.ClientFaultCode);
                        }
                        else
                        {
                            vCmd.Parameters.Add(MakeParam("p" + k, vParams[k].Value, vCol.Type));
                        }
                        vNames.Add(Quote(vCol.Name));
                        vValues.Add(vValue);
                        if (!vCol.IsKey)
                            vSets.Add(Quote(vCol.Name) + " = EXCLUDED." + Quote(vCol.Name));
                    }
                    if (vSets.Count == 0)
                        vSets.Add(Quote(vKeys[0].Name) + " = EXCLUDED." + Quote(vKeys[0].Name));
                    vCmd.CommandText = "INSERT INTO " + Quote(vTable)
                        + (vNames.Count > 0 ? " (" + string.Join(", ", vNames) + ") VALUES (" + string.Join(", ", vValues) + ")" : " DEFAULT VALUES")
                        + " ON CONFLICT (" + string.Join(", ", vKeys.ConvertAll(c => Quote(c.Name))) + ") DO UPDATE SET "
                        + string.Join(", ", vSets) + " RETURNING *";
                    DataTable vRow = Fill(vCmd);
                    return Echo(vParams, vRow.Rows[0], false);
                }
            }
            throw new SoapException("Procedure " + proc + " not found: no function of that name, and " + vAction + " is no action of the generic rule.", SoapException.ClientFaultCode);
        }

        /// <summary>
        /// The columns of the table named like vTable (without regard to case), in order; vTable
        /// becomes its name in the catalog. Empty when there is no such table.
        /// </summary>
        private static List<Column> LoadTable(NpgsqlConnection vConn, ref string vTable)
        {
            List<Column> vList = new List<Column>();
            using (NpgsqlCommand vCmd = new NpgsqlCommand(
                @"SELECT c.relname::text, a.attname::text, t.typname::text,
                         (a.attidentity <> '' OR d.adbin IS NOT NULL),
                         COALESCE(a.attnum = ANY (i.indkey::int2[]), false)
                  FROM pg_class c
                  JOIN pg_namespace n ON n.oid = c.relnamespace
                  JOIN pg_attribute a ON a.attrelid = c.oid AND a.attnum > 0 AND NOT a.attisdropped
                  JOIN pg_type t ON t.oid = a.atttypid
                  LEFT JOIN pg_attrdef d ON d.adrelid = c.oid AND d.adnum = a.attnum
                  LEFT JOIN pg_index i ON i.indrelid = c.oid AND i.indisprimary
                  WHERE n.nspname = 'public' AND c.relkind = 'r' AND lower(c.relname) = lower(@name)
                  ORDER BY a.attnum", vConn))
            {
                vCmd.Parameters.AddWithValue("name", vTable);
                using (NpgsqlDataReader vReader = vCmd.ExecuteReader())
                {
                    while (vReader.Read())
                    {
                        vTable = vReader.GetString(0);
                        vList.Add(new Column { Name = vReader.GetString(1), Type = vReader.GetString(2), HasDefault = vReader.GetBoolean(3), IsKey = vReader.GetBoolean(4) });
                    }
                }
            }
            return vList;
        }

        /// <summary>
        /// One row with a column per parameter, named as sent: the value of the result column of
        /// the same name (typed as it is) where vRow has one, else the value sent. With vExtra, the
        /// result's other columns follow.
        /// </summary>
        private static DataTable Echo(List<Param> vParams, DataRow vRow, bool vExtra)
        {
            DataTable vTable = new DataTable("Table");
            List<object> vValues = new List<object>();
            HashSet<DataColumn> vUsed = new HashSet<DataColumn>();
            foreach (Param vParam in vParams)
            {
                DataColumn vFrom = vRow != null && vRow.Table.Columns.Contains(vParam.Name) ? vRow.Table.Columns[vParam.Name] : null;
                object vValue = vFrom != null ? vRow[vFrom] : vParam.Value;
                Type vType = vFrom != null ? vFrom.DataType : vValue is DBNull ? typeof(string) : vValue.GetType();
                vTable.Columns.Add(vParam.Name, vType);
                vValues.Add(vValue);
                if (vFrom != null)
                    vUsed.Add(vFrom);
            }
            if (vExtra && vRow != null)
            {
                foreach (DataColumn vCol in vRow.Table.Columns)
                {
                    if (!vUsed.Contains(vCol) && !vTable.Columns.Contains(vCol.ColumnName))
                    {
                        vTable.Columns.Add(vCol.ColumnName, vCol.DataType);
                        vValues.Add(vRow[vCol]);
                    }
                }
            }
            vTable.Rows.Add(vValues.ToArray());
            return vTable;
        }

        private static DataTable Fill(NpgsqlCommand vCmd)
        {
            DataTable vTable = new DataTable("Table");
            using (NpgsqlDataAdapter vAdapter = new NpgsqlDataAdapter(vCmd))
            {
                vAdapter.Fill(vTable);
            }
            return vTable;
        }

        private static string Quote(string vName)
        {
            return "\"" + vName.Replace("\"", "\"\"") + "\"";
        }

        private static bool IsText(string vType)
        {
            return vType == "text" || vType == "varchar" || vType == "bpchar";
        }

        private static bool IsEmptyKey(object vValue, string vType)
        {
            string vText = vValue is DBNull || vValue == null ? "" : Convert.ToString(vValue, CultureInfo.InvariantCulture).Trim();
            return vText == "" || (!IsText(vType) && vType != "uuid" && vText == "0");
        }

        /// <summary>
        /// A parameter of the PostgreSQL type vType. The client sends a string as text and any
        /// other value typed (DataReader gives each column the type of its value), or DBNull; a
        /// typed value goes as it is, text is read back into the type's .NET value, in this
        /// culture first and then the invariant one. A type not handled here goes as text of
        /// unknown type for PostgreSQL to cast.
        /// </summary>
        private static NpgsqlParameter MakeParam(string vName, object vValue, string vType)
        {
            NpgsqlParameter vParam = new NpgsqlParameter { ParameterName = vName };
            NpgsqlDbType vDbType;
            switch (vType)
            {
                case "bool": vDbType = NpgsqlDbType.Boolean; break;
                case "int2": vDbType = NpgsqlDbType.Smallint; break;
                case "int4": vDbType = NpgsqlDbType.Integer; break;
                case "int8": vDbType = NpgsqlDbType.Bigint; break;
                case "numeric": vDbType = NpgsqlDbType.Numeric; break;
                case "float4": vDbType = NpgsqlDbType.Real; break;
                case "float8": vDbType = NpgsqlDbType.Double; break;
                case "timestamp": vDbType = NpgsqlDbType.Timestamp; break;
                case "timestamptz": vDbType = NpgsqlDbType.TimestampTz; break;
                case "date": vDbType = NpgsqlDbType.Date; break;
                case "bytea": vDbType = NpgsqlDbType.Bytea; break;
                case "uuid": vDbType = NpgsqlDbType.Uuid; break;
                case "text": vDbType = NpgsqlDbType.Text; break;
                case "varchar": vDbType = NpgsqlDbType.Varchar; break;
                case "bpchar": vDbType = NpgsqlDbType.Char; break;
                default: vDbType = NpgsqlDbType.Unknown; break;
            }
            vParam.NpgsqlDbType = vDbType;
            string vText = vValue as string;
            if (vValue == null || vValue is DBNull)
                vParam.Value = DBNull.Value;
            else if (vText == null)
                vParam.Value = vValue;
            else
                vParam.Value = FromText(vText, vDbType);
            return vParam;
        }

        private static object FromText(string vText, NpgsqlDbType vDbType)
        {
            string vTrim = vText.Trim();
            switch (vDbType)
            {
                case NpgsqlDbType.Boolean:
                    return vTrim == "1" || (vTrim != "0" && bool.Parse(vTrim));
                case NpgsqlDbType.Smallint:
                    return (short)Whole(vTrim);
                case NpgsqlDbType.Integer:
                    return (int)Whole(vTrim);
                case NpgsqlDbType.Bigint:
                    return Whole(vTrim);
                case NpgsqlDbType.Numeric:
                    return decimal.Parse(Number(vTrim), NumberStyles.Float, CultureInfo.InvariantCulture);
                case NpgsqlDbType.Real:
                case NpgsqlDbType.Double:
                    return double.Parse(Number(vTrim), NumberStyles.Float, CultureInfo.InvariantCulture);
                case NpgsqlDbType.Timestamp:
                case NpgsqlDbType.TimestampTz:
                case NpgsqlDbType.Date:
                    DateTime vDate;
                    if (DateTime.TryParse(vTrim, CultureInfo.CurrentCulture, DateTimeStyles.None, out vDate))
                        return vDate;
                    return DateTime.Parse(vTrim, CultureInfo.InvariantCulture);
                case NpgsqlDbType.Bytea:
                    return Convert.FromBase64String(vTrim);
                case NpgsqlDbType.Uuid:
                    return Guid.Parse(vTrim);
                default:
                    return vText;
            }
        }

        private static long Whole(string vText)
        {
            bool vBool;
            if (bool.TryParse(vText, out vBool))
                return vBool ? 1 : 0;
            return long.Parse(vText, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>A number written in this culture, rewritten in the invariant one.</summary>
        private static string Number(string vText)
        {
            decimal vValue;
            if (decimal.TryParse(vText, NumberStyles.Float, CultureInfo.CurrentCulture, out vValue))
                return vValue.ToString(CultureInfo.InvariantCulture);
            return vText;
        }
    }
}
