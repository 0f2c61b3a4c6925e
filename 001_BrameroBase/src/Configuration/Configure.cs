/*
 * Holds application-wide settings in static fields behind get/set properties, so every caller in
 * the process reads and writes the same values: connection type, SOAP endpoint and credentials,
 * MSSQL and Oracle connection strings, the logged-in user and UI flags. ConnectionTest uses
 * ConnectionType to choose a check. For SOAP it probes SOAPUrl with the SOAP credentials;
 * otherwise ConnectionMSSQLTest opens ConnectionStringMSSQL, so these must be set before testing.
 * SimpleItemAdd and SimpleItemGetValue keep per-session name/value lists of SimpleItem keyed by an
 * item code. The class also offers an MD5 hex helper and a guarded ScriptNET runtime start-up.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Bramero.Base.VisionData;
using ScriptNET.Runtime;
using System.Collections;
using D = System.Data;
using System.Collections.Generic;

namespace Bramero.Base.Configuration
{
	/// <summary>
	/// Configuration store for Bramero. Store and share configuration setting in the
	/// ASP.Net application.
	/// </summary>
	/// <remarks>Put string names into the this class, give them a static value, and reset them for each server being hosted.</remarks>
	public sealed class Configure
	{
		/// <summary>
		/// Defaults to SQLClient, which makes ConnectionTest use the MSSQL check until it is set to
		/// something else.
		/// </summary>
		static eConnectionType pConnectionType = eConnectionType.SQLClient;
		static string pSOAPUrl = "";
		static string pSOAPUserName = "";		
		static string pSOAPPassword = "";	

		/// <summary>
		/// Backs both ConnectionStringMSSQL and the obsolete ConnectionString, and the numbered
		/// fields pair the same way, so setting either name changes the value read through both.
		/// </summary>
		static string pConnectionStringMSSQL = "";
		static string pConnectionStringMSSQL1 = "";
		static string pConnectionStringMSSQL2 = "";
		static string pConnectionStringMSSQL3 = "";

		static string pConnectionStringORACLE = "";
		static string pConnectionStringORACLE1 = "";
		static string pConnectionStringORACLE2 = "";
		static string pConnectionStringORACLE3 = "";

		/// <summary>
		/// Being static, this single user value is shared by every request and session in the
		/// application domain.
		/// </summary>
		static Bramero.Base.BaseClass.LoginUser pUserLogin;
        static Configure.eValidatortype pValidatorType = Configure.eValidatortype.AJAX;
         
		static bool pAllowSQLPaging = false;
		static bool pAdv_RowCount = false;
		/// <summary>
		/// Among the private flags only JavaScript compression starts on; SQL paging, the row count
		/// construct and jQuery tips start off.
		/// </summary>
		static bool pCOMPRESS_JS = true;
		static bool pJQUERY_TIP = false;
		/// <summary>
		/// Unlike the other flags this is a public field with no property wrapper, and it starts
		/// false.
		/// </summary>
		public static bool AdvancedUserControl = false;
        public enum eValidatortype { AJAX, Static, Dynamic, jQuery_jVal, Bramero, BrameroAJAX };

		#region Configurations

		public static eConnectionType ConnectionType
		{
			get { return Configure.pConnectionType; }
			set { Configure.pConnectionType = value; }
		}

		public static string SOAPUrl
		{
			get { return Configure.pSOAPUrl; }
			set { Configure.pSOAPUrl = value; }
		}

		public static string SOAPUserName
		{
			get { return Configure.pSOAPUserName; }
			set { Configure.pSOAPUserName = value; }
		}

		public static string SOAPPassword
		{
			get { return Configure.pSOAPPassword; }
			set { Configure.pSOAPPassword = value; }
		}

		[Obsolete("Używać z typem bazy w nazwie!")]
		public static string ConnectionString
		{
			get { return Configure.pConnectionStringMSSQL; }
			set { Configure.pConnectionStringMSSQL = value;}
		}

		[Obsolete("Używać z typem bazy w nazwie!")]
		public static string ConnectionString1
		{
			get { return Configure.pConnectionStringMSSQL1; }
			set { Configure.pConnectionStringMSSQL1 = value; }
		}

		[Obsolete("Używać z typem bazy w nazwie!")]
		public static string ConnectionString2
		{
			get { return Configure.pConnectionStringMSSQL2; }
			set { Configure.pConnectionStringMSSQL2 = value; }
		}

		[Obsolete("Używać z typem bazy w nazwie!")]
		public static string ConnectionString3
		{
			get { return Configure.pConnectionStringMSSQL3; }
			set { Configure.pConnectionStringMSSQL3 = value; }
		}

		public static string ConnectionStringMSSQL
		{
			get { return Configure.pConnectionStringMSSQL; }
			set { Configure.pConnectionStringMSSQL = value; }
		}

		public static string ConnectionStringMSSQL1
		{
			get { return Configure.pConnectionStringMSSQL1; }
			set { Configure.pConnectionStringMSSQL1 = value; }
		}

		public static string ConnectionStringMSSQL2
		{
			get { return Configure.pConnectionStringMSSQL2; }
			set { Configure.pConnectionStringMSSQL2 = value; }
		}

		public static string ConnectionStringMSSQL3
		{
			get { return Configure.pConnectionStringMSSQL3; }
			set { Configure.pConnectionStringMSSQL3 = value; }
		}


		public static string ConnectionStringORACLE
		{
			get { return Configure.pConnectionStringORACLE; }
			set { Configure.pConnectionStringORACLE = value; }
		}

		public static string ConnectionStringORACLE1
		{
			get { return Configure.pConnectionStringORACLE1; }
			set { Configure.pConnectionStringORACLE1 = value; }
		}

		public static string ConnectionStringORACLE2
		{
			get { return Configure.pConnectionStringORACLE2; }
			set { Configure.pConnectionStringORACLE2 = value; }
		}

		public static string ConnectionStringORACLE3
		{
			get { return Configure.pConnectionStringORACLE3; }
			set { Configure.pConnectionStringORACLE3 = value; }
		}

		public static Bramero.Base.BaseClass.LoginUser myUser
		{
			get { return Configure.pUserLogin; }
			set { Configure.pUserLogin = value; }
		}

		public static string getMd5Hash(string input)
		{
			// Hashes the input's bytes in the system default encoding and writes each of the 16
			// digest bytes as two lowercase hex digits, giving 32 characters; for example a byte
			// 0x0A becomes "0a". A null input throws from GetBytes.
			MD5 md5Hash = MD5.Create();
			byte[] data = md5Hash.ComputeHash(System.Text.Encoding.Default.GetBytes(input));
			StringBuilder sBuilder = new StringBuilder();
			for (int i = 0; i < data.Length; i++)
			{
				sBuilder.Append(data[i].ToString("x2"));
			}
			return sBuilder.ToString();
		}

		public static string Decode(string input)
		{
			return "";
		}
        public enum SimpleItemName { SelectedItems, Reports }
        /// <summary>
        /// Upserts Name in the session list stored under ItemCode: the first item whose ID equals
        /// Name (case-sensitive) gets Value, otherwise a new SimpleItem is appended, creating the
        /// list if the key was empty. For example with [A=1], adding A=2 gives [A=2] and then
        /// adding B=3 gives [A=2, B=3].
        /// </summary>
        public static void SimpleItemAdd(string ItemCode, string Name, object Value, System.Web.SessionState.HttpSessionState Session)
        {
            bool find = false;
            List<SimpleItem> lSimpleItem = null;
            if (Session[ItemCode] != null)
            {
                // The session entry must hold a List<SimpleItem>; any other type makes this cast
                // throw.
                lSimpleItem = (List<SimpleItem>)Session[ItemCode];
                for (int i = 0; i < lSimpleItem.Count; i++)
                {
                    if (lSimpleItem[i].ID == Name)
                    {
                        lSimpleItem[i].UpdateItemValue(Value);
                        find = true;
                        break;
                    }
                }
            }
            if (find == false)
            {
                if (lSimpleItem == null)
                    lSimpleItem = new List<SimpleItem>();
                lSimpleItem.Add(new SimpleItem(Name, Value));
            }
            // Writing back stores a newly created list; for an existing list it stores the same
            // reference again.
            Session[ItemCode] = lSimpleItem;
        }
        /// <summary>
        /// Returns the value of the first item whose ID equals Name, or null when the key or the
        /// name is absent, which cannot be told apart from a stored null value.
        /// </summary>
        public static object SimpleItemGetValue(string ItemCode, string Name, System.Web.SessionState.HttpSessionState Session)
        {
            object value = null;
            if (Session[ItemCode] != null)
            {
                IList<SimpleItem> lItem = (IList<SimpleItem>)Session[ItemCode];
                for (int a = 0; a < lItem.Count; a++)
                {
                    if (lItem[a].ID == Name)
                    {
                        value = lItem[a].Value;
                        break;
					}
				}
			}
			return value;
		}

        public static bool ConnectionTest()
        {
			// Any connection type other than SOAP_VD falls through to the MSSQL check.
			if (ConnectionType == eConnectionType.SOAP_VD)
			{
				VisionData.VisionData V = new VisionData.VisionData
				{
					Url = SOAPUrl
				};

				UserCredentials uc = new UserCredentials();
				uc.userName = SOAPUserName;
				uc.password = SOAPPassword;
				V.UserCredentialsValue = uc;

				// Success requires the service reply, trimmed and lower-cased, to match the fixed
				// literal lower-cased; any other reply returns false.
				if (V.CheckConnection().Trim().ToLower() == "Połaczenie OK.".ToLower())				
					return true;
				else 
					return false;
			}
			else
				return ConnectionMSSQLTest();
        }

		public static bool ConnectionMSSQLTest()
		{
			bool bValue = false;
			// The using block disposes the connection even when Open throws.
			using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(Configure.ConnectionStringMSSQL))
			{
				try
				{
					// If Open throws, the empty catch swallows it and bValue stays false, so the
					// caller only ever receives a boolean.
					connection.Open();
					bValue = true;
				}
				catch (Exception) { }
				finally
				{
					if (connection.State == D.ConnectionState.Open)
					{
						connection.Close();
					}
				}
			}
			return bValue;
		}

        /// <summary>
        /// Określa typ kontrolek Validatorów. Umożliwia łatwiejszy i szybszy sposób walidacji danych.
        /// Nie wymaga postacku na serwer aby sprawdzić dane.
        /// </summary>
        public static Configure.eValidatortype ValidatorType
        {
            get { return Configure.pValidatorType; }
            set { Configure.pValidatorType = value; }
        }
        /// <summary>
        /// Klauzla AllowSQLPaging po ustawienaiu na TRUE używa dla dostawców SQLServer (obie wersje) paginacji optymalizowanej. Ustawienie domyślne to FALSE.
        /// </summary>
        public static bool AllowSQLPaging
        {
			get { return Configure.pAllowSQLPaging; }
			set { Configure.pAllowSQLPaging = value; }
		}
		public static bool COMPRESS_JS
		{
			get { return Configure.pCOMPRESS_JS; }
			set { Configure.pCOMPRESS_JS = value; }
		}
		/// <summary>
		/// Ustawia domyślny sposób obsługi ToolTip. Jak TRUE to korzysta domyślna z jQuery w przeciwnym przypadku z AJAXToolkit.
		/// </summary>
		public static bool JQUERY_TIP
		{
			get { return Configure.pJQUERY_TIP; }
			set { Configure.pJQUERY_TIP = value; }
		}

		/// <summary>
		/// Klauzla Adv_RowCount po ustawienaiu na TRUE używa dla dostawców SQLServer (obie wersje) konstrukcji SELECT... dla ogólnej liczby rekordów dla unikainięcia korzystania z vm_RowCount. Ustawienie domyślne to FALSE.
		/// </summary>
		public static bool Adv_RowCount
		{
			get { return Configure.pAdv_RowCount; }
			set { Configure.pAdv_RowCount = value; }
		}

        #endregion

        public static void InitializeScriptNet()
        {
            try
            {
                // Any exception is discarded, so callers get no signal whether the runtime
                // started.
                RuntimeHost.Initialize();
            }
            catch (Exception)
            {
            }
        }
	}
}
