/*
 * A date entry box for ASP.NET Web Forms pages, built on TextBox. It adds an AJAX Control Toolkit
 * calendar popup opened from an image button, and optional required, pattern and custom validators
 * with callouts, plus a watermark. Settings are view-state properties with coded defaults. OnInit
 * fetches a shared style object, OnLoad builds the child controls from the current property
 * values, and Render writes nested tables holding the input, the button or a static icon, and a
 * validator block. Configure.ValidatorType decides how each validator displays and where its
 * output sits in that markup.
 */
namespace Bramero.Base.Controls
{
    using Bramero.Base.Configuration;
    using Bramero.Base.Controls.Support;
    using AjaxControlToolkit;
    using System;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Linq;

    [DefaultProperty("Text"), ToolboxData("<{0}:GalroZaDateEdit runat=server></{0}:GalroZaDateEdit>"), ToolboxBitmap(typeof(GalroZaDateEdit), @"Resource.GalroZaDateEdit.bmp"), ValidationProperty("Text")]
    public class GalroZaDateEdit : TextBox, IARxControl, IARxKOBindableControl
    {
        /// <summary>
        /// Every child-control field below is assigned in OnLoad. Except ib, each stays null unless
        /// its condition there is met, and Render uses those null checks to decide what to write.
        /// </summary>
        private ImageButton ib;
        private CalendarExtender ce;
        /// <summary>
        /// Filled in OnInit from Support.getGalroZaStyle; registerDTX is the only member set on it
        /// in this class.
        /// </summary>
        private GalroZaStyle StyleSchema;
        private RequiredFieldValidator rf;
        private RegularExpressionValidator rv;
        private CustomValidator cv;
        private ValidatorCalloutExtender crf;
        private ValidatorCalloutExtender crv;
        private ValidatorCalloutExtender ccv;
        private TextBoxWatermarkExtender we;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Runs after base.OnInit on every Init, so the style object is looked up again and
            // registerDTX is switched on each request.
            this.StyleSchema = Support.Support.getGalroZaStyle(this);
            this.StyleSchema.registerDTX = true;
        }

        /// <summary>
        /// Parses value.ToString() with the current culture's rules. On failure TryParse leaves tmp
        /// at DateTime.MinValue, so a bad string returns MinValue instead of throwing. A null value
        /// throws on ToString before any parsing.
        /// </summary>
        public DateTime GetValue(object value)
        {
            DateTime tmp;
            DateTime.TryParse(value.ToString(), out tmp);
            return tmp;
        }

        /// <summary>
        /// Each GalroZa property backed by ViewState keeps its value under the key shown, so it
        /// survives postbacks, and returns the coded default when nothing is stored. Keys such as
        /// "Format" differ from the property names, so renaming a key drops values stored on
        /// earlier requests.
        /// </summary>
        public string GalroZaType
        {
            get
            {
                object obj = this.ViewState["GalroZaType"];
                if (obj != null) return (string)obj;
                return "";
            }
            set { ViewState["GalroZaType"] = value; }
        }
        /// <summary>
        /// Used both as the calendar popup's output format in OnLoad and by the GalroZaValue
        /// setter, so text written by either one has the same shape. The default is a four-digit
        /// year, month and day separated by hyphens.
        /// </summary>
        public string GalroZaFormat
        {
            get
            {
                object obj = this.ViewState["Format"];
                if (obj != null) return (string)obj;
                return "yyyy-MM-dd";
            }
            set { ViewState["Format"] = value; }
        }
        /// <summary>
        /// Defaults to Date when unset; GalroZaMask is the only reader in this class.
        /// </summary>
        public eMaskType GalroZaMaskType
        {
            get
            {
                if (this.ViewState["MaskType"] == null)
                    return eMaskType.Date;
                else
                    return (eMaskType)this.ViewState["MaskType"];
            }
            set { this.ViewState["MaskType"] = value; }
        }
        /// <summary>
        /// A stored mask wins. Otherwise the mask comes from GalroZaMaskType: Date and Time each
        /// map to a fixed pattern, and any other type gives an empty string. The derived mask is
        /// not stored, so a later change of GalroZaMaskType changes it.
        /// </summary>
        public string GalroZaMask
        {
            get
            {
                string msk = "";
                if (this.ViewState["Mask"] == null)
                {
                    switch (this.GalroZaMaskType)
                    {
                        case eMaskType.Date:
                            msk = "9999-19-39";
                            break;
                        case eMaskType.Time:
                            msk = "29:59:59";
                            break;
                    }
                    return msk;
                }
                else
                    return this.ViewState["Mask"].ToString();
            }
            set { this.ViewState["Mask"] = value; }
        }
        /// <summary>
        /// Builds the inline CSS for the input. The read-only colour takes precedence over the
        /// required colour. GalroZaStyle is appended last, so its declarations override the ones built
        /// here.
        /// </summary>
        private string getStyle()
        {
            // Example: Upper case, Right alignment and GalroZaRequire with a red required colour
            // give "text-transform: uppercase;text-align: right;background-color: Red;", followed
            // by whatever GalroZaStyle holds.
            StringBuilder sb = new StringBuilder();
            if (this.GalroZaFontCase != GalroZaControlTextCase.None)
            {
                if (this.GalroZaFontCase == GalroZaControlTextCase.Upper) sb.Append("text-transform: uppercase;");
                else if (this.GalroZaFontCase == GalroZaControlTextCase.Lower) sb.Append("text-transform: lowercase;");
                else sb.Append("text-transform: capitalize;");
            }
            // GalroZaAlign defaults to Left, so "text-align: left;" is written unless another
            // value is set. A value outside the three handled ones adds no alignment at all.
            if (this.GalroZaAlign == GalroZaControlTextAlign.Center)
            {
                sb.Append("text-align: center;");
            }
            if (this.GalroZaAlign == GalroZaControlTextAlign.Right)
            {
                sb.Append("text-align: right;");
            }
            if (this.GalroZaAlign == GalroZaControlTextAlign.Left)
            {
                sb.Append("text-align: left;");
            }
            if (this.GalroZaReadOnly)
            {
                sb.Append("background-color: ").Append(ColorTranslator.ToHtml(this.GalroZaBGColorReadonly)).Append(";");
            
            }
            else if (this.GalroZaRequire)
            {
                sb.Append("background-color: ").Append(ColorTranslator.ToHtml(this.GalroZaBGColorRequire)).Append(";");
            }
            sb.Append(this.GalroZaStyle);
            return sb.ToString();
        }
        /// <summary>
        /// Child controls are built on every request during Load, before postback events validate
        /// the page. They are not restored from view state, so their settings come from the
        /// current property values each time.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // This is called before any child is created below. The image button, calendar,
            // validators and watermark are then added to Controls on every request.
            EnsureChildControls();
            // The button is always created. Render needs it even when read-only, because the guard
            // around it only checks GalroZaReadOnly.
            this.ib = new ImageButton();
            // The calendar's PopupButtonID reads this ID back from ib.ID, so the two stay linked
            // if the suffix changes.
            this.ib.ID = this.ClientID + "_ib";
            this.ib.ImageUrl = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.Calendar.png");
            // An ImageButton would otherwise validate the page when clicked; here it only triggers
            // the popup.
            this.ib.CausesValidation = false;
            this.ib.Attributes.Add("style", "cursor:pointer;");
            this.Controls.Add(this.ib);

            // In read-only mode nothing else is built: no calendar, validators, watermark or grid
            // binding. Those fields stay null and Render skips them.
            if (!this.GalroZaReadOnly)
            {

                this.ce = new CalendarExtender();
                this.ce.ID = this.ClientID + "_ce";
                this.ce.CssClass = "ajax__calendar";
                // The calendar attaches to this text box by its server ID and opens from the image
                // button.
                this.ce.TargetControlID = this.ID;
                this.ce.PopupButtonID = this.ib.ID;
                // The client script is handed over only when it is set; otherwise the extender
                // keeps its own default.
                if (this.GalroZaAutopostbackJS != "") this.ce.OnClientDateSelectionChanged = this.GalroZaAutopostbackJS;
                this.ce.PopupPosition = GalroZaPopupPosition;
                this.ce.Format = this.GalroZaFormat;
                this.Controls.Add(ce);

                // GalroZaValidateReq has a non-empty default pattern, so this block runs and
                // builds the pattern validator unless that property is explicitly set to an empty
                // string.
                if (this.GalroZaRequire || this.GalroZaValidateReq != "" || this.GalroZaCallbackQuery != "")
                {
                    if (this.GalroZaRequire)
                    {
                        this.rf = new RequiredFieldValidator();
                        this.rf.ErrorMessage = this.GalroZaRequireMsg;
                        this.rf.ControlToValidate = this.ID;
                        this.rf.ValidationGroup = this.GalroZaValidateGroup;
                        this.rf.ID = this.ID + "_rf";
                        // These custom attributes carry the caption and zone IDs on the validator
                        // markup. GalroZaZoneID is always lower-cased.
                        this.rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), this.GalroZaCaptionCtrlID);
                        this.rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), this.GalroZaZoneID);
                        this.Controls.Add(rf);
                        // Only AJAX mode hides the validator's own text with Display None and adds
                        // a callout extender pointing at it. Dynamic, Bramero and BrameroAJAX all
                        // display dynamically here and differ only in Render. Static reserves
                        // space, and any other value leaves Display at its default. The rv and cv
                        // blocks below repeat these rules.
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.AJAX:
                                rf.Display = ValidatorDisplay.None;
                                this.crf = new ValidatorCalloutExtender();
                                this.crf.TargetControlID = rf.ID;
                                this.crf.ID = this.ID + "_crf";
                                this.crf.EnableViewState = false;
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
                    if (this.GalroZaValidateReq != "")
                    {
                        this.rv = new RegularExpressionValidator();
                        this.rv.ErrorMessage = this.GalroZaValidateMsg;
                        this.rv.ControlToValidate = this.ID;
                        this.rv.ValidationExpression = this.GalroZaValidateReq;
                        this.rv.ValidationGroup = this.GalroZaValidateGroup;
                        this.rv.ID = this.ID + "_rv";
                        this.rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), this.GalroZaCaptionCtrlID);
                        this.rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), this.GalroZaZoneID);
                        // Same mode switch as for the required validator, with the callout taking
                        // the _crv suffix.
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.AJAX:
                                rv.Display = ValidatorDisplay.None;
                                this.crv = new ValidatorCalloutExtender();
                                this.crv.TargetControlID = rv.ID;
                                this.crv.ID = this.ID + "_crv";
                                this.crv.EnableViewState = false;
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
                        this.Controls.Add(rv);
                    }
                    // A non-empty callback query adds a server-side custom validator whose result
                    // is set in cv_ServerValidate. Unlike the other two validators, it gets no
                    // caption or zone attributes.
                    if (this.GalroZaCallbackQuery != "")
                    {
                        this.cv = new CustomValidator();
                        this.cv.ID = this.ID + "_cv";
                        this.cv.ControlToValidate = this.ID;
                        this.cv.ErrorMessage = this.GalroZaCallbackMessage;
                        this.cv.ValidationGroup = this.GalroZaValidateGroup;
                        this.cv.ServerValidate += new ServerValidateEventHandler(cv_ServerValidate);
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.AJAX:
                                cv.Display = ValidatorDisplay.None;
                                this.ccv = new ValidatorCalloutExtender();
                                this.ccv.ID = this.ID + "_ccv";
                                this.ccv.TargetControlID = cv.ID;
                                this.ccv.EnableViewState = false;
                                this.Controls.Add(ccv);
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
                        this.Controls.Add(cv);
                    }
                }
                // A watermark alone is enough to make Render wrap the control in the outer table
                // used for validators.
                if (this.GalroZaWaterText != "")
                {
                    this.we = new TextBoxWatermarkExtender();
                    this.we.ID = this.ID + "_we";
                    this.we.TargetControlID = this.ID;
                    this.we.WatermarkText = this.GalroZaWaterText;
                    this.we.WatermarkCssClass = "txtw";
                    this.Controls.Add(this.we);
                }

                // These data-bind attributes are rendered on the input along with TextBox's other
                // attributes, for Knockout-style binding on the client.
                // GridHasOnlyOneRowSelectedPropertyName is invoked with (), so it must name
                // something callable in the bound view model.
                if (this.GalroZaGridMultiselectActive != null)
                {
                    if (GalroZaGridMultiselectActive.Value == false)
                    {
                        // Disabled state reuses the read-only colour. Enabled state uses the
                        // required colour if GalroZaRequire is set, otherwise white.
                        this.Attributes.Add("data-bind", "enable: "
                            + Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + ", "
                            + "style: { backgroundColor: "
                            + Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? '"
                            + ColorTranslator.ToHtml(this.GalroZaBGColorReadonly) + "' : '"
                            + (this.GalroZaRequire ? ColorTranslator.ToHtml(this.GalroZaBGColorRequire) : "white") + "' }");
                        // The button is enabled only while exactly one row is selected. It then
                        // shows a pointer cursor and full opacity; otherwise it shows the default
                        // cursor and half opacity, with the filter entry giving the same opacities
                        // in alpha syntax.
                        this.ib.Attributes.Add("data-bind", "enable: " + Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + ", "
                            + "style: { cursor: " + Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == true ? 'pointer' : 'default', "
                            + "opacity: " + Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == true ? '1' : '0.5', "
                            + "filter: " + Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == true ? 'alpha(opacity=100)' : 'alpha(opacity=50)' }");
                    }
                    else
                    {
                        // The input stays enabled here. Its value is bound to null while the grid
                        // property returns false, and otherwise to the element's own current
                        // value.
                        this.Attributes.Add("data-bind", "value: " + Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName
                            + "() == false ? null : $element.value");
                    }
                }
            }
            // base.OnLoad runs last, so the page's Load handlers for this control see the child
            // controls already built.
            base.OnLoad(e);
        }
        /// <summary>
        /// This runs only if the calendar already exists at that point. It then replaces the
        /// "ajax__calendar" class set in OnLoad.
        /// </summary>
        protected override void CreateChildControls()
        {
            if (this.ce != null)
                this.ce.CssClass = "cal_Theme1";
            base.CreateChildControls();
        }
        private void cv_ServerValidate(object source, ServerValidateEventArgs args)
        {
            args.IsValid = false;
        }
        protected override void Render(HtmlTextWriter writer)
        {
            // The outer table is written only for a visible, editable control that has at least
            // one validator or a watermark. Its tags are closed at the very end of Render.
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
            // The inner one-row table holds the input in its first cell and the button or icon in
            // its second. The three RenderEndTag calls after the second cell close cell, row and
            // table in that order.
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingRight, "1px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // The style, class and type attributes queued on the writer here are consumed by the
            // next begin tag, which is the input that base.Render writes. No other tag may be
            // opened between these calls and base.Render.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());
            if (Configure.JQUERY_TIP)
            {
                // With tips on, a non-empty tooltip adds "tips". For example, a tooltip plus
                // GalroZaClassName "wide" gives class "txt tips wide"; with neither set, the class
                // is just "txt".
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (this.ToolTip != "" ? " tips" : "") + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            }
            // The input is narrowed by 18 before TextBox writes its width; for example, 120
            // becomes 102. Widths of 18 or less are left unchanged. The change is made on the
            // control's own Width, and the BrameroAJAX margin below reads the reduced value.
            if (this.Width.Value > 18) this.Width = new Unit(this.Width.Value - 18);
            // An empty GalroZaType keeps the input type that TextBox renders.
            if (!String.IsNullOrEmpty(this.GalroZaType))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, this.GalroZaType);
            }
            base.Render(writer);
            writer.RenderEndTag();
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, "1px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Read-only mode writes a plain image from the same embedded resource in place of the
            // clickable button. ce is null in that mode, so no popup is attached.
            if (this.GalroZaReadOnly)
            {
                writer.Write(@"<img alt="""" src=""" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.Calendar.png") + @""" />");
            }
            else
            {
                this.ib.RenderControl(writer);
            }
            // The calendar extender renders inside the button cell, after the button it is tied
            // to.
            if (this.ce != null)
                this.ce.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            if (GalroZaVisible && !GalroZaReadOnly)
            {
                if (rv != null || rf != null || cv != null || we != null)
                {
                    // In the Bramero modes the outer cell stays open, so the validator div sits in
                    // the same cell as the input. The other modes start a second cell for the
                    // validators.
                    if (Configure.ValidatorType != Configure.eValidatortype.Bramero && Configure.ValidatorType != Configure.eValidatortype.BrameroAJAX)
                    {
                        writer.RenderEndTag();
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    }
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "display: hidden;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, @"containerValidatorTop");
                    }
                    if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        // In BrameroAJAX the validator container is offset past the input. For
                        // example, a rendered width of 102 gives a left margin of 105px.
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, @"margin-left:" + (this.Width.Value + 3).ToString() + "px;");
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, @"containerValidatorLeft");
                    }
                    // The Bramero modes wrap the validators in an extra inner div, which is closed
                    // at the end of this block.
                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero || Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    // Each validator is followed directly by its callout, which exists only in
                    // AJAX mode. Validators render in the fixed order required, pattern, custom,
                    // then the watermark.
                    if (rf != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            // In BrameroAJAX each message is shown as a padded block inside the
                            // left-side container.
                            rf.Attributes.Add("Style", @"display: block; padding:4px;");
                        }
                        rf.RenderControl(writer);
                        if (crf != null)
                            crf.RenderControl(writer);
                    }
                    if (rv != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            rv.Attributes.Add("Style", @"display: block; padding:4px;");
                        }
                        rv.RenderControl(writer);
                        if (crv != null)
                            crv.RenderControl(writer);
                    }
                    if (cv != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            cv.Attributes.Add("Style", @"display: block; padding:4px;");
                        }
                        cv.RenderControl(writer);
                        if (ccv != null)
                            ccv.RenderControl(writer);
                    }
                    if (this.we != null)
                    {
                        this.we.RenderControl(writer);
                    }
                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero || Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        writer.RenderEndTag();
                    // These four calls close, in order, the validator div, the current cell (the
                    // second cell in non-Bramero modes), the row and the outer table opened at the
                    // top of Render.
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
            }
        }

        /// <summary>
        /// Defaults to BottomLeft; OnLoad copies it onto the calendar each time the calendar is
        /// built.
        /// </summary>
        public CalendarPosition GalroZaPopupPosition
        {
            get
            {
                object obj = this.ViewState["PopupPosition"];
                if (obj != null) return (CalendarPosition)obj;
                return CalendarPosition.BottomLeft;
            }
            set { this.ViewState["PopupPosition"] = value; }
        }
        /// <summary>
        /// Returns null for empty text and for text that does not parse, since a parse failure
        /// yields DateTime.MinValue. A stored DateTime.MinValue also reads as null. The setter
        /// writes the date using GalroZaFormat; null or DBNull sets the text to empty.
        /// </summary>
        public object GalroZaValue
        {
            get
            {
                if (Text == "")
                    return null;
                if (DateTime.MinValue.Equals(GetValue(Text)))
                    return null;
                return GetValue(Text);

            }
            // Any other value goes through GetValue, so a DateTime or a parseable string is
            // rewritten in GalroZaFormat. An unparseable value is written as DateTime.MinValue,
            // which gives 0001-01-01 with the default format, and the getter reads that back as
            // null.
            set { Text = (value == null || value == System.DBNull.Value) ? "" : GetValue(value).ToString(this.GalroZaFormat); }

        }
        public GalroZaControlTextAlign GalroZaAlign
        {
            get
            {
                object obj = this.ViewState["Align"];
                if (obj != null) return (GalroZaControlTextAlign)obj;
                return GalroZaControlTextAlign.Left;
            }
            set { this.ViewState["Align"] = value; }
        }
        /// <summary>
        /// A non-empty value makes OnLoad add the custom validator; GalroZaCallbackMessage supplies
        /// its error text.
        /// </summary>
        public string GalroZaCallbackQuery
        {
            get
            {
                object obj = this.ViewState["CallbackQuery"];
                if (obj != null) return (string)obj;
                return "";
            }
            set { ViewState["CallbackQuery"] = value; }
        }

        public string GalroZaCallbackMessage
        {
            get
            {
                object obj = this.ViewState["CallbackMessage"];
                if (obj != null) return (string)obj;
                return "";
            }
            set { ViewState["CallbackMessage"] = value; }
        }

        /// <summary>
        /// Both colours default to Color.Empty. The read-only colour beats the required one in
        /// getStyle, and the grid binding uses the required colour only for the enabled state.
        /// </summary>
        public Color GalroZaBGColorRequire
        {
            get
            {
                object obj = this.ViewState["BGColorRequire"];
                if (obj != null) return (Color)obj;
                return Color.Empty;
            }
            set { this.ViewState["BGColorRequire"] = value; }
        }
        public Color GalroZaBGColorReadonly
        {
            get
            {
                object obj = this.ViewState["BGColorReadonly"];
                if (obj != null) return (Color)obj;
                return Color.Empty;
            }
            set { this.ViewState["BGColorReadonly"] = value; }
        }

        /// <summary>
        /// Read-only turns off the calendar, validators, watermark and grid bindings in OnLoad, and
        /// swaps the button for a static icon in Render.
        /// </summary>
        public bool GalroZaReadOnly
        {
            get
            {
                object obj = this.ViewState["ReadOnly"];
                if (obj != null) return (bool)obj;
                return false;
            }
            set { this.ViewState["ReadOnly"] = value; }
        }

        /// <summary>
        /// Adds the required validator when the control is not read-only, and the required
        /// background colour in getStyle.
        /// </summary>
        public bool GalroZaRequire
        {
            get
            {
                object obj = this.ViewState["Require"];
                if (obj != null) return (bool)obj;
                return false;
            }
            set { this.ViewState["Require"] = value; }
        }

        public int GalroZaMaxLength
        {
            get
            {
                object obj = this.ViewState["MaxLength"];
                if (obj != null) return (int)obj;
                return 0;
            }
            set { this.ViewState["MaxLength"] = value; }
        }
        public GalroZaControlTextCase GalroZaFontCase
        {
            get
            {
                object obj = this.ViewState["FontCase"];
                if (obj != null) return (GalroZaControlTextCase)obj;
                return GalroZaControlTextCase.None;
            }
            set { this.ViewState["FontCase"] = value; }

        }
        /// <summary>
        /// The default pattern takes a four-digit year and a two-digit month and day, separated by
        /// hyphens. Days run 01-31 for months with 31 days, up to 30 for 04, 06, 09 and 11, and
        /// 01-29 for February in every year.
        /// </summary>
        public string GalroZaValidateReq
        {
            get
            {
                object obj = this.ViewState["ValidateReq"];
                if (obj != null) return (string)obj;
                return @"^[0-9]{4}-(((0[13578]|(10|12))-(0[1-9]|[1-2][0-9]|3[0-1]))|(02-(0[1-9]|[1-2][0-9]))|((0[469]|11)-(0[1-9]|[1-2][0-9]|30)))$";
            }
            set { ViewState["ValidateReq"] = value; }
        }
        public string GalroZaValidateMsg
        {
            get
            {
                object obj = this.ViewState["ValidateMsg"];
                if (obj != null) return (string)obj;
                return "Błędny format (YYYY-MM-DD)";
            }
            set { ViewState["ValidateMsg"] = value; }
        }

        /// <summary>
        /// Empty by default, so the required validator carries no error text unless this is set.
        /// </summary>
        public string GalroZaRequireMsg
        {
            get
            {
                object obj = this.ViewState["RequireMsg"];
                if (obj != null) return (string)obj;
                return "";
            }
            set { ViewState["RequireMsg"] = value; }
        }

        /// <summary>
        /// These four pass straight through to TextBox's own ToolTip, Width, Height and Visible,
        /// and keep no view-state key of their own.
        /// </summary>
        public string GalroZaTooltip
        {
            get { return this.ToolTip; }
            set { this.ToolTip = value; }
        }
        public Unit GalroZaWidth
        {
            get { return this.Width; }
            set { this.Width = value; }
        }
        public Unit GalroZaHeight
        {
            get { return this.Height; }
            set { this.Height = value; }
        }
        public bool GalroZaVisible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        public event EventHandler BindParams;
        /// <summary>
        /// Raises BindParams with this control as sender and empty arguments; with no subscribers
        /// it does nothing.
        /// </summary>
        public void onBindParams()
        {
            if (BindParams != null)
                BindParams(this, new EventArgs());
        }
        public SqlParameter[] GalroZaBindedParams
        {
            get
            {
                // On first read an empty array is stored in view state. Later reads return that
                // same stored array until the setter replaces it.
                if (this.ViewState["BindedParams"] == null)
                    this.GalroZaBindedParams = new SqlParameter[] { };
                return (SqlParameter[])this.ViewState["BindedParams"];
            }
            set { this.ViewState["BindedParams"] = value; }
        }
        public string GalroZaCaptionCtrlID
        {
            get
            {
                object obj = this.ViewState["CaptionCtrlID"];
                if (obj != null) return (string)obj;
                return "";
            }
            set { this.ViewState["CaptionCtrlID"] = value; }
        }

        /// <summary>
        /// The stored value keeps its case; every read lower-cases it, and that lower-cased form
        /// goes into the validator attributes.
        /// </summary>
        public string GalroZaZoneID
        {
            get
            {
                object obj = this.ViewState["ZoneID"];
                if (obj != null) return ((string)obj).ToLower();
                return "";
            }
            set { this.ViewState["ZoneID"] = value; }
        }
        /// <summary>
        /// Client-side handler given to the calendar's date-selection event. When empty, none is
        /// assigned.
        /// </summary>
        public string GalroZaAutopostbackJS
        {
            get
            {
                object obj = this.ViewState["AutopostbackJS"];
                if (obj != null) return (string)obj;
                return "";
            }
            set { this.ViewState["AutopostbackJS"] = value; }
        }
        /// <summary>
        /// The autocomplete members from here on return fixed values and ignore any assignment.
        /// </summary>
        public bool GalroZaACEnable
        {
            get
            {
                return false;
            }
            set { }
        }

        public string GalroZaACServicePath
        {
            get { return ""; }
            set { }
        }

        public string GalroZaACServiceMethod
        {
            get { return ""; }
            set { }
        }

        public int GalroZaACMinPrefixLength
        {
            get { return 0; }
            set { }
        }

        public string GalroZaACContextKey
        {
            get { return ""; }
            set { }
        }
        public int GalroZaACCompletionSetCount
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Shared by all three validators, so they all belong to the same validation group.
        /// </summary>
        public string GalroZaValidateGroup
        {
            get
            {
                object obj = this.ViewState["ValidateGroup"];
                if (obj != null) return (string)obj;
                return "";
            }
            set { ViewState["ValidateGroup"] = value; }
        }

        public string GalroZaStyle
        {
            get
            {
                object obj = this.ViewState["GalroZaStyle"];
                if (obj != null) return (string)obj;
                return "";
            }
            set { ViewState["GalroZaStyle"] = value; }
        }
        public string GalroZaWaterText
        {
            get
            {
                object obj = this.ViewState["GalroZaWaterText"];
                if (obj != null) return (string)obj;
                return "";
            }
            set { ViewState["GalroZaWaterText"] = value; }
        }

        /// <summary>
        /// Added after "txt" and after "tips" when that is present, in the input's class attribute.
        /// </summary>
        public string GalroZaClassName
        {
            get
            {
                object obj = this.ViewState["GalroZaClassName"];
                if (obj != null) return (string)obj;
                return "";
            }
            set { ViewState["GalroZaClassName"] = value; }
        }

        /// <summary>
        /// Null means no grid binding. False and true select the two binding modes used in
        /// OnLoad.
        /// </summary>
        public bool? GalroZaGridMultiselectActive
        {
            // A missing key casts to null, which gives the no-binding state.
            get { return (bool?)this.ViewState["GridMultiselectActive"]; }
            set { this.ViewState["GridMultiselectActive"] = value; }
        }
    }
}
