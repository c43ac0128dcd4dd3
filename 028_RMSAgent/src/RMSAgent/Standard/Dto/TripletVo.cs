using System;

namespace RMSAgent.Standard.Dto
{
    /// <summary>
    /// Running debit totals of one payment date (formatted date, CAD total, USD total), used to check that credits and debits balance.
    /// </summary>
    public class TripletVo
    {
        public string PaymentDate { get; set; }
        public decimal DebitCad { get; set; }
        public decimal DebitUsd { get; set; }
    }
}
