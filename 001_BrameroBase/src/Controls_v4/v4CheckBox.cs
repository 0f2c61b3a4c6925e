/*
 * Wraps the ASP.NET CheckBox so it can be read and written through Iv4Control, mapping the checked
 * state to 1 or 0 and read-only to a disabled box. On render it uses v4Align to choose which side
 * the label sits on and adds the shared computed style.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Bramero.Base.Controls;
using Bramero.Tools;

namespace Bramero.Base.Controls_v4
{
    public class v4CheckBox : CheckBox, Iv4Control
    {
        #region " Function "
        #endregion

        #region " Property "
        /// <summary>
        /// v4ReadOnly and v4Enabled are opposite views of the same Enabled flag, so setting one
        /// changes the other.
        /// </summary>
        public bool v4ReadOnly
        {
            get { return !Enabled; }
            set { this.Enabled = !value; }
        }
        /// <summary>
        /// Reads return the int 1 or 0, not a bool. Writes accept null or DBNull, which uncheck the
        /// box, or any text bool.TryParse accepts, such as "True". An integer string checks the box
        /// unless it is zero: "2" checks it, "0" clears it, and "yes" falls through to unchecked.
        /// </summary>
        public Object v4Value
        {
            get { return this.Checked ? 1 : 0; }
            set
            {
                if (value == null || value == DBNull.Value)
                {
                    this.Checked = false;
                    return;
                }

                bool b;
                if (bool.TryParse(value.ToString(), out b))
                {
                    this.Checked = b;
                    return;
                }
                int i;
                if (int.TryParse(value.ToString(), out i))
                {
                    this.Checked = (i != 0);
                    return;
                }

                this.Checked = false;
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
        public int v4MaxLength { get; set; }
        public string v4Format { get; set; }
        public v4ControlTextCase v4FontCase { get; set; }

        public bool v4ACEnable { get; set; }
        public string v4ACServicePath { get; set; }
        public string v4ACServiceMethod { get; set; }
        public int v4ACMinPrefixLength { get; set; }
        public string v4ACContextKey { get; set; }
        public int v4ACCompletionSetCount { get; set; }


        public string v4Align
        {
            // Defaults to "Left", which Render maps to TextAlign.Left.
            get { return (string)ViewState["Align"] ?? "Left"; }
            set { ViewState["Align"] = value; }
        }

        public string v4VAlign
        {
            get { return (string)ViewState["VAlign"] ?? ""; }
            set { ViewState["VAlign"] = value; }
        }  

        #endregion

        protected override void Render(HtmlTextWriter writer)
        {
            // Only "left" and "right", in any letter case, change TextAlign; any other value
            // leaves the current setting in place.
            if (!string.IsNullOrEmpty(this.v4Align))
            {
                if (v4Align.ToLower() == "left")
                {
                    TextAlign = TextAlign.Left;
                }
                if (v4Align.ToLower() == "right")
                {
                    TextAlign = TextAlign.Right;
                }
            }
            // The style from v4ControlSupport.buildControlStyle is queued on the writer, so it
            // lands on the first tag that base.Render opens.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));
            base.Render(writer);
        }
    }
}
