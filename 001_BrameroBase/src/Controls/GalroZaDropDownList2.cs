/*
 * Wraps an ASP.NET DropDownList in a composite control that forwards the list's common properties
 * and adds styling, validation and data-binding settings, most of them kept in ViewState with
 * fixed defaults. During OnInit the inner list gets an ID derived from this control's ClientID and
 * is added as a child. Unless the list is disabled, OnInit also creates a required-field
 * validator, a regular-expression validator, both or neither, each paired with an AJAX Control
 * Toolkit callout extender that targets it. Render writes the list with a style built by getStyle
 * and a class; when any validator exists, it places the list and the hidden validators in two
 * cells of a one-row table. Selection changes on the inner list are re-raised as this control's
 * SelectedIndexChanged. GalroZaRequire, GalroZaValidateReq and the read-only state are read in
 * OnInit, so they must be assigned before Init to decide which validators exist.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using AjaxControlToolkit;
using System.Data.SqlClient;
using Bramero.Base.Controls.Support;
using System.Text;
using System.Drawing;
using System.Web.UI.WebControls;

namespace Bramero.Base.Controls
{
    /// <summary>
    /// Text is declared as the validation property, so a validator pointed at this control reads
    /// Text, which comes from the inner list.
    /// </summary>
    [DefaultProperty("Text"), ValidationProperty("Text")]
    [ToolboxData("<{0}:GalroZaDropDownList2 runat=server Text=text />"),
        ToolboxBitmap(typeof(Bramero.Base.Controls.GalroZaDropDownList), "Resource.GalroZaDropDownList.bmp")]
    public class GalroZaDropDownList2 : System.Web.UI.Control, IARxControl
    {
        /// <summary>
        /// The inner list holds the items, the selection and most display state. Nearly every
        /// public property reads or writes it directly, so those values follow DropDownList rules
        /// and the list's own view state rather than this control's ViewState.
        /// </summary>
        DropDownList myDDL = new DropDownList();
        public event EventHandler SelectedIndexChanged;
        public String ClientScript = "true";

        //################################ PublicProperteis ################################\\

        public String SelectedValue
        {
            get
            {
                return myDDL.SelectedValue;
            }
            set
            {
                myDDL.SelectedValue = value;
            }
        }

        public bool AutoPostBack
        {
            get
            {
                return myDDL.AutoPostBack;
            }
            set
            {
                myDDL.AutoPostBack = value;
            }
        }

        /// <summary>
        /// Returns the inner list's live collection, so adding to it changes the rendered options
        /// directly; GalroZaValue's setter relies on this to append unknown values.
        /// </summary>
        public ListItemCollection Items
        {
            get
            {
                return myDDL.Items;
            }
        }

        /// <summary>
        /// Setting -1 clears the selection; GalroZaValue's setter uses this for null input.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return myDDL.SelectedIndex;
            }
            set
            {
                myDDL.SelectedIndex=value;
            }
        }

        public ListItem SelectedItem
        {
            get
            {
                return myDDL.SelectedItem;
            }
        }

        public object DataSource
        {
            get
            {
                return myDDL.DataSource;
            }
            set
            {
                myDDL.DataSource = value;
            }
        }

        /// <summary>
        /// On a DropDownList, Text is the selected value, so setting it selects the item with that
        /// value.
        /// </summary>
        public String Text
        {
            get
            {
                return myDDL.Text;
            }
            set
            {
                myDDL.Text = value;
            }
        }

        public string DataTextField
        {
            get
            {
                return myDDL.DataTextField;
            }
            set
            {
                myDDL.DataTextField = value;
            }
        }

        public String DataValueField
        {
            get
            {
                return myDDL.DataValueField;
            }
            set
            {
                myDDL.DataValueField = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return myDDL.Enabled;
            }
            set
            {
                myDDL.Enabled = value;
            }
        }
        //##################################################################################\\

        public string GetValue(object value)
        {
            // Returns the text form of whatever is passed; GalroZaValue passes the selected value
            // string, so the result is that same string.
            return value.ToString();
        }
        //################################## Attribute ################################\\
        String getStyle()
        {
            // Builds the inline CSS for the list from the case, alignment, read-only and required
            // settings, in that order. For example, Upper case, Right alignment and a required,
            // enabled list give "text-transform: uppercase;text-align: right;background-color: "
            // followed by the HTML form of GalroZaBGColorRequire and a semicolon.
            StringBuilder strStyle = new StringBuilder();

            // None adds no rule and Password also adds nothing; any other value not named here
            // falls through to capitalize.
            if (GalroZaFontCase != GalroZaControlTextCase.None)
            {
                if (GalroZaFontCase == GalroZaControlTextCase.Upper)
                    strStyle.Append("text-transform: uppercase;");
                else if (GalroZaFontCase == GalroZaControlTextCase.Lower)
                    strStyle.Append("text-transform: lowercase;");
                else if (GalroZaFontCase == GalroZaControlTextCase.Password)
                    strStyle.Append("");
                else
                    strStyle.Append("text-transform: capitalize;");
            }

            // At most one of the three alignment checks matches, and the default Left still writes
            // text-align: left explicitly.
            if (GalroZaAlign == GalroZaControlTextAlign.Center)
                strStyle.Append("text-align: center;");


            if (GalroZaAlign == GalroZaControlTextAlign.Right)
                strStyle.Append("text-align: right;");


            if (GalroZaAlign == GalroZaControlTextAlign.Left)
                strStyle.Append("text-align: left;");

            // The read-only background wins over the required one, so a disabled list that is also
            // required gets only GalroZaBGColorReadonly.
            if (GalroZaReadOnly)
            {
                strStyle.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorReadonly)).Append(";");
            }
            else
            {
                if (GalroZaRequire)
                    strStyle.Append("background-color: ").Append(System.Drawing.ColorTranslator.ToHtml(GalroZaBGColorRequire)).Append(";");
            }
            // GalroZaStyle is appended last, so its declarations come after the generated ones and
            // take precedence for the same property.
            strStyle.Append(this.GalroZaStyle);


            return strStyle.ToString();
        }
        //###################################################################################\\
        protected override void OnInit(EventArgs e)
        {
            // The inner ID is ClientID with a _d suffix. The validators below set
            // ControlToValidate to this ID, so it must be fixed before they are created.
            myDDL.ID = this.ClientID + "_d";
            myDDL.EnableViewState = true;
            myDDL.SelectedIndexChanged += new EventHandler(myDDL_SelectedIndexChanged);
            // As a child, the list takes part in postback data loading, view state and its change
            // event; it is still drawn by Render directly rather than through the default child
            // rendering.
            this.Controls.Add(myDDL);
            // Validators are only created when the list is enabled; GalroZaReadOnly is the inverse of
            // Enabled, so GalroZaReadOnly and Enabled must be set before OnInit runs to take effect
            // here.
            if (!GalroZaReadOnly)
            {
                // The required check and the pattern check are independent; either, both or
                // neither may be added. An empty GalroZaValidateReq means no pattern check.
                if (this.GalroZaRequire || this.GalroZaValidateReq != "")
                {
                    if (this.GalroZaRequire)
                    {
                        // Validator IDs use this.ID, not ClientID, with _rf or _rv suffixes; the
                        // callouts use _crf and _crv and find their validator through
                        // TargetControlID.
                        rf = new System.Web.UI.WebControls.RequiredFieldValidator();
                        rf.ErrorMessage = this.GalroZaRequireMsg;
                        rf.ControlToValidate = myDDL.ID;
                        rf.ID = this.ID + "_rf";
                        // Each validator is hidden inline and carries the caption control ID and
                        // the lowercased zone ID as extra attributes, named after the
                        // eGalroZaValidationAttributes members.
                        rf.Attributes.Add("style", "display:none;");
                        rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), this.GalroZaCaptionCtrlID);
                        rf.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), this.GalroZaZoneID);
                        this.Controls.Add(rf);
                        
                        // Each callout is created only together with its validator, so Render can
                        // assume crf exists whenever rf does and crv whenever rv does; callouts
                        // keep no view state.
                        crf = new ValidatorCalloutExtender();
                        crf.TargetControlID = rf.ID;
                        crf.ID = this.ID + "_crf";
                        crf.EnableViewState = false;
                        this.Controls.Add(crf);
                    }

                    if (this.GalroZaValidateReq != "")
                    {
                        rv = new RegularExpressionValidator();
                        rv.ErrorMessage = this.GalroZaValidateMsg;
                        rv.ControlToValidate = myDDL.ID;
                        // The pattern is used exactly as stored in GalroZaValidateReq. A regular
                        // expression validator passes empty input, so an empty selection is caught
                        // only by the required check.
                        rv.ValidationExpression = GalroZaValidateReq;
                        rv.ID = this.ID + "_rv";
                        rv.Attributes.Add("style", "display:none;");
                        rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaCaptionCtrlID.ToString(), this.GalroZaCaptionCtrlID);
                        rv.Attributes.Add(eGalroZaValidationAttributes.GalroZaZoneID.ToString(), this.GalroZaZoneID);
                        this.Controls.Add(rv);

                        crv = new ValidatorCalloutExtender();
                        crv.TargetControlID = rv.ID;
                        crv.ID = this.ID + "_crv";
                        crv.EnableViewState = false;
                        this.Controls.Add(crv);
                    }
                }
            }
            base.OnInit(e);
        }
        private void myDDL_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-raises the inner list's change with this control as sender, and only when a
            // handler is attached.
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }
        /// <summary>
        /// Validators and callouts stay null unless OnInit created them; Render uses the null
        /// checks to decide whether to draw the table wrapper.
        /// </summary>
        RequiredFieldValidator rf;
        RegularExpressionValidator rv;
        ValidatorCalloutExtender crf;
        ValidatorCalloutExtender crv;
        protected override void Render(HtmlTextWriter writer)
        {
            // With any validator present, the list is drawn in the first cell of a one-row table;
            // without one, only the list itself is written.
            if (rv != null || rf !=null)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
            }

            // Attributes added here are pending on the writer and go onto the next begin tag,
            // which is the list's own element, so the style and class land on the list itself.
            writer.AddAttribute(HtmlTextWriterAttribute.Style, this.getStyle());
            // The class is always "txt", with GalroZaClassName appended after a space when set, for
            // example "txt wide".
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "txt" + (GalroZaClassName != "" ? " " + GalroZaClassName : ""));
            myDDL.RenderControl(writer);

            if (rv != null || rf != null)
            {
                // Closes the first cell and opens the second, whose div holds the hidden
                // validators and their callouts, with the required check first.
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddAttribute(HtmlTextWriterAttribute.Style, "display: hidden;");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);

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

                // The four end tags close, in order, the div, the second cell, the row and the
                // table.
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
        }

        
        //##################################Ods Props ################################\\

        public object GalroZaValue
        {
            get
            {
                // Returns the selected value as a string; with no selection the inner list reports
                // an empty string.
                return GetValue(SelectedValue.ToString());
            }
            set
            {
                // Null and DBNull.Value both clear the selection instead of selecting anything.
                if (value == DBNull.Value || value == null)
                {
                    this.SelectedIndex = -1;
                    return;
                }

                // Selection goes by the value's string form. If setting it throws, the value is
                // appended as a new item whose text and value are both that string, then selected
                // again; for example, 42 missing from the list adds an item 42/42 and selects it.
                try
                {
                    this.SelectedValue = value.ToString(); 
                }
                catch (Exception)
                {
                    this.Items.Add(new ListItem(value.ToString(), value.ToString()));
                    this.SelectedValue = value.ToString();
                }
            }
        }
        public string GalroZaFormat
        {
            get
            {
                // Reads as 0 when nothing has been stored.
                string strFormat = (string)ViewState["Format"];
                if (strFormat != null)
                    return strFormat;
                else
                    return "0";
            }
            set
            {
                ViewState["Format"] = value;
            }
        }
        public GalroZaControlTextAlign GalroZaAlign
        {
            get
            {
                // Unset alignment reads as Left, so getStyle writes text-align: left by default.
                object objC = ViewState["Align"];
                if (objC != null)
                    return (GalroZaControlTextAlign)objC;
                else
                    return GalroZaControlTextAlign.Left;
            }
            set
            {
                ViewState["Align"] = value;
            }
        }
        
        public string GalroZaCallbackQuery
        {
            get
            {
                string strFormat = (string)ViewState["CallbackQuery"];
                if (strFormat != null)
                    return strFormat;
                else
                    return "";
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
                string strCbMsg = (string)ViewState["CallbackMessage"];
                if (strCbMsg != null)
                    return strCbMsg;
                else
                    return "";
            }
            set
            {
                ViewState["CallbackMessage"] = value;
            }
        }
        public Color GalroZaBGColorRequire
        {
            get
            {
                // Unset colors read as Color.Empty; getStyle still writes the background rule with
                // whatever ColorTranslator.ToHtml makes of that value.
                object objC = ViewState["BGColorRequire"];
                if (objC != null)
                    return (Color)objC;
                else
                    return Color.Empty;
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
                object objC = ViewState["BGColorReadonly"];
                if (objC != null)
                    return (Color)objC;
                else
                    return Color.Empty;
            }
            set
            {
                ViewState["BGColorReadonly"] = value;
            }
        }
        /// <summary>
        /// Read-only is the inverse of the inner list's Enabled flag, not a stored value. Setting
        /// GalroZaReadOnly or Enabled writes the same flag, so the later write wins.
        /// </summary>
        public bool GalroZaReadOnly
        {
            get
            {
                return !this.myDDL.Enabled;
            }
            set
            {
                myDDL.Enabled = !value;
            }
        }
        public bool GalroZaRequire
        {
            get
            {
                // Unset means not required.
                object objC = ViewState["Require"];
                return objC != null && (bool)objC;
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
                object objC = ViewState["MaxLength"];
                if (objC != null)
                    return (int)objC;
                else
                    return 0;
            }
            set
            {
                ViewState["MaxLength"] = value;
            }
        }
        public GalroZaControlTextCase GalroZaFontCase
        {
            get
            {
                object objC = ViewState["FontCase"];
                if (objC != null)
                    return (GalroZaControlTextCase)objC;
                else
                    return GalroZaControlTextCase.None;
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
                // An empty string means no pattern; OnInit compares against empty to decide
                // whether to add the expression validator.
                string strvalidate = (string)ViewState["ValidateReq"];
                if (strvalidate != null)
                    return strvalidate;
                else
                    return "";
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
                string strMsg = (string)ViewState["ValidateMsg"];
                if (strMsg != null)
                    return strMsg;
                else
                    return "";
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
                string strMsg = (string)ViewState["RequireMsg"];
                if (strMsg != null)
                    return strMsg;
                else
                    return "";
            }
            set
            {
                ViewState["RequireMsg"] = value;
            }
        }
        public string GalroZaTooltip
        {
            get
            {
                return myDDL.ToolTip;
            }
            set
            {
                myDDL.ToolTip = value;
            }
        }
        public Unit GalroZaWidth
        {
            get
            {
                return myDDL.Width;
            }
            set
            {
                myDDL.Width = value;
            }
        }
        public Unit GalroZaHeight
        {
            get
            {
                return myDDL.Height;
            }
            set
            {
                myDDL.Height = value;
            }
        }
        public bool GalroZaVisible
        {
            get
            {
                // Maps to this control's own Visible, so hiding it also keeps the inner list and
                // the validators from rendering.
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }
        public event EventHandler BindParams;
        /// <summary>
        /// Raises BindParams with this control as sender and new empty arguments; nothing happens
        /// when no handler is attached.
        /// </summary>
        public void onBindParams()
        {
            if (BindParams != null)
                BindParams(this, new EventArgs());
        }

        //#############################################################################\\
        #region ODS-UI Params
        public SqlParameter[] GalroZaBindedParams
        {
            get
            {
                // The first read stores an empty array, so the getter never returns null, even
                // after null has been assigned.
                if (ViewState["BindedParams"] == null)
                    GalroZaBindedParams = new SqlParameter[0];
                return (SqlParameter[])ViewState["BindedParams"];
            }
            set
            {
                ViewState["BindedParams"] = value;
            }
        }
        public string GalroZaCaptionCtrlID
        {
            get
            {
                string strID = (string)ViewState["CaptionCtrlID"];
                if (strID != null)
                    return strID;
                else
                    return "";
            }
            set
            {
                ViewState["CaptionCtrlID"] = value;
            }
        }
        public string GalroZaZoneID
        {
            get
            {
                string strID = (string)ViewState["ZoneID"];
                // The zone ID is lowercased on every read; the stored casing is kept in ViewState
                // but never returned.
                return strID != null ? strID.ToLower() : "";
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
                string type = (string)ViewState["GalroZaType"];
                if (type != null)
                    return type;
                else
                    return "";
            }
            set
            {
                ViewState["GalroZaType"] = value;
            }
        }
        #endregion
        #region Auto Complete properties
        /// <summary>
        /// The auto-complete properties return fixed values, and their setters discard what is
        /// assigned, so none of these settings is stored.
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
            get
            {
                return "";
            }
            set
            {
            }
        }

        public string GalroZaACServiceMethod
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        public int GalroZaACMinPrefixLength
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public string GalroZaACContextKey
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        public int GalroZaACCompletionSetCount
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        #endregion
        public string GalroZaValidateGroup
        {
            get
            {
                string strMsg = (string)ViewState["ValidateGroup"];
                if (strMsg != null)
                    return strMsg;
                else
                    return "";
            }
            set
            {
                ViewState["ValidateGroup"] = value;
            }
        }
        public string GalroZaStyle
        {
            get
            {
                // Appended verbatim after the generated rules in getStyle, with no separator
                // added.
                string strStyle = (string)ViewState["GalroZaStyle"];
                if (strStyle != null)
                    return strStyle;
                else
                    return "";
            }
            set
            {
                ViewState["GalroZaStyle"] = value;
            }
        }
        public String GalroZaWaterText
        {
            get
            {
                return ViewState["GalroZaWaterText"] != null ? (string)ViewState["GalroZaWaterText"] : "";
            }
            set
            {
                ViewState["GalroZaWaterText"] = value;
            }
        }
        public string GalroZaClassName
        {
            get
            {
                // Empty when unset, in which case Render writes the class txt alone.
                return ViewState["GalroZaClassName"] != null ? (string) ViewState["GalroZaClassName"] : "";
            }
            set
            {
                ViewState["GalroZaClassName"] = value;
            }
        }
    }
}
