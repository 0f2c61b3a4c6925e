using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Bramero.Tests
{
    /// <summary>
    /// Runs a whole WebForms page request in-process: the page gets a head and a form, the test
    /// adds its controls to the form, and the page's HTML comes back. With post data the request is
    /// a postback of those fields (the control's UniqueID as the key, __EVENTTARGET for events).
    /// </summary>
    public class WebForm : Page
    {
        private readonly Action<WebForm> mBuild;
        private readonly NameValueCollection mPost;
        public HtmlForm Form1;

        private WebForm(Action<WebForm> vBuild, NameValueCollection vPost)
        {
            mBuild = vBuild;
            mPost = vPost;
        }

        protected override void OnInit(EventArgs e)
        {
            Controls.Add(new LiteralControl("<html>"));
            Controls.Add(new HtmlHead { ID = "head1" });
            Controls.Add(new LiteralControl("<body>"));
            Form1 = new HtmlForm { ID = "form1" };
            Controls.Add(Form1);
            Controls.Add(new LiteralControl("</body></html>"));
            mBuild(this);
            base.OnInit(e);
        }

        protected override NameValueCollection DeterminePostBackMode()
        {
            return mPost;
        }

        /// <summary>
        /// The test domain stands as the web application at "/" in the test folder, so that the
        /// framework finds its configuration.
        /// </summary>
        static WebForm()
        {
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appId", "Bramero.Tests");
            AppDomain.CurrentDomain.SetData(".hostingVirtualPath", "/");
            AppDomain.CurrentDomain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(Page).Assembly.Location));
        }

        /// <summary>Runs the page and gives back its HTML; build adds the controls.</summary>
        public static string Run(Action<WebForm> vBuild, NameValueCollection vPost = null)
        {
            StringWriter vHtml = new StringWriter();
            HttpContext vContext = new HttpContext(new HttpRequest("Default.aspx", "http://localhost/Default.aspx", ""), new HttpResponse(vHtml));
            vContext.Request.Browser = new HttpBrowserCapabilities
            {
                Capabilities = new Hashtable { { "browser", "Test" }, { "ecmascriptversion", "3.0" }, { "w3cdomversion", "1.0" }, { "tables", "true" }, { "javascript", "true" }, { "tagwriter", "System.Web.UI.HtmlTextWriter" } }
            };
            WebForm vPage = new WebForm(vBuild, vPost);
            HttpContext.Current = vContext;
            try
            {
                ((IHttpHandler)vPage).ProcessRequest(vContext);
                vContext.Response.Flush();
            }
            finally
            {
                HttpContext.Current = null;
            }
            return vHtml.ToString();
        }

        /// <summary>
        /// Posts the page back as a browser would: the hidden state fields of the page rendered
        /// before, then the given name/value pairs. A browser's post also fills Request.Form, which
        /// several controls read themselves, so the fields go there too.
        /// </summary>
        public static string Post(Action<WebForm> vBuild, string vHtml, params string[] vFields)
        {
            NameValueCollection vPost = new NameValueCollection();
            foreach (Match m in Regex.Matches(vHtml, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
                vPost.Add(m.Groups[1].Value, HttpUtility.HtmlDecode(m.Groups[2].Value));
            // A given field replaces the page's one; given twice, it posts both values.
            for (int i = 0; i < vFields.Length; i += 2)
                vPost.Remove(vFields[i]);
            for (int i = 0; i < vFields.Length; i += 2)
                vPost.Add(vFields[i], vFields[i + 1]);
            return Run(p =>
            {
                typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p.Request.Form, false);
                p.Request.Form.Add(vPost);
                // Mono restores the posted view state only where its own DeterminePostBackMode
                // allowed it, and WebForm replaces that method.
                typeof(Page).GetField("allow_load", BindingFlags.NonPublic | BindingFlags.Instance)?.SetValue(p, true);
                vBuild(p);
            }, vPost);
        }
    }
}
