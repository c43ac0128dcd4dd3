/*
 * Sets the North Carolina rounding for new fees and credits. A full 12-month registration is
 * rounded to cents, with halves going away from zero. For other terms, any amount above 0 and up
 * to 0.99 is raised to 1.00, and every other amount goes through roundFee. roundToCents is
 * overridden to return its input unchanged.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using static System.MidpointRounding;
using static com.welvidex.feecalc.util.ConfigManager;



namespace com.welvidex.feecalc.juris.nc
{
    public class NorthCarolinaFeeCalculator06162020 : NorthCarolinaFeeCalculator03092020
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NorthCarolinaFeeCalculator06162020));
        /// <summary>
        /// The result comes only from the vehicle's months and response.getNewFees(); the
        /// newCalculator argument is not read.
        /// </summary>
        public override double roundLogic(VehicleBase newVehicle, VehicleFeeResponse response, VehicleFeeCalculator newCalculator)
        {
            double returnValue = 0;
            if (newVehicle.getMonths() == 12)
            {
                returnValue = (double)Math.Round((decimal)(response.getNewFees()), 2, AwayFromZero);
            }
            else
            {
                // For example 0.50 becomes 1.00, while 0.995 is above 0.99 and goes to roundFee,
                // as do zero and negative fees.
                if (response.getNewFees() > 0 && response.getNewFees() <= 0.99)
                {
                    returnValue = 1.00;
                }
                else
                {
                    //WinTax (address and strange roundup requirements from ELNENOR NC)
                    returnValue = roundFee(response.getNewFees());
                }
            }
            return (returnValue);
        }

        /// <summary>
        /// Applies the same three cases to a credit amount: 12 months rounds to cents, a credit in
        /// (0, 0.99] becomes 1.00, and anything else goes through roundFee.
        /// </summary>
        public override double creditRoundLogic(VehicleBase newVehicle, double creditFees)
        {
            double roundedCreditFees = 0.00;
            if (newVehicle.getMonths() == 12)
            {
                roundedCreditFees = (double)Math.Round((decimal)(creditFees), 2, AwayFromZero);

            }
            else
            {
                if(creditFees > 0 && creditFees <= 0.99)
                {
                    roundedCreditFees = 1.00;
                }
                else
                {
                    roundedCreditFees = roundFee(creditFees);
                }
            }
            return roundedCreditFees;
        }

        /// <summary>
        /// Returns the value as given, so any caller that relies on roundToCents gets no rounding
        /// from this calculator.
        /// </summary>
        public override double roundToCents(double value)
        {
            return value;
        }
    }
}
