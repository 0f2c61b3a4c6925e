using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using Bramero.Base.Configuration;
using Bramero.Base.Data;
using Xunit;

namespace Bramero.Tests
{
    public class DataTests
    {
        /// <summary>
        /// SOAP_VD mode against a SoapServer behind a relay that keeps each request's parameter
        /// DataSet whole (SoapServer reads it with XmlReadMode.ReadSchema, which under Mono drops the
        /// diffgram row) and answers CheckConnection itself (SoapServer's answer loses the "&lt;" of
        /// CheckConnectionResult). Reply gets the call and the DataSet that was sent.
        /// </summary>
        internal sealed class Soap : IDisposable
        {
            public readonly SoapServer Server = new SoapServer();
            public readonly List<DataSet> Sent = new List<DataSet>();
            public string CheckConnectionReply;
            private readonly HttpListener mListener = new HttpListener();

            public Soap(Func<SoapServer.Call, DataSet, DataSet> vReply)
            {
                Server.Reply = c => vReply(c, Sent[Sent.Count - 1]);
                TcpListener vFree = new TcpListener(IPAddress.Loopback, 0);
                vFree.Start();
                Configure.SOAPUrl = "http://127.0.0.1:" + ((IPEndPoint)vFree.LocalEndpoint).Port + "/";
                vFree.Stop();
                Configure.ConnectionType = eConnectionType.SOAP_VD;
                Configure.SOAPUserName = "soapuser";
                Configure.SOAPPassword = "soappass";
                mListener.Prefixes.Add(Configure.SOAPUrl);
                mListener.Start();
                new Thread(() =>
                {
                    try { while (true) Pass(mListener.GetContext()); }
                    catch (HttpListenerException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();
            }

            private void Pass(HttpListenerContext vContext)
            {
                MemoryStream vBody = new MemoryStream();
                vContext.Request.InputStream.CopyTo(vBody);
                XmlDocument vRequest = new XmlDocument();
                vRequest.LoadXml(Encoding.UTF8.GetString(vBody.ToArray()));
                XmlNode vDs = vRequest.SelectSingleNode("//*[local-name()='ds']");
                DataSet vSet = vDs == null ? null : new DataSet();
                vSet?.ReadXml(new XmlNodeReader(vDs));
                lock (Sent)
                    Sent.Add(vSet);
                byte[] vAnswer = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><CheckConnectionResponse xmlns=\"http://tempuri.org/\"><CheckConnectionResult>"
                    + CheckConnectionReply + "</CheckConnectionResult></CheckConnectionResponse></soap:Body></soap:Envelope>");
                if (vDs != null)
                {
                    WebClient vClient = new WebClient();
                    vClient.Headers["Content-Type"] = vContext.Request.ContentType;
                    vClient.Headers["SOAPAction"] = vContext.Request.Headers["SOAPAction"];
                    vAnswer = vClient.UploadData(Server.Url, vBody.ToArray());
                }
                vContext.Response.ContentType = "text/xml; charset=utf-8";
                vContext.Response.OutputStream.Write(vAnswer, 0, vAnswer.Length);
                vContext.Response.Close();
            }

            public void Dispose()
            {
                Configure.ConnectionType = eConnectionType.SQLClient;
                mListener.Close();
                Server.Dispose();
            }
        }

        // One row with a column per FName_ constant of vType (text), the named ones set.
        internal static DataTable Rows(Type vType, params object[] vValues)
        {
            DataTable vTable = new DataTable();
            foreach (FieldInfo vField in vType.GetFields().Where(f => f.Name.StartsWith("FName_", StringComparison.OrdinalIgnoreCase)))
                vTable.Columns.Add((string)vField.GetValue(null));
            DataRow vRow = vTable.Rows.Add();
            for (int i = 0; i < vValues.Length; i += 2)
                vRow[(string)vValues[i]] = vValues[i + 1];
            return vTable;
        }

        internal static DataSet Set(params DataTable[] vTables)
        {
            DataSet vSet = new DataSet();
            foreach (DataTable vTable in vTables)
                vSet.Tables.Add(vTable);
            return vSet;
        }

        // The sent parameter table as "name=value ...".
        internal static string Sent(DataSet vSet)
        {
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
                    DataTable vLast = Rows(typeof(dtVS_Addins), "ID", "A1", "IsActive", "True");
                    vLast.ImportRow(Rows(typeof(dtVS_Addins), "ID", "A2").Rows[0]);
                    return Set(Rows(typeof(dtVS_Addins), "ID", "first"), vLast);
                }
                if (c.Proc == "SYMenus_GetAccess")
                {
                    DataTable vAccess = new DataTable();
                    vAccess.Columns.Add("Ins", typeof(bool));
                    vAccess.Columns.Add("Edit", typeof(bool));
                    vAccess.Rows.Add(true, false);
                    return Set(vAccess, Rows(typeof(dtSYMenus)));
                }
                if (c.Proc == "VS_AddinsMethod_GetByID")
                    return Set(Rows(typeof(dtVS_AddinsMethod), "Method", "first"), Rows(typeof(dtVS_AddinsMethod), "Method", "last"));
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
                Assert.All(vSoap.Server.Calls, c => Assert.Equal("exec soapuser soappass", c.Method + " " + c.User + " " + c.Password));
                Assert.Empty(vSoap.Sent[0].Tables);
                Assert.Equal("VisionData: AddinID=ADD Method=SUM", Sent(vSoap.Sent[1]));
                Assert.Equal("VisionData: UserID=u1 ModuleName=mod TabGroup=tab FormID=frm MenuToolTip=tip", Sent(vSoap.Sent[2]));
                Assert.Equal("VisionData: ID= IsActive=True AddinName=Calc Path=calc.dll CREDATE= CREUSER=u1 UPDDATE=" + new DateTime(2024, 5, 6, 7, 8, 9) + " UPDUSER=", Sent(vSoap.Sent[3]));
            }
        }

        [Fact]
        public void EmptyRepliesAndConnectionTest()
        {
            using (Soap vSoap = new Soap((c, s) => Set(Rows(typeof(dtVS_Addins)).Clone())))
            {
                Assert.Null(dtVS_Addins.DB_GetByID("none"));
                Assert.Empty(dtVS_Addins.DB_Get());
                vSoap.CheckConnectionReply = "Połaczenie OK.";
                Assert.True(Configure.ConnectionTest());
                vSoap.CheckConnectionReply = "Brak połączenia";
                Assert.False(Configure.ConnectionTest());
            }
        }

        [Fact]
        public void EveryDataClassReadsItsRow()
        {
            Func<object, string> vShow = o => o is byte[] b ? Convert.ToBase64String(b) : Convert.ToString(o, CultureInfo.InvariantCulture);
            List<string> vWrong = new List<string>();
            foreach (Type vType in typeof(DataReader).Assembly.GetExportedTypes().Where(t => t.Name.StartsWith("dt") && t.GetConstructor(new[] { typeof(DataRow) }) != null))
            {
                DataTable vTable = new DataTable();
                foreach (FieldInfo vName in vType.GetFields().Where(f => f.Name.StartsWith("FName_", StringComparison.OrdinalIgnoreCase)))
                {
                    PropertyInfo vProperty = vType.GetProperty("F_" + vName.Name.Substring(6));
                    if (vProperty == null)
                        vWrong.Add(vType.Name + "." + vName.Name + ": no property");
                    vTable.Columns.Add((string)vName.GetValue(null), vProperty?.PropertyType ?? typeof(string)).ExtendedProperties["p"] = vProperty;
                }
                DataRow vRow = vTable.Rows.Add();
                foreach (DataColumn vColumn in vTable.Columns)
                {
                    Type vColType = vColumn.DataType;
                    int i = vColumn.Ordinal;
                    vRow[vColumn] = vColType == typeof(string) ? "v" + vColumn.ColumnName : vColType == typeof(bool) ? i % 2 == 0
                        : vColType == typeof(DateTime) ? new DateTime(2021, 3, 4, 5, 6, 7).AddDays(i) : vColType == typeof(byte[]) ? new byte[] { 1, (byte)i }
                        : Convert.ChangeType(i + 10, vColType);
                }
                object vRecord = Activator.CreateInstance(vType, vRow);
                foreach (DataColumn vColumn in vTable.Columns)
                {
                    PropertyInfo vProperty = (PropertyInfo)vColumn.ExtendedProperties["p"];
                    if (vProperty != null && vShow(vRow[vColumn]) != vShow(vProperty.GetValue(vRecord)))
                        vWrong.Add(vType.Name + "." + vProperty.Name + " = " + vShow(vProperty.GetValue(vRecord)) + ", not " + vShow(vRow[vColumn]));
                }
            }
            Assert.Empty(vWrong);
        }
    }
}
