/*
 * Renders a drop-down made of a visible text box, an arrow image, a select list that starts
 * hidden, and a hidden text box that carries the selected value, all driven by per-instance
 * JavaScript. CreateChildControls makes the three child controls. OnPagePreLoad or
 * PerformDataBinding puts a default item at the top of the list. OnLoad adds required,
 * regular-expression and SQL-backed validators unless the control is read-only, and registers the
 * script. Render then writes nested tables for the text box, image, list and validators, and
 * LoadPostData turns the posted list value back into a selection.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;
using AjaxControlToolkit;
using Bramero.Base.Configuration;
using Bramero.Tools.DataAccess;
using Bramero.Base.Controls.Support;

namespace Bramero.Base.Controls
{
	/// <summary>
	/// Items, data binding and the selection state come from ListControl, while the visible parts
	/// are this control's own children. INamingContainer scopes their IDs under this control.
	/// </summary>
	[DefaultProperty("Text"),
	ValidationProperty("Value"),
	ControlValueProperty("Value"),
	ToolboxData("<{0}:GalroZaDropDown runat=server ></{0}:GalroZaDropDown>"),
	ParseChildren(true, "Items"),
	SupportsEventValidation, Designer("System.Web.UI.Design.WebControls.ListControlDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public class GalroZaDropDown : ListControl, IARxControl, INamingContainer, IPostBackDataHandler
	{
		#region <Interface methods>
		/// <summary>
		/// Turns null into an empty string and anything else into its ToString result. GalroZaValue
		/// uses it to read the hidden text box.
		/// </summary>
		public string GetValue(object value)
		{
			return (value == null ? "" : value).ToString();
		}
		/// <summary>
		/// Builds the inline CSS for the text box input from the case, alignment and colour
		/// settings. The Password case writes no CSS but switches _txt to password mode, so calling
		/// this changes the child text box as a side effect.
		/// </summary>
		private string getStyle()
		{
			StringBuilder _sb = new StringBuilder();
			if (GalroZaFontCase != GalroZaControlTextCase.None)
			{
				if (GalroZaFontCase == GalroZaControlTextCase.Upper)
					_sb.Append("text-transform: uppercase;");
				else if (GalroZaFontCase == GalroZaControlTextCase.Lower)
					_sb.Append("text-transform: lowercase;");
				else if (GalroZaFontCase == GalroZaControlTextCase.Password)
					_txt.TextMode = TextBoxMode.Password;
				else
					_sb.Append("text-transform: capitalize;");
			}
			// GalroZaAlign holds one value, so at most one of these three checks matches. Its
			// default is Left, so "text-align: left;" is written when nothing was set.
			if (GalroZaAlign == GalroZaControlTextAlign.Center)
				_sb.Append("text-align: center;");
			if (GalroZaAlign == GalroZaControlTextAlign.Right)
				_sb.Append("text-align: right;");
			if (GalroZaAlign == GalroZaControlTextAlign.Left)
				_sb.Append("text-align: left;");
			// The read-only colour takes precedence over the required colour. GalroZaStyle is appended
			// last, so its rules override the ones built here.
			if (GalroZaReadOnly)
				_sb.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append(";");
			else if (GalroZaRequire)
				_sb.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append(";");
			_sb.Append(GalroZaStyle);
			return _sb.ToString();
		}
		#endregion

		/// <summary>
		/// The validators and their AJAX callout extenders are created in OnLoad only when needed
		/// and stay null otherwise. Render tests these fields for null to decide whether to write
		/// the validation table.
		/// </summary>
		private RequiredFieldValidator rf;
		private RegularExpressionValidator rv;
		private CustomValidator cv;
		private ValidatorCalloutExtender crf, crv, ccv;

		protected override void OnLoad(EventArgs e)
		{
			// Read-only controls get no validators at all; the others get them at Load, before
			// postback events validate the page.
			if (!GalroZaReadOnly)
			{
				// An empty GalroZaValidateReq or GalroZaCallbackQuery means no validator of that
				// kind. GalroZaRequire alone is enough to create the required-field validator.
				if (GalroZaRequire || GalroZaValidateReq != "" || GalroZaCallbackQuery != "")
				{
					if (GalroZaRequire)
					{
						rf = new RequiredFieldValidator();
						rf.ErrorMessage = GalroZaRequireMsg;
						// The required check targets the hidden value text box, whose ID is
						// this.ID plus "hd" as set in CreateChildControls. It therefore tests the
						// selected value, not the caption shown to the user.
						rf.ControlToValidate = this.ID + "hd";
						rf.ValidationGroup = GalroZaValidateGroup;
						rf.ID = this.ID + "_rf";
						rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
						rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);
						this.Controls.Add(rf);
						// Configure.ValidatorType sets how messages appear. AJAX hides the
						// validator's own text and attaches a ValidatorCalloutExtender to show it,
						// while Dynamic and Static use the validator's own display modes. Any
						// other value leaves Display at the validator's default.
						switch (Configure.ValidatorType)
						{
							case Configure.eValidatortype.AJAX:
								rf.Display = ValidatorDisplay.None;
								crf = new ValidatorCalloutExtender();
								crf.TargetControlID = rf.ID;
								crf.ID = this.ID + "_crf";
								crf.EnableViewState = false;
								this.Controls.Add(crf);
								break;
							case Configure.eValidatortype.Dynamic:
								rf.Display = ValidatorDisplay.Dynamic;
								break;
							case Configure.eValidatortype.Static:
								rf.Display = ValidatorDisplay.Static;
								break;

						}
					}

					if (GalroZaValidateReq != "")
					{
						rv = new RegularExpressionValidator();
						rv.ErrorMessage = GalroZaValidateMsg;
						// The regular-expression and custom validators point at this control's ID
						// rather than at the hidden text box.
						rv.ControlToValidate = this.ID;
						rv.ValidationGroup = GalroZaValidateGroup;
						rv.ValidationExpression = GalroZaValidateReq;
						rv.ID = this.ID + "_rv";
						rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
						rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);
						switch (Configure.ValidatorType)
						{
							case Configure.eValidatortype.AJAX:
								rv.Display = ValidatorDisplay.None;
								crv = new ValidatorCalloutExtender();
								crv.TargetControlID = rv.ID;
								crv.ID = this.ID + "_crv";
								crv.EnableViewState = false;
								this.Controls.Add(crv);
								break;
							case Configure.eValidatortype.Dynamic:
								rv.Display = ValidatorDisplay.Dynamic;
								break;
							case Configure.eValidatortype.Static:
								rv.Display = ValidatorDisplay.Static;
								break;
						}
						this.Controls.Add(rv);
					}

					if (GalroZaCallbackQuery != "")
					{
						cv = new CustomValidator();
						cv.ID = this.ID + "_cv";
						cv.ControlToValidate = this.ID;
						cv.ErrorMessage = GalroZaCallbackMessage;
						cv.ValidationGroup = GalroZaValidateGroup;
						// The check itself runs in cv_ServerValidate, which executes
						// GalroZaCallbackQuery when the page validates.
						cv.ServerValidate += new ServerValidateEventHandler(cv_ServerValidate);
						switch (Configure.ValidatorType)
						{
							case Configure.eValidatortype.AJAX:
								cv.Display = ValidatorDisplay.None;
								ccv = new ValidatorCalloutExtender();
								ccv.ID = this.ID + "_ccv";
								ccv.TargetControlID = cv.ID;
								ccv.EnableViewState = false;
								this.Controls.Add(ccv);
								break;
							case Configure.eValidatortype.Dynamic:
								cv.Display = ValidatorDisplay.Dynamic;
								break;
							case Configure.eValidatortype.Static:
								cv.Display = ValidatorDisplay.Static;
								break;
						}
						this.Controls.Add(cv);

					}
				}

			}

			// When no ImageUrl is set, the arrow image comes from the embedded DropArrow.png
			// resource, and that URL is then kept in ViewState.
			if (String.IsNullOrEmpty(ImageUrl))
				ImageUrl = Page.ClientScript.GetWebResourceUrl(GetType(), "Bramero.Base.Controls.Resource.DropArrow.png");
			// The client functions that the render attributes call are registered here under the
			// control's ClientID, so each instance on the page gets its own block.
			Page.ClientScript.RegisterClientScriptBlock(this.GetType(), this.ClientID, getJS(), true);
			base.OnLoad(e);
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
		}

		/// <summary>
		/// Treats the callback query as passing when its scalar result, parsed as an integer, is
		/// above zero. For example, a result of 3 passes, while 0 or -1 fails.
		/// </summary>
		private void cv_ServerValidate(object source, ServerValidateEventArgs args)
		{
			// BindParams is raised first so that handlers can fill GalroZaBindedParams before the
			// query runs.
			onBindParams();
			try
			{
				// Anything that throws here, such as a failing query or a result that does not
				// parse as an integer, falls through to the catch block and marks the value
				// invalid.
				if (int.Parse(SqlHelper.ExecuteScalar(Configure.ConnectionStringMSSQL, CommandType.Text, GalroZaCallbackQuery, GalroZaBindedParams).ToString()) > 0)
					args.IsValid = true;
				else
					args.IsValid = false;
			}
			catch (Exception ex)
			{
				// For this response, the exception text replaces the configured message and is
				// HTML-encoded before it reaches the page.
				cv.ErrorMessage = HttpUtility.HtmlEncode(ex.Message);
				args.IsValid = false;
			}

		}

		/// <summary>
		/// Writes one outer div holding, in order: an optional opening of the validation table, the
		/// table with the text box and image, the list wrapper, and the validator cell that closes
		/// the validation table. The end tags must pair with the begin tags across both validation
		/// regions, so changing the condition in one region means changing it in the other too.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
			writer.AddAttribute(HtmlTextWriterAttribute.Nowrap, "nowrap");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "auto");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "inline");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// CssClass is forced to "txt" on every render, whatever value was set earlier.
			CssClass = "txt";

			_img.ImageUrl = ImageUrl;
			_img.ImageAlign = ImageAlign.AbsMiddle;
			// The arrow opens the list only when the control is enabled and not read-only.
			// Otherwise its click handler is blanked.
			if (this.Enabled && !GalroZaReadOnly)
				_img.Attributes["onclick"] = this.ListBoxShowClientFunction;
			else
				_img.Attributes["onclick"] = "";

			// When the selected value is non-empty, the visible text is reset to that item's text,
			// so any typed text is replaced on render.
			if (SelectedValue != String.Empty)
				Text = this.SelectedItem.Text;

			// Both calls pass the text box's client ID to SetActiveComboBoxTextBox, which the
			// registered script defines.
			string activeCall = String.Format(_jsActive, _txt.ClientID);
			string normalCall2 = String.Format(_jsNormal2, _txt.ClientID);

			if (!GalroZaReadOnly)
			{
				// Tab in the text box copies the list's current selection into the text box and
				// the hidden field, then returns false to cancel the key.
				_txt.Attributes["onkeydown"] = "if(event.keyCode == 9){" + ListBoxDisplaySelectedTextClientFunction + "return false;}";
				_txt.Attributes["onkeyup"] = TextBoxKeyupClientFuction;
				_txt.Attributes["onfocus"] = activeCall;
				// On blur, if the list wrapper is showing, the script moves focus into the list so
				// it can take keyboard input.
				_txt.Attributes["onblur"] = String.Format("{0}_TextBoxBlur(this,{1})", this.ClientID, ListBoxWrapperClientID);
			}
			#region <Validation Body>
			// Opens a two-cell table only when there are validators to show. The matching end tags
			// are written in the second validation region further down.
			if (GalroZaVisible && !GalroZaReadOnly)
			{
				if (rv != null || rf != null || cv != null)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
					writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
					writer.RenderBeginTag(HtmlTextWriterTag.Table);
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
				}
			}
			#endregion
			#region <Text Body>
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			// Attributes added here attach to the next tag the writer begins, which is the text
			// box input that _txt renders below.
			writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());
			// With JQUERY_TIP on, a non-empty tooltip adds the "tips" class, and GalroZaClassName
			// is appended in either case. For example, ToolTip "Help" and class name "wide" give
			// "txt tips wide".
			if (Configure.JQUERY_TIP)
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (this.ToolTip != "" ? " tips" : "") + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));
			else
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));

			if (GalroZaReadOnly)
				writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "true");

			// The text box takes the control width minus 16 for the arrow image. For example, a
			// Width of 200px gives 184px. Other widths leave the text box width as it is.
			if (Width.Type == UnitType.Pixel && Width.Value >= 16.0)
				_txt.Width = new Unit(Width.Value - 16.0);
			_txt.RenderControl(writer);
			// The hidden value text box is rendered but not displayed. The client script writes
			// the selected option's value into it.
			_ID.Attributes.Add("style", "display:none;");
			_ID.RenderControl(writer);

			writer.RenderEndTag();
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			_img.RenderControl(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			#region <ListBody>

			// The list wrapper starts hidden and absolutely positioned. The script's _ListBoxShow
			// sets it to block and _ListBoxHide sets it back to none.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ListBoxWrapperClientID);
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ListBoxClientID);
			// _jsNormal2 has no placeholder, so the raw string is the same as the formatted one.
			normalCall2 = _jsNormal2;
			string onClickCall = ListBoxDisplaySelectedTextClientFunction;
			string onChangeCall = !String.IsNullOrEmpty(OnClientChange) ? String.Format("{0}(this);", OnClientChange) : "";

			// Render Attributes
			writer.AddAttribute(HtmlTextWriterAttribute.Size, this.Rows.ToString(NumberFormatInfo.InvariantInfo));
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ListBoxClientID);
			// The select posts under UniqueID, which is the key that LoadPostData reads.
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
			if (!GalroZaReadOnly)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, onClickCall);
				if (onChangeCall != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Onchange, onChangeCall);
				writer.AddAttribute("onkeyup", ListBoxKeyupClientFuction);
				// Leaving the list hides its wrapper and clears the active text box reference.
				writer.AddAttribute("onblur", this.ListBoxHideClientFunction + normalCall2);
				writer.AddAttribute("onfocus", activeCall);
			}
			writer.AddAttribute("class", "txt2");
			// ListControl's tag is a select element, and RenderContents writes the option items
			// inside it.
			writer.RenderBeginTag(this.TagName);
			this.RenderContents(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
			#endregion

			#region <Validation Body>
			// Closes the first cell, then opens the validator cell and a div holding each existing
			// validator followed by its callout extender. The four end tags close that div, the
			// cell, the row and the table opened in the first validation region.
			if (GalroZaVisible && !GalroZaReadOnly)
			{
				if (rv != null || rf != null || cv != null)
				{
					writer.RenderEndTag();
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					writer.AddAttribute(HtmlTextWriterAttribute.Style, "display: hidden;");
					writer.RenderBeginTag(HtmlTextWriterTag.Div);
					if (rf != null)
					{
						rf.RenderControl(writer);
						if (crf != null)
							crf.RenderControl(writer);
					}
					if (rv != null)
					{
						rv.RenderControl(writer);
						if (crv != null)
							crv.RenderControl(writer);
					}
					if (cv != null)
					{
						cv.RenderControl(writer);
						if (ccv != null)
							ccv.RenderControl(writer);
					}
					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();
				}
			}
			#endregion
			// Closes the outer div opened at the start of Render.
			writer.RenderEndTag();
		}
		#region <Private>
		/// <summary>
		/// These properties fill the client call templates with client IDs. EnsureChildControls
		/// makes sure _txt and _ID exist before their ClientID is read.
		/// </summary>
		private string TextBoxKeyupClientFuction
		{
			get
			{
				EnsureChildControls();
				return string.Format(_jsTextBoxKeyup, ClientID, _txt.ClientID, ListBoxClientID, this._ID.ClientID);
			}
		}
		/// <summary>
		/// The select element's client ID. For example, ClientID "ctl00_Drop" gives
		/// "ctl00_Drop_ListBox".
		/// </summary>
		public string ListBoxClientID
		{
			get
			{
				return String.Format("{0}_ListBox", this.ClientID);
			}
		}
		private string ListBoxDisplaySelectedTextClientFunction
		{
			get
			{
				EnsureChildControls();
				return string.Format(_jsListBoxDisplaySelectedText, ClientID, ListBoxClientID, _txt.ClientID, this._ID.ClientID);
			}
		}
		private string ListBoxShowClientFunction
		{
			get
			{
				EnsureChildControls();
				return String.Format(_jsListBoxShow, ClientID, this._txt.ClientID, ListBoxWrapperClientID);
			}
		}
		private string ListBoxHideClientFunction
		{
			get
			{
				EnsureChildControls();
				// The hide call receives the list's offsetParent, which is the absolutely
				// positioned wrapper div around it.
				return String.Format(_jsListBoxHide, ClientID, ListBoxClientID + ".offsetParent");
			}
		}
		private string ListBoxKeyupClientFuction
		{
			get
			{
				EnsureChildControls();
				// The literal "event" is passed so that the inline handler forwards the browser's
				// event object.
				return String.Format(_jsListBoxKeyup, ClientID, ListBoxClientID, this._txt.ClientID, this._ID.ClientID, "event");
			}
		}
		/// <summary>
		/// The ID of the div that wraps the select. Render writes it, and the show and blur calls
		/// pass it.
		/// </summary>
		private string ListBoxWrapperClientID
		{
			get
			{
				return ClientID + "_ListBoxW";
			}
		}
		public override Unit Width
		{
			get
			{
				return base.Width;
			}
			set
			{
				base.Width = value;
			}
		}
		/// <summary>
		/// Returns 5 when unset or when set to zero or below. For example, Rows = 0 still renders
		/// size 5.
		/// </summary>
		public int Rows
		{
			get
			{
				Object _tempObject = this.ViewState["Rows"];
				if (_tempObject != null && (int)_tempObject > 0)
					return (int)_tempObject;
				return 5;
			}
			set
			{
				this.ViewState["Rows"] = value;
			}
		}
		public string ImageUrl
		{
			get
			{
				Object _tempObject = this.ViewState["ImageUrl"];
				if (_tempObject != null)
					return (string)_tempObject;
				return String.Empty;
			}
			set
			{
				this.ViewState["ImageUrl"] = value;
			}
		}

		/// <summary>
		/// True when the items come from a data source control named by DataSourceID. OnPagePreLoad
		/// then leaves the default item to PerformDataBinding.
		/// </summary>
		private bool HasDataSource { get { return !String.IsNullOrEmpty(DataSourceID) && DataSource == null; } }
		#endregion

		/// <summary>
		/// In these call templates, {0} is the ClientID prefix of the function names that getJS
		/// defines, and the remaining slots take element IDs.
		/// </summary>
		private const string _jsListBoxShow = "{0}_ListBoxShow({1},{2});";
		private const string _jsListBoxHide = "{0}_ListBoxHide({1});";
		private const string _jsListBoxKeyup = "{0}_ListBoxKeyup({1},{2},{3},{4});";
		private const string _jsListBoxDisplaySelectedText = "{0}_ListBoxDisplaySelectedText({1},{2},{3});";
		private const string _jsTextBoxKeyup = "{0}_TextBoxKeyup({1},{2},{3},event)";
		/// <summary>
		/// Message used when PerformDataBinding cannot find a cached SelectedValue among the bound
		/// items.
		/// </summary>
		private const string _selectionOutOfRange = "'{0}' has a {1} which is invalid because it does not exist in the list of items.";
		private const string _mutuallyExclusive = "The '{0}' and '{1}' attributes are mutually exclusive.";


		[Bindable(false),
		Browsable(true),
		Themeable(false),
		Category("Client Events"),
		DefaultValue("")]
		public String OnClientChange
		{
			get
			{
				Object _tempObject = this.ViewState["OnClientChanage"];
				if (_tempObject != null)
					return (string)_tempObject;
				return String.Empty;
			}
			set
			{
				this.ViewState["OnClientChanage"] = value;
			}
		}

		[Obsolete("This property is not used")]
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Themeable(false)
		]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}
		[Obsolete("This property is not used")]
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Themeable(false)
		]
		public override BorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
			}
		}
		[Obsolete("This property is not used")]
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Themeable(false)
		]
		public override Unit BorderWidth
		{
			get
			{
				return base.BorderWidth;
			}
			set
			{
				base.BorderWidth = value;
			}
		}
		[Obsolete("This property is not used")]
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Themeable(false)
		]
		public override Color BorderColor
		{
			get
			{
				return base.BorderColor;
			}
			set
			{
				base.BorderColor = value;
			}
		}
		[Obsolete("This property is not used")]
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Themeable(false)]
		public override FontInfo Font
		{
			get
			{
				return base.Font;
			}
		}
		[Obsolete("This property is not used")]
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Themeable(false)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}
		[Obsolete("This property is not used")]
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Themeable(false)]
		public override string CssClass
		{
			get
			{
				return base.CssClass;
			}
			set
			{
				base.CssClass = value;
			}
		}
		[Obsolete("This property is not used")]
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DefaultValue(""),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Themeable(false)]
		public override Unit Height
		{
			get
			{
				return base.Height;
			}
			set
			{
				base.Height = value;
			}
		}

		[Bindable(false),
		Browsable(true),
		Themeable(false),
		Category("Behavior"),
		DefaultValue("")]
		public override String ValidationGroup
		{
			// Stored on the inner text box rather than on this control. The validators created in
			// OnLoad use GalroZaValidateGroup instead.
			get
			{
				EnsureChildControls();
				return _txt.ValidationGroup;

			}
			set
			{
				EnsureChildControls();
				_txt.ValidationGroup = value;
			}
		}

		[Bindable(true),
		Browsable(false),
		Themeable(true),
		Category("Behavior"),
		DefaultValue("")]
		public override String ToolTip
		{
			// The tooltip lives on the inner text box, and Render reads it to decide whether to
			// add the "tips" class.
			get
			{
				EnsureChildControls();
				return _txt.ToolTip;
			}
			set
			{
				EnsureChildControls();
				_txt.ToolTip = value;
			}
		}

		[Bindable(true),
		Browsable(true),
		Themeable(false),
		Category("Behavior"),
		DefaultValue(true)]
		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				EnsureChildControls();
				base.Enabled = value;
			}
		}
		/// <summary>
		/// Separate from GalroZaReadOnly. Rendering and validator setup read GalroZaReadOnly, not
		/// this flag.
		/// </summary>
		[Bindable(true),
		Browsable(true),
		Themeable(false),
		Category("Behavior"),
		DefaultValue(false)]
		public bool ReadOnly
		{
			get
			{
				Object _tempObject = this.ViewState["ReadOnly"];
				return _tempObject != null && (bool)_tempObject;
			}
			set
			{
				this.ViewState["ReadOnly"] = value;
			}
		}


		// The specified visible text.
		[
		Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Themeable(false),
		Browsable(false),
		DefaultValue("")
		]
		public override String Text
		{
			// The content of the visible text box. Render overwrites it with the selected item's
			// text whenever the selected value is non-empty.
			get
			{
				EnsureChildControls();
				return _txt.Text;
			}
			set
			{
				EnsureChildControls();
				_txt.Text = value;
			}
		}

		[Category("Behavior"),
		DefaultValue(0),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override int SelectedIndex
		{
			// Reading SelectedIndex when items exist but none is selected marks the first item
			// selected as a side effect. For example, with three items and no selection, the
			// getter selects item 0 and returns 0.
			get
			{
				int _index = base.SelectedIndex;
				if (_index < 0 && Items.Count > 0)
				{
					Items[0].Selected = true;
					_index = 0;
				}
				return _index;
			}
			set
			{
				// The index is also cached so that PerformDataBinding can apply it again after it
				// rebuilds Items.
				base.SelectedIndex = value;
				cachedSelectedIndex = value;
			}
		}
		/// <summary>
		/// These hold selections made before binding. PerformDataBinding applies the value first,
		/// then the index, and resets both. cachedSelectedIndex starts at 0 rather than -1, so a
		/// first binding with nothing cached selects index 0.
		/// </summary>
		private string cachedSelectedValue;
		private int cachedSelectedIndex;
		[Browsable(false),
		Themeable(false),
		Category("Behavior"),
		DefaultValue(""),
		Bindable(true, BindingDirection.TwoWay),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string SelectedValue
		{
			get { return base.SelectedValue; }
			set
			{
				// Sets the base selection, the hidden value text box and the cache together, so
				// the hidden field sent to the client matches the server-side selection.
				base.SelectedValue = value;
				EnsureChildControls();
				_ID.Text = value;
				cachedSelectedValue = value;
			}
		}
		[
		Bindable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Themeable(false),
		Browsable(false)
		]
		public int SelectedValueInt32
		{
			get
			{
				EnsureChildControls();
				int _ID;
				// Returns -1 when the value is not an integer. For example, "12" gives 12 and ""
				// gives -1. The default item value "-1" also gives -1, so here the two cases
				// cannot be told apart.
				return Int32.TryParse(SelectedValue, out _ID) ? _ID : -1;
			}
			set
			{
				EnsureChildControls();
				SelectedValue = value.ToString();
			}
		}
		[Bindable(false),
		Browsable(true),
		Themeable(true),
		Category("Misc"),
		DefaultValue(true)]
		public bool EnableDefaultItem
		{
			// An unset value counts as enabled.
			get { return (ViewState["EnableDefaultItem"] == null || (bool)ViewState["EnableDefaultItem"]); }
			set { ViewState["EnableDefaultItem"] = value; }
		}
		[Bindable(false),
		Browsable(true),
		Themeable(true),
		Category("Misc"),
		DefaultValue("-1")]
		public string DefaultItemValue
		{
			get
			{
				if (this.ViewState["DefaultItemValue"] != null)
					return (string)this.ViewState["DefaultItemValue"];
				return "-1";
			}
			set
			{
				this.ViewState["DefaultItemValue"] = value;
			}
		}
		[Bindable(false),
		Browsable(true),
		Themeable(true),
		Category("Misc"),
		DefaultValue("[Please Select]"),
		Localizable(true)]
		public string DefaultItemText
		{
			get
			{
				if (this.ViewState["DefaultItemText"] != null)
					return (string)this.ViewState["DefaultItemText"];
				return "[Please Select]";
			}
			set
			{
				this.ViewState["DefaultItemText"] = value;
			}
		}
		/// <summary>
		/// Clears the visible text and the hidden value as well as the item selection.
		/// </summary>
		public override void ClearSelection()
		{
			EnsureChildControls();
			_txt.Text = String.Empty;
			_ID.Text = String.Empty;
			base.ClearSelection();
		}
		/// <summary>
		/// Rebuilds Items from the records: it clears them unless AppendDataBoundItems is set, puts
		/// the default item first, then adds one item per record. When DataTextField or
		/// DataValueField is set, those fields are read from each record. Otherwise the record's
		/// ToString supplies the value, and also the text, passed through DataTextFormatString when
		/// one is set.
		/// </summary>
		protected override void PerformDataBinding(IEnumerable dataSource)
		{
			if (dataSource != null)
			{
				bool _needsSelection = false;
				bool _needsFormat = false;
				string _dataTextField = DataTextField;
				string _dataValueField = DataValueField;
				string _dataFormat = DataTextFormatString;
				if (!AppendDataBoundItems)
					Items.Clear();
				if (EnableDefaultItem)
					Items.Insert(0, new ListItem(DefaultItemText, DefaultItemValue));
				//Reclaim memory, optimize maximum Items capacity.
				ICollection _collection = dataSource as ICollection;
				// The capacity is sized for the records plus any items already in the list.
				if (_collection != null)
					Items.Capacity = _collection.Count + Items.Count;
				//Perform the data binding.
				if (_dataTextField.Length != 0 || _dataValueField.Length != 0)
					_needsSelection = true;
				if (_dataFormat.Length != 0)
					_needsFormat = true;
				foreach (Object _item in dataSource)
				{
					ListItem _li = new ListItem();
					if (_needsSelection)
					{
						if (_dataTextField.Length > 0)
							_li.Text = DataBinder.GetPropertyValue(_item, _dataTextField, _dataFormat);
						// With only DataTextField set, Value stays unset, and a ListItem then
						// reports its Text as its Value.
						if (_dataValueField.Length > 0)
							_li.Value = DataBinder.GetPropertyValue(_item, _dataValueField, null);
					}
					else
					{
						if (_needsFormat)
							_li.Text = String.Format(CultureInfo.CurrentCulture, _dataFormat, _item);
						else
							_li.Text = _item.ToString();
						_li.Value = _item.ToString();
					}
					Items.Add(_li);
				}
			}
			//Select any cached values
			if (cachedSelectedValue != null)
			{
				int _index = -1;
				_index = FindByValueInternal(cachedSelectedValue, true);
				if (_index == -1)
					throw new ArgumentOutOfRangeException("value", String.Format(_selectionOutOfRange, this.ID, "SelectedValue"));
				SelectedIndex = _index;
				cachedSelectedValue = null;
				cachedSelectedIndex = -1;
				return;
			}

			// The cached index is applied only when no cached value was pending, since the value
			// branch returns early.
			if (cachedSelectedIndex != -1)
			{
				SelectedIndex = cachedSelectedIndex;
				cachedSelectedIndex = -1;
			}
		}
		/// <summary>
		/// _txt shows the caption, _ID is the hidden text box holding the selected value, and _img
		/// is the arrow that opens the list.
		/// </summary>
		private TextBox _txt;
		private System.Web.UI.WebControls.Image _img;
		private TextBox _ID;
		protected override void CreateChildControls()
		{
			// Child IDs come from this.ID. For example, ID "Drop" gives "Droptx" and "Drophd", and
			// OnLoad's required validator relies on the "hd" suffix.
			Controls.Clear();
			_txt = new TextBox();
			_txt.ID = this.ID + "tx";
			_txt.Width = Unit.Percentage(100);
			_img = new System.Web.UI.WebControls.Image();
			_img.ID = "im";
			_ID = new TextBox();
			_ID.ID = this.ID + "hd";
			Controls.Add(_txt);
			Controls.Add(_ID);
			Controls.Add(_img);
		}

		/// <summary>
		/// Without a data source control, the default item is inserted here on first requests. It
		/// is also inserted on postbacks without ViewState, because otherwise Items is restored
		/// from ViewState with the default item already in place.
		/// </summary>
		protected override void OnPagePreLoad(object sender, EventArgs e)
		{
			if (Page != null && !this.HasDataSource && EnableDefaultItem)
			{
				// Insert the Default Item
				if (!Page.IsPostBack)
					this.Items.Insert(0, new ListItem(DefaultItemText, DefaultItemValue));
				else if (!EnableViewState && Page.IsPostBack)
					this.Items.Insert(0, new ListItem(DefaultItemText, DefaultItemValue));
				// Make sure we have something selected just in case
				if (String.IsNullOrEmpty(SelectedValue))
				{
					// On a first request this is the default item just inserted, and its text is
					// shown in the text box.
					SelectedIndex = 0;
					Text = DefaultItemText;
				}
			}
			base.OnPagePreLoad(sender, e);
		}

		/// <summary>
		/// Reads the value posted by the select element. A disabled control or a missing post value
		/// keeps the current selection. Otherwise the value is looked up among enabled items. A
		/// different index is applied and true is returned, so the page later calls
		/// RaisePostDataChangedEvent.
		/// </summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			if (!IsEnabled)
				return false;

			string[] _strCollection = postCollection.GetValues(postDataKey);
			// Binding first ensures that Items is filled before the posted value is looked up.
			EnsureDataBound();
			if (_strCollection != null)
			{
				ValidateEvent(postDataKey, _strCollection[0]);
				// A value matching no enabled item gives -1, which counts as a change whenever an
				// item was selected.
				int _newSelectedIndex = FindByValueInternal(_strCollection[0], false);
				if (SelectedIndex != _newSelectedIndex)
				{
					SetPostDataSelection(_newSelectedIndex);
					return true;
				}
			}
			return false;
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			OnSelectedIndexChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Event validation is checked only when ViewState is enabled.
		/// </summary>
		private void ValidateEvent(string uniqueID, string eventArgument)
		{
			if (Page != null && EnableViewState)
				Page.ClientScript.ValidateEvent(uniqueID, eventArgument);
		}
		/// <summary>
		/// Linear search by exact, case-sensitive value. It returns the first matching index and
		/// skips disabled items unless includeDisabled is set. No match gives -1.
		/// </summary>
		private int FindByValueInternal(string value, bool includeDisabled)
		{
			int _index = 0;
			foreach (ListItem _item in Items)
			{
				if (_item.Value.Equals(value))
				{
					if (includeDisabled || _item.Enabled)
						return _index;
				}
				_index++;
			}
			return -1;
		}

		#region <Extend Properties>
		#region <---Base properties--->
		/// <summary>
		/// Reads the hidden value text box. Writing null, DBNull or an empty string selects the
		/// first item, adding a "&lt; . . . &gt;" placeholder if the list is empty, and shows that
		/// item's text. Any other value is selected by its string form. If that throws, or leaves a
		/// different value selected, an item "~value" is appended and selected. For example, 42
		/// missing from the list adds "~42" with value "42".
		/// </summary>
		public object GalroZaValue
		{
			get
			{
				return GetValue(_ID.Text);
			}
			set
			{
				if (value == DBNull.Value || value == null || value == "")
				{
					if (base.Items.Count == 0)
						base.Items.Add(new ListItem("< . . . >", ""));
					this.SelectedIndex = 0;
					this._ID.Text = "";
					this._txt.Text = base.Items[0].Text;
				}
				else
				{
					try
					{
						SelectedValue = value.ToString();
					}
					catch (Exception)
					{
						base.Items.Add(new ListItem("~" + value.ToString(), value.ToString()));
						SelectedValue = value.ToString();
					}
					// This covers a set that did not throw but still left a different value
					// selected.
					if (SelectedValue != value.ToString())
					{
						base.Items.Add(new ListItem("~" + value.ToString(), value.ToString()));
						SelectedValue = value.ToString();
					}
				}
			}
		}
		public string GalroZaFormat
		{
			get
			{
				String _tempObject = (string)this.ViewState["Format"];
				if (_tempObject != null)
					return _tempObject;
				return "0";
			}
			set
			{
				this.ViewState["Format"] = value;
			}
		}
		public GalroZaControlTextAlign GalroZaAlign
		{
			get
			{
				Object _tempObject = this.ViewState["Align"];
				if (_tempObject != null)
					return (GalroZaControlTextAlign)_tempObject;
				return GalroZaControlTextAlign.Left;
			}
			set
			{
				this.ViewState["Align"] = value;
			}
		}
		/// <summary>
		/// The SQL run by the custom validator. A non-empty value makes OnLoad create that
		/// validator.
		/// </summary>
		public string GalroZaCallbackQuery
		{
			get
			{
				String _tempObject = (string)this.ViewState["CallbackQuery"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["CallbackQuery"] = value;
			}
		}
		/// <summary>
		/// getStyle appends this last, so its rules can override the generated ones.
		/// </summary>
		public string GalroZaStyle
		{
			get
			{
				String _tempObject = (string)this.ViewState["GalroZaStyle"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["GalroZaStyle"] = value;
			}
		}
		public string GalroZaCallbackMessage
		{
			get
			{
				String _tempObject = (string)this.ViewState["CallbackMessage"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["CallbackMessage"] = value;
			}
		}
		public Color GalroZaBGColorRequire
		{
			get
			{
				Object _tempObject = this.ViewState["BGColorRequire"];
				if (_tempObject != null)
					return (Color)_tempObject;
				return Color.Empty;
			}
			set
			{
				this.ViewState["BGColorRequire"] = value;
			}
		}
		public Color GalroZaBGColorReadonly
		{
			get
			{
				Object _tempObject = this.ViewState["BGColorReadonly"];
				if (_tempObject != null)
					return (Color)_tempObject;
				return Color.Empty;
			}
			set
			{
				this.ViewState["BGColorReadonly"] = value;
			}
		}
		/// <summary>
		/// Drives read-only rendering. When true, OnLoad creates no validators, the arrow gets no
		/// click handler and the input gets the readonly attribute.
		/// </summary>
		public bool GalroZaReadOnly
		{
			get
			{
				Object _tempObject = this.ViewState["Locked"];
				return _tempObject != null && (bool)_tempObject;
			}
			set
			{
				// Setting GalroZaReadOnly always resets the separate ReadOnly flag to false. The
				// getter reads only "Locked", so the two flags are not the same state.
				this.ViewState["ReadOnly"] = false;
				this.ViewState["Locked"] = value;
			}
		}
		public bool GalroZaRequire
		{
			get
			{
				Object _tempObject = this.ViewState["Require"];
				return _tempObject != null && (bool)_tempObject;
			}
			set
			{
				this.ViewState["Require"] = value;
			}
		}
		public int GalroZaMaxLength
		{
			get
			{
				Object _tempObject = this.ViewState["MaxLength"];
				if (_tempObject != null)
					return (int)_tempObject;
				return 0;
			}
			set
			{
				this.ViewState["MaxLength"] = value;
			}
		}
		public GalroZaControlTextCase GalroZaFontCase
		{
			get
			{
				Object _tempObject = this.ViewState["FontCase"];
				if (_tempObject != null)
					return (GalroZaControlTextCase)_tempObject;
				return GalroZaControlTextCase.None;
			}
			set
			{
				this.ViewState["FontCase"] = value;
			}
		}

		public string GalroZaValidateReq
		{
			get
			{
				String _tempObject = (string)this.ViewState["ValidateReq"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["ValidateReq"] = value;
			}
		}
		public string GalroZaValidateMsg
		{
			get
			{
				String _tempObject = (string)this.ViewState["ValidateMsg"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["ValidateMsg"] = value;
			}
		}
		public string GalroZaRequireMsg
		{
			get
			{
				String _tempObject = (string)this.ViewState["RequireMsg"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["RequireMsg"] = value;
			}
		}
		public string GalroZaTooltip
		{
			get
			{
				return this.ToolTip;
			}
			set
			{
				this.ToolTip = value;
			}
		}

		public Unit GalroZaWidth
		{
			get
			{
				return this._txt.Width;
			}
			set
			{
				EnsureChildControls();
				this._txt.Width = value;
			}
		}

		public Unit GalroZaHeight
		{
			get
			{
				return this.Height;
			}
			set
			{
				this.Height = value;
			}
		}


		public bool GalroZaVisible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}

		public string GalroZaWaterText
		{
			get
			{
				String _tempObject = (string)this.ViewState["GalroZaWaterText"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["GalroZaWaterText"] = value;
			}
		}
		public string GalroZaCaptionCtrlID
		{
			get
			{
				String _tempObject = (string)this.ViewState["CaptionCtrlID"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["CaptionCtrlID"] = value;
			}
		}
		/// <summary>
		/// Returned in lower case and written into each validator's attributes, so mixed-case input
		/// reaches the page in lower case.
		/// </summary>
		public string GalroZaZoneID
		{
			get
			{
				String _tempObject = (string)this.ViewState["ZoneID"];
				if (_tempObject != null)
					return _tempObject.ToLower();
				return "";
			}
			set
			{
				this.ViewState["ZoneID"] = value;
			}
		}
		public string GalroZaClassName
		{
			get
			{
				String _tempObject = (string)this.ViewState["GalroZaClassName"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["GalroZaClassName"] = value;
			}
		}
		public string GalroZaType
		{
			get
			{
				String _tempObject = (string)this.ViewState["GalroZaType"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["GalroZaType"] = value;
			}
		}
		#endregion

		public event EventHandler BindParams;
		/// <summary>
		/// Handlers attached to BindParams should assign GalroZaBindedParams before the callback query
		/// runs.
		/// </summary>
		public void onBindParams()
		{
			if (BindParams != null)
				BindParams(this, new EventArgs());
		}

		/// <summary>
		/// A plain field, not ViewState, so it lasts only for the current request. It must be set
		/// again before validation on each postback.
		/// </summary>
		private SqlParameter[] pGalroZaBindedParams;
		public SqlParameter[] GalroZaBindedParams
		{
			get { return pGalroZaBindedParams; }
			set { pGalroZaBindedParams = value; }
		}
		
		/// <summary>
		/// Autocomplete settings kept in ViewState. Their defaults are AutoComplete.asmx,
		/// GetCompletionList, a minimum prefix of 2 and a set of 20 completions.
		/// </summary>
		public bool GalroZaACEnable
		{
			get
			{
				Object _tempObject = this.ViewState["ACEnable"];
				return _tempObject != null && (bool)_tempObject;
			}
			set
			{
				this.ViewState["ACEnable"] = value;
			}
		}
		public string GalroZaACServicePath
		{
			get
			{
				String _tempObject = (string)this.ViewState["ServicePath"];
				if (_tempObject != null)
					return _tempObject;
				return "AutoComplete.asmx";
			}
			set
			{
				this.ViewState["ServicePath"] = value;
			}
		}
		public string GalroZaACServiceMethod
		{
			get
			{
				String _tempObject = (string)this.ViewState["ServiceMethod"];
				if (_tempObject != null)
					return _tempObject;
				return "GetCompletionList";
			}
			set
			{
				this.ViewState["ServiceMethod"] = value;
			}
		}
		public Int32 GalroZaACMinPrefixLength
		{
			get
			{
				Object _tempObject = this.ViewState["MinPrefixLength"];
				if (_tempObject != null)
					return (Int32)_tempObject;
				return 2;
			}
			set
			{
				this.ViewState["MinPrefixLength"] = value;
			}
		}
		public string GalroZaACContextKey
		{
			get
			{
				String _tempObject = (string)this.ViewState["ContextKey"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["ContextKey"] = value;
			}
		}
		public Int32 GalroZaACCompletionSetCount
		{
			get
			{
				Object _tempObject = this.ViewState["CompletionSetCount"];
				if (_tempObject != null)
					return (Int32)_tempObject;
				return 20;
			}
			set
			{
				this.ViewState["CompletionSetCount"] = value;
			}
		}

		/// <summary>
		/// The validation group given to every validator created in OnLoad. It is separate from
		/// ValidationGroup, which sits on the inner text box.
		/// </summary>
		public String GalroZaValidateGroup
		{
			get
			{
				String _tempObject = (string)this.ViewState["ValidateGroup"];
				if (_tempObject != null)
					return _tempObject;
				return "";
			}
			set
			{
				this.ViewState["ValidateGroup"] = value;
			}
		}
		#endregion

		/// <summary>
		/// Builds this instance's client functions: blur handling, showing and hiding the list,
		/// copying the selected option into the text box and hidden field, and key handling for
		/// both the list and the text box.
		/// </summary>
		private string getJS()
		{
			// _activeComboBoxTextBox and _enableAutoComplete are page-level globals. Each
			// instance's block declares them again, so all instances share them, and each block
			// sets _enableAutoComplete back to false.
			string js = "var _activeComboBoxTextBox = null;\r\n" +
"var _enableAutoComplete = false;\r\n" +
"\r\n" +
"function SetActiveComboBoxTextBox(txtBx){_activeComboBoxTextBox=txtBx;}\r\n" +
"function {0}_TextBoxBlur(txtBx, lstBxWrapper)\r\n" +
"{\r\n" +
"    if(lstBxWrapper.style.display == 'block')\r\n" +
"    {\r\n" +
"        lstBxWrapper.getElementsByTagName('*')[0].focus();\r\n" +
"    }\r\n" +
"}\r\n" +
"function {0}_ListBoxHide(lstBxWrapper)\r\n" +
"{\r\n" +
"    lstBxWrapper.style.display = 'none';\r\n" +
"    //lstBxWrapper.style.width = '0px';  \r\n" +
"}\r\n" +
"function {0}_ListBoxShow(txtBxWrapper, lstBxWrapper)\r\n" +
"{\r\n" +
"    if(lstBxWrapper.style.display == 'block')\r\n" +
"    {\r\n" +
"        {0}_ListBoxHide(lstBxWrapper);\r\n" +
"        return;\r\n" +
"    }\r\n" +
"    lstBxWrapper.style.display = 'block';\r\n" +
"    lstBxWrapper.getElementsByTagName('*')[0].focus();\r\n" +
"    lstBxWrapper.getElementsByTagName('*')[0].style.width = (txtBxWrapper.offsetWidth+18)+'px';\r\n" +
"}\r\n" +
"function {0}_ListBoxDisplaySelectedText(lstBx, textBx, hd)\r\n" +
"{\r\n" +
"    textChanged = false;\r\n" +
"    if(lstBx.selectedIndex >= 0)\r\n" +
"    {\r\n" +
"        oldVal = hd.value;\r\n" +
"        textBx.value = lstBx.options[lstBx.selectedIndex].text;\r\n" +
"        hd.value=lstBx.options[lstBx.selectedIndex].value;\r\n" +
"        if(oldVal != hd.value)\r\n" +
"            textChanged = true;\r\n" +
"    }";
			// With AutoPostBack on, a list click that changes the hidden value runs this control's
			// postback reference, and LoadPostData then handles the posted value.
			if (AutoPostBack)
			{
				js += "\r\n" +
"    if(textChanged)//Fire onchange event of the TextBox, if AutoPostBack is enabled this will tell the form to PostBack\r\n" +
"        ";
				js += Page.ClientScript.GetPostBackEventReference(this, null);
				js += ";\r\n";
			}
			js += "\r\n" +
"    textBx.focus();\r\n" +
"}\r\n" +
"function {0}_ListBoxDisplaySelectedTextNoHide(lstBx, textBx, hd)\r\n" +
"{\r\n" +
"    textChanged = false;\r\n" +
"    if(lstBx.selectedIndex >= 0)\r\n" +
"    {\r\n" +
"        oldVal = hd.value;\r\n" +
"        textBx.value = lstBx.options[lstBx.selectedIndex].text;\r\n" +
"        hd.value=lstBx.options[lstBx.selectedIndex].value;\r\n" +
"        if(oldVal != hd.value)\r\n" +
"            textChanged = true;\r\n" +
"    }";
			// The arrow-key variant posts back only where the text box has fireEvent.
			if (AutoPostBack)
			{
				js += "\r\n" +
"    if(textBx.fireEvent)\r\n" +
"    {\r\n" +
"        if(textChanged)//Fire onchange event of the TextBox, if AutoPostBack is enabled this will tell the form to PostBack\r\n" +
"            " + Page.ClientScript.GetPostBackEventReference(this, null) + ";\r\n" +
"    }";
			}
			// In the list, Enter triggers its click handler where fireEvent exists, Escape hides
			// the wrapper, and the up and down arrows copy the new selection without hiding. In
			// the text box, up and down move the selection by one within bounds, so index 0 stays
			// at 0 on up.
			js += "\r\n" +
"}\r\n" +
"function {0}_ListBoxKeyup(lstBx, txtBx, hd, e)\r\n" +
"{\r\n" +
"    switch(e.keyCode)\r\n" +
"    {\r\n" +
"        case 13:\r\n" +
"            if(lstBx.fireEvent)\r\n" +
"                lstBx.fireEvent('onclick');\r\n" +
"            break;\r\n" +
"        case 27:\r\n" +
"            {0}_ListBoxHide(lstBx.offsetParent);\r\n" +
"            break;\r\n" +
"        case 38:\r\n" +
"        case 40:\r\n" +
"            {0}_ListBoxDisplaySelectedTextNoHide(lstBx, txtBx,hd);\r\n" +
"            break;\r\n" +
"        default:\r\n" +
"            break;\r\n" +
"    }\r\n" +
"}\r\n" +
"function {0}_TextBoxKeyup(txtBx, lstBx, hd, e)\r\n" +
"{\r\n" +
"    if(e.keyCode == 38 && lstBx.selectedIndex > 0)\r\n" +
"    {\r\n" +
"        lstBx.selectedIndex--;\r\n" +
"        {0}_ListBoxDisplaySelectedTextNoHide(lstBx, txtBx,hd);        \r\n" +
"        return;\r\n" +
"    }\r\n" +
"    else if (e.keyCode == 40 && lstBx.selectedIndex < lstBx.options.length-1)\r\n" +
"    {\r\n" +
"        lstBx.selectedIndex++;\r\n" +
"        {0}_ListBoxDisplaySelectedTextNoHide(lstBx, txtBx, hd);\r\n" +
"        return;\r\n" +
"    }\r\n" +
"    else if (e.keyCode == 27)\r\n" +
"    {\r\n" +
"        {0}_ListBoxHide(lstBx.offsetParent);\r\n" +
"        return false;\r\n" +
"    }\r\n" +
"    else if (e.keyCode == 9) return false;\r\n" +
"    \r\n" +
"    if(_enableAutoComplete)\r\n" +
"    {\r\n" +
"        var part = txtBx.value.toLowerCase();\r\n" +
"        var exp = new RegExp(part);\r\n" +
"        for (i=0; i<lstBx.options.length; i++)\r\n" +
"        {\r\n" +
"            var text = lstBx.options[i].text.toLowerCase();\r\n" +
"            if(text == '')\r\n" +
"                break;\r\n" +
"                \r\n" +
"            var match = exp.exec(text);\r\n" +
"            if(match != null && match.index == 0)\r\n" +
"            {\r\n" +
"                lstBx.selectedIndex = i;            \r\n" +
"                return;\r\n" +
"            }\r\n" +
"        }\r\n" +
"        lstBx.selectedIndex  = -1;\r\n" +
"    }\r\n" +
"}";
			// The script is written with "{0}" markers instead of String.Format because its
			// JavaScript braces would break a format string. Every function name gets this
			// control's ClientID as a prefix, so several drop-downs on one page each get their own
			// functions, and the script registered at OnLoad is keyed by ClientID.
			return js.Replace("{0}", this.ClientID);
		}

		/// <summary>
		/// Client calls that set or clear the active text box. _jsActive takes the text box's
		/// client ID as {0}.
		/// </summary>
		private string _jsNormal2 = "SetActiveComboBoxTextBox(null);";
		private string _jsActive = "javascript:SetActiveComboBoxTextBox({0});";
		public string ClientScript = "true";

	}
}
