/*
 * Renders a text box inside an input-group div, followed by a "..." button whose click script
 * comes from v4OnClick, and can attach an autocomplete extender to the box. The autocomplete
 * settings live in ViewState, so they survive postbacks. OnPreRender reads them to build the
 * extender and adds it to Controls before base.OnPreRender. Render then wraps the input, writes
 * the button and, for modes other than TABLE_V2, adds a script that starts a lookup on focus.
 */
using System;
using System.Web.UI.WebControls;
using Bramero.Base.Controls.Support;
using System.Web.UI;
using AjaxControlToolkit;
using System.Drawing;

namespace Bramero.Base.Controls_v4
{
    public class v4TextBoxPopup : System.Web.UI.WebControls.TextBox, Iv4Control
    {



        public bool v4ReadOnly { get { return ReadOnly; } set { ReadOnly = value; } }



        /// <summary>
        /// Null and DBNull.Value both become an empty string, so a database null clears the box;
        /// the getter returns the Text string.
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



        /// <summary>
        /// Kept in ViewState, so a value set once still applies on later postbacks; false when
        /// never set. OnPreRender and Render both check it.
        /// </summary>
        public bool v4ACEnable
        {
            get
            {
                object ret = ViewState["ACEnable"];
                if (ret != null)
                {
                    return (bool)ret;

                }
                else

                    return false;
            }
            set
            {
                ViewState["ACEnable"] = value;
            }
        }


        /// <summary>
        /// Defaults to AutoComplete.asmx but only selects a mode: "TABLE_V2" picks v4AutoComplete,
        /// "TABLE" adds the table client callbacks, and anything else gives the plain extender. In
        /// every case the extender's own ServicePath is AutoComplete.asmx.
        /// </summary>
        public string v4ACServicePath
        {
            get { string ret = (string)ViewState["ServicePath"]; if (ret != null) { return ret; } return "AutoComplete.asmx"; }
            set { ViewState["ServicePath"] = value; }
        }


        public string v4ACServiceMethod
        {
            get { string ret = (string)ViewState["ServiceMethod"]; if (ret != null) { return ret; } return "GetCompletionList"; }
            set { ViewState["ServiceMethod"] = value; }
        }


        /// <summary>
        /// Defaults to 2, so with no setting a lookup waits for two typed characters.
        /// </summary>
        public int v4ACMinPrefixLength
        {
            get { object ret = ViewState["MinPrefixLength"]; if (ret != null) { return (int)ret; } return 2; }
            set { ViewState["MinPrefixLength"] = value; }
        }


        public string v4ACContextKey
        {
            get { string ret = (string)ViewState["ContextKey"]; if (ret != null) { return ret; } return ""; }
            set { ViewState["ContextKey"] = value; }
        }


        public int v4ACCompletionSetCount
        {
            get { object ret = ViewState["CompletionSetCount"]; if (ret != null) { return (int)ret; } return 20; }
            set { ViewState["CompletionSetCount"] = value; }
        }

        /// <summary>
        /// Written into the button's onclick attribute by Render and empty when never set; a
        /// read-only control renders a disabled button and ignores it.
        /// </summary>
        public string v4OnClick
        {
            get
            {
                string ret = (string)ViewState["OnClick"];
                if (ret != null)
                {
                    return ret;
                }
                else
                    return "";
            }
            set { ViewState["OnClick"] = value; }
        }

        /// <summary>
        /// The extender's ID is this control's ID plus this suffix, and the focus script looks the
        /// extender up by ClientID plus the same suffix.
        /// </summary>
        readonly string AutoCompleteSuffix = "_ac";
        AutoCompleteExtender ac;
        protected override void OnPreRender(EventArgs e)
        {
            // A read-only box or disabled autocomplete gets no extender. Render may still write
            // the focus script, whose $find then returns nothing, so the handler does nothing.
            if (!v4ReadOnly && v4ACEnable)
            {
                if (v4ACServicePath == "TABLE_V2")
                {
                    // In TABLE_V2 mode a v4AutoComplete is bound by ClientID and searches on focus
                    // by itself, so Render writes no focus script. It gets no ID and is held in a
                    // local variable, not in the ac field.
                    v4AutoComplete ac = new v4AutoComplete();
                    ac.TargetControlID = this.ClientID;
                    ac.ServicePath = "AutoComplete.asmx";
                    ac.ServiceMethod = v4ACServiceMethod;
                    ac.CompletionSetCount = v4ACCompletionSetCount;
                    ac.ContextKey = v4ACContextKey;
                    ac.MinimumPrefixLength = v4ACMinPrefixLength;
                    ac.TriggerSearchOnFocus = true;
                    ac.FirstRowSelected = true;
                    Controls.Add(ac);
                }
                else
                {
                    // In the default and TABLE modes, caching is off and the completion interval
                    // is 1000 ms, so lookups go to the service after a one-second pause. An empty
                    // DelimiterCharacters treats the whole text as one prefix.
                    ac = new AutoCompleteExtender();
                    ac.ID = ID + AutoCompleteSuffix;
                    ac.TargetControlID = ID;
                    ac.ServicePath = "AutoComplete.asmx";
                    ac.ServiceMethod = this.v4ACServiceMethod;
                    ac.FirstRowSelected = true;
                    ac.UseContextKey = true;
                    ac.MinimumPrefixLength = this.v4ACMinPrefixLength;
                    ac.CompletionInterval = 1000;
                    ac.ContextKey = this.v4ACContextKey;
                    ac.EnableCaching = false;
                    ac.CompletionSetCount = this.v4ACCompletionSetCount;
                    ac.CompletionListCssClass = "autocomplete_completionListElement";
                    ac.CompletionListItemCssClass = "autocomplete_listItem";
                    ac.CompletionListHighlightedItemCssClass = "autocomplete_highlightedListItem";
                    ac.DelimiterCharacters = "";


                    // TABLE mode hooks the list-populated and item-selected events to the
                    // OnClientPopulatedTable and OnClientItemSelectedTable page scripts.
                    if (v4ACServicePath == "TABLE")
                    {
                        ac.OnClientPopulated = "OnClientPopulatedTable";
                        ac.OnClientItemSelected = "OnClientItemSelectedTable";
                    }

                    Controls.Add(ac);
                }
            }

            base.OnPreRender(e);

        }



     

        protected override void Render(HtmlTextWriter writer)
        {

            // Attributes queued before RenderBeginTag go to the wrapper div; those queued after it
            // are taken by the input that base.Render writes next, including pwidth and pheight,
            // which are written even when empty.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "input-group");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_cont");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);


                writer.AddAttribute(HtmlTextWriterAttribute.Style, v4ControlSupport.buildControlStyle(this));


                if (!string.IsNullOrEmpty(this.v4WaterText))
                {
                    writer.AddAttribute("placeholder", this.v4WaterText);

                }


                writer.AddAttribute("pwidth", pWidth);
                writer.AddAttribute("pheight", pHeight);

    
                base.Render(writer);
            

                // The button follows the input inside the same input-group div; read-only gives it
                // the disabled attribute and no onclick.
                if (v4ReadOnly == true)
                    writer.Write("<span class=\"input-group-btn\"><button class=\"btn btn-primary btn-bramero btn-bramero-pu2\" disabled type=\"button\">...</button></span>");
                else
                    writer.Write("<span class=\"input-group-btn\"><button class=\"btn btn-primary btn-bramero btn-bramero-pu2\" onclick=\"" + v4OnClick + "\" type=\"button\">...</button></span>");


                // Emitted whenever autocomplete is on and the mode is not TABLE_V2, regardless of
                // read-only. The handler is removed and re-added on the partial-postback
                // endRequest event and also runs once immediately. On focus it clears the
                // extender's _currentPrefix and calls _onKeyDown with a fake key event (keyCode
                // 65), so a lookup starts without typing.
                if (this.v4ACEnable && v4ACServicePath != "TABLE_V2")
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Script);
                    writer.Write(@"
						Sys.WebForms.PageRequestManager.getInstance().remove_endRequest(" + this.ClientID + @"_AutoCompliteInitOnFocus); 
                        Sys.WebForms.PageRequestManager.getInstance().add_endRequest(" + this.ClientID + @"_AutoCompliteInitOnFocus); 
                        function " + this.ClientID + @"_AutoCompliteInitOnFocus() {
                            if (document.getElementById('" + this.ClientID + @"')) {
                                addEvent(document.getElementById('" + this.ClientID + @"'), 'focus', function() {
                                    var extender = $find('" + this.ClientID + AutoCompleteSuffix + @"');
                                    if (extender) {
                                        var ev = { keyCode: 65, preventDefault: function () { }, stopPropagation: function () { } };
                                        extender._currentPrefix = null;
                                        extender._onKeyDown.call(extender, ev);
                                    }
                                });
                            }
                        }

                        " + this.ClientID + @"_AutoCompliteInitOnFocus();
                    ");
                    writer.RenderEndTag();
                }

            writer.RenderEndTag(); //<div>

        }


        /// <summary>
        /// Values for the pwidth and pheight attributes on the input; kept in ViewState and empty
        /// when unset.
        /// </summary>
        public string pWidth { get { string ret = (string)ViewState["pWidth"]; if (ret != null) { return ret; } return string.Empty; } set { ViewState["pWidth"] = value; } }
        public string pHeight { get { string ret = (string)ViewState["pHeight"]; if (ret != null) { return ret; } return string.Empty; } set { ViewState["pHeight"] = value; } }

    }
}
