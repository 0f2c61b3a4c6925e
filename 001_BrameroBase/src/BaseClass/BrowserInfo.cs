/*
 * Static helpers that tell whether the current request comes from a given browser family,
 * optionally at an exact major version, using the request's parsed browser capabilities. IE,
 * Firefox and Opera are matched by comparing HttpBrowserCapabilities.Browser with a fixed name.
 * Chrome is recognised only by the substring Chrome in the raw user-agent string. The two Browser
 * overloads generalise the fixed IE6/IE7/IE8/FF2/FF3 checks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Bramero.Base.BaseClass
{
    public class BrowserInfo : UserControl
    {
        /// <summary>
        /// Member names double as the capability names compared in Browser, so IE, Firefox and
        /// Opera must be spelled exactly as the capabilities report them; renaming a member changes
        /// what matches.
        /// </summary>
        public enum eBrowsers { IE, Firefox, Opera, Chrome }

        public static bool IE6(System.Web.HttpRequest h)
        {
            // String.Equals is ordinal and case-sensitive, and MajorVersion must equal 6 exactly;
            // the IE7, IE8, FF2 and FF3 checks below differ only in name and number.
            if (h.Browser.Browser.Equals("IE") && h.Browser.MajorVersion == 6)
                return true;
            else
                return false;
        }

        public static bool IE7(System.Web.HttpRequest h)
        {
            if (h.Browser.Browser.Equals("IE") && h.Browser.MajorVersion == 7)
                return true;
            else
                return false;
        }

        public static bool IE8(System.Web.HttpRequest h)
        {
            if (h.Browser.Browser.Equals("IE") && h.Browser.MajorVersion == 8)
                return true;
            else
                return false;
        }

        public static bool FF3(System.Web.HttpRequest h)
        {
            if (h.Browser.Browser.Equals("Firefox") && h.Browser.MajorVersion == 3)
                return true;
            else
                return false;
        }
        public static bool FF2(System.Web.HttpRequest h)
        {
            if (h.Browser.Browser.Equals("Firefox") && h.Browser.MajorVersion == 2)
                return true;
            else
                return false;
        }

        public static bool Chrome(System.Web.HttpRequest h)
        {
            // Reads the raw user-agent text rather than the capability name, so any agent string
            // containing Chrome, in that letter case, counts.
            if (h.UserAgent.Contains("Chrome"))
                return true;
            else
                return false;
        }

        public static bool Browser(System.Web.HttpRequest h, eBrowsers b)
        {
            switch (b)
            {
                case eBrowsers.IE:
                    // b.ToString() yields the member name, e.g. IE for eBrowsers.IE, which is then
                    // compared ordinally with the capability name.
                    if (h.Browser.Browser.Equals(b.ToString()))
                        return true;
                    else
                        return false;
                case eBrowsers.Firefox:
                    if (h.Browser.Browser.Equals(b.ToString()))
                        return true;
                    else
                        return false;
                case eBrowsers.Opera:
                    if (h.Browser.Browser.Equals(b.ToString()))
                        return true;
                    else
                        return false;
                case eBrowsers.Chrome:
                    if (h.UserAgent.Contains("Chrome"))
                        return true;
                    else
                        return false;
                default:
                    return false;
            }
        }

        public static bool Browser(System.Web.HttpRequest h, eBrowsers b, int vMajorVersion)
        {
            switch (b)
            {
                case eBrowsers.IE:
                    if (h.Browser.Browser.Equals(b.ToString()) && h.Browser.MajorVersion == vMajorVersion)
                        return true;
                    else
                        return false;
                case eBrowsers.Firefox:
                    if (h.Browser.Browser.Equals(b.ToString()) && h.Browser.MajorVersion == vMajorVersion)
                        return true;
                    else
                        return false;
                case eBrowsers.Opera:
                    if (h.Browser.Browser.Equals(b.ToString()) && h.Browser.MajorVersion == vMajorVersion)
                        return true;
                    else
                        return false;
                case eBrowsers.Chrome:
                    // The version here still comes from the parsed capabilities, not from the
                    // number after Chrome in the user-agent text.
                    if (h.UserAgent.Contains("Chrome") && h.Browser.MajorVersion == vMajorVersion)
                        return true;
                    else
                        return false;
                default:
                    return false;
            }
        }
    }
}
