// Stand-in for the DayPilot calendar web control, which cannot be had here. It renders a plain
// table with one row per day from StartDate: the date, then the bound events starting that day.
using System;
using System.Drawing;
using System.Web.UI;

namespace DayPilot.Web.Ui
{
    public class DayPilotCalendar : DayPilotControl
    {
        protected override void RenderRows(HtmlTextWriter writer)
        {
            for (int i = 0; i < Days; i++)
            {
                DateTime day = StartDate.AddDays(i);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                RenderHeaderCell(writer, day.ToString("yyyy-MM-dd"), Color.Empty);
                RenderEventCell(writer, EventsOn(day));
                writer.RenderEndTag();
            }
        }
    }
}
