/*
 * Tests the data classes against a local SoapServer. Each test builds a Soap wrapper whose reply
 * callback gets the procedure call and the DataSet that was sent. It then calls the dt classes'
 * static DB_ methods and checks both what they return and what the server recorded. Rows and Set
 * build reply DataSets from a class's FName_ constants, and Sent flattens a recorded parameter
 * table into one line for comparison. The last test uses reflection to fill one row for each dt
 * class and compares every F_ property with the value in its column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Bramero.Base.Configuration;
using Bramero.Base.Data;
using Xunit;

namespace Bramero.Tests
{
    public class DataTests
    {
        /// <summary>
        /// A SoapServer whose Reply gets the call and the DataSet that was sent.
        /// </summary>
        internal sealed class Soap : IDisposable
        {
            /// <summary>
            /// Records each call in order; the tests read its Calls list and compare it with the
            /// order of the DB_ calls they made.
            /// </summary>
            public readonly SoapServer Server = new SoapServer();

            public Soap(Func<SoapServer.Call, DataSet, DataSet> vReply)
            {
                // Passes the call's own Data as the second argument, so a reply callback can
                // inspect the DataSet that was sent or base its answer on it.
                Server.Reply = c => vReply(c, c.Data);
            }

            public List<DataSet> Sent
            {
                // One DataSet per recorded call, in call order, built anew on each read.
                get { return Server.Calls.Select(c => c.Data).ToList(); }
            }

            public string CheckConnectionReply
            {
                // Sets the text the server gives for a connection check, which
                // Configure.ConnectionTest reads.
                set { Server.CheckConnectionReply = value; }
            }

            public void Dispose()
            {
                Server.Dispose();
            }
        }

        // One row with a column per FName_ constant of vType (text), the named ones set.
        internal static DataTable Rows(Type vType, params object[] vValues)
        {
            DataTable vTable = new DataTable();
            // The column names are the constants' values, not the field names, and the prefix
            // match ignores case.
            foreach (FieldInfo vField in vType.GetFields().Where(f => f.Name.StartsWith("FName_", StringComparison.OrdinalIgnoreCase)))
                vTable.Columns.Add((string)vField.GetValue(null));
            // One row is always added, even with no values, so Rows(type) alone gives one row of
            // DBNull.
            DataRow vRow = vTable.Rows.Add();
            // Values alternate column name and value: ("ID", "A1", "IsActive", "True") sets ID to
            // A1 and IsActive to True.
            for (int i = 0; i < vValues.Length; i += 2)
                vRow[(string)vValues[i]] = vValues[i + 1];
            return vTable;
        }

        internal static DataSet Set(params DataTable[] vTables)
        {
            DataSet vSet = new DataSet();
            // Tables keep the order given, and the readers pick a table by that order. A table
            // that already belongs to another DataSet makes Add throw, so callers pass fresh
            // tables.
            foreach (DataTable vTable in vTables)
                vSet.Tables.Add(vTable);
            return vSet;
        }

        // The sent parameter table as "name=value ...".
        internal static string Sent(DataSet vSet)
        {
            // Single throws unless there is exactly one table and one row. DBNull prints as empty,
            // which is why null parameters show as "ID=" in the expected strings.
            DataTable vTable = vSet.Tables.Cast<DataTable>().Single();
            return vTable.TableName + ": " + string.Join(" ", vTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + vTable.Rows.Cast<DataRow>().Single()[c]));
        }

        [Fact]
        public void DataClassesRunTheirProceduresThroughVisionData()
        {
            using (Soap vSoap = new Soap((c, s) =>
            {
                if (c.Proc == "VS_Addins_Get")
                {
                    // ImportRow copies A2 into this table, giving two rows. The asserts expect A1
                    // and A2, so DB_Get reads the last table and not the "first" one.
                    DataTable vLast = Rows(typeof(dtVS_Addins), "ID", "A1", "IsActive", "True");
                    vLast.ImportRow(Rows(typeof(dtVS_Addins), "ID", "A2").Rows[0]);
                    return Set(Rows(typeof(dtVS_Addins), "ID", "first"), vLast);
                }
                if (c.Proc == "SYMenus_GetAccess")
                {
                    // Typed bool columns; the assert expects true, false read from this first
                    // table.
                    DataTable vAccess = new DataTable();
                    vAccess.Columns.Add("Ins", typeof(bool));
                    vAccess.Columns.Add("Edit", typeof(bool));
                    vAccess.Rows.Add(true, false);
                    return Set(vAccess, Rows(typeof(dtSYMenus)));
                }
                if (c.Proc == "VS_AddinsMethod_GetByID")
                    return Set(Rows(typeof(dtVS_AddinsMethod), "Method", "first"), Rows(typeof(dtVS_AddinsMethod), "Method", "last"));
                // Every other procedure, here only VS_Addins_Update, gets a copy with ID replaced.
                // The copy keeps the recorded sent DataSet unchanged for the last assert, and
                // "NEW" proves that DB_Update returns the reply's row.
                s = s.Copy();
                s.Tables[0].Rows[0]["ID"] = "NEW";
                return s;
            }))
            {
                dtVS_Addins[] vAll = dtVS_Addins.DB_Get();
                Assert.Equal(new[] { "A1", "A2" }, vAll.Select(a => a.F_ID));
                Assert.True(vAll[0].F_IsActive);
                Assert.Equal("first", dtVS_AddinsMethod.DB_GetByID("ADD", "SUM").F_Method);
                Assert.Equal(new[] { true, false }, dtSYMenus.DB_GetAccess("u1", "mod", "tab", "frm", "tip"));
                Assert.Equal("NEW", dtVS_Addins.DB_Update(null, true, "Calc", "calc.dll", DateTime.MinValue, "u1", new DateTime(2024, 5, 6, 7, 8, 9), null).F_ID);

                Assert.Equal(new[] { "VS_Addins_Get", "VS_AddinsMethod_GetByID", "SYMenus_GetAccess", "VS_Addins_Update" }, vSoap.Server.Calls.Select(c => c.Proc));
                // Every call goes out with the same method and credentials.
                Assert.All(vSoap.Server.Calls, c => Assert.Equal("exec soapuser soappass", c.Method + " " + c.User + " " + c.Password));
                // DB_Get sends a DataSet with no tables at all.
                Assert.Empty(vSoap.Sent[0].Tables);
                Assert.Equal("VisionData: AddinID=ADD Method=SUM", Sent(vSoap.Sent[1]));
                Assert.Equal("VisionData: UserID=u1 ModuleName=mod TabGroup=tab FormID=frm MenuToolTip=tip", Sent(vSoap.Sent[2]));
                // The null arguments and DateTime.MinValue both go out empty. UPDDATE prints in
                // the current culture, on both sides of the comparison.
                Assert.Equal("VisionData: ID= IsActive=True AddinName=Calc Path=calc.dll CREDATE= CREUSER=u1 UPDDATE=" + new DateTime(2024, 5, 6, 7, 8, 9) + " UPDUSER=", Sent(vSoap.Sent[3]));
            }
        }

        [Fact]
        public void EmptyRepliesAndConnectionTest()
        {
            // Clone copies only the schema, so every reply is one table with the columns and no
            // rows.
            using (Soap vSoap = new Soap((c, s) => Set(Rows(typeof(dtVS_Addins)).Clone())))
            {
                // An empty table gives null from DB_GetByID and an empty array from DB_Get.
                Assert.Null(dtVS_Addins.DB_GetByID("none"));
                Assert.Empty(dtVS_Addins.DB_Get());
                vSoap.CheckConnectionReply = "Połaczenie OK.";
                // The exact reply text decides the result.
                Assert.True(Configure.ConnectionTest());
                vSoap.CheckConnectionReply = "Brak połączenia";
                Assert.False(Configure.ConnectionTest());
            }
        }

        [Fact]
        public void EveryDataClassReadsItsRow()
        {
            // Compares values as text: byte arrays as Base64, everything else in the invariant
            // culture.
            Func<object, string> vShow = o => o is byte[] b ? Convert.ToBase64String(b) : Convert.ToString(o, CultureInfo.InvariantCulture);
            List<string> vWrong = new List<string>();
            // Only exported types named dt… that have a public constructor taking a DataRow.
            foreach (Type vType in typeof(DataReader).Assembly.GetExportedTypes().Where(t => t.Name.StartsWith("dt") && t.GetConstructor(new[] { typeof(DataRow) }) != null))
            {
                DataTable vTable = new DataTable();
                foreach (FieldInfo vName in vType.GetFields().Where(f => f.Name.StartsWith("FName_", StringComparison.OrdinalIgnoreCase)))
                {
                    // "FName_" is six characters, so FName_ID maps to F_ID.
                    PropertyInfo vProperty = vType.GetProperty("F_" + vName.Name.Substring(6));
                    if (vProperty == null)
                        vWrong.Add(vType.Name + "." + vName.Name + ": no property");
                    // The column takes the property's type, or string when there is none. The
                    // property is kept on the column for the second pass.
                    vTable.Columns.Add((string)vName.GetValue(null), vProperty?.PropertyType ?? typeof(string)).ExtendedProperties["p"] = vProperty;
                }
                DataRow vRow = vTable.Rows.Add();
                foreach (DataColumn vColumn in vTable.Columns)
                {
                    Type vColType = vColumn.DataType;
                    int i = vColumn.Ordinal;
                    // Values depend on the ordinal i: text is "v" plus the column name, bools are
                    // true at even ordinals, dates are a fixed time plus i days, and byte arrays
                    // are {1, i}. Any other type gets i + 10, so an Int32 column at ordinal 3
                    // holds 13.
                    vRow[vColumn] = vColType == typeof(string) ? "v" + vColumn.ColumnName : vColType == typeof(bool) ? i % 2 == 0
                        : vColType == typeof(DateTime) ? new DateTime(2021, 3, 4, 5, 6, 7).AddDays(i) : vColType == typeof(byte[]) ? new byte[] { 1, (byte)i }
                        : Convert.ChangeType(i + 10, vColType);
                }
                object vRecord = Activator.CreateInstance(vType, vRow);
                foreach (DataColumn vColumn in vTable.Columns)
                {
                    PropertyInfo vProperty = (PropertyInfo)vColumn.ExtendedProperties["p"];
                    // Mismatches are collected, so one run reports every wrong property at once.
                    if (vProperty != null && vShow(vRow[vColumn]) != vShow(vProperty.GetValue(vRecord)))
                        vWrong.Add(vType.Name + "." + vProperty.Name + " = " + vShow(vProperty.GetValue(vRecord)) + ", not " + vShow(vRow[vColumn]));
                }
            }
            Assert.Empty(vWrong);
        }
    }
}
