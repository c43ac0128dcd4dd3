using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nd
{
	/// <summary>
	///  Implementation of a {@link NorthDakotaFeeCalculator} API for the
	/// state of North Dakota, that follows the tax rule specifications effective
	/// June 1st, 2007.
	/// </summary>
	/// <seealso cref="CalculatorAPI" />
	/// <seealso cref="FeeCalculator" />
	public class NorthDakotaFeeCalculator06012007 : NorthDakotaFeeCalculator01012000
	{
        /// <summary>
        /// North Dakota requires a unique algorithm to deteremine the yrs for 
        /// computation of fee.
        /// 
        /// @param vehicle
        ///            - holds vehicle data elements
        /// @param fleet
        ///            - holds fleet data elements
        /// @param maxRegWt
        ///            - maximum weight used
        /// @param type
        ///            - new or old
        /// @return int corresponding to years in service  
        /// </summary>
        public override int getyrs(VehicleBase vehicle, FleetBase fleet, int maxRegWt, String type)
        {
            //21093 use model year to calc for ND
            int yearsInService = 0;
            // In this version, age counts from the model year rather than the purchase date.
            if (type.Equals("new"))
            {
                yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            }
            else
            {
                yearsInService = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
            }
            // Here the light bracket is strictly below 22000, so a weight of exactly 22000 uses
            // the heavy brackets. Heavy brackets end at 7, 12 and then 99 for 12 years or more.
            if (maxRegWt < 22000)
            {
                // This returns the bracket's upper bound as the rate lookup key. An age of 10
                // gives 12, and an age of 12 or more gives 19.
                if (yearsInService < 6)
                {
                    return 6;
                }
                else if (yearsInService < 9)
                {
                    return 9;
                }
                else if (yearsInService < 12)
                {
                    return 12;
                }
                else
                {
                    return 19;
                }
            }
            else
            {
                if (yearsInService < 7)
                {
                    return 7;
                }
                else if (yearsInService < 12)
                {
                    return 12;
                }
                else
                {
                    return 99;
                }
            }
        }
    }
}
