/*
 * Makes an AjaxControlToolkit HTML editor usable through the IARxControl property set. Each
 * property is handled in one of three ways. Most setters discard their value, and their getters
 * return a fixed default. Value, read-only state, visibility, tooltip, width, height and the two
 * background colours map onto the editor's own properties. The caption control ID, zone ID,
 * validation group and water text are stored in ViewState so they survive postbacks. Callers raise
 * the BindParams event through onBindParams.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls
{
	/// <summary>
	/// Sets the designer's default property and the markup inserted when the control is dropped
	/// from the toolbox.
	/// </summary>
	[DefaultProperty("Text"), ToolboxData("<{0}:GalroZaHTMLEditor runat=server></{0}:GalroZaHTMLEditor>")]
	public class GalroZaHTMLEditor : AjaxControlToolkit.HTMLEditor.Editor, IARxControl
	{
		#region Properties Custom Server Controls
		/// <summary>
		/// The callback query and message are not kept: whatever is set, the getters return an
		/// empty string.
		/// </summary>
		public string GalroZaCallbackQuery
		{
			get { return ""; }
			set { }
		}
		public string GalroZaCallbackMessage
		{
			get { return ""; }
			set { }
		}
		public Color GalroZaBGColorRequire
		{
			// GalroZaBGColorRequire and GalroZaBGColorReadonly both set the same BackColor, so whichever
			// is set last wins.
			set { this.BackColor = value; }
			get { return this.BackColor; }
		}
		public Color GalroZaBGColorReadonly
		{
			set { this.BackColor = value; }
			get { return this.BackColor; }
		}
		public bool GalroZaReadOnly
		{
			// The property is the inverse of Enabled, so setting true disables the editor. Reading
			// it also reflects any direct change to Enabled.
			set { Enabled = !value; }
			get { return !Enabled; }
		}
		public bool GalroZaVisible
		{
			set { Visible = value; }
			get { return Visible; }
		}
		public bool GalroZaRequire
		{
			set { }
			get { return false; }
		}
		public string GalroZaRequireMsg
		{
			set { }
			get { return ""; }
		}
		public event EventHandler BindParams;
		public void onBindParams()
		{
			// The null check makes raising the event a no-op when no handler is attached.
			if (BindParams != null)
				BindParams(this, new EventArgs());
		}
		/// <summary>
		/// Kept only for the current request, not in view state.
		/// </summary>
		public System.Data.SqlClient.SqlParameter[] GalroZaBindedParams { get; set; }

		public string GalroZaCaptionCtrlID
		{
			get
			{
				// A missing ViewState entry is returned as an empty string, not null.
				string vllb = (string)ViewState["CaptionCtrlID"];
				if (vllb != null)
					return vllb;
				return "";
			}
			set { ViewState["CaptionCtrlID"] = value; }
		}

		public string GalroZaZoneID
		{
			get
			{
				string zi = (string)ViewState["ZoneID"];
				// The value is stored as given but read back in lower case, so "MainZone" returns
				// "mainzone".
				if (zi != null)
					return zi.ToLower();
				return "";
			}
			set { ViewState["ZoneID"] = value; }
		}
		#endregion

		#region Properties TextBox

		public object GalroZaValue
		{
			// Null becomes empty content, and any other value is kept through ToString. Setting 5
			// therefore reads back as the string "5".
			set { this.Content = value == null ? "" : value.ToString(); }
			get { return this.Content; }
		}

		public GalroZaControlTextAlign GalroZaAlign
		{
			set { }
			// Alignment is fixed at Center, and assigned values are ignored.
			get { return GalroZaControlTextAlign.Center; }
		}

		public int GalroZaMaxLength
		{
			set { }
			get { return 0; }
		}

		public GalroZaControlTextCase GalroZaFontCase
		{
			set { }
			get { return GalroZaControlTextCase.None; }
		}
		#endregion

        #region ACTextBox
        /// <summary>
        /// All autocomplete members report a disabled, empty configuration and drop assigned
        /// values.
        /// </summary>
        public bool GalroZaACEnable
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        public string GalroZaACServicePath
        {
            get { return ""; }
            set { }
        }
        public string GalroZaACServiceMethod
        {
            get { return ""; }
            set { }
        }
        public int GalroZaACMinPrefixLength
        {
            get { return 0; }
            set { }
        }

        public string GalroZaACContextKey
        {
            get { return ""; }
            set { }
        }
        public int GalroZaACCompletionSetCount
        {
            get { return 0; }
            set { }
        }
        #endregion

        #region Properties CalendarTextBox

        public string GalroZaFormat
        {
            set { }
            get { return ""; }
        }
        #endregion

        #region Properties Zone
        public string GalroZaStyle
        {
            set { }
            get { return ""; }
        }
        #endregion

        #region GalroZaWaterText
        public string GalroZaValidateReq
        {
            set { }
            get { return ""; }
        }

        public string GalroZaValidateMsg
        {
            set { }
            get { return ""; }
        }

        public string GalroZaValidateGroup
        {
            // Unlike GalroZaValidateReq and GalroZaValidateMsg, the validation group is kept in
            // ViewState and returns "" when unset.
            set { ViewState["ValidateGroup"] = value; }
            get
            {
                string result = (string)ViewState["ValidateGroup"];
                return result == null ? "" : result;
            }
        }
        public string GalroZaTooltip
        {
            set { this.ToolTip = value; }
            get { return this.ToolTip; }
        }

        public Unit GalroZaWidth
        {
            set { this.Width = value; }
            get { return this.Width; }
        }

        public Unit GalroZaHeight
        {
            set { this.Height = value; }
            get { return this.Height; }
        }
        public string GalroZaWaterText
        {
            // The water text is kept in ViewState under its own key and reads back as "" until it
            // is set.
            set { ViewState["GalroZaWaterText"] = value; }
            get
            {
                string result = (string)ViewState["GalroZaWaterText"];
                return result == null ? "" : result;
            }
        }
        #endregion

        #region Zone
        public string GalroZaClassName
        {
            set { }
            get { return ""; }
        }
        #endregion

        #region Support Webpart
        public string GalroZaType
        {
            set { }
            get { return ""; }
        }
        #endregion
	}
}
