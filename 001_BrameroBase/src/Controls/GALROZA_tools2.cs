/*
 * Two Web Forms server controls. The first is a multi-line text box that, when editable, builds
 * its own validators, AJAX Control Toolkit extenders and a data-bind attribute in Knockout binding
 * syntax during Load. At render time it wraps itself and those children in a one-row table. The
 * second wraps FCKeditor and registers a startup script that can lock the editor on the client.
 * Settings live in ViewState, with defaults supplied by the getters, so they survive postbacks.
 * The child validator and extender fields are rebuilt on every request, and Render tests whether
 * they are null, so Render relies on OnLoad having run first in the same request.
 */
namespace Bramero.Base.Controls
{
    using Bramero.Base.Configuration;
    using Bramero.Base.Controls.Support;
    using Bramero.Tools.DataAccess;
    using AjaxControlToolkit;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web;

    /// <summary>
    /// Text box forced to multi-line mode. Its GalroZa properties choose which validators and
    /// extenders OnLoad creates, and which inline style, class and wrapper markup Render writes
    /// around the textarea.
    /// </summary>
    [DefaultProperty("Text"), ValidationProperty("Text"), ToolboxBitmap(typeof(GalroZaTextMulti), "Resource.GalroZaTextMulti.bmp"), ToolboxData("<{0}:GalroZaTextMulti runat=server Text=text />")]
    public class GalroZaTextMulti : TextBox, IARxControl, IARxKOBindableControl
    {
        /// <summary>
        /// Used both for the toolkit extender's ID in OnLoad and for the client-side $find lookup
        /// in the focus script Render writes, so the two stay in step only through this one value.
        /// </summary>
        private readonly string AutoCompleteSuffix = "_ac";
        /// <summary>
        /// The validator and extender fields below are set only by OnLoad in the current request
        /// and stay null otherwise. Render uses their nullness to decide whether to open the table
        /// wrapper and what to render inside it.
        /// </summary>
        private System.Web.UI.WebControls.RequiredFieldValidator rf;
        private RegularExpressionValidator rv;
        private CustomValidator cv;
        private ValidatorCalloutExtender crf;
        private ValidatorCalloutExtender crv;
        private ValidatorCalloutExtender ccv;
        private AutoCompleteExtender ac;
        private TextBoxWatermarkExtender we;

        /// <summary>
        /// Turns any value into text, with null becoming an empty string. For example, 5 gives "5"
        /// and null gives "".
        /// </summary>
        public string GetValue(object value)
        {
            return ((value == null) ? "" : value).ToString();
        }

        /// <summary>
        /// Builds the inline CSS in a fixed order: text-transform, then text-align, then background
        /// colour, then GalroZaStyle. Example: FontCase Upper, default alignment and Require true
        /// give "text-transform: uppercase;text-align: left;background-color: …;" followed by
        /// GalroZaStyle.
        /// </summary>
        private string getStyle()
        {
            StringBuilder builder = new StringBuilder();
            if (GalroZaFontCase != GalroZaControlTextCase.None)
            {
                switch (GalroZaFontCase)
                {
                    case GalroZaControlTextCase.Upper:
                        builder.Append("text-transform: uppercase;");
                        break;

                    case GalroZaControlTextCase.Lower:
                        builder.Append("text-transform: lowercase;");
                        break;

                    // Reached for Title and for any other value that is neither None, Upper nor
                    // Lower, all of which map to capitalize.
                    default:
                        builder.Append("text-transform: capitalize;");
                        break;
                }
            }
            // GalroZaAlign's getter defaults to Left, so a text-align rule is written even when
            // alignment was never set.
            if (GalroZaAlign == GalroZaControlTextAlign.Center)
            {
                builder.Append("text-align: center;");
            }
            if (GalroZaAlign == GalroZaControlTextAlign.Right)
            {
                builder.Append("text-align: right;");
            }
            if (GalroZaAlign == GalroZaControlTextAlign.Left)
            {
                builder.Append("text-align: left;");
            }
            // Read-only colour takes precedence over the required colour. When the control is
            // neither read-only nor required, no background rule is added.
            if (GalroZaReadOnly)
            {
                builder.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append(";");
            }
            else if (GalroZaRequire)
            {
                builder.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append(";");
            }
            builder.Append(GalroZaStyle);
            return builder.ToString();
        }

        /// <summary>
        /// Validators, extenders and the binding attribute are built fresh on every request and
        /// only when the control is editable, so a read-only control never validates or suggests.
        /// They are built at Load, so postback events validate against them.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Set on every Load, so any TextMode given in markup is replaced by MultiLine.
            base.TextMode = TextBoxMode.MultiLine;
            base.Width = this.GalroZaWidth;
            base.Height = this.GalroZaHeight;
            if (!GalroZaReadOnly)
            {
                // Groups the three validator kinds. Inside, each one is created independently, so
                // any combination can exist at once.
                if (GalroZaRequire || GalroZaValidateReq != "" || GalroZaCallbackQuery != "")
                {
                    if (GalroZaRequire)
                    {
                        rf = new RequiredFieldValidator();
                        rf.ErrorMessage = GalroZaRequireMsg;
                        rf.ControlToValidate = base.ID;
                        rf.ValidationGroup = GalroZaValidateGroup;
                        rf.ID = base.ID + "_rf";
                        // Tags the validator with the caption control ID and zone ID, using the
                        // enum member names as attribute names, so client code can find them on
                        // the rendered validator.
                        rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
                        rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);
                        Controls.Add(rf);
                        // The display mode comes from global configuration. Static reserves space
                        // for the message and Dynamic does not. AJAX hides the inline text and
                        // adds a callout bound to the validator. Both Bramero modes use Dynamic
                        // and get their placement from Render.
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.Static:
                                rf.Display = ValidatorDisplay.Static;
                                break;

                            case Configure.eValidatortype.Dynamic:
                                rf.Display = ValidatorDisplay.Dynamic;
                                break;

                            case Configure.eValidatortype.AJAX:
                                rf.Display = ValidatorDisplay.None;
                                crf = new ValidatorCalloutExtender();
                                crf.TargetControlID = rf.ID;
                                crf.ID = base.ID + "_crf";
                                // The callout is recreated on every request, so it keeps no view
                                // state of its own.
                                crf.EnableViewState = false;
                                Controls.Add(crf);
                                break;

                            case Configure.eValidatortype.Bramero:
                                rf.Display = ValidatorDisplay.Dynamic;
                                break;

                            case Configure.eValidatortype.BrameroAJAX:
                                rf.Display = ValidatorDisplay.Dynamic;
                                break;
                        }
                    }
                    // A RegularExpressionValidator does not check empty input, so an empty box
                    // passes unless GalroZaRequire also adds the required-field validator.
                    if (GalroZaValidateReq != "")
                    {
                        rv = new RegularExpressionValidator();
                        rv.ErrorMessage = GalroZaValidateMsg;
                        rv.ControlToValidate = base.ID;
                        rv.ValidationGroup = GalroZaValidateGroup;
                        rv.ValidationExpression = GalroZaValidateReq;
                        rv.ID = base.ID + "_rv";
                        rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
                        rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.Static:
                                rv.Display = ValidatorDisplay.Static;
                                break;

                            case Configure.eValidatortype.Dynamic:
                                rv.Display = ValidatorDisplay.Dynamic;
                                break;

                            case Configure.eValidatortype.AJAX:
                                rv.Display = ValidatorDisplay.None;
                                crv = new ValidatorCalloutExtender();
                                crv.TargetControlID = rv.ID;
                                crv.ID = base.ID + "_crv";
                                crv.EnableViewState = false;
                                Controls.Add(crv);
                                break;

                            case Configure.eValidatortype.Bramero:
                                rv.Display = ValidatorDisplay.Dynamic;
                                break;

                            case Configure.eValidatortype.BrameroAJAX:
                                rv.Display = ValidatorDisplay.Dynamic;
                                break;
                        }
                        Controls.Add(rv);
                    }
                    if (GalroZaCallbackQuery != "")
                    {
                        // With ControlToValidate set, ASP.NET skips ServerValidate when the text
                        // is empty, so the query runs only for non-empty input.
                        cv = new CustomValidator();
                        cv.ID = base.ID + "_cv";
                        cv.ControlToValidate = base.ID;
                        cv.ValidationGroup = GalroZaValidateGroup;
                        cv.ErrorMessage = GalroZaCallbackMessage;
                        // The handler is attached again on each request because the validator
                        // itself is rebuilt in every Load.
                        cv.ServerValidate += new ServerValidateEventHandler(cv_ServerValidate);
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.Static:
                                cv.Display = ValidatorDisplay.Static;
                                break;

                            case Configure.eValidatortype.Dynamic:
                                cv.Display = ValidatorDisplay.Dynamic;
                                break;

                            case Configure.eValidatortype.AJAX:
                                cv.Display = ValidatorDisplay.None;
                                ccv = new ValidatorCalloutExtender();
                                ccv.ID = base.ID + "_ccv";
                                ccv.TargetControlID = cv.ID;
                                ccv.EnableViewState = false;
                                Controls.Add(ccv);
                                break;

                            case Configure.eValidatortype.Bramero:
                                cv.Display = ValidatorDisplay.Dynamic;
                                break;

                            case Configure.eValidatortype.BrameroAJAX:
                                cv.Display = ValidatorDisplay.Dynamic;
                                break;
                        }
                        Controls.Add(cv);
                    }
                }
                if (GalroZaACEnable)
                {
                    // "TABLE_V2" selects the GalroZaAutoComplete control targeted by ClientID; every
                    // other path uses the toolkit extender targeted by server ID, and "TABLE" also
                    // hooks the client table handlers.
                    if (GalroZaACServicePath == "TABLE_V2")
                    {
                        // This control is a local variable, not stored in ac. Render's wrapper
                        // test and focus script therefore do not apply to it.
                        GalroZaAutoComplete autoComplete = new GalroZaAutoComplete();
                        autoComplete.TargetControlID = ClientID;
                        // Both branches hard-code this URL. GalroZaACServicePath only selects
                        // which branch runs and never becomes the URL.
                        autoComplete.ServicePath = "AutoComplete.asmx";
                        autoComplete.ServiceMethod = GalroZaACServiceMethod;
                        autoComplete.CompletionSetCount = GalroZaACCompletionSetCount;
                        autoComplete.ContextKey = GalroZaACContextKey;
                        autoComplete.MinimumPrefixLength = GalroZaACMinPrefixLength;
                        // Asks for suggestions as soon as the box gains focus, not only after
                        // typing.
                        autoComplete.TriggerSearchOnFocus = true;
                        autoComplete.FirstRowSelected = true;
                        Controls.Add(autoComplete);
                    }
                    else
                    {
                        ac = new AutoCompleteExtender();
                        // The suffix gives the extender an ID that the focus script in Render can
                        // look up.
                        ac.ID = base.ID + AutoCompleteSuffix;
                        ac.TargetControlID = base.ID;
                        ac.ServicePath = "AutoComplete.asmx";
                        ac.ServiceMethod = GalroZaACServiceMethod;
                        ac.FirstRowSelected = true;
                        // With UseContextKey on, GalroZaACContextKey is passed to the service
                        // method along with the typed prefix.
                        ac.UseContextKey = true;
                        ac.MinimumPrefixLength = GalroZaACMinPrefixLength;
                        // Waits 1000 milliseconds after typing before requesting. With caching
                        // off, every prefix is fetched from the service again.
                        ac.CompletionInterval = 1000;
                        ac.ContextKey = GalroZaACContextKey;
                        ac.EnableCaching = false;
                        ac.CompletionSetCount = GalroZaACCompletionSetCount;
                        ac.CompletionListCssClass = "autocomplete_completionListElement";
                        ac.CompletionListItemCssClass = "autocomplete_listItem";
                        ac.CompletionListHighlightedItemCssClass = "autocomplete_highlightedListItem";
                        // No delimiters, so the whole text is treated as a single entry rather
                        // than a list of completions.
                        ac.DelimiterCharacters = "";
                        if (GalroZaACServicePath == "TABLE")
                        {
                            // These client functions are referenced by name, so they must be
                            // defined on the page when "TABLE" is used.
                            ac.OnClientPopulated = "OnClientPopulatedTable";
                            ac.OnClientItemSelected = "OnClientItemSelectedTable";
                        }
                        Controls.Add(ac);
                    }
                }
                // The watermark is added only when there is watermark text. Its look comes from
                // the "txtw" CSS class.
                if (GalroZaWaterText != "")
                {
                    we = new TextBoxWatermarkExtender();
                    we.ID = base.ID + "_we";
                    we.TargetControlID = base.ID;
                    we.WatermarkText = GalroZaWaterText;
                    we.WatermarkCssClass = "txtw";
                    Controls.Add(we);
                }
                // Null leaves the control without a data-bind attribute. True binds the value so
                // that it becomes null while the property named by
                // GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName, called as a
                // function, returns false. False binds enable to that property instead.
                if (GalroZaGridMultiselectActive != null)
                {
                    if (GalroZaGridMultiselectActive.Value == true)
                    {
                        Attributes.Add("data-bind", "value: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? null : $element.value");
                    }
                    else
                    {
                        // Example with property name P, a read-only colour and Require false:
                        // "enable: P, style: { backgroundColor: P() == false ? '<read-only
                        // colour>' : 'white' }". With Require true, the required colour replaces
                        // 'white'.
                        Attributes.Add("data-bind",
                            "enable: "
                            + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName
                            + ", style: { backgroundColor: "
                                + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? " + "'" + System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorReadonly) + "'"
                                + " : "
                                + "'" + (GalroZaRequire == true ? System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorRequire) : "white") + "'"
                            + " }");
                    }
                }
            }
            // Called after the children are built, so handlers of this control's Load event
            // already see them.
            base.OnLoad(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The same test is repeated after base.Render to close the tags. Both copies must
            // change together, or the table, row and cell will not be balanced.
            if (GalroZaVisible && !GalroZaReadOnly)
            {
                if ((ac != null) || (rv != null) || (rf != null) || (we != null))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                }
            }
            // The style is built at render time from the case, alignment, read-only or required
            // colour, and finally GalroZaStyle, so later GalroZaStyle rules win.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());
            // Example: with JQUERY_TIP on, ToolTip "Help" and GalroZaClassName "wide", the class
            // is "txt tips wide". Attributes queued on the writer here are applied to the textarea
            // tag that base.Render opens next.
            if (Configure.JQUERY_TIP)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (ToolTip != "" ? " tips" : "") + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));
            }
            // An empty GalroZaType writes no type attribute at all.
            if (!string.IsNullOrEmpty(GalroZaType))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, GalroZaType);
            }
            base.Render(writer);
            if (GalroZaVisible && !GalroZaReadOnly)
            {
                if ((ac != null) || (rv != null) || (rf != null) || (we != null))
                {
                    // The Bramero layouts keep the validators in the same cell as the text box;
                    // other modes move them into a second cell beside it.
                    if ((Configure.ValidatorType != Configure.eValidatortype.Bramero) && (Configure.ValidatorType != Configure.eValidatortype.BrameroAJAX))
                    {
                        writer.RenderEndTag();
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    }
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "display: hidden;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    // Class attributes queued here are not consumed by the outer div, which is
                    // already open. They land on the inner div opened for the Bramero modes.
                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorTop");
                    }
                    if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        // Example: a width of 200 gives "margin-left:203px;". Unit.Value ignores
                        // the unit type, and an unset width has value 0, which gives 3px.
                        double? nullable = this.Width.Value;
                        double width = 3.0;
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin-left:" + (nullable.HasValue ? new double?(nullable.GetValueOrDefault() + width) : nullable).ToString() + "px;");
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorLeft");
                    }
                    if ((Configure.ValidatorType == Configure.eValidatortype.Bramero) || (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX))
                    {
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    }
                    // Validators are rendered here explicitly, each followed by its callout when
                    // the AJAX mode created one. Because they are rebuilt every request, the style
                    // attribute added for BrameroAJAX never piles up across postbacks.
                    if (rf != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            rf.Attributes.Add("Style", "display: block; padding:4px;");
                        }
                        rf.RenderControl(writer);
                        if (crf != null)
                        {
                            crf.RenderControl(writer);
                        }
                    }
                    if (rv != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            rv.Attributes.Add("Style", "display: block; padding:4px;");
                        }
                        rv.RenderControl(writer);
                        if (crv != null)
                        {
                            crv.RenderControl(writer);
                        }
                    }
                    if (cv != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            cv.Attributes.Add("Style", "display: block; padding:4px;");
                        }
                        cv.RenderControl(writer);
                        if (ccv != null)
                        {
                            ccv.RenderControl(writer);
                        }
                    }
                    // The autocomplete and watermark extenders are rendered after the validators,
                    // inside the same container.
                    if (ac != null)
                    {
                        ac.RenderControl(writer);
                    }
                    if (we != null)
                    {
                        we.RenderControl(writer);
                    }
                    if ((Configure.ValidatorType == Configure.eValidatortype.Bramero) || (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX))
                    {
                        writer.RenderEndTag();
                    }
                    writer.RenderEndTag();
                    // These four closes match the table, tr, td and outer div opened above; when
                    // the Bramero or BrameroAJAX inner div is used, the extra close just before
                    // handles it, so the count stays balanced only while both blocks open the same
                    // tags.
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    // The focus script is written only for the toolkit extender path, after the
                    // wrapper has closed. It removes and then re-adds its endRequest handler so
                    // partial postbacks do not register it twice. It then finds the extender by
                    // ClientID plus the suffix, clears its cached prefix and feeds it a synthetic
                    // keydown so the list opens on focus. It relies on Sys and a page-level
                    // addEvent function being present, and it also runs once immediately.
                    if (GalroZaACEnable && GalroZaACServicePath != "TABLE_V2")
                    {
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

        /// <summary>
        /// Decides validity from the first column of the first row returned by
        /// GalroZaCallbackQuery: a positive integer means valid. The typed text is not passed to
        /// the query here; it can reach the query only through parameters that BindParams
        /// subscribers put into GalroZaBindedParams.
        /// </summary>
        private void cv_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // BindParams handlers run first so they can set GalroZaBindedParams before the query runs.
            onBindParams();
            try
            {
                // Example: a result of 3 is valid and 0 is invalid. A null result makes ToString
                // throw, and a non-integer fails int.Parse. Both, like any SQL error, land in the
                // catch.
                if (int.Parse(SqlHelper.ExecuteScalar(Configure.ConnectionStringMSSQL, CommandType.Text, GalroZaCallbackQuery, GalroZaBindedParams).ToString()) > 0)
                {
                    args.IsValid = true;
                }
                else
                {
                    args.IsValid = false;
                }
            }
            catch (Exception)
            {
                args.IsValid = false;
            }
        }

        /// <summary>
        /// Empty text reads as null, not "", and the value is returned in the case chosen by
        /// GalroZaFontCase, matching what the CSS shows; culture-dependent title casing uses the
        /// current culture.
        /// </summary>
        public object GalroZaValue
        {
            get
            {
                string str = "";
                // GetValue here just returns Text, so str is either null or the raw text.
                str = Text == "" ? null : GetValue(Text);
                if (str != null)
                {
                    switch (GalroZaFontCase)
                    {
                        case GalroZaControlTextCase.Upper:
                            str = str.ToUpper();
                            break;

                        case GalroZaControlTextCase.Lower:
                            str = str.ToLower();
                            break;

                        case GalroZaControlTextCase.Title:
                            // ToTitleCase turns "hello world" into "Hello World" but leaves
                            // all-capital words such as "ABC" unchanged. Upper and Lower also
                            // follow the current culture.
                            str = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(str);
                            break;
                    }
                }
                return str;
            }
            set
            {
                // Null and DBNull both clear the box. Other values use ToString, so numbers and
                // dates are formatted by the current culture.
                Text = ((value == null) || (value == DBNull.Value)) ? "" : GetValue(value);
            }
        }

        /// <summary>
        /// Defaults to "0" when never set.
        /// </summary>
        public string GalroZaFormat
        {
            get
            {
                string str = (string)ViewState["Format"];
                return ((str == null) ? "0" : str);
            }
            set
            {
                ViewState["Format"] = value;
            }
        }

        /// <summary>
        /// Defaults to Left, which getStyle always writes as a text-align rule.
        /// </summary>
        public GalroZaControlTextAlign GalroZaAlign
        {
            get
            {
                object obj2 = ViewState["Align"];
                return ((obj2 == null) ? GalroZaControlTextAlign.Left : ((GalroZaControlTextAlign)obj2));
            }
            set
            {
                ViewState["Align"] = value;
            }
        }

        /// <summary>
        /// A non-empty value makes OnLoad add the custom validator. The text is executed as SQL
        /// against Configure.ConnectionStringMSSQL, with GalroZaBindedParams as its parameters.
        /// </summary>
        public string GalroZaCallbackQuery
        {
            get
            {
                string str = (string)ViewState["CallbackQuery"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["CallbackQuery"] = value;
            }
        }

        public string GalroZaCallbackMessage
        {
            get
            {
                string str = (string)ViewState["CallbackMessage"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["CallbackMessage"] = value;
            }
        }

        /// <summary>
        /// Defaults to Color.Empty. It is used both by getStyle and by the data-bind expression
        /// built in OnLoad.
        /// </summary>
        public Color GalroZaBGColorRequire
        {
            get
            {
                object obj2 = ViewState["BGColorRequire"];
                return ((obj2 == null) ? Color.Empty : ((Color)obj2));
            }
            set
            {
                ViewState["BGColorRequire"] = value;
            }
        }

        /// <summary>
        /// Defaults to Color.Empty. It is used both by getStyle and by the data-bind expression
        /// built in OnLoad.
        /// </summary>
        public Color GalroZaBGColorReadonly
        {
            get
            {
                object obj2 = ViewState["BGColorReadonly"];
                return ((obj2 == null) ? Color.Empty : ((Color)obj2));
            }
            set
            {
                ViewState["BGColorReadonly"] = value;
            }
        }

        /// <summary>
        /// Kept under its own ViewState key, apart from the inherited ReadOnly. In this class it
        /// suppresses all validators, extenders, the data-bind attribute and the wrapper, and
        /// switches the background to the read-only colour.
        /// </summary>
        public bool GalroZaReadOnly
        {
            get
            {
                object obj2 = ViewState["ReadOnly"];
                return ((obj2 != null) && ((bool)obj2));
            }
            set
            {
                ViewState["ReadOnly"] = value;
            }
        }

        /// <summary>
        /// Adds the required-field validator, and sets the required background colour when the
        /// control is not read-only.
        /// </summary>
        public bool GalroZaRequire
        {
            get
            {
                object obj2 = ViewState["Require"];
                return ((obj2 != null) && ((bool)obj2));
            }
            set
            {
                ViewState["Require"] = value;
            }
        }

        /// <summary>
        /// Defaults to 0 and is stored under its own key, apart from the inherited MaxLength.
        /// </summary>
        public int GalroZaMaxLength
        {
            get
            {
                object obj2 = ViewState["MaxLength"];
                return ((obj2 == null) ? 0 : ((int)obj2));
            }
            set
            {
                ViewState["MaxLength"] = value;
            }
        }

        /// <summary>
        /// Defaults to None. The same value drives both the CSS text-transform and the casing
        /// GalroZaValue applies when reading.
        /// </summary>
        public GalroZaControlTextCase GalroZaFontCase
        {
            get
            {
                object obj2 = ViewState["FontCase"];
                return ((obj2 == null) ? GalroZaControlTextCase.None : ((GalroZaControlTextCase)obj2));
            }
            set
            {
                ViewState["FontCase"] = value;
            }
        }

        /// <summary>
        /// Holds the regular expression. Any non-empty value creates the regular-expression
        /// validator.
        /// </summary>
        public string GalroZaValidateReq
        {
            get
            {
                string str = (string)ViewState["ValidateReq"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["ValidateReq"] = value;
            }
        }

        public string GalroZaValidateMsg
        {
            get
            {
                string str = (string)ViewState["ValidateMsg"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["ValidateMsg"] = value;
            }
        }

        public string GalroZaRequireMsg
        {
            get
            {
                string str = (string)ViewState["RequireMsg"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["RequireMsg"] = value;
            }
        }

        /// <summary>
        /// Passes straight through to ToolTip. A non-empty value adds the "tips" class when
        /// JQUERY_TIP is on.
        /// </summary>
        public string GalroZaTooltip
        {
            get
            {
                return ToolTip;
            }
            set
            {
                ToolTip = value;
            }
        }

        /// <summary>
        /// Reads and writes the inherited Width directly, not a separate ViewState entry.
        /// BrameroAJAX derives its margin from it.
        /// </summary>
        public Unit GalroZaWidth
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        public Unit GalroZaHeight
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// Maps to the inherited Visible property. Render also checks it before writing the
        /// wrapper.
        /// </summary>
        public bool GalroZaVisible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        /// <summary>
        /// Raised only from cv_ServerValidate, just before the query runs, so subscribers can fill
        /// GalroZaBindedParams from the current input.
        /// </summary>
        public event EventHandler BindParams;

        public void onBindParams()
        {
            if (BindParams != null)
            {
                BindParams(this, new EventArgs());
            }
        }

        /// <summary>
        /// The getter stores an empty array on first read, so callers never get null unless null
        /// was assigned explicitly.
        /// </summary>
        public System.Data.SqlClient.SqlParameter[] GalroZaBindedParams
        {
            get
            {
                if (this.ViewState["BindedParams"] == null)
                {
                    GalroZaBindedParams = new System.Data.SqlClient.SqlParameter[] { };
                }
                return (System.Data.SqlClient.SqlParameter[])this.ViewState["BindedParams"];
            }
            set
            {
                this.ViewState["BindedParams"] = value;
            }
        }

        public string GalroZaCaptionCtrlID
        {
            get
            {
                string str = (string)ViewState["CaptionCtrlID"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["CaptionCtrlID"] = value;
            }
        }

        /// <summary>
        /// Stored as given but lowercased on read. For example, "MainZone" is read back as
        /// "mainzone" in the validator attributes.
        /// </summary>
        public string GalroZaZoneID
        {
            get
            {
                string str = (string)ViewState["ZoneID"];
                return ((str == null) ? "" : str.ToLower());
            }
            set
            {
                ViewState["ZoneID"] = value;
            }
        }

        public string GalroZaType
        {
            get
            {
                string str = (string)ViewState["GalroZaType"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }

        public bool GalroZaACEnable
        {
            get
            {
                object obj2 = ViewState["ACEnable"];
                return ((obj2 != null) && ((bool)obj2));
            }
            set
            {
                ViewState["ACEnable"] = value;
            }
        }

        /// <summary>
        /// Defaults to "AutoComplete.asmx", which matches neither "TABLE" nor "TABLE_V2", so the
        /// default is the plain toolkit extender without table handlers.
        /// </summary>
        public string GalroZaACServicePath
        {
            get
            {
                string str = (string)ViewState["ServicePath"];
                return ((str == null) ? "AutoComplete.asmx" : str);
            }
            set
            {
                ViewState["ServicePath"] = value;
            }
        }

        /// <summary>
        /// Defaults to "GetCompletionList". Both autocomplete branches call this method.
        /// </summary>
        public string GalroZaACServiceMethod
        {
            get
            {
                string str = (string)ViewState["ServiceMethod"];
                return ((str == null) ? "GetCompletionList" : str);
            }
            set
            {
                ViewState["ServiceMethod"] = value;
            }
        }

        /// <summary>
        /// Defaults to 2, so suggestions are requested once two characters are typed.
        /// </summary>
        public int GalroZaACMinPrefixLength
        {
            get
            {
                object obj2 = ViewState["MinPrefixLength"];
                return ((obj2 == null) ? 2 : ((int)obj2));
            }
            set
            {
                ViewState["MinPrefixLength"] = value;
            }
        }

        public string GalroZaACContextKey
        {
            get
            {
                string str = (string)ViewState["ContextKey"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["ContextKey"] = value;
            }
        }

        /// <summary>
        /// Defaults to 20 suggestions per request.
        /// </summary>
        public int GalroZaACCompletionSetCount
        {
            get
            {
                object obj2 = ViewState["CompletionSetCount"];
                return ((obj2 == null) ? 20 : ((int)obj2));
            }
            set
            {
                ViewState["CompletionSetCount"] = value;
            }
        }

        /// <summary>
        /// An empty value puts the validators in the page's default validation group.
        /// </summary>
        public string GalroZaValidateGroup
        {
            get
            {
                string str = (string)ViewState["ValidateGroup"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["ValidateGroup"] = value;
            }
        }

        /// <summary>
        /// Appended last by getStyle, so its rules override the generated ones when they set the
        /// same property.
        /// </summary>
        public string GalroZaStyle
        {
            get
            {
                string str = (string)ViewState["GalroZaStyle"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["GalroZaStyle"] = value;
            }
        }

        public string GalroZaWaterText
        {
            get
            {
                string str = (string)ViewState["GalroZaWaterText"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["GalroZaWaterText"] = value;
            }
        }

        public string GalroZaClassName
        {
            get
            {
                string str = (string)ViewState["GalroZaClassName"];
                return ((str == null) ? "" : str);
            }
            set
            {
                ViewState["GalroZaClassName"] = value;
            }
        }

        /// <summary>
        /// Three states: null adds no binding, true binds the value, and false binds enable and
        /// background colour, as built in OnLoad.
        /// </summary>
        public bool? GalroZaGridMultiselectActive
        {
            get
            {
                return (bool?)ViewState["GridMultiselectActive"];
            }
            set
            {
                ViewState["GridMultiselectActive"] = value;
            }
        }
    }
}

namespace Bramero.Base.Controls
{
    using FredCK.FCKeditorV2;
    using System;
    using System.Text;
    using System.Web;
    using System.Web.UI;

    /// <summary>
    /// FCKeditor wrapper that adds a client-side read-only mode through a startup script registered
    /// at render time.
    /// </summary>
    [ToolboxData("<{0}:GalroZaWord runat=server></{0}:GalroZaWord>")]
    public class GalroZaWord : FCKeditor
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        /// <summary>
        /// Kept in this editor's own ViewState. It has effect only through the script that Render
        /// generates.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                object obj2 = ViewState["ReadOnly"];
                return ((obj2 != null) && ((bool)obj2));
            }
            set
            {
                ViewState["ReadOnly"] = value;
            }
        }

        /// <summary>
        /// The startup script is registered under this ClientID, so each editor's script is kept
        /// separate, and each chains onto the global FCKeditor_OnComplete, acting only on its own instance.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("(function() {");
            // Keeps the previously installed global handler, so several editors on one page chain
            // their callbacks instead of replacing each other.
            builder.AppendLine("var prevOnComplete = window.FCKeditor_OnComplete;");
            builder.AppendLine("window.FCKeditor_OnComplete = function(editorInstance) {");
            builder.AppendLine("    if (prevOnComplete) { prevOnComplete(editorInstance); }");
            // The block below runs only when the editor instance name equals this control's
            // ClientID.
            builder.AppendLine("    if (editorInstance.Name != '" + this.ClientID + "') { return; }");
            // When not read-only, the generated handler only chains to the previous one and
            // returns.
            if (ReadOnly)
            {
                // Disables the editing body and toolbar and hides the xExpanded element. The empty
                // catch keeps a missing element from breaking other editors' callbacks.
                builder.AppendLine("    try {");
                builder.AppendLine("        editorInstance.EditorDocument.body.disabled = true;");
                builder.AppendLine("        editorInstance.EditorWindow.parent.FCK.ToolbarSet.Disable();");
                builder.AppendLine("        editorInstance.EditorWindow.parent.document.getElementById(\"xExpanded\").style.display = \"none\";");
                builder.AppendLine("    } catch(err) {");
                builder.AppendLine("    }");
            }
            builder.AppendLine("    };");
            builder.AppendLine("})();");
            // Registered under ClientID with script tags added, so each editor gets its own block.
            // Registering through ScriptManager also lets it run after partial postbacks.
            ScriptManager.RegisterStartupScript(this, base.GetType(), this.ClientID, builder.ToString(), true);
            base.Render(writer);
        }
    }
}
