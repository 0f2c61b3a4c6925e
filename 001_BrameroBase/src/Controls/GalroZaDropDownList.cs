/*
 * Drop-down list web control whose value, styling and read-only display are driven by properties,
 * most of them stored in ViewState. GalroZaValue maps a null or empty selection to null and
 * appends a "~"-prefixed item when asked to select a value the list lacks. At render time getStyle
 * builds the inline CSS from case, alignment, the style schema and the required and read-only
 * colors. Render adds the class and optional Knockout data-bind attributes, and in read-only mode
 * overlays a read-only text box showing the selected text. RenderContents groups options into
 * optgroup elements by each item's "OptionGroup" attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using Bramero.Base.Configuration;
using System.Web;
using System.Data.SqlClient;
using Bramero.Base.Controls.Support;
using System.Web.Script.Serialization;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// Standard DropDownList
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:GalroZaDropDownList runat=server Text=text />")]
    [ControlValueProperty("GalroZaValue")]
    [ToolboxBitmap(typeof(GalroZaDropDownList), "Resource.GalroZaDropDownList.bmp")]
    public class GalroZaDropDownList : DropDownList, IARxControl, IARxKOBindableControl
    {
        /// <summary>
        /// Overwritten from Support.getGalroZaStyle each time getStyle runs, so this initial instance
        /// only matters before the first render.
        /// </summary>
        GalroZaStyle StyleSchema = new GalroZaStyle();

        public GalroZaDropDownList()
            : base()
        {

        }

        /// <summary>
        /// Current value of the control
        /// </summary>
        public object GalroZaValue
        {
            get
            {
                // No selection gives null, and so does the first item when its value is empty,
                // which is the "< . . . >" placeholder this control inserts. Any other selection
                // is returned as its value string.
                if (SelectedIndex == -1) { return null; }
                else if (SelectedIndex == 0 && SelectedValue.ToString() == "") { return null; }
                else
                {
                    return GetValue(SelectedValue.ToString());
                }
            }
            set
            {
                // Null or DBNull selects the first item, inserting the placeholder first when the
                // list is empty so there is an index 0 to select.
                if (value == DBNull.Value || value == null)
                {
                    if (Items.Count == 0)
                    {
                        Items.Add(new ListItem("< . . . >", ""));
                    }
                    SelectedIndex = 0;
                }
                else
                {
                    try
                    {
                        // Selects value only when an item with that value exists; if setting
                        // SelectedValue throws, the handler appends the value as an item and
                        // selects it.
                        if (Items.FindByValue(value.ToString()) != null)
                        {
                            SelectedValue = value.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        Items.Add(new ListItem("~" + value.ToString(), value.ToString()));
                        SelectedValue = value.ToString();
                    }

                    // When value is still not selected, an item is appended with the text "~" plus
                    // the value, for example "~42" with value "42", so a value missing from the
                    // list is shown instead of dropped.
                    if (SelectedValue != value.ToString())
                    {
                        Items.Add(new ListItem("~" + value.ToString(), value.ToString()));
                        SelectedValue = value.ToString();
                    }
                }
            }
        }

        /// <summary> 
        /// Readonly
        /// </summary>
        public bool ReadOnly
        {
            // Same backing flag as GalroZaReadOnly; both only invert Enabled and keep no state of
            // their own.
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        public string GetValue(object value)
        {
            // Null becomes an empty string; any other object becomes its ToString.
            return (value == null ? "" : value.ToString());
        }

        // Form CSS
        private string getStyle()
        {
            // Order matters: case and alignment come first and GalroZaStyle is appended last, so a
            // rule in GalroZaStyle overrides the generated ones.
            StringBuilder strb = new StringBuilder();

            // Capita
            if (GalroZaFontCase != GalroZaControlTextCase.None)
            {
                // Password adds no rule, and any case other than None, Upper, Lower or Password
                // falls through to capitalize.
                if (GalroZaFontCase == GalroZaControlTextCase.Upper) { strb.Append("text-transform: uppercase;"); }
                else if (GalroZaFontCase == GalroZaControlTextCase.Lower) { strb.Append("text-transform: lowercase;"); }
                else if (GalroZaFontCase == GalroZaControlTextCase.Password) { strb.Append(""); }
                else { strb.Append("text-transform: capitalize;"); }
            }

            // Alignment
            if (GalroZaAlign == GalroZaControlTextAlign.Center) { strb.Append("text-align: center;"); }
            // Left is the default from GalroZaAlign, so an untouched control still emits
            // "text-align: left;".
            if (GalroZaAlign == GalroZaControlTextAlign.Right) { strb.Append("text-align: right;"); }
            if (GalroZaAlign == GalroZaControlTextAlign.Left) { strb.Append("text-align: left;"); }

            // StyLE
            StyleSchema = Support.Support.getGalroZaStyle(this);
            // VisionLight also removes the border. Under either schema read-only wins over
            // required, so a read-only required list gets only the read-only color.
            if (StyleSchema.StyleSchema == GalroZaStyleSchema.VisionLight)
            {
                if (GalroZaReadOnly)
                {
                    strb.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append("; border: none 0px;");
                }
                else if (GalroZaRequire)
                {
                    strb.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append("; border: none 0px;");
                }
            }
            else
            {
                if (GalroZaReadOnly)
                {
                    strb.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append(";");
                }
                else if (GalroZaRequire)
                {
                    strb.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append(";");
                }
            }


            // Appends the free-form GalroZaStyle text last.
            strb.Append(GalroZaStyle);
            return strb.ToString();
        }

        /// <summary>
        /// Alignment on the control
        /// </summary>
        public GalroZaControlTextAlign GalroZaAlign
        {
            get
            {
                // Stored in ViewState so it survives postbacks; defaults to Left.
                object obj = ViewState["Align"];
                if (obj != null) { return (GalroZaControlTextAlign)obj; }
                return GalroZaControlTextAlign.Left;
            }
            set
            {
                ViewState["Align"] = value;
            }
        }

        /// <summary>
        /// Background control color on requirement
        /// </summary>
        public System.Drawing.Color GalroZaBGColorRequire
        {
            get
            {
                // Defaults to Color.Empty when never set.
                object obj = ViewState["BGColorRequire"];
                if (obj != null) { return (System.Drawing.Color)obj; }
                return System.Drawing.Color.Empty;
            }
            set
            {
                ViewState["BGColorRequire"] = value;
            }
        }

        /// <summary>
        /// Background control color on readonly
        /// </summary>
        public System.Drawing.Color GalroZaBGColorReadonly
        {
            get
            {
                object obj = ViewState["BGColorReadonly"];
                if (obj != null) { return (System.Drawing.Color)obj; }
                return System.Drawing.Color.Empty;
            }
            set
            {
                ViewState["BGColorReadonly"] = value;
            }
        }

        /// <summary>
        /// If control is readonly
        /// </summary>
        public bool GalroZaReadOnly
        {
            get { return !Enabled; }
            set { Enabled = !value; }
        }

        /// <summary>
        /// If control is required
        /// </summary>
        public bool GalroZaRequire
        {
            get
            {
                object obj = ViewState["Require"];
                // False when never set.
                return obj != null && (bool)obj;
            }
            set
            {
                ViewState["Require"] = value;
            }
        }

        /// <summary>
        /// Converts text
        /// </summary>
        public GalroZaControlTextCase GalroZaFontCase
        {
            get
            {
                // Defaults to None, which makes getStyle emit no text-transform.
                object obj = ViewState["FontCase"];
                if (obj != null) { return (GalroZaControlTextCase)obj; }
                return GalroZaControlTextCase.None;
            }
            set
            {
                ViewState["FontCase"] = value;
            }
        }

        /// <summary>
        /// Render
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // Guarantees at least one option, so the list never renders empty and SelectedItem has
            // an item to read in the read-only branch below.
            if (Items.Count == 0)
            {
                Items.Add(new ListItem("< . . . >", ""));
            }

            // Readonly
            if (GalroZaReadOnly)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin:0px;float:left;position:relative;");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin:0px;float:left;position:relative;");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
            }

            // Attributes added to the writer here are applied to the select tag that base.Render
            // opens.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());
            if (Configure.JQUERY_TIP)
            {
                // "tips" is added only when a tooltip exists and JQUERY_TIP is on; GalroZaClassName is
                // appended when non-empty.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + ((ToolTip != "") ? " tips" : "") + ((GalroZaClassName != "") ? " " + GalroZaClassName : ""));
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + ((GalroZaClassName != "") ? " " + GalroZaClassName : ""));
            }

            // Knockout bindings are added only for an editable list and only when
            // GalroZaGridMultiselectActive is set; null adds none.
            if (!GalroZaReadOnly)
            {
                if (GalroZaGridMultiselectActive.HasValue)
                {
                    if (GalroZaGridMultiselectActive.Value)
                    {
                        // In multiselect mode the bound value becomes null unless exactly one grid
                        // row is selected.
                        this.Attributes.Add("data-bind", "value: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? null : $element.value");
                    }
                    else
                    {
                        // Otherwise the list is enabled only while exactly one row is selected,
                        // and its background switches between the read-only color and either the
                        // required color or white.
                        this.Attributes.Add("data-bind", "enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + ", style: { backgroundColor: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? '" + System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorReadonly) + "' : '" + (GalroZaRequire ? System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorRequire) : "white") + "' }");
                    }
                }
            }

            base.Render(writer);

            // Closes the inner div and opens an absolutely positioned div at its top-left corner,
            // so the text box covers the disabled select.
            if (GalroZaReadOnly)
            {
                writer.RenderEndTag();
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin:0px;float:left;position:absolute;top:0px;left:0px;");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);

                TextBox txt = new TextBox()
                    {
                        ReadOnly = true,
                        CssClass = "txt",
                    };

                txt.Attributes.Add("style", getStyle());
                txt.Text = SelectedItem.Text;
                // Leaves 22 units for the dropdown arrow, e.g. a width of 200 gives a 178-wide
                // text box; an unset or smaller width leaves the text box width unset.
                if (Width.Value >= 22)
                {
                    txt.Width = new Unit(Width.Value - 22);
                }
                // The ID is derived from ClientID with "_readonly" appended, so the overlay can be
                // found on the client next to the select.
                txt.ID = ClientID + "_readonly";

                txt.RenderControl(writer);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// Items with no "OptionGroup" attribute render as plain options. An item whose group name
        /// has not been seen yet closes any open optgroup and opens a new one.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            string groupName = null;
            List<string> groupList = new List<string>();

            foreach (ListItem item in this.Items)
            {
                if (item.Attributes["OptionGroup"] == null)
                {
                    //Not part of an option group
                    this.RenderListItem(item, writer);
                }
                else
                {
                    groupName = item.Attributes["OptionGroup"];

                    // An item from a group already seen is written into whichever optgroup is
                    // open. For example, group order A, B, A puts the second A item inside B, so
                    // items should be sorted by group.
                    if (groupList.Contains(groupName))
                    {
                        //Already processed this item
                        this.RenderListItem(item, writer);
                    }
                    else
                    {
                        //New option group
                        if (groupList.Count > 0)
                        {
                            this.RenderOptionGroupEndTag(writer);
                        }

                        this.RenderOptionGroupBeginTag(groupName, writer);

                        groupList.Add(groupName);
                        this.RenderListItem(item, writer);
                    }
                }
            }

            //Wrap it up, close option group also if there was one open
            if (groupList.Count > 0)
            {
                this.RenderOptionGroupEndTag(writer);
            }
        }

        private void RenderOptionGroupBeginTag(string name, HtmlTextWriter writer)
        {
            writer.WriteBeginTag("optgroup");
            writer.WriteAttribute("label", name);
            writer.Write(HtmlTextWriter.TagRightChar);
            writer.WriteLine();
        }

        private void RenderOptionGroupEndTag(HtmlTextWriter writer)
        {
            writer.WriteEndTag("optgroup");
            writer.WriteLine();
        }

        private void RenderListItem(ListItem item, HtmlTextWriter writer)
        {
            writer.WriteBeginTag("option");
            // The value is written HTML-encoded; selected and disabled are added only when they
            // apply.
            writer.WriteAttribute("value", item.Value, true);
            if (item.Selected)
            {
                writer.WriteAttribute("selected", "selected", false);
            }
            if (!item.Enabled)
            {
                writer.WriteAttribute("disabled", "disabled", false);
            }

            // Every item attribute is copied onto the option, including OptionGroup itself.
            foreach (var key in item.Attributes.Keys)
            {
                writer.WriteAttribute((string)key, item.Attributes[(string)key]);
            }

            writer.Write(HtmlTextWriter.TagRightChar);
            // Option text is HTML-encoded before it is written.
            HttpUtility.HtmlEncode(item.Text, writer);
            writer.WriteEndTag("option");
            writer.WriteLine();
        }

        #region IARxControl

        /// <summary>
        /// CSS
        /// </summary>
        public string GalroZaStyle
        {
            get
            {
                string str = (string)ViewState["GalroZaStyle"];
                if (str != null) { return str; }
                return "";
            }
            set
            {
                ViewState["GalroZaStyle"] = value;
            }
        }
        public bool? GalroZaGridMultiselectActive
        {
            get
            {
                // Nullable and stored in ViewState: null means no grid binding, true is
                // multiselect and false is single-row editing, as used in Render.
                return (bool?)ViewState["GridMultiselectActive"];
            }
            set
            {
                ViewState["GridMultiselectActive"] = value;
            }
        }

        /// <summary>
        /// Validate action URL
        /// </summary>
        public string GalroZaCallbackQuery { get; set; }

        /// <summary>
        /// Validate action message
        /// </summary>
        public string GalroZaCallbackMessage { get; set; }

        /// <summary>
        /// Visible control
        /// </summary>
        public bool GalroZaVisible
        {
            // Maps directly onto the base Visible flag.
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        /// <summary>
        /// Requirement message
        /// </summary>
        public string GalroZaRequireMsg { get; set; }

        /// <summary>
        /// Maximum length of data
        /// </summary>
        public int GalroZaMaxLength { get; set; }

        /// <summary>
        /// Type of validator
        /// </summary>
        public string GalroZaValidateReq { get; set; }

        /// <summary>
        /// Message of validator
        /// </summary>
        public string GalroZaValidateMsg { get; set; }

        /// <summary>
        /// Validator group
        /// </summary>
        public string GalroZaValidateGroup
        {
            // Forwards to the base ValidationGroup.
            get { return base.ValidationGroup; }
            set { base.ValidationGroup = value; }
        }

        /// <summary>
        /// ToolTip
        /// </summary>
        public string GalroZaTooltip
        {
            get { return ToolTip; }
            set { ToolTip = value; }
        }

        /// <summary>
        /// Width
        /// </summary>
        public Unit GalroZaWidth
        {
            get { return Width; }
            set { Width = value; }
        }

        /// <summary>
        /// Height
        /// </summary>
        public Unit GalroZaHeight
        {
            get { return Height; }
            set { Height = value; }
        }

        public event EventHandler BindParams;
        /// <summary>
        /// Raises BindParams with this control as sender, and does nothing when no handler is
        /// attached.
        /// </summary>
        public void onBindParams()
        {
            if (BindParams != null)
                BindParams(this, new EventArgs());
        }
        /// <summary>
        /// This and the other auto-properties are not kept in ViewState, so they must be set again
        /// on each request.
        /// </summary>
        public SqlParameter[] GalroZaBindedParams { get; set; }

        public bool GalroZaACEnable { get; set; }
        public string GalroZaACServicePath { get; set; }
        public string GalroZaACServiceMethod { get; set; }
        public int GalroZaACMinPrefixLength { get; set; }
        public string GalroZaACContextKey { get; set; }
        public int GalroZaACCompletionSetCount { get; set; }

        /// <summary>
        /// Format
        /// </summary>
        public string GalroZaFormat { get; set; }

        /// <summary>
        /// Waterr text
        /// </summary>
        public string GalroZaWaterText
        {
            get
            {
                string str = (string)ViewState["GalroZaWaterText"];
                if (str != null) { return str; }
                return "";
            }
            set
            {
                ViewState["GalroZaWaterText"] = value;
            }
        }

        /// <summary>
        /// CaptionCtrlID
        /// </summary>
        public string GalroZaCaptionCtrlID
        {
            get
            {
                string str = (string)ViewState["CaptionCtrlID"]; 
                if (str != null) { return str; }
                return "";
            }
            set
            {
                ViewState["CaptionCtrlID"] = value;
            }
        }

        /// <summary>
        /// Zone control identificator
        /// </summary>
        public string GalroZaZoneID
        {
            get
            {
                string str = (string)ViewState["ZoneID"];
                // Stored as given but always returned in lower case; unset gives an empty string.
                if (str != null) { return str.ToLower(); }
                return "";
            }
            set
            {
                ViewState["ZoneID"] = value;
            }
        }

        public string GalroZaClassName
        {
            get
            {
                // Appended to the "txt" class in Render when it is not empty.
                string str = (string)ViewState["GalroZaClassName"];
                if (str != null) { return str; }
                return "";
            }
            set
            {
                ViewState["GalroZaClassName"] = value;
            }
        }

        public string GalroZaType
        {
            get
            {
                string str = (string)ViewState["GalroZaType"];
                if (str != null) { return str; }
                return "";
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }

        #endregion
    }
}
