using System;
using System.Globalization;

namespace Bramero.Base.BaseClass
{
    public static class DateTimeTool
    {
        /// <summary>
        /// Zwraca Numer tygodnia dla przekazanej daty
        /// </summary>
        public static int weekNumber(DateTime dt)
        {
            // Uses the current culture's calendar with Monday-start weeks and a four-day first
            // week. Late-December days can get 53 where ISO 8601 gives 1.
            return CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(dt, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);    
        }
    }
}
