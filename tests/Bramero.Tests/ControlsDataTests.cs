using System;
using System.Data;
using System.Linq;
using System.Web.UI;
using Bramero.Base.Configuration;
using Bramero.Base.Controls;
using Bramero.Base.Data;
using Xunit;
using static Bramero.Tests.ControlsTests;

namespace Bramero.Tests
{
    public class ControlsDataTests
    {
        [Fact]
        public void MenusAndTabsRenderTheirItemsAndTheActiveTab()
        {
            GalroZaExMenuNew vMenu = new GalroZaExMenuNew { ID = "m1" };
            GalroZaExMenuNewItem vFile = new GalroZaExMenuNewItem { Text = "Plik" };
            vFile.ItemAdd(new GalroZaExMenuNewItem { Text = "Otwórz", Url = "open()" });
            vMenu.ItemAdd(vFile);
            GalroZaExMenuTop vTop = new GalroZaExMenuTop { ID = "m2" };
            GalroZaExMenuTopItem vTopItem = new GalroZaExMenuTopItem { Text = "Start" };
            vTopItem.ItemAdd(new GalroZaExMenuTopItem { Text = "Koniec", Url = "end()" });
            vTop.ItemAdd(vTopItem);
            GalroZaExMenuNew_v4 vMenu4 = new GalroZaExMenuNew_v4 { ID = "m3" };
            GalroZaExMenuNewItem_v4 vItem4 = new GalroZaExMenuNewItem_v4 { Text = "Dane" };
            vItem4.ItemAdd(new GalroZaExMenuNewItem_v4 { Text = "Klienci", Url = "klienci()" });
            vMenu4.ItemAdd(vItem4);
            Action<WebForm> vBuild = p =>
            {
                GalroZaTab vTab = new GalroZaTab { ID = "tb" };
                foreach (string vName in new[] { "A", "B" })
                {
                    GalroZaTabItem vItem = new GalroZaTabItem { Text = "Karta " + vName };
                    vItem.Controls.Add(new LiteralControl("treść " + vName));
                    // As the page parser hands on the tab items written inside the tab's tag.
                    ((IParserAccessor)vTab).AddParsedSubObject(vItem);
                }
                foreach (Control c in new Control[] { vMenu, vTop, vMenu4, vTab })
                    p.Form1.Controls.Add(c);
            };
            string vHtml = Run(vBuild);
            Assert.Contains("<div class=\"sm-navbar-m1\"><nav class=\"main-nav-m1\"><ul id=\"m1\" class=\"sm sm-bramero-def\" data-sm-options=\"{ showTimeout:50, hideTimeout:50,}\"><li><a href=\"#\">Plik</a><ul><li><a href=\"#\" class=\"\" onclick=\"open()\">Otwórz</a></li></ul></li></ul></nav></div><div id=\"topMenu\"", vHtml);
            Assert.Contains("<a href=\"#\" class=\"topMenuCursorNone\">Start</a><ul><li><a href=\"#\" class=\"topMenuCursorYes\" onclick=\"end()\"", vHtml);
            Assert.Contains("<ul id=\"m3\" class=\"nav navbar-nav me-auto\"><li class=\"nav-item dropdown\"><a href=\"#\" class=\"nav-link dropdown-toggle\">Dane</a><ul class=\"dropdown-menu\"><li><a href=\"#\" class=\"dropdown-item\"  onclick=\"klienci()\">Klienci</a>", vHtml);
            Assert.Matches("<input type=\"hidden\" id=\"tb_i\" name=\"tb_i\" value=\"0\" />\\s*<div class=\"GalroZaTabActive\">\\s*<a href=\"javascript:tb_oc\\(0\\);\" >Karta A</a>\\s*</div><div class=\"GalroZaTab\">\\s*<a href=\"javascript:tb_oc\\(1\\);\" >Karta B</a>\\s*</div><div class=\"GalroZaTabPanel\">\\s*<div>\\s*treść A", vHtml);
            Assert.Contains("document.getElementById('tb_i').value = id;\n  __doPostBack('tb','onclick')", vHtml);

            // A click on the second tab posts its index.
            vHtml = Run(vBuild, Post(vHtml, "tb_i", "1", "__EVENTTARGET", "tb", "__EVENTARGUMENT", "onclick"));
            Assert.Matches("<div class=\"GalroZaTabActive\">\\s*<a href=\"javascript:tb_oc\\(1\\);\" >Karta B</a>\\s*</div><div class=\"GalroZaTabPanel\">\\s*<div>\\s*treść B", vHtml);

            // GalroZaMenu reads the menu groups of its module and the items of each group.
            using (SoapServer vServer = new SoapServer())
            {
                vServer.Reply = c =>
                {
                    DataTable vTable = new DataTable();
                    foreach (var f in typeof(dtSYMenus).GetFields().Where(f => f.Name.StartsWith("FName_")))
                        vTable.Columns.Add((string)f.GetValue(null));
                    if (c.Proc == "SYMenus_GetVisibleGroupByModuleForUser")
                        vTable.Rows.Add("Kadry", "g1", "Grupa");
                    DataSet vReply = new DataSet();
                    vReply.Tables.Add(vTable);
                    return vReply;
                };
                Configure.ConnectionType = eConnectionType.SOAP_VD;
                Configure.SOAPUrl = vServer.Url;
                try
                {
                    vHtml = Run(p => p.Form1.Controls.Add(new GalroZaMenu { ID = "mn", GalroZaModuleName = "Kadry", GalroZaGroupID = "G1" }));
                }
                finally
                {
                    Configure.ConnectionType = eConnectionType.SQLClient;
                }
                Assert.Equal(new[] { "SYMenus_GetVisibleGroupByModuleForUser", "SYMenus_GetVisibleItemsByGroupForUser" }, vServer.Calls.Select(c => c.Proc));
                // (SoapServer's record keeps the parameter columns, not their values.)
                Assert.Contains("ModuleName", vServer.Calls[0].Data.Tables["VisionData"].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Contains(">Grupa</th>", vHtml);
            }
        }
    }
}
