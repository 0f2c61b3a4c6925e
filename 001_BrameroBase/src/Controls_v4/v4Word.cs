/*
 * A multi-line text box implementing Iv4Control, whose value, read-only, visibility and similar
 * members map onto TextBox properties. Render applies the shared control style and an optional
 * placeholder before the base markup.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls_v4
{
    public class v4Word:TextBox,Iv4Control
    {
      
   
        public bool v4ReadOnly { get { return ReadOnly; } set { ReadOnly = value; } }



        /// <summary>
        /// Null and DBNull.Value become an empty string; the getter returns the Text string.
        /// </summary>
        public object v4Value { get { return Text; } set { Text = (value == null || value == DBNull.Value) ? "" : value.ToString(); } }


        public System.Drawing.Color v4BGColorRequire { get; set; }
        public System.Drawing.Color v4BGColorReadonly { get; set; }

        public bool v4Visible { get { return Visible; } set { Visible = value; } }

        public bool v4Require { get; set; }

        public string v4Style { get; set; }

        public string v4ToolTip { get { return ToolTip; } set { ToolTip = value; } }

        public string v4CssClass { get { return CssClass; } set { CssClass = value; } }

        public bool v4Enabled { get { return Enabled; } set { Enabled = value; } }
        
        public string v4WaterText { get; set; }
        
        public int v4MaxLength { get { return MaxLength; } set { MaxLength = value; } }

        public string v4Format { get; set; }

        public v4ControlTextCase v4FontCase { get; set; }
        
 

        public bool v4ACEnable { get; set; }

        public string v4ACServicePath { get; set; }

        public string v4ACServiceMethod { get; set; }

        public int v4ACMinPrefixLength { get; set; }

        public string v4ACContextKey { get; set; }

        public int v4ACCompletionSetCount { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            // Set on every render, so any TextMode given elsewhere is replaced by MultiLine.
            TextMode = TextBoxMode.MultiLine;
            // Both attributes are queued before base.Render, so they land on the textarea it
            // writes.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));


            // The placeholder is added only when the watermark text is not empty.
            if (!string.IsNullOrEmpty(this.v4WaterText))
            {
                writer.AddAttribute("placeholder", this.v4WaterText);

            }



            base.Render(writer);
        }

        
    }
}
