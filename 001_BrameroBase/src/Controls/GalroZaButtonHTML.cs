/*
 * Renders a single HTML button or input element whose client click script is assembled from
 * view-state properties. OnInit looks up the page's style settings into StyleSchema. OnPreRender
 * then builds the onclick script in a fixed order: the debug script, a client validation check, an
 * alertify confirm that wraps GalroZaOnClick, and a closing return false. It stores that script in
 * Attributes. Render writes each attribute by hand and reads the stored script back, and it never
 * calls the base rendering, so only attributes it adds itself reach the output. Most settings live
 * in ViewState with empty-string or false defaults, while the Confirm properties are plain
 * auto-properties.
 */
namespace Bramero.Base.Controls
{
    using System;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.ComponentModel;
    using System.Drawing;
    using Bramero.Base.Configuration;
    using Bramero.Base.Controls.Support;
    using System.Data.SqlClient;
    using Bramero.Base.BaseClass;

    /// <summary>
    /// A WebControl that writes its own tag in Render instead of relying on the base tag rendering.
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:GalroZaButtonInput runat=server />")]
    [ToolboxBitmap(typeof(GalroZaButtonHTML), "Resource.GalroZaButton.bmp")]
    public class GalroZaButtonHTML : WebControl, IARxKOBindableControl, IConfirmValidButton
    {
        #region Fields

        /// <summary>
        /// Set in OnInit from Support.getGalroZaStyle; Render checks it for null before reading its
        /// schema or ButtonFontColor.
        /// </summary>
        private GalroZaStyle StyleSchema;

        private Literal liJavaScript = new Literal();

        #endregion

        #region Properties

        /// <summary>
        /// Defaults to false when never set, so no Page_ClientValidate call is emitted unless this
        /// is turned on.
        /// </summary>
        public bool CausesValidation
        {
            get
            {
                object causesValidatiob = ViewState["CausesValidation"];
                return causesValidatiob == null ? false : (bool)causesValidatiob;
            }
            set
            {
                ViewState["CausesValidation"] = value;
            }
        }

        /// <summary>
        /// A null value reads back as an empty string, which selects the Page_ClientValidate call
        /// with no group argument.
        /// </summary>
        public string ValidationGroup
        {
            get
            {
                string sValidationGroup = (string)ViewState["ValidationGroup"];
                return sValidationGroup == null ? "" : sValidationGroup;
            }
            set
            {
                ViewState["ValidationGroup"] = value;
            }
        }

        #endregion

        #region Events

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Render uses this result to choose mouse handlers and text colours;
            // registerButtonScripts is also set on it for each button.
            StyleSchema = Support.Support.getGalroZaStyle(this);
            StyleSchema.registerButtonScripts = true;
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            // Script order is debug, validation, confirm or click, then return false, so
            // validation can stop the click before the confirm dialog opens.
            System.Text.StringBuilder sb = new StringBuilder();

            if (GalroZaDebugScr != string.Empty)
            {
                sb.Append(GalroZaDebugScr);
            }

            // The typeof guard skips validation when the client validation function is missing
            // from the page, instead of raising a script error. With ValidationGroup 'G1' this
            // appends: if (typeof(Page_ClientValidate) == 'function') { if
            // (Page_ClientValidate('G1') == false) { return false; }}
            if (CausesValidation)
            {
                sb.Append("if (typeof(Page_ClientValidate) == 'function') { ");

                if (ValidationGroup != "")
                {
                    sb.Append("if (Page_ClientValidate('").Append(ValidationGroup).Append("') == false) { return false; }} ");
                }
                else
                {
                    sb.Append("if (Page_ClientValidate() == false) { return false; }} ");
                }
            }

            // With a confirm message, GalroZaOnClick runs only inside the alertify callback after
            // OK is pressed; message 'Delete?' with click 'del()' yields
            // alertify.confirm('Delete?', function (e) {if (e) {del();}});
            if (!string.IsNullOrEmpty(ConfirmMsg))
            {
                // The button labels and message are escaped before they are inserted between
                // single quotes.
                sb.Append("alertify.set({");
                sb.Append("labels: {");
                sb.Append("ok: '" + HttpUtility.JavaScriptStringEncode(ConfirmBtnOKText) + "',");
                sb.Append("cancel: '" + HttpUtility.JavaScriptStringEncode(ConfirmBtnCancelText) + "'");
                sb.Append("}");
                sb.Append("}); ");
                sb.Append("alertify.confirm('").Append(HttpUtility.JavaScriptStringEncode(ConfirmMsg)).Append("', function (e) {");

                sb.Append("if (e) {");

                if (GalroZaOnClick != "")
                {
                    sb.Append(GalroZaOnClick).Append(";");
                }

                sb.Append("}});");
            }
            else if (GalroZaOnClick != "")
            {
                // Without a confirm message the click script runs straight after validation.
                sb.Append(GalroZaOnClick).Append(";");
            }

            // Appended on every path, so the handler always ends by returning false and the
            // builder is never empty when the length check below runs.
            sb.Append("; return false;");

            if (sb.Length > 0)
            {
                // Attributes.Add replaces any earlier onclick entry, so Render reads the script
                // from this request's PreRender.
                Attributes.Add("onclick", Shareds.JSCompress(sb.ToString()));
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The hover and press handlers over, out and press are skipped for the Greco schema
            // and when no style was found.
            if (StyleSchema != null && StyleSchema.StyleSchema != GalroZaStyleSchema.Greco)
            {
                writer.AddAttribute("onmousemove", "over(this);");
                writer.AddAttribute("onmouseout", "out(this);");
                writer.AddAttribute("onmousedown", "press(this);");
            }

            // With a script of its own, the onclick is GalroZaPreOnClick and then the debug,
            // validation, confirm and click script that PreRender placed in Attributes.
            if (GalroZaOnClick != "" || GalroZaDebugScr != string.Empty)
            {
                // Reached only when one of the two is non-empty; otherwise no onclick attribute is
                // written, because this method does not render the Attributes collection itself.
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Shareds.JSCompress(GalroZaPreOnClick + " " + Attributes["onclick"]));
            }

            // INPUT gives an input of type button with GalroZaText as its value; any other type
            // gives a button element, which gets type button only when UseSubmitBehavior is false.
            if (GalroZaType == "INPUT")
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, this.GalroZaText);
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            }
            else if (!UseSubmitBehavior)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            }

            // Enabled with no tooltip and no class name gives 'btn'; disabled with ToolTip 'Save',
            // JQUERY_TIP on and class 'wide' gives 'btnd tips wide'. The tips class follows
            // ToolTip, while the title below uses GalroZaToolTip.
            if (Configure.JQUERY_TIP)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "btn" + (Enabled == true ? "" : "d") + (ToolTip != "" ? " tips" : "") + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "btn" + (Enabled == true ? "" : "d") + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));
            }

            writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ID);
            writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, this.AccessKey);
            writer.AddAttribute(HtmlTextWriterAttribute.Title, this.GalroZaToolTip);
            // pwidth and pheight are written even when empty, as empty attributes.
            writer.AddAttribute("pwidth", this.pWidth);
            writer.AddAttribute("pheight", this.pHeight);

            // Disabled buttons get silver text except under VisionLight; with an 80px width the
            // style is 'color:silver;width:80px'.
            if (!Enabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");

                if (StyleSchema != null && StyleSchema.StyleSchema == GalroZaStyleSchema.VisionLight)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, (this.GalroZaWidth != Unit.Empty ? "width:" + this.GalroZaWidth.ToString() + "" : ""));
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "color:silver;" + (this.GalroZaWidth != Unit.Empty ? "width:" + this.GalroZaWidth.ToString() + "" : ""));
                }
            }
            else if (GalroZaStyle == "")
            {
                // Only schemas outside Greco and the seven Vision schemas take their text colour
                // from ButtonFontColor; the listed ones get just the width.
                if (StyleSchema != null &&
                        StyleSchema.StyleSchema != GalroZaStyleSchema.Greco &&
                        StyleSchema.StyleSchema != GalroZaStyleSchema.VisionGold &&
                        StyleSchema.StyleSchema != GalroZaStyleSchema.VisionGray &&
                        StyleSchema.StyleSchema != GalroZaStyleSchema.VisionNavy &&
                        StyleSchema.StyleSchema != GalroZaStyleSchema.VisionGreen &&
                        StyleSchema.StyleSchema != GalroZaStyleSchema.VisionPink &&
                        StyleSchema.StyleSchema != GalroZaStyleSchema.VisionYellow &&
                        StyleSchema.StyleSchema != GalroZaStyleSchema.VisionLight)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "color:" + StyleSchema.ButtonFontColor + ";" + (this.GalroZaWidth != Unit.Empty ? "width:" + this.GalroZaWidth.ToString() + "" : ""));
                }
                else
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, this.GalroZaWidth != Unit.Empty ? "width:" + this.GalroZaWidth.ToString() + "" : "");
                }
            }
            else
            {
                // GalroZaStyle is written as given with the width rule joined straight after it,
                // e.g. 'font-weight:bold;' and 80px give 'font-weight:bold;width:80px'.
                writer.AddAttribute(HtmlTextWriterAttribute.Style, GalroZaStyle + (this.GalroZaWidth != Unit.Empty ? "width:" + this.GalroZaWidth.ToString() + "" : ""));
            }

            if (this.Enabled)
            {
                // The data-bind is added only to an enabled button whose
                // GalroZaGridMultiselectActive is explicitly false; null or true adds nothing. The
                // binding enables the button, switches between btn and btnd, and sets the colour
                // from the property named by
                // GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName.
                if (this.GalroZaGridMultiselectActive != null && GalroZaGridMultiselectActive.HasValue)
                {
                    if (GalroZaGridMultiselectActive.Value == false)
                    {
                        writer.AddAttribute("data-bind",
                            "enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + ", " +
                            "css: { btnd: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false, btn: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == true }, " +
                            "style: { color: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == true ? '" + (this.StyleSchema != null ? this.StyleSchema.ButtonFontColor : "black") + "' : 'silver' }");
                    }
                }
            }

            // An input element has no content, so the tag is closed at once and the method returns
            // before the button branch.
            if (GalroZaType == "INPUT")
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
                return;
            }

            writer.RenderBeginTag(HtmlTextWriterTag.Button);
            // The caption is written without HTML encoding, so markup in GalroZaText renders as HTML.
            writer.Write(GalroZaText);
            writer.RenderEndTag();
        }
        #endregion

        #region custom properties

        /// <summary>
        /// Placed first in the onclick script; a non-empty value also makes Render write the
        /// onclick attribute.
        /// </summary>
        public string GalroZaDebugScr
        {
            get
            {
                string dscr = (string)ViewState["DebugScr"];
                return ((dscr == null) ? string.Empty : dscr);
            }
            set
            {
                ViewState["DebugScr"] = value;
            }
        }

        public string GalroZaStyle
        {
            get
            {
                string s = (string)ViewState["GalroZaStyle"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["GalroZaStyle"] = value;
            }
        }

        /// <summary>
        /// Stored under the view-state key OnClick; being non-empty is one of the two conditions
        /// for Render to write onclick at all.
        /// </summary>
        public string GalroZaOnClick
        {
            get
            {
                string onClick = (string)ViewState["OnClick"];
                return ((onClick == null) ? string.Empty : onClick);
            }
            set
            {
                ViewState["OnClick"] = value;
            }
        }

        /// <summary>
        /// Written in front of everything PreRender built, so it runs before validation and before
        /// the confirm dialog.
        /// </summary>
        public string GalroZaPreOnClick
        {
            get
            {
                string onClick = (string)ViewState["PreOnClick"];
                return ((onClick == null) ? string.Empty : onClick);
            }
            set
            {
                ViewState["PreOnClick"] = value;
            }
        }

        /// <summary>
        /// Used as the value attribute for INPUT and as the inner content of the button element
        /// otherwise.
        /// </summary>
        public string GalroZaText
        {
            get
            {
                string text = (string)ViewState["Text"];
                return ((text == null) ? string.Empty : text);
            }
            set
            {
                ViewState["Text"] = value;
            }
        }

        public string GalroZaToolTip
        {
            get
            {
                string text = (string)ViewState["ToolTip"];
                return ((text == null) ? string.Empty : text);
            }
            set
            {
                ViewState["ToolTip"] = value;
            }
        }

        /// <summary>
        /// Forwards to the base Width, so it shares that storage rather than a view-state key of
        /// its own.
        /// </summary>
        public Unit GalroZaWidth
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        public Unit GalroZaHeight
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        public string GalroZaClassName
        {
            get
            {
                string s = (string)ViewState["GalroZaClassName"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["GalroZaClassName"] = value;
            }
        }

        public string GalroZaType
        {
            get
            {
                string type = (string)ViewState["GalroZaType"];
                return ((type == null) ? string.Empty : type);
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }

        /// <summary>
        /// Nullable so that an unset value can be told apart from false, which alone turns on the
        /// data-bind.
        /// </summary>
        public bool? GalroZaGridMultiselectActive { get { return (bool?)ViewState["GridMultiselectActive"]; } set { ViewState["GridMultiselectActive"] = value; } }

        #endregion

        #region

        public string pWidth
        {
            get
            {
                string pWidth = (string)ViewState["pWidth"];
                return ((pWidth == null) ? string.Empty : pWidth);
            }
            set
            {
                ViewState["pWidth"] = value;
            }
        }

        public string pHeight
        {
            get
            {
                string pHeight = (string)ViewState["pHeight"];
                return ((pHeight == null) ? string.Empty : pHeight);
            }
            set
            {
                ViewState["pHeight"] = value;
            }
        }

        #endregion

        /// <summary>
        /// Defaults to true, which leaves the button element without a type attribute.
        /// </summary>
        public bool UseSubmitBehavior
        {
            get
            {
                object useSubmitBehavior = ViewState["UseSubmitBehavior"];
                return useSubmitBehavior == null ? true : (bool)useSubmitBehavior;
            }
            set
            {
                ViewState["UseSubmitBehavior"] = value;
            }
        }

        /// <summary>
        /// The Confirm properties are auto-properties, not view state, so they must be set again on
        /// every request; an empty ConfirmMsg skips the dialog.
        /// </summary>
        public string ConfirmBtnOKText { get; set; }

        public string ConfirmBtnOKStyle { get; set; }

        public string ConfirmBtnCancelText { get; set; }

        public string ConfirmBtnCancelStyle { get; set; }

        public string ConfirmTitle { get; set; }

        public string ConfirmMsg { get; set; }

    }
}
