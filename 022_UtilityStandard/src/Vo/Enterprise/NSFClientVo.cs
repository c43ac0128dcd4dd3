using System;

namespace Utility.Standard.Vo.Enterprise
{
    //To get the rows of client and Check nbr, amount and date
    public class NsfClientVo
    {
        public int AccountNo { get; set; }
        public int custUid { get; set; }
        public string CheckNbr { get; set; }
        public decimal? CheckAmt { get; set; }
        /// <summary>
        /// CheckAmt and CheckDate are nullable, so a row without cheque details holds null rather
        /// than 0 or DateTime.MinValue.
        /// </summary>
        public DateTime? CheckDate { get; set; }
    }
}
