/*
 * Wraps the AJAX Control Toolkit ComboBox so that it offers the same value and appearance
 * properties as the drop-down controls. GalroZaValue maps onto SelectedValue; it resets to the
 * first item on null and adds the value as a new item when the list lacks it. Read-only state
 * lives on the inner text box and button rather than in view state. The view-state-backed
 * alignment, case, required and colour properties feed getStyle, whose result Render copies onto
 * the text box and the option list. Render also sets the child controls' classes, button content
 * and script handlers, and forces inline render mode before the ComboBox writes its output.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bramero.Base.Controls.Support;
using System.Security.Authentication;
using AjaxControlToolkit;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// ControlValueProperty names GalroZaValue as the value that data-source control parameters
    /// read from this control, so that getter's null-or-string result is what those parameters
    /// receive.
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:GalroZaDropDownListAJAX runat=server Text=text />")]
    [ToolboxBitmap(typeof(GalroZaDropDownList), "Resource.GalroZaDropDownList.bmp")]
    [ControlValueProperty("GalroZaValue")]    
    public class GalroZaDropDownListAJAX :
         AjaxControlToolkit.ComboBox, IARxControl
    {
        public object GalroZaValue
        {
            get
            {
                // Only an empty-valued first item reads as null. Unlike the drop-down there is no
                // -1 check, so with nothing selected the result is whatever SelectedValue reports,
                // passed through GetValue.
                if (SelectedIndex == 0 && SelectedValue.ToString() == "")
                    return null;
                return GetValue(SelectedValue.ToString());
            }

            set
            {
                // Unlike the drop-down, null or DBNull moves the selection to the first item
                // instead of leaving it unchanged.
                if (value == DBNull.Value || value == null)
                {
                    SelectedIndex = 0;
                    return;
                }
                // An unlisted value makes the assignment throw. The catch adds an item whose text
                // and value are both the value itself, with no "~" mark, and selects it. Example:
                // assigning "Z9" to a list of A1 and B2 adds ("Z9", "Z9").
                try
                {
                    this.SelectedValue = value.ToString();
                }
                catch (Exception ex)
                {

                    this.Items.Add(new ListItem(value.ToString(), value.ToString()));
                    this.SelectedValue = value.ToString();
                }
                // Handles an assignment that returned without error but left a different
                // selection, by adding the same plain item. After the catch has run the values
                // already match, so no second item is added.
                if (this.SelectedValue != value.ToString())
                {
                    this.Items.Add(new ListItem(value.ToString(), value.ToString()));
                    this.SelectedValue = value.ToString();
                }
            }
        }

        /// <summary>
        /// The setter disables the drop button and makes the text box read-only, but the getter
        /// reports only the text box's flag, so the two can disagree if the inner controls are
        /// changed directly.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return TextBoxControl.ReadOnly;
            }
            set
            {
                ButtonControl.Enabled = !value;
                TextBoxControl.ReadOnly = value;
            }
        }

        /// <summary>
        /// Null becomes an empty string and anything else its ToString result; for example 7 gives
        /// "7".
        /// </summary>
        public string GetValue(object value)
        {
            return (value == null ? "" : value).ToString();
        }


        /// <summary>
        /// Same order as the drop-down, but GalroZaStyle is not appended here because its accessor
        /// throws.
        /// </summary>
        private String getStyle()
        {
            StringBuilder oRETURN = new StringBuilder();

            // Upper, Lower and Title emit a text-transform; Password, None and any other value
            // emit nothing.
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

            // GalroZaAlign falls back to Left when unset, so a left alignment is written unless
            // another value was stored.
            if (GalroZaAlign == GalroZaControlTextAlign.Center)
            {
                oRETURN.Append("text-align: center;");
            }
            if ( GalroZaAlign == GalroZaControlTextAlign.Right)
            {
                oRETURN.Append("text-align: right;");
            }
            if ( GalroZaAlign == GalroZaControlTextAlign.Left)
            {
                oRETURN.Append("text-align: left;");
            }

            // As in the drop-down, the read-only colour wins over the required colour, but here
            // read-only comes from the text box. Example: Align Center, read-only, FontCase unset
            // and BGColorReadonly Color.FromArgb(192, 192, 192) give "text-align:
            // center;background-color: #C0C0C0;".
            if (GalroZaReadOnly)
            {
                oRETURN.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append(";");
            }
            else if (GalroZaRequire)
            {
                oRETURN.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append(";");
            }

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
                // An unset entry reads as Left.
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
        [Bindable(true),
        Category("Appearance"),
        DefaultValue(false),
        Description("コントロールを読み取り専用とします")]
        public bool GalroZaReadOnly
        {
            get
            {
                // Delegates to ReadOnly, so it reflects the text box and drives the text box and
                // button together.
                return ReadOnly;
            }
            set
            {
                ReadOnly = value;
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
                // Unset reads as false, so no required background is applied by default.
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
        /// Sets up the child controls and the writer just before base.Render, so these settings
        /// shape this render's output whatever the markup or earlier code set on the same children.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            // The text box is narrowed by 18 from the control width, presumably room for the
            // button, and applies only to a pixel width of at least 18. A width of 200 gives a text
            // box of 182.
            if (Width.Type == UnitType.Pixel && Width.Value >= 18)
                TextBoxControl.Width = new Unit(Width.Value -18);

            // The same generated style goes onto both the text box and the option list, so
            // alignment, case and colour match in the input and in the list.
            TextBoxControl.Attributes.Add("style", getStyle());

                // The fixed class names txt and btn replace any CssClass already set on the inner
                // text box and button.
                TextBoxControl.CssClass = "txt";

            

            OptionListControl.Attributes.Add("style", getStyle());
            ButtonControl.CssClass = "btn";
            // A label with the text "..." becomes the button's visible content.
            Label no = new Label();
            no.Text = "...";
            ButtonControl.Controls.Add(no);
            // These handlers call page-level script functions over, out and press with the button
            // element, so those functions must be defined on the page.
            ButtonControl.Attributes.Add("onmousemove", "over(this);");
            ButtonControl.Attributes.Add("onmouseout", "out(this);");
            ButtonControl.Attributes.Add("onmousedown", "press(this);");
            // The inline background image uses a relative path, which the browser resolves against
            // the page's URL.
            ButtonControl.Attributes.Add("style", "background-image:url('Images/s" + "" + ".gif');");


            // Inline render mode is forced right before base.Render and overrides any mode set in
            // markup.
            base.RenderMode = AjaxControlToolkit.ComboBoxRenderMode.Inline;
            
            // When GalroZaType is set, it is queued on the writer and lands on the first tag that
            // base.Render opens.
            if (!String.IsNullOrEmpty(this.GalroZaType))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, this.GalroZaType);
            }
            // Writes the combo box with the children as configured above.
            base.Render(writer);


        }


        public string GalroZaCallbackQuery
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new System.NotImplementedException();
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
                throw new System.NotImplementedException();
            }
        }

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
                throw new System.NotImplementedException();
            }
        }

        public int GalroZaMaxLength
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new System.NotImplementedException();
            }
        }

        public string GalroZaValidateReq
        {
            set
            {
                throw new NotImplementedException();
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
                throw new NotImplementedException();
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
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public string GalroZaTooltip
        {
            set
            {
            }
            get
            {
                throw new NotImplementedException();
            }
        }

        public System.Web.UI.WebControls.Unit GalroZaWidth
        {
            set
            {
                throw new NotImplementedException();
            }
            get
            {
                throw new NotImplementedException();
            }
        }

        public System.Web.UI.WebControls.Unit GalroZaHeight
        {
            set
            {
                throw new NotImplementedException();
            }
            get
            {
                throw new NotImplementedException();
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
                throw new System.NotImplementedException();
            }
            set
            {
                throw new System.NotImplementedException();
            }

        }

        public string GalroZaACServicePath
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

        public string GalroZaACServiceMethod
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

        public int GalroZaACMinPrefixLength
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

        public string GalroZaACContextKey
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

        public int GalroZaACCompletionSetCount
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
                throw new System.NotImplementedException();
            }
            set
            {
                throw new System.NotImplementedException();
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
                throw new System.NotImplementedException();
            }
            set
            {
                throw new System.NotImplementedException();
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
                throw new System.NotImplementedException();
            }
            set
            {
                throw new System.NotImplementedException();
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
                // Uses the same view-state key as the drop-down's property; unset reads as an
                // empty string rather than null.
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
                // Stored as given but read back in lower case, so "AreaA" becomes "areaa".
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
                // Unset reads as an empty string rather than null.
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
                // Render reads this and emits it as a type attribute only when it is non-empty.
                string ret = (string)ViewState["GalroZaType"];
                return ((ret != null) ? ret : "");
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }
    }
}
