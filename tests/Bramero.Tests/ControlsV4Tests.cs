/*
 * Renders the v4 web controls in a test page and checks both the HTML they write and what they do
 * on postback. WebForm.Run calls the build delegate and returns the first render. WebForm.Post
 * builds the page again from the same delegate and posts back against the earlier HTML, with
 * name/value pairs given as alternating strings, then returns the new render. Each request builds
 * new controls, so the variables a delegate sets point at the latest instances, and checks after
 * Post read the posted-back state. Lists declared outside a delegate gather events across
 * requests.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bramero.Base.Configuration;
using Bramero.Base.Controls;
using Bramero.Base.Controls_v4;
using Bramero.Base.Data;
using Xunit;

namespace Bramero.Tests
{
    public class ControlsV4Tests
    {
        [Fact]
        public void InputsRenderTheirValuesAndTakeBackPostedOnes()
        {
            v4TextBox vText = null, vAuto = null;
            v4TextBoxMulti vMulti = null;
            v4TextBoxPopup vPopup = null;
            v4NumericBox vNumeric = null;
            v4DateBox vDate = null;
            v4ColorPicker vColor = null;
            v4CheckBox vCheck = null;
            v4DropDownList vList = null;
            v4DropDownCheck vMultiList = null;
            v4HiddenField vHidden = null;
            v4HTMLEditor vEditor = null;
            v4Word vWord = null;
            Action<WebForm> vBuild = p =>
            {
                // Upper case is applied in the browser through text-transform and again on
                // postback, where "abc" comes back as "ABC".
                vText = new v4TextBox { ID = "txt", v4FontCase = v4ControlTextCase.Upper, v4WaterText = "wpisz", v4Value = "x" };
                vMulti = new v4TextBoxMulti { ID = "multi", v4Value = "m" };
                vPopup = new v4TextBoxPopup { ID = "pop", v4OnClick = "pick();", v4ACEnable = true };
                vNumeric = new v4NumericBox { ID = "num", v4Format = "N2", v4Value = 5 };
                vDate = new v4DateBox { ID = "date" };
                vColor = new v4ColorPicker { ID = "color" };
                vCheck = new v4CheckBox { ID = "chk", v4Value = "1", Text = "Tak" };
                vList = new v4DropDownList { ID = "list" };
                vList.Items.Add("A");
                vList.Items.Add("B");
                // A value not among the items is added as an extra selected option shown with a
                // "~" prefix.
                vList.v4Value = "X9";
                // v4Format sets the separator of the checked values, which travel in the hidden
                // ddc_vals field.
                vMultiList = new v4DropDownCheck { ID = "ddc", v4Format = ";", v4Value = "1;2" };
                vHidden = new v4HiddenField { ID = "hid", v4Value = "h1" };
                vEditor = new v4HTMLEditor { ID = "html", v4Value = "<b>x</b>" };
                vWord = new v4Word { ID = "word", v4WaterText = "tekst" };
                vAuto = new v4TextBox { ID = "auto", v4ACEnable = true, v4ACServicePath = "TABLE_V2", v4ACServiceMethod = "Find", v4ACContextKey = "K" };
                p.Form1.Controls.Add(new ScriptManager { ID = "sm" });
                p.Form1.Controls.Add(new v4Label { ID = "lbl", v4Value = "Etykieta" });
                foreach (Control c in new Control[] { vText, vMulti, vPopup, vNumeric, vDate, vColor, vCheck, vList, vMultiList, vHidden, vEditor, vWord, vAuto })
                    p.Form1.Controls.Add(c);
            };
            string vHtml = WebForm.Run(vBuild);
            Assert.Contains(">Etykieta</span>", vHtml);
            Assert.Contains("placeholder=\"wpisz\" type=\"text\" value=\"x\" name=\"txt\" id=\"txt\" style=\"text-transform: uppercase;\"", vHtml);
            Assert.Contains("<textarea cols=\"20\" rows=\"2\" name=\"multi\"", vHtml);
            Assert.Contains("<div class=\"input-group\" id=\"pop_cont\">", vHtml);
            Assert.Contains("onclick=\"pick();\" type=\"button\">...</button>", vHtml);
            Assert.Contains("function pop_AutoCompliteInitOnFocus()", vHtml);
            // The expected text is formatted with N2 in the current culture, so the check holds
            // whatever culture runs the tests.
            Assert.Contains("<input data-mask=\"N2\" type=\"text\" value=\"" + 5.0.ToString("N2") + "\" name=\"num\"", vHtml);
            Assert.Contains("<div class=\"input-group date\" id=\"date_cont\">", vHtml);
            Assert.Contains("<div class=\"input-group colorpicker-component\" id=\"color_cont\">", vHtml);
            Assert.Contains("<input id=\"chk\" type=\"checkbox\" name=\"chk\" checked=\"checked\" />", vHtml);
            Assert.Contains("<option selected=\"selected\" value=\"X9\">~X9</option>", vHtml);
            Assert.Contains("<input type=\"hidden\" id=\"ddc_vals\" name=\"ddc_vals\" value=\"1;2\" />", vHtml);
            Assert.Contains("<input type=\"hidden\" id=\"hid\" name=\"hid\" value=\"h1\" />", vHtml);
            // The editor's HTML is encoded inside its textarea and comes back decoded after the
            // post.
            Assert.Contains("&lt;b&gt;x&lt;/b&gt;</textarea>", vHtml);
            Assert.Contains("<textarea placeholder=\"tekst\"", vHtml);
            Assert.Contains("$('#auto').autocomplete({", vHtml);
            Assert.Contains("url: 'AutoComplete.asmx/Find',", vHtml);
            Assert.Contains("contextKey: 'K'", vHtml);

            // The checkbox is left out of the post, as a browser does for an unchecked box, so its
            // value turns to 0. The numeric box gives back a double and the date box a DateTime.
            WebForm.Post(vBuild, vHtml, "txt", "abc", "multi", "a\r\nb", "pop", "P1", "num", "12", "date", "2024-05-17", "color", "#ff0000",
                "list", "B", "ddc_vals", "A;B", "hid", "h2", "html", "<i>y</i>", "word", "w", "auto", "au");
            Assert.Equal("ABC", vText.v4Value);
            Assert.Equal("a\r\nb", vMulti.v4Value);
            Assert.Equal("P1", vPopup.v4Value);
            Assert.Equal(12.0, vNumeric.v4Value);
            Assert.Equal(new DateTime(2024, 5, 17), vDate.v4Value);
            Assert.Equal("#ff0000", vColor.v4Value);
            Assert.Equal(0, vCheck.v4Value);
            Assert.Equal("B", vList.v4Value);
            Assert.Equal("A;B", vMultiList.v4Value);
            Assert.Equal("h2", vHidden.v4Value);
            Assert.Equal("<i>y</i>", vEditor.v4Value);
            Assert.Equal("w", vWord.v4Value);
            Assert.Equal("au", vAuto.v4Value);
        }

        [Fact]
        public void ButtonsBuildConfirmAndValidationScriptsAndRaiseClick()
        {
            List<string> vClicks = new List<string>();
            Action<WebForm> vBuild = p =>
            {
                // One click, validation, a confirm message and a client script combine into a
                // single onclick. It validates the form first, then sets alertify with the OK
                // text, then shows a confirm whose callback runs before() and posts back.
                v4Button vButton = new v4Button { ID = "btn", Text = "<b>Zapisz</b>", v4OneClick = true, v4Validate = true, ConfirmMsg = "Na pewno?", ConfirmBtnOKText = "Tak", v4onClick = "before()" };
                vButton.Click += (s, e) => vClicks.Add("btn");
                v4ImageButton vImage = new v4ImageButton { ID = "img", ImageUrl = "x.png", v4OneClick = true };
                vImage.Click += (s, e) => vClicks.Add("img");
                p.Form1.Controls.Add(vButton);
                p.Form1.Controls.Add(vImage);
                p.Form1.Controls.Add(new v4ButtonHTML { ID = "bh", Text = "Drukuj", v4OneClick = true, v4Validate = true, v4OnlyClientClick = true, v4onClick = "print()", UseSubmitBehavior = false });
            };
            string vHtml = WebForm.Run(vBuild);
            // Attributes come HTML-encoded, so they are decoded before the script text is
            // compared.
            string vText = HttpUtility.HtmlDecode(vHtml);
            Assert.Contains("onclick=\"if(!$('form').valid()){return false;}else{alertify.defaults=", vText);
            Assert.Contains("glossary:{ok:'Tak',title:''}", vText);
            Assert.Contains("alertify.confirm('Na pewno?',function(e){if(e){before();__doPostBack('btn','');}});};return false;\" id=\"btn\"><b>Zapisz</b></button>", vText);
            // A one-click image button disables itself before posting back.
            Assert.Contains("onclick=\"this.disabled=true;__doPostBack('img','');;return false;\"", vText);
            // With v4OnlyClientClick and no submit behaviour, the button is type="button", and its
            // script validates and calls print() without a postback.
            Assert.Contains("<button type=\"button\" pwidth=\"\" pheight=\"\" id=\"bh\" onclick=\"if(!$('form').valid()){return false;}print();return false;\">Drukuj</button>", vText);

            // Each post names one control in __EVENTTARGET and must raise that control's Click.
            foreach (string vTarget in new[] { "btn", "img" })
                WebForm.Post(vBuild, vHtml, "__EVENTTARGET", vTarget);
            Assert.Equal(new[] { "btn", "img" }, vClicks);
        }

        [Fact]
        public void ButtonHtmlTakesTheCaptionWrittenBetweenItsTags()
        {
            string vHtml = WebForm.Run(p =>
            {
                // As the page parser meets <v4:v4ButtonHTML ID="vb2" runat="server">Wyslij v4</v4:v4ButtonHTML>:
                // the button's control builder takes the text, and the page hands it to the button.
                ControlBuilder.CreateBuilderFromType(null, null, typeof(v4ButtonHTML), "v4:v4ButtonHTML", "vb2", null, 0, null).AppendLiteralString("Wyslij v4");
                // The caption reaches the button through AddParsedSubObject and is written as the
                // button's content.
                v4ButtonHTML vButton = new v4ButtonHTML { ID = "vb2" };
                ((IParserAccessor)vButton).AddParsedSubObject(new LiteralControl("Wyslij v4"));
                p.Form1.Controls.Add(vButton);
            });
            Assert.Contains("id=\"vb2\">Wyslij v4</button>", vHtml);
        }

        [Fact]
        public void GridBindsPagesSortsSelectsAndConfiguresEditors()
        {
            DataTable vData = new DataTable();
            vData.Columns.Add("Name");
            vData.Columns.Add("Qty");
            vData.Rows.Add("Alfa", "5");
            vData.Rows.Add("Beta", "6");
            List<string> vEvents = new List<string>();
            v4Grid vGrid = null;
            Action<WebForm> vBuild = p =>
            {
                // The grid binds two rows but reports 3 in total at 2 per page. It therefore draws
                // a second pager link (index 1) and the total count.
                vGrid = new v4Grid { ID = "grid", AutoGenerateColumns = false, v4Editable = false, v4PageIndex = 0, v4PageSize = 2, v4TotalRows = 3 };
                vGrid.Columns.Add(new v4GridColumn { DataField = "Name", HeaderText = "Nazwa", FieldID = "Name", FieldType = "TXT", AllowSort = true, AllowEdit = false, GridColWidthMin = 0, GridColWidthMax = 100 });
                v4GridColumn vQty = new v4GridColumn { DataField = "Qty", HeaderText = "Ilość", FieldID = "QtyF", FieldType = "TXT", AllowSort = false, AllowEdit = true, GridColWidthMin = 0, GridColWidthMax = 0 };
                // The template builds an editor per row whose ID joins the data field with the row
                // index (Qty0, Qty1). ConfigureEditor reports the column's FieldID, QtyF.
                vGrid.Columns.Add(new TemplateField { ItemTemplate = new v4GridColTemplate(vQty, false) });
                vGrid.PageChanged += (s, e) => vEvents.Add("page " + e.OldPage + ">" + e.NewPage);
                vGrid.SortChange += (s, e) => vEvents.Add("sort " + vGrid.v4SortExpression + " " + vGrid.v4SortDirection);
                // The editor arrives as e.control, so the handler can set the placeholder that
                // shows up in the render.
                vGrid.ConfigureEditor += (s, e) =>
                {
                    vEvents.Add("editor " + e.FieldID + " " + ((Control)e.control).ID);
                    e.control.v4WaterText = "ile?";
                };
                // The page reloads the grid's data on each click, as after a page or sort change.
                vGrid.Click += (s, e) =>
                {
                    vEvents.Add("click " + vGrid.SelectedIndex);
                    vGrid.DataSource = vData;
                    vGrid.DataBind();
                };
                p.Form1.Controls.Add(vGrid);
                // Data is bound only on the first request; on postbacks only the Click handler
                // rebinds it.
                if (!p.IsPostBack)
                {
                    vGrid.DataSource = vData;
                    vGrid.DataBind();
                }
            };
            string vHtml = WebForm.Run(vBuild);
            Assert.Equal(new[] { "editor QtyF Qty0", "editor QtyF Qty1" }, vEvents);
            // The sortable column's header link posts "sort$" followed by its field.
            Assert.Contains("<a href =\"javascript:__doPostBack('grid','sort$Name');\">Nazwa</a>", vHtml);
            // GridColWidthMax 100 becomes a fixed 100px width, and a cell click calls grid_oc with
            // the grid ID and row index.
            Assert.Contains("<td onclick=\"grid_oc(&#39;grid&#39;,&#39;1&#39;)\" style=\"width:100px;\">Beta</td>", vHtml);
            Assert.Contains("placeholder=\"ile?\" type=\"text\" value=\"6\" name=\"grid$ctl03$Qty1\"", vHtml);
            Assert.Contains("<a href=\"javascript:grid_page('grid','1');\" class=\"page-link\">2</a>", vHtml);
            Assert.Contains("Rekordów: 3", vHtml);

            vEvents.Clear();
            // The "page$1" argument raises PageChanged from 0 to 1 and moves v4PageIndex.
            WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "grid", "__EVENTARGUMENT", "page$1");
            Assert.Equal("page 0>1", vEvents[0]);
            Assert.Equal(1, vGrid.v4PageIndex);
            vEvents.Clear();
            // The first sort on a column is ascending.
            WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "grid", "__EVENTARGUMENT", "sort$Name");
            Assert.Equal("sort Name Ascending", vEvents[0]);
            vEvents.Clear();
            // "Select$1" selects row 1 and raises Click. The rebind there runs ConfigureEditor
            // again for both rows, and the 9 posted into row 1's editor still shows.
            string vSelected = WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "grid", "__EVENTARGUMENT", "Select$1", "grid$ctl03$Qty1", "9");
            Assert.Equal(new[] { "click 1", "editor QtyF Qty0", "editor QtyF Qty1" }, vEvents);
            // After a click of the grid the data reload keeps what the user typed in the editors.
            Assert.Contains("value=\"9\" name=\"grid$ctl03$Qty1\"", vSelected);
        }

        [Fact]
        public void TreeRaisesClickWithOldAndNewKey()
        {
            List<v4TreeNodeEventArg> vClicks = new List<v4TreeNodeEventArg>();
            Action<WebForm> vBuild = p =>
            {
                p.Form1.Controls.Add(new GalroZaLookAndFeel { ID = "GalroZaLookAndFeel1" });
                v4Tree vTree = new v4Tree { ID = "tree" };
                v4TreeNode vRoot = new v4TreeNode("Wszystko", "R") { v4ItemKey = "KR" };
                vRoot.ChildNodes.Add(new v4TreeNode("Alfa", "A") { v4ItemKey = "KA" });
                vRoot.ChildNodes.Add(new v4TreeNode("Beta", "B") { v4ItemKey = "KB" });
                vTree.Nodes.Add(vRoot);
                vTree.Click += (s, e) => vClicks.Add(e);
                p.Form1.Controls.Add(vTree);
            };
            // Clicks post the argument that the node's link carries.
            Func<string, string, string> vClick = (vHtml, vText) => WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "tree",
                "__EVENTARGUMENT", Regex.Match(vHtml, "__doPostBack\\(&#39;tree&#39;,&#39;([^&]+)&#39;\\)\">" + vText + "<").Groups[1].Value);
            string vPage = WebForm.Run(vBuild);
            // The hidden tree_ID carries the selected key, which is the root's KR before any
            // click. Each node also writes its own key in a hidden input before its link.
            Assert.Contains("<input type=\"hidden\" id=\"tree_ID\" name=\"tree_ID\" value=\"KR\"/>", vPage);
            Assert.Contains("<input type=\"hidden\" value=\"KA\" /><a id=\"tree_0_0_txt\"", vPage);

            vPage = vClick(vPage, "Alfa");
            Assert.Contains("<input type=\"hidden\" id=\"tree_ID\" name=\"tree_ID\" value=\"KA\"/>", vPage);
            // The second click posts against the page returned by the first, so the tree starts
            // from the earlier selection.
            vClick(vPage, "Beta");
            Assert.Equal(2, vClicks.Count);
            // The first click has an empty old key, and the second reports the first click's new
            // key as its old key.
            Assert.Equal("", vClicks[0].OldKey);
            Assert.NotEqual("", vClicks[0].NewKey);
            Assert.Equal(vClicks[0].NewKey, vClicks[1].OldKey);
            Assert.NotEqual(vClicks[0].NewKey, vClicks[1].NewKey);
        }

        [Fact]
        public void RepeaterFillsTemplatesFromOptionString()
        {
            DataTable vData = new DataTable();
            vData.Columns.Add("Name");
            vData.Columns.Add("Qty", typeof(int));
            vData.Rows.Add("<a>", 1);
            vData.Rows.Add("b", 2);
            string vHtml = WebForm.Run(p =>
            {
                v4Repeater vRepeater = new v4Repeater { ID = "rep" };
                vRepeater.Configure(new v4RepeaterOption("H:<ul>;\nI:<li>{0} {1}</li>;\nA:<li class=\"alt\">{0}</li>;\nF:</ul>"));
                p.Form1.Controls.Add(vRepeater);
                vRepeater.DataSource = vData;
                vRepeater.DataBind();
            });
            // Column values are HTML-encoded before they fill a template, so "<a>" appears as
            // text.
            Assert.Contains("<ul><li>&lt;a&gt; 1</li><li class=\"alt\">b</li></ul>", vHtml);
        }

        [Fact]
        public void FilesRenderTheirWidgetsAndTakeBackPostedIds()
        {
            using (SoapServer vServer = new SoapServer())
            {
                // SYFiles_GetByID2 answers with an image of 300x200 for the cropped file.
                vServer.Reply = c =>
                {
                    DataSet vSet = new DataSet();
                    DataTable vFiles = vSet.Tables.Add();
                    foreach (FieldInfo f in typeof(dtSYFiles).GetFields())
                        if (f.Name.StartsWith("FName_"))
                            vFiles.Columns.Add((string)f.GetValue(null));
                    DataRow vRow = vFiles.Rows.Add();
                    vRow["FileContentType"] = "image/png";
                    vRow["ImgWidth"] = "300";
                    vRow["ImgHeight"] = "200";
                    return vSet;
                };
                v4File vFile = null;
                v4FileCrop vCrop = null;
                v4FileMulti vMulti = null;
                int vCropClicks = 0;
                Action<WebForm> vBuild = p =>
                {
                    p.Form1.Controls.Add(new ScriptManager { ID = "sm" });
                    vFile = new v4File { ID = "file", GetFilePage = "GetFile.aspx?O=G", v4Value = "7" };
                    // The upload URL is passed already quoted, so it lands in the script as a
                    // string literal. The option XML turns into script settings such as
                    // maxFileCount: 3.
                    vFile.FileDataAdd(v4FileOptions.GetFIData("file", "'FileMan.aspx?Type=U'", "<maxFileCount>3</maxFileCount>", false));
                    vFile.ItemAdd(new v4FileValue { name = "a.pdf", fileID = "7", fileSize = "500" });
                    vCrop = new v4FileCrop { ID = "crop" };
                    vCrop.FileDataAdd(v4FileCropOptions.GetFIData("crop", "'FileMan.aspx?Type=U&C=1'", "", false));
                    vCrop.Click += (s, e) => vCropClicks++;
                    vMulti = new v4FileMulti { ID = "fim", v4Value = "1,2" };
                    vMulti.FileDataAdd(v4FileMultiOptions.GetFIMData("fim", "'FileMan.aspx?Type=U&M=1'", "<multiple>true</multiple>", false));
                    vMulti.ItemAdd(new v4FileMultiValue { name = "c.doc", fileID = "1" });
                    p.Form1.Controls.Add(vFile);
                    p.Form1.Controls.Add(vCrop);
                    p.Form1.Controls.Add(vMulti);
                };
                string vHtml = WebForm.Run(vBuild);
                // The file link joins GetFilePage with "&ID=" and the file ID, and the size is
                // written in bytes.
                Assert.Contains("href=\"/GetFile.aspx?O=G&amp;ID=7\">a.pdf</a>&nbsp;[500&nbsp;bajtów]", vHtml);
                Assert.Contains("<input name=\"file_h\" id=\"file_h\" type=\"hidden\" value=\"7\" />", vHtml);
                Assert.Contains("$(\"#file_d\").uploadFile({url:'FileMan.aspx?Type=U',", vHtml);
                Assert.Contains("maxFileCount: 3,", vHtml);
                // The crop field's hidden input posts back the crop control when clicked.
                Assert.Contains("<input name=\"crop_h\" id=\"crop_h\" type=\"hidden\" Onclick=\"__doPostBack(&#39;crop&#39;, &#39;&#39;);\" />", vHtml);
                Assert.Contains("$(\"#crop_d\").uploadFile({url:'FileMan.aspx?Type=U&C=1',", vHtml);
                Assert.Contains(">c.doc</a>", vHtml);
                Assert.Contains("<input name=\"fim_h\" id=\"fim_h\" type=\"hidden\" value=\"1,2\" />", vHtml);
                Assert.Contains("$(\"#fim_d\").uploadFile({url:'FileMan.aspx?Type=U&M=1',", vHtml);
                Assert.Contains("multiple: true,", vHtml);
                // The first render makes no service call; the listed files come from ItemAdd.
                Assert.Empty(vServer.Calls);

                // Posting with __EVENTTARGET crop raises its Click once and makes it fetch the
                // file through SYFiles_GetByID2. After that, the crop image and crop button are
                // drawn.
                vHtml = WebForm.Post(vBuild, vHtml, "file_h", "9", "crop_h", "F8", "fim_h", "1,2,3", "__EVENTTARGET", "crop");
                Assert.Equal("9", vFile.v4Value);
                Assert.Equal("F8", vCrop.v4Value);
                Assert.Equal("1,2,3", vMulti.v4Value);
                Assert.Equal(1, vCropClicks);
                Assert.Equal("SYFiles_GetByID2", vServer.Calls[0].Proc);
                Assert.Contains("id=\"crop_Crop_img\"", vHtml);
                Assert.Contains("onclick=\"__doPostBack(&#39;crop&#39;,&#39;&#39;);\" id=\"crop_Crop_btn\"", vHtml);
            }
        }

        [Fact]
        public void ChartRendersCanvasBesideTheLookAndFeelData()
        {
            GalroZaLookAndFeel4 vLook = null;
            string vHtml = WebForm.Run(p =>
            {
                vLook = new GalroZaLookAndFeel4 { ID = "lf4" };
                v4ChartJs vChart = new v4ChartJs { ID = "chart" };
                p.Form1.Controls.Add(vLook);
                p.Form1.Controls.Add(vChart);
                // The chart's data entry is added to the look-and-feel control once both are in
                // the form, where ClientID gives "chart". The chart itself renders a panel, a
                // loading box and a canvas named from that ID.
                vLook.v4CharJsData.Add(v4CharJsOptions.GetCharJsData(vChart.ClientID, "SRC", "Chart.aspx?ID=1"));
            });
            Assert.Contains("<div id=\"chart_pnl\" style=\"width:100%;height:100%;\">", vHtml);
            Assert.Contains("<div id=\"chart_loading\" class=\"chartBoxLoading\">", vHtml);
            Assert.Contains("<canvas id=\"chart_can\"></canvas>", vHtml);
            Assert.Equal("chart", vLook.v4CharJsData[0].chartJsID);
            Assert.Equal("Chart.aspx?ID=1", vLook.v4CharJsData[0].URL);
            Assert.Equal("SRC", vLook.v4CharJsData[0].options.data);
        }
    }
}
