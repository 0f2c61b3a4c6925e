/*
 * Renders a server-side select that acts as a single-choice list or, when GalroZaFormat holds any
 * text, as a multi-select whose combined value travels through a hidden input. In multi mode
 * GalroZaValue reads and writes the pMultiValues string. The setter or OnInit's read of the posted
 * "_vals" form field fills it, and Render writes it back into the hidden field, so between
 * requests the value lives in the form rather than in view state. In single mode GalroZaValue maps
 * onto SelectedValue and adds a marked item for a value the list lacks. Render builds inline CSS
 * through getStyle from view-state-backed appearance properties, adds CSS classes and optional
 * Knockout bindings to the select, and wraps multi mode in a div.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using Bramero.Base.Controls.Support;
using Bramero.Base.Configuration;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// Drop-down that becomes a multi-select when GalroZaFormat is set. Its combined value then travels
    /// through a hidden input rather than through SelectedValue. When GalroZaFormat is empty it acts as
    /// a single-choice list and returns the selected option's value.
    /// </summary>
    [DefaultProperty("Items")]
    [ToolboxData("<{0}:GalroZaDropDownCheck runat=server></{0}:GalroZaDropDownCheck>")]
    [ToolboxBitmap(typeof(GalroZaDropDownCheck), "ToolBoxBitmap.bmp")]
    public class GalroZaDropDownCheck : DropDownList, IARxControl, IARxKOBindableControl
    {
        /// <summary>
        /// Raw multi-select value. It is filled only from the posted hidden field or the GalroZaValue
        /// setter, and is read back only when GalroZaFormat is non-empty.
        /// </summary>
        String pMultiValues = "";

        /// <summary>
        /// pMultiValues starts as an empty string on each request because it is an ordinary field,
        /// not view state, so only OnInit or the GalroZaValue setter changes it within a request.
        /// </summary>
        public GalroZaDropDownCheck() { }


        protected override void OnInit(EventArgs e)
        {
            // Request.Form yields null for a key that was not posted, so if no hidden field was
            // written on the previous render (GalroZaFormat empty then, or the control not
            // visible), pMultiValues becomes null rather than empty.
            if (this.Page.IsPostBack) {
                // Posted values arrive in a form field named after the client id plus "_vals", the
                // hidden field that Render writes after the select. Reading it in OnInit, before
                // view state and post data load, gives GalroZaValue the submitted list on every
                // postback. On the first request the field stays an empty string.
                pMultiValues = this.Page.Request.Form[this.ClientID + "_vals"];
            }
            // base.OnInit runs after the read, so handlers attached to this control's Init event
            // already see the posted list.
            base.OnInit(e);
        }

        /// <summary>
        /// The single read/write point for callers. The path it takes depends only on whether
        /// GalroZaFormat is empty at the moment of the call, so GalroZaFormat must be set before a
        /// value is assigned or read.
        /// </summary>
        public object GalroZaValue
        {
            get
            {                

                // Multi mode returns the stored string unchanged, with no splitting and no check
                // against the listed items.
                if (!String.IsNullOrEmpty(this.GalroZaFormat)) {
                    return this.pMultiValues;
                }

                // No selection at all gives null rather than an empty string.
                if (this.SelectedIndex == -1)
                    return null;
                // An empty-valued first item counts as a placeholder. With items ("", "--") and
                // ("A1", "Alpha"), choosing the first gives null and choosing the second gives
                // "A1". An empty value at any later index comes back as an empty string.
                if (this.SelectedIndex == 0 && this.SelectedValue.ToString() == "")
                    return null;
                // SelectedValue is a string here, so GetValue just passes it through as the
                // result.
                return this.GetValue(this.SelectedValue.ToString());
            }

            set
            {

                // In multi mode the list's own selection is left as it is; only the string that
                // Render writes into the hidden field changes.
                if (!String.IsNullOrEmpty(this.GalroZaFormat)) {
                    // Null and DBNull both clear the stored value, so a database null goes out as
                    // an empty hidden field.
                    if (value == DBNull.Value || value == null) {
                        pMultiValues = "";
                    }
                    else {
                        pMultiValues = value.ToString();
                    }
                    return;
                }

                // In single mode a null or DBNull assignment does nothing, and the current
                // selection stays as it was.
                if (value != DBNull.Value && value != null)
                {
                    // Assigning a value that no item carries makes the list control throw. The
                    // catch then adds an item whose text is the value prefixed with "~" and whose
                    // value is the value itself, and selects it. Example: with items A1 and B2,
                    // assigning "Z9" adds ("~Z9", "Z9"), and GalroZaValue then reads "Z9".
                    try
                    {
                        this.SelectedValue = value.ToString();
                    }
                    catch (Exception ex)
                    {
                        this.Items.Add(new ListItem("~" + value.ToString(), value.ToString()));
                        this.SelectedValue = value.ToString();
                    }
                    // A second check for an assignment that returned without error but left a
                    // different selection; it adds the same "~" item. When the catch has already
                    // run, the values match and nothing more is added.
                    if (this.SelectedValue != value.ToString())
                    {
                        this.Items.Add(new ListItem("~" + value.ToString(), value.ToString()));
                        this.SelectedValue = value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Shares its state with GalroZaReadOnly, since both invert Enabled. Setting either one
        /// disables the select, which browsers leave out of the posted form, and makes getStyle use
        /// the read-only colour.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return !Enabled;
            }
            set
            {
                Enabled = !value;
            }
        }

        /// <summary>
        /// Turns any object into a string, with null becoming an empty string; for example 42 gives
        /// "42".
        /// </summary>
        public string GetValue(object value)
        {
            return (value == null ? "" : value).ToString();
        }

        /// <summary>
        /// Builds the inline CSS in a fixed order: text case, then alignment, then background
        /// colour, then GalroZaStyle. Because GalroZaStyle comes last, its declarations override the
        /// generated ones of the same name.
        /// </summary>
        private String getStyle()
        {
            System.Text.StringBuilder oRETURN = new System.Text.StringBuilder();

            // Only Upper, Lower and Title add a text-transform. Password, None and any other value
            // add nothing.
            switch (this.GalroZaFontCase)
            {
                case GalroZaControlTextCase.Upper:
                    oRETURN.Append("text-transform: uppercase;");
                    break;
                case GalroZaControlTextCase.Lower:
                    oRETURN.Append("text-transform: lowercase;");
                    break;
                case GalroZaControlTextCase.Password:
                    oRETURN.Append("");
                    break;
                case GalroZaControlTextCase.Title:
                    oRETURN.Append("text-transform: capitalize;");
                    break;
            }

            // At most one of the three alignment checks can match. Because GalroZaAlign falls back
            // to Left when unset, text-align: left is written even when no alignment was
            // configured.
            if (GalroZaAlign == GalroZaControlTextAlign.Center)
            {
                oRETURN.Append("text-align: center;");
            }
            if (GalroZaAlign == GalroZaControlTextAlign.Right)
            {
                oRETURN.Append("text-align: right;");
            }
            if (GalroZaAlign == GalroZaControlTextAlign.Left)
            {
                oRETURN.Append("text-align: left;");
            }

            // Read-only wins over required, so a disabled required control gets the read-only
            // colour. Example: Require true, BGColorRequire Color.FromArgb(255, 255, 204),
            // FontCase Upper, Align unset and GalroZaStyle "width:80px;" give "text-transform:
            // uppercase;text-align: left;background-color: #FFFFCC;width:80px;".
            if (GalroZaReadOnly)
            {
                oRETURN.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append(";");
            }
            else if (GalroZaRequire)
            {
                oRETURN.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append(";");
            }

            // Appended as given with no separator; every generated part ends in a semicolon, so
            // GalroZaStyle can begin a new declaration directly.
            oRETURN.Append(this.GalroZaStyle);

            return oRETURN.ToString();
        }

        /// <summary>
        /// 文字を寄せる方向を指定/取得します。 
        /// </summary>
        /// <value>左寄せ、右寄せ、中央寄せ</value>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("セル文字のアライン")]
        public GalroZaControlTextAlign GalroZaAlign
        {
            get
            {
                // An unset entry reads as Left, the value getStyle then writes out.
                object ret = ViewState["Align"];
                if (ret != null)
                    return (GalroZaControlTextAlign)ret;
                else
                    return GalroZaControlTextAlign.Left;
            }
            set
            {
                ViewState["Align"] = value;
            }
        }

        /// <summary>
        /// 必須項目時の背景色を取得/設定します。
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("コントロールの必須項目時の背景色を指定します")]
        public Color GalroZaBGColorRequire
        {
            get
            {
                // An unset entry reads as Color.Empty.
                object ret = ViewState["BGColorRequire"];
                if (ret != null)
                    return (Color)ret;
                else
                    return Color.Empty;
            }
            set
            {
                ViewState["BGColorRequire"] = value;
            }
        }

        /// <summary>
        /// 読み取り専用時の背景色を取得/設定します。
        /// </summary>
        /// <value></value>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("コントロールの読み取り専用時の背景色を指定します")]
        public Color GalroZaBGColorReadonly
        {
            get
            {
                object ret = ViewState["BGColorReadonly"];
                if (ret != null)
                    return (Color)ret;
                else
                    return Color.Empty;
            }
            set
            {
                ViewState["BGColorReadonly"] = value;
            }
        }

        /// <summary>
        /// 読み取り専用の指定/確認をします。
        /// </summary>
        /// <value></value>
        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("コントロールを読み取り専用とします")]
        public bool GalroZaReadOnly
        {
            // Same Enabled-backed state as ReadOnly; Render writes the Knockout bindings only
            // while this is false.
            get
            {
                return !Enabled;
            }
            set
            {
                Enabled = !value;
            }
        }

        /// <summary>
        /// コントロールが必須かどうかを取得/設定します。
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("コントロールを必須項目にします")]
        public bool GalroZaRequire
        {
            get
            {
                // Unset reads as false, so a control gets no required background unless this is
                // set.
                object ret = ViewState["Require"];
                return ((ret != null) ? (bool)ret : false);
            }
            set
            {
                ViewState["Require"] = value;
            }
        }

        /// <summary>
        /// 入力内容を大文字/小文字にさせるかどうかを設定/取得します。
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("入力内容を大文字/小文字にさせます")]
        public GalroZaControlTextCase GalroZaFontCase
        {
            get
            {
                object ret = ViewState["FontCase"];
                if (ret != null)
                    return (GalroZaControlTextCase)ret;
                else
                    return GalroZaControlTextCase.None;
            }
            set
            {
                ViewState["FontCase"] = value;
            }
        }


        /// <summary>
        /// Output order matters. The optional wrapper div opens first, attributes queued on the
        /// writer land on the select tag that base.Render opens next, and in multi mode the hidden
        /// field and the closing div follow the select so the div encloses both.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (!String.IsNullOrEmpty(this.GalroZaFormat))
            {
                // This style is consumed by the div's own RenderBeginTag, so it does not carry
                // over to the select.
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin:0px;float:left;position:relative;");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());
            // With Configure.JQUERY_TIP on, the class list also gets chosen-select and, when a
            // tooltip is set, tips. Example: ToolTip "Help" and GalroZaClassName "wide" give "chl
            // chosen-select tips wide"; with the flag off the same settings give "chl wide".
            if (Configure.JQUERY_TIP) {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "chl chosen-select" + (ToolTip != "" ? " tips" : "") + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            }
            else {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "chl" + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            }

            if (!String.IsNullOrEmpty(this.GalroZaFormat)) {
                // The multiple attribute lets the browser submit several options, and it is
                // emitted only in multi mode.
                writer.AddAttribute(HtmlTextWriterAttribute.Multiple, "multiple");
            }

            // Written on every render, in both modes and whether or not the control is enabled.
            writer.AddAttribute("data-bramero-select2", "1");

            // Knockout bindings are added only to editable controls whose GalroZaGridMultiselectActive
            // has been set. Null opts out completely.
            if (!GalroZaReadOnly) {
                // The bindings go into the control's Attributes collection, which base.Render
                // writes onto the select together with its other attributes.
                if (GalroZaGridMultiselectActive != null) {
                    if (GalroZaGridMultiselectActive == true) {
                        // The value binds to null whenever the view-model property named by
                        // GridHasOnlyOneRowSelectedPropertyName evaluates to false, and to the
                        // element's own value otherwise.
                        Attributes.Add("data-bind", "value: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? null : $element.value");
                    }
                    else {
                        // The same property drives enable. The background is the read-only colour
                        // while the property is false, and the required colour (or white for a
                        // control that is not required) while it is true.
                        Attributes.Add("data-bind", "enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName +
                            ", style: { backgroundColor: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? '" + ColorTranslator.ToHtml(GalroZaBGColorReadonly) + "' : '" + (this.GalroZaRequire ? ColorTranslator.ToHtml(GalroZaBGColorRequire) : "white") + "' }");
                    }
                }
            }

            // Writes the select and its options, taking the queued style, class, multiple and data
            // attributes.
            base.Render(writer);

            if (!String.IsNullOrEmpty(this.GalroZaFormat)) {
                // Carries pMultiValues to the browser. The field is created for this render only
                // and is not added to the page's control tree, and its ID is the same "_vals" key
                // that OnInit reads on the next postback.
                HiddenField oHidden = new HiddenField();
                oHidden.Value = this.pMultiValues;
                oHidden.ID = this.ClientID + "_vals";
                oHidden.RenderControl(writer);
                // Closes the div opened at the top; both checks read GalroZaFormat within the same
                // render, so the tags pair up.
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// Styleを設定/取得します。
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Description("スタイルを設定します")]
        public String GalroZaStyle
        {
            get
            {
                String ret = (String)ViewState["GalroZaStyle"];
                return ((ret != null) ? ret : "");
            }
            set
            {
                ViewState["GalroZaStyle"] = value;
            }
        }

        /// <summary>
        /// グリッド用連続Multiselect制御の対象とするかどうかを設定/取得します。bool型でnullを代入すると、対象外とします。
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue("false"),
        Description("グリッド用Multiselect制御の対象とするかどうかを設定/取得します")]
        public Nullable<Boolean> GalroZaGridMultiselectActive
        {
            get
            {
                // The cast yields null when nothing was stored, so a fresh control gets no
                // Knockout bindings until this is assigned.
                return (Nullable<Boolean>)ViewState["GridMultiselectActive"];
            }
            set
            {
                ViewState["GridMultiselectActive"] = value;
            }
        }


        public string GalroZaCallbackQuery
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {

            }
        }

        public string GalroZaCallbackMessage
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {

            }
        }

        /// <summary>
        /// Delegates to Visible. A control that is not visible is not rendered, so in multi mode no
        /// hidden field reaches the form and the next postback reads no value.
        /// </summary>
        public bool GalroZaVisible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                Visible = value;
            }
        }

        public string GalroZaRequireMsg
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {

            }
        }

        /// <summary>
        /// 入力・表示可能な最大文字長を設定/取得します。
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Behavior"),
        DefaultValue(0),
        Description("表示可能な長さを設定します")]
        public int GalroZaMaxLength
        {
            get
            {
                object ret = ViewState["GalroZaMaxLength"];
                return ((ret != null) ? (int)ret : 0);
            }
            set
            {
                ViewState["GalroZaMaxLength"] = value;
            }
        }

        public string GalroZaValidateReq
        {
            set
            {
            }
            get
            {
                throw new NotImplementedException();
            }
        }

        public string GalroZaValidateMsg
        {
            set
            {
            }
            get
            {

                throw new NotImplementedException();
            }
        }

        public string GalroZaValidateGroup
        {
            get
            {
                // Passes straight through to the list control's ValidationGroup.
                return ValidationGroup;
            }
            set
            {
                ValidationGroup = value;
            }
        }

        public string GalroZaTooltip
        {
            set
            {
                // ToolTip also decides whether Render adds the tips class when
                // Configure.JQUERY_TIP is on.
                this.ToolTip = value;
            }
            get
            {
                return this.ToolTip;
            }
        }

        public System.Web.UI.WebControls.Unit GalroZaWidth
        {
            set
            {
                Width = value;
            }
            get
            {
                return Width;
            }
        }

        public System.Web.UI.WebControls.Unit GalroZaHeight
        {
            set
            {
                Height = value;
            }
            get
            {
                return Height;
            }
        }


        public event EventHandler BindParams;
        public void onBindParams()
        {
            throw new NotImplementedException();
        }
        public SqlParameter[] GalroZaBindedParams
        {
            get
            {
                throw new System.NotImplementedException();
            }
            set
            {
                throw new System.NotImplementedException();
            }
        }

        public bool GalroZaACEnable
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {

            }

        }

        public string GalroZaACServicePath
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {

            }
        }

        public string GalroZaACServiceMethod
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {

            }
        }

        public int GalroZaACMinPrefixLength
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
            }
        }

        public string GalroZaACContextKey
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {

            }
        }

        public int GalroZaACCompletionSetCount
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {

            }
        }

        /// <summary>
        /// multipleを指定すると、複数選択可能となります。他、値指定が必要です。このSelectで選択したOptionのvalueがすべて「$$」と値区切りを指定した文字列で格納されます。
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Behavior"),
        DefaultValue(""),
        Description("formatを指定すると、複数選択可能となります。他、値指定が必要です。このSelectで選択したOptionのvalueがすべて「$$」と値区切りを指定した文字列で格納されます。")]
        public string GalroZaFormat
        {
            get
            {
                // Only emptiness matters in this class: any non-empty text, whatever it says,
                // switches GalroZaValue, Render and the hidden-field round trip into multi mode.
                string ret = (string)ViewState["GalroZaFormat"];
                return ((ret != null) ? ret : "");
            }
            set
            {
                ViewState["GalroZaFormat"] = value;
            }
        }

        /// <summary>
        /// 水型の文字列を取得/設定します。入力欄に薄くヒントが表示されます。
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("ヒント文を画面に埋め込みます")]
        public string GalroZaWaterText
        {
            get
            {
                String ret = (String)ViewState["GalroZaWaterText"];
                return ((ret != null) ? ret : "");
            }
            set
            {
                ViewState["GalroZaWaterText"] = value;
            }
        }

        /// <summary>
        /// キャプション付け先コントロールまたはパネルコントロールのIDを取得/設定します。
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("キャプション付け先コントロールまたはパネルコントロールのIDを取得/設定")]
        public String GalroZaCaptionCtrlID
        {
            get
            {
                // Unset reads as an empty string rather than null.
                string ret = (string)ViewState["CaptionCtrlID"];
                return ((ret != null) ? ret : "");
            }
            set
            {
                ViewState["CaptionCtrlID"] = value;
            }
        }

        /// <summary>
        /// ゾーンIDを取得/設定します。
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Behavior"),
        DefaultValue(""),
        Description("エリア指定用ゾーンIDを指定")]
        public String GalroZaZoneID
        {
            get
            {
                // Stored as given but read back in lower case, so assigning "AreaA" reads "areaa".
                string ret = (string)ViewState["ZoneID"];
                return ((ret != null) ? ret.ToLower() : "");
            }
            set
            {
                ViewState["ZoneID"] = value;
            }
        }

        /// <summary>
        /// ClassNameを取得/設定します
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Description("CSSのClassNameを取得/設定")]
        public String GalroZaClassName
        {
            get
            {
                // Render appends this after its generated classes, separated by a space, only when
                // it is non-empty.
                string ret = (string)ViewState["GalroZaClassName"];
                return ((ret != null) ? ret : "");
            }
            set
            {
                ViewState["GalroZaClassName"] = value;
            }
        }

        /// <summary>
        /// type属性
        /// </summary>
        /// <value></value>
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Description("type属性")]
        public String GalroZaType
        {
            get
            {
                string ret = (string)ViewState["GalroZaType"];
                // Unset reads as an empty string rather than null.
                return ((ret != null) ? ret : "");
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }
    }
}
