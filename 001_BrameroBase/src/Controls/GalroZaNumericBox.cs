/*
 * Numeric input box built on TextBox. Its settings live in view state, and OnLoad turns them into
 * child validators, AJAX callout and autocomplete extenders and a watermark, storing each in a
 * field. Render then reads those same fields to decide whether to wrap the input in a one-row
 * table and write the children beside it, so properties must be set before OnLoad runs. Values
 * enter through GalroZaValue, formatted with GalroZaFormat, and leave parsed to double by
 * GetValue. The server-side callback validator raises BindParams so a subscriber can fill
 * GalroZaBindedParams, then runs GalroZaCallbackQuery as a scalar SQL query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Web.Services;
using AjaxControlToolkit;
using AjaxControlToolkit.Design;
using Bramero.Base.Configuration;
using Bramero.Base.Controls.Support;
using Bramero.Tools.DataAccess;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// Kontrolka zawierająca bindowanie DataRow
    /// </summary>
	[DefaultProperty("Text"),
	ToolboxData("<{0}:GalroZaNumericBox runat=server Text=text />"),
	ValidationProperty("Text"),
	ToolboxBitmap(typeof(GalroZaNumericBox), "Resource.GalroZaNumericBox.bmp")
	]

	public class GalroZaNumericBox : TextBox, IARxControl, IARxKOBindableControl
	{
		#region Member
		private bool IsPrerender;
		/// <summary>
		/// The validator and extender fields stay null unless OnLoad creates them, and Render tests
		/// them for null to decide what markup to write, so they also act as per-request flags.
		/// </summary>
		private RequiredFieldValidator rf;
		private RegularExpressionValidator rv;
		private CustomValidator cv;
		private ValidatorCalloutExtender crf;
		private ValidatorCalloutExtender crv;
		private ValidatorCalloutExtender ccv;
		private AutoCompleteExtender ac;
		private TextBoxWatermarkExtender we;
        /// <summary>
        /// Shared by the extender ID set in OnLoad and by the client script in Render, which finds
        /// the extender with $find using the client ID plus this suffix, so both must use the same
        /// value.
        /// </summary>
        private readonly string AutoCompleteSuffix = "_ac";

		#endregion
		#region Event	

		/// <summary>
		/// Eventhandler występujący przy bindowaniu parametrów
		/// </summary>
		public event EventHandler BindParams;

		#endregion
		#region HIDDEN PROPERTYS FOR DESIGN

		/// <summary>
        /// Format wartości "0.00##"
		/// </summary>
        public string GalroZaFormat
		{
			get
			{
                // Defaults to "0" when unset, so GalroZaValue writes whole numbers (3.6 becomes
                // "4") unless a format such as "0.00##" is given.
                var o = (string)ViewState["Format"];
				if (o != null)
					return (string)o;
				return "0";
			}
			set
			{
				ViewState["Format"] = value;
			}
		}

        /// <summary>
        /// Zwaraca obiekt jako wartość Double
        /// </summary>
        /// <param name="value">Obiekt wejściowy</param>
        /// <returns>Arg Double</returns>
        public double GetValue(object value)
        {
            // Null becomes an empty string, and any text that double.TryParse rejects under the
            // current culture leaves num at 0, so "abc" and "" both return 0 rather than throwing.
            var st = (value == null ? string.Empty : value).ToString();
            var num = 0d;
            double.TryParse(st, out num);
            return num;
        }

		#endregion
        #region overrides

        /// <summary>
        /// Builds the inline CSS for the input from the case, alignment and background settings;
        /// Render writes the result as the input's style attribute.
        /// </summary>
        private string getStyle()
        {
            var sb = new StringBuilder();

            if (GalroZaFontCase != GalroZaControlTextCase.None)
            {
                // Any case value other than None, Upper or Lower falls through to capitalize.
                if (GalroZaFontCase == GalroZaControlTextCase.Upper)
                    sb.Append("text-transform: uppercase;");
                else if (GalroZaFontCase == GalroZaControlTextCase.Lower)
                    sb.Append("text-transform: lowercase;");
                else
                    sb.Append("text-transform: capitalize;");
            }

            // Alignment defaults to Right, so an unset control gets "text-align: right;", and a
            // value outside the three checked adds nothing.
            if (GalroZaAlign == GalroZaControlTextAlign.Center)
                sb.Append("text-align: center;");
            if (GalroZaAlign == GalroZaControlTextAlign.Right)
                sb.Append("text-align: right;");
            if (GalroZaAlign == GalroZaControlTextAlign.Left)
                sb.Append("text-align: left;");

            // Read-only takes precedence over required, so a box that is both gets the read-only
            // color. Example with defaults, Require true and GalroZaStyle "width:50px":
            // "text-align: right;background-color: <require color>;width:50px".
            if (GalroZaReadOnly)
                sb.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append(";");
            else if (GalroZaRequire)
                sb.Append("background-color: ").Append(ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append(";");

            // Appended last, so declarations in GalroZaStyle come after the computed ones and win in
            // the browser.
            sb.Append(GalroZaStyle);

            return sb.ToString();
        }

		/// <summary>
		/// Creates this request's child controls from the properties; the fields set here are what
		/// Render later tests.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
            // Set on every render, and always ahead of the GalroZaType attribute added in Render.
            Attributes["type"] = "numeric";
            IsPrerender = true;

            // Read-only boxes get no validators, extenders or data-bind attributes, which also
            // means Render never opens the wrapping table for them.
            if (!GalroZaReadOnly)
			{
				//Wymagalność
				if (GalroZaRequire || GalroZaValidateReq != "" || GalroZaCallbackQuery != "")
				{
					//Wymagalność
					if (GalroZaRequire)
					{
						// Validator and callout IDs are this control's ID plus a fixed suffix, so
						// each callout can target its validator by ID. The caption and zone IDs
						// are copied onto the validator as attributes named after
						// eGalroZaValidationAttributes members.
						rf = new RequiredFieldValidator();
						rf.ErrorMessage = GalroZaRequireMsg;
						rf.ControlToValidate = this.ID;
						rf.ValidationGroup = GalroZaValidateGroup;
						rf.ID = ID + "_rf";
						rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
						rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);
						this.Controls.Add(rf);

						// In AJAX mode the validator itself displays nothing and a callout
						// extender pointed at it shows the message. The other modes let the
						// validator show its own text, with Bramero and BrameroAJAX treated as
						// Dynamic. A mode not listed leaves Display at its default.
						switch (Configure.ValidatorType)
						{
							case Configure.eValidatortype.AJAX:
								{
									//warstwa zwykłego walidatora przechwytującego tylko event 
									rf.Display = ValidatorDisplay.None;
									//warstwa ajaxa - wyswietlająca powiadomienie

									crf = new ValidatorCalloutExtender();
									crf.TargetControlID = rf.ID;
									crf.ID = ID + "_crf";
									crf.EnableViewState = false;
									this.Controls.Add(crf);
								}
								break;
							case Configure.eValidatortype.Dynamic: rf.Display = ValidatorDisplay.Dynamic; break;
							case Configure.eValidatortype.Static: rf.Display = ValidatorDisplay.Static; break;
							case Configure.eValidatortype.Bramero: rf.Display = ValidatorDisplay.Dynamic; break;
							case Configure.eValidatortype.BrameroAJAX: rf.Display = ValidatorDisplay.Dynamic; break;
						}// switch 
					}// if

					//Walidator
					if (GalroZaValidateReq != "")
					{
						// GalroZaValidateReq defaults to ".*[0-9].*", which is not empty, so
						// unless it is set to "" every editable box gets this validator. With that
						// expression "12" and "a1" pass and "abc" fails, since the whole text must
						// match and needs only one digit. As with ASP.NET validators other than
						// RequiredFieldValidator, empty text is not checked here.
						rv = new RegularExpressionValidator();
						rv.ErrorMessage = GalroZaValidateMsg;
						rv.ControlToValidate = this.ID;
						rv.ValidationExpression = GalroZaValidateReq;
						rv.ValidationGroup = GalroZaValidateGroup;
						rv.ID = ID + "_rv";
						rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
						rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);

						switch (Configure.ValidatorType)
						{
							case Configure.eValidatortype.AJAX:
								{
									//warstwa zwykłego walidatora przechwytującego tylko event 
									rv.Display = ValidatorDisplay.None;
									//warstwa ajaxa - wyswietlająca powiadomienie

									crv = new ValidatorCalloutExtender();
									crv.TargetControlID = rv.ID;
									crv.ID = ID + "_crv";
									crv.EnableViewState = false;
									this.Controls.Add(crv);
								}
								break;
							case Configure.eValidatortype.Dynamic: rv.Display = ValidatorDisplay.Dynamic; break;
							case Configure.eValidatortype.Static: rv.Display = ValidatorDisplay.Static; break;
							case Configure.eValidatortype.Bramero: rv.Display = ValidatorDisplay.Dynamic; break;
							case Configure.eValidatortype.BrameroAJAX: rv.Display = ValidatorDisplay.Dynamic; break;
						}// switch

						this.Controls.Add(rv);
					}
					//Callback Query
					if (GalroZaCallbackQuery != "")
					{
						// Validation runs only on the server through cv_ServerValidate; no client
						// validation function is set.
						cv = new CustomValidator();
						cv.ID = this.ID + "_cv";
						cv.ControlToValidate = this.ID;
						cv.ErrorMessage = GalroZaCallbackMessage;
						cv.ValidationGroup = GalroZaValidateGroup;
						cv.ServerValidate += new ServerValidateEventHandler(cv_ServerValidate);


						switch (Configure.ValidatorType)
						{
							case Configure.eValidatortype.AJAX:
								{
									//warstwa zwykłego walidatora przechwytującego tylko event 
									cv.Display = ValidatorDisplay.None;

									//warstwa ajaxa - wyswietlająca powiadomienie
									ccv = new ValidatorCalloutExtender();
									ccv.ID = ID + "_ccv";
									// Targets the ID given to cv above, rebuilt here from this
									// control's ID rather than read from cv.
									ccv.TargetControlID = ID + "_cv";
									ccv.EnableViewState = false;
									this.Controls.Add(ccv);
								}
								break;
							case Configure.eValidatortype.Dynamic: cv.Display = ValidatorDisplay.Dynamic; break;
							case Configure.eValidatortype.Static: cv.Display = ValidatorDisplay.Static; break;
							case Configure.eValidatortype.Bramero: cv.Display = ValidatorDisplay.Dynamic; break;
							case Configure.eValidatortype.BrameroAJAX: cv.Display = ValidatorDisplay.Dynamic; break;
						}// switch

						this.Controls.Add(cv);
					}
				}//if walidatorow

				//Autocomplete
				if (GalroZaACEnable)
				{
					// TABLE_V2 uses GalroZaAutoComplete with the client ID and no server ID, so ac
					// stays null. Any other path uses the toolkit extender with the fixed
					// "AutoComplete.asmx" service, whatever GalroZaACServicePath holds.
					if (GalroZaACServicePath == "TABLE_V2")
					{
						var autoComplete = new GalroZaAutoComplete();
						autoComplete.TargetControlID = ClientID;
						autoComplete.ServicePath = "AutoComplete.asmx";
						autoComplete.ServiceMethod = GalroZaACServiceMethod;
						autoComplete.CompletionSetCount = GalroZaACCompletionSetCount;
						autoComplete.ContextKey = GalroZaACContextKey;
						autoComplete.MinimumPrefixLength = GalroZaACMinPrefixLength;
						autoComplete.TriggerSearchOnFocus = true;
						autoComplete.FirstRowSelected = true;
						this.Controls.Add(autoComplete);
					}
					else
					{
						// The toolkit extender uses a 1000 ms completion interval, does not cache
						// results and sends GalroZaACContextKey with each request. With no
						// delimiter characters, the whole text is one prefix. MinimumPrefixLength
						// defaults to 2 and CompletionSetCount to 20.
						ac = new AutoCompleteExtender();
						ac.ID = ID + AutoCompleteSuffix;
						ac.TargetControlID = ID;
						ac.ServicePath = "AutoComplete.asmx";
						ac.ServiceMethod = GalroZaACServiceMethod;
						ac.FirstRowSelected = true;
						ac.UseContextKey = true;
						ac.MinimumPrefixLength = GalroZaACMinPrefixLength;
						ac.CompletionInterval = 1000;
						ac.ContextKey = GalroZaACContextKey;
						ac.EnableCaching = false;
						ac.CompletionSetCount = GalroZaACCompletionSetCount;
						ac.CompletionListCssClass = "autocomplete_completionListElement";
						ac.CompletionListItemCssClass = "autocomplete_listItem";
						ac.CompletionListHighlightedItemCssClass = "autocomplete_highlightedListItem";
						ac.DelimiterCharacters = "";
					// The "TABLE" value keeps the toolkit extender but hooks the client functions
					// OnClientPopulatedTable and OnClientItemSelectedTable, which must exist on
					// the page.
					if (GalroZaACServicePath == "TABLE")
					{
						ac.OnClientPopulated = "OnClientPopulatedTable";
						ac.OnClientItemSelected = "OnClientItemSelectedTable";
					}
					this.Controls.Add(ac);
                    }
				}

				// The watermark is attached only when hint text is set, and the "txtw" class
				// styles the hint.
				if (GalroZaWaterText != "")
				{
					we = new TextBoxWatermarkExtender();
					we.ID = ID + "_we";
					we.TargetControlID = ID;
					we.WatermarkText = GalroZaWaterText;
					we.WatermarkCssClass = "txtw";
					this.Controls.Add(we);
				}//if watermark

				// True binds the value so that it reads null whenever the grid observable is
				// false. False instead enables the box only while that observable is true, and
				// switches the background between the read-only color and either the require color
				// or white.
				if (GalroZaGridMultiselectActive != null)
				{
					if ((bool)GalroZaGridMultiselectActive)
						this.Attributes.Add("data-bind", "value: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? null : $element.value");
					else
						this.Attributes.Add("data-bind", "enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + ", style: { backgroundColor: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + @"() == false ? '" + ColorTranslator.ToHtml(GalroZaBGColorReadonly) + @"' : '" + (GalroZaRequire ? ColorTranslator.ToHtml(GalroZaBGColorRequire) : "white") + @"' }");
				}//if multiselect

			}//if readonly

			// Called last, so the child controls added above already exist when the base load
			// runs.
			base.OnLoad(e);
		}

        /// <summary>
        /// WYkonanie zapytania callback 
		/// </summary>
		private void cv_ServerValidate(object source, ServerValidateEventArgs args)
		{
			// Raised first so subscribers can fill GalroZaBindedParams before the query runs. With no
			// subscriber the query runs with whatever parameters were set earlier, possibly null.
			this.onBindParams();
			// Any failure marks the value invalid: a null scalar, a DBNull that converts to an
			// empty string, a non-integer result or a database error. Example: a COUNT query
			// returning 3 passes, and one returning 0 fails.
			try
			{
				if (int.Parse(SqlHelper.ExecuteScalar(Configure.ConnectionStringMSSQL, CommandType.Text, GalroZaCallbackQuery, GalroZaBindedParams).ToString()) > 0)
					args.IsValid = true;
				else
					args.IsValid = false;
			}
			catch (Exception)
			{
				args.IsValid = false;
			}
		}

		/// <summary>
		/// Writes, in one pass, an optional table opening, the input itself, then the child
		/// validators and extenders and the closing tags.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			if (GalroZaVisible)
			{
				if (!GalroZaReadOnly)
				{
					// The wrapping table is opened only when a child control was created in
					// OnLoad. The closing block after base.Render checks the same fields, so
					// the opening and closing tags stay balanced. The TABLE_V2 autocomplete sets
					// none of these fields, so on its own it does not trigger the table.
					if (ac != null || rv != null || rf != null || cv != null || we != null)
					{
						// Cell padding and spacing are queued for the table tag, the next begin
						// tag written.
						writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
						writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
						writer.RenderBeginTag(HtmlTextWriterTag.Table);
						writer.RenderBeginTag(HtmlTextWriterTag.Tr);
						writer.RenderBeginTag(HtmlTextWriterTag.Td);
					}
				}
			}

            // HtmlTextWriter attaches queued attributes to the next begin tag. Style, class and
            // type are therefore added only after the table cells are open and just before
            // base.Render writes the input element.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());
			// Example: with JQUERY_TIP on, ToolTip "Price" and GalroZaClassName "wide", the class
			// is "txt tips wide"; with JQUERY_TIP off it is "txt wide".
			if (Configure.JQUERY_TIP)
				writer.AddAttribute(HtmlTextWriterAttribute.Class,
					"txt" +
					(ToolTip != "" ? " tips" : "") +
					(GalroZaClassName != "" ? " " + GalroZaClassName : ""));
			else
				writer.AddAttribute(HtmlTextWriterAttribute.Class,
					"txt" +
					(GalroZaClassName != "" ? " " + GalroZaClassName : ""));

			if (!String.IsNullOrEmpty(GalroZaType))
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Type, GalroZaType);
			}

			base.Render(writer);

			if (GalroZaVisible)
			{
				if (!GalroZaReadOnly)
				{
					if (ac != null || rv != null || rf != null || cv != null || we != null)
					{
						// In the Bramero modes the validators stay in the same cell as the input.
						// In the other modes the current cell is closed and a second cell is
						// opened for them.
						if (Configure.ValidatorType != Configure.eValidatortype.Bramero &&
							Configure.ValidatorType != Configure.eValidatortype.BrameroAJAX)
						{
							writer.RenderEndTag();
							writer.RenderBeginTag(HtmlTextWriterTag.Td);
						}
						// Outer container for the validators and extenders; this style attribute
						// is consumed by the div tag that follows.
						writer.AddAttribute(HtmlTextWriterAttribute.Style, "display: hidden;");
						writer.RenderBeginTag(HtmlTextWriterTag.Div);

						if (Configure.ValidatorType == Configure.eValidatortype.Bramero)
							writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorTop");
						if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
						{
							// Moves the validator box past the input: a Width of 120px gives
							// "margin-left:123px;", and an unset Width counts as 0, giving 3px.
							writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin-left:" + (Width.Value + 3).ToString() + "px;");
							writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorLeft");
						}
						// The Bramero modes get an inner div carrying the class and, for
						// BrameroAJAX, the margin. The matching close comes after the children.
						if (Configure.ValidatorType == Configure.eValidatortype.Bramero ||
							Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
							writer.RenderBeginTag(HtmlTextWriterTag.Div);

						if (rf != null)
						{
							if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
							{
								// In BrameroAJAX mode each message is shown as its own padded
								// block.
								rf.Attributes.Add("Style", "display: block; padding:4px;");
							}
							rf.RenderControl(writer);
							if (crf != null)
								crf.RenderControl(writer);
						}
						if (rv != null)
						{
							if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
							{
								rv.Attributes.Add("Style", "display: block; padding:4px;");
							}
							rv.RenderControl(writer);
							if (crv != null)
								crv.RenderControl(writer);
						}
						if (cv != null)
						{
							if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
							{
								cv.Attributes.Add("Style", "display: block; padding:4px;");
							}
							cv.RenderControl(writer);
							if (ccv != null)
								ccv.RenderControl(writer);
						}

						if (ac != null)
							ac.RenderControl(writer);

						if (we != null)
							we.RenderControl(writer);

						if (Configure.ValidatorType == Configure.eValidatortype.Bramero ||
							Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
							writer.RenderEndTag();

						// Closes the outer div, the current cell, the row and the table, in that
						// order. In non-Bramero modes the first cell was already closed above, so
						// the cell closed here is the second one.
						writer.RenderEndTag();

						writer.RenderEndTag();
						writer.RenderEndTag();
						writer.RenderEndTag();

						// The focus script is written only for the toolkit extender, since it
						// looks that extender up by its client ID plus AutoCompleteSuffix.
						if (GalroZaACEnable && GalroZaACServicePath != "TABLE_V2")
						{
							writer.RenderBeginTag(HtmlTextWriterTag.Script);
							// Removing the endRequest handler before adding it keeps partial
							// postbacks from registering it twice. The handler, also run once
							// right away, adds a focus listener. That listener clears the
							// extender's current prefix and passes it a synthetic keydown, so the
							// completion list is requested on focus.
							writer.Write(@"
						Sys.WebForms.PageRequestManager.getInstance().remove_endRequest(" + this.ClientID + @"_AutoCompliteInitOnFocus);
                        Sys.WebForms.PageRequestManager.getInstance().add_endRequest(" + this.ClientID + @"_AutoCompliteInitOnFocus);

                        function " + this.ClientID + @"_AutoCompliteInitOnFocus() {
                            if (document.getElementById('" + this.ClientID + @"')) {
                                addEvent(document.getElementById('" + this.ClientID + @"'), 'focus', function() {
                                    var extender = $find('" + this.ClientID + AutoCompleteSuffix + @"');
                                    if (extender) {
                                        var ev = { keyCode: 65, preventDefault: function () { }, stopPropagation: function () { } };
                                        extender._currentPrefix = null;
                                        extender._onKeyDown.call(extender, ev);
                                    }
                                });
                            }
                        }

                        " + this.ClientID + @"_AutoCompliteInitOnFocus();
                    ");
							writer.RenderEndTag();
						}
					}
				}
			}
		}
		#endregion
		#region SERVER PROPERTYS

		/// <summary>
		/// Typ kontrolki TEXT / PASSWORD
		/// </summary>
		public string GalroZaType
		{
			get
			{
				// Empty by default, and then Render queues no type attribute of its own.
				var o = (string)ViewState["GalroZaType"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				ViewState["GalroZaType"] = value;
			}
		}

		/// <summary>
		/// Handler do bindowania wartosci
		/// </summary>
		public System.Object GalroZaValue
		{
			get
			{
				// Empty text gives null. Any other text goes through GetValue, so text that does
				// not parse gives 0, not null.
				if (this.Text != "")
					return GetValue(this.Text);
				else return null;
			}
			set
			{
				// Null and DBNull clear the box. Anything else is parsed and formatted: with
				// GalroZaFormat "0.00##", 3.14159 becomes "3.1416" and 2 becomes "2.00".
				Text = (value == null || value == DBNull.Value ? "" : string.Format("{0:" + GalroZaFormat + "}", GetValue(value)));
			}
		}

		/// <summary>
		/// Dodatkowy styl do kontrolki
		/// </summary>
		public string GalroZaStyle
		{
			get
			{
				var o = (string)ViewState["GalroZaStyle"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				ViewState["GalroZaStyle"] = value;
			}
		}

		/// <summary>
		/// Wyrównanie tekstu boxa
		/// </summary>
		public GalroZaControlTextAlign GalroZaAlign
		{
			get
			{
				object o = ViewState["Align"];
				if (o != null)
					return (GalroZaControlTextAlign)o;
				return GalroZaControlTextAlign.Right;
			}
			set
			{
				ViewState["Align"] = value;
			}
		}

		/// <summary>
		/// Odpytawanie servera o czy daną wartość już w przestrzeni z wykorzystaniem query
		/// </summary>
		public string GalroZaCallbackQuery
		{
			get
			{
				// An empty query, the default, means OnLoad creates no custom validator.
				var o = (string)ViewState["CallbackQuery"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				ViewState["CallbackQuery"] = value;
			}
		}

		/// <summary>
		/// Wyświetla komunikat callbacku
		/// </summary>
		public string GalroZaCallbackMessage
		{
			get
			{
				var o = (string)ViewState["CallbackMessage"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				ViewState["CallbackMessage"] = value;
			}
		}

		/// <summary>
		/// Kolor tła przy wymagalności
		/// </summary>
		public System.Drawing.Color GalroZaBGColorRequire
		{
			get
			{
				// Defaults to Color.Empty, which getStyle and the grid binding pass to
				// ColorTranslator.ToHtml unless a color is set.
				object o = ViewState["BGColorRequire"];
				if (o != null)
					return (System.Drawing.Color)o;
				return System.Drawing.Color.Empty;
			}
			set
			{
				ViewState["BGColorRequire"] = value;
			}
		}

		/// <summary>
		/// Kolor ReadOnly
		/// </summary>
		public System.Drawing.Color GalroZaBGColorReadonly
		{
			get
			{
				object o = ViewState["BGColorReadonly"];
				if (o != null)
					return (System.Drawing.Color)o;
				return System.Drawing.Color.Empty;
			}
			set
			{
				ViewState["BGColorReadonly"] = value;
			}
		}

		/// <summary>
		/// Flaga tylko do odczytu
		/// </summary>
		public bool GalroZaReadOnly
		{
			get
			{
				// Read in both OnLoad and Render; set it before OnLoad, since validators and
				// extenders are created only there.
				object o = ViewState["ReadOnly"];
				if (o != null)
					return (bool)o;
				return false;
			}
			set
			{
				ViewState["ReadOnly"] = value;
			}
		}

		/// <summary>
		/// Ustawienie na wymagalność
		/// </summary>
		public bool GalroZaRequire
		{
			get
			{
				// Drives both the RequiredFieldValidator and the require background color in
				// getStyle and the grid binding.
				object o = ViewState["Require"];
				if (o != null)
					return (bool)o;
				return false;
			}
			set
			{
				ViewState["Require"] = value;
			}
		}

		/// <summary>
		/// Maksymalna długość tekstu
		/// </summary>
        public int GalroZaMaxLength
		{
			get
			{
				var o = ViewState["MaxLength"];
				if (o != null)
					return (int)o;
				return 0;
			}
			set
			{
				ViewState["MaxLength"] = value;
			}
		}

		/// <summary>
		/// Zmiana na duże i małe litery
		/// </summary>
		public GalroZaControlTextCase GalroZaFontCase
		{
			get
			{
				object o = ViewState["FontCase"];
				if (o != null)
					return (GalroZaControlTextCase)o;
				return GalroZaControlTextCase.None;
			}
			set
			{
				ViewState["FontCase"] = value;
			}
		}

		/// <summary>
		/// Wyrażenie walidacyjne dla wartości decimal
		/// </summary>
		public string GalroZaValidateReq
		{
			get
			{
				var o = (string)ViewState["ValidateReq"];
				if (o != null)
					return (string)o;
				return ".*[0-9].*";
			}
			set
			{
                ViewState["ValidateReq"] = value;
			}
		}

		/// <summary>
		/// Wiadomość przy walidacji
		/// </summary>
		public string GalroZaValidateMsg
		{
			get
			{
				var o = (string)ViewState["ValidateMsg"];
				if (o != null)
					return (string)o;
				return "Tylko liczba";
			}
			set
			{
				ViewState["ValidateMsg"] = value;
			}
		}

		/// <summary>
		/// Wiadomość ustalona w przypadku wymagalności
		/// </summary>
		public string GalroZaRequireMsg
		{
			get
			{
				var o = (string)ViewState["RequireMsg"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				ViewState["RequireMsg"] = value;
			}
		}

		#endregion
		#region Additional properties

		/// <summary>
		/// Same value as ToolTip, which Render checks to add the "tips" class when JQUERY_TIP is
		/// on.
		/// </summary>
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

        /// <summary>
        /// Szerokość kontrolki
        /// </summary>
        public Unit GalroZaWidth
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        /// <summary>
        /// Wysokość kontrolki
        /// </summary>
        public Unit GalroZaHeight
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

		public bool GalroZaVisible
		{
			get
			{
				return this.Visible;
			}
			set
			{
				this.Visible = value;
			}
		}

        /// <summary>
        /// Wykonanie eventhandlera BindParams
        /// </summary>
        public void onBindParams()
		{
			// Raises BindParams with this control as sender and does nothing when no handler is
			// attached; cv_ServerValidate calls it before running the query.
			if (BindParams != null)
				BindParams(this, new EventArgs());
		}

        /// <summary>
        /// Held in a plain field, not view state, so the parameters do not carry over to a postback
        /// and must be supplied on each request, for example from a BindParams handler.
        /// </summary>
        private SqlParameter[] pGalroZaBindedParams = null;
        /// <summary>
        /// Parametry przekazywane do query walidatora
        /// </summary>
		public SqlParameter[] GalroZaBindedParams
		{
            get { return pGalroZaBindedParams; }
            set { pGalroZaBindedParams = value; }
		}

		public string GalroZaWaterText
		{
			get
			{
				var o = (string)ViewState["GalroZaWaterText"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				ViewState["GalroZaWaterText"] = value;
			}
		}

		/// <summary>
		/// Id kontrolki z id captiona przypisanego do tej kontrolki
		/// </summary>
		public string GalroZaCaptionCtrlID
		{
			get
			{
				var o = (string)ViewState["CaptionCtrlID"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				ViewState["CaptionCtrlID"] = value;
			}
		}

		/// <summary>
		/// Id zony w której aktualnie znajduje się kontrolka
		/// </summary>
		public string GalroZaZoneID
		{
			get
			{
				var o = (string)ViewState["ZoneID"];
				// Returned lowercased while the stored value keeps its case, so "MainZone" reads
				// back as "mainzone".
				if (o != null)
					return ((string)o).ToLower();
				return "";
			}
			set
			{
				ViewState["ZoneID"] = value;
			}
		}

		public string GalroZaClassName
		{
			get
			{
				var o = (string)ViewState["GalroZaClassName"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				ViewState["GalroZaClassName"] = value;
			}
		}

		public bool GalroZaACEnable
		{
			get
			{
				object o = ViewState["ACEnable"];
				if (o != null)
					return (bool)o;
				return false;
			}
			set
			{
				ViewState["ACEnable"] = value;
			}
		}

		public string GalroZaACServicePath
		{
			get
			{
				// Two special values change the client behavior chosen in OnLoad: "TABLE_V2"
				// selects GalroZaAutoComplete, and "TABLE" adds the table client handlers.
				var o = (string)ViewState["ServicePath"];
				if (o != null)
					return (string)o;
				return "AutoComplete.asmx";
			}
			set
			{
				ViewState["ServicePath"] = value;
			}
		}

		public string GalroZaACServiceMethod
		{
			get
			{
				// Service method name passed to both autocomplete variants; defaults to
				// GetCompletionList.
				var o = (string)ViewState["ServiceMethod"];
				if (o != null)
					return (string)o;
				return "GetCompletionList";
			}
			set
			{
				ViewState["ServiceMethod"] = value;
			}
		}

		public int GalroZaACMinPrefixLength
		{
			get
			{
				object o = ViewState["MinPrefixLength"];
				if (o != null)
					return (int)o;
				return 2;
			}
			set
			{
				ViewState["MinPrefixLength"] = value;
			}
		}

		public string GalroZaACContextKey
		{
			get
			{
				var o = (string)ViewState["ContextKey"];
				if (o != null)
					return (string)o;
				return "";
			}
			set
			{
				ViewState["ContextKey"] = value;
			}
		}

		public int GalroZaACCompletionSetCount
		{
			get
			{
				object o = ViewState["CompletionSetCount"];
				if (o != null)
					return (int)o;
				return 20;
			}
			set
			{
				ViewState["CompletionSetCount"] = value;
			}
		}
		/// <summary>
		/// Ustawienie grupy walidacyjnej
		/// </summary>
		public string GalroZaValidateGroup
		{
			get
			{
				var o = (string)ViewState["ValidateGroup"];
				// Shared by all three validators, so they fire together when a control triggers
				// this group.
				if(o != null)
					return (string) o;
				return "";
			}
			set
			{
				ViewState["ValidateGroup"] = value;
			}
		}

		public bool? GalroZaGridMultiselectActive
		{
			// Stored as a nullable value, so leaving it unset keeps the null state that
			// OnLoad checks.
			get { return (bool?)ViewState["GridMultiselectActive"]; }
			set { ViewState["GridMultiselectActive"] = value; }
		}
        #endregion
	}
}
