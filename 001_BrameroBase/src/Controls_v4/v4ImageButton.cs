/*
 * An ImageButton whose pre-render step can build a client onclick script. The script runs optional
 * debug and custom script, checks jQuery form validation, shows an alertify confirm dialog and
 * starts the postback from script. It ends with return false, so the image's own submit is
 * cancelled. Without a confirm message, the script also disables the element before posting back.
 * pWidth and pHeight are view-state values written as attributes on the rendered tag.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls_v4
{
    public class v4ImageButton : ImageButton, Iv4Button, IConfirmValidButton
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

        public bool v4ACEnable { get; set; }
        public string v4ACServicePath { get; set; }
        public string v4ACServiceMethod { get; set; }
        public int v4ACMinPrefixLength { get; set; }
        public string v4ACContextKey { get; set; }
        public int v4ACCompletionSetCount { get; set; }


        #region 通知窗自定義內容與樣式
        public string ConfirmBtnOKText { get; set; }
        public string ConfirmBtnOKStyle { get; set; }
        public string ConfirmBtnCancelText { get; set; }
        public string ConfirmBtnCancelStyle { get; set; }
        public string ConfirmTitle { get; set; }
        #endregion

        #endregion
        /// <summary>
        /// Nothing beyond v4DebugScript is added unless v4OneClick is set. Trace with v4OneClick
        /// on, no ConfirmMsg, v4Validate off and v4onClick "f()": the script reads
        /// "f();this.disabled = true;", then the postback call and ";", then "; return false;".
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);

            StringBuilder sb = new StringBuilder();

            // A null v4DebugScript passes this test, but StringBuilder.Append adds nothing for
            // null, so sb stays unchanged for both a null and an empty script.
            if (v4DebugScript != string.Empty)
            {
                sb.Append(v4DebugScript);
            }
            if (this.v4OneClick)
            {
                if (!string.IsNullOrEmpty(ConfirmMsg))
                {
                    // The "else {" opened here is closed by the "};" appended after the confirm
                    // call under the same test, so both must stay under v4Validate together.
                    if (v4Validate)
                    {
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
                    // ConfirmTitle gives title:''.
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
                    // Keeping input:'' last lets the optional ok and cancel entries each end with
                    // a comma.
                    sb.Append("input:''");
                    sb.Append("}");
                    sb.Append("};");

                    // The callback runs v4onClick and the postback only when the dialog is
                    // accepted; cancelling does nothing further.
                    sb.Append("alertify.confirm('").Append(HttpUtility.JavaScriptStringEncode(this.ConfirmMsg)).Append("', function (e) {");
                    sb.Append("if (e) {");
                    if (!string.IsNullOrEmpty(this.v4onClick))
                    {
                        sb.Append(this.v4onClick).Append(";");
                    }
                    if (!v4OnlyClientClick)
                    {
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
                    // Disabling the element before the postback call blocks a second click while
                    // the request is pending.
                    sb.Append("this.disabled = true;");
                    if (!v4OnlyClientClick)
                    {
                        sb.Append(this.Page.ClientScript.GetPostBackEventReference(this, null)).Append(";");
                    }
                }
                // The leading semicolon only ends the previous statement; return false stops the
                // browser's own image submit.
                sb.Append("; return false;");
            }

            if (sb.Length > 0)
            {
                this.Attributes.Add("onclick", Bramero.Base.BaseClass.Shareds.JSCompress(sb.ToString()));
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
        /// pwidth and pheight are queued before base.Render and land on the input tag it opens;
        /// they are written empty when unset.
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
    }
}
