/*
 * A TextBox for dates that exposes its text as a nullable DateTime through Iv4Control. It renders
 * inside an input-group div, followed by a calendar icon addon. Text is parsed with
 * DateTime.TryParse, so accepted formats follow the current culture, and text that does not parse
 * is treated like an empty box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Bramero.Tools;
using Bramero.Base.Controls;

namespace Bramero.Base.Controls_v4
{
    public class v4DateBox : TextBox, Iv4Control
    {
        #region " Function "

        public bool v4ReadOnly
        {
            get { return this.ReadOnly; }
            set { this.ReadOnly = value; }
        }

        /// <summary>
        /// TryParse leaves DateTime.MinValue when the text cannot be parsed, so callers compare
        /// against MinValue to detect a failed parse.
        /// </summary>
        public DateTime GetValue(Object value)
        {
            DateTime dummy;
            DateTime.TryParse(value.ToString(), out dummy);
            return dummy;
        }

        #endregion

        #region " Property "
        /// <summary>
        /// Empty text and text that does not parse both read as null; otherwise the parsed DateTime
        /// is returned. A typed value equal to DateTime.MinValue also reads as null, because it
        /// cannot be told apart from a failed parse.
        /// </summary>
        public Object v4Value
        {
            get
            {
                if (this.Text != "")
                {
                    System.DateTime _mindate = DateTime.MinValue;
                    if (!_mindate.Equals(GetValue(this.Text)))
                    {
                        return GetValue(this.Text);
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Non-null values go through GetValue, so the text is rewritten in the default
                // DateTime.ToString form for the current culture. A value that does not parse is
                // stored as the text of MinValue.
                this.Text = value == null || value == DBNull.Value ? "" : GetValue(value).ToString();
            }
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
        public int v4MaxLength
        {
            get { return this.MaxLength; }
            set { this.MaxLength = value; }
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
            // The wrapper div's id is ClientID plus "_cont", so client script can find the
            // container from the input's own id.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "input-group date");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_cont");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            // This is queued after the div is opened, so the style and placeholder go onto the
            // input tag that base.Render writes, not onto the wrapper.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));

            if (!String.IsNullOrEmpty(this.v4WaterText))
            {
                writer.AddAttribute("placeholder", this.v4WaterText);
            }
            base.Render(writer);
            writer.Write("<div class=\"input-group-addon input-group-append\"><div class=\"input-group-text input-bramero\"><i class=\"glyphicon glyphicon-calendar fa fa-calendar-alt\"></i></div></div>");
            writer.RenderEndTag();
        }
    }
}
