/*
 * Presents a multi-line text box with the shared Iv4Control property set. v4Value passes Text
 * straight through with no casing, so v4FontCase only changes how the text looks, through the
 * style's text-transform. Render forces MultiLine mode, writes the generated style and
 * placeholder, then renders the textarea.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace Bramero.Base.Controls_v4
{
    public class v4TextBoxMulti : TextBox, Iv4Control
    {
        #region IARxControlSupport Members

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
                // Returns Text as it is, an empty string when blank, whereas v4TextBox reports
                // blank text as null.
                return Text;
            } 
            set 
            { 
                Text = (value == null || value == DBNull.Value) ? "" : value.ToString();
            } 
        }

        public Color v4BGColorRequire { get; set; }

        public Color v4BGColorReadonly { get; set; }

        public bool v4Visible {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }
		
		/// <summary>
		/// These auto-properties are not stored in ViewState, so they must be set again on each
		/// request.
		/// </summary>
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

        public string v4CssClass { 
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
                return base.MaxLength;
            }
            set
            {
                base.MaxLength = value;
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

        protected override void Render(HtmlTextWriter writer)
        {
            // Set on every render, before base.Render writes the tag, so any TextMode assigned
            // elsewhere is overridden and the output is always a textarea.
            this.TextMode = TextBoxMode.MultiLine;
            // Unlike the single-line boxes, no data-mask attribute is written, so v4Format has no
            // effect here.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));
            if (!String.IsNullOrEmpty(v4WaterText))
            {
                writer.AddAttribute("placeholder", v4WaterText);
            }
            base.Render(writer);
        }
    }
}
