/*
 * Static helpers that read a date's month or year and convert dates to and from strings; the three
 * string-producing helpers swallow exceptions and return null instead.
 */
using System;

namespace com.welvidex.feecalc.util
{
    public class DateTimeUtil
    {
        /**
         * Takes in a date
         */

        public static int getMonth(DateTime d1)
        {

            int cal1 = d1.Month;

            return cal1;
        }

        public static int getYear(DateTime d1)
        {
            int year = d1.Year;
            return year;
        }

        public static string getDateAsYYYYMM(DateTime date)
        {
            string FY = null;
            string CY = null;
            string finalStr = null;


            FY = (date.Month).ToString();
            CY = (date.Year).ToString();

            try
            {


                string sFormat = @"yyyyMM";
                // For 5 March 2024 this yields "202403".
                finalStr = date.ToString(sFormat);
            }
            catch (Exception)
            { }
            return finalStr;
        }
        public static string getDate(DateTime date, string format)
        {
            string finalStr = null;
            try
            {
                // An invalid format string throws FormatException, which is swallowed, so null
                // comes back.
                finalStr = ((date).ToString(format)).ToString();
            }
            catch (Exception)
            { }
            return finalStr;
        }

        public static string getDateAsYYYY_MM_dd(int year, int month, int date)
        {
            string finalStr = null;
            try
            {


                string yr = year.ToString();
                string mon = month.ToString();
                string dt = date.ToString();

                // Parts are not zero-padded, so (2024, 3, 5) gives "2024-3-5"; the parse only
                // checks that the date exists, so (2024, 2, 30) returns null.
                string value = yr + @"-" + mon + @"-" + dt;

                DateTime yrDate = System.Convert.ToDateTime(value);

                finalStr = value.ToString();
            }
            catch (Exception)
            { }
            return finalStr;
        }

        public static DateTime addMonthsToDate(String date, int months)
        {
            // Parsing happens outside the try, so an unreadable string throws; AddMonths moves to
            // the month's last day when the day doesn't fit, so 31 January 2024 plus one month is
            // 29 February 2024.
            DateTime dt = System.Convert.ToDateTime(date);
            try
            {
                dt = dt.AddMonths(months);

            }
            catch (Exception)
            { }
            return dt;
        }

    }


}
