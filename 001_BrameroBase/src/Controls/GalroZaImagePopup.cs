/*
 * Renders a clickable img that opens a popup form through script from ButtonScript, following
 * GalroZaButtonPopup but deriving from plain Control. It has its own overI, outI and pressI hover
 * handlers and an "ibtn" class. Every setting lives in ViewState. In the Child form place,
 * CreateChildControls registers the "pm" startup script for ModalAdvanced, and Render writes the
 * CSJSRequestObject.js resource inline before the image. The onclick is the combined popup script
 * when a modal link or return target is set, and GalroZaOnClick alone otherwise.
 */
using System.Web;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Web.UI;
using Bramero.Base.Configuration;
using Bramero.Base.Controls.Support;
using Bramero.Base.BaseClass;

namespace Bramero.Base.Controls {
    [ToolboxData("<{0}:GalroZaImagePopup runat=server />"),
    ToolboxBitmap(typeof(GalroZaImagePopup), "Resource.GalroZaButton.bmp")]
    public class GalroZaImagePopup : System.Web.UI.Control {

        /// <summary>
        /// Used only as a carrier to write the script block; it is rendered directly and never
        /// added to Controls.
        /// </summary>
        private System.Web.UI.WebControls.Literal liJavaScript = new System.Web.UI.WebControls.Literal();

        /// <summary>
        /// Shares the "pm" startup script key with GalroZaButtonPopup, so mixing both controls on one
        /// page still registers the script once.
        /// </summary>
        protected override void CreateChildControls() {
            // This runs before rendering, while startup scripts can still be registered; the
            // defaults ModalAdvanced and Parent register nothing until FormPlace is set to Child.
            if (GalroZaModalKind == eModalKind.ModalAdvanced) {
                if (GalroZaFormPlace == eFormPlace.Child) {
                    if (!Page.ClientScript.IsStartupScriptRegistered("pm")) {
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "pm", ButtonScript.GetStartupScript(this), true);
                    }
                }
            }
            base.CreateChildControls();
        }

        protected override void Render(HtmlTextWriter writer) {
            // The resource is written inline on each render, once for each child-mode image, and
            // is not deduplicated the way a registered script is.
            if (GalroZaFormPlace == eFormPlace.Child) {
                string javaScript = ButtonScript.GetEmbeddedContent("Bramero.Base.Controls.Resource.CSJSRequestObject.js");
                liJavaScript.Text = "<script>" + javaScript + "</script>";
                liJavaScript.RenderControl(writer);
            }
            if (GalroZaModalFormLink != "" || GalroZaReturnToControl != "") {
                // Unlike GalroZaButtonPopup, the popup script here is emitted without JSCompress.
                writer.AddAttribute("onclick", getPopupScript());
            } else if (GalroZaOnClick != "") {
                writer.AddAttribute("onclick", Shareds.JSCompress(GalroZaOnClick));
            }
            
            // src is written even when GalroZaSrc is empty.
            writer.AddAttribute(HtmlTextWriterAttribute.Src, GalroZaSrc);
            // GalroZaStyle is the only styling route, because Control has no Style or Width of its
            // own.
            if (GalroZaStyle != "")
                writer.AddAttribute(HtmlTextWriterAttribute.Style, GalroZaStyle);

            // With JQUERY_TIP on and a tooltip present, the class is "ibtn tips"; otherwise it is
            // plain "ibtn". Unlike the button, no extra class name is appended.
            if (Configure.JQUERY_TIP)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "ibtn" + (GalroZaToolTip != "" ? " tips" : ""));
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "ibtn");
            
            // title is written even when it is empty.
            writer.AddAttribute(HtmlTextWriterAttribute.Title, GalroZaToolTip);
            // The server ID is written rather than ClientID, so inside a naming container the
            // client id differs from GalroZaButtonPopup's.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ID);
            // These handler names differ from the button's over, out and press, so a page that
            // uses both controls needs both sets of functions.
            writer.AddAttribute("onmousemove", "overI(this);");
            writer.AddAttribute("onmouseout", "outI(this);");
            writer.AddAttribute("onmousedown", "pressI(this);");
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }

        /// <summary>
        /// Client click order: GalroZaOnClick, popup script, GalroZaOnAfterClick.
        /// </summary>
        private string getPopupScript() {
            // No separator is added between fragments, so GalroZaOnClick must end its own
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
        /// Used only through getPopupScript, so it runs only when a modal link or return target is
        /// set.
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
                // Unset means Parent: no startup registration and no inline resource.
                return ViewState["FormPlace"] == null ? eFormPlace.Parent : (eFormPlace)ViewState["FormPlace"];
            }
            set {
                ViewState["FormPlace"] = value;
            }
        }

        [Category("Bramero"),
        Description("Image's source."),
        Browsable(true),
        DefaultValue("")]
        public string GalroZaSrc {
            get {
                object temp_IsDeep = ViewState["Src"];
                return temp_IsDeep == null ? string.Empty : ((string)temp_IsDeep);
            }
            set {
                ViewState["Src"] = value;
            }
        }

        [Category("Bramero"),
        Description("Image's style."),
        Browsable(true),
        DefaultValue("")]
        public string GalroZaStyle {
            // Stored under the ViewState key "Style" and emitted verbatim as the style attribute
            // when non-empty.
            get {
                object temp_IsDeep = ViewState["Style"];
                return temp_IsDeep == null ? string.Empty : ((string)temp_IsDeep);
            }
            set {
                ViewState["Style"] = value;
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
                // Defaults to 600 when unset, and the height below defaults to 200; a stored value
                // that is not an int makes the cast throw.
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
                // Checked together with the link: either one being non-empty switches onclick to
                // the popup script.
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
        Description("Popup button's modal form kind."),
        Browsable(true),
        DefaultValue("")]
        public eModalKind GalroZaModalKind {
            get {
                // Unset means ModalAdvanced, the only kind CreateChildControls acts on.
                return ViewState["ModalKind"] == null ? eModalKind.ModalAdvanced : (eModalKind)ViewState["ModalKind"];
            }
            set {
                ViewState["ModalKind"] = value;
            }
        }
        #endregion

    }
}
