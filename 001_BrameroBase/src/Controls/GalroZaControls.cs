/*
 * Builds per-row input editors for a GridView column, plus small event argument classes.
 * DynamicGridViewTextTemplate.InstantiateIn picks a text, check or numeric box from the column's
 * FieldType ("TXT", "CHK" or "NTX"). It copies the column's client script handlers onto the box as
 * HTML attributes. It also hooks a DataBinding handler, which later names the box after the field
 * and row index and loads that row's value. Any other FieldType leaves the cell empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.Script.Services;
using System.Web.Services;
using System.Security.Cryptography;

using Bramero;

using Bramero.Base.Controls.Support;
using Bramero.Base;


namespace Bramero.Base.Controls {
	/// <summary>
	/// Carries two page numbers, the previous and the new one, for a page change.
	/// </summary>
	public class PageEventArg2: EventArgs {
		public int OldPage;
		public int NewPage;

		public PageEventArg2(int oldPage, int newPage) {
			this.OldPage = oldPage;
			this.NewPage = newPage;
		}
	}


	/// <summary>
	/// Pairs an edited control with the name of the field it edits; FieldName starts as an empty
	/// string.
	/// </summary>
	public class GridCtrlEventArg: EventArgs {
		public IARxControl control;
		public string FieldName = "";
		public GridCtrlEventArg(IARxControl ctrl, string fieldName) {
			this.control = ctrl;
			this.FieldName = fieldName;
		}
	}

	/// <summary>
	/// Plantilla de columna del GridView no generada automáticamente 
	/// que asigna controles de entrada de datos a cada fila
	/// según el tipo de datos de cada columna.
	/// </summary>
	public class DynamicGridViewTextTemplate : ITemplate {

		/// <summary>
		/// The column definition that every cell built by this template reads for type, width,
		/// format and scripts.
		/// </summary>
		private GalroZaGridColumn _f;
		/// <summary>
		/// When true, keystrokes or clicks also call the page's __cchange() script.
		/// </summary>
		private bool _changeTrack;
		
		public DynamicGridViewTextTemplate(GalroZaGridColumn f, bool vChangeTrack) {
			this._f = f;
			this._changeTrack = vChangeTrack;
		}

		/// <summary>
		/// Runs once per row cell; the data value is not set here but in the DataBinding handlers,
		/// which run later during binding.
		/// </summary>
		public void InstantiateIn(System.Web.UI.Control container) {
			// Leaves 2 px of the header width for the cell, e.g. an 80 px header gives a 78 px
			// box, and a 1 px header is clamped to 0.
			double vWidth = (_f.HeaderWidth.Value - 2);
			if (vWidth < 0) vWidth = 0;
			switch (_f.FieldType) {
				case "TXT":
					GalroZaTextBox t = new GalroZaTextBox();
					t.GalroZaStyle = "padding:0px;margin:0px;";
					t.GalroZaWidth = new Unit(vWidth, UnitType.Pixel);
					t.DataBinding += new EventHandler(this.txt_DataBind);
					if (_f.JSRegControl) {
						string vOnChange = "";
						string vOnClick = "";
						string vOnKeyUp = "";
						string vOnFocus = "";
						string vOnDblClick = "";
						string vOnBlur = "";
						if (!string.IsNullOrEmpty(_f.JS_OnChange)) {
							vOnChange += _f.JS_OnChange;
							t.Attributes.Add("onchange", vOnChange);
						}
						if (!string.IsNullOrEmpty(_f.JS_OnClick)) {
							vOnClick += _f.JS_OnClick;
							t.Attributes.Add("onclick", vOnClick);
						}
						// The change-tracking call goes first, so onkeyup runs "__cchange();" and
						// then JS_OnKeyUp; the attribute is omitted when both are empty.
						if (_changeTrack)
							vOnKeyUp += "__cchange();";
						if (!string.IsNullOrEmpty(_f.JS_OnKeyUp)) {
							vOnKeyUp += _f.JS_OnKeyUp;
						}
						if (vOnKeyUp != "")
							t.Attributes.Add("onkeyup", vOnKeyUp);
						if (!string.IsNullOrEmpty(_f.JS_OnFocus)) {
							vOnFocus += _f.JS_OnFocus;
							t.Attributes.Add("onfocus", vOnFocus);
						}
						if (!string.IsNullOrEmpty(_f.JS_OnDblClick)) {
							vOnDblClick += _f.JS_OnDblClick;
							t.Attributes.Add("ondblclick", vOnDblClick);
						}
						if (!string.IsNullOrEmpty(_f.JS_OnBlur)) {
							vOnBlur = _f.JS_OnBlur;
							t.Attributes.Add("onblur", vOnBlur);
						}
					}
					container.Controls.Add(t);
					break;
				case "CHK":
					GalroZaCheckBox c = new GalroZaCheckBox();
					c.BorderWidth = 0;
					c.DataBinding += new EventHandler(this.chk_DataBind);
					// Check boxes get only the change-tracking onclick, and only when JSRegControl
					// is also set; the column's own script handlers are not applied to them.
					if (_changeTrack && _f.JSRegControl)
						c.Attributes.Add("onclick", "__cchange();");
					container.Controls.Add(c);
					break;
				case "NTX":
					GalroZaNumericBox n = new GalroZaNumericBox();
					n.GalroZaStyle = "padding:0px;margin:0px;";
					n.GalroZaWidth = new Unit(vWidth, UnitType.Pixel);
					n.DataBinding += new EventHandler(this.ntx_DataBind);
					if (_f.JSRegControl) {
						string vOnChange = "";
						string vOnClick = "";
						string vOnKeyUp = "";
						string vOnFocus = "";
						string vOnDblClick = "";
						string vOnBlur = "";
						if (!string.IsNullOrEmpty(_f.JS_OnChange)) {
							vOnChange += _f.JS_OnChange;
							n.Attributes.Add("onchange", vOnChange);
						}
						if (!string.IsNullOrEmpty(_f.JS_OnClick)) {
							vOnClick += _f.JS_OnClick;
							n.Attributes.Add("onclick", vOnClick);
						}
						if (_changeTrack)
							vOnKeyUp += "__cchange();";
						if (!string.IsNullOrEmpty(_f.JS_OnKeyUp)) {
							vOnKeyUp += _f.JS_OnKeyUp;
						}
						if (vOnKeyUp != "")
							n.Attributes.Add("onkeyup", vOnKeyUp);
						if (!string.IsNullOrEmpty(_f.JS_OnFocus)) {
							vOnFocus += _f.JS_OnFocus;
							n.Attributes.Add("onfocus", vOnFocus);
						}
						if (!string.IsNullOrEmpty(_f.JS_OnDblClick)) {
							vOnDblClick += _f.JS_OnDblClick;
							n.Attributes.Add("ondblclick", vOnDblClick);
						}
						if (!string.IsNullOrEmpty(_f.JS_OnBlur)) {
							vOnBlur = _f.JS_OnBlur;
							n.Attributes.Add("onblur", vOnBlur);
						}
					}
					container.Controls.Add(n);
					break;
			}
		}


		private void lbl_DataBind(object sender, EventArgs e) {
			Label lbl = (Label)sender;
			GridViewRow gvr = (GridViewRow)lbl.NamingContainer;
			lbl.ID = _f.FieldName + gvr.DataItemIndex.ToString();
			lbl.Text = DataBinder.Eval(gvr.DataItem, _f.FieldName).ToString();
		}


		/// <summary>
		/// The ID joins field name and row index, e.g. field "Price" on row 3 gives "Price3", so
		/// each row's box is distinct within the column.
		/// </summary>
		private void txt_DataBind(object sender, EventArgs e) {
			GalroZaTextBox t = (GalroZaTextBox)sender;
			GridViewRow gvr = (GridViewRow)t.NamingContainer;
			t.ID = _f.FieldName + gvr.DataItemIndex.ToString();
			t.GalroZaValue = DataBinder.Eval(gvr.DataItem, _f.FieldName).ToString();
		}

		private void ntx_DataBind(object sender, EventArgs e) {
			GalroZaNumericBox n = (GalroZaNumericBox)sender;
			GridViewRow gvr = (GridViewRow)n.NamingContainer;
			n.ID = _f.FieldName + gvr.DataItemIndex.ToString();
			((GalroZaGridGV2)gvr.NamingContainer).OnConfigureEditor(n, _f.FieldName);
			// Clears the required-field setting after the grid's configuration step, so that step
			// cannot leave it set.
			n.GalroZaValidateReq = "";
			// DataFormatString is wrapped as a format item, e.g. "N2" becomes "{0:N2}", and the
			// formatted text is then passed through GetValue.
			n.GalroZaValue = n.GetValue(DataBinder.Eval(gvr.DataItem, _f.FieldName, "{0:" + _f.DataFormatString + "}").ToString());
		}

		private void chk_DataBind(object sender, EventArgs e) {
			GalroZaCheckBox c = (GalroZaCheckBox)sender;
			GridViewRow gvr = (GridViewRow)c.NamingContainer;
			c.ID = _f.FieldName + gvr.DataItemIndex.ToString();
			string vChecked = DataBinder.Eval(gvr.DataItem, _f.FieldName).ToString();
			// The "&nbsp;" placeholder for an empty cell is turned into an empty value, so it
			// never reaches the check box as its value.
			c.GalroZaValue = vChecked == "&nbsp;" ? "" : vChecked;
		}

	}

	/// <summary>
	/// Records which modifier keys (Control, Alt, Shift) were held when a sort was requested.
	/// </summary>
	public class SortEventArgs : EventArgs {
		public bool ControlPress { get; set; }
		public bool AltPress { get; set; }
		public bool ShiftPress { get; set; }
	}

}
