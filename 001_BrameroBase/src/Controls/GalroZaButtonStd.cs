/*
 * Client-only button: Render writes an input of type button by hand, with the ClientID as id,
 * GalroZaText as value, the btn class with optional tips and a custom class, and the
 * over/out/press handlers. When GalroZaPopup is set it adds an onclick that opens that popup. It
 * never posts back. Because Render is replaced, WebControl's own attributes and styles are not
 * written; only what Render adds reaches the markup.
 */
namespace Bramero.Base.Controls
{
    using Bramero.Base.Controls.Support;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Bramero.Base.Configuration;

    [DefaultProperty("Text"), ToolboxData("<{0}:GalroZaButtonStd runat=server></{0}:GalroZaButtonStd>"), ToolboxBitmap(typeof(GalroZaButtonStd), "Resource.GalroZaButtonStd.bmp")]
    public class GalroZaButtonStd : WebControl
    {
        private GalroZaStyle StyleSchema = new GalroZaStyle();

        /// <summary>
        /// Button caption, stored under the ViewState key Text and rendered as the value attribute;
        /// null reads as empty.
        /// </summary>
        [DefaultValue(""), Bindable(true), Category("Appearance"), Localizable(true)]
        public string GalroZaText
        {
            get
            {
                string str = (string)this.ViewState["Text"];
                if (str != null)
                {
                    return str;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["Text"] = value;
            }
        }

        /// <summary>
        /// Name prefix of a client popup: a value such as pop1 produces onclick pop1_show(this,
        /// event). Empty renders no onclick.
        /// </summary>
        public string GalroZaPopup
        {
            get
            {
                string str = (string)this.ViewState["PopupName"];
                if (str != null)
                {
                    return str;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["PopupName"] = value;
            }
        }

        public string GalroZaOnClick
        {
            get
            {
                string str = (string)this.ViewState["OnClick"];
                if (str != null)
                {
                    return str;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["OnClick"] = value;
            }
        }

        public string GalroZaClassName
        {
            get
            {
                string str = (string)this.ViewState["GalroZaClassName"];
                if (str != null)
                {
                    return str;
                }
                return "";
            }
            set
            {
                this.ViewState["GalroZaClassName"] = value;
            }
        }


        protected override void Render(HtmlTextWriter writer)
        {
            int x = 0;
            // The schema is resolved at render time, and its script block is registered with this
            // type and its name as the key, so several buttons on one page add it only once.
            this.StyleSchema = Support.Support.getGalroZaStyle(this);
            this.StyleSchema.registerButtonScripts = true;
            if (x == 0)
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), this.GetType().Name, StyleSchema.getJScript(), true);
            else this.StyleSchema.registerButtonScripts = true;

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
            // Example: ToolTip "Help", GalroZaClassName "wide" and JQUERY_TIP on give class "btn
            // tips wide"; with JQUERY_TIP off the tooltip adds nothing.
            if (Configure.JQUERY_TIP)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "btn" + ((this.ToolTip != "") ? " tips" : "") + (((this.GalroZaClassName != "")) ? (" " + this.GalroZaClassName) : ""));
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "btn" + (((this.GalroZaClassName != "")) ? (" " + this.GalroZaClassName) : ""));
            writer.AddAttribute("onmousemove", "over(this);");
            writer.AddAttribute("onmouseout", "out(this);");
            writer.AddAttribute("onmousedown", "press(this);");
            if (GalroZaPopup != "")
                writer.AddAttribute("onclick", GalroZaPopup + "_show(this, event)");

            // RenderBeginTag followed directly by RenderEndTag writes a self-closed input with no
            // content.
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, GalroZaText);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);

            writer.RenderEndTag();
        }
    }
}
