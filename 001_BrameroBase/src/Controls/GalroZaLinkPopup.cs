/*
 * Renders one anchor tag whose behaviour comes from ViewState-backed properties, each getter
 * supplying a default when unset. CreateChildControls, which runs before Render in the page
 * lifecycle, may register a page startup script from ButtonScript for advanced modal links placed
 * in a child form. Render then writes an inline script block from an embedded resource for child
 * forms, followed by the anchor itself. The anchor's onclick is either GalroZaOnClick alone or
 * GalroZaOnClick followed by ButtonScript.GetScript(this), which receives the whole control and so
 * can read its modal size, link and return target.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Bramero.Base.Controls.Support;
using System.Drawing;
namespace Bramero.Base.Controls
{
    /// <summary>
    /// Renders an anchor whose click either opens a modal popup or runs GalroZaOnClick; all settings
    /// live in ViewState so they survive postbacks.
    /// </summary>
    [ToolboxData("<{0}:GalroZaLinkPopup runat=server />")]
    [ToolboxBitmap(typeof(GalroZaLinkPopup), "Resource.GalroZaButton.bmp")]
    public class GalroZaLinkPopup : System.Web.UI.Control
    {
        /// <summary>
        /// Never added to Controls here; Render fills its Text and renders it directly, so the
        /// script block lands just before the anchor.
        /// </summary>
        Literal liJavaScript = new Literal();
        protected override void CreateChildControls()
        {
            // With the defaults (ModalAdvanced and Parent) this test fails, so nothing is
            // registered unless GalroZaFormPlace is set to Child.
            if (this.GalroZaModalKind == eModalKind.ModalAdvanced && this.GalroZaFormPlace == eFormPlace.Child)
            {
                if (!this.Page.ClientScript.IsStartupScriptRegistered("pm"))
                {
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "pm", ButtonScript.GetStartupScript(this), true);
                }
            }

            base.CreateChildControls();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (this.GalroZaFormPlace == eFormPlace.Child)
            {
                // Emitted on every render of each Child-place link with no duplicate check, so
                // three such links put three copies of the script on the page.
                string script = ButtonScript.GetEmbeddedContent("Bramero.Base.Controls.Resource.CSJSRequestObject.js");

                this.liJavaScript.Text = "<script>" + script + "</script>";
                this.liJavaScript.RenderControl(writer);
            }

            // The id attribute uses ClientID, which carries the naming-container prefix, so client
            // script must look the anchor up by that value rather than by ID.
            if (this.ID != null)
                writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);

            // A modal link or return target takes precedence: GalroZaOnClick then runs before the
            // popup script. Only when both are empty is GalroZaOnClick emitted on its own; with all
            // three empty the link has no onclick.
            if (this.GalroZaModalFormLink != "" || this.GalroZaReturnToControl != "")
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Bramero.Base.BaseClass.Shareds.JSCompress(getPopupScript()));
            else if (this.GalroZaOnClick != "")
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Bramero.Base.BaseClass.Shareds.JSCompress(this.GalroZaOnClick));

            // The void href keeps a click from navigating, leaving onclick as the only action.
            writer.AddAttribute(HtmlTextWriterAttribute.Href, "javascript:void(0);");
            // GalroZaStyle follows the fixed declarations, so a value such as "cursor:default;"
            // overrides them.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "cursor:pointer;vertical-align:middle;" + this.GalroZaStyle);
            writer.AddAttribute(HtmlTextWriterAttribute.Title, this.GalroZaToolTip);
            // Under JQUERY_TIP the class is "tips" only when there is a tooltip; without one an
            // empty class attribute is still written.
            if (Bramero.Base.Configuration.Configure.JQUERY_TIP)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, (this.GalroZaToolTip != "") ? "tips" : "");
            writer.RenderBeginTag(HtmlTextWriterTag.A);

            // GalroZaText is written without HTML encoding, so markup in it is rendered as markup.
            writer.Write(GalroZaText);
            writer.RenderEndTag();
        }

        /// <summary>
        /// The two scripts are joined with nothing between them, so GalroZaOnClick needs its own
        /// trailing semicolon; "a()" would run straight into the popup script text.
        /// </summary>
        private string getPopupScript()
        {
            return this.GalroZaOnClick + ButtonScript.GetScript(this);
        }

        /// <summary>
        /// Unset string properties read as an empty string, which is what Render's != "" tests
        /// compare against.
        /// </summary>
        public string GalroZaOnClick
        {
            get
            {
                string s = (string)ViewState["OnClick"];
                if (s != null) return s; else return string.Empty;
            }
            set { ViewState["OnClick"] = value; }
        }

        public eFormPlace GalroZaFormPlace
        {
            get
            {
                return ViewState["FormPlace"] == null ? eFormPlace.Parent : (eFormPlace)ViewState["FormPlace"];
            }
            set { ViewState["FormPlace"] = value; }
        }

        public string GalroZaStyle
        {
            get
            {
                string s = (string)ViewState["Style"];
                if (s != null) return s; else return string.Empty;
            }
            set { ViewState["Style"] = value; }
        }

        public string GalroZaModalFormLink
        {
            get
            {
                string s = (string)ViewState["ModalFormLink"];
                if (s != null) return s; else return string.Empty;
            }
            set { ViewState["ModalFormLink"] = value; }
        }

        /// <summary>
        /// Width and height, 600 and 200 by default, are not read in this file; they reach the
        /// popup script only through the control passed to ButtonScript.GetScript.
        /// </summary>
        public int GalroZaModalWidth
        {
            get { return ViewState["ModalWidth"] == null ? 600 : (int)ViewState["ModalWidth"]; }
            set { ViewState["ModalWidth"] = value; }
        }

        public int GalroZaModalHeight
        {
            get { return ViewState["ModalHeight"] == null ? 200 : (int)ViewState["ModalHeight"]; }
            set { ViewState["ModalHeight"] = value; }
        }

        public string GalroZaReturnToControl
        {
            get
            {
                string s = (string)ViewState["ReturnToControl"];
                if (s != null) return s; else return string.Empty;
            }
            set { ViewState["ReturnToControl"] = value; }
        }

        public string GalroZaText
        {
            get
            {
                string s = (string)ViewState["Text"];
                if (s != null) return s; else return string.Empty;
            }
            set { ViewState["Text"] = value; }
        }

        public string GalroZaToolTip
        {
            get
            {
                string s = (string)ViewState["ToolTip"];
                if (s != null) return s; else return string.Empty;
            }
            set { ViewState["ToolTip"] = value; }
        }

        public eModalKind GalroZaModalKind
        {
            get { return ViewState["ModalKind"] == null ? eModalKind.ModalAdvanced : (eModalKind)ViewState["ModalKind"]; }
            set { ViewState["ModalKind"] = value; }
        }

    }
}
