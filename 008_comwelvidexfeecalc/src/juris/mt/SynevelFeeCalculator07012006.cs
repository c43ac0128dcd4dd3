/*
 * Maps a vehicle's age to the years bucket used in fee rate lookups. Registration lookups get a
 * coarse bucket that also depends on gross weight, and every other fee type gets a bucket that
 * follows the actual years up to 10 and then steps by two.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using static com.welvidex.feecalc.constants.HandCalcKeys;
using static com.welvidex.feecalc.constants.SupplementServiceTypes;
using static com.welvidex.feecalc.util.StringUtils;

namespace com.welvidex.feecalc.juris.mt
{
    public class SynevelFeeCalculator07012006 : SynevelFeeCalculator01012000
    {
        /// <summary>
        /// Years run to the fleet effective date only when type is exactly "new" (case-sensitive);
        /// any other type uses the fee computation date.
        /// </summary>
        public override int getyrs(VehicleBase vehicle, FleetBase fleet, string feeType, int grossWeight, string type)
        {
            int yrs = 0;
            if (type.Equals("new"))
            {
                yrs = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            }
            else
            {
                yrs = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
            }
            // Only an exact "reg" takes this branch; any other fee type uses the finer ladder
            // below.
            if (feeType.Equals("reg"))
            {
                // A weight of 2000 or more, including exactly 2000, returns 99 whatever the age;
                // below 2000, 3 years give 4 and 7 give 10.
                if (grossWeight < 2000)
                {
                    if (yrs < 5)
                    {
                        return 4;
                    }
                    else if (yrs < 11)
                    {
                        return 10;
                    }
                    else
                    {
                        return 11;
                    }
                }
                else
                {
                    return 99;
                }
            }
            else
            {
                // Zero or negative years give 1, 13 gives 14, 19 gives 20, and more than 20 gives
                // 99.
                if (yrs <= 1)
                {
                    return 1;
                }
                else if (yrs <= 10)
                {
                    return yrs;
                }
                else if (yrs <= 12)
                {
                    return 12;
                }
                else if (yrs <= 14)
                {
                    return 14;
                }
                else if (yrs <= 16)
                {
                    return 16;
                }
                else if (yrs <= 18)
                {
                    return 18;
                }
                else if (yrs <= 20)
                {
                    return 20;
                }
                else
                {
                    return 99;
                }
            }
        }
    }
}
