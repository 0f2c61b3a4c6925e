/*
 * Drives LoginUser through one account's life on the service that StandIn.Use selects. The steps
 * are a good login, rebuilding the user from the forms ticket cookie, an activity refresh and a
 * log-off, then wrong passwords until the account locks. A second account then tries to log in
 * with AdvancedUserControl on and is refused. Because that flag is a static setting, the finally
 * block turns it off again for other tests. LoginTests.Request supplies the application each login
 * writes its cookie to.
 */
using System;
using System.Web.Security;
using Bramero.Base.BaseClass;
using Bramero.Base.Configuration;
using Bramero.Base.Data;
using Xunit;

namespace Bramero.Tests
{
    /// <summary>LoginUser on the users and settings of the VisionData stand-in.</summary>
    public class StandInLoginTests
    {
        [Fact]
        public void LoginWritesTheTicketAndWrongPasswordsLockTheAccount()
        {
            StandIn.Use();
            string vUser = "l" + Guid.NewGuid().ToString("N").Substring(0, 10);
            new dtSYUsers { F_UserID = vUser, F_UserName = "Jan", F_Password = "pw", F_UserGroupID = "ADM" }.DB_Update();
            // The login runs with an empty AppCode, so the lock settings are the ones without a prefix.
            dtSYSettings.SetValue("_WRONGLOGINLOCK_ENABLED", "1");
            // With three tries allowed, the wrong passwords below are expected to report 2 and
            // then 1 tries left, and the third to lock the account.
            dtSYSettings.SetValue("_WRONGLOGINLOCK_TRYCOUNT", "3");
            using (LoginTests.Request vRequest = new LoginTests.Request(""))
            {
                LoginUser vLogged = new LoginUser(vUser, "pw", vRequest.App);
                Assert.True(vLogged.LogIn, vLogged.loginInfo);
                // The ticket's UserData alone is enough for the string constructor to restore the
                // user, group and session id S1.
                LoginUser vRebuilt = new LoginUser(FormsAuthentication.Decrypt(vRequest.App.Response.Cookies[FormsAuthentication.FormsCookieName].Value).UserData);
                Assert.Equal(vUser + " ADM S1", vRebuilt.UserID + " " + vRebuilt.GroupID + " " + vRebuilt.SessionID);

                // An activity row for session S1 is written first so RefreshAutorization has one
                // to keep active; OnLogOff then clears it.
                dtSYUserActivity.DB_Update(0, vUser, DateTime.Now, "S1", 0);
                vLogged.RefreshAutorization();
                Assert.Equal(1, dtSYUserActivity.DB_CheckActivity(vUser, "S1"));
                vLogged.OnLogOff("");
                Assert.Equal(0, dtSYUserActivity.DB_CheckActivity(vUser, "S1"));

                Assert.Equal("Błędny login lub hasło! Pozostało prób: 2.", new LoginUser(vUser, "bad", vRequest.App).loginInfo);
                Assert.Equal("Błędny login lub hasło! Pozostało prób: 1.", new LoginUser(vUser, "bad", vRequest.App).loginInfo);
                Assert.StartsWith("Konto zablokowane do ", new LoginUser(vUser, "bad", vRequest.App).loginInfo);
                // Once the account is locked, even the right password is refused.
                Assert.False(new LoginUser(vUser, "pw", vRequest.App).LogIn);
            }
            string vOther = "l" + Guid.NewGuid().ToString("N").Substring(0, 10);
            new dtSYUsers { F_UserID = vOther, F_Password = "pw" }.DB_Update();
            Configure.AdvancedUserControl = true;
            try
            {
                using (LoginTests.Request vRequest = new LoginTests.Request(""))
                {
                    LoginUser vRefused = new LoginUser(vOther, "pw", vRequest.App);
                    Assert.False(vRefused.LogIn);
                    Assert.Equal("Brak wolnych licencji!", vRefused.loginInfo);
                }
            }
            finally
            {
                Configure.AdvancedUserControl = false;
            }
        }
    }
}
