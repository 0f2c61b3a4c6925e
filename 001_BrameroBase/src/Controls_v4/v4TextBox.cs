/*
 * Extends TextBox with casing applied when the value is read, a text-transform style, placeholder
 * and mask attributes, and optional server-backed autocomplete. The font-case and autocomplete
 * settings live in ViewState, so they survive postbacks. OnPreRender adds an autocomplete extender
 * as a child control when the box is editable. Render then writes the style attributes, an inline
 * script that reacts to focus, the input itself and finally the extender.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using AjaxControlToolkit;
using System.Drawing;
using System.Globalization;

namespace Bramero.Base.Controls_v4
{
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:v4TextBox runat=server Text=text />")]
    [ValidationProperty("Text")]
    [ToolboxBitmap(typeof(v4TextBox), "Resource.GalroZaTextBox.bmp")]
    public class v4TextBox : TextBox, Iv4Control
    {
        /// <summary>
        /// Kept in a field so Render can write the extender after the input; the TABLE_V2 extender
        /// is not stored here.
        /// </summary>
        private AutoCompleteExtender ac;
        private readonly string AutoCompleteSuffix = "_ac";

        public string GetValue(object value)
        {
            return (value == null ? "" : value).ToString();
        }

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
                string str = "";
                // Empty text reads as null. Other text comes back cased per v4FontCase, while Text
                // itself keeps what the user typed.
                str = Text == "" ? null : this.GetValue(Text);

                switch(v4FontCase)
                {
                    case v4ControlTextCase.Lower:
                        if(str != null) { str = str.ToLower(); }
                        break;
                    case v4ControlTextCase.Upper:
                        if (str != null) { str = str.ToUpper(); }
                        break;
                    case v4ControlTextCase.Title:
                        // Uses the current culture; ToTitleCase leaves words written entirely in
                        // capitals unchanged.
                        if (str != null) { str = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str); }
                        break;
                    default:
                        str = (string)str;
                        break;
                }

                return str;
            }
            set
            {
                this.Text = (value == null || value == DBNull.Value) ? "" : this.GetValue(value);
            }
        }

        public Color v4BGColorRequire { get; set; }

        public Color v4BGColorReadonly { get; set; }

        public bool v4Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        public bool v4Require { get; set; }

        public string v4Style { get; set; }

        public string v4ToolTip
        {
            get
            {
                return this.ToolTip;
            }
            set
            {
                this.ToolTip = value;
            }
        }

        public string v4CssClass
        {
            get
            {
                return this.CssClass;
            }
            set
            {
                this.CssClass = value;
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

        /// <summary>
        /// Stored in ViewState and reads as None until set.
        /// </summary>
        public v4ControlTextCase v4FontCase
        {
            get
            {
                object oFontCase = ViewState["FontCase"];
                if (oFontCase != null) return (v4ControlTextCase)oFontCase;
                return v4ControlTextCase.None;
            }
            set
            {
                ViewState["FontCase"] = value;
            }
        }

        public bool v4ACEnable
        {
            get
            {
                object oEAC = ViewState["ACEnable"];
                return (oEAC == null) ? false : (bool)oEAC;
            }
            set
            {
                ViewState["ACEnable"] = value;
            }
        }

        /// <summary>
        /// In OnPreRender this value only selects a mode: "TABLE_V2" uses v4AutoComplete, "TABLE"
        /// adds table callbacks, and both branches call AutoComplete.asmx whatever is stored here.
        /// </summary>
        public string v4ACServicePath
        {
            get
            {
                string s = (string)ViewState["ServicePath"];
                return (s == null) ? "AutoComplete.asmx" : s;
            }
            set
            {
                ViewState["ServicePath"] = value;
            }
        }

        public string v4ACServiceMethod
        {
            get
            {
                string s = (string)this.ViewState["ServiceMethod"];
                return (s == null) ? "GetCompletionList" : s;
            }
            set
            {
                this.ViewState["ServiceMethod"] = value;
            }
        }

        /// <summary>
        /// Defaults to two typed characters before completion starts; the completion count below
        /// defaults to 20.
        /// </summary>
        public int v4ACMinPrefixLength
        {
            get
            {
                object oMPL = ViewState["MinPrefixLength"];
                return (oMPL == null) ? 2 : (int)oMPL;
            }
            set
            {
                ViewState["MinPrefixLength"] = value;
            }
        }

        public string v4ACContextKey
        {
            get
            {
                string s = (string)ViewState["ContextKey"];
                return (s == null) ? "" : s;
            }
            set
            {
                ViewState["ContextKey"] = value;
            }
        }

        public int v4ACCompletionSetCount
        {
            get
            {
                object o = ViewState["CompletionSetCount"];
                return (o == null) ? 20 : (int)o;
            }
            set
            {
                ViewState["CompletionSetCount"] = value;
            }
        }

        #endregion


        /// <summary>
        /// Runs in PreRender, after page code has set this request's property values. Nothing is
        /// added when the box is read-only or autocomplete is off.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            if (!v4ReadOnly && v4ACEnable)
            {
                if (v4ACServicePath == "TABLE_V2")
                {
                    var ac2 = new v4AutoComplete();
                    // This branch targets the ClientID and relies on TriggerSearchOnFocus, so
                    // Render emits no focus script for it.
                    ac2.TargetControlID = this.ClientID;
                    ac2.ServicePath = "AutoComplete.asmx";
                    ac2.ServiceMethod = this.v4ACServiceMethod;
                    ac2.CompletionSetCount = this.v4ACCompletionSetCount;
                    ac2.ContextKey = this.v4ACContextKey;
                    ac2.MinimumPrefixLength = this.v4ACMinPrefixLength;
                    ac2.TriggerSearchOnFocus = true;
                    ac2.FirstRowSelected = true;
                    this.Controls.Add(ac2);
                }
                else {
                    ac = new AutoCompleteExtender();
                    // The extender ID is the box's ID plus "_ac"; the focus script in Render looks
                    // the extender up by ClientID plus the same suffix.
                    ac.ID = ID + AutoCompleteSuffix;
                    ac.TargetControlID = ID;
                    ac.ServicePath = "AutoComplete.asmx";
                    ac.ServiceMethod = this.v4ACServiceMethod;
                    ac.FirstRowSelected = true;
                    ac.UseContextKey = true;
                    ac.MinimumPrefixLength = this.v4ACMinPrefixLength;
                    // Waits 1000 ms after typing before requesting completions, and with caching
                    // off every prefix is sent to the service.
                    ac.CompletionInterval = 1000;
                    ac.ContextKey = this.v4ACContextKey;
                    ac.EnableCaching = false;
                    ac.CompletionSetCount = this.v4ACCompletionSetCount;
                    ac.CompletionListCssClass = "autocomplete_completionListElement";
                    ac.CompletionListItemCssClass = "autocomplete_listItem";
                    ac.CompletionListHighlightedItemCssClass = "autocomplete_highlightedListItem";
                    ac.DelimiterCharacters = "";

                    // TABLE mode names client callbacks OnClientPopulatedTable and
                    // OnClientItemSelectedTable, which must exist as script functions on the page.
                    if (v4ACServicePath == "TABLE")
                    {
                        ac.OnClientPopulated = "OnClientPopulatedTable";
                        ac.OnClientItemSelected = "OnClientItemSelectedTable";
                    }

                    this.Controls.Add(ac);
                }
            }

            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));

            if (!String.IsNullOrEmpty(v4WaterText))
            {
                writer.AddAttribute("placeholder", v4WaterText);
            }

            if (!String.IsNullOrEmpty(v4Format))
            {
                writer.AddAttribute("data-mask", v4Format);
            }

            // TextMode is switched here, before base.Render writes the input, so a Password font
            // case still produces a password input even if set late in the request.
            if (this.v4FontCase != v4ControlTextCase.None)
            {
                if (this.v4FontCase == v4ControlTextCase.Password)
                {
                    this.TextMode = TextBoxMode.Password;
                }
            }

            // Emitted only for the AutoCompleteExtender path. The script expects the ASP.NET AJAX
            // PageRequestManager and a page-level addEvent function.
            if (v4ACEnable && v4ACServicePath != "TABLE_V2")
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Script);
                // Removing and then adding the endRequest handler keeps repeated partial postbacks
                // from stacking copies. On focus, the handler clears the extender's cached prefix
                // and passes a synthetic key-down (key code 65) to its _onKeyDown, so focusing
                // starts the same handling as a key press. If no extender exists, as for a
                // read-only box, $find returns null and nothing happens.
                writer.Write(
                    @"
                        Sys.WebForms.PageRequestManager.getInstance().remove_endRequest(" + ClientID + @"_AutoCompliteInitOnFocus);
						Sys.WebForms.PageRequestManager.getInstance().add_endRequest(" + ClientID + @"_AutoCompliteInitOnFocus);

                        function " + ClientID + @"_AutoCompliteInitOnFocus() {
                            if (document.getElementById('" + ClientID + @"')) {
                                addEvent(document.getElementById('" + ClientID + @"'), 'focus', function() {
                                    var extender = $find('" + ClientID + this.AutoCompleteSuffix + @"');
                                    if (extender) {
                                        var ev = { keyCode: 65, preventDefault: function () { }, stopPropagation: function () { } };
                                        extender._currentPrefix = null;
                                        extender._onKeyDown.call(extender, ev);
                                    }
                                });
                            }
                        }

                        " + ClientID + @"_AutoCompliteInitOnFocus();
                    ");


                writer.RenderEndTag();
            }

            // The extender is written after the input, so it follows its target in the markup.
            base.Render(writer);
            if (ac != null)
                ac.RenderControl(writer);
        }
    }
}
