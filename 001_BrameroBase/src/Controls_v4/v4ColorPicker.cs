/*
 * Renders a text box as the input of a colour picker: the input sits inside a div carrying the
 * input-group colorpicker-component classes and is followed by an addon span holding an empty icon
 * element. The value is the box's text. Most of the other Iv4Control members are plain
 * auto-properties or pass through to TextBox properties.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;


namespace Bramero.Base.Controls_v4
{
    public class v4ColorPicker : TextBox, Iv4Control
    {
        public bool v4ReadOnly { get { return ReadOnly; } set { ReadOnly = value; } }
        public Object v4Value
        {
            get { return Text; }
            set
            {
                // Null and DBNull both become an empty string; any other value is stored through
                // ToString.
                Text = value == null || value == DBNull.Value ? "" : value.ToString();
            }
        }
        public System.Drawing.Color v4BGColorRequire { get; set; }
        public System.Drawing.Color v4BGColorReadonly { get; set; }
        public bool v4Visible { get { return this.Visible; } set { this.Visible = value; } }
        public bool v4Require { get; set; }
        public string v4Style { get; set; }
        public string v4ToolTip { get { return this.ToolTip; } set { this.ToolTip = value; } }
        public string v4CssClass { get { return this.CssClass; } set { this.CssClass = value; } }
        public bool v4Enabled { get { return this.Enabled; } set { this.Enabled = value; } }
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
        /// <summary>
        /// The wrapper div gets ClientID plus _cont as its id.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "input-group colorpicker-component");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_cont");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            // Attributes added after the div is opened stay pending on the writer until the next
            // begin tag, so the style and placeholder land on the input element that base.Render
            // writes, not on the div.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));
            if (!string.IsNullOrEmpty(v4WaterText))
            {
                writer.AddAttribute("placeholder", v4WaterText);
            }
            base.Render(writer);               
            // Written after the input and inside the div, before RenderEndTag closes the wrapper.
            writer.Write("<span class=\"input-group-addon input-bramero\"><i></i></span>");           
            writer.RenderEndTag();
        }
    }
}
