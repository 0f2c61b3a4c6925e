/*
 * Provides a right-aligned numeric text box whose v4Value is a Double parsed from the text. Its
 * setter formats numbers with the v4Format pattern. That same v4Format string is written to the
 * client as a data-mask attribute, so it serves both as the .NET numeric format and as the
 * client-side mask. Styling comes from v4ControlSupport.buildControlStyle at render time.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace Bramero.Base.Controls_v4
{
    public class v4NumericBox : TextBox, Iv4Control
    {
        public v4NumericBox()
        {
            // Assigning v4CssClass later replaces this class rather than adding to it.
            CssClass = "text-right";
        }

        #region

        public bool v4ReadOnly
        {
            get
            {
                return ReadOnly;
            }
            set
            {
                this.ReadOnly = value;
            }
        }

        public object v4Value
        {
            get
            {
                // Empty text reads as null. Any other text goes through GetValue, so text that
                // does not parse reads as 0, not null.
                if (Text != "")
                {
                    return GetValue(Text);
                }
                else
                {
                    return null;
                }

            }
            set
            {
                // Example: v4Format "N2" and value 1234.5 give Text "1,234.50" under an en-US
                // culture. GetValue later parses that back to 1234.5, because the default
                // Double.TryParse accepts thousands separators.
                Text = (value == "" || value == null || value == DBNull.Value) ? ""
                    : String.Format("{0:" + this.v4Format + "}", this.GetValue(value));
            }
        }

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
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        public string v4WaterText { get; set; }
        public int v4MaxLength
        {
            get
            {
                return MaxLength;
            }
            set
            {
                MaxLength = value;
            }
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

        /// <summary>
        /// Parses with the current culture. Null, empty or unparseable input returns 0, because
        /// TryParse sets its output to 0 on failure.
        /// </summary>
        public Double GetValue(object value)
        {
            Double vVal = 0;
            Double.TryParse((value == null ? "" : value).ToString(), out vVal);
            return vVal;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));

            if (!String.IsNullOrEmpty(v4WaterText))
            {
                writer.AddAttribute("placeholder", v4WaterText);
            }

            if(!String.IsNullOrEmpty(v4Format))
            {
                writer.AddAttribute("data-mask", v4Format);
            }

            base.Render(writer);
        }
    }
}
