/*
 * Renders a plain button input (type="button") whose client events open a popup form through
 * script built by ButtonScript. Every setting lives in ViewState, so it survives postback.
 * CreateChildControls registers the shared "pm" startup script when the popup is ModalAdvanced and
 * placed in a child page. Render then writes the embedded request-object script inline in that
 * same child mode, followed by the input itself. The input's onclick is the combined popup script
 * when a modal link or return target is set, and GalroZaOnClick alone otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Bramero.Base.Configuration;
using Bramero.Base.BaseClass;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls {
    [ToolboxData("<{0}:GalroZaButtonPopup runat=server />"),
     DefaultProperty("Text"),ToolboxBitmap(typeof(GalroZaButtonPopup), "Resource.GalroZaButton.bmp")]
    public class GalroZaButtonPopup : WebControl {

        private GalroZaStyle StyleSchema = new GalroZaStyle();
        private Literal liJavaScript = new Literal();


        /// <summary>
        /// Startup scripts must be registered before the page renders, so registration sits here
        /// rather than in Render. With the defaults, ModalAdvanced and Parent, nothing is
        /// registered; only setting FormPlace to Child turns it on.
        /// </summary>
        protected override void CreateChildControls() {
            if (GalroZaModalKind == eModalKind.ModalAdvanced) {
                if (GalroZaFormPlace == eFormPlace.Child) {
                    if (!Page.ClientScript.IsStartupScriptRegistered("pm")) {
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "pm", ButtonScript.GetStartupScript(this), true);
                    }
                }
            }
            StyleSchema = Support.Support.getGalroZaStyle(this);
            StyleSchema.registerButtonScripts = true;

            base.CreateChildControls();
        }

        protected override void Render(HtmlTextWriter writer) {

            // In child mode the embedded CSJSRequestObject.js resource is written inline ahead of
            // the input on every render, so each child-mode button writes its own copy, unlike the
            // startup script above.
            if (GalroZaFormPlace == eFormPlace.Child) {
                string javaScript = ButtonScript.GetEmbeddedContent("Bramero.Base.Controls.Resource.CSJSRequestObject.js");
                liJavaScript.Text = "<script>" + javaScript + "</script>";
                liJavaScript.RenderControl(writer);
             }

            // Without a server ID no id attribute is written; with one, ClientID carries any
            // naming-container prefix.
            if (this.ID != null) {
                writer.AddAttribute(HtmlTextWriterAttribute.Id , this.ClientID);
            }

            // over, out and press are client functions the page must define; each receives the
            // input element itself.
            writer.AddAttribute("onmousemove", "over(this);");
            writer.AddAttribute("onmouseout", "out(this);");
            writer.AddAttribute("onmousedown", "press(this);");
            // A modal link or a return target takes precedence: GalroZaOnClick then runs before the
            // popup script instead of alone.
            if (GalroZaModalFormLink != "" || GalroZaReturnToControl != "")
                writer.AddAttribute("onclick", Shareds.JSCompress(getPopupScript()));
            else if (GalroZaOnClick != "") {
                writer.AddAttribute("onclick", Shareds.JSCompress(GalroZaOnClick));
            }

            // GalroZaText becomes the value attribute, which is the caption a button input shows.
            writer.AddAttribute(HtmlTextWriterAttribute.Value, GalroZaText);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");

            // With JQUERY_TIP on, "tips" is added only when there is a tooltip: tooltip "Save" and
            // class "wide" give "btn tips wide". With it off the same settings give "btn wide".
            if (Configure.JQUERY_TIP)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "btn" + (GalroZaToolTip != "" ? " tips" : "") + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "btn" + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));

            // The title is written even when the tooltip is empty, giving title="".
            writer.AddAttribute(HtmlTextWriterAttribute.Title, GalroZaToolTip);
            // Only the number of Width is used, and px is always appended: GalroZaWidth set to
            // Unit.Pixel(120) renders width:120px;.
            if (Width.Value > 0) {
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "width:" + Width.Value.ToString() + "px;");
            }

            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

        }

        /// <summary>
        /// Client click order: GalroZaOnClick first, then the popup script, then GalroZaOnAfterClick.
        /// </summary>
        private string getPopupScript() {
            // The three fragments are joined with no separator, so GalroZaOnClick must end its own
            // statement when more script follows it.
            return GalroZaOnClick +
            ButtonScript.GetScript(this) +
            GalroZaOnAfterClick;
        }

        #region 寫其他版本時可刪除
        [Category("Bramero"),
                Description("Popup button's onclick event."),
                Browsable(true),
                DefaultValue("")]
        public string GalroZaOnClick {
            get {
                object temp_IsDeep = ViewState["OnClick"];
                return temp_IsDeep == null ? string.Empty : ((string)temp_IsDeep);
            }
            set {
                ViewState["OnClick"] = value;
            }
        }

        /// <summary>
        /// Has no designer attributes and is used only inside getPopupScript, so without a modal
        /// link or return target it never runs.
        /// </summary>
        public string GalroZaOnAfterClick {
            get {
                object temp_IsDeep = ViewState["OnAfterClick"];
                return temp_IsDeep == null ? string.Empty : ((string)temp_IsDeep);
            }
            set {
                ViewState["OnAfterClick"] = value;
            }
        }

        [Category("Bramero"),
        Description("SubForm' place is in child page."),
        Browsable(true),
        DefaultValue("")]
        public eFormPlace GalroZaFormPlace {
            get {
                // Unset means Parent, which skips both the startup registration and the inline
                // script resource.
                return ViewState["FormPlace"] == null ? eFormPlace.Parent : (eFormPlace)ViewState["FormPlace"];
            }
            set {
                ViewState["FormPlace"] = value;
            }
        }

        [Category("Bramero"),
        Description("Popup button's modal form link."),
        Browsable(true),
        DefaultValue("")]
        public string GalroZaModalFormLink {
            get {
                object temp_IsDeep = ViewState["ModalFormLink"];
                return temp_IsDeep == null ? string.Empty : ((string)temp_IsDeep);
            }
            set {
                ViewState["ModalFormLink"] = value;
            }
        }

        [Category("Bramero"),
        Description("Popup button's modal form width."),
        Browsable(true),
        DefaultValue("")]
        public int GalroZaModalWidth {
            get {
                // Defaults to 600 when never set; a stored value that is not an int makes the cast
                // throw.
                return ViewState["ModalWidth"] == null ? 600 : ((int)ViewState["ModalWidth"]);
            }
            set {
                ViewState["ModalWidth"] = value;
            }
        }

        [Category("Bramero"),
        Description("Popup button's modal form width."),
        Browsable(true),
        DefaultValue("")]
        public int GalroZaModalHeight {
            get {
                // Defaults to 200 when never set.
                return ViewState["ModalHeight"] == null ? 200 : ((int)ViewState["ModalHeight"]);
            }
            set {
                ViewState["ModalHeight"] = value;
            }
        }

        [Category("Bramero"),
        Description("The modal form response Control.ID."),
        Browsable(true),
        DefaultValue("")]
        public string GalroZaReturnToControl {
            get {
                object temp_IsDeep = ViewState["ReturnToControl"];
                return temp_IsDeep == null ? string.Empty : ((string)temp_IsDeep);
            }
            set {
                ViewState["ReturnToControl"] = value;
            }
        }

        [Category("Bramero"),
        Description("Button's text."),
        Browsable(true),
        DefaultValue("")]
        public string GalroZaText {
            get {
                object temp_IsDeep = ViewState["Text"];
                return temp_IsDeep == null ? string.Empty : ((string)temp_IsDeep);
            }
            set {
                ViewState["Text"] = value;
            }
        }

        [Category("Bramero"),
        Description("Button's tool tip."),
        Browsable(true),
        DefaultValue("")]
        public string GalroZaToolTip {
            get {
                object temp_IsDeep = ViewState["ToolTip"];
                return temp_IsDeep == null ? string.Empty : ((string)temp_IsDeep);
            }
            set {
                ViewState["ToolTip"] = value;
            }
        }
        [Category("Bramero"),
        Description("Button's width."),
        Browsable(true),
        DefaultValue("")]
        public Unit GalroZaWidth {
            // Wraps WebControl.Width, so a width set here or through Width is the value Render
            // checks.
            get {
                return this.Width;
            }
            set {
                this.Width = value;
            }
        }
        [Category("Bramero"),
        Description("Button's height."),
        Browsable(true),
        DefaultValue("")]
        public Unit GalroZaHeight {
            get {
                return this.Height;
            }
            set {
                this.Height = value;
            }
        }

        [Category("Bramero"),
        Description("Popup button's modal form kind."),
        Browsable(true),
        DefaultValue("")]
        public eModalKind GalroZaModalKind {
            get {
                // Unset means ModalAdvanced, the only kind for which CreateChildControls registers
                // the startup script.
                return ViewState["ModalKind"] == null ? eModalKind.ModalAdvanced : (eModalKind)ViewState["ModalKind"];
            }
            set {
                ViewState["ModalKind"] = value;
            }
        }

        [Category("Bramero"),
        Description(""),
        Browsable(true),
        DefaultValue("")
        ]
        public string GalroZaClassName {
            get {
                // Appended after "btn" (and "tips") in the class attribute; an empty value adds
                // nothing.
                string temp = (string)this.ViewState["GalroZaClassName"];
                return temp == null ? "" : temp;
            }
            set {
                this.ViewState["GalroZaClassName"] = value;
            }
        }
        #endregion

    }
}
