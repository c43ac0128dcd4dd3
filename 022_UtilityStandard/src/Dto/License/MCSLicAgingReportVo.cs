/*
 * Carries account, licence, supplement and invoice values, dates, an amount and a day count as
 * plain settable properties. It has no logic, no copy constructor and no encrypted string form.
 */
using System;

namespace Utility.Standard.Dto.License
{
    public class MCSLicAgingReportVo
    {
        public int AccountNo { get; set; }
        public short LicNo { get; set; }
        public short LicExpYear { get; set; }
        public int SupNo { get; set; }
        public int InvoiceNo { get; set; }
        public DateTime InvoiceDate { get; set; }
        public DateTime SuppEffDate { get; set; }
        public decimal InvoiceDueAmt { get; set; }
        public string SupTypeInd { get; set; }
        public int NoOfDays { get; set; }
        public string LicType { get; set; }
    }
}
