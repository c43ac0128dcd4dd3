/*
 * Changes only the rounding of fees and credits: an exact 12-month term is rounded to two decimal
 * places with halves away from zero, and any other term goes through roundFee to whole units. The
 * inherited lift of small positive amounts to 1 is dropped.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.nc
{
    public class NorthCarolinaFeeCalculator03092020 : NorthCarolinaFeeCalculator01012000
    {
      private static readonly com.welvidex.feecalc.util.ILog logger = com.welvidex.feecalc.util.LogFactory.GetLogger(typeof(NorthCarolinaFeeCalculator03092020));
        public override double roundLogic(VehicleBase newVehicle, VehicleFeeResponse response, VehicleFeeCalculator newCalculator)
        {
            double newFees = 0;
            // Only exactly 12 months qualifies, so a 13-month term now rounds to whole units; 0.40
            // stays 0.40 at 12 months but becomes 0 at 6.
            if (newVehicle.getMonths() == 12)
            {
                newFees = (double)Decimal.Round((decimal)response.getNewFees(), 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                newFees = newCalculator.roundFee(response.getNewFees());
            }
            return newFees;
        }
        public override double creditRoundLogic(VehicleBase newVehicle, double creditFees)
        {
            double creditAmount = 0;
            if (newVehicle.getMonths() == 12)
            {
                creditAmount = (double)Decimal.Round((decimal)creditFees, 2, MidpointRounding.AwayFromZero);
            }
            else
            {
                creditAmount = roundFee(creditFees);
            }
            return creditAmount;
        }
    }
}
