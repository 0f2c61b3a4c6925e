/*
 * A text box that draws a popup image cell beside its input. When it is not read-only, it also
 * builds validators, callout extenders, an autocomplete and a watermark as child controls, and
 * writes them itself inside a wrapper table. Settings are kept in ViewState-backed properties and
 * are read at three points: OnInit copies GalroZaLocked into ReadOnly, OnLoad decides which
 * children to create, and Render turns them into markup. The child fields set in OnLoad are tested
 * for null in Render, so the wrapper table and validator markup depend on OnLoad having run first
 * in the same request. The server-side callback check raises BindParams so the page can supply SQL
 * parameters, then runs GalroZaCallbackQuery. Configure.ValidatorType picks both each validator's
 * display mode and the layout of the validator area.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Threading;
using System.Data;
using System.Data.SqlClient;
using Bramero.Tools.DataAccess;
using Bramero.Base.Controls.Support;
using AjaxControlToolkit;
using Bramero.Base.Configuration;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// ValidationProperty("Text") makes standard ASP.NET validators read the Text property when
    /// this control is their ControlToValidate. ToolboxData is the markup template that designers
    /// insert for the control.
    /// </summary>
    [
        ToolboxData("<{0}:GalroZaTextBoxPopup runat=server Text=text />"),
        ValidationProperty("Text"),
        DefaultProperty("Text"),
        ToolboxBitmap(typeof(GalroZaTextBoxPopup), "Resource.GalroZaTextBox.bmp"),

    ]
    public class GalroZaTextBoxPopup : TextBox, IARxControl, IARxKOBindableControl
    {

        #region Variablen

        /// <summary>
        /// Turns null into an empty string and anything else into its ToString() result, so 42
        /// becomes "42". GalroZaValue uses it both when reading and when writing Text.
        /// </summary>
        public string GetValue(Object value)
        {
            string pvalue = "";
            pvalue = (value == null) ? "" : value.ToString();
            return pvalue;
        }

        public string GalroZaOnClick
        {
            // The client script comes from ViewState key "OnClick" and is "" when unset. Render,
            // RenderImage and OnLoad copy it as is into an onclick attribute, and only when
            // GalroZaReadOnly is false.
            get
            {
                string s = (string)ViewState["OnClick"];
                if (s != null)
                    return s;
                else
                    return "";
            }
            set
            {
                ViewState["OnClick"] = value;
            }
        }

        /// <summary>
        /// Builds the inline style for the input. This covers the text transform for the font case
        /// and the alignment. The background is the read-only colour first, otherwise the required
        /// colour. GalroZaStyle is appended last so its rules win.
        /// </summary>
        private string getStyle()
        {
            StringBuilder sb = new StringBuilder();
            // Password adds no CSS. Instead it switches TextMode, and because getStyle is called
            // from Render, that switch happens at render time. Title and any other non-None value
            // fall through to capitalize.
            if (this.GalroZaFontCase != GalroZaControlTextCase.None)
            {
                if (this.GalroZaFontCase == GalroZaControlTextCase.Upper)
                { sb.Append("text-transform: uppercase;"); }
                else if (this.GalroZaFontCase == GalroZaControlTextCase.Lower)
                { sb.Append("text-transform: lowercase;"); }
                else if (this.GalroZaFontCase == GalroZaControlTextCase.Password)
                {
                    this.TextMode = TextBoxMode.Password;
                }
                else
                { sb.Append("text-transform: capitalize;"); }
            }
            // At most one of the three alignment checks can match. The getter defaults to Left, so
            // "text-align: left;" is still written when no alignment was set.
            if (this.GalroZaAlign == GalroZaControlTextAlign.Center)
            {
                sb.Append("text-align: center;");
            }
            if (this.GalroZaAlign == GalroZaControlTextAlign.Right)
            {
                sb.Append("text-align: right;");
            }
            if (this.GalroZaAlign == GalroZaControlTextAlign.Left)
            {
                sb.Append("text-align: left;");
            }
            // The read-only colour wins over the required colour, so a box that is both read-only
            // and required gets the read-only background.
            if (this.GalroZaReadOnly)
            {
                sb.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(this.GalroZaBGColorReadonly)).Append(";");
            }
            else if (this.GalroZaRequire)
            {
                sb.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(this.GalroZaBGColorRequire)).Append(";");
            }
            sb.Append(this.GalroZaStyle);

            return sb.ToString();
        }
        /// <summary>
        /// These child fields are null unless OnLoad created them in this request. They are not
        /// kept in ViewState, so OnLoad rebuilds them on every request.
        /// </summary>
        private ImageButton ib;
        private RequiredFieldValidator rf;
        private RegularExpressionValidator rv;
        private CustomValidator cv;
        /// <summary>
        /// The three callout extenders are created only when Configure.ValidatorType is AJAX. Each
        /// one is paired with the validator of the same letter suffix.
        /// </summary>
        private ValidatorCalloutExtender crf;
        private ValidatorCalloutExtender crv;
        private ValidatorCalloutExtender ccv;
        /// <summary>
        /// Stays null in the TABLE_V2 autocomplete variant, because that variant builds a
        /// GalroZaAutoComplete instead.
        /// </summary>
        private AutoCompleteExtender ac;
        private TextBoxWatermarkExtender we;
        public string ClientScript = "true";
        /// <summary>
        /// The same suffix names the extender's ID in OnLoad and is used by the focus script in
        /// Render to $find the extender.
        /// </summary>
        readonly string AutoCompleteSuffix = "_ac";
        #endregion

        #region Init

        /// <summary>
        /// Children are added here on every request, before base.OnLoad. The image button's ID is
        /// built from ClientID, so a ClientID of "ctl00_txtCode" gives "ctl00_txtCode_ib".
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {

            ib = new ImageButton();
            ib.ID = this.ClientID + "_ib";
            // Resolves the URL of the embedded popup.png web resource from this control's
            // assembly. Render and RenderImage resolve it again in the same way.
            ib.ImageUrl = this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.popup.png");
            if (!GalroZaReadOnly)
            {
                ib.Attributes.Add("style", "cursor:pointer;");
            }
            if (!GalroZaReadOnly)
            {
                ib.Attributes.Add("onclick", GalroZaOnClick);
            }
            // Keeps a click on the image button from triggering page validation.
            ib.CausesValidation = false;
            // Whenever ib's output is requested, its markup comes from RenderImage. Render itself
            // writes a separate img tag and copies only ib's data-bind attribute onto it.
            ib.SetRenderMethodDelegate(RenderImage);
            Controls.Add(ib);

            #region Validation Control
            // A read-only box gets no validators, autocomplete, watermark or grid binding. As a
            // result, Render also skips the outer table and the validator area for it.
            if (!GalroZaReadOnly)
            {
                // The single | operators evaluate all three tests. The block is entered when the
                // box is required, has a regex, or has a callback query, and each inner if
                // re-checks its own condition.
                if (this.GalroZaRequire | !(this.GalroZaValidateReq == "") | (!(this.GalroZaCallbackQuery == "")))
                {
                    #region RequiredFieldValidator
                    if (this.GalroZaRequire == true)
                    {
                        rf = new RequiredFieldValidator();

                        rf.ErrorMessage = this.GalroZaRequireMsg;

                        rf.ControlToValidate = this.ID;
                        rf.ValidationGroup = this.GalroZaValidateGroup;
                        // Validator IDs are this.ID plus a suffix, so "txtCode" gives
                        // "txtCode_rf". The callout extender refers to the validator through that
                        // ID.
                        rf.ID = this.ID + "_rf";
                        // The caption control ID and zone ID ride along as attributes on the
                        // validator, keyed by the eGalroZaValidationAttributes names.
                        rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), this.GalroZaCaptionCtrlID);
                        rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), this.GalroZaZoneID);
                        this.Controls.Add(rf);
                        // AJAX hides the validator's own text (Display None) and shows the message
                        // in a callout extender instead. Bramero, BrameroAJAX and Dynamic use
                        // Dynamic, and Static uses Static. Any value not listed leaves the
                        // validator's default Display. The regex and custom validators below use
                        // the same mapping.
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.AJAX:
                                {
                                    rf.Display = ValidatorDisplay.None;
                                    crf = new ValidatorCalloutExtender();
                                    crf.TargetControlID = rf.ID;
                                    crf.ID = this.ID + "_crf";
                                    // The callout keeps no view state; it is recreated with the
                                    // same settings on every load.
                                    crf.EnableViewState = false;
                                    this.Controls.Add(crf);
                                    break;
                                }
                            case Configure.eValidatortype.Bramero:
                                {
                                    rf.Display = ValidatorDisplay.Dynamic;
                                    break;
                                }
                            case Configure.eValidatortype.BrameroAJAX:
                                {
                                    rf.Display = ValidatorDisplay.Dynamic;
                                    break;
                                }
                            case Configure.eValidatortype.Dynamic:
                                {
                                    rf.Display = ValidatorDisplay.Dynamic;
                                    break;
                                }
                            case Configure.eValidatortype.Static:
                                {
                                    rf.Display = ValidatorDisplay.Static;
                                    break;
                                }
                        }

                    };
                    #endregion

                    #region RegularExpressionValidator
                    // The pattern is used only when it is non-empty. It is the same expression
                    // that the validator checks, both in the browser and on the server.
                    if (!(this.GalroZaValidateReq == ""))
                    {
                        rv = new RegularExpressionValidator();

                        rv.ErrorMessage = this.GalroZaValidateMsg;
                        rv.ControlToValidate = this.ID;
                        rv.ValidationGroup = this.GalroZaValidateGroup;
                        // RegularExpressionValidator treats empty text as valid, so an empty box
                        // passes this check. The required-field validator is the one that catches
                        // empty input.
                        rv.ValidationExpression = this.GalroZaValidateReq;
                        rv.ID = this.ID + "_rv";
                        rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), this.GalroZaCaptionCtrlID);
                        rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), this.GalroZaZoneID);
                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.AJAX:
                                {
                                    rv.Display = ValidatorDisplay.None;
                                    crv = new ValidatorCalloutExtender();
                                    crv.TargetControlID = rv.ID;
                                    crv.ID = this.ID + "_crv";
                                    crv.EnableViewState = false;
                                    this.Controls.Add(crv);
                                    break;
                                }
                            case Configure.eValidatortype.Bramero:
                                {
                                    rv.Display = ValidatorDisplay.Dynamic;
                                    break;
                                }
                            case Configure.eValidatortype.BrameroAJAX:
                                {
                                    rv.Display = ValidatorDisplay.Dynamic;
                                    break;
                                }
                            case Configure.eValidatortype.Dynamic:
                                {
                                    rv.Display = ValidatorDisplay.Dynamic;
                                    break;
                                }
                            case Configure.eValidatortype.Static:
                                {
                                    rv.Display = ValidatorDisplay.Static;
                                    break;
                                }
                        }
                        this.Controls.Add(rv);
                    };
                    #endregion

                    #region CustomValidator
                    // This validator has no client function, so it runs only on the server,
                    // through cv_ServerValidate. Because ValidateEmptyText keeps its default of
                    // false, an empty box counts as valid without running the query. Unlike rf and
                    // rv, it carries no caption or zone attributes.
                    if (!(this.GalroZaCallbackQuery == ""))
                    {
                        cv = new CustomValidator();
                        cv.ID = this.ID + "_cv";
                        cv.ControlToValidate = this.ID;
                        cv.ValidationGroup = this.GalroZaValidateGroup;
                        cv.ErrorMessage = this.GalroZaCallbackMessage;

                        // The handler is attached again on each load, because the validator object
                        // is rebuilt on each request.
                        cv.ServerValidate += new ServerValidateEventHandler(cv_ServerValidate);

                        switch (Configure.ValidatorType)
                        {
                            case Configure.eValidatortype.AJAX:
                                {
                                    cv.Display = ValidatorDisplay.None;
                                    ccv = new ValidatorCalloutExtender();
                                    ccv.ID = this.ID + "_ccv";
                                    ccv.TargetControlID = cv.ID;
                                    ccv.EnableViewState = false;
                                    this.Controls.Add(ccv);
                                    break;
                                }
                            case Configure.eValidatortype.Bramero:
                                {
                                    cv.Display = ValidatorDisplay.Dynamic;
                                    break;
                                }
                            case Configure.eValidatortype.BrameroAJAX:
                                {
                                    cv.Display = ValidatorDisplay.Dynamic;
                                    break;
                                }
                            case Configure.eValidatortype.Dynamic:
                                {
                                    cv.Display = ValidatorDisplay.Dynamic;
                                    break;
                                }
                            case Configure.eValidatortype.Static:
                                {
                                    cv.Display = ValidatorDisplay.Static;
                                    break;
                                }
                        }
                        this.Controls.Add(cv);
                    }
                    #endregion
                }
                #endregion

                #region Autocomplete Control
                // GalroZaACServicePath selects between the two autocomplete variants. Its default,
                // "AutoComplete.asmx", matches neither "TABLE" nor "TABLE_V2", so the default is
                // the plain toolkit extender with no table handlers.
                if (GalroZaACEnable)
                {
                    // "TABLE_V2" uses GalroZaAutoComplete, targets ClientID and leaves ac null. Every
                    // other value uses the toolkit extender, targets ID and is stored in ac. Only
                    // ac counts toward the wrapper-table test in Render and is rendered by hand
                    // there.
                    if (GalroZaACServicePath == "TABLE_V2")
                    {
                        // This autocomplete is added without an ID. The null checks in Render
                        // never see it, and Render does not write it by hand.
                        GalroZaAutoComplete a = new GalroZaAutoComplete();

                        a.TargetControlID = this.ClientID;
                        // ServicePath is always "AutoComplete.asmx". GalroZaACServicePath only picks
                        // the variant and the client handlers; it never sets the actual path.
                        a.ServicePath = "AutoComplete.asmx";
                        a.ServiceMethod = this.GalroZaACServiceMethod;
                        a.CompletionSetCount = this.GalroZaACCompletionSetCount;
                        a.ContextKey = this.GalroZaACContextKey;
                        a.MinimumPrefixLength = this.GalroZaACMinPrefixLength;
                        a.TriggerSearchOnFocus = true;
                        a.FirstRowSelected = true;
                        this.Controls.Add(a);
                    }
                    else
                    {
                        ac = new AutoCompleteExtender();
                        // With ID "txtCode" the extender ID becomes "txtCode_ac".
                        ac.ID = this.ID + AutoCompleteSuffix;
                        ac.TargetControlID = this.ID;
                        ac.ServicePath = "AutoComplete.asmx";
                        ac.ServiceMethod = this.GalroZaACServiceMethod;
                        ac.FirstRowSelected = true;
                        // UseContextKey makes the toolkit send ContextKey to the service method
                        // along with the typed prefix.
                        ac.UseContextKey = true;
                        ac.MinimumPrefixLength = this.GalroZaACMinPrefixLength;
                        // The lookup waits 1000 ms after the last keystroke. With caching off,
                        // every prefix goes back to the service.
                        ac.CompletionInterval = 1000;
                        ac.ContextKey = this.GalroZaACContextKey;
                        ac.EnableCaching = false;
                        ac.CompletionSetCount = this.GalroZaACCompletionSetCount;
                        ac.CompletionListCssClass = "autocomplete_completionListElement";
                        ac.CompletionListItemCssClass = "autocomplete_listItem";
                        ac.CompletionListHighlightedItemCssClass = "autocomplete_highlightedListItem";
                        // An empty delimiter set makes the whole text a single prefix instead of a
                        // list of tokens.
                        ac.DelimiterCharacters = "";

                        // The "TABLE" variant wires client handlers by name. Functions named
                        // OnClientPopulatedTable and OnClientItemSelectedTable must exist on the
                        // page for these events to run.
                        if (GalroZaACServicePath == "TABLE")
                        {
                            ac.OnClientPopulated = "OnClientPopulatedTable";
                            ac.OnClientItemSelected = "OnClientItemSelectedTable";
                        }

                        this.Controls.Add(ac);
                    }
                }
                #endregion

                #region WaterMarkText
                // The watermark is created only for non-empty text. It uses the CSS class "txtw"
                // while the watermark is showing.
                if (GalroZaWaterText != "")
                {
                    we = new TextBoxWatermarkExtender();
                    we.ID = this.ID + "_we";
                    we.TargetControlID = this.ID;
                    we.WatermarkText = this.GalroZaWaterText;
                    we.WatermarkCssClass = "txtw";
                    this.Controls.Add(we);
                }
                #endregion

                // The three states of this setting give different Knockout bindings. Null adds no
                // binding. True binds the value so that it becomes null whenever the grid
                // observable returns false. False binds enable and background colour on the box,
                // and cursor and opacity on the image, to that observable.
                if (GalroZaGridMultiselectActive != null)
                {
                    if (GalroZaGridMultiselectActive.Value == true)
                    {
                        // Calling the grid observable with () reads its current value. When that
                        // value is false, the value binding yields null; otherwise it keeps
                        // $element.value.
                        this.Attributes.Add("data-bind", "value: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName + "() == false ? null : $element.value");
                    }
                    else
                    {
                        // When the observable is false the background uses the read-only colour.
                        // Otherwise it uses the required colour if GalroZaRequire is set, or
                        // 'white'. With a read-only colour of #EEEEEE on a box that is not
                        // required, the result is "... ? '#EEEEEE' : 'white'".
                        this.Attributes.Add("data-bind", "enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName 
                            + ", style: { backgroundColor: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName 
                            + "() == false ? '" + System.Drawing.ColorTranslator.ToHtml(this.GalroZaBGColorReadonly) + "' : '" + (GalroZaRequire ? System.Drawing.ColorTranslator.ToHtml(this.GalroZaBGColorRequire) : "white") + "' }");
                        // The image gets the opposite look when the grid observable is false:
                        // default cursor and half opacity, with filter alpha for older IE. Render
                        // copies this data-bind onto the img tag it writes.
                        ib.Attributes.Add("data-bind", "enable: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName 
                            + ", style: { cursor: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName 
                            + "() == true ? 'pointer' : 'default', opacity: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName
                            + "() == true ? '1' : '0.5', filter: " + GridMultiSelectSupport.GridHasOnlyOneRowSelectedPropertyName
                            + "() == true ? 'alpha(opacity=100)' : 'alpha(opacity=50)' }");
                    }
                }
            }

            // base.OnLoad runs after the children are added, so they join the normal
            // life cycle of the control tree and are in place when postback events validate.
            base.OnLoad(e);
        }

        /// <summary>
        /// Sets ReadOnly from GalroZaLocked before base.OnInit. A locked box therefore does not take
        /// posted-back text into Text, and its value stays as set on the server.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // The else branch also clears any ReadOnly that was set before OnInit, such as from
            // markup. The effective ReadOnly therefore always follows GalroZaLocked as it stands
            // at OnInit.
            if (GalroZaLocked)
            {
                this.ReadOnly = true;
            }
            else
            {
                this.ReadOnly = false;
            }

            base.OnInit(e);
        }

        /// <summary>
        /// Writes the same two image forms as Render. When not read-only, the img gets the onclick
        /// script and a pointer cursor. When read-only, it is a bare image. Unlike Render, it never
        /// adds the data-bind attribute.
        /// </summary>
        private void RenderImage(HtmlTextWriter output, Control container)
        {
            if (!GalroZaReadOnly)
            {
                output.Write("<img alt=\"\" src=\"" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.popup.png") + "\" onclick=\"" + GalroZaOnClick + "\" style=\"cursor:pointer;\" />");
            }
            else
            {
                output.Write("<img alt=\"\" src=\"" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.popup.png") + "\" />");
            }
        }

        #endregion
        #region CallBack Validation
        /// <summary>
        /// Calls BindParams first so handlers can fill GalroZaBindedParams for the query. Any failure
        /// (a connection or SQL error, a null or non-integer result) marks the input invalid rather
        /// than throwing.
        /// </summary>
        private void cv_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // The event is raised outside the try block, so an exception thrown by a BindParams
            // handler propagates instead of marking the input invalid.
            onBindParams();

            try
            {
                // The scalar is turned to text and parsed as an int, and only a value above zero
                // passes. For example, 3 is valid, 0 is invalid, and "abc" throws a
                // FormatException that the catch turns into invalid. GalroZaBindedParams is
                // whatever the handlers left, possibly null.
                if (int.Parse(SqlHelper.ExecuteScalar(Configure.ConnectionStringMSSQL, CommandType.Text, this.GalroZaCallbackQuery, this.GalroZaBindedParams).ToString()) > 0)
                { args.IsValid = true; }
                else { args.IsValid = false; }
            }
            catch (Exception)
            { args.IsValid = false; }

        }
        #endregion
        #region render htmls

        /// <summary>
        /// Markup is built from nested tables. An optional outer table holds the inner table and
        /// the validator area. The inner table is always written and holds the input cell and the
        /// image cell. The validator area goes in a second outer cell, or in the same cell for the
        /// Bramero modes. The autocomplete focus script is written last.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            #region ValidationControl
            if (GalroZaVisible && !GalroZaReadOnly)
            {
                // The outer table is opened only when OnLoad created at least one child that
                // Render writes itself. The TABLE_V2 autocomplete is not among these, so on its
                // own it does not cause an outer table.
                if (ac != null || rv != null || rf != null || cv != null || we != null)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                    writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                }
            }
            #endregion

            #region TextBox
            // These queued attributes attach to the next RenderBeginTag, so they land on the inner
            // table tag.
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingRight, "1px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // The style, class, readonly, type, pwidth and pheight attributes queued from here on
            // attach to the input tag. That tag is the next begin tag, opened inside base.Render.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, this.getStyle());
            if (Configure.JQUERY_TIP)
            {
                // Adds the "tips" class only when the jQuery tooltip mode is configured and a
                // ToolTip is set. GalroZaClassName is appended last.
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (this.ToolTip != "" ? " tips" : "") + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            }
            else
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (this.GalroZaClassName != "" ? " " + this.GalroZaClassName : ""));
            }

            // Writes the readonly attribute for locked controls. GalroZaReadOnly is handled
            // separately; it only changes colours and turns off the popup click.
            if (this.GalroZaLocked == true)
                writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "true");

            // Takes 19px off the text box width to leave room for the popup image cell. This
            // changes Width itself on every render, and the BrameroAJAX margin below reads the
            // reduced value. Widths of 19 or less are left as they are.
            if (this.Width.Value > 19)
                this.Width = new Unit(this.Width.Value - 19);

            if (!string.IsNullOrEmpty(this.GalroZaType))
            {
                // A non-empty GalroZaType is written as the input's type attribute. Empty leaves
                // only what TextBox itself writes.
                writer.AddAttribute(HtmlTextWriterAttribute.Type, this.GalroZaType);
            }
            // pwidth and pheight are always written, as empty strings when unset.
            writer.AddAttribute("pwidth", pWidth);
            writer.AddAttribute("pheight", pHeight);
            base.Render(writer);
            // Closes the input's cell. The next cell holds the popup image with 1px of left
            // padding.
            writer.RenderEndTag();
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, "1px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            if (GalroZaReadOnly)
            {
                writer.Write("<img alt=\"\" src=\"" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.popup.png") + "\" />");
            }
            else
            {
                // The data-bind attribute is copied from ib only when OnLoad set one, which
                // happens in the GalroZaGridMultiselectActive false case.
                writer.Write("<img alt=\"\" src=\"" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.popup.png") + "\" onclick=\"" + this.GalroZaOnClick + "\" style=\"cursor:pointer;\"" + (ib != null && ib.Attributes["data-bind"] != null ? " data-bind=\"" + ib.Attributes["data-bind"] + "\"" : "") + " />");
            }
            // These three tags close the image cell, the row and the inner table, in that order.
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
            #endregion

            #region ValidationControl
            if (GalroZaVisible && !GalroZaReadOnly)
            {
                if (ac != null || rv != null || rf != null || cv != null || we != null)
                {

                    // For AJAX, Dynamic and Static this closes the first outer cell and opens a
                    // second one. For Bramero and BrameroAJAX the validator div stays in the same
                    // cell as the text box.
                    if (Configure.ValidatorType != Configure.eValidatortype.Bramero && Configure.ValidatorType != Configure.eValidatortype.BrameroAJAX)
                    {
                        writer.RenderEndTag();
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    }

                    // This style attribute attaches to the outer validator div. The class and
                    // style added just after it, for the Bramero modes, stay queued until the
                    // inner div opens, so they land on that inner div.
                    writer.AddAttribute(HtmlTextWriterAttribute.Style, "display: hidden;");
                    writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorTop");
                    }

                    if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        // The margin reads the width after Render has already shrunk it. A Width
                        // of 200 becomes 181, so the margin is 184px.
                        writer.AddAttribute(HtmlTextWriterAttribute.Style, "margin-left:" + (this.Width.Value + 3).ToString() + "px;");
                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "containerValidatorLeft");
                    }


                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero || Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        // The Bramero and BrameroAJAX modes get an extra inner div, which receives
                        // the containerValidatorTop or containerValidatorLeft class queued above.
                        writer.RenderBeginTag(HtmlTextWriterTag.Div);
                    }

                    if (rf != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            // In BrameroAJAX mode each validator is shown as its own block with
                            // 4px of padding. The same is done for rv and cv below.
                            rf.Attributes.Add("Style", "display: block; padding:4px;");
                        }
                        // Each validator is written here by hand, followed directly by its callout
                        // extender when one exists, which is only in AJAX mode.
                        rf.RenderControl(writer);
                        if (crf != null)
                        {
                            crf.RenderControl(writer);
                        }
                    }
                    if (rv != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            rv.Attributes.Add("Style", "display: block; padding:4px;");
                        }
                        rv.RenderControl(writer);
                        if (crv != null)
                        {
                            crv.RenderControl(writer);
                        }
                    }
                    if (cv != null)
                    {
                        if (Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                        {
                            cv.Attributes.Add("Style", "display: block; padding:4px;");
                        }
                        cv.RenderControl(writer);
                        if (ccv != null)
                        {
                            ccv.RenderControl(writer);
                        }
                    }
                    // The toolkit autocomplete and the watermark extender are written after the
                    // validators, inside the same div.
                    if (ac != null)
                    { ac.RenderControl(writer); }
                    if (we != null)
                    { we.RenderControl(writer); }
                    if (Configure.ValidatorType == Configure.eValidatortype.Bramero || Configure.ValidatorType == Configure.eValidatortype.BrameroAJAX)
                    {
                        // Closes the inner div that was opened only in the Bramero modes. The four
                        // closes that follow end the outer div, the outer cell, the row and the
                        // outer table.
                        writer.RenderEndTag();
                    }
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    #region Set default AutoComplite first select
                    // The focus script is written only in the plain extender variants, after the
                    // outer table closes. Because ac is non-null in those variants, this point is
                    // always reached when they apply.
                    if (GalroZaACEnable && this.GalroZaACServicePath != "TABLE_V2")
                    {
                        // The script removes the endRequest handler before adding it, so repeated
                        // partial postbacks do not stack copies. JavaScript hoists the function
                        // declaration, so it can be referenced before the text that defines it. On
                        // focus, the script clears the extender's cached prefix and sends it a
                        // fake keydown, which asks for a fresh completion list. It also relies on
                        // an addEvent helper that must exist on the page.
                        writer.RenderBeginTag(HtmlTextWriterTag.Script);
                        writer.Write(@"
						Sys.WebForms.PageRequestManager.getInstance().remove_endRequest(" + ClientID + @"_AutoCompliteInitOnFocus);
                        Sys.WebForms.PageRequestManager.getInstance().add_endRequest(" + ClientID + @"_AutoCompliteInitOnFocus);

                        function " + ClientID + @"_AutoCompliteInitOnFocus() {
                            if (document.getElementById('" + ClientID + @"')) {
                                addEvent(document.getElementById('" + ClientID + @"'), 'focus', function() {
                                    var extender = $find('" + ClientID + AutoCompleteSuffix + @"');
                                    if (extender) {
                                        var ev = { keyCode: 65, preventDefault: function () { }, stopPropagation: function () { } };
                                        extender._currentPrefix = null;
                                        extender._onKeyDown.call(extender, ev);
                                    }
                                });
                            }
                        }

                        " + ClientID + @"_AutoCompliteInitOnFocus();
                    ");
                        writer.RenderEndTag();
                    }
                    #endregion

                }
            }
            #endregion

        }
        #endregion
        #region Properties
        #region Text

        /// <summary>
        /// Get or Set the Control Text
        /// Bramero Extend
        /// </summary>
        public Object GalroZaValue
        {
            get
            {
                // An empty Text reads as null rather than "". The case change is applied only to
                // the returned value and never written back to Text. ToLower, ToUpper and
                // ToTitleCase follow the current thread culture, so "hello world" with Title
                // returns "Hello World".
                string pValue = "";
                pValue = (this.Text == "") ? null : GetValue(this.Text);

                switch (GalroZaFontCase)
                {
                    case GalroZaControlTextCase.Lower:
                        if (pValue != null)
                            pValue = pValue.ToLower();
                        break;
                    case GalroZaControlTextCase.Upper:
                        if (pValue != null)
                            pValue = pValue.ToUpper();
                        break;
                    case GalroZaControlTextCase.Title:
                        if (pValue != null)
                            pValue = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(pValue);
                        break;
                    case GalroZaControlTextCase.None:
                        pValue = pValue;
                        break;
                    default:
                        pValue = pValue;
                        break;
                }
                return pValue;
            }
            set
            {
                // Both null and DBNull.Value clear the text. Any other value is stored through
                // ToString(), so 12.5 becomes "12.5" under an invariant-like culture.
                this.Text = (value == null || value == DBNull.Value) ? "" : GetValue(value);
            }
        }

        /// <summary>
        /// Get or Set the Control Format.
        /// </summary>
        public string GalroZaFormat
        {
            set { ViewState["Format"] = value; }
            get
            {
                // Defaults to "0" when unset.
                string s = (string)ViewState["Format"];
                if (s != null)
                    return s;
                else
                    return "0";
            }
        }

        /// <summary>
        /// Get or Set the Control GalroZaAlign.
        /// </summary>
        public GalroZaControlTextAlign GalroZaAlign
        {
            set { ViewState["Align"] = value; }
            get
            {
                // Defaults to Left when unset, which is why getStyle always writes an alignment.
                Object o = ViewState["Align"];
                if (o != null)
                    return (GalroZaControlTextAlign)o;
                else
                    return GalroZaControlTextAlign.Left;
            }
        }

        /// <summary>
        /// Get or Set the Control Query.
        /// </summary>
        public string GalroZaCallbackQuery
        {
            set { ViewState["CallbackQuery"] = value; }
            get
            {
                // cv_ServerValidate runs this SQL text against Configure.ConnectionStringMSSQL. A
                // non-empty value makes OnLoad create the custom validator.
                string s = (string)ViewState["CallbackQuery"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        /// <summary>
        /// Get or Set the Control CallbackMessage.
        /// </summary>
        public string GalroZaCallbackMessage
        {
            set { ViewState["CallbackMessage"] = value; }
            get
            {
                // This message is shown by the custom validator when the callback query fails or
                // returns zero or less.
                string s = (string)ViewState["CallbackMessage"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        /// <summary>
        /// Get or Set the Control BGColorRequire.
        /// </summary>
        public System.Drawing.Color GalroZaBGColorRequire
        {
            set { ViewState["BGColorRequire"] = value; }
            get
            {
                // Defaults to Color.Empty. The colour is used by getStyle and by the grid binding
                // when the box is required and not read-only.
                Object o = ViewState["BGColorRequire"];
                if (o != null)
                    return (System.Drawing.Color)o;
                else
                    return System.Drawing.Color.Empty;
            }
        }

        /// <summary>
        /// Get or Set the Control BGColorReadonly.
        /// </summary>
        public System.Drawing.Color GalroZaBGColorReadonly
        {
            set { ViewState["BGColorReadonly"] = value; }
            get
            {
                // Defaults to Color.Empty. The colour is used by getStyle for read-only boxes and
                // by the grid binding whenever the observable is false.
                Object o = ViewState["BGColorReadonly"];
                if (o != null)
                    return (System.Drawing.Color)o;
                else
                    return System.Drawing.Color.Empty;
            }
        }

        /// <summary>
        /// Get or Set the Control ReadOnly.
        /// </summary>
        public bool GalroZaReadOnly
        {
            set { ViewState["ReadOnly"] = value; }
            get
            {
                // Reads false when unset. Setting it turns off the popup click, all child controls
                // and the outer table, and changes the background colour, but it does not write a
                // readonly attribute.
                Object o = ViewState["ReadOnly"];
                return o != null && (bool)o;
            }
        }

        /// <summary>
        /// Get or Set the Control Locked for Save.
        /// </summary>
        public bool GalroZaLocked
        {
            set { ViewState["Locked"] = value; }
            get
            {
                // Reads false when unset. It is copied into ReadOnly only during OnInit, while
                // Render reads it directly to write the readonly attribute.
                Object o = ViewState["Locked"];
                return o != null && (bool)o;
            }
        }

        /// <summary>
        /// Get or Set the Control Required.
        /// </summary>
        public bool GalroZaRequire
        {
            set { ViewState["Require"] = value; }
            get
            {
                // Reads false when unset. When true and not read-only, it creates the
                // required-field validator and picks the required background colour.
                Object o = ViewState["Require"];
                return o != null && (bool)o;
            }
        }

        /// <summary>
        /// Get or Set the Control MaxLength.
        /// </summary>
        public int GalroZaMaxLength
        {
            set { ViewState["MaxLength"] = value; }
            get
            {
                // Defaults to 0 when unset.
                Object o = ViewState["MaxLength"];
                if (o != null)
                    return (int)o;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Get or Set the Control FontCase.
        /// </summary>
        public GalroZaControlTextCase GalroZaFontCase
        {
            set { ViewState["FontCase"] = value; }
            get
            {
                // Defaults to None when unset. getStyle and the GalroZaValue getter both read it,
                // the first for CSS and the second to change the returned text.
                Object o = (Object)ViewState["FontCase"];
                if (o != null)
                    return (GalroZaControlTextCase)o;
                else
                    return GalroZaControlTextCase.None;
            }
        }

        /// <summary>
        /// Get or Set the Control ValidateReq.
        /// </summary>
        public string GalroZaValidateReq
        {
            set { ViewState["ValidateReq"] = value; }
            get
            {
                // An empty pattern means no regular-expression validator is created.
                string s = (string)ViewState["ValidateReq"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        /// <summary>
        /// Get or Set the Control ValidateMsg
        /// </summary>
        public string GalroZaValidateMsg
        {
            set { ViewState["ValidateMsg"] = value; }
            get
            {
                string s = (string)ViewState["ValidateMsg"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        /// <summary>
        /// Get or Set the Control RequireMsg
        /// </summary>
        public string GalroZaRequireMsg
        {
            set { ViewState["RequireMsg"] = value; }
            get
            {
                // This is the message shown by the required-field validator.
                string s = (string)ViewState["RequireMsg"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        /// <summary>
        /// Get or Set the Control Tooltip
        /// </summary>
        public string GalroZaTooltip
        {
            // Sets the standard ToolTip. When Configure.JQUERY_TIP is on, a non-empty tooltip adds
            // the "tips" class in Render.
            set { this.ToolTip = value; }
            get { return this.ToolTip; }
        }
        #endregion
        #region CSS

        /// <summary>
        /// Get or Set the Control Width
        /// Bramero Extend
        /// </summary>
        public Unit GalroZaWidth
        {
            // Wraps Width, which Render reduces by 19 on each render. Reading this after rendering
            // therefore gives the reduced value.
            set { this.Width = value; }
            get { return this.Width; }
        }

        /// <summary>
        /// Get or Set the Control Height
        /// Bramero Extend
        /// </summary>
        public Unit GalroZaHeight
        {
            set { this.Height = value; }
            get { return this.Height; }
        }

        /// <summary>
        /// Get or Set the Control Visible
        /// Bramero Extend
        /// </summary>
        public bool GalroZaVisible
        {
            // Wraps Visible. When it is false, the outer table and validator area are left out by
            // Render's checks.
            set { this.Visible = value; }
            get { return this.Visible; }
        }
        #endregion
        #region Control Context
        /// <summary>
        /// Control Context ( Callback and more..)
        /// </summary>
        public event EventHandler BindParams;

        /// <summary>
        /// Called by cv_ServerValidate before the query runs. Handlers receive this control as
        /// sender and are expected to fill GalroZaBindedParams.
        /// </summary>
        public void onBindParams()
        {
            if (BindParams != null)
                BindParams(this, new EventArgs());
        }

        /// <summary>
        /// A plain field, not kept in ViewState, so it starts null on each request unless a
        /// BindParams handler or page code sets it again.
        /// </summary>
        private SqlParameter[] pGalroZaBindedParams;

        /// <summary>
        /// Binded Params for Callback
        /// </summary>
        public SqlParameter[] GalroZaBindedParams
        {
            set { pGalroZaBindedParams = value; }
            get
            {
                return pGalroZaBindedParams;
            }
        }

        /// <summary>
        /// Get or Set the Control Caption
        /// </summary>
        public string GalroZaCaptionCtrlID
        {
            set { ViewState["CaptionCtrlID"] = value; }
            get
            {
                // This value is added as an attribute on the required and regex validators, keyed
                // by eGalroZaValidationAttributes.GalroZaCaptionCtrlID.
                string s = (string)ViewState["CaptionCtrlID"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        /// <summary>
        /// To Identify the Zone of control
        /// </summary>
        public string GalroZaZoneID
        {
            set { ViewState["ZoneID"] = value; }
            get
            {
                // The zone ID is returned in lower case, so "ZoneA" reads back as "zonea" on both
                // the validators' attributes and any other caller.
                string s = (string)ViewState["ZoneID"];
                if (s != null)
                    return s.ToLower();
                else
                    return "";
            }
        }

        /// <summary>
        /// Auto Complete Enable ?
        /// </summary>
        public bool GalroZaACEnable
        {
            set { ViewState["ACEnable"] = value; }
            get
            {
                // Reads false when unset. When true and not read-only, OnLoad creates one of the
                // two autocomplete variants.
                Object o = ViewState["ACEnable"];
                return o != null && (bool)o;
            }
        }

        /// <summary>
        /// Auto Complete ServicePath
        /// </summary>
        public string GalroZaACServicePath
        {
            set { ViewState["ServicePath"] = value; }
            get
            {
                // Defaults to "AutoComplete.asmx". Only the values "TABLE" and "TABLE_V2" change
                // behaviour, and the service path actually used stays "AutoComplete.asmx" either
                // way.
                string s = (string)ViewState["ServicePath"];
                if (s != null)
                    return s;
                else
                    return "AutoComplete.asmx";
            }
        }

        /// <summary>
        /// Auto Complete ServiceMethod
        /// </summary>
        public string GalroZaACServiceMethod
        {
            set { ViewState["ServiceMethod"] = value; }
            get
            {
                // Defaults to "GetCompletionList". The same method name is passed to whichever
                // autocomplete variant is created.
                string s = (string)ViewState["ServiceMethod"];
                if (s != null)
                    return s;
                else
                    return "GetCompletionList";
            }
        }

        /// <summary>
        /// Auto Complete MinPrefixLength
        /// </summary>
        public int GalroZaACMinPrefixLength
        {
            set { ViewState["MinPrefixLength"] = value; }
            get
            {
                // Defaults to 2 typed characters before a lookup starts.
                Object o = ViewState["MinPrefixLength"];
                if (o != null)
                    return (int)o;
                else
                    return 2;
            }
        }

        /// <summary>
        /// Auto Complete ContextKey
        /// </summary>
        public string GalroZaACContextKey
        {
            set { ViewState["ContextKey"] = value; }
            get
            {
                // Defaults to "" when unset. It is passed to the service as the context key in
                // both autocomplete variants.
                string s = (string)ViewState["ContextKey"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        /// <summary>
        /// Auto Complete CompletionSetCount
        /// </summary>
        public int GalroZaACCompletionSetCount
        {
            set { ViewState["CompletionSetCount"] = value; }
            get
            {
                // Defaults to 20 suggestions per lookup.
                Object o = ViewState["CompletionSetCount"];
                if (o != null)
                    return (int)o;
                else
                    return 20;
            }
        }

        /// <summary>
        /// Validate Group
        /// </summary>
        public string GalroZaValidateGroup
        {
            set { ViewState["ValidateGroup"] = value; }
            get
            {
                // The same group is used by all three validators, so they fire together with
                // buttons of that group. Defaults to "".
                string s = (string)ViewState["ValidateGroup"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        /// <summary>
        /// GalroZaType
        /// </summary>
        public string GalroZaType
        {
            set { ViewState["GalroZaType"] = value; }
            get
            {
                // A non-empty value is written as the input's type attribute in Render.
                string s = (string)ViewState["GalroZaType"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        /// <summary>
        /// GalroZaStyle
        /// </summary>
        public string GalroZaStyle
        {
            set { ViewState["GalroZaStyle"] = value; }
            get
            {
                // This raw CSS text is appended to the end of the style that getStyle builds.
                string s = (string)ViewState["GalroZaStyle"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        /// <summary>
        /// Water Text
        /// </summary>
        public string GalroZaWaterText
        {
            set { ViewState["GalroZaWaterText"] = value; }
            get
            {
                // Empty text means no watermark extender is created.
                string s = (string)ViewState["GalroZaWaterText"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        /// <summary>
        /// Class Name
        /// </summary>
        public string GalroZaClassName
        {
            set { ViewState["GalroZaClassName"] = value; }
            get
            {
                // Appended after "txt" and after "tips" when present, so "key" gives class "txt
                // key" or "txt tips key".
                string s = (string)ViewState["GalroZaClassName"];
                if (s != null)
                    return s;
                else
                    return "";
            }
        }

        public Nullable<bool> GalroZaGridMultiselectActive
        {
            // Stored as a nullable bool, so unset reads null. OnLoad treats null as no grid
            // binding at all.
            set { ViewState["GridMultiselectActive"] = value; }
            get { return (Nullable<bool>)ViewState["GridMultiselectActive"]; }
        }

        /// <summary>
        /// pWidth
        /// </summary>
        public string pWidth
        {
            set { ViewState["pWidth"] = value; }
            get
            {
                // Written unchanged as the input's pwidth attribute, and empty when unset.
                string s = (string)ViewState["pWidth"];
                if (s != null)
                    return s;
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// pHeight
        /// </summary>
        public string pHeight
        {
            set { ViewState["pHeight"] = value; }
            get
            {
                // Written unchanged as the input's pheight attribute, and empty when unset.
                string s = (string)ViewState["pHeight"];
                if (s != null)
                    return s;
                else
                    return string.Empty;
            }
        }
        #endregion
        #endregion

    }
}
