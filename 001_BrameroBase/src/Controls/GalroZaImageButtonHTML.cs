namespace Bramero.Base.Controls {
    using System.ComponentModel;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Bramero.Base.BaseClass;
    using Bramero.Base.Controls.Support;
    using Bramero.Base.Configuration;

    /// <summary>
    /// الزر العادي - قيد التطوير
    /// </summary>
    [ToolboxBitmap(typeof(GalroZaImageButtonHTML), "Resource.GalroZaButton.bmp")]
    [ToolboxData("<{0}:GalroZaButtonInput runat=server />")]
    [DefaultProperty("Text")]
    public class GalroZaImageButtonHTML : WebControl, IConfirmValidButton {

        private GalroZaStyle StyleSchema = new GalroZaStyle();
        private System.Web.UI.WebControls.Literal liJavaScript = new System.Web.UI.WebControls.Literal();

        /// <summary>
        /// رسم الصندوق
        /// </summary>
        /// <param name="writer"></param>
        protected override void Render(System.Web.UI.HtmlTextWriter writer) {
            // GalroZaClassName is appended after "ibtn" and, when tooltips are configured and a
            // ToolTip is set, after "tips".
            if (Configure.JQUERY_TIP) writer.AddAttribute(HtmlTextWriterAttribute.Class, "ibtn" + (this.ToolTip != "" ? " tips" : "") + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : "")); else writer.AddAttribute(HtmlTextWriterAttribute.Class, "ibtn" + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
            writer.AddAttribute("onmousemove", "overI(this);");
            writer.AddAttribute("onmouseout", "outI(this);");
            writer.AddAttribute("onmousedown", "pressI(this);");
            // The debug script, when present, runs before GalroZaOnClick inside the same attribute,
            // separated by a space.
            if (Enabled && (this.GalroZaOnClick != "" || GalroZaDebugScr != string.Empty))
                writer.AddAttribute("onclick", ((GalroZaDebugScr != string.Empty ? GalroZaDebugScr + " " : "") + this.GalroZaOnClick).JSCompress());
            // The inline style is written only when a width is set, so GalroZaStyle on its own is
            // never rendered; GalroZaStyle is appended straight after the width and should begin with
            // a separator.
            if (this.GalroZaWidth != Unit.Empty)
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "border-width:1px; width:" + this.GalroZaWidth.ToString() + this.GalroZaStyle);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, this.GalroZaSrc);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "image");
            // The title comes from GalroZaToolTip, while the "tips" class checks the inherited
            // ToolTip, so the two must both be set for tooltip styling.
            writer.AddAttribute(HtmlTextWriterAttribute.Title, this.GalroZaToolTip);
            // pWidth and pHeight are written as custom attributes, and are written even when
            // empty.
            writer.AddAttribute("pwidth", this.pWidth);
            writer.AddAttribute("pheight", this.pHeight);
            // The disabled attribute is written only when the control is disabled; an enabled
            // button carries no attribute.
            if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            // The tag is rendered as img, while the type attribute above asks for an image input.
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
        }

        public string GalroZaDebugScr {
            get {
                string s = (string)ViewState["DebugScr"];
                return s != null ? s : string.Empty;
            }
            set { ViewState["DebugScr"] = value; }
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
        /// التسمية
        /// </summary>
        public string GalroZaText {
            get {
                string s = (string)ViewState["Text"];
                return s != null ? s : string.Empty;
            }
            set { ViewState["Text"] = value; }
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
        /// العرض
        /// </summary>
        public Unit GalroZaWidth {
            // Width and height delegate to the base WebControl values, so they share view state
            // with them.
            get {
                return this.Width;
            }
            set { this.Width = value; }
        }

        /// <summary>
        /// الارتفاع
        /// </summary>
        public Unit GalroZaHeight {
            get {
                return this.Height;
            }
            set { this.Height = value; }
        }

        /// <summary>
        /// العنوان
        /// </summary>
        public string GalroZaSrc {
            // Unlike the server-side button, the source lives in its own view state key and not in
            // ImageUrl.
            get {
                string s = (string)ViewState["Src"];
                return s != null ? s : string.Empty;
            }
            set { ViewState["Src"] = value; }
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
        /// عرض الصورة
        /// </summary>
        public string pWidth {
            get {
                string s = (string)ViewState["pWidth"];
                return s != null ? s : string.Empty;
            }
            set { ViewState["pWidth"] = value; }
        }
        /// <summary>
        /// ارتفاع الصورة
        /// </summary>
        public string pHeight {
            get {
                string s = (string)ViewState["pHeight"];
                return s != null ? s : string.Empty;
            }
            set { ViewState["pHeight"] = value; }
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

        public string ConfirmMsg {
            get;
            set;
        }
    }
}
