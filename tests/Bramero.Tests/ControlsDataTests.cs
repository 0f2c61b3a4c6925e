/*
 * Tests of the web controls that render a page and post it back. Each test hands a build delegate
 * to WebForm.Run, which returns the page's HTML, and hands the same delegate to WebForm.Post along
 * with the HTML, form fields and __EVENTTARGET/__EVENTARGUMENT pairs; the asserts then check the
 * new HTML and the events the handlers recorded. Controls that read data run inside a SoapServer
 * block. Its Reply delegate answers each stored procedure with a DataSet built by Reply, and its
 * Calls record gives the order of procedures and the parameter columns each one received.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Bramero.Base.Configuration;
using Bramero.Base.Controls;
using Bramero.Base.Data;
using Xunit;
using static Bramero.Tests.ControlsTests;

namespace Bramero.Tests
{
    public class ControlsDataTests
    {
        /// <summary>
        /// A VisionData reply: one table with the FName_ columns of the dt class, and one row of
        /// the given column, value pairs when there are any.
        /// </summary>
        private static DataSet Reply(Type vType, params string[] vPairs)
        {
            // The table gets one column per public static field whose name starts with FName_, and
            // each column is named after that field's value, which GetValue(null) reads. With no
            // pairs the table has no rows. Tests use that as the reply for a query that finds
            // nothing.
            DataTable vTable = new DataTable();
            foreach (var f in vType.GetFields().Where(f => f.Name.StartsWith("FName_")))
                vTable.Columns.Add((string)f.GetValue(null));
            // Pairs alternate column name and value, so ("MenuKey", "g1", "MenuCaption", "Grupa")
            // fills two cells of one row. Each name must be a column of the dt class, because the
            // DataRow indexer throws for an unknown column. The pairs must also come in twos.
            if (vPairs.Length > 0)
            {
                // Rows.Add() with no arguments returns the new row with every cell DBNull, so
                // columns that no pair names stay empty.
                DataRow vRow = vTable.Rows.Add();
                for (int i = 0; i < vPairs.Length; i += 2)
                    vRow[vPairs[i]] = vPairs[i + 1];
            }
            DataSet vReply = new DataSet();
            vReply.Tables.Add(vTable);
            return vReply;
        }

        [Fact]
        public void MenusAndTabsRenderTheirItemsAndTheActiveTab()
        {
            // All three menu kinds are built the same way: one parent item and one child item
            // whose Url holds a script call. The asserts show that call written as the child's
            // onclick.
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
            // The menus are created outside the delegate, so the same instances are added again on
            // the post. The tab is created inside it, so each round gets a new one.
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
                // The controls go into Form1 in this order. The first assert relies on that: the
                // markup of m1 is followed directly by the topMenu div.
                foreach (Control c in new Control[] { vMenu, vTop, vMenu4, vTab })
                    p.Form1.Controls.Add(c);
            };
            string vHtml = WebForm.Run(vBuild);
            Assert.Contains("<div class=\"sm-navbar-m1\"><nav class=\"main-nav-m1\"><ul id=\"m1\" class=\"sm sm-bramero-def\" data-sm-options=\"{ showTimeout:50, hideTimeout:50,}\"><li><a href=\"#\">Plik</a><ul><li><a href=\"#\" class=\"\" onclick=\"open()\">Otwórz</a></li></ul></li></ul></nav></div><div id=\"topMenu\"", vHtml);
            Assert.Contains("<a href=\"#\" class=\"topMenuCursorNone\">Start</a><ul><li><a href=\"#\" class=\"topMenuCursorYes\" onclick=\"end()\"", vHtml);
            Assert.Contains("<ul id=\"m3\" class=\"nav navbar-nav me-auto\"><li class=\"nav-item dropdown\"><a href=\"#\" class=\"nav-link dropdown-toggle\">Dane</a><ul class=\"dropdown-menu\"><li><a href=\"#\" class=\"dropdown-item\"  onclick=\"klienci()\">Klienci</a>", vHtml);
            // The hidden field tb_i holds the active index, 0 on the first request. Each tab link
            // calls tb_oc with its own index, and the panel holds the content of the active tab.
            Assert.Matches("<input type=\"hidden\" id=\"tb_i\" name=\"tb_i\" value=\"0\" />\\s*<div class=\"GalroZaTabActive\">\\s*<a href=\"javascript:tb_oc\\(0\\);\" >Karta A</a>\\s*</div><div class=\"GalroZaTab\">\\s*<a href=\"javascript:tb_oc\\(1\\);\" >Karta B</a>\\s*</div><div class=\"GalroZaTabPanel\">\\s*<div>\\s*treść A", vHtml);
            // tb_oc stores the index in tb_i and posts back with target tb and argument onclick.
            // The Post below sends exactly those fields.
            Assert.Contains("document.getElementById('tb_i').value = id;\n  __doPostBack('tb','onclick')", vHtml);

            // A click on the second tab posts its index.
            vHtml = WebForm.Post(vBuild, vHtml, "tb_i", "1", "__EVENTTARGET", "tb", "__EVENTARGUMENT", "onclick");
            // After tb_i is posted as 1, tab B has the active class and the panel shows its
            // content.
            Assert.Matches("<div class=\"GalroZaTabActive\">\\s*<a href=\"javascript:tb_oc\\(1\\);\" >Karta B</a>\\s*</div><div class=\"GalroZaTabPanel\">\\s*<div>\\s*treść B", vHtml);

            // GalroZaMenu reads the menu groups of its module and the items of each group.
            using (SoapServer vServer = new SoapServer())
            {
                // Only the group query gets a row (key g1, caption Grupa). The item query gets an
                // empty table, so the menu has a group with no items.
                vServer.Reply = c => c.Proc == "SYMenus_GetVisibleGroupByModuleForUser"
                    ? Reply(typeof(dtSYMenus), "MenuKey", "g1", "MenuCaption", "Grupa") : Reply(typeof(dtSYMenus));
                vHtml = WebForm.Run(p => p.Form1.Controls.Add(new GalroZaMenu { ID = "mn", GalroZaModuleName = "Kadry", GalroZaGroupID = "G1" }));
                // Exactly two reads, groups first and then the items of the one group returned.
                Assert.Equal(new[] { "SYMenus_GetVisibleGroupByModuleForUser", "SYMenus_GetVisibleItemsByGroupForUser" }, vServer.Calls.Select(c => c.Proc));
                // (SoapServer's record keeps the parameter columns, not their values.)
                Assert.Contains("ModuleName", vServer.Calls[0].Data.Tables["VisionData"].Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                // The group caption is rendered as a header cell.
                Assert.Contains(">Grupa</th>", vHtml);
            }
        }

        [Fact]
        public void TabItemsWrittenOnTheirOwnLinesShowAsTabs()
        {
            string vHtml = WebForm.Run(p =>
            {
                GalroZaTab vTab = new GalroZaTab { ID = "tb" };
                // The page parser hands on the white space between the tab items too.
                foreach (Control c in new Control[] { new LiteralControl("\n  "), new GalroZaTabItem { Text = "Karta A" }, new LiteralControl("\n  "), new GalroZaTabItem { Text = "Karta B" }, new LiteralControl("\n") })
                    ((IParserAccessor)vTab).AddParsedSubObject(c);
                p.Form1.Controls.Add(vTab);
                // A second tab control on the page has its own script.
                p.Form1.Controls.Add(new GalroZaTab { ID = "tc" });
            });
            // B's link calls tb_oc(1), which shows that the literals were skipped.
            Assert.Matches("tb_oc\\(0\\);\" >Karta A</a>\\s*</div><div class=\"GalroZaTab\">\\s*<a href=\"javascript:tb_oc\\(1\\);\" >Karta B</a>", vHtml);
            // Each tab writes its own function named after its ID, so tb and tc do not share or
            // overwrite one script.
            Assert.Contains("function tb_oc(id){", vHtml);
            Assert.Contains("function tc_oc(id){", vHtml);
        }

        [Fact]
        public void GridsAndRepeatersShowTheBoundTableAndAnswerClicksSortingPagingAndFilter()
        {
            // The ids follow the insertion order, but the names are out of order (Gamma, Alfa,
            // Beta). That lets a sorted result be told apart from the table order.
            DataTable vTable = new DataTable();
            vTable.Columns.Add("id", typeof(int));
            vTable.Columns.Add("name");
            vTable.Rows.Add(1, "Gamma");
            vTable.Rows.Add(2, "Alfa");
            vTable.Rows.Add(3, "Beta");
            // The handlers append to this string on every round. The final assert checks which
            // events fired, in order, across all the posts.
            string vEvents = "";
            GalroZaGrid vGrid = null;
            GalroZaGridGV2 vGrid2 = null;
            Action<WebForm> vBuild = p =>
            {
                p.Form1.Controls.Add(new GalroZaLookAndFeel { ID = "GalroZaLookAndFeel1" });
                vGrid = new GalroZaGrid { ID = "g1", KeyField = "id", EnablePostback = true, DataSource = vTable };
                vGrid.AddColumn(new GalroZaGridColumn("name", "Nazwa", 100, 0));
                vGrid.Click += (s, e) => vEvents += "g1:" + vGrid.SelectedKeyValue + ",";
                // With a page size of 2, the three rows make two pages: Gamma and Alfa first, Beta
                // second.
                vGrid2 = new GalroZaGridGV2 { ID = "g2", KeyField = "id", EnablePostback = true, GalroZaAllowPaging = true, GalroZaPageSize = 2, GalroZaMultiSelect = false };
                // Sorting and filtering are enabled per column, so only the name column gets the
                // sort link and the filter input.
                vGrid2.AddColumn(new GalroZaGridColumn("name", "Nazwa", 100, 0) { AllowSorting = true, AllowFilter = true });
                vGrid2.Click += (s, e) => vEvents += "g2:" + vGrid2.GalroZaSelectedKeyValue + ",";
                vGrid2.SortChange += (s, e) => vEvents += "sort,";
                vGrid2.PageChanged += (s, e) => vEvents += "page,";
                vGrid2.QuickFilterClick += (s, e) => vEvents += "filter,";
                GalroZaRepeater vRepeater = new GalroZaRepeater { ID = "r1", DataSource = vTable };
                vRepeater.Configure(new GalroZaRepeaterOption("H:<ul>;\nI:<li>{1}</li>;\nF:</ul>"));
                GalroZaRepeater2 vRepeater2 = new GalroZaRepeater2 { ID = "r2", DataSource = vTable };
                // T adds attributes to the table tag. {0} in the item template is the id column,
                // which gives "1. Gamma" and so on.
                vRepeater2.Configure(new GalroZaRepeater2Option("T:class=\"lista\";\nH:<tr><th>Nazwa</th></tr>;\nI:<tr><td>{0}. {1}</td></tr>;\nF:<tr><td>koniec</td></tr>"));
                foreach (Control c in new Control[] { vGrid, vGrid2, vRepeater, vRepeater2 })
                    p.Form1.Controls.Add(c);
                // g2 gets a fresh copy of the table on every round, after it is in the form, so
                // each round starts from the full three rows.
                vGrid2.DataSource = vTable.Copy();
                // The repeaters are bound only on the first request. Every assert that reads
                // repeater output uses the first rendering.
                if (!p.IsPostBack)
                {
                    vRepeater.DataBind();
                    vRepeater2.DataBind();
                }
            };
            // The texts of GalroZaGridGV2's data rows, in order.
            Func<string, string> vRows = h => string.Join(",", Regex.Matches(h, "g2_oc\\(this,&quot;\\d+&quot;\\);\"[^>]*>\\s*<td[^>]*><div[^>]*>([^<]*)").Cast<Match>().Select(m => m.Groups[1].Value));
            string vHtml = WebForm.Run(vBuild);
            // g1 keeps the table order. Its row onclick passes the key followed by ";", so id 1
            // gives "1;".
            Assert.Matches("(?s)<th[^>]*><div style=\"width:100px; height:17px; overflow:hidden;\" >Nazwa</div></th>.*?<tr onclick=\"javascript:g1_oc\\(this,&#39;1;&#39;\\);\".*?>Gamma<.*?>Alfa<.*?>Beta<", vHtml);
            // The sortable header posts back to g2 with the argument sort$name.
            Assert.Contains("<a href=\"javascript:__doPostBack('g2','sort$name');\">Nazwa</a>", vHtml);
            // Only the first page is shown: the first two rows in table order.
            Assert.Equal("Gamma,Alfa", vRows(vHtml));
            // The pager link for page 2 posts the argument page$2.
            Assert.Contains("<a href=\"javascript:__doPostBack('g2','page$2');\">2</a>", vHtml);
            Assert.DoesNotContain("TEST", vHtml);
            // GalroZaRepeater writes the header, one item per row in table order, and then the
            // footer.
            Assert.Contains("<ul><li>Gamma</li><li>Alfa</li><li>Beta</li></ul>", vHtml);
            // GalroZaRepeater2 wraps the header, items and footer in thead, tbody and tfoot.
            Assert.Contains("<table id=\"r2\" class=\"lista\"><thead><tr><th>Nazwa</th></tr></thead><tbody><tr><td>1. Gamma</td></tr><tr><td>2. Alfa</td></tr><tr><td>3. Beta</td></tr></tbody><tfoot><tr><td>koniec</td></tr></tfoot></table>", vHtml);

            // A row click of GalroZaGrid posts its key; the row comes back selected.
            vHtml = WebForm.Post(vBuild, vHtml, "g1_txtID", "3;", "__EVENTTARGET", "g1", "__EVENTARGUMENT", "onclick");
            // The posted g1_txtID "3;" selects the row with id 3, which is Beta, and that row gets
            // the selected colours.
            Assert.Matches("background-color:#316AC5;color:White;cursor:pointer;\">\\s*<td[^>]*><div[^>]*>Beta<", vHtml);
            vHtml = WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "g2", "__EVENTARGUMENT", "sort$name");
            // Sorting by name ascending gives Alfa, Beta, Gamma, so page 1 shows Alfa and Beta.
            Assert.Equal("Alfa,Beta", vRows(vHtml));
            vHtml = WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "g2", "__EVENTARGUMENT", "page$2");
            // The sort holds on the next post, so page 2 of the sorted rows is Gamma alone.
            Assert.Equal("Gamma", vRows(vHtml));
            vHtml = WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "g2", "__EVENTARGUMENT", "click$0");
            // click$0 selects row 0 of the current page. That is Gamma, whose id is 1, so the
            // handler records "g2:1;".
            Assert.Contains("g2_oc(this,&quot;0&quot;);\" style=\"background-color:#316AC5;color:White;\">", vHtml);
            vHtml = WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "g2", "__EVENTARGUMENT", "filter");
            // The filter argument shows an empty input named g2 followed by the column name.
            Assert.Contains("<input value=\"\" id=\"g2name\" name=\"g2name\" type=\"text\"", vHtml);
            // The filter text "et" occurs only in Beta, so one row is left.
            vHtml = WebForm.Post(vBuild, vHtml, "g2name", "et", "__EVENTTARGET", "g2", "__EVENTARGUMENT", "filterDoSearch");
            Assert.Equal("Beta", vRows(vHtml));
            // One entry per event in posting order: g1's row key, then sort, page, g2's click and
            // filter. filterDoSearch adds nothing.
            Assert.Equal("g1:3;,sort,page,g2:1;,filter,", vEvents);
        }

        [Fact]
        public void GridGV2RowClickOnALaterPageGivesTheKeyOfThatRow()
        {
            DataTable vTable = new DataTable();
            vTable.Columns.Add("id", typeof(int));
            vTable.Columns.Add("name");
            // Five rows with ids 1 to 5, named n1 to n5.
            for (int i = 1; i <= 5; i++)
                vTable.Rows.Add(i, "n" + i);
            string vKey = null;
            Action<WebForm> vBuild = p =>
            {
                // A page size of 2 gives pages holding ids 1 and 2, then 3 and 4, then 5.
                GalroZaGridGV2 vGrid = new GalroZaGridGV2 { ID = "g2", KeyField = "id", EnablePostback = true, GalroZaAllowPaging = true, GalroZaPageSize = 2 };
                vGrid.AddColumn(new GalroZaGridColumn("name", "Nazwa", 100, 0));
                vGrid.Click += (s, e) => vKey = vGrid.GalroZaSelectedKeyValue;
                p.Form1.Controls.Add(vGrid);
                vGrid.DataSource = vTable;
            };
            // Page 2 holds the rows of id 3 and 4; the click is on its second row.
            string vHtml = WebForm.Post(vBuild, WebForm.Run(vBuild), "__EVENTTARGET", "g2", "__EVENTARGUMENT", "page$2");
            // click$1 is an index within the shown page, not within the table. Index 1 of page 2
            // is id 4, so the key is "4;".
            WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "g2", "__EVENTARGUMENT", "click$1");
            Assert.Equal("4;", vKey);
        }

        [Fact]
        public void GridGV2ShowsEmptyCheckAndNumberCellsAndFiltersANumberColumn()
        {
            DataTable vTable = new DataTable();
            vTable.Columns.Add("id", typeof(int));
            vTable.Columns.Add("name");
            vTable.Columns.Add("born", typeof(DateTime));
            vTable.Columns.Add("ok", typeof(int));
            vTable.Columns.Add("qty", typeof(double));
            // The ids 3, 13 and 4 test the number filter. Beta's ok and qty cells are null, so the
            // empty check and number cells show up.
            vTable.Rows.Add(3, "Alfa", new DateTime(2000, 1, 1), 1, 2.5);
            vTable.Rows.Add(13, "Beta", new DateTime(2001, 1, 1), null, null);
            vTable.Rows.Add(4, "Gamma", new DateTime(2002, 1, 1), 0, 1);
            Action<WebForm> vBuild = p =>
            {
                GalroZaGridGV2 vGrid = new GalroZaGridGV2 { ID = "g2", KeyField = "id", GalroZaMultiSelect = false };
                vGrid.AddColumn(new GalroZaGridColumn("name", "Nazwa", 100, 0));
                vGrid.AddColumn(new GalroZaGridColumn("id", "Nr", 50, 1) { AllowFilter = true });
                // A date column without a filter input.
                vGrid.AddColumn(new GalroZaGridColumn("born", "Data", 80, 2));
                // CHK renders the cell as a check box. NTX with AllowEdit renders an editable
                // number input.
                vGrid.AddColumn(new GalroZaGridColumn("ok", "Ok", 30, 3) { FieldType = "CHK" });
                vGrid.AddColumn(new GalroZaGridColumn("qty", "Ilość", 50, 4) { FieldType = "NTX", AllowEdit = true });
                p.Form1.Controls.Add(vGrid);
                vGrid.DataSource = vTable.Copy();
            };
            Func<string, string> vRows = h => string.Join(",", Regex.Matches(h, "g2_oc\\(this,&quot;\\d+&quot;\\);\"[^>]*>\\s*<td[^>]*><div[^>]*>([^<]*)").Cast<Match>().Select(m => m.Groups[1].Value));
            string vHtml = WebForm.Run(vBuild);
            // No sort is set, so the rows stay in table order.
            Assert.Equal("Alfa,Beta,Gamma", vRows(vHtml));
            // Beta's empty check cell is an unchecked box, and its empty number cell a box too.
            Assert.Matches(">Beta<(?:(?!<tr).)*<input type=\"checkbox\" disabled=\"disabled\"  />", vHtml);
            // The editable input is named g2, then the column, then the row index. Beta is row 1,
            // so the name is g2qty1.
            Assert.Contains("name=\"g2qty1\" id=\"g2qty1\"", vHtml);

            vHtml = WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "g2", "__EVENTARGUMENT", "filter");
            vHtml = WebForm.Post(vBuild, vHtml, "g2id", "3", "__EVENTTARGET", "g2", "__EVENTARGUMENT", "filterDoSearch");
            // Filtering the id column by "3" keeps 3 and 13 but not 4, so the number is matched as
            // text.
            Assert.Equal("Alfa,Beta", vRows(vHtml));
        }

        [Fact]
        public void GridGV2WithSqlPagingClosesItsPager()
        {
            DataTable vTable = new DataTable();
            vTable.Columns.Add("id", typeof(int));
            vTable.Columns.Add("name");
            vTable.Rows.Add(1, "Alfa");
            vTable.Rows.Add(2, "Beta");
            // The flag is static and shared by every test, so the finally block puts it back even
            // when an assert fails.
            Configure.AllowSQLPaging = true;
            try
            {
                string vHtml = WebForm.Run(p =>
                {
                    // The data source holds the page that the query read; the total counts all rows.
                    GalroZaGridGV2 vGrid = new GalroZaGridGV2 { ID = "g2", KeyField = "id", GalroZaAllowPaging = true, GalroZaPageSize = 2, GalroZaTotalRows = 5, GalroZaMultiSelect = false };
                    vGrid.AddColumn(new GalroZaGridColumn("name", "Nazwa", 100, 0));
                    p.Form1.Controls.Add(vGrid);
                    vGrid.DataSource = vTable;
                });
                // After the link to page 3 and the total 5, the pager's tables, the grid's table
                // and its div are all closed.
                Assert.Matches("page\\$3'\\);\">3</a></td><td style=\"width:10px; border:none 0px;\">&nbsp;</td><td style=\"margin-left:10px;\">[^<]*5[^<]*</td>\\s*</tr>\\s*</table>\\s*</td>\\s*</tr>\\s*</table>\\s*</div>", vHtml);
            }
            finally
            {
                Configure.AllowSQLPaging = false;
            }
        }

        [Fact]
        public void FileControlsShowTheStoredFileAndTakeBackThePostedFileId()
        {
            GalroZaFile vFile = null;
            GalroZaFile2 vFile2 = null;
            GalroZaFile3 vFile3 = null;
            GalroZaFileCrop vCrop = null;
            GalroZaFileMulti vMulti = null;
            string vClicks = "";
            Action<WebForm> vBuild = p =>
            {
                p.Form1.Controls.Add(new GalroZaLookAndFeel { ID = "GalroZaLookAndFeel1" });
                vFile = new GalroZaFile { ID = "f1", GetFilePage = "GetFile.aspx?O=G", PopupPage = "FileMan.aspx?O=U", GalroZaWidth = 200 };
                vFile2 = new GalroZaFile2 { ID = "f2", GetFilePage = "GetFile.aspx?O=G", PopupPage = "FileMan.aspx?O=U", GalroZaWidth = 200 };
                vFile3 = new GalroZaFile3 { ID = "f3" };
                vCrop = new GalroZaFileCrop { ID = "f4", GetFilePage = "GetFile.aspx?O=G", GalroZaWidth = 200 };
                vMulti = new GalroZaFileMulti { ID = "f5", GetFilePage = "GetFile.aspx?O=G", GalroZaWidth = 200 };
                // One stored file of 2048 bytes, which the list shows as 2.00 KB (2048 / 1024).
                vMulti.values.Add(new GalroZaFileMultiValue { name = "skan.pdf", fileID = "9", fileSize = "2048" });
                vMulti.Click += (s, e) => vClicks += "f5,";
                foreach (Control c in new Control[] { vFile, vFile2, vFile3, vCrop, vMulti })
                    p.Form1.Controls.Add(c);
                // The ids are set only on the first request. On the post the values come from the
                // hidden fields alone.
                if (!p.IsPostBack)
                {
                    vFile.GalroZaValue = 5;
                    vFile2.GalroZaValue = 5;
                    vFile3.GalroZaValue = 5;
                    vCrop.GalroZaValue = 5;
                }
            };
            string vHtml;
            using (SoapServer vServer = new SoapServer())
            {
                // Every call gets the same reply: file 5, named umowa.pdf.
                vServer.Reply = c => Reply(typeof(dtSYFiles), "FileID2", "5", "FileName", "umowa.pdf", "FileContentType", "application/pdf");
                vHtml = WebForm.Run(vBuild);
                // Each control reads the name of its file; GalroZaFileCrop also reads the file for its preview.
                Assert.Equal("SYFiles_GetByID2WithoutData,SYFiles_GetByID2WithoutData,SYFiles_GetByID2WithoutData,SYFiles_GetByID2WithoutData,SYFiles_GetByID2", string.Join(",", vServer.Calls.Select(c => c.Proc)));
            }
            // f1 and f2 keep the stored id in a hidden field named after the control with _h.
            foreach (string vId in new[] { "f1", "f2" })
                Assert.Contains("<input name=\"" + vId + "_h\" id=\"" + vId + "_h\" type=\"hidden\" value=\"5\" /></td><td><div style=\"float:left;", vHtml);
            Assert.Contains("<a href=\"/GetFile.aspx?O=G&amp;ID=5\" id=\"f1_l\" title=\"umowa.pdf\">umowa.pdf</a>", vHtml);
            Assert.Contains("<a href=\"/GetFile.aspx?O=G&amp;ID=5\" id=\"f2_l\" title=\"umowa.pdf\">umowa.pdf</a>", vHtml);
            // The form is made multipart because GalroZaFile3 is on the page.
            Assert.Contains("<form method=\"post\" action=\"\" enctype=\"multipart/form-data\" id=\"form1\">", vHtml);
            Assert.Contains("function fu_setOpts(id) {", vHtml);
            // The file input calls fu_setOpts with its own ID, which ties the uploader script to
            // this input.
            Assert.Contains("<input type=\"file\" name=\"file\" id=\"f3\" onclick=\"fu_setOpts(&#39;f3&#39;);\" />", vHtml);
            Assert.Contains("<input name=\"f3_h\" id=\"f3_h\" type=\"hidden\" value=\"5\" />", vHtml);
            // The stored file's row carries upload-div and value-field. The style's delete handler
            // reads those attributes to clear the id and show the upload div again.
            Assert.Matches("<tr upload-div=\"f3_filediv\" value-field=\"f3_h\" data-id=\"5\"><td><a [^>]*title=\"umowa.pdf\">umowa.pdf</a>", vHtml);
            Assert.Contains("<input name=\"f4_h\" id=\"f4_h\" type=\"hidden\" value=\"5\"", vHtml);
            // GalroZaFileCrop closes its cells and its box before the next control.
            Assert.Matches("id=\"f4_l\" title=\"umowa.pdf\">umowa.pdf</a>\\s*</div></td><td>[^\\n]*\\s*</tr>\\s*</table>\\s*</div><div id=\"f5_main1\"", vHtml);
            // The multi-file list numbers its entries and links each one to GetFilePage with the
            // file's id.
            Assert.Contains("1). <a id=\"f5_l0\" title=\"skan.pdf\" href=\"/GetFile.aspx?O=G&amp;ID=9\">skan.pdf</a>&nbsp;[2.00&nbsp;KB]", vHtml);

            using (SoapServer vServer = new SoapServer())
            {
                // The link with the name is not posted: the name comes from the file data again.
                vServer.Reply = c => Reply(typeof(dtSYFiles), "FileID2", "7", "FileName", "aneks.pdf");
                // Every control's hidden field is posted as 7. Only f5 is the event target.
                vHtml = WebForm.Post(vBuild, vHtml, "f1_h", "7", "f2_h", "7", "f3_h", "7", "f4_h", "7", "f5_h", "7", "__EVENTTARGET", "f5");
            }
            Assert.Equal(4, Regex.Matches(vHtml, "<input name=\"f\\d_h\" id=\"f\\d_h\" type=\"hidden\" value=\"7\"").Count);
            // The new name comes from the reply to the post, not from the posted form.
            Assert.Equal(4, Regex.Matches(vHtml, ">aneks.pdf</a>").Count);
            Assert.Equal("7", vFile.GalroZaValue);
            Assert.Equal("7", vFile2.GalroZaValue);
            Assert.Equal("7", vFile3.GalroZaValue);
            Assert.Equal("7", vCrop.GalroZaValue);
            Assert.Equal("7", vMulti.GalroZaValue);
            // Only f5 was the target, so its Click fired once and no other control raised
            // anything.
            Assert.Equal("f5,", vClicks);
        }

        [Fact]
        public void File3DeclaredInItsFormSetsTheFormsEncoding()
        {
            string vHtml = WebForm.Run(p =>
            {
                // As a page built from markup: the control is in its form before Init, so its Init
                // runs before the form's, while the page knows no form yet.
                typeof(Page).GetField("_form", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p, null);
                HtmlForm vForm = new HtmlForm { ID = "form2" };
                vForm.Controls.Add(new GalroZaFile3 { ID = "f3" });
                p.Controls.Add(vForm);
            });
            // form2 still gets the multipart encoding, even though no form was known when the
            // control's Init ran.
            Assert.Contains("enctype=\"multipart/form-data\" id=\"form2\"", vHtml);
        }

        [Fact]
        public void SchedulersShowTheirBoundEventsAndTheChartGetsItsScript()
        {
            DataTable vEvents = new DataTable();
            vEvents.Columns.Add("id");
            vEvents.Columns.Add("text");
            vEvents.Columns.Add("start", typeof(DateTime));
            vEvents.Columns.Add("end", typeof(DateTime));
            // One event on 10 May 2024, from 14:00 to 15:30.
            vEvents.Rows.Add("1", "Przegląd", new DateTime(2024, 5, 10, 14, 0, 0), new DateTime(2024, 5, 10, 15, 30, 0));
            string vHtml = WebForm.Run(p =>
            {
                GalroZaLookAndFeel vLook = new GalroZaLookAndFeel { ID = "GalroZaLookAndFeel1" };
                p.Form1.Controls.Add(vLook);
                // All three schedulers are bound to the same fields and data, and each is added to
                // the form before DataBind.
                foreach (DayPilot.Web.Ui.DayPilotControl c in new DayPilot.Web.Ui.DayPilotControl[] { new GalroZaDayPilotScheduler { ID = "s1" }, new GalroZaDayPilotCalendar { ID = "s2" }, new GalroZaDayPilotGantt { ID = "s3" } })
                {
                    c.DataIdField = "id";
                    c.DataTextField = "text";
                    c.DataStartField = "start";
                    c.DataEndField = "end";
                    c.StartDate = new DateTime(2024, 5, 10);
                    c.DataSource = vEvents;
                    p.Form1.Controls.Add(c);
                    c.DataBind();
                }
                // A page asks for a chart of GalroZaChartJs through the style of its look and feel.
                p.Form1.Controls.Add(new GalroZaChartJs { ID = "ch" });
                // The chart's entry is added to the look and feel's style. Its URL is inserted
                // into the script as it stands, so it carries its own quotes.
                vLook.StyleShema.CharJsData.Add(GalroZaCharJsOptions.GetCharJsData("ch", "wykres1", "'Chart.aspx'"));
            });
            // The look and feel writes the scheduler and calendar styles that they asked for.
            string vHead = vHtml.Substring(0, vHtml.IndexOf("</head>"));
            // The look and feel's head holds the calendar and scheduler classes that these
            // controls requested.
            Assert.Contains(".GalroZaCal_colheader", vHead);
            Assert.Contains(".ARxtimeheadercol", vHead);
            Assert.Matches("<script type=\"text/javascript\">function createEvent\\(start, end, resource\\)[^<]*</script><div id=\"s1\"", vHtml);
            // The scheduler shows the event under its day header in 24-hour time.
            Assert.Matches("<th class=\"GalroZaheader\" style=\"border:1px solid #6787B8;background-color:#90B3E7;\">2024-05-10</th>\\s*</tr><tr>\\s*<td class=\"GalroZarowheader\"[^>]*></td><td class=\"GalroZacell\"[^>]*><div class=\"GalroZaevent\">\\s*14:00 Przegląd", vHtml);
            // The calendar shows the same start in 12-hour form, 2:00 PM.
            Assert.Matches("<th class=\"GalroZaCal_header\"[^>]*>2024-05-10</th><td class=\"GalroZaCal_cell\"[^>]*><div class=\"GalroZaCal_event\">\\s*2:00 PM Przegląd", vHtml);
            Assert.Contains("<th class=\"header\">Przegląd</th><td class=\"cell\">2024-05-10 14:00 - 2024-05-10 15:30</td>", vHtml);
            Assert.Matches("<div id=\"ch_loading\" class=\"chartBoxLoading\">\\s*</div><canvas id=\"ch_can\"></canvas>", vHtml);
            // The options' data is written as a JSON string in double quotes, while the URL keeps
            // the single quotes it was given.
            Assert.Contains("$.ajax({url: 'Chart.aspx', type: 'POST', data: {data: \"wykres1\"}, dataType: 'json', cache: false, success: function (config) {new Chart(document.getElementById(\"ch_can\"), config);}", vHtml);
        }

        [Fact]
        public void ReportAndListSettingsReadTheirDefinitions()
        {
            using (SoapServer vServer = new SoapServer())
            {
                // Only SYExMaps_GetByReportIDToUse returns a row. Every other procedure gets a
                // DataSet with one empty table.
                vServer.Reply = c => c.Proc == "SYExMaps_GetByReportIDToUse"
                    ? Reply(typeof(dtSYExMaps), "ReportID", "R1", "TableName", "T1", "Type", "X", "FieldName", "F1") : new DataSet { Tables = { new DataTable() } };
                GalroZaReportSettings vReport;
                vReport = new GalroZaReportSettings("R1");
                // Only the calls this constructor makes are checked, so the object itself is
                // discarded.
                new GalroZaListLightSettings("L1");
                Assert.Equal("SYReports_GetByID(ReportID),SYReportSelects_GetByReportIDToUse(ReportID),SYReportFields_GetByReportIDToUse(ReportID),SYExMaps_GetByReportIDToUse(ReportID),"
                    + "SYDocListSQL_GetByID(DocType),SYDocListSQLFD_GetByDocID(DocID),SYDocListFilters_GetByDocID(DocID)", string.Join(",", vServer.Calls.Select(c => c.Proc + "(" + string.Join(" ", c.Data.Tables["VisionData"].Columns.Cast<DataColumn>().Select(d => d.ColumnName)) + ")")));
                // SYReports_GetByID found no row, so Report stays null.
                Assert.Null(vReport.Report);
                Assert.Empty(vReport.Selects);
                // The one map row is found by report, table and field name.
                Assert.Equal("F1", vReport.getExMapsByName("R1", "T1", "F1").F_FieldName);
                // Searching by type X returns the same single row.
                Assert.Single(vReport.getExMapsGetByType("R1", "T1", "X"));
            }
        }
    }
}
