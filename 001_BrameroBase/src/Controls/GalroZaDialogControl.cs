/*
 * Handles modal dialogs opened with showModalDialog, using two hidden fields,
 * __DIALOGHELPEREVENTTARGET and __DIALOGHELPEREVENTARGUMENT, plus startup scripts. It renders no
 * markup. On the opening page, ShowDialog sets ViewState WaitingReturn and emits a script that
 * opens the dialog, runs the __ClientScriptOnDialogReturn hook and can post the return value back.
 * On that postback OnLoad raises OnDialogReturn. On the dialog page itself (ParentType
 * ModalDialog), the first request emits a script that posts window.dialogArguments back, and
 * OnLoad then raises OnArgumentSubmit. ReturnAndCloseDialog hands a value to the opener. The
 * scripts address a form named Form1.
 */
using System;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel;


namespace Bramero.Base.Controls
{
    [DefaultProperty("ParentType"),
    ToolboxData("<{0}:GalroZaDialogControl runat=server></{0}:GalroZaDialogControl>")]
    public class GalroZaDialogControl : WebControl
    {
        /// <summary>
        /// This field is only a cache: the getter reloads it from ViewState on every read.
        /// </summary>
        private ParentTypes m_ParentType;

        public event ModalDialogCallBackMethod OnDialogReturn;

        public event ModalDialogCallBackMethod OnArgumentSubmit;

        [Bindable(false), Category("Control"), DefaultValue(""), Description("Page type of container page")]
        public ParentTypes ParentType
        {
            get
            {
                // The cast expects the key to exist. OnInit writes it, so reads after Init find a
                // value.
                m_ParentType = (ParentTypes)ViewState["ParentType"];
                return m_ParentType;
            }
            set
            {
                m_ParentType = value;
                ViewState["ParentType"] = m_ParentType;
            }
        }

        private bool m_AutoPostBackWhenDialogReturn = true;
        [Bindable(false), Category("Control"), DefaultValue(true), Description("Whether the form will submit after dialog return.")]
        public bool AutoPostBackWhenDialogReturn
        {
            get
            {
                // Unboxing to bool expects the key to be present; OnInit seeds it from the field,
                // which defaults to true.
                m_AutoPostBackWhenDialogReturn = (bool)ViewState["AutoPostBackWhenDialogReturn"];
                return m_AutoPostBackWhenDialogReturn;
            }
            set
            {
                m_AutoPostBackWhenDialogReturn = value;
                ViewState["AutoPostBackWhenDialogReturn"] = m_AutoPostBackWhenDialogReturn;
            }
        }

        private string m_ClientScriptOnDialogReturn = "";
        [Bindable(false), Category("Control"), DefaultValue(""), Description("Client script which run after dialog return and before submitting form,you can't use <script> and </script> to wrap the code,additionally,you can use parameter 'strReturnValue' to get return value of closed dialog")]
        public string ClientScriptOnDialogReturn
        {
            get
            {
                // The stored value is read back through ToString and cached in the field before it
                // is returned.
                m_ClientScriptOnDialogReturn = (string)ViewState["ClientScriptOnDialogReturn"].ToString();
                return m_ClientScriptOnDialogReturn;
            }
            set
            {
                // The check is case-insensitive and throws only when both an opening and a closing
                // tag appear. For example, "<SCRIPT>x()</script>" is rejected, while text
                // containing only "<script" is stored as given.
                if (value.ToLower().IndexOf("<script", 0) > -1 && value.ToLower().IndexOf("</script>", 0) > -1)
                {
                    throw new Exception("Can't add <script> </script> label here,write your script directly.");
                }
                m_ClientScriptOnDialogReturn = value;
                ViewState["ClientScriptOnDialogReturn"] = m_ClientScriptOnDialogReturn;
            }
        }
        
        /// <summary>
        /// These writes copy the fields, which hold defaults or values set earlier, into ViewState
        /// so the property getters can cast them. Tracking starts after OnInit, so these values act
        /// as per-request defaults and are not saved on their own.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //一定要在Init中才能保存ViewState值
            base.OnInit(e);
            ViewState["ParentType"] = m_ParentType;
            ViewState["ClientScriptOnDialogReturn"] = m_ClientScriptOnDialogReturn;
            ViewState["AutoPostBackWhenDialogReturn"] = m_AutoPostBackWhenDialogReturn;
        }

        /// <summary>
        /// Nothing is emitted; the control's output is made up entirely of the hidden fields and
        /// scripts it registers.
        /// </summary>
        protected override void Render(System.Web.UI.HtmlTextWriter output)
        {
            output.Write("");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //注册脚本生成方法           

            string ClientScriptOnDialogReturn = "\tfunction __ClientScriptOnDialogReturn(strReturnValue)\n\t{\n\t\t" + this.ClientScriptOnDialogReturn + "\n\t}\n";
            // The user's script becomes the body of __ClientScriptOnDialogReturn(strReturnValue),
            // which the ShowDialog script calls. RegisterStartupScript keeps only the first script
            // per type and key.
            if (!Page.ClientScript.IsClientScriptBlockRegistered("ClientScriptOnDialogReturn"))
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "ClientScriptOnDialogReturn", ClientScriptOnDialogReturn, true);
            }

            //1.0,给出Modal状态，等返回结果判断结果来源是否为模式对话框
            if (ViewState["WaitingReturn"] != null && ViewState["WaitingReturn"].ToString().ToUpper() == "TRUE"
                 && Page.Request["__DIALOGHELPEREVENTTARGET"] != null
                 && Page.Request["__DIALOGHELPEREVENTTARGET"].ToUpper() == "MODALDIALOG"
                 && OnDialogReturn != null)
            {
                // The flag is reset before the event is raised, so the return is handled once. The
                // event needs WaitingReturn set by ShowDialog, a posted target of MODALDIALOG and
                // an attached handler.
                ViewState["WaitingReturn"] = "FALSE";

                //触发事件
                OnDialogReturn(Page.Request["__DIALOGHELPEREVENTARGUMENT"]);
            }


            //2.0,给出模式对话框返回值(如果当前页面是模式对话框的话)
            if (ParentType == ParentTypes.ModalDialog)
            {
                //i,用这种方式可经常使当前页面返回之前保持原先的滚动位置。
                this.Page.MaintainScrollPositionOnPostBack = true;


                //ii.只运行一次
                //jscript语句把对话框返回的值复制到form控件中再提交
                if (!Page.IsPostBack)
                {
                    //如果是第一次请求这个页面
                    if (ViewState["DIALOGPOSTBACK"] == null)
                    {
                        //注册两个隐藏控件以存放目标和参数
                        Page.ClientScript.RegisterHiddenField("__DIALOGHELPEREVENTTARGET", "WINDOWARGS");
                        // The target WINDOWARGS marks the postback that carries the dialog
                        // arguments. The argument field starts empty and is filled by the script
                        // below.
                        Page.ClientScript.RegisterHiddenField("__DIALOGHELPEREVENTARGUMENT", "");
                        //注册一个启动函数

                        string DialogReturnScriptString = ""
                        + "if(window.dialogArguments!=null){ "
                        + "Form1.__DIALOGHELPEREVENTARGUMENT.value=window.dialogArguments; "
                        + "Form1.submit(); "
                        + "}";
                        // When the page was opened with showModalDialog arguments, the script
                        // copies them into Form1's hidden field and submits at once. That postback
                        // is handled by the else-if branch below.
                        if (!Page.ClientScript.IsClientScriptBlockRegistered("GetArgumentScript"))
                        {
                            Page.ClientScript.RegisterStartupScript(GetType(), "GetArgumentScript", DialogReturnScriptString, true);
                        }

                        // This value is read back with a (bool) cast on the argument postback, so
                        // the branch below depends on this write.
                        ViewState["DIALOGPOSTBACK"] = true;
                    }
                }
                else if (Page.Request["__DIALOGHELPEREVENTTARGET"] != null
                        && Page.Request["__DIALOGHELPEREVENTTARGET"].ToUpper() == "WINDOWARGS" && (bool)ViewState["DIALOGPOSTBACK"]
                        && OnArgumentSubmit != null)
                {

                    // The flag is cleared so the argument event fires once per dialog opening.
                    ViewState["DIALOGPOSTBACK"] = false;
                    //运行事件
                    OnArgumentSubmit(Page.Request["__DIALOGHELPEREVENTARGUMENT"]);
                }
            }
        }

        

        /// <summary>
        /// The URL is split on '?' and only the piece after the first '?' is path-encoded; for
        /// example "a.aspx?x=1 2" becomes "a.aspx?x=1%202".
        /// </summary>
        public void ShowDialog(string url, string args, int width, int height, bool scroll)
        {
            //UrlEncode要模式对话框的页面地址
            string[] parts = url.Split('?');
            if (parts.Length > 1)
            {
                parts[1] = Page.Server.UrlPathEncode(parts[1]);
                url = String.Join("?", parts);
            }

            //打开对话框
            Page.ClientScript.RegisterHiddenField("__DIALOGHELPEREVENTTARGET", "MODALDIALOG");
            // The MODALDIALOG target is the value OnLoad checks when the return postback arrives.
            Page.ClientScript.RegisterHiddenField("__DIALOGHELPEREVENTARGUMENT", "");
            // Sizes are given in pixels. The hook runs only when the dialog returned a value. When
            // AutoPostBackWhenDialogReturn is true, the value is copied into Form1's argument
            // field and the form is submitted. The URL and args are JavaScript-string-encoded
            // before being embedded.
            string DialogScriptString = "<script defer>\n"
                                            + "\tvar strReturnValue = showModalDialog(\"" + HttpUtility.JavaScriptStringEncode(url) + "\",\"" + HttpUtility.JavaScriptStringEncode(args) + "\", \"dialogHeight: " + height.ToString() + "px; dialogWidth: " + width.ToString() + "px; center: Yes; help: No; resizable: No; status: No; scroll: " + (scroll == true ? "Yes" : "No") + "\");\n"
                                            + "\tif(strReturnValue != undefined)\n"
                                            + "\t{\n"
                                            + "\t\t__ClientScriptOnDialogReturn(strReturnValue);\n"
                                            + (AutoPostBackWhenDialogReturn ? "\t\tForm1.__DIALOGHELPEREVENTARGUMENT.value=strReturnValue;\n" : "")
                                            + (AutoPostBackWhenDialogReturn ? "\t\tForm1.submit();\n" : "")
                                            + "\t}\n"
                                            + "</script>";
            // This marks a pending return that OnLoad will consume on the next postback.
            ViewState["WaitingReturn"] = "TRUE";
            // This overload does not add script tags, which is why the string carries its own.
            Page.ClientScript.RegisterStartupScript(GetType(), "ShowDialog", DialogScriptString);
        }

        public void ReturnAndCloseDialog(string strReturnValue)
        {
            // JavaScriptStringEncode escapes quotes, so the value fits inside the single-quoted
            // literal. The opener's showModalDialog call receives it as strReturnValue.
            string CloseDialogScriptString = "<script defer> window.returnValue='" + HttpUtility.JavaScriptStringEncode(strReturnValue) + "'; window.close(); </script>";
            // CloseDialog uses the same key, so if both are called in one request, only the first
            // registered script is emitted.
            if (!Page.ClientScript.IsClientScriptBlockRegistered("CloseDialog"))
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "CloseDialog", CloseDialogScriptString);
            }
        }

        public void CloseDialog()
        {
            // Closing without setting returnValue leaves the opener's strReturnValue undefined, so
            // its return branch and postback are skipped.
            string CloseDialogScriptString = "<script defer>  window.close(); </script>";
            if (!Page.ClientScript.IsClientScriptBlockRegistered("CloseDialog"))
            {
                Page.ClientScript.RegisterStartupScript(GetType(), "CloseDialog", CloseDialogScriptString);
            }
        }
    }
}
