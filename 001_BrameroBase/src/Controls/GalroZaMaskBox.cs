/*
 * Extends TextBox so that, for an editable box, OnLoad builds a MaskedEditExtender and
 * MaskedEditValidator and, when their settings are present, a database-backed CustomValidator, a
 * validator callout, a watermark and knockout data-bind attributes. Each piece is kept in a field
 * and added to Controls, and Render later writes them itself after the input inside a one-row
 * table, so OnLoad has to run before Render for anything to be wrapped. Settings persist in
 * ViewState with defaults in the getters, except GalroZaBindedParams, which lives for one request
 * only. The server-side query check calls onBindParams first so BindParams handlers can supply its
 * SqlParameters.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using Bramero.Tools.DataAccess;
using System.Data;
using Bramero.Base.Controls.Support;
using System.Text;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// Text box that adds a masked-edit extender, validators, optional callout and watermark during
    /// load, and wraps them in a table when rendering.
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:GalroZaTextBox runat=server Text=text />")]
    [ValidationProperty("Text")]
    [ToolboxBitmap(typeof(GalroZaMaskBox), "Resource.GalroZaTextBox.bmp")]
    public class GalroZaMaskBox : TextBox, IARxControl, IARxKOBindableControl
    {
        public string ClientScript = "true";

        public string GetValue(object value)
        {
            // Null becomes the empty string and anything else its ToString text, so 42 gives "42".
            return (value == null ? "" : value).ToString();
        }

        /// <summary>
        /// 設定控制項格式
        /// </summary>
        /// <returns></returns>
        private string getStyle()
        {
            // Builds the inline style for the input from case, alignment, background colour and
            // GalroZaStyle; the Password case changes TextMode instead of adding CSS, so calling
            // this has a side effect on the control.
            StringBuilder s = new StringBuilder();

            if (this.GalroZaFontCase != GalroZaControlTextCase.None)
            {
                // Title, and any other value besides None, Upper, Lower and Password, falls to the
                // final else and gets text-transform: capitalize. These rules change only the
                // display; GalroZaValue applies its own conversion to the value it returns.
                if (this.GalroZaFontCase == GalroZaControlTextCase.Upper)
                    s.Append("text-transform: uppercase;");
                else if (this.GalroZaFontCase == GalroZaControlTextCase.Lower)
                    s.Append("text-transform: lowercase;");
                else if (this.GalroZaFontCase == GalroZaControlTextCase.Password)
                    this.TextMode = TextBoxMode.Password;
                else
                    s.Append("text-transform: capitalize;");
            }
            // GalroZaAlign reads Left when unset, so text-align: left is written by default.
            if (this.GalroZaAlign == GalroZaControlTextAlign.Center)
                s.Append("text-align: center;");
            if (this.GalroZaAlign == GalroZaControlTextAlign.Right)
                s.Append("text-align: right;");
            if (this.GalroZaAlign == GalroZaControlTextAlign.Left)
                s.Append("text-align: left;");

            // Read-only takes precedence: a box that is both read-only and required gets the
            // read-only colour. Both colours read Color.Empty when unset.
            if (this.GalroZaReadOnly)
                s.Append("background-color: ")
                    .Append(ColorTranslator.ToHtml(GalroZaBGColorReadonly))
                    .Append(";");
            else if (this.GalroZaRequire)
                s.Append("background-color: ")
                    .Append(ColorTranslator.ToHtml(GalroZaBGColorRequire))
                    .Append(";");

            // GalroZaStyle is appended last, so its declarations override the generated ones.
            s.Append(this.GalroZaStyle);
            return s.ToString();
        }

        /// <summary>
        /// Pieces built in OnLoad, kept so Render can draw them; a null field means that piece was
        /// not created on this request, which Render checks before each one.
        /// </summary>
        MaskedEditExtender me;
        MaskedEditValidator mev;
        ValidatorCalloutExtender crf;
        AutoCompleteExtender ac;
        TextBoxWatermarkExtender we;
        CustomValidator cv;

        protected override void OnLoad(EventArgs e)
        {
            // Read-only boxes get no extenders, validators or bindings, and Render skips the table
            // for them, leaving a bare input.
            if (!this.GalroZaReadOnly)
            {
                me = new MaskedEditExtender();
                // All child IDs derive from this.ID by suffix, so ID "txtDate" yields
                // "txtDate_me", "txtDate_mev", "txtDate_cv", "txtDate_crf" and "txtDate_we"; the
                // control needs an ID for the targets to resolve.
                me.TargetControlID = this.ID;
                me.ID = this.ID + "_me";


                // GalroZaValidateReq is "mask;type", for example "99/99/9999;Date" gives Mask
                // "99/99/9999" and MaskType Date. An empty part leaves the toolkit default. The
                // type is parsed case-insensitively, and an unknown name throws.
                string[] mask = GalroZaValidateReq.Split(';');
                if (mask.Length > 0 && mask[0].Length > 0) me.Mask = mask[0];
                if (mask.Length > 1 && mask[1].Length > 0) me.MaskType = (MaskedEditType)Enum.Parse(typeof(MaskedEditType), mask[1], true);
                me.MessageValidatorTip = true;
                me.ClearMaskOnLostFocus = false;
                // The extender is always created for an editable box, even with an empty
                // GalroZaValidateReq, so Render always wraps editable boxes.
                this.Controls.Add(me);
                mev = new MaskedEditValidator();
                mev.ControlToValidate = this.ID;
                mev.ID = this.ID + "_mev";
                // The validator finds its extender by ID, so me.ID must already be assigned when
                // this runs.
                mev.ControlExtender = me.ID;
                mev.ValidationGroup = this.GalroZaValidateGroup;
                mev.ErrorMessage = GalroZaValidateMsg;
                mev.InvalidValueMessage = GalroZaValidateMsg;
                // Empty input passes unless the field is required, in which case GalroZaRequireMsg is
                // shown.
                mev.IsValidEmpty = !this.GalroZaRequire;
                mev.EmptyValueMessage = this.GalroZaRequireMsg;
                // The caption control ID and zone ID travel as validator attributes named after
                // the enum members; the zone ID arrives lowercased because its getter lowers it.
                mev.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), this.GalroZaCaptionCtrlID);
                mev.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), this.GalroZaZoneID);
                this.Controls.Add(mev);

                // The custom validator exists only when a query is set, so its handler is never
                // wired for an empty query.
                if (GalroZaCallbackQuery != "")
                {
                    cv = new CustomValidator();
                    cv.ID = this.ID + "_cv";
                    cv.ControlToValidate = this.ID;
                    cv.ValidationGroup = this.GalroZaValidateGroup;
                    cv.ErrorMessage = GalroZaCallbackMessage;
                    cv.Display = ValidatorDisplay.Dynamic;
                    // The validator is rebuilt on every load, so the handler is attached again
                    // each request rather than once.
                    cv.ServerValidate += cv_ServerValidate;
                    this.Controls.Add(cv);
                }

                // Only AJAX mode hides the inline message and adds a callout, and that callout
                // targets the masked validator alone; the custom validator keeps Dynamic display
                // in every mode. A ValidatorType not listed here leaves mev.Display at its
                // default.
                switch (Bramero.Base.Configuration.Configure.ValidatorType)
                {
                    case Configuration.Configure.eValidatortype.AJAX:
                        // Display None hides the inline text so the callout alone shows the
                        // message.
                        mev.Display = ValidatorDisplay.None;
                        crf = new ValidatorCalloutExtender();
                        crf.TargetControlID = mev.ID;
                        crf.ID = this.ID + "_crf";
                        crf.EnableViewState = false;
                        this.Controls.Add(crf);
                        break;
                    case Configuration.Configure.eValidatortype.Dynamic:
                        mev.Display = ValidatorDisplay.Dynamic;
                        break;
                    case Configuration.Configure.eValidatortype.Bramero:
                        mev.Display = ValidatorDisplay.Dynamic;
                        break;
                    case Configuration.Configure.eValidatortype.BrameroAJAX:
                        mev.Display = ValidatorDisplay.Dynamic;
                        break;
                    case Configuration.Configure.eValidatortype.Static:
                        mev.Display = ValidatorDisplay.Static;
                        break;
                }

                if (!string.IsNullOrEmpty(GalroZaWaterText))
                {
                    we = new TextBoxWatermarkExtender();
                    we.ID = this.ID + "_we";
                    we.TargetControlID = this.ID;
                    we.WatermarkText = GalroZaWaterText;
                    we.WatermarkCssClass = "txtw";
                    this.Controls.Add(we);
                }

                // Null adds no binding. With true, the value binding yields null whenever the
                // observable named by GridHasOnlyOneRowSelectedPropertyName is false; with false,
                // that observable drives enable, and the background is the read-only colour while
                // it is false, else the require colour for required boxes or white.
                if (GalroZaGridMultiselectActive != null)
                {
                    if (GalroZaGridMultiselectActive.Value)
                        Attributes.Add("data-bind", "value: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? null : $element.value");
                    else
                        Attributes.Add("data-bind", "enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName
                            + ", style: { backgroundColor: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName
                            + "() == false ? '" + ColorTranslator.ToHtml(GalroZaBGColorReadonly) + "' : '" + (this.GalroZaRequire ? ColorTranslator.ToHtml(GalroZaBGColorRequire) : "white") + "' }");
                }
            }

            // The child controls must be added before the base load runs.
            base.OnLoad(e);
        }

        /// <summary>
        /// Valid only when the GalroZaCallbackQuery scalar parses to an integer greater than 0. A null
        /// result, a non-numeric result, a query failure or an empty query all count as invalid.
        /// </summary>
        private void cv_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // Subscribers must fill GalroZaBindedParams here, before the query runs.
            onBindParams();

            try
            {
                // A null scalar throws at ToString and text such as "abc" throws in int.Parse; the
                // catch turns both into invalid. For example, a count of 3 passes while 0 or -1
                // fails.
                if (int.Parse(Bramero.Tools.DataAccess.SqlHelper.ExecuteScalar(Configuration.Configure.ConnectionStringMSSQL, CommandType.Text, GalroZaCallbackQuery, GalroZaBindedParams).ToString()) > 0)
                    args.IsValid = true;
                else
                    args.IsValid = false;
            }
            catch (Exception)
            {
                args.IsValid = false;
            }

        }

        /// <summary>
        /// Layout: the text box in one cell, and the extenders in a div that is placed in a second
        /// cell except in the Bramero modes.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // Opens the wrapping table only for a visible, editable box with a piece built in
            // OnLoad; the closing block below tests the same conditions so the tags pair up.
            if (this.Visible && !this.GalroZaReadOnly)
            {
                if (me != null || we != null)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                }
            }

            // Attributes added here are queued for the next begin tag, which is the input written
            // by base.Render, so they land on the text box itself. The class is always "txt", plus
            // "tips" under JQUERY_TIP when ToolTip is set, plus GalroZaClassName; a tooltip with
            // class "wide" gives "txt tips wide".
            writer.AddAttribute(HtmlTextWriterAttribute.Style, this.getStyle());
            if (Bramero.Base.Configuration.Configure.JQUERY_TIP)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (this.ToolTip != "" ? " tips" : "") + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));

            if (!string.IsNullOrEmpty(this.GalroZaType))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, this.GalroZaType);
            }

            base.Render(writer);

            if (this.Visible && !this.GalroZaReadOnly)
            {
                if (me != null || we != null)
                {
                    // The Bramero modes keep the validator in the same cell as the input.
                    if (Configuration.Configure.ValidatorType != Configuration.Configure.eValidatortype.Bramero &&
                        Configuration.Configure.ValidatorType != Configuration.Configure.eValidatortype.BrameroAJAX)
                    {
                        writer.RenderEndTag();
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    }

                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "display: hidden;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);

                    // The classes set here and in the next block are queued for the inner div,
                    // which is opened only in the Bramero modes; other modes get just the outer
                    // div.
                    if (Configuration.Configure.ValidatorType == Configuration.Configure.eValidatortype.Bramero)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorTop");
                    }

                    if (Configuration.Configure.ValidatorType == Configuration.Configure.eValidatortype.BrameroAJAX)
                    {
                        // Offsets the validator past the input: a Width of 150px gives
                        // margin-left:153px, and an unset Width counts as 0, giving 3px.
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin-left:" + (this.Width.Value + 3).ToString() + "px;");
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorLeft");
                    }

                    if (Configuration.Configure.ValidatorType == Configuration.Configure.eValidatortype.Bramero ||
                        Configuration.Configure.ValidatorType == Configuration.Configure.eValidatortype.BrameroAJAX)
                    {
                        // The inner div opened here is closed before the outer one, so both
                        // Bramero modes nest two divs.
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    }

                    // Pieces render in a fixed order: mask extender, masked validator, custom
                    // validator, callout, watermark.
                    if (me != null)
                    {
                        me.RenderControl(writer);
                    }
                    if (mev != null)
                    {
                        mev.RenderControl(writer);
                    }
                    if (cv != null)
                    {
                        cv.RenderControl(writer);
                    }
                    if (crf != null)
                    {
                        crf.RenderControl(writer);
                    }
                    if (we != null)
                    {
                        we.RenderControl(writer);
                    }

                    if (Configuration.Configure.ValidatorType == Configuration.Configure.eValidatortype.Bramero ||
                        Configuration.Configure.ValidatorType == Configuration.Configure.eValidatortype.BrameroAJAX)
                    {
                        writer.RenderEndTag();
                    }

                    // Closes the outer div, then the cell, row and table; in the Bramero modes the
                    // cell closed is the first one, holding both input and validators.
                    writer.RenderEndTag();

                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
            }
        }

        /// <summary>
        /// 取出目前控制項值
        /// </summary>
        public object GalroZaValue
        {
            get
            {
                string s = "";
                // An empty Text yields null, not "", so callers can treat a blank box as no value.
                s = this.Text == "" ? null : GetValue(this.Text);
                // Unlike the CSS in getStyle, this changes the returned value, using the current
                // culture: with Upper, "abc" returns "ABC"; with Title, "new york" returns "New
                // York". Password and None return the text unchanged.
                switch (this.GalroZaFontCase)
                {
                    case GalroZaControlTextCase.Lower: s = s?.ToLower(); break;
                    case GalroZaControlTextCase.Upper: s = s?.ToUpper(); break;
                    case GalroZaControlTextCase.Title: s = s == null ? null : CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s); break;
                    default: break;
                }
                return s;
            }
            // Null and DBNull.Value both clear the box; any other value is stored as its ToString
            // text.
            set { this.Text = value == null || value == DBNull.Value ? "" : GetValue(value); }
        }

        /// <summary>
        /// 日期時間格式
        /// </summary>
        public string GalroZaFormat
        {
            get
            {
                string s = (string)ViewState["Format"];
                if (s != null) return s; else return "0";
            }
            set { this.ViewState["Format"] = value; }
        }

        /// <summary>
        /// 設定文字排列方式
        /// </summary>
        public GalroZaControlTextAlign GalroZaAlign
        {
            get
            {
                object o = ViewState["Align"];
                if (o != null) return (GalroZaControlTextAlign)o; else return GalroZaControlTextAlign.Left;
            }
            set { ViewState["Align"] = value; }
        }

        /// <summary>
        /// 回填驗證用SQL Querly
        /// </summary>
        public string GalroZaCallbackQuery
        {
            // Run as command text against the configured MSSQL connection in cv_ServerValidate; an
            // empty value means no custom validator is created.
            get
            {
                string s = (string)ViewState["CallbackQuery"];
                if (s != null) return s; else return "";
            }
            set { ViewState["CallbackQuery"] = value; }
        }

        /// <summary>
        /// 回填驗證錯誤訊息
        /// </summary>
        public string GalroZaCallbackMessage
        {
            get
            {
                string s = (string)ViewState["CallbackMessage"];
                if (s != null) return s; else return "";
            }
            set { ViewState["CallbackMessage"] = value; }
        }

        /// <summary>
        /// 設定當控制項為輸入必填欄位時顯示之背景色
        /// </summary>
        public Color GalroZaBGColorRequire
        {
            get
            {
                object o = ViewState["BGColorRequire"];
                if (o != null) return (Color)o; else return Color.Empty;
            }
            set { ViewState["BGColorRequire"] = value; }
        }

        /// <summary>
        /// 設定當控制項為ReadOnly屬性時顯示之背景色
        /// </summary>
        public Color GalroZaBGColorReadonly
        {
            get
            {
                object o = ViewState["BGColorReadonly"];
                if (o != null) return (Color)o; else return Color.Empty;
            }
            set { ViewState["BGColorReadonly"] = value; }
        }

        /// <summary>
        /// 設定是否為ReadOnly唯讀屬性
        /// </summary>
        public bool GalroZaReadOnly
        {
            // Defaults to false. OnLoad, getStyle and Render all read it, so a change after OnLoad
            // affects styling and wrapping but not which pieces were built.
            get
            {
                object o = ViewState["ReadOnly"];
                return o != null && (bool)o;
            }
            set { ViewState["ReadOnly"] = value; }
        }

        /// <summary>
        /// 設定是否為必填欄位
        /// </summary>
        public bool GalroZaRequire
        {
            // Defaults to false; a required box rejects empty input through the masked validator
            // and gets the require background unless it is read-only.
            get
            {
                object o = ViewState["Require"];
                return o != null && (bool)o;
            }
            set { ViewState["Require"] = value; }
        }

        /// <summary>
        /// 設定要輸入的長度
        /// </summary>
        public int GalroZaMaxLength
        {
            get
            {
                object o = ViewState["MaxLength"];
                if (o != null) return (int)o; else return 0;
            }
            set { ViewState["MaxLength"] = value; }
        }

        /// <summary>
        /// 設定字母大小
        /// </summary>
        public GalroZaControlTextCase GalroZaFontCase
        {
            // Defaults to None, which leaves both the displayed text and GalroZaValue unchanged.
            get
            {
                object o = ViewState["FontCase"];
                if (o != null) return (GalroZaControlTextCase)o; else return GalroZaControlTextCase.None;
            }
            set { ViewState["FontCase"] = value; }
        }

        /// <summary>
        /// 設定輸入驗證格式
        /// </summary>
        public string GalroZaValidateReq
        {
            // Unset reads as "", which Split turns into one empty part, so OnLoad assigns neither
            // Mask nor MaskType.
            get
            {
                string s = (string)ViewState["ValidateReq"];
                if (s != null) return s; else return "";
            }
            set { ViewState["ValidateReq"] = value; }
        }

        /// <summary>
        /// 設定輸入驗證錯誤訊息
        /// </summary>
        public string GalroZaValidateMsg
        {
            // Used for both the error and the invalid-value message of the masked validator.
            get
            {
                string s = (string)ViewState["ValidateMsg"];
                if (s != null) return s; else return "";
            }
            set { ViewState["ValidateMsg"] = value; }
        }

        /// <summary>
        /// 設定驗證輸入必填欄位錯誤訊息
        /// </summary>
        public string GalroZaRequireMsg
        {
            get
            {
                // Shown only when GalroZaRequire is true, since otherwise empty input is accepted.
                string s = (string)ViewState["RequireMsg"];
                if (s != null) return s; else return "";
            }
            set { ViewState["RequireMsg"] = value; }
        }

        /// <summary>
        /// 設定控制項提示文字
        /// </summary>
        public string GalroZaTooltip
        {
            // GalroZaTooltip, GalroZaWidth, GalroZaHeight and GalroZaVisible wrap base properties
            // rather than keeping ViewState keys of their own; ToolTip feeds the tips class and
            // Width the BrameroAJAX margin.
            get { return this.ToolTip; }
            set { this.ToolTip = value; }
        }

        /// <summary>
        /// 設定控制寬度
        /// </summary>
        public Unit GalroZaWidth
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        /// <summary>
        /// 設定控制項高度
        /// </summary>
        public Unit GalroZaHeight
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        /// <summary>
        /// 設定顯示狀態
        /// </summary>
        public bool GalroZaVisible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        /// <summary>
        /// 驗證錯誤訊息將顯示的Label控制項
        /// </summary>
        public string GalroZaCaptionCtrlID
        {
            get
            {
                string s = (string)ViewState["CaptionCtrlID"];
                if (s != null) return s; else return "";
            }
            set { ViewState["CaptionCtrlID"] = value; }
        }

        public string GalroZaZoneID
        {
            get
            {
                string s = (string)ViewState["ZoneID"];
                // The stored zone ID is returned lowercased, so "ZoneA" reads as "zonea"; the
                // setter keeps the original case.
                if (s != null) return s.ToLower(); else return "";
            }
            set
            {
                ViewState["ZoneID"] = value;
            }
        }

        public event EventHandler BindParams;

        /// <summary>
        /// Raises BindParams synchronously with empty EventArgs; with no subscribers it does
        /// nothing and GalroZaBindedParams keeps whatever it held.
        /// </summary>
        public void onBindParams()
        {
            if (BindParams != null)
                this.BindParams(this, new EventArgs());
        }

        /// <summary>
        /// A plain field, not ViewState, so the parameters last for one request only and have to be
        /// supplied again before each server validation.
        /// </summary>
        private SqlParameter[] pGalroZaBindedParams;

        public SqlParameter[] GalroZaBindedParams { get => pGalroZaBindedParams; set => pGalroZaBindedParams = value; }

        /// <summary>
        /// 開啟自動完成功能
        /// </summary>
        public bool GalroZaACEnable
        {
            get
            {
                object o = ViewState["ACEnable"];
                return o != null && (bool)o;
            }
            set { ViewState["ACEnable"] = value; }
        }

        /// <summary>
        /// 設定自動完成WebService程式路徑
        /// </summary>
        public string GalroZaACServicePath
        {
            get
            {
                string s = (string)ViewState["ServicePath"];
                if (s != null) return s; else return "AutoComplete.asmx";
            }
            set { ViewState["ServicePath"] = value; }
        }

        /// <summary>
        /// 設定自動完成WebService方法名稱
        /// </summary>
        public string GalroZaACServiceMethod
        {
            get
            {
                string s = (string)ViewState["ServiceMethod"];
                if (s != null) return s; else return "GetCompletionList";
            }
            set { ViewState["ServiceMethod"] = value; }
        }

        /// <summary>
        /// 設定輸入字元長度至少為幾個字元後才會動作
        /// </summary>
        public int GalroZaACMinPrefixLength
        {
            get
            {
                object o = ViewState["MinPrefixLength"];
                if (o != null) return (int)o; else return 2;
            }
            set { ViewState["MinPrefixLength"] = value; }
        }

        /// <summary>
        /// 設定自動完成取出資料時的索引特徵碼
        /// </summary>
        public string GalroZaACContextKey
        {
            get
            {
                string s = (string)ViewState["ContextKey"];
                if (s != null) return s; else return "";
            }
            set { ViewState["ContextKey"] = value; }
        }

        /// <summary>
        /// 設定自動完成取出資料時的筆數
        /// </summary>
        public int GalroZaACCompletionSetCount
        {
            get
            {
                object o = ViewState["CompletionSetCount"];
                if (o != null) return (int)o; else return 20;
            }
            set { ViewState["CompletionSetCount"] = value; }
        }

        /// <summary>
        /// 設定驗證群組
        /// </summary>
        public string GalroZaValidateGroup
        {
            // Shared by the masked and custom validators, so both fire for the same validation
            // group.
            get
            {
                string s = (string)ViewState["ValidateGroup"];
                if (s != null) return s; else return "";
            }
            set { ViewState["ValidateGroup"] = value; }
        }

        /// <summary>
        /// 設定控制項Style屬性
        /// </summary>
        public string GalroZaStyle
        {
            get
            {
                string s = (string)ViewState["GalroZaStyle"];
                if (s != null) return s; else return "";
            }
            set { ViewState["GalroZaStyle"] = value; }
        }

        /// <summary>
        /// 設定控制項淺色預設字
        /// </summary>
        public string GalroZaWaterText
        {
            // A non-empty value adds a watermark shown with the txtw CSS class.
            get
            {
                string s = (string)ViewState["GalroZaWaterText"];
                if (s != null) return s; else return "";
            }
            set { ViewState["GalroZaWaterText"] = value; }
        }

        /// <summary>
        /// GalroZa Css 再客製化
        /// </summary>
        public string GalroZaClassName
        {
            get
            {
                string s = (string)ViewState["GalroZaClassName"];
                if (s != null) return s; else return "";
            }
            set { ViewState["GalroZaClassName"] = value; }
        }

        /// <summary>
        /// 屬性
        /// </summary>
        public string GalroZaType
        {
            get
            {
                string s = (string)ViewState["GalroZaType"];
                if (s != null) return s; else return "";
            }
            set { ViewState["GalroZaType"] = value; }
        }

        /// <summary>
        /// Nullable so that unset (null) differs from false; OnLoad adds a data-bind attribute only
        /// when a value is present.
        /// </summary>
        public bool? GalroZaGridMultiselectActive
        {
            get => (bool?)ViewState["GridMultiselectActive"];
            set => ViewState["GridMultiselectActive"] = value;
        }
    }
}
