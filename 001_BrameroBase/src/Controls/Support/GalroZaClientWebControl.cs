/*
 * Enums and interfaces shared by the GalroZa client controls: style schemas, form placement, modal
 * kinds and validation attribute names. They also include confirm dialog texts and styles for
 * buttons, a nullable multiselect flag for bindable controls, and the IARxControl contract.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design.WebControls;
using Bramero.Base.Data;
using Bramero.Base.BaseClass;
using Bramero.Base.Controls;

namespace Bramero.Base.Controls.Support
{
	/// <summary>
	/// LoginUser reads and writes these by name with Enum.Parse and ToString, so renaming a member
	/// breaks stored skins; None (0) is its fallback when a name does not parse.
	/// </summary>
	public enum GalroZaStyleSchema { None, OfficeOlive, OfficeBlue, OfficePurple, OfficeSilver, VistaBlack, D7i, OfficeOrange, OfficeAliceblue, OfficeBisque, OfficeHoneydew, OfficeLemonchiffon, OfficeLightyellow, Brown, Custom, RMedia, Greco, Bramero, LightBlue, VisionWhite, VisionGold, VisionRed, VisionCoffee, VisionNavy, VisionGray, VisionRed2, VisionGreen, VisionPink, VisionYellow, VisionLight, Torladex, ZalteRel }
	
	
	public enum eFormPlace { Parent, Child }
	public enum eModalKind { ModalSimple, ModalAdvanced, NoModal, ModalAdvancedArr }
	public enum eGalroZaValidationAttributes { GalroZaCaptionCtrlID, GalroZaZoneID}


	/// <summary>
	/// Texts and styles of the OK and Cancel buttons, plus the title and message of a confirmation.
	/// </summary>
	public interface IConfirmValidButton
	{
		string ConfirmBtnOKText { get; set; }
		string ConfirmBtnOKStyle { get; set; }
		string ConfirmBtnCancelText { get; set; }
		string ConfirmBtnCancelStyle { get; set; }
		string ConfirmTitle { get; set; }
		string ConfirmMsg { get; set; }
	}

	/// <summary>
	/// A null GalroZaGridMultiselectActive is separate from false and can mean not set.
	/// </summary>
	public interface IARxKOBindableControl
	{
		bool? GalroZaGridMultiselectActive { get; set; }
    }
        
	
	/// <summary>
	/// Shared contract for GalroZa input controls: value, validation, appearance and autocomplete
	/// settings.
	/// </summary>
	public interface IARxControl
	{
		string GalroZaCallbackQuery { get;	set; }
		string GalroZaCallbackMessage { get;set; }
		System.Drawing.Color GalroZaBGColorRequire { get;set; }
		System.Drawing.Color GalroZaBGColorReadonly { get;set; }
		bool GalroZaReadOnly { get;set; }
		bool GalroZaVisible { get;set; }
		bool GalroZaRequire { get;	set; }// Sprawdza obecnoć danych
        string GalroZaRequireMsg { get; set; }
		/// <summary>
		/// Typed as object, so each control chooses its own value type and callers must cast.
		/// </summary>
		object GalroZaValue { get;set; }
		GalroZaControlTextAlign GalroZaAlign { get;set; } //Justowanie pola
		int GalroZaMaxLength { get;set; }
		GalroZaControlTextCase GalroZaFontCase { get;set; }
		string GalroZaValidateReq { get;set; }
		string GalroZaValidateMsg { get;set; }
		string GalroZaValidateGroup { get;set; }

		string GalroZaTooltip { get;set; }
		/// <summary>
		/// Unit values carry a number together with a unit type such as pixels or percent.
		/// </summary>
		Unit GalroZaWidth { get;set; }
		Unit GalroZaHeight { get;set; }
        
		event System.EventHandler BindParams;
		void onBindParams();
		SqlParameter[] GalroZaBindedParams { get;set; }
		bool GalroZaACEnable { get;set; } // autouzupełnianie
		string GalroZaACServicePath { get;set; } // autouzupełnianie
		string GalroZaACServiceMethod { get;set; } // autouzupełnianie
		int GalroZaACMinPrefixLength { get;set; } // autouzupełnianie
		string GalroZaACContextKey { get; set; } // autouzupełnianie
		int GalroZaACCompletionSetCount { get;set; } // autouzupełnianie

		string GalroZaFormat { get;set; }//Ustawienie formatu
		string GalroZaStyle { get;set; }//Ustawienie formatu
		string GalroZaWaterText {get;set;}//teskt na polu

		/// <summary>
		/// Names of the caption control and the zone, matching the eGalroZaValidationAttributes names.
		/// </summary>
		string GalroZaCaptionCtrlID { get;	set; }
		string GalroZaZoneID { get;	set; }
		string GalroZaClassName { get; set; }
		string GalroZaType { get; set; }
	}

}
