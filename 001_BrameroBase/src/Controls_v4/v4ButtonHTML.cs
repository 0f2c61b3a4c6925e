/*
 * Renders a server control as an HTML button element whose inner text comes from its markup
 * content and whose click script is assembled at pre-render. OnPreRender builds one onclick
 * attribute from several parts: the debug script, an optional jQuery validation guard, an optional
 * alertify confirmation dialog, the client handler in v4onClick and a postback reference. Render
 * then adds the type, pwidth and pheight attributes before the base class writes the tag. Settings
 * kept in ViewState (v4onClick, Text, pWidth, pHeight, UseSubmitBehavior) persist across
 * postbacks, while the plain auto-properties must be set again on each request.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Bramero.Base.Controls_v4
{
    [DefaultProperty("Text"), ParseChildren(false), ToolboxData("<{0}:v4ButtonHTML runat=server />"), ToolboxBitmap(typeof(v4ButtonHTML), "Resource.GalroZaButton.bmp")]
    public class v4ButtonHTML : WebControl, Iv4Button, Bramero.Base.Controls.Support.IConfirmValidButton
    {
        #region ✅Mehod & Events
        public bool v4Visible { get { return this.Visible; } set { this.Visible = value; } }
        public bool v4ReadOnly { get; set; }
        public bool v4Validate { get; set; }
        public string v4DebugScript { get; set; }

        public string ConfirmMsg { get; set; }
        public bool v4OneClick { get; set; }
        public bool v4OnlyClientClick { get; set; }
        public string formnovalidate { get; set; }
        public string ConfirmBtnOKText { get; set; }
        public string ConfirmBtnOKStyle { get; set; }
        public string ConfirmBtnCancelText { get; set; }
        public string ConfirmBtnCancelStyle { get; set; }
        public string ConfirmTitle { get; set; }
        /// <summary>
        /// Client script to run on click, kept in ViewState and read as an empty string when never
        /// set; it is only placed into the onclick attribute when v4OneClick is true.
        /// </summary>
        public string v4onClick
        {
            get
            {
                string s = (string)ViewState["OnClick"];
                if (s == null)
                    return "";
                return (string)s;
            }
            set
            {
                ViewState["OnClick"] = value;
            }
        }
        /// <summary>
        /// Runs after postback event handling, so property changes made in event handlers are
        /// reflected in the script. The onclick attribute is only added when the builder ends up
        /// non-empty, which happens when v4DebugScript is set or v4OneClick is true.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(v4DebugScript))
            {
                sb.Append(v4DebugScript);
            }

            // Example with ConfirmMsg Delete?, v4Validate true and v4OnlyClientClick false: the
            // script becomes if(!$('form').valid()) {return false;} else
            // {alertify.defaults={...};alertify.confirm('Delete?', function (e) {if (e)
            // {<postback>;}});}; return false; so the postback fires only from the dialog's OK
            // callback.
            if (v4OneClick)
            {
                if (!string.IsNullOrEmpty(ConfirmMsg))
                {
                    if (v4Validate)
                    {
                        // The else brace opened here is closed by the "};" appended after the
                        // confirm call, under the same v4Validate check.
                        sb.Append("if(!$('form').valid()) {return false;} else {");
                    }
                    // alertify.defaults is reassigned on each click, so this button's labels and
                    // styles apply to the dialog it opens.
                    sb.Append("alertify.defaults={");
                    sb.Append("modal:true,");
                    sb.Append("movable:true,");
                    sb.Append("closable:true,");
                    sb.Append("notifier:{position:'bottom-right',delay:5},");
                    sb.Append("glossary:{");
                    if (!string.IsNullOrEmpty(ConfirmBtnOKText))
                    {
                        sb.Append("ok:'" + HttpUtility.JavaScriptStringEncode(ConfirmBtnOKText) + "',");
                    }
                    if (!string.IsNullOrEmpty(ConfirmBtnCancelText))
                    {
                        sb.Append("cancel:'" + HttpUtility.JavaScriptStringEncode(ConfirmBtnCancelText) + "',");
                    }

                    // The title is always written as the last glossary entry, so the optional ok
                    // and cancel entries before it can each end with a comma.
                    sb.Append("title:'" + HttpUtility.JavaScriptStringEncode(ConfirmTitle) + "'");

                    sb.Append("},");
                    sb.Append("theme:{");
                    if (!string.IsNullOrEmpty(ConfirmBtnOKStyle))
                    {
                        sb.Append("ok:'" + ConfirmBtnOKStyle + "',");
                    }
                    if (!string.IsNullOrEmpty(ConfirmBtnCancelStyle))
                    {
                        sb.Append("cancel:'" + ConfirmBtnCancelStyle + "',");
                    }
                    // The input entry is always present, so the theme object never ends on a
                    // trailing comma.
                    sb.Append("input:''");
                    sb.Append("}");
                    sb.Append("};");
                    sb.Append("alertify.confirm('").Append(HttpUtility.JavaScriptStringEncode(ConfirmMsg)).Append("', function (e) {");
                    sb.Append("if (e) {");
                    if (!string.IsNullOrEmpty(v4onClick))
                    {
                        sb.Append(v4onClick).Append(";");
                    }
                    if (!v4OnlyClientClick)
                    {
                        // GetPostBackEventReference yields the client call that posts back with
                        // this control as the event target.
                        sb.Append(Page.ClientScript.GetPostBackEventReference(this, null)).Append(";");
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
                    if (!string.IsNullOrEmpty(v4onClick))
                    {
                        sb.Append(v4onClick).Append(";");
                    }
                    if (!v4OnlyClientClick)
                    {
                        sb.Append(Page.ClientScript.GetPostBackEventReference(this, null)).Append(";");
                    }
                }
                // Ends the handler with return false so the browser's default button action does
                // not run; any submission goes through the postback reference instead.
                sb.Append(" return false;");
            }

            if (sb.Length > 0)
            {
                Attributes.Add("onclick", Bramero.Base.BaseClass.Shareds.JSCompress(sb.ToString()));
            }


            // formnovalidate is written as given, independent of v4OneClick.
            if (!string.IsNullOrEmpty(formnovalidate))
            {
                Attributes.Add("formnovalidate", formnovalidate);
            }

        }
        protected override void Render(HtmlTextWriter writer)
        {
            // UseSubmitBehavior defaults to true, so type button is only written when it has been
            // set to false.
            if (!UseSubmitBehavior)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "button");
            }
            // Both attributes are always written, as empty strings when unset.
            writer.AddAttribute("pwidth", pWidth);
            writer.AddAttribute("pheight", pHeight);
            base.Render(writer);
        }
        public string pWidth
        {
            get
            {
                string s = (string)ViewState["pWidth"];
                if (s == null)
                    return string.Empty;
                return (string)s;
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
                string s = (string)ViewState["pHeight"];
                if (s == null)
                    return string.Empty;
                return (string)s;
            }
            set
            {
                ViewState["pHeight"] = value;
            }
        }
        /// <summary>
        /// Makes WebControl render a button element instead of its default span.
        /// </summary>
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                return HtmlTextWriterTag.Button;
            }
        }
        public string v4PreOnClick
        {
            get
            {
                string s = (string)ViewState["PreOnClick"];
                if (s == null)
                    return string.Empty;
                return (string)s;
            }
            set
            {
                ViewState["PreOnClick"] = value;
            }
        }

        public string Text
        {
            get
            {
                string s = (string)ViewState["Text"];
                if (s == null)
                    return string.Empty;
                return (string)s;
            }
            set
            {
                ViewState["Text"] = value;
            }
        }

        #endregion

        /// <summary>
        /// With ParseChildren(false) the markup between the tags arrives here as parsed objects;
        /// only literal text is kept, each literal replacing Text so the last one wins, and any
        /// other child is dropped.
        /// </summary>
        protected override void AddParsedSubObject(object obj)
        {
            LiteralControl literal = obj as LiteralControl;
            if (literal == null)
            {
                return;
            }
            // Set the Text
            Text = literal.Text;
        }
        /// <summary>
        /// Text is written without HTML encoding, so markup in it is emitted as markup.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write(Text);
        }

        public bool UseSubmitBehavior
        {
            get
            {
                object o = ViewState["UseSubmitBehavior"];
                return (o == null) || (bool)o;
            }
            set
            {
                ViewState["UseSubmitBehavior"] = value;
            }
        }
    }
}
