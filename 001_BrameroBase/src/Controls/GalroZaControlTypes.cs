/*
 * Shared types for the GalroZa web controls: event delegates for tree node clicks, grid editor
 * setup and page changes, and option enums. Structs bundle an ID, URL and options for file and
 * chart widgets, or a date range with an ID.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;
using Bramero.Base.Configuration;
using Bramero.Base.BaseClass;
using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls

{
	public struct GalrozaFileMultiData
	{
		public string fileMultiID;
		public string URL;
		public GalroZaFileMultiOptions options;
		public bool ReadOnly;
	}
	public delegate void ModalDialogCallBackMethod(string str);
    public delegate void GalroZaTreeNodeClickHandler(object sender, GalroZaTreeNodeEventArg e);
    public delegate void EditControlConfigure(object sender, GridCtrlEventArg e);
	public delegate void PageChangedHandler(object sender, PageEventArg e);
	/// <summary>
	/// Same signature as PageChangedHandler but a separate delegate type, so an instance of one
	/// cannot be assigned to the other.
	/// </summary>
	public delegate void PageChangedHandler2(object sender, PageEventArg e);

	/// <summary>
	/// DateTime follows Time and so has the value 4.
	/// </summary>
	public enum eMaskType { Date=1, Time=3, DateTime }
    /// <summary>
    /// Numbering starts at 3, so the other members are 4, 5 and 6.
    /// </summary>
    public enum eTLViewType { Rok_Miesiac_Dzien=3, Miesiac_Dzien_Godzina, DayHourQuarter, DayHourMinute }
    public enum EditFieldType { TextBoxEditor, CheckboxSelector, None}
    public enum GalroZaCalendarSelectMode { Day,Week,Month }
    public enum ParentTypes { InvokerPage, ModalDialog }
    public enum GalroZaControlTextAlign { Left, Right, Center }
    public enum GalroZaControlTextCase { None, Lower, Upper, Password, Title }
    public enum GalroZaSpinBoxAlign { Left, Right, Center }
    public enum GalroZaNumericBoxAlign { Left, Right, Center }
    public enum CodeLanguage { csharp, vbnet, delphi, javascript, php, python, sql, xml, Unknown }

	public struct GalrozaCharJsData
	{
		public GalroZaCharJsOptions options;
		public string URL;
		public string chartJsID;
	}

	public struct sNewItem
	{
		public DateTime DateFrom;
		public DateTime DateTo;
		public string ID;
	}
}
