/*
 * Extends the ASP.NET Calendar with preset GalroZaMon CSS classes, whole-week highlighting and
 * busy-day marks. Dates come from a bound DataSource: OnDataBinding resolves it to a sequence,
 * reads the start and end fields of each item and stores them as short-date strings in
 * SpecialDates. The DayRender handler parses those strings back for every cell to test whether the
 * day falls in a range. SpecialDates lives only in memory, so the marks appear only on requests
 * where DataBind ran. Moving to another month selects the new date and raises SelectionChanged.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI.Design;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Security;

using Bramero.Base.Controls;
using System.Globalization;
using Bramero.Base.BaseClass;
using System.Data.OleDb;
using System.Data;

namespace Bramero.Base.Controls
{
    [ToolboxData("<{0}:GalroZaCalendar runat=server></{0}:GalroZaCalendar>")]
    public class GalroZaCalendar : System.Web.UI.WebControls.Calendar, IPostBackDataHandler
    {
        /// <summary>
        /// Busy ranges from the last data binding, inclusive at both ends; not saved in view state.
        /// </summary>
        private List<GalroZaDateFromTo> SpecialDates = new List<GalroZaDateFromTo>();



        public GalroZaCalendar()
        {
            // A default only: a selection restored on postback replaces it.
            SelectedDate = DateTime.Now;

            DayRender += new DayRenderEventHandler(GalroZaCalendar_DayRender);
            VisibleMonthChanged += new MonthChangedEventHandler(GalroZaCalendar_VisibleMonthChanged);
        }

        /// <summary>
        /// Keeps the selection in step with the visible month: paging with the prev/next links
        /// selects e.NewDate and fires SelectionChanged as if the user had picked that date.
        /// </summary>
        void GalroZaCalendar_VisibleMonthChanged(object sender, MonthChangedEventArgs e)
        {
            this.SelectedDate = e.NewDate;
            this.OnSelectionChanged();
        }

        /// <summary>
        /// Builds the cell's class in steps. Example: for a cell with no class, in Week mode, in
        /// the selected date's week, inside a busy range and today, the class ends as
        /// GalroZaMon_select GalroZaMon_busy GalroZaMon_todaybox.
        /// </summary>
        void GalroZaCalendar_DayRender(object sender, DayRenderEventArgs e)
        {
            if (this.SelectMode == GalroZaCalendarSelectMode.Week)
            {
                // The week match compares only DateTimeTool.weekNumber of the two dates, so every
                // shown day with the same week number as the selected date gets the selected
                // style.
                if (DateTimeTool.weekNumber(e.Day.Date) == DateTimeTool.weekNumber(this.SelectedDate))
                {
                    e.Cell.CssClass = this.SelectedDayStyle.CssClass;
                }
            }

            // Each range is parsed back with DateTime.Parse under the same current culture that
            // ToShortDateString wrote it in; a range from 5 to 7 March marks 5, 6 and 7 March.
            if (this.SpecialDates.Find(dp => DateTime.Parse(dp.Start) <= e.Day.Date && DateTime.Parse(dp.End) >= e.Day.Date) != null)
            {
                e.Cell.CssClass += " GalroZaMon_busy";
            }

            if (e.Day.IsToday)
            {
                e.Cell.CssClass += " GalroZaMon_todaybox";
            }

            // Mono's Calendar applies the day styles after this event, over the cell's class, so
            // the marks also go on a box around the day's link.
            if (e.Cell.CssClass.Trim() != "")
            {
                // The trimmed class drops the leading space the appends leave when the cell had no
                // class before.
                e.Cell.Controls.AddAt(0, new LiteralControl("<div class=\"" + e.Cell.CssClass.Trim() + "\">"));
                e.Cell.Controls.Add(new LiteralControl("</div>"));
            }
        }

        /// <summary>
        /// Runs after markup has been applied, so these texts and classes replace any given
        /// declaratively.
        /// </summary>
        protected override void CreateChildControls()
        {


            this.NextMonthText = ">";
            this.PrevMonthText = "<";

            this.CssClass = "GalroZaMon_main";
            this.DayHeaderStyle.CssClass = "GalroZaMon_dayheader";
            this.NextPrevStyle.CssClass = "GalroZaMon_titleleft";
            this.OtherMonthDayStyle.CssClass = "GalroZaMon_dayother";
            this.SelectedDayStyle.CssClass = "GalroZaMon_select";
            this.TitleStyle.CssClass = "GalroZaMon_title";
            this.TodayDayStyle.CssClass = "GalroZaMon_todaybox";
            this.WeekendDayStyle.CssClass = "GalroZaMon_dayweekend";
            this.DayStyle.CssClass = "GalroZaMon_day";

            base.CreateChildControls();
        }




        /// <summary>
        /// A value missing from ViewState means Week, so whole-week highlighting is on unless set
        /// otherwise.
        /// </summary>
        [Description("Select mode (day/week/month).")]
        public GalroZaCalendarSelectMode SelectMode
        {
            get
            {
                object obj2 = this.ViewState["SelectMode"];

                if (obj2 != null)
                {
                    return (GalroZaCalendarSelectMode)obj2;
                }
                return GalroZaCalendarSelectMode.Week;
            }
            set
            {
                this.ViewState["SelectMode"] = value;
            }
        }

        /// <summary>
        /// Count of selected dates, taken from the Calendar's SelectedDates collection.
        /// </summary>
        public int Days
        {
            get
            {
                return this.SelectedDates.Count;
            }
        }



        private object _datasource;

        [Bindable(true), Category("Data"), DefaultValue((string)null), Description("The datasource that is used to populate the list items."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSource
        {
            get
            {
                return _datasource;
            }
            set
            {
                // Accepts null, an IListSource such as a DataTable or DataSet, or an IEnumerable;
                // anything else throws ArgumentException. The value is held in a field, not in
                // view state.
                if (value == null || value is IListSource || value is IEnumerable)
                {
                    _datasource = value;
                }
                else
                {
                    throw new ArgumentException("An invalid data source is being used for " + base.ID + ". A valid data source must implement either IListSource or IEnumerable. " + ((value is System.Data.DataView).ToString()));
                }
            }
        }

        /// <summary>
        /// Name of the item property that gives a range's start; empty makes the item's own
        /// ToString serve as the start.
        /// </summary>
        [Bindable(false), Category("Data"), DefaultValue(""), Description("The field in the DataSource that provides the list item's text.")]
        public string DataStartField
        {
            get
            {
                object obj2 = this.ViewState["DataStartField"];

                if (obj2 != null)
                {
                    return (string)obj2;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["DataStartField"] = value;
            }
        }

        /// <summary>
        /// Like DataStartField but for the range end; when both are empty each item becomes a
        /// one-day range.
        /// </summary>
        [Bindable(false), Category("Data"), DefaultValue(""), Description("The field in the DataSource that provides the list item's value.")]
        public string DataEndField
        {
            get
            {
                object obj2 = this.ViewState["DateEndField"];

                if (obj2 != null)
                {
                    return (string)obj2;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["DateEndField"] = value;
            }
        }

        /// <summary>
        /// Picks the table when the source is a list of lists such as a DataSet; empty means the
        /// first one.
        /// </summary>
        [Bindable(false), Category("Data"), DefaultValue(""), Description("The table used for binding when a DataSet is used as the DataSource.")]
        public string DataMember
        {
            get
            {
                object obj2 = this.ViewState["DataMember"];
                if (obj2 != null)
                {
                    return (string)obj2;
                }
                return string.Empty;
            }
            set
            {
                this.ViewState["DataMember"] = value;
            }
        }


        /// <summary>
        /// Example: for a DataSet, ContainsListCollection is true and the typed list exposes one
        /// property per table; DataMember, or the first table when it is empty, is read from the
        /// first list item to get that table's rows. A DataTable returns its default view directly.
        /// A missing member or no members raise HttpException; an untyped list collection falls
        /// back to the source itself as IEnumerable.
        /// </summary>
        private IEnumerable GetResolvedDataSource()
        {

            if (DataSource == null) return null;
            if (DataSource is IListSource)
            {


                IListSource iListSource = (IListSource)DataSource;
                IList iList = iListSource.GetList();
                if (!iListSource.ContainsListCollection)
                    return iList;
                else if ((iList != null && (iList is ITypedList)))
                {
                    PropertyDescriptorCollection pdColl = ((ITypedList)iList).GetItemProperties(new PropertyDescriptor[0]);
                    if (pdColl != null && pdColl.Count > 0)
                    {
                        PropertyDescriptor pd = null;
                        if (DataMember == null || DataMember.Length == 0)
                        {
                            pd = pdColl[0];
                        }
                        else
                        {
                            pd = pdColl.Find(DataMember, true);
                        }
                        if ((pd != null))
                        {
                            object item0 = iList[0];
                            object pdColl1 = pd.GetValue(item0);
                            if (pdColl1 != null && pdColl1 is IEnumerable)
                                return (IEnumerable)pdColl1;
                        }
                        throw new System.Web.HttpException(("The datasource does not contain a member named " + DataMember));
                    }
                    else
                        throw new System.Web.HttpException("Datasource does not contain any members.");
                }
            }
            if (DataSource is IEnumerable)
                return (IEnumerable)DataSource;
            return null;
        }


        /// <summary>
        /// Reports a change for any non-empty value posted under postDataKey, since the old value
        /// is always taken as empty; RaisePostDataChangedEvent then raises nothing.
        /// </summary>
        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string oldvalue = "";
            string newvalue = postCollection.GetValues(postDataKey)[0];

            if ((newvalue != null) && (!oldvalue.Equals(newvalue)))
            {
                return true;
            }
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }

        /// <summary>
        /// A null resolved source returns before the list is cleared, so earlier ranges stay.
        /// Otherwise the list is rebuilt; if an item fails to read or parse, the exception is
        /// swallowed and only the items before it are kept.
        /// </summary>
        protected override void OnDataBinding(EventArgs e)
        {
            base.OnDataBinding(e);
            IEnumerable IEenum = GetResolvedDataSource();
            if (IEenum == null)
                return;


            SpecialDates.Clear();

            // Presizes the list to the item count when that count is known.
            if (IEenum is ICollection)
                SpecialDates.Capacity = ((ICollection)IEenum).Count;


            try
            {

                IEnumerator IEenum1 = IEenum.GetEnumerator();
                while (IEenum1.MoveNext())
                {
                    GalroZaDateFromTo pkte = new GalroZaDateFromTo();

                    // Only the date part is kept, e.g. "2021-03-05 10:00" becomes the short date
                    // of 2021-03-05; the field must parse as a date.
                    pkte.Start = DateTime.Parse((DataStartField.Length > 0) ? (DataBinder.GetPropertyValue(IEenum1.Current, DataStartField, null))
                        : IEenum1.Current.ToString()).ToShortDateString();
                    pkte.End = DateTime.Parse((DataEndField.Length > 0) ? (DataBinder.GetPropertyValue(IEenum1.Current, DataEndField, null))
                        : IEenum1.Current.ToString()).ToShortDateString();
                    SpecialDates.Add(pkte);
                }
            }
            catch { }

        }
    }

    public class GalroZaDateFromTo
    {
        public string Start;
        public string End;
    }
}
