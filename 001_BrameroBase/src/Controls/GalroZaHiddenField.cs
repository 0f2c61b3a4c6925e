/*
 * Extends HiddenField with the ViewState-backed settings shared by the IARxControl form controls,
 * plus an optional database check. GalroZaValue is the typed view of Value: empty maps to null,
 * and any font case that is set is applied on reading. cv_ServerValidate first raises BindParams
 * so subscribers can set GalroZaBindedParams. It then runs GalroZaCallbackQuery against the
 * configured SQL Server connection and passes only when the scalar result parses as a positive
 * integer. The size, tooltip, autocomplete, caption and zone members return fixed values and
 * ignore assignment, and rendering is the plain hidden input.
 */
using Bramero.Base.Configuration;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Design;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using Bramero.Base.Controls.Support;
using Bramero.Tools.DataAccess;

namespace Bramero.Base.Controls {

    [ToolboxBitmap(typeof(GalroZaTextBox), "Resource.GalroZaTextBox.bmp"),
    ToolboxData("<{0}:GalroZaHiddenField runat=server />"),
    ValidationProperty("Value")
    ]
    public class GalroZaHiddenField : HiddenField, IARxControl {

        private RequiredFieldValidator rf;
        private RegularExpressionValidator rv;
        private CustomValidator cv;
        private ValidatorCalloutExtender crf;
        private ValidatorCalloutExtender crv;
        private ValidatorCalloutExtender ccv;
        /// <summary>
        /// Parameters for GalroZaCallbackQuery, supplied by a BindParams handler just before the query
        /// runs; they are not kept in ViewState, so they must be supplied again on every postback.
        /// </summary>
        private System.Data.SqlClient.SqlParameter[] pGalroZaBindedParams;

        public string ClientScript = "true";

        /// <summary>
        /// null becomes ""; anything else goes through ToString, so DBNull.Value also gives "".
        /// </summary>
        public string GetValue(object value) {
            return value == null ? "" : (value).ToString();
        }

        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        private string getStyle() {
            StringBuilder sb = new StringBuilder();

            return sb.ToString();
        }

        protected override void OnInit(System.EventArgs e) {
            base.OnInit(e);
        }

        /// <summary>
        /// Has the ServerValidate signature, so it takes effect only once attached to a
        /// CustomValidator's ServerValidate event.
        /// </summary>
        private void cv_ServerValidate(object source, ServerValidateEventArgs args) {
            // Raised first so subscribers can fill GalroZaBindedParams with values from the current
            // request before the query executes.
            onBindParams();
            try {
                // The scalar is turned to text and parsed as an int: "3" passes, while "0" or "-1"
                // fails. A null result, non-numeric text or a database error throws and lands in
                // the catch.
                if (int.Parse(SqlHelper.ExecuteScalar(Configure.ConnectionStringMSSQL, CommandType.Text, GalroZaCallbackQuery, GalroZaBindedParams).ToString()) > 0) {
                    args.IsValid = true;
                } else {
                    args.IsValid = false;
                }
            } catch (Exception e) {
                // The validator's message is replaced by the exception text for this failure.
                cv.ErrorMessage = e.Message;
                args.IsValid = false;
            }
        }

        protected override void Render(HtmlTextWriter writer) {
            // Only the base hidden input is written; the style, colour, case and validation
            // settings do not change the markup.
            base.Render(writer);
        }

        #region 기본property
        [Browsable(false)]
        public object GalroZaValue {
            get {
                string value = "";
                // An empty Value becomes null, so the case switch below leaves it untouched.
                value = Value == "" ? null : GetValue(Value);
                switch (GalroZaFontCase) {
                    case GalroZaControlTextCase.Lower:
                        if (value != null)
                            value = value.ToLower();
                        break;

                    case GalroZaControlTextCase.Upper:
                        if (value != null)
                            value = value.ToUpper();
                        break;

                    case GalroZaControlTextCase.Title:
                        // ToTitleCase uses the current culture and keeps words that are already
                        // all capitals: "hello WORLD" becomes "Hello WORLD".
                        if (value != null)
                            value = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value);
                        break;

                    // None and Password return the value unchanged.
                    default:
                        value = value;
                        break;
                }
                return value;
            }
            set {
                // null and DBNull both store ""; other values go through GetValue, and no case
                // transform is applied on write.
                Value = value == null || value == DBNull.Value ? "" : GetValue(value);
            }
        }

        [Category("Bramero"),
        Description("The string format for database return value."),
        Browsable(true),
        DefaultValue("")
        ]
        public string GalroZaFormat {
            get {
                string temp = (string)this.ViewState["Format"];
                // Defaults to "0", not "", when unset.
                return temp == null ? "0" : temp; ;
            }
            set {
                this.ViewState["Format"] = value;
            }
        }

        [Category("Bramero"),
        Description("The text align in this control."),
        Browsable(true),
        DefaultValue("Left")
        ]
        public GalroZaControlTextAlign GalroZaAlign {
            get {
                object temp = this.ViewState["Align"];
                return temp == null ? GalroZaControlTextAlign.Left : (GalroZaControlTextAlign)temp;
            }
            set {
                this.ViewState["Align"] = value;
            }
        }

        [Category("Bramero"),
       Description("The SQL command to confirm value is right."),
       Browsable(true),
       DefaultValue("")
       ]
        public string GalroZaCallbackQuery {
            get {
                // The query must yield one value whose text parses as an int; cv_ServerValidate
                // treats any result above zero as valid.
                string temp = (string)this.ViewState["CallbackQuery"];
                return temp == null ? "" : temp;
            }
            set {
                this.ViewState["CallbackQuery"] = value;
            }
        }

        [Category("Bramero"),
        Description("The message to display when the SQL fail."),
        Browsable(true),
        DefaultValue("")
        ]
        public string GalroZaCallbackMessage {
            get {
                string temp = (string)this.ViewState["CallbackMessage"];
                return temp == null ? "" : temp;
            }
            set {
                this.ViewState["CallbackMessage"] = value;
            }
        }

        [Category("Bramero"),
        Description("The color to display when this control is required but has no value."),
        Browsable(true),
        DefaultValue("Empty")
        ]
        public Color GalroZaBGColorRequire {
            get {
                object temp = this.ViewState["BGColorRequire"];
                // Color.Empty when unset, as is the read-only colour below.
                return temp == null ? Color.Empty : (Color)temp;
            }
            set {
                this.ViewState["BGColorRequire"] = value;
            }
        }

        [Category("Bramero"),
        Description("The color to display when this control is readonly."),
        Browsable(true),
        DefaultValue("Empty")
        ]
        public Color GalroZaBGColorReadonly {
            get {
                object temp = this.ViewState["BGColorReadonly"];
                return temp == null ? Color.Empty : (Color)temp;
            }
            set {
                this.ViewState["BGColorReadonly"] = value;
            }
        }

        [Category("Bramero"),
        Description("To indicate readonly."),
        Browsable(true),
        DefaultValue(false)
        ]
        public bool GalroZaReadOnly {
            get {
                // Kept in ViewState on its own and, unlike GalroZaCheckBoxList's version, not tied
                // to Enabled.
                object temp = this.ViewState["ReadOnly"];
                return temp == null ? false : (bool)temp;
            }
            set {
                this.ViewState["ReadOnly"] = value;
            }
        }

        [Category("Bramero"),
       Description("To indicate required."),
       Browsable(true),
       DefaultValue(false)
       ]
        public bool GalroZaRequire {
            get {
                object temp = this.ViewState["Require"];
                return temp == null ? false : (bool)temp;
            }
            set {
                this.ViewState["Require"] = value;
            }
        }

        [Category("Bramero"),
        Description("The maximum number of characters."),
        Browsable(true),
        DefaultValue(0)
        ]
        public int GalroZaMaxLength {
            get {
                object temp = this.ViewState["MaxLength"];
                return temp == null ? 0 : (int)temp;
            }
            set {
                this.ViewState["MaxLength"] = value;
            }
        }

        [Category("Bramero"),
        Description("To transform the text."),
        Browsable(true),
        DefaultValue("None")
        ]
        public GalroZaControlTextCase GalroZaFontCase {
            get {
                // Read only by GalroZaValue's getter; the stored Value itself keeps its original
                // case.
                object temp = this.ViewState["FontCase"];
                return temp == null ? GalroZaControlTextCase.None : (GalroZaControlTextCase)temp;
            }
            set {
                this.ViewState["FontCase"] = value;
            }
        }

        [Category("Bramero"),
        Description("To validate value."),
        Browsable(true),
        DefaultValue("")
        ]
        public string GalroZaValidateReq {
            get {
                string temp = (string)this.ViewState["ValidateReq"];
                return temp == null ? "" : temp;
            }
            set {
                this.ViewState["ValidateReq"] = value;
            }
        }

        [Category("Bramero"),
        Description("To validate value fail message."),
        Browsable(true),
        DefaultValue("")
        ]
        public string GalroZaValidateMsg {
            get {
                string temp = (string)this.ViewState["ValidateMsg"];
                return temp == null ? "" : temp;
            }
            set {
                this.ViewState["ValidateMsg"] = value;
            }
        }

        [Category("Bramero"),
        Description("To validate require fail message."),
        Browsable(true),
        DefaultValue("")
        ]
        public string GalroZaRequireMsg {
            get {
                string temp = (string)this.ViewState["RequireMsg"];
                return temp == null ? "" : temp;
            }
            set {
                this.ViewState["RequireMsg"] = value;
            }
        }

        [Browsable(false)]
        public string GalroZaTooltip {
            // Always ""; any assignment is discarded.
            get {
                return "";
            }
            set {

            }
        }

        [Browsable(false),
        DefaultValue(typeof(Unit), "")]
        public Unit GalroZaWidth {
            // Always a zero Unit, whatever is assigned; the int 0 converts implicitly to Unit.
            // Height below behaves the same.
            get {
                return 0;
            }
            set {
            }
        }

        [Browsable(false),
        DefaultValue(typeof(Unit), "")]
        public Unit GalroZaHeight {
            get {
                return 0;
            }
            set {
            }
        }

        [Browsable(false)]
        public bool GalroZaVisible {
            get {
                // Forwards to Control.Visible, so hiding it also stops the hidden input from
                // rendering.
                return this.Visible;
            }
            set {
                this.Visible = value;
            }
        }

        [Category("Bramero"),
        Description("Control Data Type."),
        Browsable(true),
        DefaultValue("")
        ]
        public string GalroZaType {
            get {
                string temp = (string)this.ViewState["GalroZaType"];
                return temp == null ? "" : temp;
            }
            set {
                this.ViewState["GalroZaType"] = value;
            }
        }
        #endregion

        #region Visual Parameter

        /// <summary>
        /// Raised synchronously. With no subscribers, GalroZaBindedParams keeps whatever was last
        /// assigned on this instance, which is null on a fresh request.
        /// </summary>
        public event EventHandler BindParams;

        /// <summary>
        /// With no subscribers this does nothing.
        /// </summary>
        public void onBindParams() {
            if (BindParams != null)
                BindParams(this, new EventArgs());
        }

        [Browsable(false)]
        public System.Data.SqlClient.SqlParameter[] GalroZaBindedParams {
            get { return pGalroZaBindedParams; }
            set { pGalroZaBindedParams = value; }
        }
        #endregion

        #region AutoComplete
        [Browsable(false)]
        public bool GalroZaACEnable {
            // Every autocomplete member returns false, null or 0 and drops assigned values.
            get {
                return false;
            }

            set {

            }
        }

        [Browsable(false)]
        public string GalroZaACServicePath {
            get {
                return null;
            }
            set {

            }
        }

        [Browsable(false)]
        public string GalroZaACServiceMethod {
            get {
                return null;
            }
            set {

            }
        }

        [Browsable(false)]
        public int GalroZaACMinPrefixLength {
            get {
                return 0;
            }
            set {

            }
        }

        [Browsable(false)]
        public string GalroZaACContextKey {
            get {
                return null;
            }
            set {

            }
        }

        [Browsable(false)]
        public int GalroZaACCompletionSetCount {
            get {
                return 0;
            }
            set {

            }
        }
        #endregion

        #region GalroZaGroup
        public string GalroZaValidateGroup {
            get {
                string temp = (string)this.ViewState["ValidateGroup"];
                return temp == null ? "" : temp;
            }
            set {
                this.ViewState["ValidateGroup"] = value;
            }
        }

        [Category("Bramero"),
        Description("Show this control is for user to input caption."),
       Browsable(true),
       DefaultValue(null)
       ]
        public string GalroZaCaptionCtrlID {
            // The caption and zone IDs are always null, and assignments to them are dropped.
            get { return null; }
            set { }
        }

        [Category("Bramero"),
        Description("Used with Caption, to indicate this control's group."),
       Browsable(true),
       DefaultValue(null)
       ]
        public string GalroZaZoneID {
            get { return null; }
            set { }
        }
        #endregion

        [Category("Bramero"),
        Description("The white-space of this control(like pading,margin)."),
        Browsable(true),
        DefaultValue("")
        ]
        public string GalroZaStyle {
            get {
                // Stored under the key "GalroZaStyle"; this class does not write it into the
                // markup.
                string temp = (string)this.ViewState["GalroZaStyle"];
                return temp == null ? "" : temp;
            }
            set {
                this.ViewState["GalroZaStyle"] = value;
            }
        }

        [Category("Bramero"),
        Description("Control preview wather mark."),
        Browsable(true),
        DefaultValue("")
        ]
        public string GalroZaWaterText {
            get {
                string temp = (string)this.ViewState["GalroZaWaterText"];
                return temp == null ? "" : temp;
            }
            set {
                this.ViewState["GalroZaWaterText"] = value;
            }
        }

        [Category("Bramero"),
        Description("Where is this control in the form."),
        Browsable(true),
        DefaultValue("")
        ]
        public string GalroZaClassName {
            // Defaults to ""; like GalroZaStyle, it is kept but not rendered by this class.
            get {
                string temp = (string)this.ViewState["GalroZaClassName"];
                return temp == null ? "" : temp;
            }
            set {
                this.ViewState["GalroZaClassName"] = value;
            }
        }
    }
}
