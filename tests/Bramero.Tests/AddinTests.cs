/*
 * Runs AddinManager against an add-in compiled from source for this class, with a fake SOAP
 * service answering the add-in and method lookups. Each test then checks which stored procedures
 * were called, what was sent to them and what was saved. Commands are written as add-in ID,
 * method, transaction ID and argument values joined by ":=". The tests cover a full call, a kept
 * transaction ID and four rejected commands. The first test sets the shared connection string and
 * resets it afterwards, because the add-in receives it.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.IO;
using System.Linq;
using Bramero.Base.Addins;
using Bramero.Base.Configuration;
using Bramero.Base.Data;
using Microsoft.CSharp;
using Xunit;

namespace Bramero.Tests
{
    public class AddinTests
    {
        // The folder of calc.dll, an add-in built for these tests.
        private static readonly string sFolder = Build();

        /// <summary>
        /// Compiles Calc.Sums into calc.dll in a fresh folder. A compile error makes the assertion
        /// throw inside the static initializer, so every test of the class fails with a type
        /// initialization error.
        /// </summary>
        private static string Build()
        {
            string vFolder = Tools.NewFolder();
            CompilerResults vResult = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = Path.Combine(vFolder, "calc.dll") },
                @"namespace Calc { public class Sums {
                    public string UserID { get; set; }
                    public string ConnectionString { get; set; }
                    public string Sum(int a, int b) { return UserID + "" "" + ConnectionString + "" "" + (a * 10 + b); }
                    public object Nothing() { return null; } } }");
            Assert.Empty(vResult.Errors);
            return vFolder + "/";
        }

        // Answers the add-in lookups: add-in ADD is Calc.Sums in calc.dll, every method but Abs is
        // registered (with params "b,a"); the result is saved as sent.
        private static DataTests.Soap Service()
        {
            return new DataTests.Soap((c, s) =>
            {
                // Joins the first sent row's values with ":". The add-in lookup (ID=ADD) gives
                // "ADD", and the method lookup (AddinID=ADD, Method=Sum) gives "ADD:Sum".
                string vKey = string.Join(":", s.Tables[0].Rows[0].ItemArray);
                DataTable vFound = c.Proc == "VS_Addins_GetByID" ? DataTests.Rows(typeof(dtVS_Addins), "ID", vKey, "AddinName", "Calc.Sums", "Path", "calc.dll")
                    : c.Proc == "VS_AddinsMethod_GetByID" ? DataTests.Rows(typeof(dtVS_AddinsMethod), "Method", s.Tables[0].Rows[0]["Method"], "Params", "b,a") : null;
                if (vFound == null)
                    return s;
                // An emptied table reads as an unknown entry. "XYZ" fails the prefix check and
                // "ADD:Abs" is singled out, while "ADD:Gone" stays registered although Calc.Sums
                // has no such method.
                if (!vKey.StartsWith("ADD") || vKey == "ADD:Abs")
                    vFound.Clear();
                return DataTests.Set(vFound);
            });
        }

        [Fact]
        public void ExecuteCallsTheAddinMethodAndSavesItsResult()
        {
            Configure.ConnectionStringMSSQL = "Server=db";
            try
            {
                using (DataTests.Soap vSoap = Service())
                {
                    // The empty third part makes the manager create a GUID for the transaction.
                    // With params "b,a", the values 2 and 3 go to b and a, so Sum returns 3*10+2 =
                    // 32.
                    string vTranID = new AddinManager("u1") { Command = "ADD:=Sum:=:=2:=3", ServerAbsolutePath = sFolder }.Execute();

                    Assert.Equal(new[] { "VS_Addins_GetByID", "VS_AddinsMethod_GetByID", "VS_AddinsReturn_Update" }, vSoap.Server.Calls.Select(c => c.Proc));
                    Assert.Equal("VisionData: ID=ADD", DataTests.Sent(vSoap.Sent[0]));
                    Assert.Equal("VisionData: AddinID=ADD Method=Sum", DataTests.Sent(vSoap.Sent[1]));
                    DataRow vSaved = vSoap.Sent[2].Tables[0].Rows[0];
                    Assert.True(Guid.TryParse(vTranID, out _));
                    Assert.Equal(vTranID + "|ADD|Sum|ADD:=Sum:=:=2:=3|u1", vSaved["TranID"] + "|" + vSaved["AddinID"] + "|" + vSaved["Method"] + "|" + vSaved["Params"] + "|" + vSaved["CREUSER"]);
                    // ReturnValue holds the result serialized as XML, so only its closing string
                    // element is compared. Its text shows that UserID and ConnectionString were
                    // set on the add-in before the call.
                    Assert.EndsWith("<string>u1 Server=db 32</string>", vSaved["ReturnValue"].ToString());
                }
            }
            finally
            {
                Configure.ConnectionStringMSSQL = "";
            }
        }

        [Fact]
        public void ExecuteKeepsTheTranIDAndRejectsWrongCommands()
        {
            using (DataTests.Soap vSoap = Service())
            {
                Func<string, string> vRun = c => new AddinManager("u1") { Command = c, ServerAbsolutePath = sFolder }.Execute();
                Assert.Equal("T1", vRun("ADD:=Nothing:=T1"));
                // Nothing returns null, which is saved as an empty ReturnValue; Sent[2] is the
                // update sent by this first run.
                Assert.Equal("T1 ", vSoap.Sent[2].Tables[0].Rows[0]["TranID"] + " " + vSoap.Sent[2].Tables[0].Rows[0]["ReturnValue"]);
                Assert.Equal("Błędna konfiguracja komendy (ADD:=Sum).", Assert.Throws<Exception>(() => vRun("ADD:=Sum")).Message);
                Assert.Equal("Niezarejestrowany addin (XYZ).", Assert.Throws<Exception>(() => vRun("XYZ:=Sum:=")).Message);
                Assert.Equal("niezarejestrowana funkcja (Abs).", Assert.Throws<Exception>(() => vRun("ADD:=Abs:=")).Message);
                Assert.StartsWith("Brak funkcji do wywołania (Gone).", Assert.Throws<Exception>(() => vRun("ADD:=Gone:=")).Message);
            }
        }
    }
}
