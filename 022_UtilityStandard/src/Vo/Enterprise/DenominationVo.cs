/*
 * Computes the money total for one denomination row: createDenTotal multiplies the text value
 * billCoin by the count billAmt into denTotal at two decimals.
 */
using Utility.Standard.Util;
using System;

namespace Utility.Standard.Vo.Enterprise
{
    public class DenominationVo
    {
        #region METHODS

        public string billCoin { get; set; }
        public int? billAmt { get; set; }
        public decimal denTotal { get; set; }

        //<summary>
        //Calculating Denomination Total
        //</summary>
        public void createDenTotal()
        {
            denTotal = 0.00M;
            // A null billAmt fails this lifted comparison, so a null, zero or negative count
            // leaves denTotal at 0.
            if (billAmt > 0)
            {
                decimal den = Convert.ToDecimal(StringUtil.trim(billCoin)) * Convert.ToDecimal(billAmt);
                // For example, "0.25" times 3 gives 0.75, which is formatted as "0.75" and parsed
                // back, so the stored product keeps at most two decimals.
                denTotal = Convert.ToDecimal(den.ToString("0.00"));
            }
            // This runs after the total, so a null count is only normalized to 0 and never
            // multiplied.
            if (billAmt == null)
                billAmt = 0;
        }
        #endregion
    }
}
