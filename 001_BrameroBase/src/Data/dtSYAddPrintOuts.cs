using System;
using System.Data;
using System.Data.SqlClient;
using Bramero.Base.Configuration;

namespace Bramero.Base.Data
{
	/// <summary>
	/// Klasa do obsługi dodatkowych wydruków dostępnych dla wskazanego programu.
	/// </summary>		
	public sealed class dtSYAddPrintOuts
	{
		#region Pola Tabeli

		/// <summary>
			/// Nazwa pola Tabeli - ItemKey
			/// </summary>
		public const string FName_ItemKey = "ItemKey";

		/// <summary>
			/// Nazwa pola Tabeli - PrintOutName
			/// </summary>
		public const string FName_PrintOutName = "PrintOutName";

		/// <summary>
			/// Nazwa pola Tabeli - ButtonCaption
			/// </summary>
		public const string FName_ButtonCaption = "ButtonCaption";

		#endregion

		#region Pola w pojedynczym obiekcie listy.

		private string pF_ItemKey;
		private string pF_PrintOutName;
		private string pF_ButtonCaption;

		#endregion

		#region Konstruktor

		/// <summary>
			/// Konstruktor klasy. Tworzy nowy obiekt i wpisuje wartości pobrane z DataRow do odpowiednich właściwości
			/// </summary>
			/// <param name="Row"></param>
		public dtSYAddPrintOuts(DataRow Row)
		{
			// A column that is missing throws ArgumentException. A DBNull value leaves the field
			// null, and a non-string value makes the cast throw.
			if (Row[FName_ItemKey] != DBNull.Value)
			{
				pF_ItemKey = (string)Row[FName_ItemKey];
			}

			if (Row[FName_PrintOutName] != DBNull.Value)
			{
				pF_PrintOutName = (string)Row[FName_PrintOutName];
			}

			if (Row[FName_ButtonCaption] != DBNull.Value)
			{
				pF_ButtonCaption = (string)Row[FName_ButtonCaption];
			}
		}

		/// <summary>
		/// A parameterless constructor allows building an object to fill through properties before
		/// calling DB_Update.
		/// </summary>
		public dtSYAddPrintOuts()
		{
		}

		#endregion

		#region Lista właściwości obiektu

		/// <summary>
			/// Identyfikator programu z pola ItemKey
			/// </summary>
		public string F_ItemKey
		{
			get { return pF_ItemKey; }
			set { pF_ItemKey = value; }
		}

		/// <summary>
			/// Nazwa wydruku
			/// </summary>
		public string F_PrintOutName
		{
			get { return pF_PrintOutName; }
			set { pF_PrintOutName = value; }
		}

		/// <summary>
			/// Etykieta przycisku wywołującego wydruk
			/// </summary>
		public string F_ButtonCaption
		{
			get { return pF_ButtonCaption; }
			set { pF_ButtonCaption = value; }
		}

		#endregion

		#region Procedury składowane

		#region SYAddPrintOuts_Update

		/// <summary>
		/// Wywołanie procedury SYAddPrintOuts_Update (UPDATE/INSERT)  
		/// </summary>
		/// <param name="_ItemKey"></param>
		/// <param name="_PrintOutName"></param>
		/// <param name="_ButtonCaption"></param>
		/// <returns></returns>
		public static string DB_Update(string _ItemKey, string _PrintOutName, string _ButtonCaption)
		{
			SqlParameter[] parms = new SqlParameter[3];
			SqlParameter parm;

			parm = new SqlParameter("@ItemKey", SqlDbType.NVarChar, 50);
			// ItemKey is InputOutput with a size of 50, so the procedure can return the key it
			// assigned on INSERT, and the returned value is cut to 50 characters.
			parm.Direction = ParameterDirection.InputOutput;
			parm.Value = _ItemKey;
			parms[0] = parm;

			// A null argument is sent as DBNull, because a SqlParameter whose Value is null is not
			// sent at all.
			parms[1] = new SqlParameter("@PrintOutName", (_PrintOutName != null) ? _PrintOutName : (object)DBNull.Value);
			parms[2] = new SqlParameter("@ButtonCaption", (_ButtonCaption != null) ? _ButtonCaption : (object)DBNull.Value);

			// The key is read back from the returned collection. If the procedure sets it to NULL,
			// the value is DBNull and this cast throws.
			return ((string)DataReader.MSSQL_DB_Update("SYAddPrintOuts_Update", parms)["@ItemKey"].Value);
		}

		/// <summary>
		/// Wywołanie procedury SYAddPrintOuts_Update (UPDATE/INSERT)
		/// </summary>
		/// <returns></returns>
		public string DB_Update()
		{
			return (DB_Update(F_ItemKey,
				F_PrintOutName,
				F_ButtonCaption));
		}

		#endregion

		#region SYAddPrintOuts_Remove

		/// <summary>
		/// Wywołanie procedury SYAddPrintOuts_Remove
		/// </summary>
		/// <param name="_ItemKey"></param>
		public static void DB_Remove(string _ItemKey)
		{
			SqlParameter parm = new SqlParameter("@ItemKey", _ItemKey);
			DataReader.MSSQL_DB_Remove("SYAddPrintOuts_Remove", parm);
		}

		#endregion

		#region SYAddPrintOuts_Get

		/// <summary>
		/// Wywołanie procedury SYAddPrintOuts_Get (pobiera WSZYSCTKIE wiersze z tabeli)
		/// </summary>
		/// <returns></returns>
		public static dtSYAddPrintOuts[] DB_Get()
		{
			return ((dtSYAddPrintOuts[])DataReader.MSSQL_DB_Get(typeof(dtSYAddPrintOuts), "SYAddPrintOuts_Get"));
		}

		#endregion

		#region SYAddPrintOuts_Search

		/// <summary>
		/// Wywołanie procedury SYAddPrintOuts_Search (szuka wskazanego ciągu w tabeli)
		/// </summary>
		/// <param name="_ItemKey"></param>
		/// <param name="_PrintOutName"></param>
		/// <param name="_ButtonCaption"></param>
		/// <returns></returns>
		public static dtSYAddPrintOuts[] DB_Search(string _ItemKey, string _PrintOutName, string _ButtonCaption)
		{
			SqlParameter[] parms = new SqlParameter[3];

			// Unlike DB_Update, a null value here leaves the parameter unsent, so the procedure
			// uses its own default for that argument.
			parms[0] = new SqlParameter("@ItemKey", _ItemKey);
			parms[1] = new SqlParameter("@PrintOutName", _PrintOutName);
			parms[2] = new SqlParameter("@ButtonCaption", _ButtonCaption);

			return ((dtSYAddPrintOuts[])DataReader.MSSQL_DB_Get(typeof(dtSYAddPrintOuts), "SYAddPrintOuts_Search", parms));
		}

		#endregion

		#region SYAddPrintOuts_GetCountByID

		/// <summary>
		/// Wywołanie procedury SYAddPrintOuts_GetCountByID
		/// </summary>
		/// <param name="_ItemKey"></param>
		/// <returns></returns>
		public static int DB_GetCountByID(string _ItemKey)
		{
			SqlParameter[] parms = new SqlParameter[1];

			parms[0] = new SqlParameter("@ItemKey", _ItemKey);

			// The cast requires the first value of the first row to be a boxed int; a NULL or
			// bigint result throws InvalidCastException.
			return ((int)DataReader.MSSQL_DBDT_Get("SYAddPrintOuts_GetCountByID", parms).Rows[0][0]);
		}

		#endregion

		#region SYAddPrintOuts_GetByID

		/// <summary>
		/// Wywołanie procedury SYAddPrintOuts_GetByID
		/// </summary>
		/// <param name="_ItemKey"></param>
		/// <returns></returns>
		public static dtSYAddPrintOuts[] DB_GetByItemKey(string _ItemKey)
		{
			return ((dtSYAddPrintOuts[])DataReader.MSSQL_DB_Get(typeof(dtSYAddPrintOuts), "SYAddPrintOuts_GetByID", new SqlParameter("@ItemKey", _ItemKey)));
		}

		#endregion

		#endregion
	}
}
