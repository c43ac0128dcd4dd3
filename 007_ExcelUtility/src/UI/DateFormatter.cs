using ExcelUtility.UI.Interfaces;
using System;
using System.Globalization;

namespace ExcelUtility.UI
{
    /// <summary>
    /// Day-first date formats for reports; the full format shows the time on a 24-hour or a
    /// 12-hour clock. The format strings serve both .NET and Excel cell formats.
    /// </summary>
    public class DateFormatter : IDateFormatter
    {
        private readonly bool is24HourClock;

        public DateFormatter(bool is24HourClock)
        {
            this.is24HourClock = is24HourClock;
        }

        public string DateFormat => "dd/MM/yyyy";

        public string FullDateFormat => is24HourClock ? "dd/MM/yyyy HH:mm:ss" : "dd/MM/yyyy hh:mm:ss AM/PM";

        public string DateTimeToString(DateTime value)
        {
            return value.ToString(is24HourClock ? FullDateFormat : "dd/MM/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture);
        }
    }
}
