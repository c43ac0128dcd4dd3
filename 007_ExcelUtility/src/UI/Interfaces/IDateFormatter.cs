/*
 * Contract for turning a DateTime into display text, with date and full-date format strings.
 */
using System;

namespace ExcelUtility.UI.Interfaces
{
    public interface IDateFormatter
    {
        string DateTimeToString(DateTime value);
        string DateFormat { get; }
        string FullDateFormat { get; }
    }

}
