/*
 * Abstract data-contract base with no data members. It holds shared .NET format patterns: a
 * day-month-year date, two-decimal numbers, month-name report dates, and an instance-level nf2
 * pattern.
 */
using System;
using System.Runtime.Serialization;

namespace GenUtil.Dto.Phoenix
{
    [DataContract]
    [Serializable]
    public abstract class IrpDto
    {

        #region Static variables

        public static string sdf = "dd-MM-yyyy";
        public static String taxReturnAmountNumberFormat = "##########0.00";
        
        public static String numberFormat = "##########0.00";
        public static String QtrTaxReturnReportDateFormat = "MMMM dd, yyyy";
        public static String QtrTaxReturnReportMonthYearFormat = "MMMM yyyy";
        #endregion

        public String nf2 = "#################0.00";
    }
}
