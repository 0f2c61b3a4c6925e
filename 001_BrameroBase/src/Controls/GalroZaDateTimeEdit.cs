/*
 * A text box for entering a date, a time or both, whose settings (format, mask type, colours,
 * validation messages and more) live in view state, with defaults applied when they are read.
 * OnLoad reads those settings and may create a required validator, a regular-expression validator
 * and a custom validator, each with an AJAX callout in AJAX mode. It may also add a watermark
 * extender and knockout data-bind attributes. CreateChildControls then sets the flag on the shared
 * style schema that picks which client script family is registered. Render wraps the input in
 * tables, puts the generated inline style and classes on it, and renders the children that OnLoad
 * created next to it or below it. GalroZaValue converts between the text and a DateTime using
 * GalroZaFormat.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using AjaxControlToolkit;

using Bramero.Base.Configuration;
using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls
{
    [
        DefaultProperty("Text"),
        ToolboxBitmap(typeof(GalroZaDateTimeEdit), "Resource.GalroZaDateEdit.bmp"),
        ToolboxData("<{0}:GalroZaDateTimeEdit runat=server></{0}:GalroZaDateTimeEdit>"),
        ValidationProperty("Text")
    ]
    public class GalroZaDateTimeEdit : TextBox, IARxControl, IARxKOBindableControl
    {
        /// <summary>
        /// Obtained in CreateChildControls from Support.getGalroZaStyle; this class only sets its
        /// register flags.
        /// </summary>
        Support.GalroZaStyle StyleSchema;
        /// <summary>
        /// The validator, callout and watermark fields stay null unless OnLoad creates them for a
        /// control that is not read-only. Render checks whether they are null to decide whether to
        /// write the wrapper table and the validator block.
        /// </summary>
        RequiredFieldValidator rf;
        RegularExpressionValidator rv;
        CustomValidator cv;
        ValidatorCalloutExtender crf;
        ValidatorCalloutExtender crv;
        ValidatorCalloutExtender ccv;
        TextBoxWatermarkExtender we;

        /// <summary>
        /// Parses the string form of value. When TryParse fails, the out variable holds
        /// DateTime.MinValue and that is returned, so callers treat MinValue as "no date". value
        /// must not be null, because ToString is called on it directly.
        /// </summary>
        public System.DateTime GetValue(object value)
        {
            DateTime result;
            DateTime.TryParse(value.ToString(), out result);
            return result;
        }

        public String GalroZaFormat
        {
            set { ViewState["Format"] = value; }
            get
            {
                // An explicitly set format wins. Otherwise the mask type picks the default; for
                // example, Time gives "HH:mm". The three checks exclude each other, and a mask
                // type outside those three leaves result null.
                string result = (string)ViewState["Format"];
                if (result == null)
                {
                    if (GalroZaMaskType == eMaskType.Date)
                    {
                        result = "yyyy-MM-dd";
                    }
                    if (GalroZaMaskType == eMaskType.Time)
                    {
                        result = "HH:mm";
                    }
                    if (GalroZaMaskType == eMaskType.DateTime)
                    {
                        result = "yyyy-MM-dd HH:mm";
                    }
                }
                return result;
            }
        }

        public eMaskType GalroZaMaskType
        {
            set { ViewState["MaskType"] = value; }
            get
            {
                // An unset mask type means DateTime, which then drives the defaults of
                // GalroZaFormat, GalroZaMask and myType.
                if (ViewState["MaskType"] == null)
                {
                    return eMaskType.DateTime;
                }
                return (eMaskType)ViewState["MaskType"];
            }
        }

        public String GalroZaMask
        {
            set { ViewState["Mask"] = value; }
            get
            {
                string result = "";
                // With no explicit mask, Date and Time get fixed patterns. DateTime, the default
                // type, falls to the default branch and yields "", not null.
                if (ViewState["Mask"] == null)
                {
                    switch (GalroZaMaskType)
                    {
                        case eMaskType.Date:
                            result = "9999-19-39";
                            break;
                        case eMaskType.Time:
                            result = "29:59:59";
                            break;
                        default:
                            break;
                    }
                    return result;
                }
                return ViewState["Mask"].ToString();
            }
        }

        /// <summary>
        /// Builds the inline style for the input. Read-only colouring takes precedence over
        /// required colouring. GalroZaStyle is appended last, so its declarations can override the
        /// generated ones.
        /// </summary>
        private String getStyle()
        {
            StringBuilder sbStyle = new StringBuilder();

            // Any case value other than None, Upper and Lower falls through to capitalize.
            if (GalroZaFontCase != GalroZaControlTextCase.None)
            {
                if (GalroZaFontCase == GalroZaControlTextCase.Upper)
                {
                    sbStyle.Append("text-transform: uppercase;");
                }
                else if (GalroZaFontCase == GalroZaControlTextCase.Lower)
                {
                    sbStyle.Append("text-transform: lowercase;");
                }
                else
                {
                    sbStyle.Append("text-transform: capitalize;");
                }
            }
            // GalroZaAlign defaults to Left, so a control with no alignment set still emits
            // "text-align: left;".
            if (GalroZaAlign == GalroZaControlTextAlign.Center)
            {
                sbStyle.Append("text-align: center;");
            }
            if (GalroZaAlign == GalroZaControlTextAlign.Right)
            {
                sbStyle.Append("text-align: right;");
            }
            if (GalroZaAlign == GalroZaControlTextAlign.Left)
            {
                sbStyle.Append("text-align: left;");
            }
            if (GalroZaReadOnly)
            {
                sbStyle.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append(";");
            }
            else if (GalroZaRequire)
            {
                sbStyle.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append(";");
            }
            sbStyle.Append(GalroZaStyle);
            return sbStyle.ToString();
        }

        /// <summary>
        /// Child validators are built here, after view state is restored and before postback
        /// events run, so they take part in server validation. Read-only controls get no
        /// validators, watermark or binding.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (!GalroZaReadOnly)
            {
                // This outer test only groups the three validator kinds. Each validator is then
                // created under its own condition, so any combination of the three can exist.
                if (GalroZaRequire || !String.IsNullOrEmpty(GalroZaValidateReq) || !String.IsNullOrEmpty(GalroZaCallbackQuery))
                {
                    if (GalroZaRequire)
                    {
                        // Child IDs are the control's ID plus a suffix; for example, ID "dtFrom"
                        // gives "dtFrom_rf". ControlToValidate points back at this control.
                        rf = new RequiredFieldValidator();
                        rf.ErrorMessage = GalroZaRequireMsg;
                        rf.ControlToValidate = ID;
                        rf.ValidationGroup = GalroZaValidateGroup;
                        rf.ID = ID + "_rf";
                        // The caption control ID and the zone ID are copied onto the required and
                        // regular-expression validators as attributes keyed by the enum member
                        // names. The custom validator gets neither.
                        rf.Attributes.Add(Support.eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
                        rf.Attributes.Add(Support.eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);
                        Controls.Add(rf);
                        // Only AJAX mode hides the validator's own text (Display None) and adds a
                        // callout extender that targets it. Dynamic and both Bramero modes show
                        // the text dynamically, and Static reserves its space.
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.AJAX:
                                rf.Display = ValidatorDisplay.None;
                                crf = new ValidatorCalloutExtender();
                                crf.TargetControlID = rf.ID;
                                crf.ID = ID + "_crf";
                                crf.EnableViewState = false;
                                this.Controls.Add(crf);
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
                    if (!String.IsNullOrEmpty(GalroZaValidateReq))
                    {
                        rv = new RegularExpressionValidator();
                        rv.ErrorMessage = GalroZaValidateMsg;
                        rv.ControlToValidate = ID;
                        rv.ValidationExpression = GalroZaValidateReq;
                        rv.ValidationGroup = GalroZaValidateGroup;
                        rv.ID = ID + "_rv";
                        rv.Attributes.Add(Support.eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
                        rv.Attributes.Add(Support.eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);
                        // Same display switch as for the required validator. Here the validator is
                        // added to Controls after the switch rather than before it, and either way
                        // it is a child before Render.
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.AJAX:
                                rv.Display = ValidatorDisplay.None;
                                crv = new ValidatorCalloutExtender();
                                crv.TargetControlID = rv.ID;
                                crv.ID = ID + "_crv";
                                crv.EnableViewState = false;
                                this.Controls.Add(crv);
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
                        Controls.Add(rv);
                    }
                    if (!String.IsNullOrEmpty(GalroZaCallbackQuery))
                    {
                        // The server check is wired only when GalroZaCallbackQuery is non-empty.
                        cv = new CustomValidator();
                        cv.ID = ID + "_cv";
                        cv.ControlToValidate = ID;
                        cv.ErrorMessage = GalroZaCallbackMessage;
                        cv.ValidationGroup = GalroZaValidateGroup;
                        // The handler is attached as soon as the validator is built, so it is in
                        // place when page validation runs after load.
                        cv.ServerValidate += new ServerValidateEventHandler(cv_ServerValidate);
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.AJAX:
                                cv.Display = ValidatorDisplay.None;
                                ccv = new ValidatorCalloutExtender();
                                ccv.ID = ID + "_ccv";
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
                // The watermark does not depend on the validator conditions and uses the CSS class
                // "txtw" for its placeholder look.
                if (!String.IsNullOrEmpty(GalroZaWaterText))
                {
                    we = new TextBoxWatermarkExtender();
                    we.ID = ID + "_we";
                    we.TargetControlID = ID;
                    we.WatermarkText = GalroZaWaterText;
                    we.WatermarkCssClass = "txtw";
                    Controls.Add(we);
                }
                // Null leaves the input without a data-bind attribute. True and false both bind to
                // the grid's single-row-selected observable, whose name comes from
                // GridMultiSelectSupport.
                if (GalroZaGridMultiselectActive.HasValue)
                {
                    if (GalroZaGridMultiselectActive.Value)
                    {
                        // When the observable is false, the bound value becomes null; otherwise
                        // the element keeps its current value.
                        Attributes.Add("data-bind", "value: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? null : $element.value");
                    }
                    else
                    {
                        // When the observable is false, the input is disabled and shown in the
                        // read-only colour. When it is true, the input is enabled and gets the
                        // required colour if GalroZaRequire is set, else white.
                        Attributes.Add("data-bind", "enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + ", style: { backgroundColor: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? '" + ColorTranslator.ToHtml(GalroZaBGColorReadonly) + "' : '" + (GalroZaRequire ? ColorTranslator.ToHtml(GalroZaBGColorRequire) : "white") + "' }");
                    }
                }
            }
            // base.OnLoad runs last, so Load event handlers already see the child validators and
            // extenders.
            base.OnLoad(e);
        }

        protected override void CreateChildControls()
        {
            StyleSchema = Support.Support.getGalroZaStyle(this);
            // myType maps Date to "ddj" and Time to "ttj". Both "dtj" and the read-only result ""
            // fall to the default and register the date-time script.
            switch (myType())
            {
                case "ddj":
                    StyleSchema.registerDDJ = true;
                    break;
                case "ttj":
                    StyleSchema.registerTTJ = true;
                    break;
                default:
                    StyleSchema.registerDTJ = true;
                    break;
            }
            // Button scripts are registered for every mask type, read-only controls included.
            StyleSchema.registerButtonScripts = true;
            base.CreateChildControls();
        }

        void cv_ServerValidate(object source, ServerValidateEventArgs args)
        {
            args.IsValid = false;
        }

        private string myType()
        {
            // Later checks override earlier ones, so read-only wins over any mask type and returns
            // "". Render puts that result at the front of the class list, so a read-only control
            // gets class " txt".
            String result = "dtj";
            if (GalroZaMaskType == eMaskType.Time)
            {
                result = "ttj";
            }
            if (GalroZaMaskType == eMaskType.Date)
            {
                result = "ddj";
            }
            if (GalroZaReadOnly)
            {
                result = "";
            }
            return result;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The wrapper table, row and cell open only for a visible, editable control that has
            // at least one validator or the watermark. The closing block below tests the same
            // condition, so the tags stay balanced.
            if (GalroZaVisible && !GalroZaReadOnly)
            {
                if (rv != null || rf != null || cv != null || we != null)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                }
            }
            // This inner table always wraps the input. Its cell is 4 pixels wider than Width, and
            // the input is then narrowed by 18; for example, Width 120 gives a 124px cell and a
            // 102px input.
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, new Unit(this.Width.Value + 4).ToString());
            writer.AddAttribute("class", "dtjcontrol");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Attributes added to the writer wait for the next begin tag, which is the input
            // written by base.Render. So this style and the class below go on the input, not on
            // the cell.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());
            if (Configure.JQUERY_TIP)
            {
                // With JQUERY_TIP on, a non-empty ToolTip adds the "tips" class. GalroZaClassName,
                // if set, is appended after a space.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, myType() + " txt" + (this.ToolTip != "" ? " tips" : "") + (!String.IsNullOrEmpty(GalroZaClassName) ? " " + GalroZaClassName : ""));
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, myType() + " txt" + (!String.IsNullOrEmpty(GalroZaClassName) ? " " + GalroZaClassName : ""));
            }
            // Widths of 18 or less are left as they are. The BrameroAJAX margin below is computed
            // from this reduced Width.
            if (this.Width.Value > 18)
            {
                this.Width = new Unit(this.Width.Value - 18);
            }

            if (!String.IsNullOrEmpty(GalroZaType))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, GalroZaType);
            }

            base.Render(writer);
            // These three end tags close the inner cell, row and table around the input.
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            if (GalroZaVisible && !GalroZaReadOnly)
            {
                if (rv != null || rf != null || cv != null || we != null)
                {
                    // In the non-Bramero modes, validators go in a second cell beside the input.
                    // In the Bramero modes, they stay in the same cell.
                    if (Configure.ValidatorType != Configure.eValidatortype.Bramero && Configure.ValidatorType != Configure.eValidatortype.BrameroAJAX)
                    {
                        writer.RenderEndTag();
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    }
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "display: hidden;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorTop");
                    }
                    if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        // The margin uses the already reduced Width; for example, an original
                        // Width of 120 becomes 102, which gives "margin-left:105px;".
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, ("margin-left:" + (this.Width.Value + 3).ToString() + "px;"));
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorLeft");
                    }
                    // The Bramero modes add an inner div, which is closed before the outer div.
                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero || Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    }
                    // Each validator is rendered and then followed by its callout, if AJAX mode
                    // made one. In BrameroAJAX mode each validator is forced to show as a padded
                    // block.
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
                    if (we != null)
                    {
                        we.RenderControl(writer);
                    }
                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero || Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        writer.RenderEndTag();
                    }

                    // These four end tags close the outer div, the open cell (the second cell in
                    // the non-Bramero modes), the row and the wrapper table.
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
            }
        }

        /// <summary>
        /// The setter writes "" for null or DBNull, and otherwise the parsed date in GalroZaFormat. The
        /// getter returns null for empty or unparseable text. Because MinValue is the failure
        /// marker, a genuine 0001-01-01 also reads back as null.
        /// </summary>
        public object GalroZaValue
        {
            set
            {
                // A non-null value goes through GetValue, so anything whose string form fails to
                // parse is written as MinValue formatted with GalroZaFormat.
                Text = (value == null || value == DBNull.Value) ? "" : GetValue(value).ToString(GalroZaFormat);
            }
            get
            {
                if (Text != "")
                {
                    System.DateTime d = System.DateTime.MinValue;
                    // GetValue runs on the same text once for the comparison and once for the
                    // result. For example, Text "abc" parses to MinValue and so reads back as
                    // null.
                    if (d != GetValue(Text))
                    {
                        return GetValue(Text);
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
        }

        public GalroZaControlTextAlign GalroZaAlign
        {
            set { ViewState["Align"] = value; }
            get
            {
                object result = ViewState["Align"];
                if (result != null)
                {
                    return (GalroZaControlTextAlign)result;
                }
                return GalroZaControlTextAlign.Left;
            }
        }

        /// <summary>
        /// In this class a non-empty query serves only as the switch that makes OnLoad create the
        /// custom validator.
        /// </summary>
        public String GalroZaCallbackQuery
        {
            set { ViewState["CallbackQuery"] = value; }
            get
            {
                string result = (string)ViewState["CallbackQuery"];
                if (result != null)
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// Used as the custom validator's error message; empty by default.
        /// </summary>
        public String GalroZaCallbackMessage
        {
            set { ViewState["CallbackMessage"] = value; }
            get
            {
                string result = (string)ViewState["CallbackMessage"];
                if (result != null)
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// Unset colours are Color.Empty. getStyle and the data-bind in OnLoad convert them with
        /// ColorTranslator.ToHtml.
        /// </summary>
        public Color GalroZaBGColorRequire
        {
            get
            {
                object result = ViewState["BGColorRequire"];
                if (result != null)
                {
                    return (Color)result;
                }
                return Color.Empty;
            }
            set { ViewState["BGColorRequire"] = value; }
        }

        public Color GalroZaBGColorReadonly
        {
            get
            {
                object result = ViewState["BGColorReadonly"];
                if (result != null)
                {
                    return (Color)result;
                }
                return Color.Empty;
            }
            set { ViewState["BGColorReadonly"] = value; }
        }

        /// <summary>
        /// Read-only suppresses the validators, the watermark, the data-bind and the wrapper table.
        /// It also switches the background to the read-only colour and the class prefix to "".
        /// </summary>
        public bool GalroZaReadOnly
        {
            get
            {
                object result = ViewState["ReadOnly"];
                if (result != null)
                {
                    return (bool)result;
                }
                return false;
            }
            set { ViewState["ReadOnly"] = value; }
        }

        /// <summary>
        /// Makes OnLoad create the required validator, and selects the required background colour
        /// when the control is not read-only.
        /// </summary>
        public bool GalroZaRequire
        {
            get
            {
                object result = ViewState["Require"];
                if (result != null)
                {
                    return (bool)result;
                }
                return false;
            }
            set { ViewState["Require"] = value; }
        }

        public int GalroZaMaxLength
        {
            get
            {
                object result = ViewState["MaxLength"];
                if (result != null)
                {
                    return (int)result;
                }
                return 0;
            }
            set { ViewState["MaxLength"] = value; }
        }

        public GalroZaControlTextCase GalroZaFontCase
        {
            set { ViewState["FontCase"] = value; }
            get
            {
                object result = ViewState["FontCase"];
                if (result != null)
                {
                    return (GalroZaControlTextCase)result;
                }
                return GalroZaControlTextCase.None;
            }
        }

        /// <summary>
        /// A regular expression. A non-empty value makes OnLoad create the regular-expression
        /// validator with this pattern and GalroZaValidateMsg.
        /// </summary>
        public String GalroZaValidateReq
        {
            set { ViewState["ValidateReq"] = value; }
            get
            {
                string result = (string)ViewState["ValidateReq"];
                if (result != null)
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// The regular-expression validator's error message, with a built-in default when none is
        /// set.
        /// </summary>
        public String GalroZaValidateMsg
        {
            set { ViewState["ValidateMsg"] = value; }
            get
            {
                string result = (string)ViewState["ValidateMsg"];
                if (result != null)
                {
                    return result;
                }
                return "Błędny format (YYYY-MM-DD)";
            }
        }

        /// <summary>
        /// The required validator's error text; empty by default.
        /// </summary>
        public String GalroZaRequireMsg
        {
            set { ViewState["RequireMsg"] = value; }
            get
            {
                string result = (string)ViewState["RequireMsg"];
                if (result != null)
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// These pass-through properties map onto the TextBox's own ToolTip, Width, Height and
        /// Visible, so they share the base class storage.
        /// </summary>
        public String GalroZaTooltip
        {
            set { ToolTip = value; }
            get { return ToolTip; }
        }

        public Unit GalroZaWidth
        {
            set { Width = value; }
            get { return Width; }
        }

        public Unit GalroZaHeight
        {
            set { Height = value; }
            get { return Height; }
        }

        /// <summary>
        /// Render tests this together with read-only before writing the wrapper table.
        /// </summary>
        public bool GalroZaVisible
        {
            set { Visible = value; }
            get { return Visible; }
        }

        public event EventHandler BindParams;

        /// <summary>
        /// Raises BindParams with this control as sender when there are subscribers; with none,
        /// nothing happens.
        /// </summary>
        public void onBindParams()
        {
            if (BindParams != null)
            {
                BindParams(this, new EventArgs());
            }
        }

        public SqlParameter[] GalroZaBindedParams
        {
            set { ViewState["BindedParams"] = value; }
            get
            {
                // Reading the property while it is unset stores an empty array in view state
                // first, so the getter does not return null.
                if (ViewState["BindedParams"] == null)
                {
                    GalroZaBindedParams = new SqlParameter[0];
                }
                return (SqlParameter[])ViewState["BindedParams"];
            }
        }

        /// <summary>
        /// Copied as an attribute onto the required and regular-expression validators.
        /// </summary>
        public String GalroZaCaptionCtrlID
        {
            set { ViewState["CaptionCtrlID"] = value; }
            get
            {
                string result = (string)ViewState["CaptionCtrlID"];
                if (result != null)
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// Lower-cased on every read, and copied onto the validators as an attribute like the
        /// caption ID.
        /// </summary>
        public String GalroZaZoneID
        {
            set { ViewState["ZoneID"] = value; }
            get
            {
                string result = (string)ViewState["ZoneID"];
                if (result != null)
                {
                    return result.ToLower();
                }
                return "";
            }
        }

        public String GalroZaAutopostbackJS
        {
            set { ViewState["AutopostbackJS"] = value; }
            get
            {
                string result = (string)ViewState["AutopostbackJS"];
                if (result != null)
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// This and the autocomplete members below ignore assigned values and return fixed ones:
        /// false, "" or 0.
        /// </summary>
        public bool GalroZaACEnable
        {
            set
            { }
            get
            {
                return false;
            }
        }

        public String GalroZaACServicePath
        {
            set
            { }
            get
            {
                return "";
            }
        }

        public String GalroZaACServiceMethod
        {
            set
            { }
            get
            {
                return "";
            }
        }

        public int GalroZaACMinPrefixLength
        {
            set
            { }
            get
            {
                return 0;
            }
        }

        public String GalroZaACContextKey
        {
            set
            { }
            get
            {
                return "";
            }
        }

        public int GalroZaACCompletionSetCount
        {
            set
            { }
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Group name shared by all three validators; empty means the page's default validation
        /// group.
        /// </summary>
        public String GalroZaValidateGroup
        {
            set { ViewState["ValidateGroup"] = value; }
            get
            {
                string result = (string)ViewState["ValidateGroup"];
                if (result != null)
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// Raw CSS that getStyle appends at the end of the generated inline style.
        /// </summary>
        public String GalroZaStyle
        {
            set { ViewState["GalroZaStyle"] = value; }
            get
            {
                string result = (string)ViewState["GalroZaStyle"];
                if (result != null)
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// A non-empty value makes OnLoad add the watermark extender with this text.
        /// </summary>
        public String GalroZaWaterText
        {
            set { ViewState["GalroZaWaterText"] = value; }
            get
            {
                string result = (string)ViewState["GalroZaWaterText"];
                if (result != null)
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// An extra CSS class that Render appends to the input's class list.
        /// </summary>
        public String GalroZaClassName
        {
            set { ViewState["GalroZaClassName"] = value; }
            get
            {
                string result = (string)ViewState["GalroZaClassName"];
                if (result != null)
                {
                    return result;
                }
                return "";
            }
        }

        /// <summary>
        /// When non-empty, written as the input's type attribute just before the TextBox renders.
        /// </summary>
        public String GalroZaType
        {
            get
            {
                string result = (string)ViewState["GalroZaType"];
                if (result != null)
                {
                    return result;
                }
                return "";
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }

        /// <summary>
        /// OnLoad reads three states: null for no binding, or true or false for the two grid
        /// multiselect bindings.
        /// </summary>
        public bool? GalroZaGridMultiselectActive
        {
            get { return (bool?)ViewState["GridMultiselectActive"]; }
            set { ViewState["GridMultiselectActive"] = value; }
        }
    }
}
