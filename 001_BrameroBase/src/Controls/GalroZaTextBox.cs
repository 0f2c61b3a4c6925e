/*
 * Extends the ASP.NET TextBox with settings kept in view state, and turns those settings into
 * validators, autocomplete and watermark extenders, and knockout data-bind attributes. OnInit
 * copies the read-only flag to the base control. OnLoad then creates the child controls, choosing
 * them by Configure.ValidatorType. Render writes the input with a computed style and class, and
 * writes those children itself inside a small table, followed by an optional focus script. The
 * server-side custom validator runs a SQL scalar query whose parameters come from BindParams
 * handlers. The box needs its ID and its settings before Load, because OnLoad reads them to build
 * the children.
 */
using System;
using System.Data;
using System.Text;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.ConstrainedExecution;
using Bramero.Base.Configuration;
using Bramero.Tools.DataAccess;

using AjaxControlToolkit;
using System.Diagnostics.CodeAnalysis;
using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// The ValidationProperty attribute makes page validators read Text. Settings are mostly
    /// ViewState-backed properties that return a default while their key is absent.
    /// </summary>
    [DefaultProperty("Text")]
    [ValidationProperty("Text")]
    [ToolboxData("<{0}:GalroZaTextBox runat=server Text=text />")]
    [ToolboxBitmapAttribute(typeof(GalroZaTextBox), "Resource.GalroZaTextBox.bmp")]
    public class GalroZaTextBox : TextBox, IARxControl, IARxKOBindableControl
    {
        public string ClientScript = "true"; 
        /// <summary>
        /// Used both for the toolkit extender's ID and for the $find lookup in the rendered script,
        /// so both places depend on this one value.
        /// </summary>
        readonly string AutoCompleteSuffix = "_ac";

        /// <summary>
        /// Each of these stays null unless OnLoad created it in this request, and Render tests them
        /// for null to decide whether to write the wrapper and what to render.
        /// </summary>
        RequiredFieldValidator rf;
        RegularExpressionValidator rv;
        CustomValidator cv;
        /// <summary>
        /// The callout extenders are only created in AJAX validator mode, next to their validator.
        /// </summary>
        ValidatorCalloutExtender crf;
        ValidatorCalloutExtender crv;
        ValidatorCalloutExtender ccv;
        AutoCompleteExtender ac;
        TextBoxWatermarkExtender we;

        /// <summary>
        /// Backing store for GalroZaBindedParams. It is not in view state, so it holds only what
        /// was set during the current request.
        /// </summary>
        SqlParameter[] pGalroZaBindedParams;


        /// <summary>
        /// Turns null into an empty string and anything else into its ToString text; for example
        /// GetValue(5) gives "5".
        /// </summary>
        public string GetValue(object value)
        {
            return (value == null ? "" : value).ToString();
        }

        /// <summary>
        /// Builds the inline style: case, alignment, background, then GalroZaStyle last, so the user's
        /// rules come after and override the earlier ones.
        /// </summary>
        string getStyle()
        {
            // Called from Render, so the style is computed at render time from the current
            // property values.
            StringBuilder builder = new StringBuilder();
            // The else branches bind to the inner ifs. Password appends no CSS and switches
            // TextMode just before base.Render writes the input. Title, and any other value
            // besides None, falls to capitalize.
            if (GalroZaFontCase != GalroZaControlTextCase.None)
                if (GalroZaFontCase == GalroZaControlTextCase.Upper)
                    builder.Append("text-transform: uppercase;");
                else if (GalroZaFontCase == GalroZaControlTextCase.Lower)
                    builder.Append("text-transform: lowercase;");
                else if (GalroZaFontCase == GalroZaControlTextCase.Password)
                    TextMode = TextBoxMode.Password;
                else
                    builder.Append("text-transform: capitalize;");

            // GalroZaAlign defaults to Left, so "text-align: left;" is written even when no
            // alignment was set.
            if (GalroZaAlign == GalroZaControlTextAlign.Center)
                builder.Append("text-align: center;");
            if (GalroZaAlign == GalroZaControlTextAlign.Right)
                builder.Append("text-align: right;");
            if (GalroZaAlign == GalroZaControlTextAlign.Left)
                builder.Append("text-align: left;");


            // The read-only colour takes precedence over the required colour. For example Upper,
            // Right and required give "text-transform: uppercase;text-align:
            // right;background-color: " plus the required colour's HTML text.
            if (GalroZaReadOnly)
                builder.Append("background-color: " + System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorReadonly) + ";");
            else if (GalroZaRequire)
                builder.Append("background-color: " + System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorRequire) + ";");

            builder.Append(GalroZaStyle);
            return builder.ToString();
        }

        /// <summary>
        /// Validators and extenders are created fresh on every request during Load, before
        /// postback events validate the page, and are never restored from view state. They are
        /// written out by hand in Render. A read-only box gets none of them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // A read-only box skips the whole block, so every child field stays null and Render
            // writes no wrapper.
            if (!GalroZaReadOnly)
            {
                if (GalroZaRequire || GalroZaValidateReq != "" || GalroZaCallbackQuery != "")
                {
                    if (GalroZaRequire)
                    {
                        // In jQuery_jVal mode no server validator is created and rf stays null;
                        // the client check fails when the value is shorter than one character.
                        if (Configure.ValidatorType == Configure.eValidatortype.jQuery_jVal)
                        {
                            Attributes.Add("jVal", "{valid:function (val) { if (val.length <1) return false; else return true; }, message:'" + GalroZaRequireMsg + "', styleType:'blank'}");
                        }
                        else
                        {
                            // The child IDs are built from this.ID plus a suffix; for example ID
                            // "txtName" gives "txtName_rf".
                            rf = new RequiredFieldValidator();
                            rf.ErrorMessage = GalroZaRequireMsg;
                            // ControlToValidate uses ID, not ClientID, so the box needs an ID
                            // before Load.
                            rf.ControlToValidate = this.ID;
                            rf.ValidationGroup = GalroZaValidateGroup;
                            rf.ID = this.ID + "_rf";
                            // The caption control ID and the zone ID travel as plain attributes on
                            // the validator, keyed by the enum names.
                            rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
                            rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);
                            // Adding rf to Controls lets it take part in page validation, even
                            // though Render writes it out itself.
                            Controls.Add(rf);
                            // No case matches jQuery_jVal, because that mode is handled above.
                            // Dynamic, Bramero and BrameroAJAX all give Dynamic display.
                            switch (Configure.ValidatorType)
                            {
                                case Configure.eValidatortype.AJAX:
                                    // With display None the validator shows nothing itself, and
                                    // the callout extender that targets it shows the message.
                                    rf.Display = ValidatorDisplay.None;
                                    crf = new ValidatorCalloutExtender();
                                    crf.TargetControlID = rf.ID;
                                    crf.ID = this.ID + "_crf";
                                    crf.EnableViewState = false;
                                    Controls.Add(crf);
                                    break;
                                case Configure.eValidatortype.Dynamic:
                                    rf.Display = ValidatorDisplay.Dynamic;
                                    break;
                                case Configure.eValidatortype.Bramero:
                                    rf.Display = ValidatorDisplay.Dynamic;
                                    break;
                                case Configure.eValidatortype.BrameroAJAX:
                                    rf.Display = ValidatorDisplay.Dynamic;
                                    break;
                                case Configure.eValidatortype.Static:
                                    rf.Display = ValidatorDisplay.Static;
                                    break;
                            }
                        }
                    }
                    if (GalroZaValidateReq != "")
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.jQuery_jVal)
                        {
                            // The pattern goes between slashes as a JavaScript regex literal, and
                            // the validation group is used as an element id in the jQuery selector
                            // of cFunc.
                            Attributes.Add("jValKey", "{valid:/" + GalroZaValidateReq + "/, message:'&quot;%c&quot; " + GalroZaValidateMsg + "', cFunc:'$(\\'#" + GalroZaValidateGroup + "\\').jVal()'}");
                        }
                        else
                        {
                            // ASP.NET regular-expression validators accept empty input, so an
                            // empty box passes this check and only rf rejects it.
                            rv = new RegularExpressionValidator();
                            rv.ErrorMessage = GalroZaValidateMsg;
                            rv.ControlToValidate = this.ID;
                            rv.ValidationGroup = GalroZaValidateGroup;
                            rv.ValidationExpression = GalroZaValidateReq;
                            rv.ID = this.ID + "_rv";
                            rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
                            rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);
                            switch (Configure.ValidatorType)
                            {
                                case Configure.eValidatortype.AJAX:
                                    rv.Display = ValidatorDisplay.None;
                                    crv = new ValidatorCalloutExtender();
                                    crv.TargetControlID = rv.ID;
                                    crv.ID = this.ID + "_crv";
                                    crv.EnableViewState = false;
                                    Controls.Add(crv);
                                    break;
                                case Configure.eValidatortype.Dynamic:
                                    rv.Display = ValidatorDisplay.Dynamic;
                                    break;
                                case Configure.eValidatortype.Bramero:
                                    rv.Display = ValidatorDisplay.Dynamic;
                                    break;
                                case Configure.eValidatortype.BrameroAJAX:
                                    rv.Display = ValidatorDisplay.Dynamic;
                                    break;
                                case Configure.eValidatortype.Static:
                                    rv.Display = ValidatorDisplay.Static;
                                    break;
                            }
                            // Unlike rf, rv is added after the switch, so in Controls its callout
                            // comes before it; Render writes them in its own order anyway.
                            Controls.Add(rv);
                        }
            }
                    // This validator is built in every validator mode, jQuery_jVal included. There
                    // the switch matches nothing and Display keeps its default, Static.
                    if (GalroZaCallbackQuery != "")
                    {
                        cv = new CustomValidator();
                        cv.ID = this.ID + "_cv";
                        cv.ControlToValidate = this.ID;
                        cv.ErrorMessage = GalroZaCallbackMessage;
                        cv.ValidationGroup = GalroZaValidateGroup;
                        // cv is recreated each request, so the handler must be attached again
                        // here; it runs when the page validates after Load.
                        cv.ServerValidate += new ServerValidateEventHandler(cv_ServerValidate);

                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.AJAX:
                                cv.Display = ValidatorDisplay.None;
                                ccv = new ValidatorCalloutExtender();
                                ccv.ID = this.ID + "_ccv";
                                ccv.TargetControlID = cv.ID;
                                ccv.EnableViewState = false;
                                Controls.Add(ccv);
                                break;
                            case Configure.eValidatortype.Dynamic:
                                cv.Display = ValidatorDisplay.Dynamic;
                                break;
                            case Configure.eValidatortype.Bramero:
                                cv.Display = ValidatorDisplay.Dynamic;
                                break;
                            case Configure.eValidatortype.BrameroAJAX:
                                cv.Display = ValidatorDisplay.Dynamic;
                                break;
                            case Configure.eValidatortype.Static:
                                cv.Display = ValidatorDisplay.Static;
                                break;
                        }
                        Controls.Add(cv);
                    }
                }

                if (GalroZaACEnable)
                {
                    // "TABLE_V2" selects GalroZaAutoComplete. Every other path value uses the toolkit
                    // extender, and "TABLE" also attaches table client handlers. The service path
                    // sent is always AutoComplete.asmx.
                    if (GalroZaACServicePath == "TABLE_V2")
                    {
                        // This extender is targeted by ClientID and is not stored in a field.
                        // Render's null tests and its manual rendering therefore never include it.
                        GalroZaAutoComplete v2autocomplete = new GalroZaAutoComplete();
                        v2autocomplete.TargetControlID = ClientID;
                        v2autocomplete.ServicePath = "AutoComplete.asmx";
                        v2autocomplete.ServiceMethod = GalroZaACServiceMethod;
                        v2autocomplete.CompletionSetCount = GalroZaACCompletionSetCount;
                        v2autocomplete.ContextKey = GalroZaACContextKey;
                        v2autocomplete.MinimumPrefixLength = GalroZaACMinPrefixLength;
                        v2autocomplete.TriggerSearchOnFocus = true;
                        v2autocomplete.FirstRowSelected = true;
                        Controls.Add(v2autocomplete);
                    }
                    else
                    {
                        ac = new AutoCompleteExtender();
                        ac.ID = this.ID + AutoCompleteSuffix;
                        ac.TargetControlID = this.ID;
                        ac.ServicePath = "AutoComplete.asmx";
                        ac.ServiceMethod = GalroZaACServiceMethod;
                        ac.FirstRowSelected = true;
                        // UseContextKey sends GalroZaACContextKey to the service method with each
                        // request.
                        ac.UseContextKey = true;
                        ac.MinimumPrefixLength = GalroZaACMinPrefixLength;
                        // The extender waits 1000 ms after typing before it asks the service.
                        ac.CompletionInterval = 1000;
                        ac.ContextKey = GalroZaACContextKey;
                        // With caching off, each prefix goes to the service again, even if it was
                        // asked before.
                        ac.EnableCaching = false;
                        ac.CompletionSetCount = GalroZaACCompletionSetCount;
                        ac.CompletionListCssClass = "autocomplete_completionListElement";
                        ac.CompletionListItemCssClass = "autocomplete_listItem";
                        ac.CompletionListHighlightedItemCssClass = "autocomplete_highlightedListItem";
                        // An empty delimiter list treats the whole text as one prefix rather than
                        // splitting it into entries.
                        ac.DelimiterCharacters = "";

                        if (GalroZaACServicePath == "TABLE")
                        {
                            // These names must match JavaScript functions on the page; the
                            // extender calls them when results arrive and when an item is chosen.
                            ac.OnClientPopulated = "OnClientPopulatedTable";
                            ac.OnClientItemSelected = "OnClientItemSelectedTable";
                        }
                        Controls.Add(ac);
                    }
                }
                // A watermark is created only when text is set, and it uses the CSS class "txtw".
                if (GalroZaWaterText != "")
                {
                    we = new TextBoxWatermarkExtender();
                    we.ID = this.ID + "_we";
                    we.TargetControlID = this.ID;
                    we.WatermarkText = GalroZaWaterText;
                    we.WatermarkCssClass = "txtw";
                    Controls.Add(we);
                }
                // Null adds no binding. True binds the value to null while the grid property is
                // false. False enables the box and colours its background from that same property.
                if (GalroZaGridMultiselectActive.HasValue)
                {
                    if (GalroZaGridMultiselectActive.Value)
                    {
                        Attributes.Add("data-bind", "value: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? null : $element.value");
                    }
                    else
                    {
                        // The doubled braces become literal braces. With readonly colour R and
                        // require off, this gives "enable: P, style: { backgroundColor: P() ==
                        // false ? 'R' : 'white' }", where P is the support property name.
                        Attributes.Add("data-bind", string.Format("enable: {0}, style: {{ backgroundColor: {0}() == false ? '{1}' : '{2}' }}"
                                                                  ,GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName 
                                                                  ,System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorReadonly)
                                                                  ,(GalroZaRequire ? System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorRequire) : "white")));
                    }
                }
            }
            // Called after the children exist, so handlers of this control's Load event already
            // see them.
            base.OnLoad(e);
        }

        /// <summary>
        /// At Init on a postback view state is not loaded yet, so GalroZaReadOnly here reflects
        /// markup or values set before Init. Render writes the readonly attribute separately from
        /// the current value.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Copies GalroZaReadOnly onto the base property before init, so that the base TextBox sees
            // the same state.
            if (GalroZaReadOnly)
                base.ReadOnly = true;
            else
                base.ReadOnly = false;
            base.OnInit(e);
        }

        /// <summary>
        /// The validated text (args.Value) is not passed to the query; a BindParams handler must
        /// put it into GalroZaBindedParams if the query needs it.
        /// </summary>
        void cv_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // BindParams handlers run first so that they can fill GalroZaBindedParams before the query
            // uses them.
            onBindParams();
            // The scalar's text must parse as an int above zero to pass; for example a count of 0
            // fails and 3 passes.
            try
            {
                // A null result throws on ToString, and a non-numeric result throws in int.Parse;
                // both end in the catch block.
                if (int.Parse(SqlHelper.ExecuteScalar(Configure.ConnectionStringMSSQL, CommandType.Text, GalroZaCallbackQuery, GalroZaBindedParams).ToString()) > 0)
                    args.IsValid = true;
                else
                    args.IsValid = false;
            }
            catch (Exception ex)
            {
                // Any failure replaces the error message with the HTML-encoded exception text and
                // marks the input invalid.
                cv.ErrorMessage = System.Web.HttpUtility.HtmlEncode(ex.Message);
                args.IsValid = false;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The wrapper table is opened only when Load created at least one child; the
            // closing block below tests the same condition, so both tests must stay identical or
            // the tags will not balance.
            if (GalroZaVisible && !GalroZaReadOnly)
                if (ac != null || rv != null || rf != null || cv != null || we != null)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                }
            // Attributes queued on the writer go onto the next begin tag. The wrapper tags above
            // have already used theirs, so these land on the input that base.Render writes.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());
            // For example ToolTip "x" and class name "wide" with JQUERY_TIP on give "txt tips
            // wide"; with JQUERY_TIP off it is "txt wide".
            if (Configure.JQUERY_TIP)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (ToolTip != "" ? " tips" : "") + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));

            if (GalroZaReadOnly)
                writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "true");

            // With an empty GalroZaType no type attribute is added here, and the base TextBox decides
            // the type.
            if (!string.IsNullOrEmpty(GalroZaType))
                writer.AddAttribute(HtmlTextWriterAttribute.Type, GalroZaType);

            // The base TextBox writes the input element itself, with the attributes queued above.
            base.Render(writer);
            if (GalroZaVisible && !GalroZaReadOnly)
            {
                if (ac != null || rv != null || rf != null || cv != null || we != null)
                {
                    // In the Bramero layouts the validators stay in the textbox's cell. The other
                    // layouts move them into a second cell beside the box.
                    if (Configure.ValidatorType != Configure.eValidatortype.Bramero && Configure.ValidatorType != Configure.eValidatortype.BrameroAJAX)
                    {
                        // Closes the cell that holds the input and opens a second cell for the
                        // children.
                        writer.RenderEndTag();
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    }
                    // This outer div is the first of the four tags closed at the end.
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "display: hidden;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);

                    // These attributes are queued for the inner div opened just below, which is
                    // only opened in the two Bramero modes.
                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero)
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorTop");
                    if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        // Width.Value is used without its unit type; for example a 200px width
                        // gives "margin-left:203px;", and an unset width gives 3px.
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin-left:" + (Width.Value + 3) + "px;");
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorLeft");
                    }

                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero || Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);

                    // The children are written in a fixed order: required, regex and custom
                    // validators, each with its callout, then autocomplete, then watermark.
                    if (rf != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                            rf.Attributes.Add("Style", "display: block; padding:4px;");

                        rf.RenderControl(writer);
                        if (crf != null) crf.RenderControl(writer);
                    }
                    if (rv != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                            rv.Attributes.Add("Style", "display: block; padding:4px;");

                        rv.RenderControl(writer);
                        if (crv != null)
                            crv.RenderControl(writer);
                    }
                    if (cv != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                            cv.Attributes.Add("Style", "display: block; padding:4px;");

                        cv.RenderControl(writer);
                        if (ccv != null) ccv.RenderControl(writer);
                    }
                    if (ac != null)
                        ac.RenderControl(writer);
                    if (we != null)
                        we.RenderControl(writer);
                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero || Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        writer.RenderEndTag();

                    // These four closes end the outer div, the cell, the row and the table opened
                    // above. The inner Bramero div is already closed on its own line.
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    // The script is needed only for the toolkit extender. Since ac is created
                    // whenever this holds on a non-read-only box, the script always follows a
                    // rendered wrapper.
                    if (GalroZaACEnable && GalroZaACServicePath != "TABLE_V2")
                    {
                        // The endRequest handler is removed before it is added, so partial
                        // postbacks do not stack copies. It also runs once at once. It calls a
                        // page-level addEvent to hook focus. On focus it clears the cached prefix
                        // and fakes a keydown, so the list opens. The $find ID works because a
                        // TextBox is not a naming container, so the extender's client ID is
                        // ClientID plus the suffix.
                        writer.RenderBeginTag(HtmlTextWriterTag.Script);
                        writer.Write(@"
						Sys.WebForms.PageRequestManager.getInstance().remove_endRequest(" + ClientID + @"_AutoCompliteInitOnFocus);
                        Sys.WebForms.PageRequestManager.getInstance().add_endRequest(" + ClientID + @"_AutoCompliteInitOnFocus);

                        function " + ClientID + @"_AutoCompliteInitOnFocus() {
                            if (document.getElementById('" + ClientID + @"')) {
                                addEvent(document.getElementById('" + ClientID + @"'), 'focus', function() {
                                    var extender = $find('" + ClientID + AutoCompleteSuffix + @"');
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
                }
            }
        }

        #region PropertieTextBox
        /// <summary>
        /// Empty Text reads as null. Case conversion is applied on the server, because the CSS
        /// text-transform only changes the display.
        /// </summary>
        public object GalroZaValue
        {
            get
            {
                string value = "";
                value = (Text == "" ? null : GetValue(Text));
                switch (GalroZaFontCase)
                {
                    case GalroZaControlTextCase.Lower:
                        if (value != null) value = value.ToLower();
                        break;
                    case GalroZaControlTextCase.Upper:
                        if (value != null) value = value.ToUpper();
                        break;
                    case GalroZaControlTextCase.Title:
                        // ToTitleCase uses the current culture and leaves all-capital words as
                        // they are; for example "ABC def" becomes "ABC Def".
                        if (value != null) value = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value);
                        break;
                    default:
                        value = value;
                        break;
                }
                return value;
            }
            // Null and DBNull both clear the text, and any other value is stored as its ToString
            // text.
            set { Text = (value == null || value == DBNull.Value ? "" : GetValue(value)); }
        }

        /// <summary>
        /// Stored under the "Format" key and defaults to "0".
        /// </summary>
        public string GalroZaFormat
        {
            get
            {
                string dt = (string)ViewState["Format"];
                if (dt != null)
                    return dt;
                return "0";
            }
            set { ViewState["Format"] = value; }
        }

        public GalroZaControlTextAlign GalroZaAlign
        {
            get
            {
                object ta = ViewState["Align"];
                if (ta != null)
                    return (GalroZaControlTextAlign)ta;
                return GalroZaControlTextAlign.Left;
            }
            set { ViewState["Align"] = value; }
        }

        /// <summary>
        /// A non-empty query is what makes OnLoad create the custom validator; the query's scalar
        /// result decides validity.
        /// </summary>
        public string GalroZaCallbackQuery
        {
            get
            {
                string cb = (string)ViewState["CallbackQuery"];
                if (cb != null)
                    return cb;
                return "";
            }
            set { ViewState["CallbackQuery"] = value; }
        }

        public string GalroZaStyle
        {
            get
            {
                string name = (string)ViewState["GalroZaStyle"];
                if (name != null)
                    return name;
                return "";
            }
            set { ViewState["GalroZaStyle"] = value; }
        }

        public string GalroZaCallbackMessage
        {
            get
            {
                string mc = (string)ViewState["CallbackMessage"];
                if (mc != null)
                    return mc;
                return "";
            }
            set { ViewState["CallbackMessage"] = value; }
        }

        /// <summary>
        /// Both colours default to Color.Empty and are written through ColorTranslator.ToHtml in
        /// the style and in the data-bind text.
        /// </summary>
        public Color GalroZaBGColorRequire
        {
            get
            {
                object clr = ViewState["BGColorRequire"];
                if (clr != null)
                    return (Color)clr;
                return Color.Empty;
            }
            set { ViewState["BGColorRequire"] = value; }
        }

        public Color GalroZaBGColorReadonly
        {
            get
            {
                object clr = ViewState["BGColorReadonly"];
                if (clr != null)
                    return (Color)clr;
                return Color.Empty;
            }
            set { ViewState["BGColorReadonly"] = value; }
        }

        /// <summary>
        /// The flag is stored under the "Locked" key. The setter also writes false under "ReadOnly"
        /// in view state.
        /// </summary>
        public bool GalroZaReadOnly
        {
            get
            {
                object rl = ViewState["Locked"];
                return (rl != null && (bool)rl);
            }
            set { ViewState.Add("ReadOnly", false); ViewState["Locked"] = value; }
        }

        /// <summary>
        /// Required turns on the required validator or the jVal attribute, and selects the required
        /// background colour when the box is not read-only.
        /// </summary>
        public bool GalroZaRequire
        {
            get
            {
                object rq = ViewState["Require"];
                return (rq != null && (bool)rq);
            }
            set { ViewState["Require"] = value; }
        }

        public int GalroZaMaxLength
        {
            get
            {
                object max = ViewState["MaxLength"];
                if (max != null)
                    return (int)max;
                return 0;
            }
            set { ViewState["MaxLength"] = value; }
        }

        /// <summary>
        /// Defaults to None, which adds no text-transform and leaves GalroZaValue unchanged.
        /// </summary>
        public GalroZaControlTextCase GalroZaFontCase
        {
            get
            {
                object fc = ViewState["FontCase"];
                if (fc != null)
                    return (GalroZaControlTextCase)fc;
                return GalroZaControlTextCase.None;
            }
            set { ViewState["FontCase"] = value; }
        }

        public string GalroZaValidateReq
        {
            get
            {
                string lrx = (string)ViewState["ValidateReq"];
                if (lrx != null)
                    return lrx;
                return "";
            }
            set { ViewState["ValidateReq"] = value; }
        }

        public string GalroZaValidateMsg
        {
            get
            {
                string vllb = (string)ViewState["ValidateMsg"];
                if (vllb != null)
                    return vllb;
                return "";
            }
            set { ViewState["ValidateMsg"] = value; }
        }

        public string GalroZaRequireMsg
        {
            get
            {
                string rqlb = (string)ViewState["RequireMsg"];
                if (rqlb != null)
                    return rqlb;
                return "";
            }
            set { ViewState["RequireMsg"] = value; }
        }

        /// <summary>
        /// The tooltip and the size properties pass straight through to the base control.
        /// </summary>
        public string GalroZaTooltip
        {
            get { return ToolTip; }
            set { ToolTip = value; }
        }

        public System.Web.UI.WebControls.Unit GalroZaWidth
        {
            get { return Width; }
            set { Width = value; }
        }

        public System.Web.UI.WebControls.Unit GalroZaHeight
        {
            get { return Height; }
            set { Height = value; }
        }

        /// <summary>
        /// Maps to Visible, which Render also checks before it writes the wrapper and children.
        /// </summary>
        public bool GalroZaVisible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        public string GalroZaCaptionCtrlID
        {
            get
            {
                string vllb = (string)ViewState["CaptionCtrlID"];
                if (vllb != null)
                    return vllb;
                return "";
            }
            set { ViewState["CaptionCtrlID"] = value; }
        }

        /// <summary>
        /// Read back in lower case; for example "MainZone" is returned as "mainzone".
        /// </summary>
        public string GalroZaZoneID
        {
            get
            {
                string zi = (string)ViewState["ZoneID"];
                if (zi != null)
                    return zi.ToLower();
                return "";
            }
            set { ViewState["ZoneID"] = value; }
        }

        public string GalroZaClassName
        {
            get
            {
                string strit = (string)ViewState["GalroZaClassName"];
                if (strit != null)
                    return strit;
                return "";
            }
            set { ViewState["GalroZaClassName"] = value; }
        }


        /// <summary>
        /// Null and empty both read as empty, and Render then adds no type attribute.
        /// </summary>
        public string GalroZaType
        {
            get
            {
                string story = (string)ViewState["GalroZaType"];
                return !string.IsNullOrEmpty(story) ? story : string.Empty;
            }
            set { ViewState["GalroZaType"] = value; }
        }

        #endregion

        #region BindParams


        /// <summary>
        /// Raised only from onBindParams, which the custom validator calls before it runs its
        /// query.
        /// </summary>
        public event EventHandler BindParams;
        public void onBindParams()
        {
            if (BindParams != null)
                BindParams(this, new EventArgs());
        }
        /// <summary>
        /// Holds the SqlParameter array handed to the callback query; if no handler sets it, the
        /// property returns whatever was last assigned in this request, or null.
        /// </summary>
        public SqlParameter[] GalroZaBindedParams
        {
            get { return pGalroZaBindedParams; }
            set { pGalroZaBindedParams = value; }
        }

        #endregion

        public bool GalroZaACEnable
        {
            get
            {
                object acenable = ViewState["ACEnable"];
                return (acenable != null && (bool)acenable);
            }
            set { ViewState["ACEnable"] = value; }
        }

        /// <summary>
        /// Defaults to "AutoComplete.asmx", which takes the toolkit-extender branch without the
        /// table handlers; only "TABLE" and "TABLE_V2" change behaviour.
        /// </summary>
        public string GalroZaACServicePath
        {
            get
            {
                string acsppath = (string)ViewState["ServicePath"];
                if (acsppath != null)
                    return acsppath;
                return "AutoComplete.asmx";
            }
            set { ViewState["ServicePath"] = value; }
        }

        public string GalroZaACServiceMethod
        {
            get
            {
                string acsm = (string)ViewState["ServiceMethod"];
                if (acsm != null)
                    return acsm;
                return "GetCompletionList";
            }
            set { ViewState["ServiceMethod"] = value; }
        }

        /// <summary>
        /// Defaults to 2 characters before the service is asked.
        /// </summary>
        public int GalroZaACMinPrefixLength
        {
            get
            {
                object acmp = ViewState["MinPrefixLength"];
                if (acmp != null)
                    return (int)acmp;
                return 2;
            }
            set { ViewState["MinPrefixLength"] = value; }
        }
        public string GalroZaACContextKey
        {
            get
            {
                string ackk = (string)ViewState["ContextKey"];
                if (ackk != null)
                    return ackk;
                return "";
            }
            set { ViewState["ContextKey"] = value; }
        }

        /// <summary>
        /// Defaults to 20 suggestions per request.
        /// </summary>
        public int GalroZaACCompletionSetCount
        {
            get
            {
                object accsc = ViewState["CompletionSetCount"];
                if (accsc != null)
                    return (int)accsc;
                return 20;
            }
            set { ViewState["CompletionSetCount"] = value; }
        }

        /// <summary>
        /// Defaults to the empty group, which is the page's default validation group; it is also
        /// used as an element id in the jVal regex script.
        /// </summary>
        public string GalroZaValidateGroup
        {
            get
            {
                String grp = (String)ViewState["ValidateGroup"];
                if (grp != null)
                    return grp;
                return "";
            }
            set { ViewState["ValidateGroup"] = value; }
        }

        public string GalroZaWaterText
        {
            get
            {
                string wt = (string)ViewState["GalroZaWaterText"];
                if (wt != null)
                    return wt;
                return "";
            }
            set { ViewState["GalroZaWaterText"] = value; }
        }

        /// <summary>
        /// The nullable cast turns a missing key into null, which OnLoad treats as no grid binding.
        /// </summary>
        public bool? GalroZaGridMultiselectActive
        {
            get { return (bool?)ViewState["GridMultiselectActive"]; }
            set { ViewState["GridMultiselectActive"] = value; }
        }
    }
}
