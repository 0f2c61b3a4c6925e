/*
 * Presents a text box with a drop arrow that opens a pop-up list of GalroZaItems. Picking an item
 * puts its text in the box and its value in a hidden field, and GalroZaValue returns the hidden
 * value when one is set. OnInit always creates the hidden field, and unless GalroZaReadOnly is set
 * it also creates the pop-up panel, its PopupControlExtender and up to three validators (required,
 * regular expression, database query), each with a ValidatorCalloutExtender. CreateChildControls
 * fills the panel with one link per item, and Render lays everything out in nested tables, writing
 * each child explicitly. OnInit reads the flags before view state is restored, so the values
 * present at Init decide which children exist.
 */
namespace Bramero.Base.Controls
{
    using System;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.ComponentModel;
    using AjaxControlToolkit;

    using Bramero.Base.Configuration;
    using Bramero.Base.BaseClass;
    using Bramero.Tools.DataAccess;
    using Bramero.Base.Controls.Support;
    using System.Drawing;
    using System.Data.SqlClient;
    using System.Data;

    /// <summary>
    /// Derives from TextBox, so the typed text is the control's Text, and ValidationProperty points
    /// validators at that Text.
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:GalroZaDropDownListX runat=server />")]
    [ValidationProperty("Text")]
    [ToolboxBitmap(typeof(GalroZaTextBox), "Resource.GalroZaTextBox.bmp")]
    public class GalroZaDropDownListX : TextBox, IARxControl
    {
        public string ClientScript = "true";

        /// <summary>
        /// Backing list for GalroZaItems; a plain field, not kept in view state.
        /// </summary>
        private ListItemCollection pGalroZaItems = new ListItemCollection();

        /// <summary>
        /// The validator and callout fields stay null unless OnInit created them; Render tests the
        /// three validator fields to decide whether to add the outer table.
        /// </summary>
        private RequiredFieldValidator rf;
        private RegularExpressionValidator rv;
        private CustomValidator cv;
        private ValidatorCalloutExtender crf;
        private ValidatorCalloutExtender crv;
        private ValidatorCalloutExtender ccv;
        private PopupControlExtender pe;

        private Panel pnlPop;
        private UpdatePanel up;

        /// <summary>
        /// Holds the Value of the picked item, while the text box itself shows only the item's
        /// Text.
        /// </summary>
        private HiddenField hf;

        /// <summary>
        /// Parameters for GalroZaCallbackQuery, filled by BindParams handlers and not kept in view
        /// state.
        /// </summary>
        private SqlParameter[] pGalroZaBindedParams;

        #region Public Method

        /// <summary>
        /// Returns value.ToString(); GalroZaValue only calls it with non-null input.
        /// </summary>
        public string GetValue(object value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Builds the inline style for the input. A Password case changes TextMode instead of
        /// adding CSS. Alignment defaults to Left, so text-align is always written. Read-only
        /// colour takes precedence over required colour. GalroZaStyle is appended last, so its rules
        /// override the ones built here.
        /// </summary>
        private string getStyle()
        {
            StringBuilder style = new StringBuilder();

            if (GalroZaFontCase != GalroZaControlTextCase.None)
            {
                if (GalroZaFontCase == GalroZaControlTextCase.Upper)
                {
                    style.Append("text-transform: uppercase;");
                }
                else if (GalroZaFontCase == GalroZaControlTextCase.Lower)
                {
                    style.Append("text-transform: lowercase;");
                }
                else if (GalroZaFontCase == GalroZaControlTextCase.Password)
                {
                    this.TextMode = TextBoxMode.Password;
                }
                else
                {
                    style.Append("text-transform: capitalize;");
                }
            }

            if (GalroZaAlign == GalroZaControlTextAlign.Center)
            {
                style.Append("text-align: center;");
            }

            if (GalroZaAlign == GalroZaControlTextAlign.Right)
            {
                style.Append("text-align: right;");
            }

            if (GalroZaAlign == GalroZaControlTextAlign.Left)
            {
                style.Append("text-align: left;");
            }

            if (GalroZaReadOnly)
            {
                style.Append("background-color: ").Append(ColorTranslator.ToHtml(this.GalroZaBGColorReadonly)).Append(";");
            }
            else if (GalroZaRequire)
            {
                style.Append("background-color: ").Append(ColorTranslator.ToHtml(this.GalroZaBGColorRequire)).Append(";");
            }

            // With Center alignment, Upper case, read-only mode and the colour White, the result
            // is 'text-transform: uppercase;text-align: center;background-color: White;' followed
            // by GalroZaStyle.
            style.Append(GalroZaStyle);

            return style.ToString();
        }

        #endregion

        #region Event

        protected override void OnInit(EventArgs e)
        {
            // The hidden field exists even for read-only boxes, so GalroZaValue and Render can use
            // it in every mode. Each child ID is this.ID plus a suffix: an ID of 'ddColor' gives
            // 'ddColor_h', 'ddColor_pn' and 'ddColor_pe'.
            hf = new HiddenField();
            hf.ID = this.ID + "_h";
            this.Controls.Add(hf);

            // Read-only boxes get no pop-up and no validators, so pnlPop, pe and the validator
            // fields stay null. Render and CreateChildControls check GalroZaReadOnly before using
            // them.
            if (!GalroZaReadOnly)
            {
                pnlPop = new Panel();
                // The panel starts hidden and absolutely positioned; the arrow's click script
                // later makes it visible.
                pnlPop.Attributes.Add("style", "background-color:White;" +
                                           "\tposition:absolute;" +
                                           "\tvisibility:hidden;");
                pnlPop.ID = this.ID + "_pn";
                pnlPop.BorderColor = Color.Black;
                pnlPop.BorderWidth = 1;

                this.Controls.Add(pnlPop);

                // Ties the panel to this text box and places it below the box.
                pe = new PopupControlExtender();
                pe.ID = this.ID + "_pe";
                pe.TargetControlID = this.ID;
                pe.PopupControlID = pnlPop.ID;
                pe.Position = PopupControlPopupPosition.Bottom;

                this.Controls.Add(pe);

                // The three validators are independent: each is added when its own setting is
                // present, and all of them share GalroZaValidateGroup.
                if (this.GalroZaRequire ||
                   this.GalroZaValidateReq != ""
                    || this.GalroZaCallbackQuery != "")
                {
                    if (this.GalroZaRequire)
                    {
                        // Display None hides the validator's inline text so that the callout
                        // extender shows ErrorMessage instead. The caption control ID and zone ID
                        // are copied into attributes named after the eGalroZaValidationAttributes
                        // values.
                        rf = new RequiredFieldValidator();
                        rf.ErrorMessage = this.GalroZaRequireMsg;
                        rf.ControlToValidate = this.ID;
                        rf.ID = this.ID + "_rf";
                        rf.ValidationGroup = GalroZaValidateGroup;
                        rf.Display = ValidatorDisplay.None;
                        rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
                        rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);

                        this.Controls.Add(rf);

                        crf = new ValidatorCalloutExtender();
                        crf.TargetControlID = rf.ID;
                        crf.ID = this.ID + "_crf";
                        crf.EnableViewState = false;

                        this.Controls.Add(crf);

                    }

                    if (GalroZaValidateReq != "")
                    {
                        // The pattern is GalroZaValidateReq exactly as stored, and
                        // GalroZaValidateMsg is its message.
                        rv = new RegularExpressionValidator();
                        rv.ErrorMessage = GalroZaValidateMsg;
                        rv.ControlToValidate = this.ID;
                        rv.ValidationExpression = GalroZaValidateReq;
                        rv.ID = this.ID + "_rv";
                        rv.ValidationGroup = GalroZaValidateGroup;
                        rv.Display = ValidatorDisplay.None;
                        rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), GalroZaCaptionCtrlID);
                        rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), GalroZaZoneID);

                        this.Controls.Add(rv);

                        crv = new ValidatorCalloutExtender();
                        crv.TargetControlID = rv.ID;
                        crv.ID = this.ID + "_crv";
                        crv.EnableViewState = false;

                        this.Controls.Add(crv);
                    }

                    if (GalroZaCallbackQuery != "")
                    {
                        // No client validation function is set, so this check runs on the server
                        // through cv_ServerValidate.
                        cv = new CustomValidator();
                        cv.ID = this.ID + "_cv";
                        cv.ValidationGroup = GalroZaValidateGroup;
                        cv.ControlToValidate = this.ID;
                        cv.Display = ValidatorDisplay.None;
                        cv.ErrorMessage = GalroZaCallbackMessage;
                        cv.ServerValidate += new ServerValidateEventHandler(cv_ServerValidate);

                        this.Controls.Add(cv);

                        ccv = new ValidatorCalloutExtender();
                        ccv.ID = this.ID + "_ccv";
                        ccv.TargetControlID = cv.ID;
                        ccv.EnableViewState = false;

                        this.Controls.Add(ccv);
                    }
                }
            }

            // base.OnInit runs after the children have been added.
            base.OnInit(e);
        }

        /// <summary>
        /// Raises BindParams first so handlers can fill GalroZaBindedParams for the query. The value is
        /// valid only when the first column of the first row parses to an integer above zero. A
        /// missing row, a non-numeric result or any database error counts as invalid.
        /// </summary>
        private void cv_ServerValidate(object source, ServerValidateEventArgs args)
        {
            onBindParams();

            try
            {
                // A count such as 3 passes, and 0 or -1 fails. A DBNull result turns into an empty
                // string that int.Parse rejects, so it lands in the catch.
                if (int.Parse(SqlHelper.ExecuteScalar(Configure.ConnectionStringMSSQL,
                                                CommandType.Text, GalroZaCallbackQuery, GalroZaBindedParams).ToString()) > 0)
                {
                    args.IsValid = true;
                }
                else
                {
                    args.IsValid = false;
                }
            }
            catch (Exception)
            {
                args.IsValid = false;
            }
        }

        protected override void CreateChildControls()
        {
            // Only editable boxes have a panel, so read-only boxes get no item links.
            if (!GalroZaReadOnly)
            {
                foreach (ListItem li in pGalroZaItems)
                {
                    // Each ListItem becomes a LinkButton with Text as its caption and Value as its
                    // CommandArgument; RenderLinkButton reads both back.
                    LinkButton lb = new LinkButton();
                    lb.Text = li.Text;
                    lb.Attributes.Add("style", "margin: 1px 0 1px 0; display: block; color: #003399; text-decoration: none; cursor: pointer; padding: 4px 19px 4px 33px; white-space: nowrap;");
                    // View state is off and the items are rebuilt from GalroZaItems each time, so the
                    // items must be re-added on every request.
                    lb.EnableViewState = false;
                    lb.CommandArgument = li.Value;

                    // RenderLinkButton supplies the markup for this item through the render-method
                    // delegate.
                    lb.SetRenderMethodDelegate(RenderLinkButton);

                    pnlPop.Controls.Add(lb);
                }
            }
        }

        private void RenderLinkButton(HtmlTextWriter output, Control container)
        {
            // The anchor's onclick stores the item value in hf, hides the panel with display none
            // and copies the item text into the box. Strings are JavaScript-escaped for the
            // single-quoted literals, then attribute-encoded for the double-quoted onclick. Text
            // 'Red' with Value 'R' sets hf to 'R' and the box to 'Red'.
            LinkButton lb = (LinkButton)container;

            output.Write("<a href=\"javascript:void(0);\" onclick=\""
                +"javascript:document.getElementById('" + hf.ClientID + "').value='" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(lb.CommandArgument)) + "';"
                +"document.getElementById('" + pnlPop.ClientID + "').style.display='none';"
                +"document.getElementById('" + this.ClientID + "').value='" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(lb.Text)) + "';"
                +"\" >" + HttpUtility.HtmlEncode(lb.Text) + "</a>");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // When any validator exists, an outer one-row table holds the box in its first cell
            // and the validators in a second cell.
            if (rv != null || rf != null || cv != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
            }

            // Inner table holding the text cell, a 15px arrow cell, then a cell for the pop-up
            // panel and its extender.
            writer.AddAttribute("style", "background:#ffffff; border-collapse:collapse; width:200px;");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // The text cell is GalroZaWidth less the 15px arrow cell. With the default 100px, it is
            // 85px.
            writer.AddAttribute("style", "width:" + ((double)this.GalroZaWidth.Value - 15) + "px; height:15px; border:solid 1px #333333; background:#ffffff;");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // getStyle runs before base.Render because a Password font case sets TextMode, which
            // must already be set when the input is written.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, getStyle());
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));
            base.Render(writer);
            // hf is written right after the input inside the text cell, so it is posted with the
            // form in every mode.
            hf.RenderControl(writer);
            writer.RenderEndTag();
            writer.AddAttribute("style", "width:15px; height:15px; border:solid 1px #333333; background:#e6fbe2; text-align:center;");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            if (!GalroZaReadOnly)
            {
                // The click sets both visibility and display, since the panel starts with
                // visibility hidden and picking an item later hides it with display none.
                writer.Write(@"<img src=""" + this.Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.drop_arrow.gif") + @""" alt="""" onclick=""" + @"javascript:document.getElementById('" + this.pnlPop.ClientID + @"').style.visibility='visible';document.getElementById('" + this.pnlPop.ClientID + @"').style.display='block';" + @"""/>");
            }
            writer.RenderEndTag();
            writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, "1px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);

            // pnlPop and pe are null for read-only boxes, so they are rendered only when editable.
            if (!GalroZaReadOnly)
            {
                pnlPop.RenderControl(writer);
                pe.RenderControl(writer);
            }

            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

            // The three closes above end the inner cell, row and table. The closes below end the
            // validator div, its cell, the outer row and the outer table.
            if (rv != null || rf != null || cv != null)
            {
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "display: hidden;");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                // Each callout is rendered right after the validator it targets.
                if (rf != null)
                {
                    rf.RenderControl(writer);
                    crf.RenderControl(writer);
                }

                if (rv != null)
                {
                    rv.RenderControl(writer);
                    crv.RenderControl(writer);
                }

                if (cv != null)
                {
                    cv.RenderControl(writer);
                    ccv.RenderControl(writer);
                }

                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
        }

        /// <summary>
        /// Copies a clicked LinkButton's caption into Text; sender must be a LinkButton or the cast
        /// throws.
        /// </summary>
        private void lb_Click(object sender, EventArgs e)
        {
            this.Text = ((LinkButton)sender).Text;
        }

        #endregion

        #region properties

        /// <summary>
        /// Empty Text reads as null. Otherwise the hidden value wins over typed text: after picking
        /// 'Red' (value 'R') this returns 'R', and with hf empty and 'Blue' typed it returns
        /// 'Blue'. The setter writes Text and clears hf, so an earlier pick cannot override a value
        /// set in code. Null and DBNull both give empty Text.
        /// </summary>
        public object GalroZaValue
        {
            get
            {
                return (this.Text == "") ? null:GetValue((hf != null && hf.Value != "") ? hf.Value : this.Text);
            }
            set
            {
                this.Text = ((value == null) || (value == DBNull.Value)) ? "" : GetValue(value);
                if (hf != null) { hf.Value = ""; }
            }
        }

        /// <summary>
        /// Defaults to "0" when unset.
        /// </summary>
        public string GalroZaFormat
        {
            get
            {
                string s = (string)ViewState["Format"];
                return ((s == null) ? "0" : s);
            }
            set
            {
                ViewState["Format"] = value;
            }
        }

        /// <summary>
        /// Defaults to Left, which is why getStyle always writes a text-align rule.
        /// </summary>
        public GalroZaControlTextAlign GalroZaAlign
        {
            get
            {
                object o = ViewState["Align"];
                return ((o == null) ? GalroZaControlTextAlign.Left : (GalroZaControlTextAlign)o);
            }
            set
            {
                ViewState["Align"] = value;
            }
        }

        /// <summary>
        /// A non-empty value adds the server-side custom validator; it runs as command text against
        /// Configure.ConnectionStringMSSQL.
        /// </summary>
        public string GalroZaCallbackQuery
        {
            get
            {
                string s = (string)ViewState["CallbackQuery"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["CallbackQuery"] = value;
            }
        }

        public string GalroZaCallbackMessage
        {
            get
            {
                string s = (string)ViewState["CallbackMessage"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["CallbackMessage"] = value;
            }
        }

        /// <summary>
        /// Color.Empty when unset; getStyle writes it through ColorTranslator.ToHtml.
        /// </summary>
        public Color GalroZaBGColorRequire
        {
            get
            {
                object o = ViewState["BGColorRequire"];
                return ((o == null) ? System.Drawing.Color.Empty : (Color)o);
            }
            set
            {
                ViewState["BGColorRequire"] = value;
            }
        }

        public Color GalroZaBGColorReadonly
        {
            get
            {
                object o = ViewState["BGColorReadonly"];
                return ((o == null) ? System.Drawing.Color.Empty : (Color)o);
            }
            set
            {
                ViewState["BGColorReadonly"] = value;
            }
        }

        /// <summary>
        /// Read in OnInit, CreateChildControls and Render. True drops the pop-up, the arrow and all
        /// validators, and getStyle then applies the read-only colour.
        /// </summary>
        public bool GalroZaReadOnly
        {
            get
            {
                object o = ViewState["ReadOnly"];
                return (o == null) ? false : (bool)o;
            }
            set
            {
                ViewState["ReadOnly"] = value;
            }
        }

        /// <summary>
        /// True adds the required validator, and adds the require colour unless the box is
        /// read-only.
        /// </summary>
        public bool GalroZaRequire
        {
            get
            {
                object o = ViewState["Require"];
                return (o == null) ? false : (bool)o;
            }
            set
            {
                ViewState["Require"] = value;
            }
        }

        public int GalroZaMaxLength
        {
            get
            {
                object o = ViewState["MaxLength"];
                return ((o == null) ? 0 : (int)o);
            }
            set
            {
                ViewState["MaxLength"] = value;
            }
        }

        /// <summary>
        /// Defaults to None, which adds no text-transform and leaves TextMode alone.
        /// </summary>
        public GalroZaControlTextCase GalroZaFontCase
        {
            get
            {
                object o = ViewState["FontCase"];
                return ((o == null) ? GalroZaControlTextCase.None : (GalroZaControlTextCase)o);
            }
            set
            {
                ViewState["FontCase"] = value;
            }
        }

        public string GalroZaValidateReq
        {
            get
            {
                string s = (string)ViewState["ValidateReq"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["ValidateReq"] = value;
            }
        }

        public string GalroZaValidateMsg
        {
            get
            {
                string s = (string)ViewState["ValidateMsg"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["ValidateMsg"] = value;
            }
        }

        public string GalroZaRequireMsg
        {
            get
            {
                string s = (string)ViewState["RequireMsg"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["RequireMsg"] = value;
            }
        }

        /// <summary>
        /// Forwards to the base ToolTip.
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
        /// An unset Width reads as 100px, so Render's cell width always has a number; setting Empty
        /// here also reads back as 100px.
        /// </summary>
        public Unit GalroZaWidth
        {
            get { return this.Width == Unit.Empty ? new Unit(100, UnitType.Pixel) : this.Width; }
            set { this.Width = value; }
        }

        public Unit GalroZaHeight
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        public bool GalroZaVisible { get { return this.Visible; } set { this.Visible = value; } }

        public string GalroZaCaptionCtrlID
        {
            get
            {
                string s = (string)ViewState["CaptionCtrlID"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["CaptionCtrlID"] = value;
            }
        }

        /// <summary>
        /// Lowercased on every read, so the validator attributes always carry the lowercase form
        /// while the stored value keeps its case.
        /// </summary>
        public string GalroZaZoneID
        {
            get
            {
                string s = (string)ViewState["ZoneID"];
                return ((s == null) ? "" : s.ToLower());
            }
            set
            {
                ViewState["ZoneID"] = value;
            }
        }

        public string GalroZaType
        {
            get
            {
                string s = (string)ViewState["GalroZaType"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }

        /// <summary>
        /// Raised just before the database check runs. Handlers set GalroZaBindedParams here.
        /// </summary>
        public event EventHandler BindParams;

        /// <summary>
        /// Calls every BindParams handler in turn; with no handlers, GalroZaBindedParams keeps
        /// whatever it already held.
        /// </summary>
        public void onBindParams()
        {
            if (BindParams != null)
            {
                BindParams(this, new EventArgs());
            }
        }

        public SqlParameter[] GalroZaBindedParams
        {
            get { return pGalroZaBindedParams; }
            set { pGalroZaBindedParams = value; }
        }

        /// <summary>
        /// Returns the live collection; items must be added to it before CreateChildControls runs
        /// for them to appear in the pop-up.
        /// </summary>
        public ListItemCollection GalroZaItems { get { return pGalroZaItems; } }

        /// <summary>
        /// The GalroZaAC properties return fixed values, and their setters discard the input.
        /// </summary>
        public bool GalroZaACEnable { get { return false; } set { } }

        public string GalroZaACServicePath { get { return ""; } set { } }

        public string GalroZaACServiceMethod { get { return ""; } set { } }

        public int GalroZaACMinPrefixLength { get { return 0; } set { } }

        public string GalroZaACContextKey { get { return ""; } set { } }

        public int GalroZaACCompletionSetCount { get { return 0; } set { } }

        /// <summary>
        /// Shared by all three validators that OnInit may create.
        /// </summary>
        public string GalroZaValidateGroup
        {
            get
            {
                string s = (string)ViewState["ValidateGroup"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["ValidateGroup"] = value;
            }
        }

        /// <summary>
        /// Appended last by getStyle, after the generated rules.
        /// </summary>
        public string GalroZaStyle
        {
            get
            {
                string s = (string)ViewState["GalroZaStyle"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["GalroZaStyle"] = value;
            }
        }

        public string GalroZaWaterText
        {
            get
            {
                string s = (string)ViewState["GalroZaWaterText"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["GalroZaWaterText"] = value;
            }
        }

        /// <summary>
        /// Added after 'txt' in the input's class, so 'wide' gives 'txt wide'.
        /// </summary>
        public string GalroZaClassName
        {
            get
            {
                string s = (string)ViewState["GalroZaClassName"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["GalroZaClassName"] = value;
            }
        }

        #endregion
    }
}
