/*
 * Renders a single-line text box followed by a calendar icon, with an AJAX Control Toolkit popup
 * panel attached to the box. When the control is editable it can also carry required,
 * regular-expression and custom validators plus a watermark. Nearly every setting is a
 * ViewState-backed property with a default. CreateChildControls must run before OnLoad, because
 * OnLoad builds the popup extender from the panel's ID; OnLoad then creates the validators and
 * extenders that Render later draws. Render puts the box and icon in a table and, when any
 * validator or watermark exists, wraps that table in an outer table that also holds them, laid out
 * according to Configure.ValidatorType.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
using System.ComponentModel;
using System.Web.UI.Design;
using System.Drawing.Design;
using System.Security.Cryptography;

using AjaxControlToolkit;

using Bramero.Base.Controls.Support;
using Bramero.Base.Configuration;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// Because of ValidationProperty, validators pointed at this control read its Text property,
    /// including the ones it creates for itself.
    /// </summary>
    [ToolboxData("<{0}:GalroZaDropDownMulti runat=server></{0}:GalroZaDropDownMulti>")]
    [DefaultProperty("Text")]
    [ValidationProperty("Text")]
    public class GalroZaDropDownMulti : TextBox, IARxControl
    {
        #region - BIND VALUES

        /// <summary>
        /// Null becomes "" and anything else becomes its ToString(), e.g. 42 gives "42";
        /// GalroZaValue uses this in both its getter and its setter.
        /// </summary>
        public String GetValue(Object value)
        {
            return (value == null ? "" : value).ToString();
        }

        #endregion

        #region - CHILD CONTROLS

        /// <summary>
        /// The calendar button's ID is built from ClientID, while every other child built here
        /// takes this.ID plus a suffix.
        /// </summary>
        private ImageButton ib;
        private CheckBoxList list;
        /// <summary>
        /// Created in CreateChildControls and used as the popup target of pce.
        /// </summary>
        private Panel pnl;
        /// <summary>
        /// Stays null in read-only mode, and Render uses that null to skip drawing both the panel
        /// and the extender.
        /// </summary>
        private PopupControlExtender pce;
        /// <summary>
        /// Set during Init from Support.getGalroZaStyle.
        /// </summary>
        private GalroZaStyle StyleSchema;
        /// <summary>
        /// The validators stay null unless OnLoad creates them, and Render checks each one for null
        /// before drawing it.
        /// </summary>
        private RequiredFieldValidator rf = null;
        private RegularExpressionValidator rv = null;
        private CustomValidator cv = null;
        /// <summary>
        /// The callout extenders are created only in the AJAX validator mode and stay null in every
        /// other mode.
        /// </summary>
        private ValidatorCalloutExtender crf = null;
        private ValidatorCalloutExtender crv = null;
        private ValidatorCalloutExtender ccv = null;
        /// <summary>
        /// Created only for an editable control with a non-empty GalroZaWaterText.
        /// </summary>
        private TextBoxWatermarkExtender we = null;

        #endregion

        #region - INIT

        /// <summary>
        /// Base Init runs first, then the style schema for this control is read.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.StyleSchema = Support.Support.getGalroZaStyle(this);
        }

        /// <summary>
        /// Empty by default; a non-empty value is written as the input's type attribute in Render.
        /// </summary>
        public string GalroZaType
        {
            get
            {
                String _ret = (String)ViewState["GalroZaType"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "";
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }

        /// <summary>
        /// Format is YYYY-MM-DD
        /// </summary>
        public string GalroZaFormat
        {
            // Falls back to yyyy-MM-dd when ViewState holds nothing under Format.
            get
            {
                String _ret = (String)ViewState["Format"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "yyyy-MM-dd";
            }
            set
            {
                ViewState["Format"] = value;
            }
        }

        /// <summary>
        /// Return style 
        /// </summary>
        private string getStyle()
        {
            // Builds inline CSS in a fixed order: text-transform, text-align, a background colour,
            // then GalroZaStyle. For example, Upper case, Center alignment, Require true and
            // BGColorRequire = Color.FromArgb(255, 255, 204) give "text-transform:
            // uppercase;text-align: center;background-color: #FFFFCC;".
            StringBuilder sb = new StringBuilder();

            // None adds no text-transform, and any case other than Upper or Lower, such as Title,
            // falls through to capitalize.
            if (GalroZaFontCase != GalroZaControlTextCase.None)
            {
                if (GalroZaFontCase == GalroZaControlTextCase.Upper)
                {
                    sb.Append("text-transform: uppercase;");
                }

                else if (GalroZaFontCase == GalroZaControlTextCase.Lower)
                {
                    sb.Append("text-transform: lowercase;");
                }

                else sb.Append("text-transform: capitalize;");
            }


            if (GalroZaAlign == GalroZaControlTextAlign.Center)
            {
                sb.Append("text-align: center;");
            }

            if (GalroZaAlign == GalroZaControlTextAlign.Right)
            {
                sb.Append("text-align: right;");
            }

            // Left is also the getter default, so an unset alignment still emits text-align: left.
            if (GalroZaAlign == GalroZaControlTextAlign.Left)
            {
                sb.Append("text-align: left;");
            }

            // The read-only background colour takes precedence over the required colour. GalroZaStyle
            // is appended last, so its declarations win over the generated ones.
            if (GalroZaReadOnly)
            {
                // ColorTranslator.ToHtml gives a name for named colours and #RRGGBB otherwise; the
                // default Color.Empty produces an empty value after the colon.
                sb.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append(";");
            }

            else if (GalroZaRequire)
            {
                sb.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append(";");
            }

            sb.Append(GalroZaStyle);

            return sb.ToString();
        }

        #endregion

        #region - CALENDAR RENDER ENGINE

        /// <summary>
        /// Child controls are rebuilt on every Load, after EnsureChildControls has created the
        /// popup panel, so postback events validate against them. pnl must already exist here
        /// because the popup extender reads pnl.ID.
        /// Validators and extenders are only created when the control is editable, so Render finds
        /// them null in read-only mode.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // EnsureChildControls does nothing if the children already exist, so pnl is created at
            // most once per request.
            EnsureChildControls();
            // The button is created even in read-only mode, but Render draws it only when the
            // control is editable. CausesValidation false keeps a click on it from running page
            // validation.
            ib = new ImageButton();
            ib.ID = this.ClientID + "_ib";
            // The icon is a web resource embedded in the assembly, resolved through
            // this.GetType().
            ib.ImageUrl = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.Calendar.png");
            ib.CausesValidation = false;
            ib.Attributes.Add("style", "cursor:pointer;");
            Controls.Add(ib);


            if (!GalroZaReadOnly)
            {
                // The popup opens from the text box, because TargetControlID is this control's ID,
                // and it shows pnl.
                pce = new PopupControlExtender();
                pce.ID = this.ID + "_pce";
                pce.TargetControlID = this.ID;
                pce.PopupControlID = pnl.ID;
                Controls.Add(pce);


                // The outer test only decides whether any validator is needed. GalroZaValidateReq
                // defaults to a date pattern rather than to "", so the regular expression
                // validator is created unless that property is set to "" explicitly.
                if (GalroZaRequire || GalroZaValidateReq != "" || GalroZaCallbackQuery != "")
                {

                    if (GalroZaRequire == true)
                    {
                        // Each validator and extender built here gets an ID of this.ID plus a
                        // fixed suffix (_rf, _rv, _cv, _crf, _crv, _ccv, _we). Two of these
                        // controls therefore need distinct IDs within one naming container.
                        rf = new RequiredFieldValidator();
                        rf.ErrorMessage = GalroZaRequireMsg;
                        rf.ControlToValidate = this.ID;
                        rf.ValidationGroup = GalroZaValidateGroup;
                        rf.ID = this.ID + "_rf";

                        // The caption control ID and the zone ID travel as attributes on the
                        // validator, keyed by the eGalroZaValidationAttributes names. The zone ID
                        // arrives already lower-cased by its getter.
                        rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
                        rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);

                        Controls.Add(rf);

                        // Only the AJAX mode hides the validator's own text with Display None and
                        // shows the message through a callout extender. Dynamic, Bramero and
                        // BrameroAJAX use Dynamic display, Static uses Static, and any unlisted
                        // mode leaves Display at its default.
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.AJAX:
                                rf.Display = ValidatorDisplay.None;
                                crf = new ValidatorCalloutExtender();
                                crf.TargetControlID = rf.ID;
                                crf.ID = this.ID + "_crf";
                                // The callout keeps no view state; it is rebuilt on every Load
                                // anyway.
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


                    // The default pattern accepts four digits, a two-digit month and a two-digit
                    // day. Days may run to 31, to 30 for months 04, 06, 09 and 11, and to 29 for
                    // month 02 in every year. An empty box passes this validator, because ASP.NET
                    // regular expression validators skip empty input, so only rf catches an empty
                    // value.
                    if (GalroZaValidateReq != "")
                    {
                        rv = new RegularExpressionValidator();
                        rv.ErrorMessage = GalroZaValidateMsg;
                        rv.ControlToValidate = this.ID;
                        rv.ValidationExpression = GalroZaValidateReq;
                        rv.ValidationGroup = GalroZaValidateGroup;
                        rv.ID = this.ID + "_rv";

                        rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
                        rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);

                        // Uses the same display mapping as rf, with crv as the callout in AJAX
                        // mode.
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

                        Controls.Add(rv);
                    }


                    if (GalroZaCallbackQuery != "")
                    {
                        // Created only when GalroZaCallbackQuery is non-empty, and it shows
                        // GalroZaCallbackMessage.
                        cv = new CustomValidator();
                        cv.ID = this.ID + "_cv";
                        cv.ControlToValidate = this.ID;
                        cv.ErrorMessage = GalroZaCallbackMessage;
                        cv.ValidationGroup = GalroZaValidateGroup;
                        // The server handler always sets IsValid to false. Whenever
                        // GalroZaCallbackQuery is non-empty, this validator fails on every server
                        // validation.
                        cv.ServerValidate += new ServerValidateEventHandler(cv_ServerValidate);

                        // Uses the same display mapping as rf, with ccv as the callout in AJAX
                        // mode.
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

                if (GalroZaWaterText != "")
                {
                    // The watermark shows GalroZaWaterText in the empty box using the CSS class
                    // txtw.
                    we = new TextBoxWatermarkExtender();
                    we.ID = this.ID + "_we";
                    we.TargetControlID = this.ID;
                    we.WatermarkText = GalroZaWaterText;
                    we.WatermarkCssClass = "txtw";
                    Controls.Add(we);
                }
            }

            // Base Load runs last, after every child is in Controls, so handlers of this control's
            // Load event can already see them.
            base.OnLoad(e);
        }

        /// <summary>
        /// The popup panel is created here so that its ID is available when OnLoad builds the
        /// PopupControlExtender targeting it.
        /// </summary>
        protected override void CreateChildControls()
        {
            pnl = new Panel();
            // The panel's ID is this.ID plus "_pnl", and OnLoad passes it to the popup extender.
            pnl.ID = this.ID + "_pnl";
            this.Controls.Add(pnl);
            base.CreateChildControls();
        }

        private void cv_ServerValidate(object source, ServerValidateEventArgs args)
        {
            args.IsValid = false;
        }

        /// <summary>
        /// Writes, in order: an optional outer table opening, the inner table with the input cell
        /// and the icon cell, and then the validator block that closes the outer table. The opening
        /// and closing checks use the same condition, so the tags stay balanced.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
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

            //KALENDARZOWE
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // The right padding applies to the input cell that begins on the next line.
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingRight, "1px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            //TEXT BOX
            writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());

            // The style queued above and the class and type queued below are pending writer
            // attributes, emitted on the input tag that base.Render begins. For example, ToolTip
            // "x" gives class "txt tips".
            if (Configure.JQUERY_TIP) {
                // With jQuery tips enabled, a control that has a tooltip gets the "tips" class
                // instead of GalroZaClassName. The custom class is applied only when the tooltip is
                // empty.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (ToolTip == "" ? (GalroZaClassName != "" ? (" " + GalroZaClassName) : "") : " tips"));
            } else {
                // GalroZaClassName "wide" gives class "txt wide", and an empty name gives just
                // "txt".
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (GalroZaClassName != "" ? (" " + GalroZaClassName) : ""));
            }
            
            // A Width above 18 is cut by 18 on the property itself before the input is written,
            // e.g. 150 becomes 132. new Unit(double) makes a pixel unit, so a value such as 50%
            // would come out as 32px. A width of 18 or less, including an unset width of 0, is
            // left unchanged.
            if (Width.Value > 18)
            {
                Width = new Unit(Width.Value - 18);
            }
            // GalroZaType overrides the HTML input type when it is set. An empty value keeps the
            // default type from TextBox.
            if (!string.IsNullOrEmpty(this.GalroZaType))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, this.GalroZaType);
            }

            // TextBox renders the input tag here and picks up all the pending attributes.
            base.Render(writer);
            writer.RenderEndTag(); //TD

            // The second cell holds the icon, plus the popup panel and its extender when the
            // control is editable.
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, "1px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            if (GalroZaReadOnly)
            {
                // Read-only mode draws a plain image from the same resource, so there is no button
                // and no popup.
                writer.Write("<img alt=\"\" src=\"" + Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.Calendar.png") + "\" />");
            }
            else
            {
                ib.RenderControl(writer);
            }
            // pce is non-null only in editable mode, and the panel is drawn only together with it.
            if (pce != null) { pnl.RenderControl(writer); pce.RenderControl(writer); }
            writer.RenderEndTag(); //TD
            writer.RenderEndTag(); //TR
            writer.RenderEndTag(); //TABLE




            if (GalroZaVisible && !GalroZaReadOnly)
            {
                if (rv != null || rf != null || cv != null || we != null)
                {
                    // In the Bramero modes the validator block stays in the same cell as the
                    // input. The other modes move it to a new cell beside the input.
                    if (Configure.ValidatorType != Configure.eValidatortype.Bramero && Configure.ValidatorType != Configure.eValidatortype.BrameroAJAX)
                    {
                        writer.RenderEndTag(); //TD
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    }



                    // The attributes added below are applied to the inner div rendered in the
                    // Bramero modes, not to this outer div, because the outer div's begin tag has
                    // already consumed the pending attributes.
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "display: hidden;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);

                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorTop");
                    }

                    if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        // The margin uses the Width already reduced above plus 3, e.g. 132 gives
                        // margin-left:135px.
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin-left:" + (Width.Value + 3) + "px;");
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorLeft");
                    }

                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero || Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        // Only the Bramero modes open this inner div, which receives the class and
                        // margin queued above.
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    }



                    //REQUIRE
                    if (rf != null)
                    {
                        // In BrameroAJAX mode each validator is shown as a padded block.
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            rf.Attributes.Add("Style", "display: block; padding:4px;");
                        }

                        rf.RenderControl(writer);
                        // Each callout is drawn right after the validator it targets, and it
                        // exists only in AJAX mode.
                        if (crf != null) { crf.RenderControl(writer); }
                    }

                    //REGEX
                    if (rv != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            rv.Attributes.Add("Style", "display: block; padding:4px;");
                        }
                        rv.RenderControl(writer);
                        if (crv != null) { crv.RenderControl(writer); }
                    }

                    //QUERY CALLBACK
                    if (cv != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            cv.Attributes.Add("Style", "display: block; padding:4px;");
                        }
                        cv.RenderControl(writer);
                        if (ccv != null) { ccv.RenderControl(writer); }
                    }

                    //WATERMARK
                    if (we != null)
                    {
                        we.RenderControl(writer);
                    }


                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero || Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        // Closes the inner div only in the modes that opened it.
                        writer.RenderEndTag(); //DIV2
                    }

                    writer.RenderEndTag(); //DIV1

                    // These three closing tags end the outer TD, TR and TABLE opened at the top of
                    // Render.
                    writer.RenderEndTag(); //TD
                    writer.RenderEndTag(); //TR
                    writer.RenderEndTag(); //TABLE
                }
            }
        }

        /// <summary>
        /// Defaults to Bottom when ViewState holds no PopupPosition entry.
        /// </summary>
        public PopupControlPopupPosition GalroZaPopupPosition
        {
            get
            {
                Object _ret = ViewState["PopupPosition"];
                if (_ret != null)
                {
                    return (PopupControlPopupPosition)_ret;
                }
                return PopupControlPopupPosition.Bottom;
            }
            set
            {
                ViewState["PopupPosition"] = value;
            }
        }
        #endregion

        #region - INTERFACE

        #region Properties

        /// <summary>
        /// An empty Text yields null rather than "". The result is then cased according to
        /// GalroZaFontCase; for example "ab" with Upper gives "AB". The setter maps null and DBNull to
        /// "".
        /// </summary>
        public Object GalroZaValue
        {
            get
            {
                String _ret = "";
                // Only an exactly empty Text becomes null; whitespace-only text is returned as it
                // is.
                if (Text == "")
                {
                    _ret = null;
                }
                else
                {
                    _ret = GetValue(Text);
                }

                switch (GalroZaFontCase)
                {
                    case GalroZaControlTextCase.Lower:
                        if (_ret != null)
                            _ret = _ret.ToLower();
                        break;
                    case GalroZaControlTextCase.Upper:
                        if (_ret != null)
                            _ret = _ret.ToUpper();
                        break;
                    case GalroZaControlTextCase.Title:
                        if (_ret != null)
                            _ret = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(_ret);
                        break;
                    default:
                        break;
                }
                return _ret;
            }

            // DBNull.Value and null both clear the box, and other values go through GetValue, e.g.
            // 5 sets Text to "5".
            set { Text = (value == null || value == DBNull.Value ? "" : GetValue(value)); }
        }
        public GalroZaControlTextAlign GalroZaAlign
        {
            get
            {
                Object _ret = ViewState["Align"];
                if (_ret != null)
                {
                    return (GalroZaControlTextAlign)_ret;
                }
                return GalroZaControlTextAlign.Left;
            }
            set
            {
                ViewState["Align"] = value;
            }
        }

        /// <summary>
        /// A non-empty query makes OnLoad create the custom validator cv.
        /// </summary>
        public string GalroZaCallbackQuery
        {
            get
            {
                String _ret = (String)ViewState["CallbackQuery"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "";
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
                String _ret = (String)ViewState["CallbackMessage"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "";
            }
            set
            {
                ViewState["CallbackMessage"] = value;
            }
        }

        /// <summary>
        /// getStyle uses this colour only when GalroZaRequire is true and GalroZaReadOnly is false.
        /// </summary>
        public Color GalroZaBGColorRequire
        {
            get
            {
                Object _ret = ViewState["BGColorRequire"];
                if (_ret != null)
                {
                    return (Color)_ret;
                }
                return Color.Empty;
            }
            set
            {
                ViewState["BGColorRequire"] = value;
            }
        }

        /// <summary>
        /// getStyle uses this colour whenever GalroZaReadOnly is true, whatever GalroZaRequire is.
        /// </summary>
        public Color GalroZaBGColorReadonly
        {
            get
            {
                Object _ret = ViewState["BGColorReadonly"];
                if (_ret != null)
                {
                    return (Color)_ret;
                }
                return Color.Empty;
            }
            set
            {
                ViewState["BGColorReadonly"] = value;
            }
        }

        /// <summary>
        /// Set this before Load. OnLoad decides from it which validators and extenders exist, and
        /// Render reads it again to choose between the button and a plain image.
        /// </summary>
        public Boolean GalroZaReadOnly
        {
            get
            {
                Object _ret = ViewState["ReadOnly"];
                if (_ret != null)
                {
                    return (bool)_ret;
                }
                return false;
            }
            set
            {
                ViewState["ReadOnly"] = value;
            }
        }

        /// <summary>
        /// When true, OnLoad creates the required field validator rf and getStyle may add the
        /// required background colour.
        /// </summary>
        public Boolean GalroZaRequire
        {
            get
            {
                Object _ret = ViewState["Require"];
                if (_ret != null)
                {
                    return (bool)_ret;
                }
                return false;
            }
            set
            {
                ViewState["Require"] = value;
            }
        }

        /// <summary>
        /// Defaults to 0 when ViewState holds nothing under MaxLength.
        /// </summary>
        public Int32 GalroZaMaxLength
        {
            get
            {
                Object _ret = ViewState["MaxLength"];
                if (_ret != null)
                {
                    return (int)_ret;
                }

                return 0;
            }
            set
            {
                ViewState["MaxLength"] = value;
            }
        }

        /// <summary>
        /// Drives both the CSS text-transform in getStyle and the case conversion in the
        /// GalroZaValue getter.
        /// </summary>
        public GalroZaControlTextCase GalroZaFontCase
        {
            get
            {
                Object _ret = ViewState["FontCase"];
                if (_ret != null)
                {
                    return (GalroZaControlTextCase)_ret;
                }
                return GalroZaControlTextCase.None;
            }
            set
            {
                ViewState["FontCase"] = value;
            }
        }

        public String GalroZaValidateReq
        {
            // Assigning null restores the default pattern, because the getter treats a missing
            // entry and a null entry alike. Assigning "" removes the regex validator.
            get
            {
                String _ret = (string)ViewState["ValidateReq"];
                if (_ret != null)
                {
                    return _ret;
                }
                return @"^[0-9]{4}-(((0[13578]|(10|12))-(0[1-9]|[1-2][0-9]|3[0-1]))|(02-(0[1-9]|[1-2][0-9]))|((0[469]|11)-(0[1-9]|[1-2][0-9]|30)))$";
            }
            set
            {
                ViewState["ValidateReq"] = value;
            }
        }

        public string GalroZaValidateMsg
        {
            // The default message describes the YYYY-MM-DD format that the default pattern checks.
            get
            {
                String _ret = (String)ViewState["ValidateMsg"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "Błędny format (YYYY-MM-DD)";
            }
            set
            {
                ViewState["ValidateMsg"] = value;
            }
        }

        /// <summary>
        /// Becomes the error message of the required field validator; it defaults to "".
        /// </summary>
        public String GalroZaRequireMsg
        {
            get
            {
                String _ret = (string)ViewState["RequireMsg"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "";
            }
            set
            {
                ViewState["RequireMsg"] = value;
            }
        }

        /// <summary>
        /// Forwards to ToolTip. When Configure.JQUERY_TIP is on, a non-empty value switches the
        /// input's class to "txt tips".
        /// </summary>
        public string GalroZaTooltip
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

        /// <summary>
        /// Values set here go through Width, so Render also reduces them by 18 when they are above
        /// 18.
        /// </summary>
        public new Unit GalroZaWidth
        {
            get
            {
                return Width;
            }
            set
            {
                Width = value;
            }
        }

        public new Unit GalroZaHeight
        {
            get
            {
                return Height;
            }
            set
            {
                Height = value;
            }
        }

        /// <summary>
        /// Render reads this for the outer table check; ASP.NET does not call Render at all for a
        /// control whose Visible is false.
        /// </summary>
        public new Boolean GalroZaVisible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }
        #endregion

        #region Methods

        #region Binded Methods & Events

        public event EventHandler BindParams;
        /// <summary>
        /// Raises BindParams with empty EventArgs when at least one handler is attached, and does
        /// nothing otherwise.
        /// </summary>
        public void onBindParams()
        {
            if (BindParams != null)
            {
                BindParams(this, new EventArgs());
            }
        }
        #endregion

        #region DB Manipulation

        public global::System.Data.SqlClient.SqlParameter[] GalroZaBindedParams
        {
            // The first read stores an empty array in ViewState through the setter, so later reads
            // return that same stored array.
            get
            {
                if (ViewState["BindedParams"] == null)
                {
                    this.GalroZaBindedParams = new System.Data.SqlClient.SqlParameter[] { };
                }

                return ((System.Data.SqlClient.SqlParameter[])(ViewState["BindedParams"]));
            }
            set
            {
                ViewState["BindedParams"] = value;
            }
        }
        #endregion

        #region Tools
        /// <summary>
        /// Copied onto every validator created in OnLoad as an attribute; it defaults to "".
        /// </summary>
        public string GalroZaCaptionCtrlID
        {
            get
            {
                String _ret = (String)ViewState["CaptionCtrlID"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "";
            }
            set
            {
                ViewState["CaptionCtrlID"] = value;
            }
        }

        public string GalroZaZoneID
        {
            // Stored as given but lower-cased on read, e.g. "Main" reads back as "main".
            get
            {
                String _ret = (String)ViewState["ZoneID"];
                if (_ret != null)
                {
                    return _ret.ToLower();
                }
                return "";
            }
            set
            {
                ViewState["ZoneID"] = value;
            }
        }

        /// <summary>
        /// Appended after "txt" in the input's class attribute when it is non-empty, unless a
        /// jQuery tooltip applies.
        /// </summary>
        public string GalroZaClassName
        {
            get
            {
                String _ret = (String)ViewState["GalroZaClassName"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "";
            }
            set
            {
                ViewState["GalroZaClassName"] = value;
            }
        }

        public string GalroZaAutopostbackJS
        {
            get
            {
                String _ret = (string)ViewState["AutopostbackJS"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "";
            }
            set
            {
                ViewState["AutopostbackJS"] = value;
            }
        }
        #endregion
        #endregion

        #region - AUTOCOMPLETE INTERGRATION

        /// <summary>
        /// Every autocomplete member is fixed: the getters return false, "" or 0, and the setters
        /// ignore the value.
        /// </summary>
        public bool GalroZaACEnable
        {
            get
            {
                return false;
            }
            set
            {
            }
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

        #endregion

        #region - Validation Group
        /// <summary>
        /// Assigned to all three validators, so they fire together with that validation group.
        /// </summary>
        public string GalroZaValidateGroup
        {
            get
            {
                String _ret = (String)ViewState["ValidateGroup"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "";
            }
            set
            {
                ViewState["ValidateGroup"] = value;
            }
        }
        #endregion

        #region - Custom Style
        /// <summary>
        /// getStyle appends this last, so its declarations follow the generated CSS.
        /// </summary>
        public string GalroZaStyle
        {
            get
            {
                String _ret = (String)ViewState["GalroZaStyle"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "";
            }
            set
            {
                ViewState["GalroZaStyle"] = value;
            }
        }
        #endregion

        #region - GalroZaWaterText
        /// <summary>
        /// A non-empty value makes OnLoad create the watermark extender, but only for an editable
        /// control.
        /// </summary>
        public string GalroZaWaterText
        {
            get
            {
                String _ret = (String)ViewState["GalroZaWaterText"];
                if (_ret != null)
                {
                    return _ret;
                }
                return "";
            }
            set
            {
                ViewState["GalroZaWaterText"] = value;
            }
        }
        #endregion


        #endregion
    }
}
