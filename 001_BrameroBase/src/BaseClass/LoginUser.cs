/*
 * Carries a user's identity and settings between a login check, an XML document and a Forms
 * authentication cookie. The login constructors write VISION/Properties with an XmlTextWriter
 * while OnLoging checks the password and session activity and adds the user fields. On success,
 * Save encrypts that XML into the forms cookie. The one-string constructor parses such XML back
 * with GetValue, and SetValue2 edits it and reissues the cookie.
 */
using System;
using System.IO;
using System.Xml;
using System.Web.Security;
using System.Text;
using System.Web;
using Bramero.Base.Data;

namespace Bramero.Base.BaseClass
{
	// Zawiera listę uprawnień użytkownika, jego nazwę i grupę
	public class LoginUser
	{
		//Rights - lista uprawnień użytkownika
		public long Rights = 0;
		//UserSkin - okresla czy uzytkownik mo¿e zmieniaæ styl interfejsu
		public bool UserSkin = false;
		/// <summary>
		/// These getters turn a stored null into "", so callers never get null from them.
		/// </summary>
		public string GroupID { get { if (pGroupID == null) return ""; else return pGroupID; } set { pGroupID = value; } }
		public string UserID { get { if (pUserID == null) return ""; else return pUserID; } set { pUserID = value; } }
		private bool pUserReadOnly;
		public bool UserReadOnly { get { return pUserReadOnly; } set { pUserReadOnly = value; } }
		/// <summary>
		/// doc is set only by the XML constructor, and writer and stream only by the login
		/// constructor or SetValue2. So GetValue and SetValue2 need the first, and UserData and
		/// SetValue need the second.
		/// </summary>
		private XmlDocument doc;
		private XmlTextWriter writer;
		private StringWriter stream;
		/// <summary>
		/// Set to true only by the success branch of OnLoging, and to false by every failing
		/// branch.
		/// </summary>
		public bool LogIn;
        private string pUserID = "";
		private string pGroupID = "";
		public string SessionID = "";
		public string DefUrl = "";

		public string LangID { get { if (pLangID == null) return ""; else return pLangID; } set { pLangID = value; } }
		public string DepID { get { if (pDepID == null) return ""; else return pDepID; } set { pDepID = value; } }
		public string SecID { get { if (pSecID == null) return ""; else return pSecID; } set { pSecID = value; } }

		private string pLangID = "";
		private string pDepID = "";
		private string pSecID = "";

		private LoginUser.eBrowser pBrowser;
		public LoginUser.eBrowser Browser { get { return pBrowser; } set { pBrowser = value; } }

		private Controls.Support.GalroZaStyleSchema pSkin = Controls.Support.GalroZaStyleSchema.OfficeBlue;
		public Controls.Support.GalroZaStyleSchema Skin { get { return pSkin; } set { pSkin = value; } }
		private string pTokenID = "";
		public string TokenID { get { if (pTokenID == null) return ""; else return pTokenID; } set { pTokenID = value; } }
		private string pSiteID = "";
		public string SiteID { get { if (pSiteID == null) return ""; else return pSiteID; } set { pSiteID = value; } }
		
		/// <summary>
		/// Minutes; Save replaces it with the SESION_TIMEOUT setting, using the current value as
		/// that setting's default.
		/// </summary>
		public int sTimeout = 60;
		public string loginInfo = "";
		public string BootstrapTheme { get; set; }
		public bool DisableShortcuts { get; set; }
		public enum eUIVersion
        {
            V40 = 0,
            v45 = 1,
            Default = 2
        }
		public eUIVersion UIVersion { get; set; }

		/// <summary>
		/// Every element read here must exist, since GetValue fails on a missing node. Skin,
		/// UserReadOnly and UIVersion accept empty text, but Browser must be an integer and
		/// DisableShortcuts must parse as a bool.
		/// </summary>
		public LoginUser(string xml)
		{
			doc = new XmlDocument();
			doc.LoadXml(xml);

			this.UserID = this.GetValue("UserID");
			this.GroupID = this.GetValue("GroupID");
			this.LangID = this.GetValue("LangID");
			this.DepID = this.GetValue("DepID");
			this.SecID = this.GetValue("SecID");
			this.Browser = (LoginUser.eBrowser)int.Parse(this.GetValue("Browser"));
			this.SessionID = this.GetValue("SessionID");
			if (this.GetValue("Skin") == "")
			{
				this.Skin = Controls.Support.GalroZaStyleSchema.None;
			}
			else
			{
				this.Skin = (Controls.Support.GalroZaStyleSchema)Enum.Parse(typeof(Controls.Support.GalroZaStyleSchema), this.GetValue("Skin"));
			}
			this.DefUrl = this.GetValue("DefUrl");
			this.TokenID = this.GetValue("TokenID");
			this.SiteID = this.GetValue("SiteID");
			this.BootstrapTheme = this.GetValue("BootstrapTheme");
			string sUserReadOnly = GetValue("UserReadOnly");
			if (sUserReadOnly != "")
			{
				this.UserReadOnly = bool.Parse(sUserReadOnly);
			}
			string sDisableShortcuts = "";
			try
			{
				sDisableShortcuts = GetValue("DisableShortcuts");
				this.DisableShortcuts = bool.Parse(sDisableShortcuts);
			}catch(Exception )
            {
				throw;
            }
			
			if (this.GetValue("UIVersion") == "")
			{
				this.UIVersion = eUIVersion.Default;
			}
			else
			{
				this.UIVersion = (eUIVersion)Enum.Parse(typeof(eUIVersion), this.GetValue("UIVersion"));
			}
			
		}
		public LoginUser()
		{ }
		public LoginUser(string username, string pass, HttpApplication vApplication) : this(username, pass, vApplication, "", null, false)
		{
        }

		/// <summary>
		/// Writes VISION/Properties in order. SessionID goes first, OnLoging adds the user fields
		/// (the database's UserID among them, which the string constructor reads), and the login as
		/// typed is written last, also as UserID. The cookie is issued only when OnLoging set LogIn.
		/// </summary>
		public LoginUser(string username, string pass, HttpApplication vApplication, string vTokenID, string vSiteID, bool PassIsEncrypted)
		{
			stream = new StringWriter();
			writer = new XmlTextWriter(stream);
			writer.WriteStartDocument();
			writer.WriteStartElement("VISION");
			writer.WriteStartElement("Properties");
			SessionID = vApplication.Session.SessionID;
			writer.WriteElementString("SessionID", SessionID);
			string _OptionalInfo = "";
			// The format arguments come in the order host, session, platform, giving text like "
			// (H [L], OS=P, SessionID=S)" from REMOTE_HOST H, LOCAL_ADDR L, session S and platform
			// P.
			_OptionalInfo = string.Format(" ({0}, OS={2}, SessionID={1})", 
				vApplication.Request.ServerVariables["REMOTE_HOST"] + " [" + vApplication.Request.ServerVariables["LOCAL_ADDR"] + "]", 
				vApplication.Session.SessionID,
				vApplication.Request.Browser.Platform);
			// AppCode is passed as "", so settings keys built as AppCode plus a suffix start with
			// an underscore, such as "_WRONGLOGINLOCK_ENABLED".
			OnLoging(username, pass,_OptionalInfo,vApplication.Request.ServerVariables["HTTP_USER_AGENT"], "", vTokenID, vSiteID, PassIsEncrypted);
			writer.WriteElementString("UserID", username);
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndDocument();
			if (LogIn)
			{
				this.Save(vApplication);
			}
		}
		public void Save(HttpApplication application)
		{
			// The setting is read on every Save and must be an integer. With "30", the ticket and
			// the cookie both expire 30 minutes from now; the ticket is not persistent and carries
			// UserData.
			sTimeout = int.Parse(dtSYSettings.GetValue("SESION_TIMEOUT", sTimeout.ToString()));
			string str = FormsAuthentication.Encrypt(new FormsAuthenticationTicket(1, "VISION", DateTime.Now, DateTime.Now.AddMinutes((double)sTimeout), false, this.UserData, FormsAuthentication.FormsCookiePath));
			HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, str);
			cookie.Path = FormsAuthentication.FormsCookiePath;
			cookie.Expires = DateTime.Now.AddMinutes((double)sTimeout);
			application.Response.Cookies.Add(cookie);
		}
		/// <summary>
		/// A null from DB_Login means the credentials failed. With AdvancedUserControl on, a
		/// positive DB_CheckActivity first ends the earlier activity. DB_AutorizeActivity then
		/// picks the branch: 1 rejects an already logged-in user, 2 rejects for lack of licences,
		/// and anything else logs in. With it off, the switch always sees 0.
		/// </summary>
		public virtual void OnLoging(string username, string pass, string _OptionalInfo, string _OptionalInfo2, string AppCode, string vTokenID, string vSiteID, bool PassIsEncrypted)
		{
			dtSYUsers d = dtSYUsers.DB_Login(username, pass, _OptionalInfo, _OptionalInfo2, AppCode, vTokenID, vSiteID, PassIsEncrypted);
			if (d != null)
			{
				int resultval = Configuration.Configure.AdvancedUserControl ? dtSYUserActivity.DB_CheckActivity(d.F_UserID, this.SessionID) : 0;
				if (resultval > 0) // jeżeli logowany użytkownik ma aktywna sesje to zakończ ją
				{
					dtSYUserActivity.DB_UnautorizeActivity(d.F_UserID, this.SessionID, _OptionalInfo);
				}
				resultval = dtSYUserActivity.DB_AutorizeActivity(d.F_UserID, this.SessionID);
				switch (Configuration.Configure.AdvancedUserControl?resultval : 0)
				{
					case 1:
						this.LogIn = false;
						this.loginInfo = @"Uzytkownik '" + d.F_UserID.ToUpper() + "' jest juz zalogowany!";
						break;
					case 2:
						this.LogIn = false;
						this.loginInfo = @"Brak wolnych licencji!";
						break;
					default:
						this.UserID = d.F_UserID;
						this.writer.WriteElementString("UserID", UserID);
						this.GroupID = d.F_UserGroupID;
						this.writer.WriteElementString("GroupID", GroupID);
						this.LangID = d.F_LangID;
						this.writer.WriteElementString("LangID", LangID);
						this.DepID = d.F_DepartmentID;
						this.writer.WriteElementString("DepID", DepID);
						this.SecID = d.F_SectionID;
						this.writer.WriteElementString("SecID", SecID);
						this.DefUrl = d.F_DefUrl;
						this.writer.WriteElementString("DefUrl", DefUrl);
						// With UserSkin set, F_ASOID must be a GalroZaStyleSchema member name; any
						// other value falls back to None, and without UserSkin the current Skin is
						// written.
						if (UserSkin)
						{
							try
							{
								Skin = (Controls.Support.GalroZaStyleSchema)Enum.Parse(typeof(Controls.Support.GalroZaStyleSchema), d.F_ASOID);
							}
							catch (Exception)
							{
								this.Skin = Controls.Support.GalroZaStyleSchema.None;
							}
						}
						this.writer.WriteElementString("Skin", Skin.ToString());
						// An enum's GetHashCode returns its underlying value, so this writes an
						// integer such as "7" for Chrome, which the XML constructor reads with
						// int.Parse.
						this.writer.WriteElementString("Browser", this.Browser.GetHashCode().ToString());
						this.TokenID = vTokenID;
						this.writer.WriteElementString("TokenID", TokenID);
						this.BootstrapTheme = d.F_BootstrapTheme;
						this.writer.WriteElementString("BootstrapTheme", this.BootstrapTheme);
						this.SiteID = vSiteID;
						this.writer.WriteElementString("SiteID", SiteID);
						this.UserReadOnly = d.F_ReadOnly;
						this.writer.WriteElementString("UserReadOnly", this.UserReadOnly.ToString());
						// DisableShortcuts is true for any stored value except "0", e.g. "1"; the
						// default "0" gives false.
						string _DisableShortcuts = dtSYSettings.GetValue(UserID + "_DisableShortcuts", "0", AppCode);
						this.DisableShortcuts = (_DisableShortcuts == "0") ? false : true;
						this.writer.WriteElementString("DisableShortcuts", this.DisableShortcuts.ToString());

						// Enum.Parse takes a member name such as "v45" or a number such as "1".
						// Names are case-sensitive, so "V45" throws and the exception leaves the
						// constructor.
						string _UIVersion = dtSYSettings.GetValue(UserID + "_UIVersion", "", AppCode);
						if (!string.IsNullOrEmpty(_UIVersion))
							this.UIVersion = (eUIVersion)Enum.Parse(typeof(eUIVersion), _UIVersion);
						else
							this.UIVersion = eUIVersion.Default;
						this.writer.WriteElementString("UIVersion", this.UIVersion.ToString());

						this.loginInfo = "Zalogowano";
						this.LogIn = true;
						
						break;
				}
			}
			else
			{
				LogIn = false;
				// Lock messages appear only when this setting is "1" and the login names an active
				// user. A set LockToDate shows the lock end; otherwise the remaining tries are
				// TRYCOUNT minus F_FailLoginsCount, e.g. 5 - 3 = 2.
				if (dtSYSettings.GetValue(AppCode + "_WRONGLOGINLOCK_ENABLED", "0") == "1")
				{
					var userData = dtSYUsers.DB_GetByID(username);
					if (userData != null)
					{
						if (userData.F_NoActive == false)
						{
							if (userData.F_LockToDate != DateTime.MinValue)
							{
								loginInfo = "Konto zablokowane do " + userData.F_LockToDate.ToString("yyyy-MM-dd HH:mm:ss");
							}
							else
							{
								// zablokowanie po nieudanych próbach logowań
								int wronglogincount = int.Parse(dtSYSettings.GetValue(AppCode + "_WRONGLOGINLOCK_TRYCOUNT", "5"));
								loginInfo = String.Format("Błędny login lub hasło! Pozostało prób: {0}.", (wronglogincount - userData.F_FailLoginsCount).ToString());
							}
						}
					}
				}
				// Covers unknown users, inactive accounts and a disabled lock feature, which set
				// no message above.
				if (this.loginInfo.Length == 0)
				{
					this.loginInfo = @"Błędny login lub hasło!";
				}
			}
		}
		public virtual void RefreshAutorization()
		{
			dtSYUserActivity.DB_RefreshActivity(this.UserID, this.SessionID);
		}
		public virtual void OnLogOff(string _OptionalInfo)
		{
			dtSYUserActivity.DB_UnautorizeActivity(this.UserID, this.SessionID, _OptionalInfo);
		}
		/// <summary>
		/// Returns 1 without a database call when AdvancedUserControl is off; otherwise it returns
		/// DB_CheckActivity's value for this user and session.
		/// </summary>
		public int ValidateLogin()
		{
			if(!Configuration.Configure.AdvancedUserControl)
            {
				return 1;
            }
			return dtSYUserActivity.DB_CheckActivity(this.UserID, this.SessionID);
		}
		public void doLoadRegisterVariable()
		{

		}

		public string UserData
		{
			get
			{
				return this.stream.ToString();
			}
		}

		/// <summary>
		/// The property name is appended to the XPath unescaped, and a missing element makes
		/// InnerText fail on null instead of returning "".
		/// </summary>
		public string GetValue(string _Property)
		{
			string str = this.doc.DocumentElement.SelectSingleNode("/VISION/Properties/" + _Property).InnerText;
			return str;
		}

		public void SetValue(string _Property, string _Value)
		{
			this.writer.WriteElementString(_Property, _Value);
		}
		/// <summary>
		/// Names and values are parallel ';' lists: "LangID;DepID" with "EN;D1" sets those two
		/// elements. Empty names, as after a trailing ';', are skipped, each name must already
		/// exist, and a values list shorter than the names throws.
		/// </summary>
		public void SetValue2(HttpApplication application, string _PropertyToSplit, string _ValueToSplit)
		{
			string[] properties = _PropertyToSplit.Split(new char[] { ';' });
			string[] inneerXml = _ValueToSplit.Split(new char[] { ';' });
			for (int i = 0; i < properties.Length; i++)
			{
				if(properties[i] != "")
				{
					this.doc.DocumentElement.SelectSingleNode("/VISION/Properties/" + properties[i]).InnerText = inneerXml[i];
				}
			}
			// Refilling stream from the edited document makes UserData return that XML, so Save
			// puts the changes into the new cookie.
			StringBuilder sb = new StringBuilder(doc.InnerXml);
			this.stream = new StringWriter(sb);
			this.writer = new XmlTextWriter(this.stream);
			this.Save(application);
		}
		/// <summary>
		/// Rights exactly 1 grants everything; otherwise all bits of sur must be set. Rights 3 with
		/// IsUser gives 3 &amp; 2 = 2, true; Rights 2 with Admin gives 2 &amp; 1 = 0, false.
		/// </summary>
		public bool Allow(eRights sur)
		{
			if (this.Rights == 1)
				return true;
			if ((Rights & (long)sur) == (long)sur)
				return true;
			else
				return false;
		}
		/// <summary>
		/// The same bit test on the given rights, without the Rights == 1 shortcut, so 1 with
		/// IsUser is false.
		/// </summary>
		public bool Allow(long UsrRights, LoginUser.eRights sur)
		{
			if ((UsrRights & (long)sur) == (long)sur)
				return true;
			else
				return false;
		}
		public enum eRights
		{
			Admin = 1,
			IsUser = 2
		}
		public enum eBrowser
		{
			Other = 0,
			IE5 = 1,
			IE6 = 2,
			IE7 = 3,
			IE8 = 4,
			FireFox = 5,
			Mozilla = 6,
			Chrome = 7,
			Safari = 8
		}
		public enum eUserType
		{
			User = 1,
			WebUser = 2
		}
	}
}
