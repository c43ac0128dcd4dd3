/*
 * Computes Prince Edward Island new registration fees and old-registration credits using only
 * non-kilogram weights. The maximum gross weight comes from the weight-group lookup, or for BS
 * vehicles from seats * 141 plus unladen weight, and it is written only to the non-KG keys. Each
 * override looks up a weight fee rate with the getFeeRate overload that takes no metric flag and
 * scales it by the rounded percent of travel. It then cuts the result to two decimals, applies the
 * exchange rate when configured, and finishes with PrinceEdwardIslandFeeCalculator.RoundDown.
 * Unlike PrinceEdwardIslandFeeCalculator01022020, no roundFee is applied between steps, and the
 * credit is computed whatever the vehicle's months are.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.pe
{
    /// <summary>
    /// Jurisdiction calculator for 2013 fee computations.
    /// </summary>
    public class PrinceEdwardIslandFeeCalculator04012013 : PrinceEdwardIslandFeeCalculator01012000
    {
        /// <summary>
        /// Shared by both overrides; each entry ends with the logKey of its call.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(PrinceEdwardIslandFeeCalculator04012013));

        /// <summary>
        /// New fee computation calculation for PEI canadian trucks.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
                                        WeightGroupBase weightGroup, VehicleBase vehicle,
                                        VehicleFeeResponse response)
        {
            // Built once from the vehicle and jurisdiction and appended to each debug line of this
            // call.
            string logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY"+logKey);
              logger.Debug("Query = " + query + logKey);
              logger.Debug("FleetBase = " + fleet + logKey);
              logger.Debug("Jurisdiction = " + jurisdiction + logKey);
              logger.Debug("WeightGroup = " + weightGroup + logKey);
              logger.Debug("VehicleBase = " + vehicle + logKey);
              
            // The weight-group lookup runs for every vehicle type; for BS vehicles its result is
            // then replaced.
            int MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                jurisdiction.getJurisdiction());
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                // For example, 50 seats and an unladen weight of 25000 give 50 * 141 + 25000 =
                // 32050.
                MaximumGrossWeight = vehicle.getSeats() * 141 + vehicle.getUnladenWeight();
            }
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight+"");
            logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight+logKey);

            // When this setting is off the exchange rate stays 1, and the multiplication later on
            // leaves the amount as it is.
            bool IsConvertCADtoUSD = ConfigManager.getBooleanValue(
                ConfigManager.FEECALC_CONFIG,
                "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (IsConvertCADtoUSD)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }
            
            // This class reads getPurchasePrice; the value is only recorded and logged, not used
            // in the fee.
            decimal purchasePrice = (decimal) vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice+"");
            logger.Debug("purchase price - " + purchasePrice);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getYrs(vehicle, fleet, "new")+"");
            logger.Debug("yrs in service - " + getYrs(vehicle, fleet, "new"));
            // The entered percent is recorded, while the value from roundPercentageTravel drives
            // the arithmetic.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage+"");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            // Mirrors the selectors passed to getFeeRate below and is only stored in the response
            // to show which inputs chose the rate.
            string newWghtFeeKey = jurisdiction.getJurisdiction()
                                   + getFeeType(vehicle, false)
                                   + getVehicleType(vehicle, false)
                                   + 0
                                   + CarrierTypes.ALL
                                   + CommadityClasses.A
                                   + 0
                                   + vehicle.getFeeComputationDate()
                                   + MaximumGrossWeight
                                   + vehicle.getMonths()
                                   + true;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, newWghtFeeKey);
            // No metric flag is passed, matching the non-kilogram weight this class always
            // supplies.
            double newWghtFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false),
                                               getVehicleType(vehicle, false), 0, CarrierTypes.ALL,
                                               CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                               MaximumGrossWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, newWghtFeeRate+"");
            // Turns the percent into a fraction. For example, 40 becomes 0.4.
            mileagePercentage = mileagePercentage / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, newWghtFeeRate + " * " + mileagePercentage);
            // No roundFee here: the raw product goes straight to two-decimal formatting. For
            // example, 1234.56 * 0.4 = 493.824 is formatted as 493.82.
            newWghtFeeRate = (newWghtFeeRate) * mileagePercentage;

            string strNewWghtFeeRate = String.Format("{0:0.00}", newWghtFeeRate);
            if (IsConvertCADtoUSD)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA,
                    strNewWghtFeeRate + " * " + exchangeRate);    
            }else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, strNewWghtFeeRate + " ");    
            }


            // The exchange rate multiplies the two-decimal amount, and the result is cut to two
            // decimals again. For example, 493.82 * 0.8 = 395.056 becomes 395.06.
            newWghtFeeRate = double.Parse(strNewWghtFeeRate);
            newWghtFeeRate = newWghtFeeRate * exchangeRate;
            strNewWghtFeeRate = String.Format("{0:0.00}",newWghtFeeRate);

            newWghtFeeRate = double.Parse(strNewWghtFeeRate);
            // Final rounding uses the static RoundDown helper, and its result is formatted back to
            // a two-decimal string for the response.
            newWghtFeeRate = PrinceEdwardIslandFeeCalculator.RoundDown(newWghtFeeRate);
            strNewWghtFeeRate = String.Format("{0:0.00}",newWghtFeeRate);
            
            // The stored value is the fixed label text followed by the two-decimal amount.
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "rounded to nearest dollar  " + strNewWghtFeeRate);
            logger.Debug("reg fee " + newWghtFeeRate);

            int years = getYrs(vehicle, fleet, "new");
            if (years > 10)
            {
                years = 10;
            }
            // This key and NEW_FEE_BEFORE_ROUND both receive the amount after RoundDown; the
            // compute key wraps it in parentheses.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newWghtFeeRate + ")");

            double newFees = newWghtFeeRate;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees+"");
            logger.Debug("newFees = " + newFees+logKey);

            logger.Debug("VehicleFeeResponse = " + response+logKey);
            logger.Debug("EXIT"+logKey);
        }

        /// <summary>
        /// Credit fee computation calculation for PEI canadian fee calculator.
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getCreditFees(Query query, FleetBase fleet,
                                           Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                                           VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Same entry logging as the new-fee path.
            string logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY"+logKey);
              logger.Debug("Query = " + query + logKey);
              logger.Debug("FleetBase = " + fleet + logKey);
              logger.Debug("Jurisdiction = " + jurisdiction + logKey);
              logger.Debug("WeightGroup = " + weightGroup + logKey);
              logger.Debug("VehicleBase = " + vehicle + logKey);
            string supplementType = query.getSupplementType();
            // Unlike the credit in PrinceEdwardIslandFeeCalculator01022020, there is no months
            // check here, so the credit is always computed and written. The weight rules are the
            // same as for the new fee.
            int MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                jurisdiction.getJurisdiction());
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                MaximumGrossWeight = vehicle.getSeats() * 141 + vehicle.getUnladenWeight();
            }
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight+"");
            logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight+logKey);
            
            // Read separately from the new-fee path, so the credit records its own
            // OLD_EXCHANGE_RATE key.
            bool IsConvertCADtoUSD = ConfigManager.getBooleanValue(
                ConfigManager.FEECALC_CONFIG,
                "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (IsConvertCADtoUSD)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }
            
            decimal purchasePrice = (decimal) vehicle.getPurchasePrice();
            response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice+"");
            logger.Debug("purchase price - " + purchasePrice);
            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getYrs(vehicle, fleet, "old")+"");
            logger.Debug("yrs in service - " + getYrs(vehicle, fleet, "old"));
            // The credit scales by the old percent of travel instead of the new one.
            double mileagePercentage = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage+"");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            string oldWghtFeeKey = jurisdiction.getJurisdiction()
                                   + getFeeType(vehicle, false)
                                   + getVehicleType(vehicle, false)
                                   + 0
                                   + CarrierTypes.ALL
                                   + CommadityClasses.A
                                   + 0
                                   + vehicle.getFeeComputationDate()
                                   + MaximumGrossWeight
                                   + vehicle.getMonths()
                                   + true;
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, oldWghtFeeKey);
            // Same selectors and overload as the new-fee rate, so for one vehicle both paths start
            // from the same rate.
            double oldWghtFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                               getFeeType(vehicle, false),
                                               getVehicleType(vehicle, false), 0, CarrierTypes.ALL,
                                               CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                               MaximumGrossWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, oldWghtFeeRate+"");
            mileagePercentage = mileagePercentage / 100;
            response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, oldWghtFeeRate + " * " + mileagePercentage);
            // As in the new-fee path, the raw product is formatted to two decimals with no
            // roundFee in between.
            oldWghtFeeRate = (oldWghtFeeRate) * mileagePercentage;

            string strNewWghtFeeRate = String.Format("{0:0.00}",oldWghtFeeRate);
            if (IsConvertCADtoUSD)
            {
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA,
                    strNewWghtFeeRate + " * " + exchangeRate);    

            }else
            {
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, strNewWghtFeeRate + "");    

            }


            // Apply the exchange rate to the two-decimal amount, cut to two decimals again, then
            // round with RoundDown.
            oldWghtFeeRate = double.Parse(strNewWghtFeeRate);
            oldWghtFeeRate = oldWghtFeeRate * exchangeRate;
            strNewWghtFeeRate = String.Format("{0:0.00}",oldWghtFeeRate);

            oldWghtFeeRate = double.Parse(strNewWghtFeeRate);
            oldWghtFeeRate = PrinceEdwardIslandFeeCalculator.RoundDown(oldWghtFeeRate);
            strNewWghtFeeRate = String.Format("{0:0.00}",oldWghtFeeRate);
            
            response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "rounded to nearest dollar  " + strNewWghtFeeRate);
            logger.Debug("reg fee " + oldWghtFeeRate);

            int years = getYrs(vehicle, fleet, "old");
            if (years > 10)
            {
                years = 10;
            }
            // CREDIT_FEE_COMPUTE and CREDIT_FEE_BEFORE_ROUND both receive the same final RoundDown
            // result.
            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, oldWghtFeeRate+"");

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldWghtFeeRate+"");
            logger.Debug("oldFees = " + oldWghtFeeRate+logKey);

            logger.Debug("VehicleFeeResponse = " + response+logKey);
            logger.Debug("EXIT"+logKey);
        }
    }
}
