/*
 * Supplies v4Label, a Label exposing the shared Iv4Control property set, and v4ControlSupport,
 * static helpers that turn those properties into inline CSS and CSS class lists. Controls call
 * buildControlStyle from their Render override, so the style reflects property values at render
 * time. It builds a text-transform from the font case, then a background colour from the read-only
 * or required state, then appends the free-form v4Style text. addControlStyle and addControlClass
 * only return merged strings, and the caller decides where to assign them.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Drawing;

namespace Bramero.Base.Controls_v4
{
    public class v4Label : Label, Iv4Control
    {
        #region IARxControlSupport Members

        /// <summary>
        /// Reads back the raw Text, so a number assigned here comes back as its string form; null
        /// and DBNull are both stored as an empty string.
        /// </summary>
        public object v4Value
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = (value == null || value == DBNull.Value) ? "" : value.ToString();
            }
        }

        /// <summary>
        /// Read-only and v4Enabled share the one Enabled flag. Setting v4ReadOnly to true disables
        /// the label, and v4ReadOnly always reads as the opposite of v4Enabled.
        /// </summary>
        public bool v4ReadOnly
        {
            get
            {
                return !Enabled;
            }
            set
            {
                this.Enabled = !value;
            }
        }

        /// <summary>
        /// Auto-properties such as this are not kept in ViewState, so they hold their value only
        /// for the current request; buildControlStyle reads them.
        /// </summary>
        public Color v4BGColorRequire { get; set; }

        public Color v4BGColorReadonly { get; set; }

        public bool v4Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        public bool v4Require { get; set; }

        public string v4Style { get; set; }

        public string v4ToolTip
        {
            get
            {
                return ToolTip;
            }
            set
            {
                ToolTip = value;
            }
        }

        public string v4CssClass
        {
            get
            {
                return CssClass;
            }
            set
            {
                CssClass = value;
            }
        }

        public bool v4Enabled
        {
            get
            {
                return Enabled;
            }
            set
            {
                Enabled = value;
            }
        }

        public string v4WaterText { get; set; }
        public int v4MaxLength { get; set; }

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
            // The attribute has to be queued before base.Render writes the opening tag, or it
            // would not land on that tag.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));
            base.Render(writer);
        }
    }

    public class v4ControlSupport
    {
        #region

        /// <summary>
        /// Joins CSS declarations with no separating space. Example: FontCase Upper, v4ReadOnly
        /// true, BGColorReadonly Color.FromArgb(255, 0, 0) and v4Style "width:50px;" give
        /// "text-transform: uppercase;background-color: #FF0000;width:50px;".
        /// </summary>
        public static string buildControlStyle(Iv4Control c)
        {
            StringBuilder style = new StringBuilder();
            if (c.v4FontCase != v4ControlTextCase.None)
            {
                if (c.v4FontCase == v4ControlTextCase.Upper)
                {
                    style.Append("text-transform: uppercase;");
                }
                else if (c.v4FontCase == v4ControlTextCase.Lower)
                {
                    style.Append("text-transform: lowercase;");
                }
                else if (c.v4FontCase != v4ControlTextCase.Password)
                {
                    // Reached for any case left besides Password, such as Title; Password gets no
                    // text-transform.
                    style.Append("text-transform: capitalize;");
                }
            }

            // Read-only takes precedence over required: a control that is both gets only the
            // read-only colour.
            if (c.v4ReadOnly)
            {
                style.Append("background-color: ").Append(ColorTranslator.ToHtml(c.v4BGColorReadonly)).Append(";");
            }
            else
            {
                if (c.v4Require)
                {
                    style.Append("background-color: ").Append(ColorTranslator.ToHtml(c.v4BGColorRequire)).Append(";");
                }
            }

            // Appended last, so custom declarations follow the generated ones and override them
            // where the same CSS property repeats.
            style.Append(c.v4Style);

            return style.ToString();
        }

        /// <summary>
        /// Returns the control's current inline style with addStyle appended after a space when
        /// that exact text is not already in it; c.Style itself is not changed.
        /// </summary>
        public static string addControlStyle(WebControl c, string addStyle)
        {
            var strDefault = "";

            StringBuilder style = new StringBuilder();
            style.Append(c.Style.Value);

            if (!style.ToString().Contains(strDefault))
            {
                style.Append(" ").Append(strDefault);
            }

            if (!style.ToString().Contains(addStyle))
            {
                style.Append(" ").Append(addStyle);
            }
            return style.ToString();
        }

        /// <summary>
        /// Builds a class list from the current CssClass, then a default set picked by the
        /// control's exact runtime type name, then addClass. Example: a v4Label with CssClass
        /// "wide" and addClass "bold" yields "wide form-control input-bramero form-control-lb
        /// bold". The result is returned, not assigned to CssClass.
        /// </summary>
        public static string addControlClass(WebControl c, string addClass)
        {
            var strDefault = "form-control input-bramero";
            switch (c.GetType().Name) {
                case "v4CheckBox":
                    strDefault += " form-control-checkBox"; break;
                case "v4Label":
                    strDefault += " form-control-lb"; break;
                case "v4DropDownList":
                    strDefault += " form-select"; break;
            }

            StringBuilder classes = new StringBuilder();
            classes.Append(c.CssClass);

            // Substring test on the whole default set as one run, so feeding a previous result
            // back in as CssClass does not duplicate it.
            if (!c.CssClass.Contains(strDefault))
            {
                classes.Append(" ").Append(strDefault);
            }

            if (!String.IsNullOrEmpty(addClass) && !c.CssClass.Contains(addClass))
            {
                classes.Append(" ").Append(addClass);
            }
            return classes.ToString();
        }
        public static string buildButtonStyle(Iv4Control c)
        {
            StringBuilder className = new StringBuilder();
            return className.ToString();
        }

        #endregion
    }
}
