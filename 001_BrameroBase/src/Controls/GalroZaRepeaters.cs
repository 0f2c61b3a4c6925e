/*
 * Renders a Repeater as an HTML table whose markup comes from one options string.
 * GalroZaRepeater2Option parses that string into template strings. DynamicConfig can fill
 * {ColumnName} placeholders from the first row of a DataTable, and Bind turns the strings into
 * header and footer TemplateBuilders and GalroZaRITemplate item templates. GalroZaRepeater2 keeps
 * the option object passed to Configure and applies it in CreateChildControls, so Configure has to
 * come first. At data binding, each row's values fill positional {0}, {1} placeholders.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using System.Data.Common;
using System.Data.SqlClient;

namespace Bramero.Base.Controls
{
    public class GalroZaRITemplate : ITemplate
    {
        public string ItemTemplateString = "";
        public GalroZaRITemplate(string vItemTemplateString)
        {
            ItemTemplateString = vItemTemplateString;
        }

        public void InstantiateIn(System.Web.UI.Control container)
        {
            container.DataBinding += new EventHandler(container_DataBinding);
        }

        /// <summary>
        /// Runs per item at bind time. Example: the template
        /// "&lt;tr&gt;&lt;td&gt;{0}&lt;/td&gt;&lt;td&gt;{1}&lt;/td&gt;&lt;/tr&gt;" with a row of
        /// ("A&amp;B", 5) yields
        /// "&lt;tr&gt;&lt;td&gt;A&amp;amp;B&lt;/td&gt;&lt;td&gt;5&lt;/td&gt;&lt;/tr&gt;". The
        /// Literal goes to the item's naming container, not to the item itself.
        /// </summary>
        private void container_DataBinding(object sender, EventArgs e)
        {
            // DataItem must be a DataRowView, as when binding a DataTable or DataView, or null.
            DataRowView rv = (System.Data.DataRowView)((RepeaterItem)sender).DataItem;
            String itemTemplate = ItemTemplateString;
            if (!(rv == null))
                itemTemplate = String.Format(itemTemplate, EncodeValues(rv.Row.ItemArray));
            Literal l = new Literal();
            l.Text = itemTemplate;
            ((RepeaterItem)sender).NamingContainer.Controls.Add(l);
        }

        private static object[] EncodeValues(object[] values)
        {
            object[] result = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                string s = values[i] as string;
                // Non-string values such as numbers and dates go through String.Format unencoded.
                result[i] = s != null ? HttpUtility.HtmlEncode(s) : values[i];
            }
            return result;
        }

    }

    [
    DefaultProperty("Text"),
    ToolboxData("<{0}:GalroZaRepeater2 runat=server></{0}:GalroZaRepeater2>")
    ]
    public class GalroZaRepeater2 : Repeater
    {
        private Repeater rep = null;
        private GalroZaRepeater2Option option = null;

        /// <summary>
        /// Templates are assigned before base.CreateChildControls builds the items, so they apply
        /// to this build. Without a Configure call, the Repeater uses whatever templates it already
        /// has.
        /// </summary>
        protected override void CreateChildControls()
        {
            rep = this;
            if (option != null)
                option.Bind(rep);
            base.CreateChildControls();

        }


        private void rep_ItemCreated(object sender, RepeaterItemEventArgs e)
        {

        }

        private void RenderItem(HtmlTextWriter output, Control container)
        {

        }

        private void rep_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {

        }

        public void Configure(GalroZaRepeater2Option o)
        {
            option = o;
        }

        /// <summary>
        /// Stored in ViewState so the value survives postbacks. It reads as an empty string when
        /// never set.
        /// </summary>
        public String GalroZaOptions
        {
            get
            {
                String s = (String)ViewState["GalroZaOptions"];
                return ((s == null) ? String.Empty : s);
            }

            set
            {
                ViewState["GalroZaOptions"] = value;
            }
        }

        public String GalroZaTooltip
        {
            get
            {
                String s = (String)ViewState["GalroZaTooltip"];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState["GalroZaTooltip"] = value;
            }
        }

        public Unit GalroZaWidth
        {
            get
            {
                object s = ViewState["GalroZaWidth"];
                return ((s == null) ? Unit.Empty : (Unit)s);
            }

            set
            {
                ViewState["GalroZaWidth"] = value;
            }
        }
    }

    /// <summary>
    /// Holds template strings parsed from an options string. DynamicConfig may rewrite them, and
    /// Bind applies them to a Repeater.
    /// </summary>
    public class GalroZaRepeater2Option
    {
        public System.Web.UI.TemplateBuilder Header = null;
        public System.Web.UI.TemplateBuilder Item = null;
        public String TableTemplateString = null;
        public String ItemTemplateString = null;
        public String ItemAltTemplateString = null;
        public String FooterTemplateString = null;
        public String HeaderTemplateString = null;
        public System.Web.UI.TemplateBuilder ItemAlt = null;
        public System.Web.UI.TemplateBuilder Footer = null;
        public String SQLQuery = null;
        public String SQLQueryConfig = null;

        public GalroZaRepeater2Option() { }

        public GalroZaRepeater2Option(String Options)
        {
            // options are disperssed in following format;T:table template?H:header template;I item template;A:alternate template;F:footer template
            String[] newline = { ";" + Environment.NewLine };
            // Entries are separated by a semicolon followed by the platform newline. When that
            // gives one piece for non-empty input, the split is retried with ";\n" to handle text
            // with bare line feeds.
            String[] options = Options.Split(newline, StringSplitOptions.RemoveEmptyEntries);
            if (Options != "" && options.Length == 1)
            {
                String[] newline1 = { ";\n" };
                options = Options.Split(newline1, StringSplitOptions.RemoveEmptyEntries);
            }

            for (int cnt = 0; cnt < options.Length; cnt++)
            {
                // The key is the text before the first colon. The value is everything after the
                // first two characters, so colons inside markup are kept. Unknown keys are
                // ignored, and a repeated key overwrites the earlier value.
                String[] a = (options[cnt]).Split(':');
                if (a[0] == "T") //Table
                {
                    TableTemplateString = (options[cnt]).Substring(2); // table string
                }

                if (a[0] == "H") //Header
                {
                    HeaderTemplateString = (options[cnt]).Substring(2); // header string
                }
                if (a[0] == "I") //Item
                {
                    ItemTemplateString = (options[cnt]).Substring(2);// item string start after first 2 characters in string
                }
                if (a[0] == "A") //ItemAlt
                {
                    ItemAltTemplateString = (options[cnt]).Substring(2);
                    // An empty "A:" entry copies the item template as parsed so far, so it only
                    // takes effect when the "I:" entry comes before it.
                    if (ItemAltTemplateString == "")
                    {
                        ItemAltTemplateString = ItemTemplateString;
                    }
                }
                if (a[0] == "F") //Footer
                {
                    FooterTemplateString = (options[cnt]).Substring(2); // footer string
                }
                if (a[0] == "S") //SQLQuery
                {
                    SQLQuery = (options[cnt]).Substring(2); // SQLQuery
                }
                if (a[0] == "U") //SQLQueryConfig
                {
                    SQLQueryConfig = (options[cnt]).Substring(2); // SQLQueryConfig
                }
            }
        }

        /// <summary>
        /// The header opens a table with the Repeater's ID and the table string as attributes,
        /// writes the header row inside thead and opens tbody. The footer closes tbody, writes
        /// tfoot and closes the table. Together they wrap every item row.
        /// </summary>
        public void Bind(Repeater rep)
        {
            Header = new TemplateBuilder();
            Header.AppendLiteralString("<table id=\"" + rep.ID + "\" " + TableTemplateString + "><thead>");
            Header.AppendLiteralString(HeaderTemplateString);
            Header.AppendLiteralString("</thead>");
            Header.AppendLiteralString("<tbody>");

            Footer = new TemplateBuilder();
            Footer.AppendLiteralString("</tbody>");
            Footer.AppendLiteralString("<tfoot>");
            Footer.AppendLiteralString(FooterTemplateString);
            Footer.AppendLiteralString("</tfoot>");
            Footer.AppendLiteralString("</table>"); // always end table

            rep.HeaderTemplate = Header;

            if (ItemTemplateString != null)
                rep.ItemTemplate = new GalroZaRITemplate(ItemTemplateString);

            // Without an alternating template, the Repeater renders alternating rows with
            // ItemTemplate.
            if (ItemAltTemplateString != null && ItemAltTemplateString != "")
                rep.AlternatingItemTemplate = new GalroZaRITemplate(ItemAltTemplateString);

            rep.FooterTemplate = Footer;
        }



        /// <summary>
        /// This does the same formatting as GalroZaRITemplate but casts DataItem to DataRow instead of
        /// DataRowView.
        /// </summary>
        private void __BuildControl__control3(System.Web.UI.Control __ctrl)
        {
            System.Web.UI.Control __parent = __ctrl;

            // Casts DataItem to a DataRow rather than a DataRowView, so it fits items bound to
            // DataRow objects.
            System.Data.DataRow rv = (System.Data.DataRow)((RepeaterItem)__ctrl).DataItem;
            String itemTemplate = ItemTemplateString;
            if (!(rv == null))
            {
                object[] values = new object[rv.ItemArray.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    string s = rv.ItemArray[i] as string;
                    values[i] = s != null ? HttpUtility.HtmlEncode(s) : rv.ItemArray[i];
                }
                itemTemplate = String.Format(itemTemplate, values);
            }
            System.Web.UI.LiteralControl __ctrl1 = new System.Web.UI.LiteralControl(itemTemplate);

            __parent.Controls.Add(__ctrl1);
        }


        /// <summary>
        /// Uses only the first row: each column's value replaces "{ColumnName}" in all four
        /// templates, matched case-insensitively, and DBNull becomes an empty string. Example: a
        /// column Title holding "Sales" turns "&lt;th&gt;{title}&lt;/th&gt;" into
        /// "&lt;th&gt;Sales&lt;/th&gt;". Positional placeholders such as {0} are left for bind
        /// time. Call this before Bind so the replaced strings are the ones used.
        /// </summary>
        public void DynamicConfig(DataTable t)
        {
            if (t == null || t.Rows.Count < 1)
                return;

            string html = "";

            for (int i = 0; i < t.Columns.Count; i++)
            {
                html = t.Rows[0][i] == System.DBNull.Value ? "" : t.Rows[0][i].ToString();
                // The column name becomes part of a regular expression pattern, so characters in
                // it keep their regex meaning.
                Regex a = new Regex("{" + t.Columns[i].ColumnName + "}", RegexOptions.IgnoreCase);
                HeaderTemplateString = HeaderTemplateString == null ? null : a.Replace(HeaderTemplateString, html == null ? "" : html);
                FooterTemplateString = FooterTemplateString == null ? null : a.Replace(FooterTemplateString, html == null ? "" : html);
                ItemTemplateString = ItemTemplateString == null ? null : a.Replace(ItemTemplateString, html == null ? "" : html);
                ItemAltTemplateString = ItemAltTemplateString == null ? null : a.Replace(ItemAltTemplateString, html == null ? "" : html);
            }
        }

     }
}
