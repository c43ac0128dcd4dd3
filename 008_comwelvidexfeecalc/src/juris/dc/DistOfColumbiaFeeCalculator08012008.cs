/*
 * Changes DC rounding so that fees end as whole amounts. roundFee first rounds to two decimals,
 * half away from zero. roundFee1 then raises any remaining fraction of at least .01 to the next
 * whole number.
 */
using System;
using System.Globalization;

namespace com.welvidex.feecalc.juris.dc
{
    public class DistOfColumbiaFeeCalculator08012008 : DistOfColumbiaFeeCalculator01012000
    {
        public override double roundFee(double r)
        {
            int precision = 2;
            decimal d = Decimal.Round((decimal)r, precision, MidpointRounding.AwayFromZero);
            return roundFee1((double)d);
        }
        /// <summary>
        /// Splits the text at the dot. For example, 12.35 gives 12 and .35, so 13 is returned,
        /// while 12.0 prints as "12", has no dot and comes back as is.
        /// </summary>
        public double roundFee1(double r)
        {
            // Splitting uses the invariant culture so that "." is always the decimal separator.
            string dblBeforeRound = Convert.ToString(r, CultureInfo.InvariantCulture);
            if (dblBeforeRound.IndexOf(".") > 0)
            {
                int position = dblBeforeRound.IndexOf(".");
                double txtNumAfterDot = Convert.ToDouble(dblBeforeRound.Substring(position), CultureInfo.InvariantCulture);
                double txtNumBeforeDot = Convert.ToDouble(dblBeforeRound.Substring(0, position), CultureInfo.InvariantCulture);
                if (txtNumAfterDot >= .01)
                {
                    return (txtNumBeforeDot + 1);
                }
                else
                {
                    return Convert.ToDouble(txtNumBeforeDot);
                }
            }
            else
            {
                return r;
            }
        }
    }
}
