// Stand-in for the DayPilot scheduling web controls, which cannot be had here. This is the part
// the scheduler, calendar and Gantt stand-ins share: the data-binding fields, the colours, the
// CSS class prefix and the writing of a plain HTML table of the bound events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DayPilot.Web.Ui.Enums;
using DayPilot.Web.Ui.Events;
using DayPilot.Web.Ui.Serialization;
using DayPilot.Web.Ui.Utils;

namespace DayPilot.Web.Ui
{
    /// <summary>
    /// No script is written, so DayPilot's client-side interaction, such as clicking, moving or
    /// resizing events, does not exist here.
    /// </summary>
    public abstract class DayPilotControl : DataBoundControl
    {
        public string DataIdField { get { return Get("DataIdField", ""); } set { ViewState["DataIdField"] = value; } }
        public string DataTextField { get { return Get("DataTextField", ""); } set { ViewState["DataTextField"] = value; } }
        public string DataStartField { get { return Get("DataStartField", ""); } set { ViewState["DataStartField"] = value; } }
        public string DataEndField { get { return Get("DataEndField", ""); } set { ViewState["DataEndField"] = value; } }
        public string DataResourceField { get { return Get("DataResourceField", ""); } set { ViewState["DataResourceField"] = value; } }

        /// <summary>First day shown; today unless set.</summary>
        public DateTime StartDate { get { return Get("StartDate", DateTime.Today); } set { ViewState["StartDate"] = value.Date; } }

        /// <summary>Number of days shown; 1 unless set.</summary>
        public int Days { get { return Get("Days", 1); } set { ViewState["Days"] = value; } }

        public TimeFormat TimeFormat { get { return Get("TimeFormat", TimeFormat.Clock12Hours); } set { ViewState["TimeFormat"] = value; } }
        public Color CellBorderColor { get { return Get("CellBorderColor", Color.Empty); } set { ViewState["CellBorderColor"] = value; } }
        public Color HourNameBackColor { get { return Get("HourNameBackColor", Color.Empty); } set { ViewState["HourNameBackColor"] = value; } }

        /// <summary>Put before the class names of the table (main, header, cell, event).</summary>
        public string CssClassPrefix { get { return Get("CssClassPrefix", ""); } set { ViewState["CssClassPrefix"] = value; } }

        public event BeforeEventRenderEventHandler BeforeEventRender;

        /// <summary>The events of the last data binding, kept in ViewState.</summary>
        protected List<EventData> BoundEvents
        {
            get { return Get("Events", new List<EventData>()); }
        }

        protected override HtmlTextWriterTag TagKey
        {
            get { return HtmlTextWriterTag.Div; }
        }

        protected override void PerformDataBinding(IEnumerable data)
        {
            base.PerformDataBinding(data);
            List<EventData> events = new List<EventData>();
            if (data != null)
            {
                foreach (object item in data)
                    events.Add(DataItems.Read(item, DataIdField, DataTextField, DataStartField, DataEndField, DataResourceField));
            }
            events.Sort((a, b) => a.Start.CompareTo(b.Start));
            ViewState["Events"] = events;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Subclasses set colours in CreateChildControls, so it must have run before the table.
            EnsureChildControls();
            base.Render(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClassPrefix + "main");
            writer.AddStyleAttribute(HtmlTextWriterStyle.BorderCollapse, "collapse");
            AddBorder(writer, BorderColor);
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            RenderRows(writer);
            writer.RenderEndTag();
        }

        /// <summary>Writes the &lt;tr&gt; rows of the table.</summary>
        protected abstract void RenderRows(HtmlTextWriter writer);

        protected void RenderHeaderCell(HtmlTextWriter writer, string text, Color markColor)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClassPrefix + "header");
            AddBorder(writer, CellBorderColor);
            if (!HourNameBackColor.IsEmpty)
                writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(HourNameBackColor));
            if (!markColor.IsEmpty)
                writer.AddStyleAttribute("border-bottom", "2px solid " + ColorTranslator.ToHtml(markColor));
            writer.RenderBeginTag(HtmlTextWriterTag.Th);
            writer.WriteEncodedText(text);
            writer.RenderEndTag();
        }

        /// <summary>Writes one &lt;td&gt; holding the given events, each with its start time.</summary>
        protected void RenderEventCell(HtmlTextWriter writer, IEnumerable<EventData> events)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClassPrefix + "cell");
            AddBorder(writer, CellBorderColor);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            foreach (EventData data in events)
            {
                BeforeEventRenderEventArgs args = new BeforeEventRenderEventArgs(data);
                if (BeforeEventRender != null)
                    BeforeEventRender(this, args);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClassPrefix + "event");
                if (!args.BackColor.IsEmpty)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(args.BackColor));
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.WriteEncodedText(DataItems.FormatTime(data.Start, TimeFormat) + " ");
                writer.Write(args.Html);
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        protected void RenderTextCell(HtmlTextWriter writer, string text)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClassPrefix + "cell");
            AddBorder(writer, CellBorderColor);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.WriteEncodedText(text);
            writer.RenderEndTag();
        }

        /// <summary>The bound events that start on the given day.</summary>
        protected IEnumerable<EventData> EventsOn(DateTime day)
        {
            // Only events whose start falls on the day are returned, so an event spanning several
            // days shows up in its first day's cell alone, whereas DayPilot itself draws an event
            // across its whole span.
            return BoundEvents.FindAll(e => e.Start.Date == day.Date);
        }

        protected T Get<T>(string key, T fallback)
        {
            object value = ViewState[key];
            return value == null ? fallback : (T)value;
        }

        protected static void AddBorder(HtmlTextWriter writer, Color color)
        {
            if (!color.IsEmpty)
                writer.AddStyleAttribute("border", "1px solid " + ColorTranslator.ToHtml(color));
        }
    }
}
