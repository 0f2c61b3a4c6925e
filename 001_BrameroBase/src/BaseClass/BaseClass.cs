/*
 * Base classes for user controls, master pages and pages that turn the current user into a
 * LoginUser and read the wn query-string value. Each LoginUser get builds its result fresh. For a
 * forms-authenticated request it parses the ticket's UserData, so changes to the returned object
 * are not kept between calls. The classes differ in their fallbacks: the page also reads session
 * when unauthenticated, the control returns null then, and the master page casts straight to
 * FormsIdentity.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Bramero.Base.BaseClass
{
    public class BaseControl : System.Web.UI.UserControl
    {
        public LoginUser LoginUser
        {
            get
            {
                if (this.Page.User.Identity.IsAuthenticated)
                {
                    // Forms tickets carry the user data themselves; any other authenticated
                    // identity relies on the LoginUser stored in session under USERINFO.
                    if (this.Page.User.Identity is System.Web.Security.FormsIdentity)
                    {
                        return new LoginUser(((System.Web.Security.FormsIdentity)this.Page.User.Identity).Ticket.UserData);
                    }
                    else if (Session["USERINFO"] == null)
                    {
                        // No session entry yet: an authenticated caller gets an empty LoginUser,
                        // never null.
                        return new LoginUser();
                    }
                    else
                    {
                        return (LoginUser)Session["USERINFO"];
                    }
                }
                else
                {
                    return null;
                }
            }
            set
            {
            }
        }

        public string wName
        {
            get
            {
                // Returns the raw wn value, or an empty string when the parameter is absent, so
                // callers need no null check.
                if (Request.QueryString["wn"] != null)
                    return Request.QueryString["wn"].ToString();
                else
                    return "";
            }
        }
    }

    public class BaseMasterPage : System.Web.UI.MasterPage
    {
        public LoginUser LoginUser
        {
            get
            {
                if (this.Page.User.Identity.IsAuthenticated)
                {
                    // Unlike the page and control versions there is no identity-type check and no
                    // session fallback, so a non-forms identity makes this cast throw
                    // InvalidCastException.
                    return new LoginUser(((System.Web.Security.FormsIdentity)this.Page.User.Identity).Ticket.UserData);
                }
                else
                {
                    return null;
                }
            }
            set
            {
            }
        }

        public bool TitleSetByForm { get; set; }
    }

    public class BasePage : System.Web.UI.Page
    {
        public LoginUser LoginUser
        {
            get
            {
                // jeżeli jest logowanie ticket
                if (this.User.Identity.IsAuthenticated)
                {
                    if (this.Page.User.Identity is System.Web.Security.FormsIdentity)
                    {
                        return new LoginUser(((System.Web.Security.FormsIdentity)this.Page.User.Identity).Ticket.UserData);
                    }
                    else if (Session["USERINFO"] == null)
                    {
                        return new LoginUser();
                    }
                    else
                    {
                        return (LoginUser)Session["USERINFO"];
                    }
                }
                else
                {
                    // An unauthenticated request can still have a LoginUser in session; this class
                    // returns null only when that entry is also missing.
                    if (Session["USERINFO"] == null)
                    {
                        return null;
                    }
                    else
                    {
                        return (LoginUser)Session["USERINFO"];
                    }
                }
            }
            set
            {

            }
        }

        public bool TitleSetByForm { get; set; }
        public string wName
        {
            get
            {
                if (Request.QueryString["wn"] != null)
                    return Request.QueryString["wn"].ToString();
                else
                    return "";
            }
        }
    }
}
