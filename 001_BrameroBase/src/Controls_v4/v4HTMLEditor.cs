/*
 * Adapts the AjaxControlToolkit HTML editor to Iv4Control by exposing its Content as the value and
 * treating read-only as disabled. When rendering it adds the shared computed style and an optional
 * placeholder.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;

using Bramero.Tools;
using Bramero.Base.Controls;

namespace Bramero.Base.Controls_v4
{
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:v4HTMLEditor runat=server></{0}:v4HTMLEditor>")]
    public class v4HTMLEditor : AjaxControlToolkit.HTMLEditor.Editor, Iv4Control
    {


        #region " Function "
        #endregion

        #region " Property "
        /// <summary>
        /// v4ReadOnly and v4Enabled both map to Enabled with opposite sense, so setting one changes
        /// the other.
        /// </summary>
        public bool v4ReadOnly
        {
            get { return !Enabled; }
            set { this.Enabled = !value; }
        }
        /// <summary>
        /// Reads return Content unchanged. Writes turn null into an empty string and any other
        /// object into its ToString text, so DBNull also becomes an empty string.
        /// </summary>
        public Object v4Value
        {
            get { return this.Content; }
            set { this.Content = (value == null ? "" : value.ToString()); }

        }
        public Color v4BGColorRequire { get; set; }
        public Color v4BGColorReadonly { get; set; }
        public bool v4Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }
        public bool v4Require { get; set; }
        public string v4Style { get; set; }
        public string v4ToolTip
        {
            get { return this.ToolTip; }
            set { this.ToolTip = value; }
        }
        public string v4CssClass
        {
            get { return this.CssClass; }
            set { this.CssClass = value; }
        }
        public bool v4Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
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
            // The style and placeholder are queued before base.Render, so they go onto the first
            // tag the editor's own rendering opens.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));
            if (!String.IsNullOrEmpty(this.v4WaterText))
            {
                writer.AddAttribute("placeholder", this.v4WaterText);
            }
            base.Render(writer);
        }
    }
}
