/*
 * Builds a composite date picker: a text box checked by a date-type validator, a "..." button, and
 * a calendar popup. The calendar popup is created hidden, and all of these sit inside a
 * conditional UpdatePanel. Clicking the button causes an async postback that toggles the popup.
 * Picking a day writes it into the text box, hides the popup and refreshes the panel. A
 * ScriptManager is added first when the page has none, because the UpdatePanel cannot work without
 * one.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Bramero.Base.Controls
{
    [ToolboxData("<{0}:GalroZaDatePicker runat=server></{0}:GalroZaDatePicker>")]
    public class GalroZaDatePicker : WebControl, INamingContainer
    {
        /// <summary>
        /// The child controls are created with the instance and reused by CreateChildControls and
        /// both event handlers. Div is replaced by a real div element during CreateChildControls.
        /// </summary>
        private TextBox myText = new TextBox();
        private Button myButton = new Button();
        private Calendar myCalendar = new Calendar();
        private HtmlGenericControl Div = new HtmlGenericControl();
        private UpdatePanel upDate = new UpdatePanel();
        private CompareValidator cv = new CompareValidator();

        protected override void CreateChildControls()
        {
            // If the page has no ScriptManager, one is inserted at index 0 so that it comes before
            // the UpdatePanel added at the end of this method.
            ScriptManager mySc = ScriptManager.GetCurrent(this.Page);
            if (mySc == null)
            {
                mySc = new ScriptManager();
                mySc.ID = this.ClientID + "_sc";
                mySc.EnablePartialRendering = true;
                this.Controls.AddAt(0, mySc);
            }

            Table tb = new Table();
            TableRow tr = new TableRow();
            TableCell tc = new TableCell();

            // Child IDs are prefixed with this control's ClientID, so several pickers on one page
            // get distinct IDs.
            myText.ID = this.ClientID + "_d";
            myText.CssClass = "txt";
            tc.Controls.Add(myText);
            tr.Cells.Add(tc);

            tc = new TableCell();
            // DataTypeCheck only tests that the text parses as a date; no range or other value is
            // compared. A failure shows "*".
            cv.Operator = ValidationCompareOperator.DataTypeCheck;
            cv.Type = ValidationDataType.Date;
            cv.ErrorMessage = "*";
            cv.ControlToValidate = myText.ClientID;
            tc.Controls.Add(cv);
            tr.Cells.Add(tc);


            tc = new TableCell();

            myButton.ID = this.ClientID + "_bt";
            myButton.CssClass = "btn";
            myButton.Text = "...";
            myButton.Width = 20;
            myButton.Height = 20;
            myButton.Click += new System.EventHandler(myButton_Click);

            tc.Controls.Add(myButton);
            tr.Cells.Add(tc);

            tb.Rows.Add(tr);

            // Absolute positioning lets the calendar overlay the content below the picker instead
            // of pushing it down.
            Div = new HtmlGenericControl("div");
            Div.ID = this.ClientID + "_pup";
            Div.Attributes.Add("Style", "position:absolute; z-order:100;");

            myCalendar.SelectionChanged += new System.EventHandler(myCalendar_SelectionChanged);
            myCalendar.ID = this.ClientID + "_cal";
            Div.Controls.Add(myCalendar);
            // With server-side Visible set to false, the calendar is not rendered at all rather
            // than hidden by CSS, so the button handler must run on the server to show it.
            Div.Visible = false;

            // In Conditional mode the panel re-renders only for its own triggers or an explicit
            // Update() call.
            upDate.UpdateMode = UpdatePanelUpdateMode.Conditional;
            AsyncPostBackTrigger ayTrigger = new AsyncPostBackTrigger();
            upDate.ContentTemplateContainer.Controls.Add(tb);
            upDate.ContentTemplateContainer.Controls.Add(Div);

            // These two triggers make a button click and a calendar selection async postbacks that
            // refresh only this panel.
            ayTrigger.ControlID = myButton.ClientID;
            ayTrigger.EventName = "Click";
            upDate.Triggers.Add(ayTrigger);

            ayTrigger = new AsyncPostBackTrigger();
            ayTrigger.ControlID = myCalendar.ClientID;
            ayTrigger.EventName = "SelectionChanged";
            upDate.Triggers.Add(ayTrigger);

            this.Controls.Add(upDate);

            base.CreateChildControls();
        }

        protected void myButton_Click(object sender, EventArgs e)
        {
            // Each click flips the state, so the first click shows the calendar and the next one
            // hides it again.
            Div.Visible = !Div.Visible;
        }

        protected void myCalendar_SelectionChanged(object sender, EventArgs e)
        {
            // The format gives a four-digit year, a two-digit month and a two-digit day joined by
            // hyphens, independent of the culture.
            myText.Text = myCalendar.SelectedDate.ToString("yyyy-MM-dd");
            Div.Visible = false;
            // The calendar is already a trigger; the explicit Update() refreshes the conditional
            // panel directly as well.
            upDate.Update();

        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }
    }
}
