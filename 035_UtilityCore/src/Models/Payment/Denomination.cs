using System;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Payment
{
    /// <summary>
    /// One row of the cash-drawer denomination grid (DenominationView partial): the face value of a
    /// bill or coin, its count and the row total.
    /// </summary>
    [Serializable]
    public class Denomination
    {
        public string billCoin { get; set; }
        public int? billAmt { get; set; }
        public decimal denTotal { get; set; }

        public Denomination()
        {
        }

        public Denomination(DenominationVo denominationVo)
        {
            this.billCoin = denominationVo.billCoin;
            this.billAmt = denominationVo.billAmt;
            this.denTotal = denominationVo.denTotal;
        }

        /// <summary>
        /// The row total, face value times count, to two places; a missing count becomes 0.
        /// </summary>
        public void createDenTotal()
        {
            denTotal = 0.00M;
            if (billAmt > 0)
            {
                decimal den = Convert.ToDecimal(StringUtil.trim(billCoin)) * Convert.ToDecimal(billAmt);
                denTotal = Convert.ToDecimal(den.ToString("0.00"));
            }
            if (billAmt == null)
                billAmt = 0;
        }

        public DenominationVo ToDenominationVo()
        {
            return new DenominationVo { billCoin = this.billCoin, billAmt = this.billAmt, denTotal = this.denTotal };
        }
    }
}
