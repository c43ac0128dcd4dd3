using System;

namespace RMSAgent.Standard.Dto
{
    /// <summary>
    /// One row of ACCOUNTING_CONTROL: a running total (count or amount) per scan number and total code.
    /// </summary>
    public class AccountingControlDto
    {
        public int ScanNumber { get; set; }
        public string TotalCode { get; set; }
        public decimal TotalQty { get; set; }
        public DateTime UpdateDatetime { get; set; }
        public string UpdateUser { get; set; }
    }
}
