/*
 * Builds pages of the GalroZa web controls in memory, renders them and checks the HTML. It then
 * posts form fields back and checks the values, validators and server events the controls take
 * from them. Each test keeps its control tree in one build delegate, which WebForm.Run uses for
 * the first request and WebForm.Post is given again with the previous response and alternating
 * field names and values. Since the build assigns the captured variables each time it runs,
 * asserts after a post read the controls of the posted page. Files the pages link through
 * WebResource.axd are fetched by Resource, which runs the ASP.NET resource handler in process.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Handlers;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bramero.Base.Controls;
using Bramero.Base.Controls.Support;
using Xunit;

namespace Bramero.Tests
{
    public class ControlsTests
    {
        /// <summary>The file that the page's address WebResource.axd?... serves.</summary>
        internal static string Resource(string vUrl)
        {
            // The handler writes its response into this writer, so the served file comes back as
            // text.
            StringWriter vOut = new StringWriter();
            // Substring(16) drops the 16 characters of "WebResource.axd?", leaving only the query.
            // The page's HTML encodes the ampersands between its parameters, so they are turned
            // back into '&' before the request is built.
            HttpContext vContext = new HttpContext(new SimpleWorkerRequest("WebResource.axd", vUrl.Substring(16).Replace("&amp;", "&"), vOut));
            ((IHttpHandler)new AssemblyResourceLoader()).ProcessRequest(vContext);
            // Flush moves the buffered response into vOut; without it the returned string may lack
            // the file.
            vContext.Response.Flush();
            return vOut.ToString();
        }

        [Fact]
        public void LookAndFeelWritesSchemaStyleAndButtonScriptForControlsOnThePage()
        {
            string vHtml = WebForm.Run(p =>
            {
                p.Form1.Controls.Add(new GalroZaLookAndFeel { ID = "GalroZaLookAndFeel1", GalroZaStyle = GalroZaStyleSchema.VisionNavy });
                p.Form1.Controls.Add(new GalroZaButton { ID = "b1", Text = "OK" });
            });
            // Cutting at </head> keeps the style checks to the head; a page without that tag makes
            // IndexOf return -1 and Substring throw, which fails the test.
            string vHead = vHtml.Substring(0, vHtml.IndexOf("</head>"));
            Assert.Contains("<style type=\"text/css\" >", vHead);
            Assert.Contains(".loading {color:", vHead);
            Assert.Contains("function over(obj) {}", vHtml);
            // The button took the VisionNavy schema from the page: it gets no hover handlers.
            Assert.Contains("class=\"btn\"", vHtml);
            Assert.DoesNotContain("onmousemove", vHtml);

            vHtml = WebForm.Run(p =>
            {
                p.Form1.Controls.Add(new GalroZaLookAndFeel { ID = "GalroZaLookAndFeel1", GalroZaStyle = GalroZaStyleSchema.OfficeBlue });
                p.Form1.Controls.Add(new GalroZaButton { ID = "b1", Text = "OK" });
            });
            // Under OfficeBlue the hover function gets a colour and the button gets the mouse
            // handler that calls it.
            Assert.Contains("function over(obj) {galrozaBtnLook(obj, \"#6787B8\"", vHtml);
            Assert.Contains("onmousemove=\"over(this);\"", vHtml);
        }

        [Fact]
        public void TextInputsRenderTakeBackTheirPostedValuesAndValidate()
        {
            GalroZaTextBox vText = null;
            GalroZaTextMulti vMulti = null;
            GalroZaNumericBox vNumeric = null;
            GalroZaMaskBox vMask = null;
            GalroZaTextBoxPopup vPopup = null;
            GalroZaHiddenField vHidden = null;
            GalroZaSpinBox vSpin = null;
            GalroZaHTMLEditor vEditor = null;
            GalroZaWord vWord = null;
            string vInvalid = null;
            // The same delegate builds the first request and each postback, so every variable is
            // reassigned and validators are rebuilt for the posted page.
            Action<WebForm> vBuild = p =>
            {
                // The AJAX controls register their scripts through the page's ScriptManager.
                p.Form1.Controls.Add(new teltaVik.Controls.eVToolkitScriptManager { ID = "sm" });
                // A required box with autocomplete: the asserts expect its autocomplete script,
                // and after an empty post a failing t1_rf validator.
                vText = new GalroZaTextBox { ID = "t1", GalroZaValue = "a", GalroZaRequire = true, GalroZaACEnable = true, GalroZaACServicePath = "TABLE_V2" };
                vMulti = new GalroZaTextMulti { ID = "t2", GalroZaValue = "1", GalroZaValidateReq = "\\d+" };
                // Format "000" pads the value 5 to "005" in the rendered input.
                vNumeric = new GalroZaNumericBox { ID = "t3", GalroZaFormat = "000", GalroZaValue = 5 };
                // Both the rendered "11-111" and the posted "12-345" fit the mask, so this box
                // never appears among the failing validators.
                vMask = new GalroZaMaskBox { ID = "t4", GalroZaValue = "11-111", GalroZaValidateReq = "99-999;Number", GalroZaRequire = true };
                vPopup = new GalroZaTextBoxPopup { ID = "t5", GalroZaValue = "c", GalroZaOnClick = "pop();", GalroZaValidateReq = "[a-z]+", GalroZaRequire = true };
                vHidden = new GalroZaHiddenField { ID = "t6", GalroZaValue = "d" };
                vSpin = new GalroZaSpinBox { ID = "t7", GalroZaValue = 3 };
                vEditor = new GalroZaHTMLEditor { ID = "t9", GalroZaValue = "<p>e</p>" };
                vWord = new GalroZaWord { ID = "t10", Value = "<p>f</p>" };
                // The SQL editor is kept in no variable; only its rendered div and head script are
                // checked.
                foreach (Control c in new Control[] { vText, vMulti, vNumeric, vMask, vPopup, vHidden, vSpin, new GalroZaSQLEditor { ID = "t8" }, vEditor, vWord })
                    p.Form1.Controls.Add(c);
                // The controls make their validators while the page loads, so a postback's events
                // validate against them.
                p.LoadComplete += (s, e) =>
                {
                    // LoadComplete follows the loading of posted data, so on a postback the
                    // validators check the posted values; on the first request they check the
                    // initial ones.
                    p.Validate();
                    // Cast throws if the page holds a validator not derived from BaseValidator;
                    // the IDs of failing ones are joined with commas, giving "" when all pass.
                    vInvalid = string.Join(",", p.Validators.Cast<BaseValidator>().Where(v => !v.IsValid).Select(v => v.ID));
                };
            };
            string vHtml = WebForm.Run(vBuild);
            Assert.Contains("<input class=\"txt\" type=\"text\" value=\"a\" name=\"t1\"", vHtml);
            Assert.Contains("$('#t1').autocomplete(", vHtml);
            Assert.Matches("<textarea class=\"txt\"[^>]* name=\"t2\"[^>]*>\\s*1</textarea>", vHtml);
            Assert.Matches("value=\"005\" name=\"t3\"[^>]* type=\"numeric\"", vHtml);
            Assert.Contains("value=\"11-111\" name=\"t4\"", vHtml);
            Assert.Matches("value=\"c\" name=\"t5\"[^<]*</td><td[^>]*><img alt=\"\" src=\"WebResource.axd[^\"]*\" onclick=\"pop\\(\\);\"", vHtml);
            Assert.Contains("<input type=\"hidden\" id=\"t6\" name=\"t6\" value=\"d\" />", vHtml);
            Assert.Contains("value=\"3\" name=\"t7\"", vHtml);
            Assert.Contains("<div id=\"divsql\"", vHtml);
            // The SQL editor writes its language setting into the head, not the body.
            Assert.Contains("var language = 'sql';", vHtml.Substring(0, vHtml.IndexOf("</head>")));
            // The editors' markup is HTML-encoded inside their textareas, while the raw markup
            // posted below comes back unchanged as the value.
            Assert.Matches("<textarea name=\"t9\" id=\"t9\">\\s*&lt;p&gt;e&lt;/p&gt;</textarea>", vHtml);
            Assert.Matches("<textarea id=\"t10\" name=\"t10\">\\s*&lt;p&gt;f&lt;/p&gt;</textarea>", vHtml);
            Assert.Contains("window.FCKeditor_OnComplete = function(editorInstance) {", vHtml);
            Assert.Equal("", vInvalid);

            // t1 posts empty against its required validator and t2 posts letters against \d+;
            // every other value fits its control.
            WebForm.Post(vBuild, vHtml, "t1", "", "t2", "abc", "t3", "12", "t4", "12-345", "t5", "xyz", "t6", "h", "t7", "7", "t9", "<b>x</b>", "t10", "<i>w</i>");
            // An empty post leaves the text box with null, not an empty string.
            Assert.Null(vText.GalroZaValue);
            Assert.Equal("abc", vMulti.GalroZaValue);
            // The numeric box turns the posted "12" into the double 12.0, while the spin box below
            // gives the integer 7.
            Assert.Equal(12.0, vNumeric.GalroZaValue);
            Assert.Equal("12-345", vMask.GalroZaValue);
            Assert.Equal("xyz", vPopup.GalroZaValue);
            Assert.Equal("h", vHidden.GalroZaValue);
            Assert.Equal(7, vSpin.GalroZaValue);
            Assert.Equal("<b>x</b>", vEditor.GalroZaValue);
            Assert.Equal("<i>w</i>", vWord.Value);
            // The required box posted empty and the multi-line box against its pattern.
            Assert.Equal("t1_rf,t2_rv", vInvalid);
        }

        [Fact]
        public void SqlEditorShowsItsTextAndTakesBackThePostedOne()
        {
            GalroZaSQLEditor vEditor = null;
            Action<WebForm> vBuild = p =>
            {
                vEditor = new GalroZaSQLEditor { ID = "sql", GalroZaValue = "SELECT Name FROM SYUsers" };
                p.Form1.Controls.Add(vEditor);
            };
            string vHtml = WebForm.Run(vBuild);
            Assert.Contains("<textarea name=\"sql\">SELECT Name FROM SYUsers</textarea>", vHtml);

            WebForm.Post(vBuild, vHtml, "sql", "SELECT 1");
            Assert.Equal("SELECT 1", vEditor.GalroZaValue);
        }

        [Fact]
        public void DateControlsRenderTheirPickersAndTakeBackPostedDates()
        {
            GalroZaDateEdit vDate = null;
            GalroZaDateTimeEdit vDateTime = null;
            GalroZaDateEditStd vStd = null;
            GalroZaCalendar vCalendar = null;
            Action<WebForm> vBuild = p =>
            {
                p.Form1.Controls.Add(new GalroZaLookAndFeel { ID = "GalroZaLookAndFeel1" });
                // Dates render as yyyy-MM-dd, so 10 May 2024 shows as 2024-05-10.
                vDate = new GalroZaDateEdit { ID = "d1", GalroZaValue = new DateTime(2024, 5, 10), GalroZaRequire = true };
                // The DateTime mask adds hours and minutes, giving "2024-05-10 14:30".
                vDateTime = new GalroZaDateTimeEdit { ID = "d2", GalroZaMaskType = eMaskType.DateTime, GalroZaValue = new DateTime(2024, 5, 10, 14, 30, 0) };
                // This control's input is named with "dt" after its ID, so its post goes to d3dt.
                vStd = new GalroZaDateEditStd { ID = "d3", GalroZaValue = new DateTime(2024, 5, 11) };
                // VisibleDate sets May 2024 as the shown month, and SelectedDate marks 15 May in
                // it.
                vCalendar = new GalroZaCalendar { ID = "d5", SelectedDate = new DateTime(2024, 5, 15), VisibleDate = new DateTime(2024, 5, 1) };
                foreach (Control c in new Control[] { vDate, vDateTime, vStd, new GalroZaDatePicker { ID = "d4" }, vCalendar })
                    p.Form1.Controls.Add(c);
            };
            string vHtml = WebForm.Run(vBuild);
            Assert.Contains("value=\"2024-05-10\" name=\"d1\"", vHtml);
            Assert.Contains("<input type=\"image\" name=\"d1_ib\"", vHtml);
            Assert.Contains("<input class=\"dtj txt\" type=\"text\" value=\"2024-05-10 14:30\" name=\"d2\"", vHtml);
            Assert.Contains("$('input.dtj').datetimepicker(", vHtml);
            Assert.Contains("value=\"2024-05-11\" name=\"d3dt\"", vHtml);
            // GalroZaDateEditStd's week calendar script, its style sheet and icon are served from the assembly.
            string vFiles = string.Concat(Regex.Matches(vHtml, "WebResource\\.axd\\?[^\"']*").Cast<Match>().Select(m => Resource(m.Value)));
            Assert.Contains("function w_displayCalendar(", vFiles);
            Assert.Contains(".w_calendar {", vFiles);
            // Every PNG file starts with a signature holding the letters PNG, so their presence
            // shows the icon was among the served files.
            Assert.Contains("PNG", vFiles);
            Assert.Contains("<input type=\"text\" name=\"d4$d4_d\"", vHtml);
            // Day links carry a day count from 1 January 2000, as the last assert of this test
            // computes: 8766 days reach 1 January 2024, and 135 more give 8901 for 15 May 2024,
            // the selected date.
            Assert.Matches("class=\"GalroZaMon_select\"[^>]*><a href=\"javascript:__doPostBack\\('d5','8901'\\)", vHtml);

            // The event argument 8900 is one day before 8901, so the calendar's postback selects
            // 14 May 2024.
            vHtml = WebForm.Post(vBuild, vHtml, "d1", "2024-06-01", "d2", "2024-06-02 08:15", "d3dt", "2024-06-03", "__EVENTTARGET", "d5", "__EVENTARGUMENT", "8900");
            Assert.Equal(new DateTime(2024, 6, 1), vDate.GalroZaValue);
            Assert.Equal(new DateTime(2024, 6, 2, 8, 15, 0), vDateTime.GalroZaValue);
            Assert.Equal(new DateTime(2024, 6, 3), vStd.GalroZaValue);
            Assert.Equal(new DateTime(2024, 5, 14), vCalendar.SelectedDate);

            // GalroZaDatePicker: its button opens the calendar, whose day goes into the text box.
            vHtml = WebForm.Post(vBuild, vHtml, "d4$d4_bt", "...");
            // If the opened calendar shows no day link, the group is empty and int.Parse throws,
            // failing the test.
            string vDay = Regex.Match(vHtml, "__doPostBack\\('d4\\$d4_cal','(\\d+)'\\)").Groups[1].Value;
            vHtml = WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "d4$d4_cal", "__EVENTARGUMENT", vDay);
            // The chosen day count is turned back into a date from the same start, 1 January 2000,
            // and must show in the picker's text box.
            Assert.Contains("value=\"" + new DateTime(2000, 1, 1).AddDays(int.Parse(vDay)).ToString("yyyy-MM-dd") + "\" name=\"d4$d4_d\"", vHtml);
        }

        [Fact]
        public void CalendarMarksTheBusyDaysAndTheSelectedWeekOverTheDayStyle()
        {
            DataTable vBusy = new DataTable();
            vBusy.Columns.Add("s");
            vBusy.Columns.Add("e");
            // Both ends of a row are marked busy: 3 to 5 June gives days 3, 4 and 5.
            vBusy.Rows.Add("2024-06-03", "2024-06-05");
            string vHtml = WebForm.Run(p =>
            {
                // 19 June 2024 is a Wednesday; its week from Monday 17 to Sunday 23 is the one
                // expected to carry the selected mark.
                GalroZaCalendar vCalendar = new GalroZaCalendar { ID = "c1", SelectedDate = new DateTime(2024, 6, 19), VisibleDate = new DateTime(2024, 6, 1), DataSource = vBusy, DataStartField = "s", DataEndField = "e" };
                p.Form1.Controls.Add(vCalendar);
                // DataBind runs once the calendar is in the form, reading the busy ranges from
                // vBusy.
                vCalendar.DataBind();
            });
            // The days of each mark, by the text of their links.
            Func<string, string> vDays = c => string.Join(",", Regex.Matches(vHtml, "<div class=\"" + c + "\"><a [^>]*>(\\d+)</a>").Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.Equal("3,4,5", vDays("GalroZaMon_busy"));
            // All seven days of the selected week carry the selected class in place of the plain
            // day style.
            Assert.Equal("17,18,19,20,21,22,23", vDays("GalroZaMon_select"));
        }

        [Fact]
        public void ListsRenderTheirItemsAndTakeBackThePostedChoice()
        {
            GalroZaDropDown vDrop = null;
            GalroZaDropDownList vList = null;
            GalroZaDropDownList vReadOnly = null;
            GalroZaDropDownList2 vList2 = null;
            GalroZaDropDownListAJAX vAjax = null;
            GalroZaDropDownListX vListX = null;
            GalroZaDropDownCheck vCheckList = null;
            GalroZaDropDownMulti vMulti = null;
            GalroZaCheckBox vCheck = null;
            DataTable vRows = new DataTable();
            vRows.Columns.Add("v");
            vRows.Rows.Add("x");
            vRows.Rows.Add("y");
            Action<WebForm> vBuild = p =>
            {
                p.Form1.Controls.Add(new teltaVik.Controls.eVToolkitScriptManager { ID = "sm" });
                vDrop = new GalroZaDropDown { ID = "l1", Width = 200 };
                vList = new GalroZaDropDownList { ID = "l2" };
                vReadOnly = new GalroZaDropDownList { ID = "l11", GalroZaReadOnly = true };
                vList2 = new GalroZaDropDownList2 { ID = "l3", GalroZaRequire = true };
                vAjax = new GalroZaDropDownListAJAX { ID = "l4" };
                vListX = new GalroZaDropDownListX { ID = "l5" };
                // The format "," joins the checked values, so posting a and b gives "a,b".
                vCheckList = new GalroZaDropDownCheck { ID = "l6", GalroZaFormat = "," };
                vMulti = new GalroZaDropDownMulti { ID = "l7" };
                vCheck = new GalroZaCheckBox { ID = "l8", GalroZaValue = "false" };
                // Each of these lists gets A and B; the read-only list then shows the first item's
                // text.
                foreach (ListControl c in new ListControl[] { vDrop, vList, vAjax, vCheckList, vReadOnly })
                    c.Items.AddRange(new[] { new ListItem("A", "a"), new ListItem("B", "b") });
                vList2.Items.AddRange(new[] { new ListItem("A", "a"), new ListItem("B", "b") });
                vListX.GalroZaItems.Add(new ListItem("A", "a"));
                foreach (Control c in new Control[] { vDrop, vList, vList2, vAjax, vListX, vCheckList, vMulti, vCheck, new GalroZaCheckBoxList { ID = "l9", DataSource = vRows }, new GalroZaDropDown { ID = "l10" }, vReadOnly })
                    p.Form1.Controls.Add(c);
            };
            string vHtml = WebForm.Run(vBuild);
            Assert.Contains("value=\"[Please Select]\" name=\"l1$l1tx\"", vHtml);
            Assert.Contains("<input type=\"text\" name=\"l1$l1hd\"", vHtml);
            // Before any choice the list holds a selected placeholder option with the value -1.
            Assert.Matches("<select id=\"l1_ListBox\"[^>]*>\\s*<option selected=\"selected\" value=\"-1\">\\[Please Select\\]</option>\\s*<option value=\"a\">A</option>", vHtml);
            // The list posts under the drop-down's own name, and the client functions parse: their
            // braces pair up. A drop-down without a width and a read-only list render too.
            Assert.Contains("id=\"l1_ListBox\" name=\"l1\"", vHtml);
            // (?s) lets '.' cross lines, and the lazy match stops at the first "//]]>", the end of
            // the script's CDATA block, so only that block is counted.
            string vScript = Regex.Match(vHtml, "(?s)var _activeComboBoxTextBox.*?//\\]\\]>").Value;
            Assert.Contains("function l1_ListBoxDisplaySelectedTextNoHide(", vScript);
            Assert.Equal(vScript.Count(c => c == '{'), vScript.Count(c => c == '}'));
            Assert.Contains("name=\"l10$l10tx\"", vHtml);
            // The read-only list renders a read-only text input, named with "_readonly" after its
            // ID, holding the first item's text A.
            Assert.Contains("value=\"A\" readonly=\"ReadOnly\" name=\"l11_readonly\"", vHtml);
            Assert.Matches("<select class=\"txt\" name=\"l2\" id=\"l2\"[^>]*>\\s*<option value=\"a\">A</option>", vHtml);
            Assert.Matches("<select class=\"txt\" name=\"l3_d\" id=\"l3_d\"[^>]*>\\s*<option value=\"a\">A</option>", vHtml);
            Assert.Contains("<input type=\"text\" name=\"l4$TextBox\"", vHtml);
            Assert.Contains("<li>B</li>", vHtml);
            Assert.Contains("<input type=\"hidden\" id=\"l5_h\" name=\"l5_h\" />", vHtml);
            // A script fills the hidden l5_h field with the first item's value.
            Assert.Contains("document.getElementById('l5_h').value='a';", vHtml);
            Assert.Matches("<select class=\"chl\" multiple=\"multiple\"[^>]* name=\"l6\"", vHtml);
            Assert.Contains("<input type=\"hidden\" id=\"l6_vals\" name=\"l6_vals\" />", vHtml);
            Assert.Contains("<input class=\"txt\" type=\"text\" name=\"l7\"", vHtml);
            Assert.Contains("<input class=\"txt\" id=\"l8\" type=\"checkbox\" name=\"l8\" style=\"\" />", vHtml);
            Assert.Contains("<input id=\"l9_Item1_chk\" type=\"checkbox\" name=\"l9$Item1$chk\" />", vHtml);

            // l6 is posted twice, as a multiple select posts each chosen option, next to its
            // hidden l6_vals; l8 posts "on", as a checked checkbox does.
            vHtml = WebForm.Post(vBuild, vHtml, "l1$l1tx", "B", "l1$l1hd", "b", "l2", "b", "l3_d", "b", "l4$TextBox", "B", "l5", "A", "l5_h", "a", "l6", "a", "l6", "b", "l6_vals", "a,b", "l7", "q", "l8", "on", "l9$Item1$chk", "on");
            Assert.Equal("b", vDrop.GalroZaValue);
            Assert.Equal("b", vList.GalroZaValue);
            Assert.Equal("b", vList2.GalroZaValue);
            Assert.Equal("b", vAjax.GalroZaValue);
            Assert.Equal("a", vListX.GalroZaValue);
            Assert.Equal("a,b", vCheckList.GalroZaValue);
            Assert.Equal("q", vMulti.GalroZaValue);
            // The checked box gives the integer 1, not the posted "on".
            Assert.Equal(1, vCheck.GalroZaValue);
            // The checked row keeps its check in the page rendered after the post.
            Assert.Contains("name=\"l9$Item1$chk\" checked=\"checked\"", vHtml);
        }

        [Fact]
        public void CheckBoxListShowsItsRowsAndGivesTheCheckedValues()
        {
            GalroZaCheckBoxList vList = null;
            // Starting at "" lets Assert.Null prove that Load read null from the list before any
            // value was set.
            object vNone = "";
            DataTable vRows = new DataTable();
            vRows.Columns.Add("v");
            vRows.Columns.Add("t");
            vRows.Rows.Add("A", "Alfa");
            vRows.Rows.Add("B", "Beta");
            vRows.Rows.Add("C", "Gamma");
            Action<WebForm> vBuild = p =>
            {
                vList = new GalroZaCheckBoxList { ID = "cl" };
                p.Form1.Controls.Add(vList);
                // A button's Init looks through the page's controls for the look and feel.
                p.Form1.Controls.Add(new GalroZaButtonHTML { ID = "bh" });
                // As Page_Init gives the rows to a list declared in the page's markup: after the
                // Init of the controls in the page.
                p.Init += (s, e) => vList.DataSource = vRows;
                // Only the first request sets C; on a postback the list keeps what was posted.
                p.Load += (s, e) =>
                {
                    if (p.IsPostBack) return;
                    vNone = vList.GalroZaValue;
                    vList.GalroZaValue = "C";
                };
            };
            string vHtml = WebForm.Run(vBuild);
            Assert.Null(vNone);
            // Each row renders a checkbox, a label from column t and a hidden field holding its
            // value from column v.
            Assert.Contains("<input id=\"cl_Item0_chk\" type=\"checkbox\" name=\"cl$Item0$chk\" /><label for=\"cl_Item0_chk\">Alfa</label><input type=\"hidden\" id=\"cl_Item0_htx\" name=\"cl$Item0$htx\" value=\"A\" />", vHtml);
            // Setting the value to C checks the third row, Gamma.
            Assert.Contains("name=\"cl$Item2$chk\" checked=\"checked\" /><label for=\"cl_Item2_chk\">Gamma</label>", vHtml);

            // Unchecked boxes post nothing, so Item2 is cleared even though C was set on the first
            // request; the checked values join with ';' into "A;B".
            WebForm.Post(vBuild, vHtml, "cl$Item0$chk", "on", "cl$Item1$chk", "on");
            Assert.Equal("A;B", vList.GalroZaValue);
        }

        [Fact]
        public void ButtonsAndWindowsRenderTheirScriptsAndRaiseTheirServerEvents()
        {
            // Each server event appends its ID, so the final string shows which events fired and
            // in what order.
            string vEvents = "";
            GalroZaPopUp vPopUp = null;
            Action<WebForm> vBuild = p =>
            {
                p.Form1.Controls.Add(new GalroZaLookAndFeel { ID = "GalroZaLookAndFeel1" });
                GalroZaButton vButton = new GalroZaButton { ID = "b1", Text = "Zapisz" };
                vButton.Click += (s, e) => vEvents += "b1,";
                GalroZaButtonOneClick vOneClick = new GalroZaButtonOneClick { ID = "b2", Text = "Raz" };
                vOneClick.Click += (s, e) => vEvents += "b2,";
                GalroZaImageButton vImage = new GalroZaImageButton { ID = "b3", GalroZaSrc = "i.png" };
                vImage.Click += (s, e) => vEvents += "b3,";
                GalroZaDialogControl vDialog = new GalroZaDialogControl { ID = "b10" };
                // The dialog's return event receives the value posted in
                // __DIALOGHELPEREVENTARGUMENT.
                vDialog.OnDialogReturn += a => vEvents += "b10:" + a + ",";
                vPopUp = new GalroZaPopUp { ID = "p1", GalroZaHeaderText = "Okno", GalroZaTop = 10, GalroZaLeft = 20 };
                vPopUp.Controls.Add(new LiteralControl("treść"));
                GalroZaPanel vPanel = new GalroZaPanel { ID = "p2", GalroZaHeaderText = "Panel" };
                vPanel.Controls.Add(new LiteralControl("zawartość"));
                foreach (Control c in new Control[] { vButton, vOneClick, vImage,
                    new GalroZaButtonHTML { ID = "b4", GalroZaText = "Html", GalroZaOnClick = "go()" },
                    new GalroZaButtonStd { ID = "b5", GalroZaText = "Std", GalroZaPopup = "p1" },
                    new GalroZaButtonPopup { ID = "b6", GalroZaText = "Wybierz", GalroZaFormPlace = eFormPlace.Child, GalroZaReturnToControl = "t1" },
                    new GalroZaImageButtonHTML { ID = "b7", GalroZaSrc = "h.png", GalroZaOnClick = "go()" },
                    new GalroZaImagePopup { ID = "b8", GalroZaSrc = "p.png", GalroZaModalFormLink = "Lista.aspx", GalroZaReturnToControl = "t1" },
                    new GalroZaLinkPopup { ID = "b9", GalroZaText = "Link", GalroZaModalKind = eModalKind.NoModal, GalroZaModalFormLink = "Karta.aspx" },
                    vDialog, vPopUp, vPanel, new GalroZaLabel { ID = "b11", GalroZaValue = 5, GalroZaAssignControlID = "c7" } })
                    p.Form1.Controls.Add(c);
                // A server click on b1 then shows the popup: after that post the popup's div
                // renders display:block.
                vPopUp.GalroZaFireButton = vButton;
                // The dialog opens only on the first request, not on the postbacks below.
                p.Load += (s, e) => { if (!p.IsPostBack) vDialog.ShowDialog("Wybor.aspx?a=1", "x", 300, 200, false); };
            };
            string vHtml = WebForm.Run(vBuild);
            // b1 renders with an empty value and the hover handler that buttons get under
            // OfficeBlue in the first test.
            Assert.Contains("<button type=\"submit\" name=\"b1\" value=\"\" id=\"b1\" class=\"btn\" onmousemove=\"over(this);\"", vHtml);
            // The one-click button disables itself before it posts; the quotes inside the
            // attribute are encoded as &#39;.
            Assert.Contains("<input type=\"submit\" name=\"b2\" value=\"Raz\" onclick=\"document.getElementById(&#39;b2&#39;).disabled = true;__doPostBack(&#39;b2&#39;,&#39;&#39;);\"", vHtml);
            Assert.Contains("<input type=\"image\" name=\"b3\" id=\"b3\" class=\"ibtn\" onmousemove=\"overI(this);\"", vHtml);
            Assert.Matches("<button [^>]*onclick=\"go\\(\\);;return false;\" class=\"btn\" id=\"b4\"[^>]*>Html</button>", vHtml);
            Assert.Contains("onclick=\"p1_show(this, event)\" type=\"button\" value=\"Std\"", vHtml);
            Assert.Contains("function p1_show(obj,e){", vHtml);
            // A popup button of a child form brings the request object that its start-up script reads.
            Assert.Contains("<script>// Request object for the page's own address", vHtml);
            Assert.Contains("document.getElementById('t1').value = w.document.getElementById(Request.QueryString(\"dialogArguments\")).value;", vHtml);
            Assert.Contains("<input id=\"b6\" onmousemove=\"over(this);\" onmouseout=\"out(this);\" onmousedown=\"press(this);\" onclick=\"var strReturnValue=t1.value;", vHtml);
            Assert.Contains("onclick=\"go()\" src=\"h.png\" type=\"image\"", vHtml);
            // The return control goes into the opened address as dialogArguments=t1.
            Assert.Matches("<img onclick=\"[^\"]*window.open\\(&#39;Lista.aspx\\?dialogArguments=t1&#39;[^\"]*\" src=\"p.png\"", vHtml);
            // With NoModal the link opens the form's plain address through window.open.
            Assert.Matches("<a id=\"b9\" onclick=\"[^\"]*window.open\\(&#39;Karta.aspx&#39;[^>]*>Link</a>", vHtml);
            Assert.Contains("<input type=\"hidden\" name=\"__DIALOGHELPEREVENTTARGET\" id=\"__DIALOGHELPEREVENTTARGET\" value=\"MODALDIALOG\" />", vHtml);
            Assert.Contains("showModalDialog(\"Wybor.aspx?", vHtml);
            // The popup starts hidden at the given top and left.
            Assert.Contains("<div id=\"p1\" style=\"position:absolute; top:10px; left:20px; display:none;\">", vHtml);
            Assert.Matches("(?s)<td style=\"color:Black;font-weight:bold;\">Okno</td>.*?<td>treść</td>", vHtml);
            Assert.Matches("(?s)<table id=\"p2\".*?>Panel</td>.*?<table id=\"p2Body\".*?<td>zawartość</td>", vHtml);
            // The label's help icon names the page, the control and the page's style schema (OfficeBlue).
            Assert.Contains("onclick=\"javascript:am(&#39;Default.aspx&#39;,&#39;c7&#39;,&#39;5&#39;,&#39;2&#39;);\"", vHtml);

            // b1 shows the popup it fires, b2 posts through __doPostBack, b3 as an image input.
            vHtml = WebForm.Post(vBuild, vHtml, "b1", "", "__DIALOGHELPEREVENTTARGET", "MODALDIALOG", "__DIALOGHELPEREVENTARGUMENT", "42");
            // The post above clicks b1 and sends the dialog helper target with the argument 42, so
            // the dialog event fires with 42 in the same request.
            Assert.Contains("<div id=\"p1\" style=\"position:absolute; top:10px; left:20px; display:block;\">", vHtml);
            // p1tx carries the popup's position, so the page rendered after b2's post places it at
            // top 5px, left 6px, still shown.
            vHtml = WebForm.Post(vBuild, vHtml, "__EVENTTARGET", "b2", "p1tx", "top:5px; left:6px;");
            Assert.Contains("<div id=\"p1\" style=\"position:absolute; top:5px; left:6px; display:block;\">", vHtml);
            // An image input posts its click coordinates as b3.x and b3.y, which raises b3's
            // click.
            vHtml = WebForm.Post(vBuild, vHtml, "b3.x", "3", "b3.y", "4");
            // The dialog return came before b1's click in the first post; b2 and b3 then fired on
            // their own posts.
            Assert.Equal("b10:42,b1,b2,b3,", vEvents);
        }

        [Fact]
        public void ButtonHtmlValidatesAndConfirmsBeforeItsClick()
        {
            // The onclick attribute is HTML-encoded in the page, so it is decoded before
            // comparison.
            string vHtml = WebForm.Run(p => p.Form1.Controls.Add(new GalroZaButtonHTML { ID = "bh1", GalroZaPreOnClick = "pre();", GalroZaOnClick = "go()", CausesValidation = true, ConfirmMsg = "Na pewno?", ConfirmBtnOKText = "Tak", ConfirmBtnCancelText = "Nie" }));
            // Expected order: the pre-click script, then client validation, which returns false on
            // failure, then the confirm dialog whose OK runs go(), and a closing return false, so
            // the button itself never posts.
            Assert.Contains("onclick=\"pre();if(typeof(Page_ClientValidate)=='function'){if(Page_ClientValidate()==false){return false;}}alertify.set({labels:{ok:'Tak',cancel:'Nie'}});alertify.confirm('Na pewno?',function(e){if(e){go();}});;return false;\"", HttpUtility.HtmlDecode(vHtml));
        }
    }
}
