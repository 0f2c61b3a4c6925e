/*
 * Extends a drop-down list with two value modes chosen by v4Format. With v4Format empty, v4Value
 * reads and writes the selected item, adding a fallback item when a value is missing from the
 * list. With v4Format set, the value is a single string kept in pMultiValues. Render writes that
 * string into a hidden field inside the wrapper div, and OnInit reads it back from the posted form
 * on the next request.
 */
using Bramero.Base.BaseClass;
using Bramero.Base.Configuration;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Bramero.Base.Controls_v4
{
    public class v4DropDownCheck : DropDownList, Iv4Control
    {
       
        /// <summary>
        /// Read-only is the inverse of Enabled, so setting v4ReadOnly true also makes v4Enabled
        /// false.
        /// </summary>
        public bool v4ReadOnly { get { return !this.Enabled; } set { this.Enabled = !value; ; } }
        public Object v4Value
        {
            get
            {
                // v4Format is kept in ViewState, so the mode stays the same across postbacks.
                if (!string.IsNullOrEmpty(v4Format))
                {
                    return pMultiValues;
                }
                else
                {
                    // No selection, or a selected first item with an empty value, reads as null.
                    if (this.SelectedIndex == -1)
                        return null;
                    if (this.SelectedIndex == 0 && this.SelectedValue.ToString() == "")
                        return null;
                    return GetValue(this.SelectedValue.ToString());
                }
            }
            set
            {
                if (!string.IsNullOrEmpty(v4Format))
                {
                    if (value == DBNull.Value || value == null)
                    {
                        pMultiValues = "";
                    }
                    else
                    {
                        pMultiValues = value.ToString();
                    }
                }
                else
                {
                        // Null and DBNull leave the current selection unchanged.
                        if (value != DBNull.Value && value != null)
                        {
                            // Selecting a value that is not among the items can throw. The
                            // fallback then adds an item whose text is the value prefixed with ~
                            // and selects it; for example, 42 gets text ~42 and value 42.
                            try
                            {
                                this.SelectedValue = value.ToString();
                            }
                            catch (Exception)
                            {
                                this.Items.Add(new ListItem("~" + value.ToString(), value.ToString()));
                                this.SelectedValue = value.ToString();
                            }
                            // Covers an assignment that did not throw but left a different
                            // selection, by adding the same fallback item.
                            if (this.SelectedValue != value.ToString())
                            {
                                this.Items.Add(new ListItem("~" + value.ToString(), value.ToString()));
                                this.SelectedValue = value.ToString();
                            }
                        }
                } 
            }
        }
        public System.Drawing.Color v4BGColorRequire { get; set; }
        public System.Drawing.Color v4BGColorReadonly { get; set; }
        public bool v4Visible { get { return this.Visible; } set { this.Visible = value; } }
        public bool v4Enabled { get { return this.Enabled; } set { this.Enabled = value; } }
        public bool v4Require { get; set; }
        public string v4ToolTip { get { return this.ToolTip; } set { base.ToolTip = value; } }
        public string v4CssClass { get { return this.CssClass; } set { this.CssClass = value; } }        
        public string v4WaterText { get; set; }
        public int v4MaxLength { get; set; }
        public string v4Style { get; set; }
        public string v4Format
        {
            get
            {
                string s = (string)ViewState["v4Format"];

                if (s != null)
                    return s;
                return "";
            }

            set
            {
                ViewState["v4Format"] = value;
            }
        }
        public v4ControlTextCase v4FontCase { get; set; }

        public bool v4ACEnable { get; set; }
        public string v4ACServicePath { get; set; }
        public string v4ACServiceMethod { get; set; }
        public int v4ACMinPrefixLength { get; set; }
        public string v4ACContextKey { get; set; }
        public int v4ACCompletionSetCount { get; set; }

        /// <summary>
        /// Null becomes an empty string; other values go through ToString.
        /// </summary>
        public string GetValue(Object value) { return (value == null ? "" : value).ToString(); }
        private string pMultiValues = "";
        protected override void OnInit(EventArgs e)
        {
            
            // Runs before base.OnInit. On postback, pMultiValues takes the posted value under
            // ClientID plus _vals, or null if the form has no such key.
            if (this.Page.IsPostBack) 
            {
                pMultiValues = this.Page.Request.Form[this.ClientID + "_vals"];
            }
            base.OnInit(e);
        }
        protected override void Render(HtmlTextWriter writer)
        {  
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));
            // Read-only or required lists get select2-cont-main on the wrapper; all others get
            // select2-cont-bg.
            if (v4ReadOnly || v4Require)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "select2-cont-main");
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "select2-cont-bg");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);           
            
            // These attributes stay pending until base.Render opens the select, so they apply to
            // it rather than to the div.
            if (!string.IsNullOrEmpty(v4WaterText))
            {
                writer.AddAttribute("placeholder", v4WaterText);
            }
            // Example: with JQUERY_TIP on, ToolTip Pick and CssClass wide, the select's class is
            // chl chosen-select tips wide.
            if (Bramero.Base.Configuration.Configure.JQUERY_TIP)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "chl chosen-select" + (ToolTip != "" ? " tips" : "") + ((v4CssClass != "") ? " " + v4CssClass : ""));
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "chl" + ((v4CssClass != "") ? " " + v4CssClass : ""));

            base.Render(writer);

            if (!string.IsNullOrEmpty(v4Format))
            {
                // The hidden field uses the list's ClientID plus _vals as its ID, the key that
                // OnInit reads back; it is only rendered in multi-value mode.
                var hdden = new HiddenField() { Value = pMultiValues, ID = this.ClientID + "_vals" };
                hdden.RenderControl(writer);
            }

            writer.RenderEndTag();
        }
    }
}
