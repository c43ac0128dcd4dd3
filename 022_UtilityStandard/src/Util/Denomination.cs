/*
 * Holds one bill or coin value as text, how many of it there are, and their total value. The
 * constructor and createDenTotal derive the total from the other two, but the setters do not, so
 * call createDenTotal after changing the value or the count.
 */
using System;

namespace Utility.Standard.Util
{
    [Serializable]
    public class Denomination
    {
        private string billCoin;
        private int billAmt;
        private double denTotal;

        public Denomination()
        {

        }
        public Denomination(string billCoin, int billAmt)
        {
            this.billCoin = billCoin;
            this.billAmt = billAmt;
            if (billAmt != 0)
            {
                // billCoin must parse as a number here; for example "5" with a count of 3 gives
                // 15.
                this.denTotal = billAmt * Convert.ToDouble(billCoin);
            }
        }

        public string getBillCoin()
        {
            return billCoin;
        }

        public void setBillCoin(string billCoin)
        {
            this.billCoin = billCoin;
        }

        public int getBillAmt()
        {
            return billAmt;
        }

        public void setBillAmt(int billAmt)
        {
            this.billAmt = billAmt;
        }

        public double getDenTotal()
        {
            return denTotal;
        }

        public void setDenTotal(double denTotal)
        {
            this.denTotal = denTotal;
        }

        public void createDenTotal()
        {
            // The value is trimmed and multiplied in decimal, and a count of zero or less leaves
            // the total at 0. For example, " 0.25" with 4 gives 1.00, stored as 1.0.
            this.denTotal = 0D;
            if (this.getBillAmt() > 0)
            {
                decimal denvalue = (Convert.ToDecimal(StringUtil.trim(this.getBillCoin()) )) * this.getBillAmt();
                this.denTotal = Convert.ToDouble(denvalue);
            }
        }
    }
}
