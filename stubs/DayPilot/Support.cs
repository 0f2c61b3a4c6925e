// Stand-in for the DayPilot scheduling web controls, which cannot be had here. This file holds
// the small types the stand-in controls use: the time format, the bound-event record kept in
// ViewState, the render hook for each event, the resource rows and the separators.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web.UI;
using DayPilot.Web.Ui.Enums;
using DayPilot.Web.Ui.Serialization;

namespace DayPilot.Web.Ui.Enums
{
    public enum TimeFormat
    {
        Clock12Hours,
        Clock24Hours
    }
}

namespace DayPilot.Web.Ui.Serialization
{
    /// <summary>One bound event, as the controls keep it in ViewState between postbacks.</summary>
    [Serializable]
    public class EventData
    {
        public string Id;
        public string Text;
        public DateTime Start;
        public DateTime End;
        public string Resource;
    }
}

namespace DayPilot.Web.Ui.Events
{
    /// <summary>Lets a page change the text or colour of an event cell just before it is written.</summary>
    public class BeforeEventRenderEventArgs : EventArgs
    {
        public BeforeEventRenderEventArgs(EventData data)
        {
            Data = data;
            Html = System.Web.HttpUtility.HtmlEncode(data.Text);
        }

        public EventData Data { get; private set; }
        public string Html { get; set; }
        public Color BackColor { get; set; }
    }

    public delegate void BeforeEventRenderEventHandler(object sender, BeforeEventRenderEventArgs e);
}

namespace DayPilot.Web.Ui.Utils
{
    /// <summary>Reads bound data items and formats times.</summary>
    public static class DataItems
    {
        public static EventData Read(object item, string idField, string textField, string startField, string endField, string resourceField)
        {
            return new EventData
            {
                Id = Field(item, idField),
                Text = Field(item, textField),
                Start = Convert.ToDateTime(DataBinder.Eval(item, startField)),
                End = Convert.ToDateTime(DataBinder.Eval(item, endField)),
                Resource = Field(item, resourceField)
            };
        }

        public static string FormatTime(DateTime time, TimeFormat format)
        {
            return time.ToString(format == TimeFormat.Clock24Hours ? "HH:mm" : "h:mm tt", System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string Field(object item, string field)
        {
            if (string.IsNullOrEmpty(field))
                return "";
            object value = DataBinder.Eval(item, field);
            return value == null ? "" : value.ToString();
        }
    }
}

namespace DayPilot.Web.Ui
{
    /// <summary>A scheduler row; Id is matched against the events' resource field.</summary>
    [Serializable]
    public class Resource
    {
        public Resource()
        {
            Children = new ResourceCollection();
            Expanded = true;
        }

        public Resource(string name, string id)
            : this()
        {
            Name = name;
            Id = id;
        }

        public string Name { get; set; }
        public string Id { get; set; }
        public bool Expanded { get; set; }
        public ResourceCollection Children { get; private set; }
    }

    [Serializable]
    public class ResourceCollection : List<Resource>
    {
    }

    /// <summary>A coloured mark at a point in time.</summary>
    public class Separator
    {
        public Separator(DateTime location, Color color)
        {
            Location = location;
            Color = color;
        }

        public DateTime Location { get; private set; }
        public Color Color { get; private set; }
    }

    public class SeparatorCollection : List<Separator>
    {
        public void Add(DateTime location, Color color)
        {
            Add(new Separator(location, color));
        }
    }
}
