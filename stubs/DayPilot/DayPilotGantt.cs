// Stand-in for the DayPilot Gantt web control, which cannot be had here. It renders a plain
// table with one row per bound event (task): its text, then its start and end.
using System.Drawing;
using System.Web.UI;
using DayPilot.Web.Ui.Serialization;
using DayPilot.Web.Ui.Utils;

namespace DayPilot.Web.Ui
{
    public class DayPilotGantt : DayPilotControl
    {
        protected override void RenderRows(HtmlTextWriter writer)
        {
            foreach (EventData task in BoundEvents)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                RenderHeaderCell(writer, task.Text, Color.Empty);
                RenderTextCell(writer, task.Start.ToString("yyyy-MM-dd ") + DataItems.FormatTime(task.Start, TimeFormat)
                    + " - " + task.End.ToString("yyyy-MM-dd ") + DataItems.FormatTime(task.End, TimeFormat));
                writer.RenderEndTag();
            }
        }
    }
}
