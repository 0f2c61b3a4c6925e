// Stand-in for the DayPilot scheduler web control, which cannot be had here. It renders a plain
// table: one column per day from StartDate, one row per resource (as a tree when TreeEnabled),
// and in each cell the bound events of that resource starting on that day. A day holding a
// separator gets a line of the separator's colour under its header.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using DayPilot.Web.Ui.Serialization;

namespace DayPilot.Web.Ui
{
    public class DayPilotScheduler : DayPilotControl
    {
        private readonly SeparatorCollection separators = new SeparatorCollection();

        /// <summary>The rows; when empty, all events go in one row.</summary>
        public ResourceCollection Resources
        {
            get
            {
                ResourceCollection resources = (ResourceCollection)ViewState["Resources"];
                if (resources == null)
                    ViewState["Resources"] = resources = new ResourceCollection();
                return resources;
            }
        }

        /// <summary>Time marks; not kept in ViewState, so they are set again on each request.</summary>
        public SeparatorCollection Separators
        {
            get { return separators; }
        }

        public bool TreeEnabled { get { return Get("TreeEnabled", false); } set { ViewState["TreeEnabled"] = value; } }
        public string TreeImageCollapse { get { return Get("TreeImageCollapse", ""); } set { ViewState["TreeImageCollapse"] = value; } }
        public string TreeImageExpand { get { return Get("TreeImageExpand", ""); } set { ViewState["TreeImageExpand"] = value; } }
        public string TreeImageNoChildren { get { return Get("TreeImageNoChildren", ""); } set { ViewState["TreeImageNoChildren"] = value; } }

        protected override void RenderRows(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            RenderHeaderCell(writer, "", Color.Empty);
            for (int i = 0; i < Days; i++)
            {
                DateTime day = StartDate.AddDays(i);
                Separator mark = separators.Find(s => s.Location.Date == day);
                RenderHeaderCell(writer, day.ToString("yyyy-MM-dd"), mark == null ? Color.Empty : mark.Color);
            }
            writer.RenderEndTag();

            if (Resources.Count == 0)
                RenderRow(writer, null, 0);
            foreach (Resource resource in Resources)
                RenderRow(writer, resource, 0);
        }

        private void RenderRow(HtmlTextWriter writer, Resource resource, int level)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClassPrefix + "rowheader");
            AddBorder(writer, CellBorderColor);
            if (level > 0)
                writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, (level * 16) + "px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            if (resource != null)
            {
                string image = resource.Children.Count == 0 ? TreeImageNoChildren
                    : resource.Expanded ? TreeImageCollapse : TreeImageExpand;
                if (TreeEnabled && image.Length > 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, ResolveClientUrl(image));
                    writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
                    writer.RenderBeginTag(HtmlTextWriterTag.Img);
                    writer.RenderEndTag();
                }
                writer.WriteEncodedText(resource.Name);
            }
            writer.RenderEndTag();

            for (int i = 0; i < Days; i++)
            {
                List<EventData> events = new List<EventData>(EventsOn(StartDate.AddDays(i)));
                if (resource != null)
                    events.RemoveAll(e => e.Resource != resource.Id);
                RenderEventCell(writer, events);
            }
            writer.RenderEndTag();

            if (resource != null && (resource.Expanded || !TreeEnabled))
            {
                foreach (Resource child in resource.Children)
                    RenderRow(writer, child, level + 1);
            }
        }
    }
}
