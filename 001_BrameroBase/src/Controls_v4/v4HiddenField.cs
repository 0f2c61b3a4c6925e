/*
 * Wraps a HiddenField in the Iv4Control property set. Only v4Value is tied to the stored Value.
 * The other members, including v4Visible, v4Enabled and v4ReadOnly, are plain properties that
 * change neither the field nor its output.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;

namespace Bramero.Base.Controls_v4
{
    public class v4HiddenField : HiddenField, Iv4Control
    {
        #region IARxControlSupport Members
        public bool v4ReadOnly { get; set; }
        public string GetValue(object value)
        {
            return (value == null ? "" : value).ToString();
        }

        public object v4Value
        {
            get
            {
                string str = "";
                // An empty Value reads back as null rather than an empty string, and the casing
                // below is then skipped.
                str = this.Value == "" ? null : this.GetValue(this.Value);
                // Casing applies on every read and never to the stored Value. Example: Value "new
                // york" with Title case reads as "New York" under the current culture; None and
                // Password return the text unchanged.
                switch (v4FontCase)
                {
                    case v4ControlTextCase.Lower:
                        if (str != null) { str = str.ToLower(); }
                        break;
                    case v4ControlTextCase.Upper:
                        if (str != null) { str = str.ToUpper(); }
                        break;
                    case v4ControlTextCase.Title:
                        if (str != null) { str = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str); }
                        break;
                    default:
                        str = (string)str;
                        break;
                }
                return str;
            }
            set
            {
                // Null and DBNull store an empty string, which the getter then reports as null.
                this.Value = (value == null || value == DBNull.Value) ? "" : this.GetValue(value);
            }
        }

        public Color v4BGColorRequire { get; set; }

        public Color v4BGColorReadonly { get; set; }

        public bool v4Visible { get; set; }

        public bool v4Require { get; set; }

        public string v4Style { get; set; }

        public string v4ToolTip { get; set; }

        public string v4CssClass { get; set; }
        public bool v4Enabled { get; set; }
        public string v4WaterText { get; set; }

        public int v4MaxLength
        {
            get;
            set;
        }

        public string v4Format { get; set; }

        public v4ControlTextCase v4FontCase { get; set; }

        public bool v4ACEnable { get; set; }

        public string v4ACServicePath { get; set; }

        public string v4ACServiceMethod { get; set; }

        public int v4ACMinPrefixLength { get; set; }

        public string v4ACContextKey { get; set; }

        public int v4ACCompletionSetCount { get; set; }

        #endregion

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }
    }
}
