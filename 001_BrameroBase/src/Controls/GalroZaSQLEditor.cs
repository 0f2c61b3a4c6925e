/*
 * Renders a Web Forms text area for SQL inside a scrolling div and keeps its text across requests.
 * The text lives in ViewState under GalroZaValue. Render writes it HTML-encoded into a textarea
 * whose name is the control's UniqueID, so on postback the page can hand the posted value for that
 * key back through LoadPostData. OnInit adds a script to the page head that loads CodePress styles
 * and scripts. ScriptPath, Language and Name each cache a default in a field, which
 * ViewStateHelper.Get may replace.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web;

namespace Bramero.Base.Controls
{
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:GalroZaSQLEditor runat=server></{0}:GalroZaSQLEditor>")]
    public class GalroZaSQLEditor : Control, IPostBackDataHandler
    {
        public string GalroZaValue
        {
            get
            {
                // A missing entry reads as null and is returned as an empty string, so callers and
                // Render never see null.
                String s = (String)ViewState["GalroZaValue"];
                return ((s == null) ? String.Empty : s);
            }

            set
            {
                ViewState["GalroZaValue"] = value;
            }
        }

        private string _scriptPath;
        private CodeLanguage? _language;
        private string _name;
        /// <summary>
        /// ViewState keys shared by the getter and setter of each matching property.
        /// </summary>
        private const string _vskLanguage = "Language";
        private const string _vskScriptPath = "ScriptPath";
        private const string _vskName = "Name";

        /// <summary>
        /// Path de los scripts. Defecto: ~/codepress/
        /// </summary>
        public string ScriptPath
        {
            get
            {
                if (_scriptPath == null)
                {
                    // The default is set before ViewStateHelper.Get, which receives the field by
                    // ref under the ScriptPath key; once the field is non-null, later reads skip
                    // ViewState.
                    _scriptPath = "~/codepress/";
                    ViewStateHelper.Get(ViewState, _vskScriptPath, ref _scriptPath);
                }
                return _scriptPath;
            }

            set
            {
                _scriptPath = value;
                ViewState[_vskScriptPath] = value;
            }

        }

        /// <summary>
        /// Lenguaje del control
        /// </summary>
        public CodeLanguage Language
        {
            get
            {
                // The field is nullable so that a cached Unknown can be told apart from a value
                // not yet read.
                if (!_language.HasValue)
                {
                    _language = CodeLanguage.Unknown;
                    ViewStateHelper.Get(ViewState, _vskLanguage, ref _language);
                }
                return _language.Value;
            }

            set
            {
                _language = value;
                ViewState[_vskLanguage] = value;
            }
        }

        /// <summary>
        /// Nombre del control
        /// </summary>
        public string Name
        {
            get
            {
                if (_name == null)
                {
                    // Falls back to ClientID until a Name is set or supplied through
                    // ViewStateHelper.Get.
                    _name = ClientID;
                    ViewStateHelper.Get(ViewState, _vskName, ref _name);
                }
                return _name;
            }

            set
            {
                _name = value;
                ViewState[_vskName] = value;
            }
        }

        #region [OnInit]
        protected override void OnInit(EventArgs e)
        {
            // Page.Header is null unless the page's head element has runat="server", and the
            // script below is added to it.
            base.OnInit(e);

            // Añadimos CSS:
            string linkUri_ = Page.ResolveClientUrl(ScriptPath + "codepress.css");
            string linkUri_2 = Page.ResolveClientUrl(ScriptPath + "sql.css");
            string resultstr_ = "<link type=\"text/css\" rel=\"stylesheet\" href=\"" + linkUri_ + "\"></link>";
            string resultstr_2 = "<link type=\"text/css\" rel=\"stylesheet\" href=\"" + linkUri_2 + "\"></link>";

            LiteralControl c_ = new LiteralControl(resultstr_);
            LiteralControl c_2 = new LiteralControl(resultstr_2);
            c_.ID = this.ClientID + "_cssLink";
            c_2.ID = this.ClientID + "_cssLink2";

            HtmlHead cabecera_ = Page.Header;
            Literal script_tab = new Literal();


            // The script picks an engine from the user agent, takes the language from a language=
            // query parameter (default 'sql'), and appends a timestamp to each URL to avoid
            // caching. Its paths are the fixed relative "codepress/" and do not use ScriptPath.
            script_tab.Text = "<script type=\"text/javascript\">\r\n\tvar language = 'sql';\r\n\tvar engine = 'older';\r\n\tvar ua = navigator.userAgent;\r\n\tvar ts = (new Date).getTime(); // timestamp to avoid cache\r\n\tvar lh = location.href;\r\n\t\r\n\tif(ua.match('MSIE')) engine = 'msie';\r\n\telse if(ua.match('KHTML')) engine = 'khtml'; \r\n\telse if(ua.match('Opera')) engine = 'opera'; \r\n\telse if(ua.match('Gecko')) engine = 'gecko';\r\n\r\n\tif(lh.match('language=')) language = lh.replace(/.*language=(\\w*).*$/,'$1');\r\n\r\n    document.write('<link type=\"text/css\" href=\"codepress/codepress.css?ts='+ts+'\" rel=\"stylesheet\" />');\r\n    document.write('<link type=\"text/css\" href=\"codepress/languages/'+language+'.css?ts='+ts+'\" rel=\"stylesheet\" id=\"cp-lang-style\" />');\r\n    document.write('<scr'+'ipt type=\"text/javascript\" src=\"codepress/engines/'+engine+'.js?ts='+ts+'\"></scr'+'ipt>');\r\n    document.write('<scr'+'ipt type=\"text/javascript\" src=\"codepress/languages/'+language+'.js?ts='+ts+'\"></scr'+'ipt>');\r\n\t</script>";
            cabecera_.Controls.Add(script_tab);
        }
        #endregion

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Attributes added with AddAttribute go onto the next tag begun, so these apply to the
            // div.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, "divsql");
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "background-image:url(\"codepress/images/line-numbers.png\");border:solid 1px;overflow: scroll;width:300px;height:500px;");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderBeginTag(HtmlTextWriterTag.Pre);
            // The name is added after the pre begins so that it lands on the textarea; it matches
            // the key ASP.NET uses to call LoadPostData.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
            // The value is encoded, so any markup in the SQL appears as text.
            writer.WriteEncodedText(GalroZaValue);

            // The three end tags close the textarea, the pre and the div, in that order.
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            // If the key is absent the value becomes null, which the getter turns back into an
            // empty string.
            GalroZaValue = postCollection[postDataKey];
            // Returning false tells the page that no change event is needed, so
            // RaisePostDataChangedEvent is not called.
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }


        System.Web.UI.WebControls.Literal l = new Literal();
    }
}
