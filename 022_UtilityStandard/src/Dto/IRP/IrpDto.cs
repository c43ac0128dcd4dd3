/*
 * Abstract serializable base that only carries date and number format patterns; nf2 is per
 * instance, while the static ones are shared and writable by any code.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    [Serializable]
    public abstract class IrpDto
    {
        public string nf2 = "#################0.00";
        public static string sdf = "MM-dd-yyyy";
        public static string taxReturnAmountNumberFormat = "##########0.00";
        public static string numberFormat = "##########0.00";
        public static string QtrTaxReturnReportDateFormat = "MMMM dd, yyyy";
        public static string QtrTaxReturnReportMonthYearFormat = "MMMM yyyy";
    }
}
