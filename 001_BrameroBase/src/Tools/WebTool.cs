/*
 * Wraps an HttpApplication and reports details of its current request: client host, referer, local
 * address, user agent and server name from server variables, plus parts of the referrer URL and
 * the request URL. The browser platform is read once in the constructor and cached. Every other
 * property reads the live Request on each call.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Bramero.Base.Tools
{
    public class WebTool
    {
        private HttpApplication pApplication;
        private string pPlatform = "";

        public WebTool(HttpApplication vApplication)
        {
            this.pApplication = vApplication;
            // Platform is captured here only, so later reads of Platform return this value rather
            // than querying the request again.
            this.pPlatform = pApplication.Request.Browser.Platform;
        }

        public string IPFrom
        {
            get
            {
                return pApplication.Request.ServerVariables["REMOTE_HOST"];
            }
        }
        public string Referer
        {
            get
            {
                return pApplication.Request.ServerVariables["HTTP_REFERER"];
            }
        }
        public string RefererPath
        {
            get
            {
                // Null when the request carried no referrer.
                return pApplication.Request.UrlReferrer != null ? pApplication.Request.UrlReferrer.PathAndQuery : null;
            }
        }
        /// <summary>
        /// Finds a key in the referrer's query string, ignoring case, with no URL-decoding, and
        /// returns the first match. For a query "?A=1&amp;b": key "a" gives "1", key "b" gives "",
        /// and an absent key or missing referrer gives null.
        /// </summary>
        public string RefererQS(string key)
        {
            
            if (pApplication.Request.UrlReferrer != null)
            {
                foreach (string _d in pApplication.Request.UrlReferrer.Query.TrimStart('?').Split('&'))
                {
                    string[] d = _d.Split('=');
                    if (d[0].ToLower() == key.ToLower())
                    {
                       
                        // Only the text between the first and second '=' is returned, so "x=1=2"
                        // yields "1".
                        return d.Length > 1 ? d[1] : "";
                        
                    }
                }
            }
            return null;

        }

        public string LocalIP
        {
            get
            {
                return pApplication.Request.ServerVariables["LOCAL_ADDR"];
            }
        }

        public string UserAgent
        {
            get
            {
                return pApplication.Request.ServerVariables["HTTP_USER_AGENT"];
            }
        }

        public string SiteName
        {
            get
            {
                return pApplication.Request.ServerVariables["SERVER_NAME"];
            }
        }
        public string FullSiteName
        {
            get
            {
                // Unlike SiteName, Authority adds the port when it is not the scheme's default,
                // e.g. "host:8080".
                return pApplication.Request.Url.Authority;
            }
        }

        public string Platform
        {
            get
            {
                return pPlatform;
            }
        }
    }

}
