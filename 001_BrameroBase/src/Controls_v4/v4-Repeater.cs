/*
 * Builds a Repeater's templates at run time from a small keyed text format. v4RepeaterOption
 * parses entries into header, item, alternating-item and footer template strings. DynamicConfig
 * can fill {ColumnName} tokens from a lookup row, and Configure hands the option to v4Repeater.
 * When child controls are created, Bind installs the header and footer as literal text. It
 * installs the item templates as v4RITemplate instances, which fill {0}, {1} placeholders from
 * each bound DataRowView through String.Format.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bramero.Base.Controls_v4
{
    [ToolboxData("<{0}:v4Repeater runat=server></{0}:v4Repeater>")]
    public class v4Repeater : Repeater
    {
        private Repeater rep;
        private v4RepeaterOption option;

        /// <summary>
        /// Configure must have been called before this runs; with no option set, the repeater keeps
        /// whatever templates it already has.
        /// </summary>
        protected override void CreateChildControls()
        {
            rep = this;

            if (option != null)
            {
                option.Bind(rep);
            }

            base.CreateChildControls();
        }

        #region methods

        void rep_ItemCreated(object sender, RepeaterItemEventArgs e)
        {
        }

        void RenderItem(HtmlTextWriter output, Control container)
        {
        }

        void rep_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
        }

        #endregion

        public void Configure(v4RepeaterOption o)
        {
            option = o;
        }

        public string v4Options
        {
            get
            {
                string s = (string)ViewState["v4Options"];
                return (s == null) ? String.Empty : s;
            }
            set
            {
                ViewState["v4Options"] = value;
            }
        }
    }

    public class v4RepeaterOption
    {
        public TemplateBuilder Header;
        public TemplateBuilder Item;
        public string ItemTemplateString;
        public string ItemAltTemplateString;
        public string FooterTemplateString;
        public string HeaderTemplateString;
        public TemplateBuilder ItemAlt;
        public TemplateBuilder Footer;
        public string SQLQuery;
        public string SQLQueryConfig;
        public bool ControlAsNavigator;

        public v4RepeaterOption()
        {

        }

        /// <summary>
        /// Options must not be null. Entries are split on ";" plus Environment.NewLine. If a
        /// non-empty string gives a single entry, it is split again on ";\n" to handle bare line
        /// feeds. Example: "H:&lt;ul&gt;;\nI:&lt;li&gt;{0}&lt;/li&gt;;\nF:&lt;/ul&gt;" on a
        /// platform whose newline is "\r\n" first gives one entry, then three.
        /// </summary>
        public v4RepeaterOption(string Options)
        {
            string[] strOptionSplited = {
                ";" + Environment.NewLine
            };

            string[] arrOptions = Options.Split(strOptionSplited,StringSplitOptions.RemoveEmptyEntries);

            if(Options != "" && arrOptions.Length == 1)
            {
                strOptionSplited = new string[]{
                    ";\n"
                };
                arrOptions = Options.Split(strOptionSplited,StringSplitOptions.RemoveEmptyEntries);
            }

            for (int i = 0; i < arrOptions.Length; i++)
            {
                // Splitting on ':' only identifies the key, which must be the entry's first
                // character followed directly by a colon. Each value is taken with Substring(2)
                // from the whole entry, so colons inside the value survive. A last entry ending in
                // ';' with no newline keeps that ';'.
                string[] option = arrOptions[i].Split(':');

                if (option[0] == "H")
                {
                    this.HeaderTemplateString = arrOptions[i].Substring(2);
                }

                if (option[0] == "I")
                {
                    this.ItemTemplateString = arrOptions[i].Substring(2);
                }

                if(option[0] == "A")
                {
                    this.ItemAltTemplateString = arrOptions[i].Substring(2);
                    // An empty A: entry copies the item template parsed so far, so the I: entry
                    // must come first for this to take effect.
                    if (this.ItemAltTemplateString == "")
                        this.ItemAltTemplateString = this.ItemTemplateString;
                }

                if (option[0] == "F")
                {
                    this.FooterTemplateString = arrOptions[i].Substring(2);
                }

                if(option[0] == "S")
                {
                    this.SQLQuery = arrOptions[i].Substring(2);
                }

                if(option[0] == "U")
                {
                    this.SQLQueryConfig = arrOptions[i].Substring(2);
                }

                if(option[0] == "N")
                {
                    string cntrlAsNav = arrOptions[i].Substring(2);
                    // Only the exact text "1" turns this on; anything else, including "true",
                    // leaves it false.
                    this.ControlAsNavigator = !String.IsNullOrEmpty(cntrlAsNav) && cntrlAsNav == "1" ? true : false;
                }
            }
        }

        /// <summary>
        /// Header and footer become plain literal text and get no row formatting. The item template
        /// is replaced only when one was given. The alternating template is replaced only when it
        /// is non-empty, so otherwise the repeater keeps its existing one.
        /// </summary>
        public void Bind(Repeater rep)
        {
           
            this.Header = new TemplateBuilder();
            this.Header.AppendLiteralString(this.HeaderTemplateString);
            
            this.Footer = new TemplateBuilder();
            this.Footer.AppendLiteralString(this.FooterTemplateString);

            rep.HeaderTemplate = this.Header;
            if (this.ItemTemplateString != null)
                rep.ItemTemplate = new v4RITemplate(this.ItemTemplateString);

            if (this.ItemAltTemplateString != null && this.ItemAltTemplateString != "")
                rep.AlternatingItemTemplate = new v4RITemplate(this.ItemAltTemplateString);

            rep.FooterTemplate = this.Footer;
        }

        private void __BuildControl__control3(System.Web.UI.Control __ctrl)
        {
            System.Web.UI.Control __parser = __ctrl;

            DataRow p = (DataRow)((RepeaterItem)__ctrl).DataItem;
            string str = this.ItemTemplateString;
            if (p != null)
            {
                str = String.Format(str, EncodeRowValues(p.ItemArray));
            }
            System.Web.UI.LiteralControl literal = new System.Web.UI.LiteralControl(str);
            ((IParserAccessor)__parser).AddParsedSubObject(literal);
        }

        private static object[] EncodeRowValues(object[] values)
        {
            object[] encoded = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                encoded[i] = values[i] is IFormattable ? values[i] : HttpUtility.HtmlEncode(Convert.ToString(values[i]));
            }
            return encoded;
        }

        /// <summary>
        /// Replaces {ColumnName} tokens, case-insensitively, in all four templates with values from
        /// the first row only; a null template string stays null.
        /// </summary>
        public void DynamicConfig(DataTable t)
        {
            // Call this before data binding. An unreplaced {ColumnName} token in an item template
            // makes String.Format throw a FormatException.
            if (t != null && t.Rows.Count > 0)
            {
                string val = "";
                for (int i = 0; i < t.Columns.Count; i++)
                {
                    val = t.Rows[0][i] == System.DBNull.Value ? "" : t.Rows[0][i].ToString();
                    // Example: a column Title holding "Sales" in the first row turns
                    // "<h2>{title}</h2>" into "<h2>Sales</h2>"; a DBNull cell replaces the token
                    // with nothing.
                    Regex regEx = new Regex("{" + t.Columns[i].ColumnName + "}", RegexOptions.IgnoreCase);
                    this.HeaderTemplateString = this.HeaderTemplateString == null ? null : regEx.Replace(this.HeaderTemplateString, val == null ? "" : val);
                    this.FooterTemplateString = this.FooterTemplateString == null ? null : regEx.Replace(this.FooterTemplateString, val == null ? "" : val);
                    this.ItemTemplateString = this.ItemTemplateString == null ? null : regEx.Replace(this.ItemTemplateString, val == null ? "" : val);
                    this.ItemAltTemplateString = this.ItemAltTemplateString == null ? null : regEx.Replace(this.ItemAltTemplateString, val == null ? "" : val);
                }
            }
        }
    }

    /// <summary>
    /// Defers all output to data binding: InstantiateIn only subscribes to the container's
    /// DataBinding event, and the handler emits the formatted template as one Literal.
    /// </summary>
    public class v4RITemplate : ITemplate
    {
        public string ItemTemplateString = "";

        public v4RITemplate(string vItemTemplateString)
        {
            ItemTemplateString = vItemTemplateString;
        }

        public void InstantiateIn(Control container)
        {
            container.DataBinding += new EventHandler(container_DataBinding);
        }

        private void container_DataBinding(object sender, EventArgs e)
        {
            RepeaterItem item = (RepeaterItem)sender;
            // Bound items must be DataRowView, as from a DataTable or DataView, or this cast
            // fails; a null item leaves the template text unformatted.
            DataRowView p = (DataRowView)item.DataItem;
            string str = ItemTemplateString;
            if (p != null)
            {
                // Example: template "<li>{0} - {1:N2}</li>" with row values "A&B" and 3.5 gives
                // "<li>A&amp;B - 3.50</li>" under a culture using '.' for decimals. Literal braces
                // in the template must be doubled for String.Format.
                str = String.Format(str, EncodeRowValues(p.Row.ItemArray));
            }
            Literal lit = new Literal();
            lit.Text = str;
            item.NamingContainer.Controls.Add(lit as Control);

        }

        /// <summary>
        /// IFormattable values such as numbers and dates pass through untouched, so format
        /// specifiers like {1:N2} still apply. Everything else is converted to text and
        /// HTML-encoded, and null and DBNull become an empty string.
        /// </summary>
        private static object[] EncodeRowValues(object[] values)
        {
            object[] encoded = new object[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                encoded[i] = values[i] is IFormattable ? values[i] : HttpUtility.HtmlEncode(Convert.ToString(values[i]));
            }
            return encoded;
        }
    }
}
