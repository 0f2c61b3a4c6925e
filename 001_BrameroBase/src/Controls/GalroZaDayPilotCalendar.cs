/*
 * A DayPilot calendar that takes its colours from the shared style schema and writes a client
 * script before its own markup. OnInit fetches the schema and flags the calendar for registration,
 * and it must run before CreateChildControls, which reads the schema's colours. Render writes the
 * script and then the base calendar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DayPilot.Web.Ui;

namespace Bramero.Base.Controls
{
    [
    DefaultProperty("Text"),
    ToolboxData("<{0}:GalroZaDayPilotCalendar runat=server></{0}:GalroZaDayPilotCalendar>")
    ]
    public class GalroZaDayPilotCalendar : DayPilotCalendar
    {
        private Support.GalroZaStyle StyleSchema;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            StyleSchema = Support.Support.getGalroZaStyle(this);
            StyleSchema.registerDayPilotCal = true;
        }

        protected override void CreateChildControls()
        {
            // Both border colours parse the schema's BorderColor string with
            // ColorTranslator.FromHtml, and the hour column takes the unselected gradient end
            // colour.
            BorderColor = ColorTranslator.FromHtml(StyleSchema.BorderColor);
            CellBorderColor = ColorTranslator.FromHtml(StyleSchema.BorderColor);
            HourNameBackColor = ColorTranslator.FromHtml(StyleSchema.GradientUnselectedEnd);
            CssClassPrefix = "GalroZaCal_";
            base.CreateChildControls();
        }

        protected override void Render(HtmlTextWriter output)
        {
            output.Write(getJS());
            base.Render(output);
        }

        private string getJS()
        {
            StringBuilder sb = new StringBuilder();

            // Defines a global createEvent that opens a modal at New.aspx with start, end and
            // resource in the query string. When the modal closes with result "OK", dps1 is
            // refreshed by callback, and its selection is cleared in either case.
            sb.Append("<script type=\"text/javascript\">function createEvent(start, end, resource) {");
            sb.Append("var modal = new DayPilot2.Modal();");
            sb.Append("modal.top = 60;");
            sb.Append("modal.width = 300;");
            sb.Append("modal.opacity = 0;");
            sb.Append("modal.border = \"10px solid #d0d0d0\";");
            sb.Append("modal.closed = function() { ");
            sb.Append("    if(this.result == \"OK\") { ");
            sb.Append("        dps1.commandCallBack('refresh'); ");
            sb.Append("    }");
            sb.Append("    dps1.clearSelection();");
            sb.Append("};");
            sb.Append("modal.height = 250;");
            sb.Append("modal.showUrl(\"New.aspx?start=\" + start.toStringSortable() + \"&end=\" + end.toStringSortable() + \"&r=\" + resource);");
            sb.Append("}</script>");
            return sb.ToString();
        }

    }
}
