/*
 * A DropDownList that reads and writes its selection through Iv4Control as a string or null. When
 * asked to select a value the list lacks, it adds an item for that value on the fly. It also puts
 * the computed style and an optional placeholder on the select tag.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Bramero.Base.Controls;
using Bramero.Tools;

namespace Bramero.Base.Controls_v4
{
    public class v4DropDownList : DropDownList, Iv4Control
    {
        #region " Function "
        #endregion

        #region " Property "
        /// <summary>
        /// Read-only is shown as a disabled list; v4ReadOnly and v4Enabled are opposite views of
        /// Enabled.
        /// </summary>
        public bool v4ReadOnly
        {
            get { return !Enabled; }
            set { this.Enabled = !value; }
        }

        public Object v4Value
        {
            get
            {
                // No selection, or a selected first item whose value is empty, reads as null, so a
                // leading blank item works as nothing chosen.
                if (this.SelectedIndex == -1)
                {
                    return null;
                }
                else
                {
                    if (this.SelectedIndex == 0 && this.SelectedValue.ToString() == "")
                    {
                        return null;
                    }
                    else
                    {
                        return this.SelectedValue==null?"":this.SelectedValue.ToString();
                    }
                }
            }
            set
            {
                if (value == null)
                {
                    value = "";
                }
                string str = (string.IsNullOrEmpty(value.ToString()) ? "" : value.ToString());
                // Example with items "A" and "B": setting "B" selects it, and setting "C" adds an
                // item with text "~C" and value "C" and selects it. Setting null or "" changes
                // nothing, because there is no empty-valued item. An added item stays in Items for
                // later reads.
                if (this.Items.FindByValue(str) != null)
                {
                    this.SelectedValue=str;
                }
                else
                {
                    if (str != "")
                    {
                        this.Items.Add(new ListItem("~" + str, str));
                        this.SelectedValue = str;
                    }
                }
            }
        }
        public Color v4BGColorRequire { get; set; }
        public Color v4BGColorReadonly { get; set; }
        public bool v4Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }
        public bool v4Enabled
        {
            get { return this.Enabled; }
            set { this.Enabled = value; }
        }
        public bool v4Require { get; set; }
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
        public string v4WaterText { get; set; }
        public int v4MaxLength { get; set; }
        public string v4Style { get; set; }
        public string v4Format { get; set; }
        public v4ControlTextCase v4FontCase { get; set; }

        public bool v4ACEnable { get; set; }
        public string v4ACServicePath { get; set; }
        public string v4ACServiceMethod { get; set; }
        public int v4ACMinPrefixLength { get; set; }
        public string v4ACContextKey { get; set; }
        public int v4ACCompletionSetCount { get; set; }


        public bool Select2Multiple { get; set; }

        #endregion

        protected override void Render(HtmlTextWriter writer)
        {
            // Both attributes are queued before base.Render, so they land on the select element's
            // opening tag.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));
            if (!String.IsNullOrEmpty(this.v4WaterText))
            {
                writer.AddAttribute("placeholder", this.v4WaterText);
            }
            base.Render(writer);
        }
    }
}
