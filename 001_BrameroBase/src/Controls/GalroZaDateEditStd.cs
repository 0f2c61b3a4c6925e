/*
 * Date entry web control made of a text box, a calendar icon and a regular-expression validator,
 * laid out in a one-row table, plus a stylesheet and a calendar script taken from embedded
 * resources. OnInit restores the posted text before any child control exists. CreateChildControls
 * then builds the layout from ReadOnly and Enabled. GalroZaValue converts between the text and a
 * DateTime through GetValue. Format and ReadOnly persist in ViewState, while Text, BackColor and
 * the value live in the inner text box.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using Bramero.Base.Configuration;

namespace Bramero.Base.Controls
{
    [DefaultProperty("Text"),
    ValidationProperty("Text"),
    ToolboxData("<{0}:GalroZaDateEditStd runat=server></{0}:GalroZaDateEditStd>"),
    System.Drawing.ToolboxBitmap(typeof(GalroZaDateEditStd), "Resource.GalroZaDateEditStd.bmp")]
    public class GalroZaDateEditStd : WebControl
    {
        /// <summary>
        /// Created together with the control, so Text, BackColor and GalroZaValue can be read or
        /// set before CreateChildControls runs; it is only added to the control tree there.
        /// </summary>
        TextBox txtDate = new TextBox();
        Image ib;

        protected override void OnInit(EventArgs e)
        {
            // On postback the text is read straight from the posted form under this control's
            // UniqueID plus "dt". That way Text and GalroZaValue already hold the submitted date
            // during Init, before the child controls are built.
            if (Page.IsPostBack)
            {
                txtDate.Text = Page.Request.Form[UniqueID + "dt"];
            }

            // Registered per control type under the key "cal", so several instances on one page
            // emit a single script include. The include supplies the w_displayCalendar function
            // that the click handlers call.
            Page.ClientScript.RegisterClientScriptInclude(this.GetType(), "cal", Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.weeklycalendar.js"));

            base.OnInit(e);
        }

        public object GalroZaValue
        {
            get
            {
                // Both empty text and text that fails to parse give null, because GetValue turns a
                // parse failure into MinValue. For example, "abc" gives null and "2020-03-05"
                // gives that date boxed as a DateTime.
                if (txtDate.Text == "") { return null; }
                else if (DateTime.MinValue.Equals(GetValue(txtDate.Text))) { return null; }
                else
                {
                    return GetValue(txtDate.Text);
                }
            }
            set
            {
                // Formats with GalroZaFormat, by default yyyy-MM-dd, e.g. 2020-03-05; a value that
                // cannot be parsed becomes the MinValue date in that format.
                txtDate.Text = (value == null || value == DBNull.Value ? "" : GetValue(value).ToString(GalroZaFormat));
            }
        }       

        /// <summary>
        /// Parses the string form of value with DateTime.TryParse under the current culture; on
        /// failure the out variable is DateTime.MinValue, which GalroZaValue treats as no date.
        /// value must not be null.
        /// </summary>
        public DateTime GetValue(object value)
        {
            DateTime nios;
            DateTime.TryParse(value.ToString(), out nios);
            return nios;
        }

        /// <summary>
        /// Format
        /// </summary>
        public string GalroZaFormat
        {
            get
            {
                // Falls back to yyyy-MM-dd when no format was set; a set value survives postbacks
                // through ViewState.
                string str = (string)ViewState["Format"];
                if (str != null) { return str; }
                return "yyyy-MM-dd";
            }
            set
            {
                ViewState["Format"] = value;
            }
        }

        /// <summary>
        /// Readonly
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // Defaults to false. CreateChildControls reads it, so a change made after the
                // children are built reaches neither the text box nor the click handlers.
                if (ViewState["ReadOnly"] == null) { return false; }
                return (bool)ViewState["ReadOnly"];
            }
            set
            {
                ViewState["ReadOnly"] = value;
            }
        }


        /// <summary>
        /// Background color
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            // The color is kept on the inner text box, not on the wrapping control.
            get { return txtDate.BackColor; }
            set { txtDate.BackColor = value; }
        }
        #region IARxControl

        [Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)]
        public string Text
        {
            get
            {
                return txtDate.Text;
            }

            set
            {
                txtDate.Text = value;
            }
        }

        #endregion

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }

        protected override void CreateChildControls()
        {
            // Goes into the page header when the header runs server-side; otherwise the link is
            // placed inside this control's own output.
            LiteralControl lcss = new LiteralControl("<link rel='stylesheet' type='text/css' href='" + Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.calendar.css") + "' />");

            if (this.Page.Header != null)
            {
                this.Page.Header.Controls.Add(lcss);
            }
            else
            {
                this.Controls.Add(lcss);
            }

            // The text box ID is this control's ID plus "dt", and the client script locates it by
            // ClientID plus "dt".
            txtDate.ID = ID + "dt";
            txtDate.ReadOnly = this.ReadOnly;

            // Calendar popups on double-click and on the icon are wired only when the control is
            // enabled and not read-only.
            if (Enabled && !this.ReadOnly)
            {
                txtDate.Attributes.Add("ondblclick", "javascript:w_displayCalendar('" + this.ClientID + "dt',null); void(0);");
            }

            ib = new Image();
            ib.ImageUrl = Page.ClientScript.GetWebResourceUrl(this.GetType(), "Bramero.Base.Controls.Resource.Calendar.png");

            if (Enabled && !this.ReadOnly)
            {
                ib.Attributes.Add("onclick", "javascript:w_displayCalendar('" + this.ClientID + "dt',null);");
                ib.Attributes.Add("style", "cursor:pointer;");
            }


            // One row with four cells in order: text box, spacer, icon, and the validator, whose
            // message is a single asterisk.
            Table tbl = new Table();
            tbl.CellPadding = 0;
            tbl.CellSpacing = 0;
            TableRow tr = new TableRow();
            TableCell tc = new TableCell();
            txtDate.Visible = true;
            if (Configure.JQUERY_TIP)
            {
                txtDate.CssClass = "txt" + ((ToolTip != "") ? " tips" : "");
            }
            else
            {
                txtDate.CssClass = "txt";
            }

            txtDate.EnableViewState = true;

            tc.Controls.Add(txtDate);
            tr.Cells.Add(tc);

            tc = new TableCell();
            tc.Text = "&nbsp;";
            tr.Cells.Add(tc);

            tc = new TableCell();
            tc.Controls.Add(ib);
            tr.Cells.Add(tc);

            tc = new TableCell();
            RegularExpressionValidator reval = new RegularExpressionValidator();
            reval.ControlToValidate = txtDate.ID;
            // Accepts only yyyy-MM-dd with month-aware day ranges. February allows days 1 to 29 in
            // any year. A custom GalroZaFormat that differs will fail this check.
            reval.ValidationExpression = @"^[0-9]{4}-(((0[13578]|(10|12))-(0[1-9]|[1-2][0-9]|3[0-1]))|(02-(0[1-9]|[1-2][0-9]))|((0[469]|11)-(0[1-9]|[1-2][0-9]|30)))$";
            reval.ErrorMessage = "*";
            tc.Controls.Add(reval);
            tr.Cells.Add(tc);

            tbl.Rows.Add(tr);
            Controls.Add(tbl);

            base.CreateChildControls();
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Wraps the whole rendered control in a div.
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            base.Render(writer);
            writer.RenderEndTag();
        }
    }
}
