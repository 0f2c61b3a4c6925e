/*
 * Renders an ASP.NET Button as a <button> element whose inner markup comes from Text, while the
 * value attribute comes from Value, which is the base Button text. During pre-render it can build
 * a client onclick script that runs optional debug and custom script, checks jQuery form
 * validation, shows an alertify confirm dialog and then starts the postback itself. That script
 * ends with return false, so the browser's own submit never fires. Size hints from pWidth and
 * pHeight are kept in view state and written as attributes on the tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Bramero.Tools;
using Bramero.Base.Controls;
using Bramero.Base.Controls.Support;


namespace Bramero.Base.Controls_v4
{
    [DefaultProperty("Text")]
    [ToolboxBitmap(typeof(v4Button), "Resource.GalroZaButton.bmp")]
    [ToolboxData("<{0}:v4Button runat=server />")]
    public class v4Button : Button, Iv4Button, IConfirmValidButton
    {
        #region Iv4Button 成員

        public bool v4Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        public bool v4ReadOnly { get; set; }
        public bool v4Validate { get; set; }
        public string v4DebugScript { get; set; }
        public string v4onClick { get; set; }
        public string ConfirmMsg { get; set; }
        public bool v4OneClick { get; set; }
        public bool v4OnlyClientClick { get; set; }
        public string formnovalidate { get; set; }

        #region 通知窗自定義內容與樣式
        public string ConfirmBtnOKText { get; set; }
        public string ConfirmBtnOKStyle { get; set; }
        public string ConfirmBtnCancelText { get; set; }
        public string ConfirmBtnCancelStyle { get; set; }
        public string ConfirmTitle { get; set; }
        #endregion

        #endregion
        /// <summary>
        /// The click script is built only when v4OneClick is set; otherwise only v4DebugScript, if
        /// any, reaches onclick and the button submits normally. Trace with ConfirmMsg "Sure?",
        /// v4Validate on and v4onClick "f()": the validation guard comes first, then an else block.
        /// That block sets alertify.defaults and calls alertify.confirm('Sure?', ...), whose
        /// callback runs f(); and the postback call only when the user accepts. It is closed by
        /// "};" and followed by " return false;".
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(v4DebugScript))
            {
                sb.Append(v4DebugScript);
            }
            if (this.v4OneClick)
            {
                if (!string.IsNullOrEmpty(ConfirmMsg))
                {
                    if (v4Validate)
                    {
                        // The "else {" opened here is closed by the "};" appended after the
                        // confirm call, so both appends must stay under the same v4Validate test.
                        sb.Append("if(!$('form').valid()) {return false;} else {");
                    }

                    sb.Append("alertify.defaults={");
                    sb.Append("modal:true,");
                    sb.Append("movable:true,");
                    sb.Append("closable:true,");
                    sb.Append("notifier:{position:'bottom-right',delay:5},");
                    sb.Append("glossary:{");
                    if (!string.IsNullOrEmpty(ConfirmBtnOKText))
                    {
                        sb.Append("ok:'" + HttpUtility.JavaScriptStringEncode(this.ConfirmBtnOKText) + "',");
                    }
                    if (!string.IsNullOrEmpty(ConfirmBtnCancelText))
                    {
                        sb.Append("cancel:'" + HttpUtility.JavaScriptStringEncode(this.ConfirmBtnCancelText) + "',");
                    }
                    // JavaScriptStringEncode returns an empty string for null, so an unset
                    // ConfirmTitle still gives title:''.
                    sb.Append("title:'" + HttpUtility.JavaScriptStringEncode(this.ConfirmTitle) + "'");
                    sb.Append("},");
                    sb.Append("theme:{");
                    if (!string.IsNullOrEmpty(ConfirmBtnOKStyle))
                    {
                        sb.Append("ok:'" + this.ConfirmBtnOKStyle + "',");
                    }
                    if (!string.IsNullOrEmpty(ConfirmBtnCancelStyle))
                    {
                        sb.Append("cancel:'" + this.ConfirmBtnCancelStyle + "',");
                    }
                    // input:'' is always the last theme entry, which lets the optional ok and
                    // cancel entries each end with a comma.
                    sb.Append("input:''");
                    sb.Append("}");
                    sb.Append("};");

                    // The message is encoded for a single-quoted JavaScript literal, so quotes or
                    // line breaks in ConfirmMsg cannot end the string early.
                    sb.Append("alertify.confirm('").Append(HttpUtility.JavaScriptStringEncode(this.ConfirmMsg)).Append("', function (e) {");
                    sb.Append("if (e) {");
                    if (!string.IsNullOrEmpty(this.v4onClick))
                    {
                        sb.Append(this.v4onClick).Append(";");
                    }
                    if (!v4OnlyClientClick)
                    {
                        // GetPostBackEventReference registers the page's postback script and
                        // targets this control, so the scripted postback is raised on the server
                        // as this button's click.
                        sb.Append(this.Page.ClientScript.GetPostBackEventReference(this, null)).Append(";");
                    }
                    sb.Append("}}");
                    sb.Append(");");

                    if (v4Validate)
                    {
                        sb.Append("};");
                    }
                }
                else
                {
                    if (v4Validate)
                    {
                        sb.Append("if(!$('form').valid()) {return false;}");
                    }
                    if (!string.IsNullOrEmpty(this.v4onClick))
                    {
                        sb.Append(this.v4onClick).Append(";");
                    }
                    if (!v4OnlyClientClick)
                    {
                        sb.Append(this.Page.ClientScript.GetPostBackEventReference(this, null)).Append(";");
                    }
                }
                sb.Append(" return false;");
            }

            if (sb.Length > 0)
            {
                this.Attributes.Add("onclick", Bramero.Base.BaseClass.Shareds.JSCompress(sb.ToString()));
            }
            if (!string.IsNullOrEmpty(formnovalidate))
            {
                this.Attributes.Add("formnovalidate", formnovalidate);
            }
        }

        #region " width "
        public string pWidth
        {
            get
            {
                string s = (string)ViewState["pWidth"];
                return s != null ? s : string.Empty;
            }
            set
            {
                ViewState["pWidth"] = value;
            }
        }

        /// <summary>
        /// Attributes queued before base.Render are taken by the next tag opened, which is the
        /// button element, so pwidth and pheight are always written, and are empty when unset.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute("pwidth", this.pWidth);
            writer.AddAttribute("pheight", this.pHeight);
            base.Render(writer);
        }
        #endregion

        #region " height "
        public string pHeight
        {
            get
            {
                string s = (string)ViewState["pHeight"];
                return s != null ? s : string.Empty;
            }
            set
            {
                ViewState["pHeight"] = value;
            }
        }


        #endregion

        #region " text "
        /// <summary>
        /// Switching the tag to &lt;button&gt; lets RenderContents write Text as child markup
        /// instead of the value-only input that the base Button renders.
        /// </summary>
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                return HtmlTextWriterTag.Button;
            }
        }

        /// <summary>
        /// Text is kept under its own view-state key, separate from base.Text, so the inner content
        /// and the value attribute can differ; null reads back as an empty string.
        /// </summary>
        public string Text
        {
            get
            {
                return (string)ViewState["NewText"] ?? "";
            }
            set
            {
                ViewState["NewText"] = value;
            }
        }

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
        /// Literal content between the control's tags in page markup becomes Text; any other parsed
        /// child, such as a nested server control, is dropped.
        /// </summary>
        protected override void AddParsedSubObject(object obj)
        {
            LiteralControl l = obj as LiteralControl;
            if (l == null)
                return;
            this.Text = l.Text;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(this.Text);
        }
        #endregion


    }
}
