/*
 * Sets a DisplayFormatAttribute's DataFormatString at construction from a format kind, wrapping an
 * application format constant in a composite placeholder of the form "{0:...}".
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// DisplayFormatAttribute whose DataFormatString can come from a DisplayFormatType: the
    /// application's date, date-time or 24-hour date-time format. The HTML helper reads it as a
    /// DisplayFormatAttribute.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class cDisplayFormatAttribute : DisplayFormatAttribute
    {
        /// <summary>
        /// Leaves DataFormatString at its inherited default, so it can still be set with a named
        /// argument.
        /// </summary>
        public cDisplayFormatAttribute()
        {
        }

        public cDisplayFormatAttribute(DisplayFormatType displayFormatType)
        {
            // A value outside the three members matches no case, so DataFormatString stays unset.
            switch (displayFormatType)
            {
                case DisplayFormatType.DateFormat:
                    this.DataFormatString = "{0:" + Constants.MvcFormatDate + "}";
                    break;
                case DisplayFormatType.DateTimeFormat:
                    this.DataFormatString = "{0:" + Constants.MvcFormatDateTime + "}";
                    break;
                case DisplayFormatType.DateTimeFormat24Hrs:
                    // Appends HH:mm:ss, a 24-hour clock, to the date-only format, so a date format
                    // F gives "{0:F HH:mm:ss}".
                    this.DataFormatString = "{0:" + Constants.MvcFormatDate + " HH:mm:ss}";
                    break;
            }
        }

        public enum DisplayFormatType
        {
            DateFormat,
            DateTimeFormat,
            DateTimeFormat24Hrs
        }
    }
}
