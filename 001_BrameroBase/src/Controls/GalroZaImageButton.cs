namespace Bramero.Base.Controls {
    using System.ComponentModel;
    using System.Drawing;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Bramero.Base.BaseClass;
    using Bramero.Base.Controls.Support;
    using Bramero.Base.Configuration;

    /// <summary>
    /// الزر
    /// </summary>
    [ToolboxBitmap(typeof(GalroZaImageButton), "Resource.GalroZaButton.bmp")]
    [ToolboxData("<{0}:GalroZaImageButton runat=server />")]
    [DefaultProperty("Text")]
    public class GalroZaImageButton : System.Web.UI.WebControls.ImageButton, IARxKOBindableControl, IConfirmValidButton {

        /// <summary>
        /// نمط الزر
        /// </summary>
        private GalroZaStyle StyleSchema = new GalroZaStyle();
        /// <summary>
        /// البرمجيات البرنامجية
        /// </summary>
        private System.Web.UI.WebControls.Literal liJavaScript = new System.Web.UI.WebControls.Literal();

        public string GalroZaDebugScr {
            get {
                string s = (string)ViewState["DebugScr"];
                return s != null ? s : string.Empty;
            }
            set { ViewState["DebugScr"] = value; }
        }

        /// <summary>
        /// لتفعيل امكانية الضغط لمرة واحدة فقط
        /// استخدمها مع استخدام الحدث
        ///     OnClick="GalroZaImageButton1_Click"
        /// في التعليمة البرمجية يتم استخدام
        ///     this = (sender as GalroZaImageButton);
        ///     this.GalroZaOneClickToggle();
        /// </summary>
        public bool GalroZaOneClick {
            get {
                object o = (object)ViewState["GalroZaOneClick"];
                return o == null ? false : (bool)o;
            }
            set { ViewState["GalroZaOneClick"] = value; }
        }

        public bool GalroZaNoClick {
            get {
                object o = (object)ViewState["GalroZaNoClick"];
                return o == null ? false : (bool)o;
            }
            set { ViewState["GalroZaNoClick"] = value; }
        }

        /// <summary>
        /// الحدث الذي يتم عند الضغط عليه
        /// Attribute
        /// </summary>
        public string GalroZaOnClick {
            get {
                string s = (string)ViewState["OnClick"];
                return s != null ? s : string.Empty;
            }
            set { ViewState["OnClick"] = value; }
        }

        /// <summary>
        /// تستقبل صفة الفئة والتي قد تكون مهمة
        /// في تحديد خصائص الحاوية
        /// </summary>
        public string GalroZaClassName {
            get {
                string s = (string)ViewState["GalroZaClassName"];
                return s != null ? s : "";
            }
            set { ViewState["GalroZaClassName"] = value; }
        }

        /// <summary>
        /// قبل الاظهار
        /// </summary>
        /// <param name="e">المعاملات</param>
        protected override void OnPreRender(System.EventArgs e) {
            base.OnPreRender(e);
            // Script pieces are appended in a fixed order: debug text, the one-click guard,
            // validation, then either the confirm dialog or the direct postback; each later piece
            // assumes the earlier guard has run.
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            if (this.GalroZaDebugScr != string.Empty)
                s.Append(this.GalroZaDebugScr);
            if (this.GalroZaOneClick) {
                // The opacity value 50 written below doubles as a "click already taken" marker; a
                // second click sees it and returns without posting back again.
                s.Append("if(this.style.opacity==50) return false;");
                s.Append("this.style.cursor='wait';");
                // When validation fails, opacity, filter and cursor are reset so the button can be
                // clicked again after the user corrects the input.
                if (this.CausesValidation) {
                    s.Append("if (typeof(Page_ClientValidate) == 'function') { ");
                    // An empty validation group validates the whole page; a named group validates
                    // only that group.
                    if (this.ValidationGroup != "")
                        s.Append("if (Page_ClientValidate('").Append(this.ValidationGroup).Append("') == false) {this.style.opacity='';this.style.filter = ''; this.style.cursor='auto'; return false; }} ");
                    else
                        s.Append("if (Page_ClientValidate() == false) {this.style.opacity='';this.style.filter = ''; this.style.cursor='auto';return false; }} ");
                }
                // With a confirm message, the postback runs only inside the OK callback, so the
                // button is not dimmed and GalroZaOnClick is not run on this path.
                if (!string.IsNullOrEmpty(this.ConfirmMsg)) {
                    s.Append("alertify.set({");
                    s.Append("labels: {");
                    // Label texts and the message are escaped before they are placed inside
                    // single-quoted script strings.
                    s.Append("ok: '" + HttpUtility.JavaScriptStringEncode(ConfirmBtnOKText) + "',");
                    s.Append("cancel: '" + HttpUtility.JavaScriptStringEncode(ConfirmBtnCancelText) + "'");
                    s.Append("}");
                    s.Append("}); ");

                    s.Append("alertify.confirm('").Append(HttpUtility.JavaScriptStringEncode(this.ConfirmMsg)).Append("', function (e) {");
                    s.Append("if (e) {");
                    // The postback reference is emitted as script so the page posts back as if
                    // this button had been clicked, raising its server Click event.
                    s.Append(this.Page.ClientScript.GetPostBackEventReference(this, null));
                    s.Append("}else{");
                    s.Append("}});");
                } else {
                    if (this.GalroZaOnClick != "")
                        s.Append(this.GalroZaOnClick).Append(";");
                    s.Append("this.style.opacity = 50;");
                    s.Append("this.style.filter = 'alpha(opacity=50)';");
                    // GalroZaNoClick keeps the dimming and GalroZaOnClick script but leaves out the
                    // postback, so the click stays on the client.
                    if (!this.GalroZaNoClick) {
                        s.Append(this.Page.ClientScript.GetPostBackEventReference(this, null));
                    }
                }
                // Returning false stops the browser's own image-input submit; without it the form
                // would be posted a second time.
                s.Append("; return false;");
            }
            // Only one-click mode or debug text produces an onclick attribute; otherwise the
            // default image-button submit is left alone.
            if (s.Length > 0) {
                this.Attributes.Add("onclick", s.ToString().JSCompress());
            }

            //2020/01/09: الغاء الزر حسب حالة تحديد سجلات في الشبكة عند التفعيل
            // اسماء دوال في نوع الكيان المرتبط
            if (this.Enabled) {
                // A null value adds no binding; only an explicit false ties the button to the
                // single-selected-row state.
                if (this.GalroZaGridMultiselectActive.HasValue) {
                    if (!this.GalroZaGridMultiselectActive.Value) {
                        // The Knockout binding enables the button only while the bound view model
                        // reports exactly one selected grid row, and dims it to half opacity
                        // otherwise.
                        this.Attributes.Add("data-bind", "enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + ", style: { cursor: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == true ? 'pointer' : 'default', opacity: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == true ? '1' : '0.5', filter: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == true ? 'alpha(opacity=100)' : 'alpha(opacity=50)' }");
                    }
                }
            }
        }

        /// <summary>
        /// تنشيط الزر
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(System.EventArgs e) {
            base.OnInit(e);
        }

        protected override void CreateChildControls() {
            // The style schema is read from this control before the button script registration
            // flag is set on it.
            this.StyleSchema = Bramero.Base.Controls.Support.Support.getGalroZaStyle((WebControl)this);
            this.StyleSchema.registerButtonScripts = true;
            this.BorderWidth = Unit.Pixel(1);
            if (Configure.JQUERY_TIP) {
                // The "tips" class is added only when tooltips are configured and a ToolTip is
                // present.
                this.CssClass = "ibtn" + (this.ToolTip != "" ? " tips" : "");
            } else {
                this.CssClass = "ibtn";
            }
            this.Attributes.Add("onmousemove", "overI(this);");
            this.Attributes.Add("onmouseout", "outI(this);");
            this.Attributes.Add("onmousedown", "pressI(this);");
            if (!this.Enabled) {
                // A disabled button is drawn dimmed; an enabled one drops any inline style this
                // method set earlier.
                this.Attributes.Add("style", "opacity:50;filter:alpha(opacity=50);");
            } else {
                this.Attributes.Remove("style");
            }
            base.CreateChildControls();
        }

        /// <summary>
        /// Renders the contents of the control to the specified writer.
        /// </summary>
        /// <param name="writer">An <see cref="T:System.Web.UI.HtmlTextWriter" /> that represents the output stream to render HTML content on the client.</param>
        protected override void Render(HtmlTextWriter writer) {
            base.Render(writer);
        }

        /// <summary>
        /// عنوان الصورة
        /// </summary>
        public string GalroZaSrc {
            get { return this.ImageUrl; }
            set { this.ImageUrl = value; }
        }

        /// <summary>
        /// نمط الزر
        /// </summary>
        public string GalroZaStyle {
            get {
                string s = (string)ViewState["Style"];
                return s != null ? s : string.Empty;
            }
            set { ViewState["Style"] = value; }
        }

        /// <summary>
        /// تلميح الزر
        /// </summary>
        public string GalroZaToolTip {
            get {
                string s = (string)ViewState["ToolTip"];
                return s != null ? s : string.Empty;
            }
            set { ViewState["ToolTip"] = value; }
        }

        /// <summary>
        /// Three states: null means not tied to a grid; false means enabled only when one row is
        /// selected.
        /// </summary>
        public System.Nullable<bool> GalroZaGridMultiselectActive {
            get {
                return (System.Nullable<bool>)ViewState["GridMultiselectActive"];
            }
            set { ViewState["GridMultiselectActive"] = value; }
        }

        public string ConfirmBtnOKText {
            get;
            set;
        }

        public string ConfirmBtnOKStyle {
            get;
            set;
        }

        public string ConfirmBtnCancelText {
            get;
            set;
        }

        public string ConfirmBtnCancelStyle {
            get;
            set;
        }

        public string ConfirmTitle {
            get;
            set;
        }

        /// <summary>
        /// Non-empty text turns the one-click script into an alertify confirm before the postback;
        /// it has no effect unless GalroZaOneClick is true.
        /// </summary>
        public string ConfirmMsg {
            get;
            set;
        }
    }
}
