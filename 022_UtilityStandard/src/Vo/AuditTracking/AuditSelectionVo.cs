/*
 * Holds one audit selection record: the account and fleet key with expiry year and month, the
 * sample and selection date, and business details such as county, mileage, weight and SizeF.
 */
using System;

namespace Utility.Standard.Vo.AuditTracking
{
    public class AuditSelectionVo
    {
        public int AccountNbr { get; set; }
        public short FltNbr { get; set; }
        public short FltExpYear { get; set; }
        public short FltExpMonth { get; set; }
        public int SampleId { get; set; }
        public DateTime AuditSelectionDt { get; set; }
        public string BusName { get; set; }
        public string CntyCd { get; set; }
        public string SampleName { get; set; }
        public string ApplicationType { get; set; }
        public int TotalMlg { get; set; }
        public int Weight { get; set; }
        public string SizeF { get; set; }
    }
}
