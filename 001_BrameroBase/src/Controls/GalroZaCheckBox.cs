/*
 * A WebForms checkbox that keeps its extra settings in ViewState and renders them as inline style,
 * CSS classes, an optional input type and Knockout data-bind attributes. Render first calls
 * getStyle, which builds the style string and also maps GalroZaAlign onto the base TextAlign.
 * Render then queues the class and type attributes, adds grid bindings to the inner input, and
 * hands off to base.Render. GalroZaValue converts between Checked and 1 or 0, using GetValue to
 * parse incoming values. Most string properties read back as an empty string when they have never
 * been set.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Bramero.Base.Controls {
    /// <summary>
    /// Checkbox that keeps its GalroZa settings in view state so they survive postbacks. It reads and
    /// writes its value as 1 or 0 and can follow a grid's single-row selection through Knockout
    /// bindings.
    /// </summary>
    [
        DefaultProperty("Text"), 
        ToolboxData("<{0}:GalroZaCheckBox runat=server></{0}:GalroZaCheckBox>")
    ]
    public class GalroZaCheckBox : CheckBox, Support.IARxControl, Support.IARxKOBindableControl {
        #region 處理Value與傳回值
        /// <summary>
        /// Parses "true" or "false" in any letter case first, and otherwise any whole number, where
        /// non-zero means checked: "2" gives true, while "1.0" or "abc" give false. value must not
        /// be null because ToString is called on it, so GalroZaValue filters null and DBNull before
        /// calling.
        /// </summary>
        public bool GetValue(object value) {
            bool isBool;
            if (bool.TryParse(value.ToString(), out isBool)) {
                return isBool;
            } else {
                int isNum;
                // int.TryParse fails on blanks, decimals and numbers outside the Int32 range, so
                // "99999999999" yields false rather than throwing.
                return int.TryParse(value.ToString(), out isNum) && isNum != 0;
            }
        }
        /// <summary>
        /// Besides returning the style, this changes TextAlign as a side effect, and it runs inside
        /// Render so the change applies to the markup being written. On a CheckBox, TextAlign
        /// places the caption, so GalroZaAlign Right gives TextAlign.Left: the caption comes first
        /// and the box sits to its right. Any other GalroZaAlign value leaves TextAlign as it was.
        /// </summary>
        private string getStyle() {
            StringBuilder strBuild = new StringBuilder();
            if (this.GalroZaAlign == GalroZaControlTextAlign.Right) {
                this.TextAlign = TextAlign.Left;
            }
            if (this.GalroZaAlign == GalroZaControlTextAlign.Left) {
                this.TextAlign = TextAlign.Right;
            }
            // Read-only wins over required when both are set. GalroZaStyle is appended after the
            // colour, so its own background-color takes precedence.
            if (this.GalroZaReadOnly) {
                // ColorTranslator.ToHtml gives a name for named colours, such as "White", and
                // "#RRGGBB" otherwise.
                strBuild.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(this.GalroZaBGColorReadonly)).Append(";");
            } else if (this.GalroZaRequire) {
                strBuild.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(this.GalroZaBGColorRequire)).Append(";");
            }

            // GalroZaStyle is appended verbatim with no separator added, so each declaration it
            // holds must carry its own semicolon.
            strBuild.Append(this.GalroZaStyle);
            return strBuild.ToString();
        }
        protected override void Render(HtmlTextWriter writer) {
            // Attributes added to the writer are held until the next tag that base.Render opens,
            // so these lines must run before base.Render.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());
            if (Bramero.Base.Configuration.Configure.JQUERY_TIP) {
                // The class always starts with "txt". With ToolTip "Help" and GalroZaClassName
                // "big", this gives "txt tips big". ToolTip reads as "" when unset, so the "tips"
                // marker only appears for a real tooltip.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (this.ToolTip != "" ? " tips" : "") + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            } else {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            }

            // Grid bindings are skipped when read-only, because the control is already disabled
            // and must stay so. A null GalroZaGridMultiselectActive adds no binding at all.
            if (!this.GalroZaReadOnly) {
                // GalroZaGridMultiselectActive has three states. Null adds no binding, true adds
                // the checked binding, and false adds the enable and style binding.
                if (this.GalroZaGridMultiselectActive.HasValue) {
                    if (this.GalroZaGridMultiselectActive.Value) {
                        // InputAttributes go onto the inner input element, not the tag that takes
                        // the writer's queued attributes. When the grid observable is false, the
                        // checked binding receives null and the box shows unchecked. Otherwise it
                        // is given the element's current checked state, so the box keeps what it
                        // had.
                        this.InputAttributes.Add("data-bind", "checked: " + Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? null : $element.checked");
                    } else {
                        // Enables the box only while exactly one grid row is selected. When the
                        // observable is false, the background is the read-only colour. Otherwise
                        // it is the require colour if GalroZaRequire is set, or white if not.
                        this.InputAttributes.Add("data-bind", "enable: " + Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + ", style: { backgroundColor: " + Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? '" + System.Drawing.ColorTranslator.ToHtml(this.GalroZaBGColorReadonly) + "' : '" + (this.GalroZaRequire ? System.Drawing.ColorTranslator.ToHtml(this.GalroZaBGColorRequire) : "white") + "' }");
                    }
                }
            }

            // When GalroZaType is empty, no type attribute is queued here and the base rendering
            // decides the input type.
            if (!string.IsNullOrEmpty(this.GalroZaType)) {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, this.GalroZaType);
            }

            // Emits the markup, consuming the style and class attributes queued above.
            base.Render(writer);
        }
        /// <summary>
        /// The getter returns a boxed int rather than a bool, so callers storing it get 1 or 0. The
        /// setter treats null and DBNull as unchecked. Any other value goes through GetValue, so
        /// "TRUE" or 5 checks the box and "x" clears it.
        /// </summary>
        public object GalroZaValue {
            get { return this.Checked ? 1 : 0; }
            set {
                this.Checked = value != null && value != DBNull.Value && GetValue(value);
            }
        }
        #endregion
        #region 取得或設定顯示的格式
        /// <summary>
        /// Reads back "0" when no format has been stored.
        /// </summary>
        public string GalroZaFormat {
            get {
                string format = (string)ViewState["Format"];
                if (format != null) {
                    return format;
                } else {
                    return "0";
                }
            }
            set {
                this.ViewState["Format"] = value;
            }
        }
        #endregion
        #region 取得或設定對齊方式
        /// <summary>
        /// Defaults to Left, which getStyle turns into TextAlign.Right, placing the caption after
        /// the box.
        /// </summary>
        public GalroZaControlTextAlign GalroZaAlign {
            get {
                object align = this.ViewState["Align"];
                if (align != null) {
                    return (GalroZaControlTextAlign)align;
                } else {
                    return GalroZaControlTextAlign.Left;
                }
            }
            set {
                this.ViewState["Align"] = value;
            }
        }
        #endregion
        #region 取得或設定Callback函式
        public string GalroZaCallbackQuery {
            get {
                string callback = (string)this.ViewState["CallbackQuery"];
                if (callback != null) {
                    return callback;
                } else {
                    return "";
                }
            }
            set {
                this.ViewState["CallbackQuery"] = value;
            }
        }
        #endregion
        #region 取得或設定Callback的參數
        public string GalroZaCallbackMessage {
            get {
                string callbackMessage = (string)this.ViewState["CallbackMessage"];
                if (callbackMessage != null) {
                    return callbackMessage;
                } else {
                    return "";
                }
            }
            set {
                this.ViewState["CallbackMessage"] = value;
            }
        }
        #endregion
        #region 取得或設定必填時的背景色
        /// <summary>
        /// Unset reads as Color.Empty. A stored value must be a Color, or the cast throws.
        /// </summary>
        public System.Drawing.Color GalroZaBGColorRequire {
            get {
                object bgColor = this.ViewState["BGColorRequire"];
                if (bgColor != null) {
                    return (System.Drawing.Color)bgColor;
                } else {
                    return System.Drawing.Color.Empty;
                }
            }
            set {
                this.ViewState["BGColorRequire"] = value;
            }
        }
        #endregion
        #region 取得或設定唯讀時的背景色
        public System.Drawing.Color GalroZaBGColorReadonly {
            get {
                object bgColor = this.ViewState["BGColorReadonly"];
                if (bgColor != null) {
                    return (System.Drawing.Color)bgColor;
                } else {
                    return System.Drawing.Color.Empty;
                }
            }
            set {
                this.ViewState["BGColorReadonly"] = value;
            }
        }
        #endregion
        #region 取得或設定是否唯讀
        /// <summary>
        /// Has no ViewState key of its own and simply inverts Enabled, so setting Enabled elsewhere
        /// changes this too. Render reads it to pick the background colour and to skip grid
        /// bindings.
        /// </summary>
        public bool GalroZaReadOnly {
            get {
                return !this.Enabled;
            }
            set {
                this.Enabled = !value;
            }
        }
        #endregion
        #region 取得或設定是否必填
        /// <summary>
        /// A missing key reads as false, so a checkbox is optional until this is set.
        /// </summary>
        public bool GalroZaRequire {
            get {
                object required = this.ViewState["Require"];
                return required != null && (bool)required;
            }
            set {
                this.ViewState["Require"] = value;
            }
        }
        #endregion
        #region 取得或設定最大輸入字数
        /// <summary>
        /// Reads back 0 when no maximum has been stored.
        /// </summary>
        public int GalroZaMaxLength {
            get {
                object maxLength = this.ViewState["MaxLength"];
                if (maxLength != null) {
                    return (int)maxLength;
                } else {
                    return 0;
                }
            }
            set {
                this.ViewState["MaxLength"] = value;
            }
        }
        #endregion
        #region 取得或設定輸入時顯示為英數時大小寫的轉換
        /// <summary>
        /// Reads back None when no case conversion has been stored.
        /// </summary>
        public GalroZaControlTextCase GalroZaFontCase {
            get {
                object fontcase = this.ViewState["FontCase"];
                if (fontcase != null) {
                    return (GalroZaControlTextCase)fontcase;
                } else {
                    return GalroZaControlTextCase.None;
                }
            }
            set {
                this.ViewState["FontCase"] = value;
            }
        }
        #endregion
        #region 取得或設定驗證條件
        /// <summary>
        /// Reads back "" when no condition has been stored.
        /// </summary>
        public string GalroZaValidateReq {
            get {
                string validateReq = (string)this.ViewState["ValidateReq"];
                if (validateReq != null) {
                    return validateReq;
                } else {
                    return "";
                }
            }
            set {
                this.ViewState["ValidateReq"] = value;
            }
        }
        #endregion
        #region 取得或設定驗證不符合條件的提示訊息
        public string GalroZaValidateMsg {
            get {
                string validateMessage = (string)this.ViewState["ValidateMsg"];
                if (validateMessage != null) {
                    return validateMessage;
                } else {
                    return "";
                }
            }
            set {
                this.ViewState["ValidateMsg"] = value;
            }
        }
        #endregion
        #region 取得或設定必填未填的提示訊息
        public string GalroZaRequireMsg {
            get {
                string requireMessage = (string)this.ViewState["RequireMsg"];
                if (requireMessage != null) {
                    return requireMessage;
                } else {
                    return "";
                }
            }
            set {
                this.ViewState["RequireMsg"] = value;
            }

        }
        #endregion
        #region 取得或設定Tooltip
        /// <summary>
        /// This property and the next three wrap base WebControl and Control properties directly.
        /// Their storage and defaults therefore come from the base class rather than from keys in
        /// this class.
        /// </summary>
        public string GalroZaTooltip {
            get {
                return this.ToolTip;
            }
            set {
                this.ToolTip = value;
            }
        }
        #endregion
        #region 取得或設定寬度
        public Unit GalroZaWidth {
            get {
                return this.Width;
            }
            set {
                this.Width = value;
            }
        }
        #endregion
        #region 取得或設定高度
        public Unit GalroZaHeight {
            get {
                return this.Height;
            }
            set {
                this.Height = value;
            }
        }
        #endregion
        #region 取得或設定是否顯示
        public bool GalroZaVisible {
            get {
                return this.Visible;
            }
            set {
                this.Visible = value;
            }
        }
        #endregion
        #region 綁定值事件
        public event EventHandler BindParams;
        /// <summary>
        /// Raises BindParams with this checkbox as sender, and does nothing when no handler is
        /// attached. Nothing in this class calls it, so the event fires only when outside code
        /// invokes this method.
        /// </summary>
        public void onBindParams() {
            if (this.BindParams != null) {
                BindParams(this, new EventArgs());
            }
        }
        #endregion
        #region 取得或設定綁定的參數
        /// <summary>
        /// On first read, the getter stores an empty array through the setter and then returns that
        /// same stored instance. Callers therefore never get null. An array they fill in place is
        /// the one held in ViewState.
        /// </summary>
        public System.Data.SqlClient.SqlParameter[] GalroZaBindedParams {
            get {
                if (this.ViewState["BindedParams"] == null) {
                    this.GalroZaBindedParams = new System.Data.SqlClient.SqlParameter[0];
                }
                return (System.Data.SqlClient.SqlParameter[])this.ViewState["BindedParams"];
            }
            set {
                this.ViewState["BindedParams"] = value;
            }
        }
        #endregion
        #region 取得或設定控件類型
        /// <summary>
        /// Render writes this as the type attribute only when it is non-empty.
        /// </summary>
        public string GalroZaType {
            get {
                string type = (string)this.ViewState["GalroZaType"];
                if (type != null) {
                    return type;
                }
                return "";
            }
            set {
                this.ViewState["GalroZaType"] = value;
            }
        }
        #endregion
        #region 取得或設定控件分組驗證
        /// <summary>
        /// Reads back "" when no group has been stored, as do the string properties below that keep
        /// a ViewState key.
        /// </summary>
        public string GalroZaValidateGroup {
            get {
                string validageGroup = (string)this.ViewState["ValidateGroup"];
                if (validageGroup != null) {
                    return validageGroup;
                }
                return "";
            }
            set {
                this.ViewState["ValidateGroup"] = value;
            }
        }
        #endregion
        #region 取得或設定是否啟用自動完成
        public bool GalroZaACEnable {
            get { return false; }
            set { }
        }
        #endregion
        #region 取得或設定自動完成的方法所在的頁面路徑
        public string GalroZaACServicePath {
            get { return ""; }
            set { }
        }
        #endregion
        #region 取得或設定自動完成的方法
        public string GalroZaACServiceMethod {
            get { return ""; }
            set { }
        }
        #endregion
        #region 取得或設定自動完成最少需要字數
        public int GalroZaACMinPrefixLength {
            get { return 0; }
            set { }
        }
        #endregion
        #region 取得或設定Context參數
        public string GalroZaACContextKey {
            get { return ""; }
            set { }
        }
        #endregion
        #region 取得或設定顯示的次數
        public int GalroZaACCompletionSetCount {
            get { return 0; }
            set { }
        }
        #endregion
        #region 取得或設定關聯文字控件ID
        public string GalroZaCaptionCtrlID {
            get { return ""; }
            set { }
        }
        #endregion
        #region 區域ID
        public string GalroZaZoneID {
            get { return ""; }
            set { }
        }
        #endregion
        #region 取得或設定自定義css
        /// <summary>
        /// getStyle appends this after the background colour, so a background-color given here
        /// overrides the computed one.
        /// </summary>
        public string GalroZaStyle {
            get {
                string style = (string)this.ViewState["GalroZaStyle"];
                if (style != null) {
                    return style;
                }
                return "";
            }
            set {
                this.ViewState["GalroZaStyle"] = value;
            }
        }
        #endregion
        #region 取得或設定空白時的填充外觀
        public string GalroZaWaterText {
            get {
                string waterText = (string)this.ViewState["GalroZaWaterText"];
                if (waterText != null) {
                    return waterText;
                }
                return "";
            }
            set {
                this.ViewState["GalroZaWaterText"] = value;
            }
        }
        #endregion
        #region 取得或設定ClassName
        /// <summary>
        /// Render appends this after "txt", and after "tips" when that applies, with a single space
        /// between them.
        /// </summary>
        public string GalroZaClassName {
            get {
                string className = (string)this.ViewState["GalroZaClassName"];
                if (className != null) {
                    return className;
                }
                return "";
            }
            set {
                this.ViewState["GalroZaClassName"] = value;
            }
        }
        #endregion
        #region 取得或設定GridMultiselectActive
        /// <summary>
        /// A missing key casts to null, which makes Render add no grid binding. True and false
        /// select the two binding forms in Render.
        /// </summary>
        public bool? GalroZaGridMultiselectActive {
            get {
                return (bool?)this.ViewState["GridMultiselectActive"];
            }
            set {
                this.ViewState["GridMultiselectActive"] = value;
            }
        }
        #endregion
    }
}
