/*
 * Runs two tests against the VisionData service that StandIn.Use selects. The first compiles a
 * small assembly into a fresh folder and registers it and one method through dtVS_Addins and
 * dtVS_AddinsMethod. It then runs that method through AddinManager and reads back the logged
 * return row by the id Execute gives. The second writes errors through two different entry points
 * and reads them back by a unique title.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Bramero.Base.Addins;
using Bramero.Base.Data;
using Microsoft.CSharp;
using Xunit;

namespace Bramero.Tests
{
    public class StandInAddinsTests
    {
        [Fact]
        public void AddinManagerRunsARegisteredMethodAndLogsItsResult()
        {
            string vFolder = Tools.NewFolder();
            string vID = "A" + Guid.NewGuid().ToString("N");
            // The unique id is both the addin key and the assembly's file name, so repeated runs
            // do not collide.
            CompilerResults vBuild = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { OutputAssembly = Path.Combine(vFolder, vID + ".dll") },
                "namespace Calc { public class Sums { public string UserID { get; set; } public string Sum(int a, int b) { return UserID + \":\" + (a * 10 + b); } } }");
            Assert.Empty(vBuild.Errors);
            StandIn.Use();
            dtVS_Addins.DB_Update(vID, true, "Calc.Sums", vID + ".dll", DateTime.Now, "admin", DateTime.MinValue, null);
            // With parameter order "b,a" and Command values 2 and 3, the method is expected to get
            // b=2 and a=3, so Sum returns "u1:" + (3*10+2) = "u1:32"; UserID comes from the
            // AddinManager constructor.
            dtVS_AddinsMethod.DB_Update(vID, "Sum", "b,a", "Suma", true, DateTime.Now, "admin", DateTime.MinValue, null);

            string vTranID = new AddinManager("u1") { Command = vID + ":=Sum:=:=2:=3", ServerAbsolutePath = vFolder + "/" }.Execute();
            dtVS_AddinsReturn vReturn = dtVS_AddinsReturn.DB_GetByID(vTranID);
            Assert.Equal(vID + " Sum " + vID + ":=Sum:=:=2:=3 u1", string.Join(" ", vReturn.F_AddinID, vReturn.F_Method, vReturn.F_Params, vReturn.F_CREUSER));
            Assert.EndsWith("<string>u1:32</string>", vReturn.F_ReturnValue);
            Assert.InRange(vReturn.F_CREDATE, DateTime.Now.AddMinutes(-5), DateTime.Now);
        }

        [Fact]
        public void ErrorsAreWrittenAsRows()
        {
            StandIn.Use();
            string vTitle = Guid.NewGuid().ToString();
            dtSYS_Errors.DB_Add(vTitle, "PdfSign", "Brak pliku");
            dtSYReports.DB_ErrorAdd(vTitle, "Raport", "Timeout", "frm1", "u1", null, "ID=5");
            DataTable vRows = DataReader.MSSQL_DBDT_Get("VS_Errors_GetByTitle", new SqlParameter("@Title", vTitle));
            // The first error has no FormID, UserID or QS, so string.Join adds three empty parts,
            // which gives the three trailing spaces.
            Assert.Equal(new[] { "PdfSign Brak pliku   ", "Raport Timeout frm1 u1 ID=5" },
                vRows.Rows.Cast<DataRow>().Select(r => string.Join(" ", r["ErrSource"], r["ErrMessage"], r["FormID"], r["UserID"], r["QS"])));
        }
    }
}
