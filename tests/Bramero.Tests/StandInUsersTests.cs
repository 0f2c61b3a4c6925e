/*
 * Checks user, rights, settings and menu data through the dt classes on the service that
 * StandIn.Use selects, with keys made fresh by NewKey in each test. The menu test ends by fetching
 * a page from a running web example at WEB_EXAMPLE_URL or a local default. That test therefore
 * needs the web host as well as the data service.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using Bramero.Base.Data;
using Xunit;

namespace Bramero.Tests
{
    /// <summary>Users, rights, settings and menus on the VisionData stand-in.</summary>
    public class StandInUsersTests
    {
        private static string NewKey(string vPrefix)
        {
            // Ten of the Guid's 32 hex digits keep keys short; with a one-letter prefix a key has
            // 11 characters.
            return vPrefix + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        [Fact]
        public void UsersAreSavedFoundAndChangeTheirPasswords()
        {
            StandIn.Use();
            string vUser = NewKey("u"), vGroup = NewKey("g");
            new dtSYUsers { F_UserID = vUser, F_UserName = "Ala Kowalska", F_Password = "pw1", F_UserGroupID = vGroup, F_Admin = true }.DB_Update();
            Assert.Equal("Ala Kowalska", dtSYUsers.DB_GetByID(vUser).F_UserName);
            Assert.True(dtSYUsers.DB_GetByID(vUser).F_Admin);
            Assert.Equal(new[] { vUser }, dtSYUsers.DB_GetByUserGroupID(vGroup).Select(u => u.F_UserID));
            Assert.Contains(dtSYUsers.DB_Get(), u => u.F_UserID == vUser);
            Assert.Null(dtSYUsers.DB_GetByID(NewKey("nobody")));

            // DB_ChangePassword gives -1 for a wrong old password and 1 on success; after the
            // change the old password no longer logs in and DB_Login returns null.
            Assert.Equal(-1, dtSYUsers.DB_ChangePassword(vUser, "wrong", "pw2"));
            Assert.Equal(1, dtSYUsers.DB_ChangePassword(vUser, "pw1", "pw2"));
            Assert.Null(dtSYUsers.DB_Login(vUser, "pw1", "", "", "APP", "", ""));
            Assert.Equal(vUser, dtSYUsers.DB_Login(vUser, "pw2", "", "", "APP", "", "").F_UserID);

            // An auth code is good once, and only from the address it was given to.
            string vCodeID = dtSYUsers.DB_AllowAuthCodeLogin(vUser, "pw2", "127.0.0.1", "APP");
            string vCode = DataReader.MSSQL_DBDT_Get("SYAuthCodes_GetByID", new SqlParameter("@CodeID", vCodeID)).Rows[0]["Code"].ToString();
            // Results seen here: 2 for the wrong address, 1 for the first good use, and 0 once the
            // code is spent.
            Assert.Equal(2, dtSYUsers.DB_CheckAuthCode(vCodeID, vCode, "127.0.0.2", vUser));
            Assert.Equal(1, dtSYUsers.DB_CheckAuthCode(vCodeID, vCode, "127.0.0.1", vUser));
            Assert.Equal(0, dtSYUsers.DB_CheckAuthCode(vCodeID, vCode, "127.0.0.1", vUser));

            string vMenu = NewKey("m");
            // The fifth argument, the only true flag, is read back as F_DisableEdit.
            dtSYUserMenu.DB_Update(vUser, vMenu, "MOD", false, true, false);
            Assert.True(dtSYUserMenu.DB_GetByID(vMenu, vUser).F_DisableEdit);

            // An id of 0 makes DB_Update add a row and return it with its new positive F_ID.
            int vActivity = dtSYUserActivity.DB_Update(0, vUser, DateTime.Now, "S1", 0).F_ID;
            Assert.True(vActivity > 0);
            Assert.Equal(1, dtSYUserActivity.DB_CheckActivity(vUser, "S1"));
            dtSYUserActivity.DB_UnautorizeActivity(vUser, "S1", "");
            Assert.Equal(0, dtSYUserActivity.DB_CheckActivity(vUser, "S1"));
            // The seat-licence check of the licence-server stand-in never grants a seat.
            Assert.Equal(2, dtSYUserActivity.DB_AutorizeActivity(vUser, "S2"));
        }

        [Fact]
        public void SettingsKeepTheFirstDefaultUntilSet()
        {
            StandIn.Use();
            string vKey = NewKey("k");
            // The first read of a missing key stores the default 5 under VISION with a fixed
            // description; the later default 7 is ignored until SetValue replaces the value.
            Assert.Equal("5", dtSYSettings.GetValue(vKey, "5"));
            Assert.Equal("Wartość nieustalona", dtSYSettings.DB_GetByID(vKey, "VISION").F_Description);
            Assert.Equal("5", dtSYSettings.GetValue(vKey, "7"));
            dtSYSettings.SetValue(vKey, "9");
            Assert.Equal("9", dtSYSettings.GetValue(vKey, "7"));
            // The same key under another code finds nothing, so values are kept per code.
            Assert.Null(dtSYSettings.GetValueNoDefault(vKey, "OTHER"));
        }

        [Fact]
        public void MenusShowTheGroupsAndItemsGrantedToAUserGroup()
        {
            StandIn.Use();
            string vModule = NewKey("M"), vGroup = NewKey("g");
            // The last argument is a double and comes back unchanged as F_Orders.
            dtSYModules.DB_Update(vModule, "Moduł", "", "", 1.5);
            Assert.Equal(1.5, dtSYModules.DB_GetByID(vModule).F_Orders);
            dtSYMenus.DB_Update(vModule, vModule + "G", "Kadry", "", true, true, "", "", false, false, false, "", "", 1, "");
            dtSYMenus.DB_Update(vModule, vModule + "I1", "Pracownicy", "/emp.aspx", false, true, vModule + "G", "", false, false, false, "", "", 1, "");
            dtSYMenus.DB_Update(vModule, vModule + "I2", "Płace", "/pay.aspx", false, true, vModule + "G", "", false, false, false, "", "", 2, "");
            // H differs from G only in its sixth argument and is expected to stay out of the
            // visible groups and out of the page.
            dtSYMenus.DB_Update(vModule, vModule + "H", "Ukryte", "", true, false, "", "", false, false, false, "", "", 2, "");
            // The user group is granted G, I1 and H but not I2, so Płace shows in
            // DB_GetItemsByGroup, which ignores grants, but not in the user's visible items or on
            // the page.
            foreach (string vKey in new[] { "G", "I1", "H" })
                dtSYUserMenu.DB_Update(vGroup, vModule + vKey, vModule, false, false, false);

            Assert.Equal(new[] { "Kadry" }, dtSYMenus.DB_GetVisibleGroupByModuleForUser(vModule, vGroup, "", "", "").Select(m => m.F_MenuCaption));
            Assert.Equal(new[] { "Pracownicy" }, dtSYMenus.DB_GetVisibleItemsByGroupForUser(vModule, vModule + "G", vGroup, "", "", "").Select(m => m.F_MenuCaption));
            Assert.Equal(new[] { "Pracownicy", "Płace" }, dtSYMenus.DB_GetItemsByGroup(vModule, vModule + "G").Select(m => m.F_MenuCaption));

            // GalroZaMenu in the web example's page, in the ASP.NET host.
            string vPage = new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(
                (Environment.GetEnvironmentVariable("WEB_EXAMPLE_URL") ?? "http://127.0.0.1:8080") + "/Menu.aspx?module=" + vModule + "&group=" + vGroup);
            // The granted group is expected to be rendered with its menu id as the element id, and
            // each granted item as a plain link.
            Assert.Contains("id=\"" + vModule + "G\"", vPage);
            Assert.Contains("Kadry", vPage);
            Assert.Contains("<a href=\"/emp.aspx\" >Pracownicy</a>", vPage);
            Assert.DoesNotContain("Płace", vPage);
            Assert.DoesNotContain("Ukryte", vPage);
        }
    }
}
