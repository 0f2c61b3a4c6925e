/*
 * Runs one method of a registered addin assembly named by a command string, and records the
 * method's result. Execute parses Command and looks up the addin and method registrations. It
 * loads the assembly, creates the class and sets ConnectionString and UserID on it by reflection.
 * It then invokes the method with arguments matched by name, stores the XML of any non-null result
 * with DB_Update and returns the transaction ID. Command must be set before Execute, and Load does
 * nothing.
 */
using System;
using System.Reflection;
using System.IO;
using Bramero.Base.Data;
using Bramero.Base.Configuration;
using System.Xml.Serialization;
using System.Globalization;

namespace Bramero.Base.Addins
{
	public class AddinManager
	{
		/// <summary>
		/// Parts are joined by ":=" in the order addin, method, transaction ID, then argument
		/// values, e.g. "A1:=Sum:=:=2:=3".
		/// </summary>
		public string Command = "";
		public string ServerAbsolutePath = "";
		private string pTranID = "";
		private string pAddinPath = "";
		private string AddinID = "";
		private string MethodID = "";

		private string pUserID = "";
		public AddinManager(string UserID)
		{
			this.pUserID = UserID;
		}
		public void Load(string vPath)
		{
		}
		public string Execute()
		{
			// The example splits into ["A1","Sum","","2","3"], so cd[2] is empty and a new GUID
			// becomes the transaction ID; fewer than three parts throws.
			string[] cd = Command.Split(new string[] { ":=" }, StringSplitOptions.None);
            if (cd.Length < 3)
                throw new Exception("Błędna konfiguracja komendy (" + Command + ").");
			pTranID = cd[2];
			if (pTranID == "")
			{
				pTranID = System.Guid.NewGuid().ToString();
			}
			AddinID = cd[0];
			MethodID = cd[1];

			// Pobierz Addin o zadanym ID
			dtVS_Addins Libary = dtVS_Addins.DB_GetByID(AddinID);
			if (Libary == null)
			{
				throw new Exception("Niezarejestrowany addin (" + AddinID + ").");
			}
			// Pobierz metod z libarki
			dtVS_AddinsMethod Method = dtVS_AddinsMethod.DB_GetByID(AddinID, MethodID);
			if (Method == null)
			{
				throw new Exception("niezarejestrowana funkcja (" + MethodID + ").");
			}
			// Załaduj DLL
			Assembly asm;
			// A second character ':' marks a drive-letter path that is used as is; any other path
			// is appended to ServerAbsolutePath with no separator added between them.
			if (Libary.F_Path.Substring(1, 1) == ":")
			{
				asm = Assembly.LoadFrom(Libary.F_Path);
			}
			else
			{
				asm = Assembly.LoadFrom(this.ServerAbsolutePath + Libary.F_Path);
			}
			if (asm == null)
			{
				throw new Exception("Błąd ładowania biblioteki (" + Libary.F_Path + ").");
			}
			// Załaduj klase
			object obj = asm.CreateInstance(Libary.F_AddinName);
			if (obj == null)
			{
				throw new Exception("Błąd ładowania obiektu '" + AddinID + "'(" + Libary.F_AddinName + ").");
			}
			// Wstawienie wartości właściwości
			PropertyInfo c_ConnectionString = obj.GetType().GetProperty("ConnectionString");
			if (c_ConnectionString != null)
			{
				c_ConnectionString.SetValue(obj, Configure.ConnectionStringMSSQL, null);
			}
			PropertyInfo c_UserID = obj.GetType().GetProperty("UserID");
			if (c_UserID != null)
			{
				c_UserID.SetValue(obj, this.pUserID, null);
			}
			// Pobierz metod
			MethodInfo L_Method = null;
			ParameterInfo[] parameters = null;
			try
			{
				// GetMethod looks up a public method by name alone; when it finds none,
				// GetParameters fails on null and the catch rethrows that as the "Brak funkcji"
				// error.
				L_Method = obj.GetType().GetMethod(Method.F_Method);
				parameters = L_Method.GetParameters();
			}
			catch (Exception e)
			{
				throw new Exception("Brak funkcji do wywołania (" + Method.F_Method + "). " + e.Message);
			}

			object result = null;
			if (parameters.Length == 0)
			{
				result = L_Method.Invoke(obj, null);
			}
			else
			{
				// tworzenie tablicy z atrybutami metody
				object[] M_Params = new object[0];
				Array.Resize(ref M_Params, parameters.Length);
				// Pobranie atrybutów funkcji z konfiguracji; podzielonych przecinkami
				string[] infoparams = Method.F_Params.Split(new char[] { ',' });
				// Za pomoc 2 pętli podstawiam
				for (int i = 0; i < parameters.Length; i++)
				{
					// F_Params lists names in the order of the command's values, so name j takes
					// cd[3 + j], converted to the parameter type with invariant culture. With
					// F_Params "b,a" and Sum(int a, int b), the example gives b = 2 and a = 3.
					// Unlisted parameters stay null, and names must match exactly, spaces
					// included.
					for (int j = 0; j < infoparams.Length; j++)
					{
						if (infoparams[j] == parameters[i].Name)
						{
							Object val = null;
							val = Convert.ChangeType(cd[3 + j],
								 parameters[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
							M_Params[i] = val;
							break;
						}
					}
				}
				try
				{
					result = L_Method.Invoke(obj, M_Params);
				}
				catch (Exception e)
				{
					throw new Exception("Bład wywołania (" + Method.F_Method + ").", e);
				}
			}
			string serializedval = "";
			if (result != null)
			{
				// A null result is stored as an empty string.
				XmlSerializer x = new XmlSerializer(result.GetType());
				using (System.IO.StringWriter ss = new System.IO.StringWriter())
				{
					x.Serialize(ss, result);
					serializedval = ss.ToString();
				}
			}

			dtVS_AddinsReturn.DB_Update(this.pTranID, AddinID, MethodID, Command, serializedval,
				DateTime.Now, this.pUserID, DateTime.MinValue, null);

			obj = null;
			asm = null;
			L_Method = null;
			c_ConnectionString = null;
			return this.pTranID;
		}

		
	}
}
