/*
 * Tests LoginUser against a SoapServer whose replies come from Database, inside a fake request
 * built by Request. Request makes HttpContext.Current a POST with a session and clears Mono's
 * private application-start flag. Dispose restores both, so each test keeps its work inside using
 * blocks. One test checks the forms-authentication cookie, a user rebuilt from the ticket, rights
 * checks, and how pages and controls find the user. The other checks the messages and the missing
 * cookie after wrong passwords and license limits.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.Security;
using System.Web.SessionState;
using Bramero.Base.BaseClass;
using Bramero.Base.Configuration;
using Bramero.Base.Data;
using Xunit;

namespace Bramero.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// The current request: a POST of vPost from an IE 8 on Windows, with session "S1", and a
        /// started HttpApplication serving it. Dispose ends it.
        /// </summary>
        internal sealed class Request : IDisposable
        {
            private sealed class Worker : SimpleWorkerRequest
            {
                private readonly byte[] mBody;
                /// <summary>
                /// The base request is for Default.aspx with an empty query, and its output goes to
                /// a throwaway StringWriter.
                /// </summary>
                public Worker(string vPost) : base("Default.aspx", "", new StringWriter()) { mBody = Encoding.UTF8.GetBytes(vPost); }
                public override string GetHttpVerbName() { return "POST"; }
                public override byte[] GetPreloadedEntityBody() { return mBody; }
                /// <summary>
                /// The whole body is preloaded, so nothing more is read from the worker.
                /// </summary>
                public override bool IsEntireEntityBodyIsPreloaded() { return true; }
                public override string GetKnownRequestHeader(int i)
                {
                    // Answers by header index: a browser string, a referer with a query, form
                    // encoding, and a length that matches the body. Every other header is null.
                    return i == HeaderUserAgent ? "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1) Chrome/41.0"
                        : i == HeaderReferer ? "http://localhost:8080/Lista.aspx?ID=7&WN=x%20y"
                        : i == HeaderContentType ? "application/x-www-form-urlencoded"
                        : i == HeaderContentLength ? mBody.Length.ToString() : null;
                }
            }

            // Mono's HttpApplication gives its Request only once the application has started.
            private static readonly Type mFactory = typeof(HttpApplication).Assembly.GetType("System.Web.HttpApplicationFactory");
            /// <summary>
            /// An instance field of the factory, read and written on the static instance below.
            /// </summary>
            private static readonly FieldInfo mStartNeeded = mFactory.GetField("app_start_needed", BindingFlags.NonPublic | BindingFlags.Instance);
            private readonly object mApplications = mFactory.GetField("theFactory", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            /// <summary>
            /// The flag as found, put back by Dispose.
            /// </summary>
            private readonly object mWasStarted;
            public readonly HttpApplication App = new HttpApplication();

            public Request(string vPost)
            {
                // Runs WebForm's static initializer now, before HttpContext.Current is set.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WebForm).TypeHandle);
                HttpContext vContext = new HttpContext(new Worker(vPost));
                // Capabilities are given directly as IE 8 on WinNT instead of being parsed from
                // the headers.
                vContext.Request.Browser = new HttpBrowserCapabilities { Capabilities = new Hashtable { { "browser", "IE" }, { "majorversion", "8" }, { "platform", "WinNT" } } };
                // An in-process session with ID S1 and a 20-minute timeout.
                SessionStateUtility.AddHttpSessionStateToContext(vContext, new HttpSessionStateContainer("S1", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
                // Sets the application's private context field, so App.Request and App.Response
                // use this context.
                typeof(HttpApplication).GetField("context", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(App, vContext);
                mWasStarted = mStartNeeded.GetValue(mApplications);
                mStartNeeded.SetValue(mApplications, false);
                HttpContext.Current = vContext;
            }

            public void Dispose()
            {
                // Clears the current context first, then restores the start flag saved by the
                // constructor.
                HttpContext.Current = null;
                mStartNeeded.SetValue(mApplications, mWasStarted);
            }
        }

        /// <summary>One row of the given dt class's columns (its FName_ constants), set from name/value pairs.</summary>
        private static DataSet Row(Type vType, params string[] vValues)
        {
            // Unlike DataTests.Rows, no values gives a table with no row, which is an empty reply.
            DataTable vTable = new DataTable("Row");
            foreach (FieldInfo vField in vType.GetFields())
                if (vField.Name.StartsWith("FName_", StringComparison.OrdinalIgnoreCase))
                    vTable.Columns.Add((string)vField.GetValue(null));
            if (vValues.Length > 0)
            {
                DataRow vRow = vTable.Rows.Add();
                for (int i = 0; i < vValues.Length; i += 2)
                    vRow[vValues[i]] = vValues[i + 1];
            }
            DataSet vSet = new DataSet();
            vSet.Tables.Add(vTable);
            return vSet;
        }

        /// <summary>
        /// The database: SYUsers_LogIn finds user JAN when vFound, the n-th settings read answers
        /// vSettings[n] (null: no such setting), SYUserActivity_AutorizeActivity answers vStatus,
        /// CheckActivity 1, and other updates give back their parameters. SoapServer keeps the
        /// columns of the parameter table but not its row, so the answers go by the order of calls.
        /// </summary>
        private static Func<SoapServer.Call, DataSet> Database(bool vFound, int vStatus, params string[] vSettings)
        {
            // The counter is captured by the closure and shared by every settings read of one
            // reply function; each Database call starts again at 0. With "1", "V40", "30", the
            // first read gets "1", the third "30", and any later read gets null.
            int vRead = 0;
            return c =>
            {
                switch (c.Proc)
                {
                    case "SYUsers_LogIn":
                        // A missing user is a table with the columns and no rows.
                        return vFound ? Row(typeof(dtSYUsers), "UserID", "JAN", "UserGroupID", "ADM", "LangID", "PL", "DepartmentID", "D1",
                            "SectionID", "S1", "DefUrl", "/start.aspx", "BootstrapTheme", "cerulean", "ReadOnly", "True") : Row(typeof(dtSYUsers));
                    case "SYUsers_GetByID":
                        return Row(typeof(dtSYUsers), "UserID", "JAN", "NoActive", "False", "FailLoginsCount", "3");
                    case "SYSettings_GetByID":
                        string vValue = vRead < vSettings.Length ? vSettings[vRead] : null;
                        vRead++;
                        // Null gives an empty reply, which is how a setting that does not exist
                        // looks.
                        return vValue == null ? Row(typeof(dtSYSettings)) : Row(typeof(dtSYSettings), "SettingValue", vValue);
                }
                DataSet vSet = new DataSet();
                DataTable vTable = vSet.Tables.Add("Row");
                // Other procedures echo the columns of the first sent table. Status is typed int,
                // and every other value is an empty string.
                foreach (DataColumn vColumn in c.Data.Tables[0].Columns)
                    vTable.Columns.Add(vColumn.ColumnName, vColumn.ColumnName == "Status" ? typeof(int) : typeof(string));
                DataRow vRow = vTable.Rows.Add();
                foreach (DataColumn vColumn in vTable.Columns)
                    vRow[vColumn] = vColumn.ColumnName != "Status" ? "" : (object)(c.Proc == "SYUserActivity_CheckActivity" ? 1 : vStatus);
                return vSet;
            };
        }

        [Fact]
        public void LoginTicketRebuildsTheUserForPagesAndControls()
        {
            using (SoapServer vServer = new SoapServer())
            using (Request vRequest = new Request(""))
            {
                // The three settings answer the first three reads in that order.
                vServer.Reply = Database(true, 0, "1", "V40", "30");
                // T1 and SITE are expected back as TokenID and SiteID in the shown string.
                LoginUser vUser = new LoginUser("jan", "tajne", vRequest.App, "T1", "SITE", false);
                Assert.True(vUser.LogIn);
                Assert.Equal("Zalogowano", vUser.loginInfo);

                // Signing in put an encrypted forms ticket into the response cookies.
                FormsAuthenticationTicket vTicket = FormsAuthentication.Decrypt(vRequest.App.Response.Cookies[FormsAuthentication.FormsCookieName].Value);
                Assert.InRange((vTicket.Expiration - DateTime.Now).TotalMinutes, 29, 30);
                // The user is rebuilt from the ticket's UserData string alone.
                LoginUser vRebuilt = new LoginUser(vTicket.UserData);
                Func<LoginUser, string> vShow = u => string.Join("|", u.UserID, u.GroupID, u.LangID, u.DepID, u.SecID, u.DefUrl, u.TokenID, u.SiteID,
                    u.SessionID, u.BootstrapTheme, u.UserReadOnly, u.DisableShortcuts, u.UIVersion, u.Skin, u.Browser);
                // SessionID is the request's session S1. Skin and Browser are not in any reply,
                // yet come out as OfficeBlue and Other.
                Assert.Equal("JAN|ADM|PL|D1|S1|/start.aspx|T1|SITE|S1|cerulean|True|True|V40|OfficeBlue|Other", vShow(vUser));
                Assert.Equal(vShow(vUser), vShow(vRebuilt));

                // Rights 2 allows IsUser but not Admin. Rights 1 allows IsUser, while the
                // two-argument form refuses it with 1 and allows it with 3.
                vRebuilt.Rights = 2;
                Assert.True(vRebuilt.Allow(LoginUser.eRights.IsUser));
                Assert.False(vRebuilt.Allow(LoginUser.eRights.Admin));
                vRebuilt.Rights = 1;
                Assert.True(vRebuilt.Allow(LoginUser.eRights.IsUser));
                Assert.False(vRebuilt.Allow(1, LoginUser.eRights.IsUser));
                Assert.True(vRebuilt.Allow(3, LoginUser.eRights.IsUser));

                // The pages and controls give the user from the ticket, else from the session.
                BasePage vPage = new BasePage();
                // The control and the master page are attached to the page.
                BaseControl vControl = new BaseControl { Page = vPage };
                BaseMasterPage vMaster = new BaseMasterPage { Page = vPage };
                // With the user in the session and a plain GenericIdentity, the page returns that
                // very session object, while the control and the master return null.
                HttpContext.Current.Session["USERINFO"] = vUser;
                HttpContext.Current.User = new GenericPrincipal(new GenericIdentity(""), new string[0]);
                Assert.Same(vUser, vPage.LoginUser);
                Assert.Null(vControl.LoginUser);
                Assert.Null(vMaster.LoginUser);
                // With a FormsIdentity carrying the ticket, all three rebuild a user equal to the
                // original.
                HttpContext.Current.User = new GenericPrincipal(new FormsIdentity(vTicket), new string[0]);
                foreach (LoginUser vFromTicket in new[] { vPage.LoginUser, vControl.LoginUser, vMaster.LoginUser })
                    Assert.Equal(vShow(vUser), vShow(vFromTicket));
            }
        }

        [Fact]
        public void FailedLoginsAndFullSeatsGiveNoTicket()
        {
            using (SoapServer vServer = new SoapServer())
            using (Request vRequest = new Request(""))
            {
                // With no setting, the message has no count of remaining tries.
                vServer.Reply = Database(false, 0);
                Assert.Equal("Błędny login lub hasło!", new LoginUser("jan", "zle", vRequest.App).loginInfo);
                // With the first setting "1", the message adds the remaining tries, 2 here, with
                // FailLoginsCount at 3 in the reply.
                vServer.Reply = Database(false, 0, "1");
                LoginUser vUser = new LoginUser("jan", "zle", vRequest.App);
                Assert.False(vUser.LogIn);
                Assert.Equal("Błędny login lub hasło! Pozostało prób: 2.", vUser.loginInfo);

                // A static switch; the finally block resets it so other tests see the default.
                Configure.AdvancedUserControl = true;
                try
                {
                    // Status 2 gives the no-free-licenses message, and status 1 below gives the
                    // already-logged-in message.
                    vServer.Reply = Database(true, 2);
                    vUser = new LoginUser("jan", "tajne", vRequest.App);
                    Assert.False(vUser.LogIn);
                    Assert.Equal("Brak wolnych licencji!", vUser.loginInfo);
                    // The user's running session is ended before the seat is asked for.
                    Assert.Contains(vServer.Calls, c => c.Proc == "SYUserActivity_UnautorizeActivity");
                    vServer.Reply = Database(true, 1);
                    Assert.Equal("Uzytkownik 'JAN' jest juz zalogowany!", new LoginUser("jan", "tajne", vRequest.App).loginInfo);
                }
                finally
                {
                    Configure.AdvancedUserControl = false;
                }
                // None of the failed attempts set the forms-authentication cookie.
                Assert.DoesNotContain(FormsAuthentication.FormsCookieName, vRequest.App.Response.Cookies.AllKeys);
            }
        }
    }
}
