/*
 * Turns an ASP.NET Button into a button element whose inner markup is the ViewState-backed Text,
 * while Button's own text becomes Value and so the value attribute. CreateChildControls loads the
 * style schema and from it sets the font colour, the btn or btnd CSS class and the hover handlers.
 * ASP.NET runs CreateChildControls before OnPreRender, which reads that schema again. OnPreRender
 * joins the debug script, client validation, an optional alertify confirm, the custom script,
 * self-disabling and the postback call into one onclick value. For a button tied to a grid
 * multiselect it also adds a data-bind that follows the single-row selection.
 */
namespace Bramero.Base.Controls
{
    using Bramero.Base.Configuration;
    using Bramero.Base.Controls.Support;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Button rendered as a button element whose inner content is Text, while the value attribute
    /// comes from Value; the onclick script is assembled in OnPreRender from the GalroZa flags.
    /// </summary>
    [DefaultProperty("Text"), ToolboxData("<{0}:GalroZaButton runat=server />"), ToolboxBitmap(typeof(GalroZaButton), "Resource.GalroZaButton.bmp")]
    public class GalroZaButton : Button, IARxKOBindableControl, IConfirmValidButton
    {
        /// <summary>
        /// Replaced in CreateChildControls by the schema resolved for this control; OnPreRender
        /// reads ButtonFontColor from it for the grid binding.
        /// </summary>
        private GalroZaStyle StyleSchema = new GalroZaStyle();
        private Literal liJavaScript = new Literal();

        /// <summary>
        /// Turns on the scripted click path in OnPreRender: validation, optional confirm, disabling
        /// the button, the postback call and a closing return false. A value missing from ViewState
        /// reads as false.
        /// </summary>
        public bool GalroZaOneClick
        {
            get
            {
                object obj2 = this.ViewState["GalroZaOneClick"];
                return ((obj2 != null) && ((bool)obj2));
            }
            set
            {
                this.ViewState["GalroZaOneClick"] = value;
            }
        }

        /// <summary>
        /// Has effect only with GalroZaOneClick: the postback call is left out of the onclick
        /// script in both the confirm path and the plain path, so the click runs client script
        /// without posting back.
        /// </summary>
        public bool GalroZaNoClick
        {
            get
            {
                object obj2 = this.ViewState["GalroZaNoClick"];
                return ((obj2 != null) && ((bool)obj2));
            }
            set
            {
                this.ViewState["GalroZaNoClick"] = value;
            }
        }

        /// <summary>
        /// Script placed first in onclick, ahead of every other part, and added even when
        /// GalroZaOneClick is off; stored under the ViewState key DebugScr.
        /// </summary>
        public string GalroZaDebugScr
        {
            get
            {
                string str = (string)this.ViewState["DebugScr"];
                if (str != null)
                {
                    return str;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["DebugScr"] = value;
            }
        }

        /// <summary>
        /// Empty keeps the schema font colour; any other value is written as the inline style
        /// attribute in CreateChildControls instead.
        /// </summary>
        public string GalroZaStyle
        {
            get
            {
                string str = (string)this.ViewState["GalroZaStyle"];
                if (str != null)
                {
                    return str;
                }
                return "";
            }
            set
            {
                this.ViewState["GalroZaStyle"] = value;
            }
        }

        /// <summary>
        /// Client script put just before the postback call, inside the confirm callback when
        /// ConfirmMsg is set; stored under the key OnClick and used only on the GalroZaOneClick
        /// path.
        /// </summary>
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

        /// <summary>
        /// Extra CSS class appended after btn or btnd and the optional tips class.
        /// </summary>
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

        /// <summary>
        /// Changes both script paths: with GalroZaOneClick the button is not disabled and no return
        /// false is added, so the click's default action is not cancelled; in every case a call to
        /// ShowHideProgressRPTDownload is appended, gated by client validation when
        /// Page_ClientValidate exists.
        /// </summary>
        public bool GalroZaRunReport
        {
            get
            {
                object obj2 = this.ViewState["GalroZaRunReport"];
                return ((obj2 != null) && ((bool)obj2));
            }
            set
            {
                this.ViewState["GalroZaRunReport"] = value;
            }
        }

        /// <summary>
        /// Example with GalroZaOneClick on, ASP.NET validators, CausesValidation true,
        /// ValidationGroup "g1", Text "Save", no confirm and no other flags: the script is the
        /// Page_ClientValidate('g1') check, this.value = 'Save';, the three statements that disable
        /// and grey the button, the postback reference and return false.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            StringBuilder script = new StringBuilder();
            if (this.GalroZaDebugScr != string.Empty)
                script.Append(this.GalroZaDebugScr);
            if (this.GalroZaOneClick)
            {
                // Configure.ValidatorType picks the client validation: jVal is called on the
                // element whose id is the ValidationGroup; otherwise ASP.NET's Page_ClientValidate
                // is used, scoped to the group when one is set.
                if (Configure.ValidatorType == Configure.eValidatortype.jQuery_jVal)
                {
                    if (this.CausesValidation) script.Append("if ( $('#").Append(this.ValidationGroup).Append("').jVal()==false ) return false; ");
                }
                else
                {
                    if (this.CausesValidation)
                    {
                        // The typeof check lets the script run on pages without ASP.NET
                        // validators; a failed validation returns false before the button is
                        // disabled or posted back.
                        script.Append("if (typeof(Page_ClientValidate) == 'function') { ");
                        if (this.ValidationGroup != "")
                        {
                            script.Append("if (Page_ClientValidate('").Append(this.ValidationGroup).Append("') == false) { return false; }} ");
                        }
                        else
                        {
                            script.Append("if (Page_ClientValidate() == false) { return false; }} ");
                        }
                    }
                    if (!string.IsNullOrEmpty(this.Text + "..."))
                    {
                        // Text is JavaScript-encoded because it goes into a single-quoted string;
                        // this step is skipped when the jVal validator is in use.
                        script.Append("this.value = '");
                        script.Append(HttpUtility.JavaScriptStringEncode(this.Text));
                        script.Append("';");
                    }
                }

                // With a confirm message the postback runs only inside the alertify callback when
                // the user accepts, so GalroZaOnClick and the postback are deferred instead of run
                // immediately.
                if(!string.IsNullOrEmpty(this.ConfirmMsg))
                {
                    script.Append("alertify.set({");
                    script.Append("labels: {");
                    // Button labels and the message are escaped before they are inserted into
                    // single-quoted JavaScript.
                    script.Append("ok: '" + HttpUtility.JavaScriptStringEncode(this.ConfirmBtnOKText) + "',");
                    script.Append("cancel: '" + HttpUtility.JavaScriptStringEncode(this.ConfirmBtnCancelText) + "'");
                    script.Append("}");
                    script.Append("}); ");
                    script.Append("alertify.confirm(a='").Append(HttpUtility.JavaScriptStringEncode(ConfirmMsg)).Append("', b=function (e) {");
                    script.Append("if (e) {");
                    if (this.GalroZaOnClick != "")
                    {
                        script.Append(this.GalroZaOnClick).Append(";");
                    }
                    // GalroZaNoClick suppresses the server postback and leaves only the custom client
                    // script.
                    if (!this.GalroZaNoClick)
                        script.Append(this.Page.ClientScript.GetPostBackEventReference(this, null)).Append(";");

                    // Closes the callback and the confirm call. The confirm returns before the
                    // user answers, so the return false added below, when RunReport is off, keeps
                    // the click from submitting on its own.
                    script.Append("}},");
                    script.Append(");");
                }
                else
                {
                    if (this.GalroZaOnClick != "")
                    {
                        script.Append(this.GalroZaOnClick).Append(";");
                    }
                    // The button is disabled and greyed before the postback so a second click
                    // cannot post again while the request runs; report buttons stay usable.
                    if (!this.GalroZaRunReport)
                    {
                        script.Append("this.disabled = true;");
                        script.Append("this.style.color='silver';");
                        script.Append("this.className='btnd';");
                    }
                    if (!this.GalroZaNoClick)
                        script.Append(this.Page.ClientScript.GetPostBackEventReference(this, null)).Append(";");
                }

                // Cancels the button's default action so that only the scripted postback is sent.
                if (!this.GalroZaRunReport)
                {
                    script.Append(" return false;");
                }
            }
            // Added whether or not GalroZaOneClick is set: the progress call happens only when
            // client validation passes, or always when the page has no Page_ClientValidate
            // function.
            if (this.GalroZaRunReport)
            {
                script.Append("if (typeof(Page_ClientValidate) == 'function') { ");
                script.Append("if (Page_ClientValidate()) {");
                script.Append(" ShowHideProgressRPTDownload();");
                script.Append("}} else {ShowHideProgressRPTDownload();}");
            }
            // No onclick attribute is added when nothing was built, e.g. with all flags off and no
            // debug script; the script passes through JSCompress first.
            if (script.Length > 0)
            {
                this.Attributes.Add("onclick", Bramero.Base.BaseClass.Shareds.JSCompress(script.ToString()));
            }

            // Disabled buttons get no binding. A null GalroZaGridMultiselectActive means the
            // button is not tied to a grid selection, and true also leaves the binding out.
            if (this.Enabled)
            {
                if (this.GalroZaGridMultiselectActive != null)
                {
                    //onemogočanje, če je v Grid selectu
                    if (this.GalroZaGridMultiselectActive.Value == false)
                    {                           
                        // Example with the property named P: enable follows P(), the class is btnd
                        // when P() is false and btn when true, and the colour is the schema font
                        // colour (black without a schema) when true, silver otherwise.
                        this.Attributes.Add("data-bind",
                            "enable: " + Bramero.Base.Controls.Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "" +
                            ", css: { btnd: " + Bramero.Base.Controls.Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false, btn: " + Bramero.Base.Controls.Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == true }"   
                            + ", style: { color: " + Bramero.Base.Controls.Support.GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == true ? '" + ((this.StyleSchema != null) ? StyleSchema.ButtonFontColor : "black") + "' : 'silver' }"
                            );
                    }
                }
            }
            }


        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }

        /// <summary>
        /// Example: a disabled button with ToolTip "Save", GalroZaClassName "wide" and JQUERY_TIP
        /// on gets class "btnd tips wide"; an enabled one without a tooltip or class is plain
        /// "btn".
        /// </summary>
        protected override void CreateChildControls()
        {
            StyleSchema = Support.Support.getGalroZaStyle(this);
            StyleSchema.registerButtonScripts = true;
            // Disabled buttons get silver text except under the Bramero and Vision schemas listed,
            // which keep their own colour; the same list also blocks the schema font colour in the
            // next branch.
            if (!base.Enabled)
            {
                if (StyleSchema.StyleSchema != GalroZaStyleSchema.Bramero &&
                    StyleSchema.StyleSchema != GalroZaStyleSchema.VisionWhite &&
                    StyleSchema.StyleSchema != GalroZaStyleSchema.VisionGold &&
                    StyleSchema.StyleSchema != GalroZaStyleSchema.VisionRed &&
                    StyleSchema.StyleSchema != GalroZaStyleSchema.VisionRed2 &&
                    StyleSchema.StyleSchema != GalroZaStyleSchema.VisionCoffee &&
                    StyleSchema.StyleSchema != GalroZaStyleSchema.VisionNavy &&
                    StyleSchema.StyleSchema != GalroZaStyleSchema.VisionGray &&
                    StyleSchema.StyleSchema != GalroZaStyleSchema.VisionGreen &&
                    StyleSchema.StyleSchema != GalroZaStyleSchema.VisionPink &&
                    StyleSchema.StyleSchema != GalroZaStyleSchema.VisionYellow &&
                    StyleSchema.StyleSchema != GalroZaStyleSchema.VisionLight
                    )
                    base.ForeColor = Color.Silver;
            }
            else if (GalroZaStyle == "")
            {
                // The schema colour is an HTML colour string, so it must be in a form
                // ColorTranslator.FromHtml accepts.
                if (StyleSchema.StyleSchema != GalroZaStyleSchema.Bramero && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionWhite && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionGold && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionRed && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionRed2 && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionCoffee && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionNavy && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionGray && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionGreen && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionPink && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionYellow && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionLight)
                    base.ForeColor = ColorTranslator.FromHtml(this.StyleSchema.ButtonFontColor);
            }
            else
            {
                // A custom GalroZaStyle replaces the schema font colour with the given inline style.
                this.Attributes.Add("style", GalroZaStyle);
            }
            if (Bramero.Base.Configuration.Configure.JQUERY_TIP)
                base.CssClass = "btn" + (base.Enabled ? "" : "d") + (this.ToolTip != "" ? " tips" : "") + (((this.GalroZaClassName != "")) ? (" " + this.GalroZaClassName) : "");
            else
                base.CssClass = "btn" + (base.Enabled ? "" : "d") + (((this.GalroZaClassName != "")) ? (" " + this.GalroZaClassName) : "");

            // Torladex and VisionNavy schemas get no over/out/press handlers; all other schemas
            // call those script functions on mouse events.
            if (StyleSchema.StyleSchema != GalroZaStyleSchema.Torladex && StyleSchema.StyleSchema != GalroZaStyleSchema.VisionNavy)
            {
                this.Attributes.Add("onmousemove", "over(this);");
                this.Attributes.Add("onmouseout", "out(this);");
                this.Attributes.Add("onmousedown", "press(this);");
            }
            base.CreateChildControls();
        }

        /// <summary>
        /// Makes the control render as a button element instead of Button's input, which is what
        /// lets RenderContents place Text between the tags.
        /// </summary>
        protected override System.Web.UI.HtmlTextWriterTag TagKey
        {
            get
            {
                return System.Web.UI.HtmlTextWriterTag.Button;
            }
        }

        /// <summary>
        /// Hides Button.Text: kept under the ViewState key NewText and written as inner markup,
        /// with null read as empty. Button's own text is reached through Value.
        /// </summary>
        public string Text
        {
            get
            {
                return ((string)this.ViewState["NewText"]) ?? "";
            }
            set
            {
                this.ViewState["NewText"] = value;
            }
        }

        /// <summary>
        /// Maps to Button.Text, which Button renders as the value attribute.
        /// </summary>
        public string Value
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        /// <summary>
        /// Markup between the tags, e.g. the word Save written between the opening and closing tag,
        /// becomes Text; anything that is not a literal is dropped, and nothing is added to
        /// Controls.
        /// </summary>
        protected override void AddParsedSubObject(object obj)
        {
            LiteralControl control = obj as LiteralControl;
            if (control == null)
            {
                return;
            }
            this.Text = control.Text;
        }

        /// <summary>
        /// Writes Text as the element content, in place of Button's empty content.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(this.Text);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }

        /// <summary>
        /// Null means no grid binding; false makes OnPreRender bind enabling and styling to the
        /// grid's single-selection state.
        /// </summary>
        public bool? GalroZaGridMultiselectActive
        {
            get
            {
                return (bool?)this.ViewState["GridMultiselectActive"];
            }
            set
            {
                this.ViewState["GridMultiselectActive"] = value;
            }
        }

        #region ConfirmButton

        /// <summary>
        /// Plain properties, not kept in ViewState, so values set from code last for the current
        /// request only. ConfirmMsg switches the one-click path to the alertify confirm, whose
        /// button labels come from the OK and Cancel texts.
        /// </summary>
        public string ConfirmBtnOKText { get; set; }
        public string ConfirmBtnOKStyle { get; set; }
        public string ConfirmBtnCancelText { get; set; }
        public string ConfirmBtnCancelStyle { get; set; }
        public string ConfirmTitle { get; set; }
        public string ConfirmMsg { get; set; }
        #endregion
    }
}
