/*
 * v4 counterparts of the GalroZa control types: delegates for tree node clicks, grid editor setup
 * and page changes, a text-case enum, a chart data struct, and button and input control
 * interfaces.
 */
using System.Data.SqlClient;
using System.Drawing;
using System.Web;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Web.UI.Design.WebControls;
using Bramero.Base.Data;
using Bramero.Base.BaseClass;


namespace Bramero.Base.Controls_v4
{
	public delegate void v4TreeNodeClickHandler(object sender, v4TreeNodeEventArg e);
	/// <summary>
	/// Shares its name with a delegate in Bramero.Base.Controls, so a file importing both
	/// namespaces must qualify which one it means.
	/// </summary>
	public delegate void EditControlConfigure(object sender, v4GridCtrlEventArg e);
	public delegate void PageChangedHandler(object sender, PageEventArgv4 e);
	
	/// <summary>
	/// Same members as GalroZaControlTextCase but a distinct type, so values pass between the two
	/// only by cast.
	/// </summary>
	public enum v4ControlTextCase { None, Lower, Upper, Password, Title }

	public struct v4CharJsData
	{
		public v4CharJsOptions options;
		public string URL;
		public string chartJsID;
	}
	
	public interface Iv4Button
	{
		bool v4Visible{get;set;}
		bool v4ReadOnly{get;set;}
		bool v4Validate{get;set;}
		string v4DebugScript{ get; set; }
		string v4onClick { get; set; }
		bool v4OneClick { get; set; }
		bool v4OnlyClientClick { get; set; }
		/// <summary>
		/// A string, unlike the bool flags around it, and lower-case like the HTML attribute of the
		/// same name.
		/// </summary>
		string formnovalidate { get; set; }
	}
	
	public interface Iv4Control
	{
		object v4Value{ get; set; }
		bool v4ReadOnly { get; set; }
		System.Drawing.Color v4BGColorRequire{ get; set; }
		System.Drawing.Color v4BGColorReadonly { get; set; }
		bool v4Visible { get; set; }
		bool v4Enabled { get; set; }
		bool v4Require{ get; set; }//Sprawdza obecność danych
		string v4Style{ get; set; }//Ustawienie formatu
		string v4ToolTip{ get; set; }
		string v4CssClass{ get; set; }
		string v4WaterText{ get; set; }//teskt na polu
		int v4MaxLength { get; set; }
		string v4Format { get; set; }//Ustawienie formatu
		v4ControlTextCase v4FontCase { get; set; }
		
		// autouzupełnianie
		bool v4ACEnable { get; set; }
		string v4ACServicePath { get; set; }
		string v4ACServiceMethod { get; set; }
		int v4ACMinPrefixLength { get; set; }
		string v4ACContextKey { get; set; }
		int v4ACCompletionSetCount { get; set; }
	}
}
