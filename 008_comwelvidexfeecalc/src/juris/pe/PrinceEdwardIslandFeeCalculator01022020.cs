/*
 * Computes Prince Edward Island fees for one vehicle twice: a fee for the new registration and a
 * credit for the old one. Every intermediate value is written into the VehicleFeeResponse as a
 * hand-calculation trail. Both overrides follow the same path. They derive a maximum gross weight,
 * look up a weight fee rate with getFeeRate, scale it by the rounded percent of travel, apply the
 * exchange rate when US-dollar output is configured, and round to a whole amount. The
 * canadian-wgt-in-kg setting chooses kilogram or non-kilogram weights and is passed on to
 * getFeeRate as IsMetric. The credit is only worked out when the vehicle has more than zero
 * months.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.pe
{
    /// <summary>
    /// Jurisdiction calculator for fee computations.
    /// </summary>
    public class PrinceEdwardIslandFeeCalculator01022020:PrinceEdwardIslandFeeCalculator07012015
    {
        /// <summary>
        /// Shared by both overrides; every entry it writes ends with the logKey of the call, so
        /// lines for one vehicle and jurisdiction can be matched.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(PrinceEdwardIslandFeeCalculator01022020));

        /// <summary>
        /// New Fee Calculations
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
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
            
            // Every branch below sets MaximumGrossWeight, and only the kilogram branches set
            // IsMetric to true, so IsMetric always matches the unit of the weight passed to
            // getFeeRate.
            int MaximumGrossWeight = 0;
            bool IsMetric = false;
            

            // BS vehicles get a weight computed from seats and unladen weight instead of a
            // weight-group lookup.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                int unladenWeight = 0;
                if(ConfigManager.getBooleanValue("feecalc-config","canadian-wgt-in-kg")){
                    unladenWeight = vehicle.getUnladenWeightInKg();
                    // For example, 40 seats and an unladen weight of 9000 kg give 40 * 64 + 9000 =
                    // 11560, stored under the KG key.
                    MaximumGrossWeight = (vehicle.getSeats() * 64) + unladenWeight;
                    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, MaximumGrossWeight.ToString());
                    IsMetric =true;
                }
                else{
                    unladenWeight = vehicle.getUnladenWeight();
                    // The non-kilogram form uses 141 per seat, so 40 seats and an unladen weight
                    // of 20000 give 5640 + 20000 = 25640, stored under the non-KG key.
                    MaximumGrossWeight = (vehicle.getSeats() * 141) + unladenWeight;
                    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight.ToString());                  
                    
                }              
            } else {
                
                // Other vehicle types take the weight from the weight group for the vehicle's
                // group number in this jurisdiction, read in kilograms or not by the same setting
                // as the BS branch.
                if (ConfigManager.getBooleanValue("feecalc-config","canadian-wgt-in-kg"))
                {
                    MaximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, MaximumGrossWeight.ToString());
                    IsMetric=true;
                }

                else
                {
                    MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight.ToString());
                

                }                  
                                
            }
            logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight + logKey);
            
            // When this setting is off the exchange rate stays 1, so the later multiplication
            // leaves the amount unchanged and no exchange rate key is written.
            bool IsConvertCADtoUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (IsConvertCADtoUSD) {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }            
            
            // The price is recorded for the hand-calculation trail; it takes no part in the fee
            // arithmetic below.
            decimal purchasePrice = (decimal) vehicle.getPurchasePriceCad();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
            logger.Debug("purchase price - " + purchasePrice);
            
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, (getYrs(vehicle, fleet, "new")) + "");
            logger.Debug("yrs in service - " + getYrs(vehicle, fleet, "new"));
            
            // The response keeps the percent as entered, while the value from
            // roundPercentageTravel is the one used from here on.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            
            // Concatenates the same selectors that are passed to getFeeRate below, with the bool
            // rendered as True. It is only stored in the response, so a reader can see which
            // inputs chose the rate; IsMetric is not part of it.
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
            
            // The lookup varies by jurisdiction, fee type, vehicle type, fee computation date,
            // maximum gross weight and months, with the other selectors fixed at 0,
            // CarrierTypes.ALL and CommadityClasses.A.
            double newWghtFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false),
                getVehicleType(vehicle, false), 0, CarrierTypes.ALL,
                CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                MaximumGrossWeight, vehicle.getMonths(), true, IsMetric);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, newWghtFeeRate + "");
            // Turns the rounded percent into a fraction. For example, 62.5 becomes 0.625, so a
            // rate of 800 gives 800 * 0.625 = 500 before roundFee.
            mileagePercentage = mileagePercentage / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, newWghtFeeRate + " * " + mileagePercentage);
            
            newWghtFeeRate = roundFee(newWghtFeeRate * mileagePercentage);

            // Formatting with 0.00 and then parsing back pins the amount to two decimals before
            // each further step. String.Format and double.Parse both use the current culture, so
            // the round trip stays consistent.
            string strNewWghtFeeRate = String.Format("{0:0.00}", newWghtFeeRate);
                        
            // The formula key, already set with rate and fraction, is set again with the
            // two-decimal amount, and the exchange-rate factor is shown only when conversion is
            // on.
            if (IsConvertCADtoUSD) {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA,
                    strNewWghtFeeRate + " * " + exchangeRate);    
            } else {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, strNewWghtFeeRate + " ");    
            }


            // The exchange rate multiplies the two-decimal amount, not the unrounded product. For
            // example, 500.00 * 0.75 = 375 goes into roundFee and is then cut to two decimals
            // again.
            newWghtFeeRate = double.Parse(strNewWghtFeeRate);
            newWghtFeeRate = roundFee(newWghtFeeRate * exchangeRate);
            strNewWghtFeeRate = String.Format("{0:0.00}", newWghtFeeRate);

            newWghtFeeRate = double.Parse(strNewWghtFeeRate);
            // The converted two-decimal amount goes through roundFeeToNearestInteger and is
            // formatted once more, so the stored fee string always has two decimals.
            newWghtFeeRate = roundFeeToNearestInteger(newWghtFeeRate);
            strNewWghtFeeRate = String.Format("{0:0.00}", newWghtFeeRate);
            
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, " " + strNewWghtFeeRate);
            logger.Debug("reg fee " + newWghtFeeRate);

            int years = getYrs(vehicle, fleet, "new");
            if (years > 10) {
                years = 10;
            }

            // Both this key and NEW_FEE_BEFORE_ROUND receive the amount after every rounding step
            // above; the compute key wraps it in parentheses.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newWghtFeeRate + ")");

            double newFees = newWghtFeeRate;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + logKey);

            logger.Debug("VehicleFeeResponse = " + response+logKey);
            logger.Debug("EXIT"+logKey);
        }

        /// <summary>
        /// Old Fee calculations
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getCreditFees(Query query, FleetBase fleet,
            Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response) {
            // Same entry logging as the new-fee path, using the same form of logKey.
            string logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY"+logKey);
            logger.Debug("Query = " + query + logKey);
            logger.Debug("FleetBase = " + fleet + logKey);
            logger.Debug("Jurisdiction = " + jurisdiction + logKey);
            logger.Debug("WeightGroup = " + weightGroup + logKey);
            logger.Debug("VehicleBase = " + vehicle + logKey);

            // oldWghtFeeRate stays 0 unless the months check passes. A vehicle with zero or
            // negative months gets a credit of 0 under CREDIT_FEE_BEFORE_ROUND, and none of the
            // OLD_ keys are written.
            double oldWghtFeeRate = 0;
            int MaximumGrossWeight = 0;
            bool IsMetric = false;
            if (vehicle.getMonths() > 0) {
                string supplementType = query.getSupplementType();

                // Same weight rules as the new fee, written to the OLD_ keys. For example, 30
                // seats and 8000 kg give 30 * 64 + 8000 = 9920.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                    if(ConfigManager.getBooleanValue("feecalc-config","canadian-wgt-in-kg")){
                     MaximumGrossWeight = (vehicle.getSeats() * 64) + vehicle.getUnladenWeightInKg();
                     response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, MaximumGrossWeight.ToString());
                     IsMetric=true;
                     }
                    else{
                    MaximumGrossWeight = vehicle.getSeats() * 141 + vehicle.getUnladenWeight();  
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight.ToString());
                    }
                } 
                else {
                    if(ConfigManager.getBooleanValue("feecalc-config","canadian-wgt-in-kg")){
                     MaximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                     response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, MaximumGrossWeight.ToString());
                     IsMetric=true;    
                    }
                    else{
                    MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight.ToString());
                     }
                }

                logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight + logKey);
                
                // Read separately from the new-fee path, so each path records its own exchange
                // rate key.
                bool IsConvertCADtoUSD =
                    ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;
                if (IsConvertCADtoUSD) {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }                
                
                decimal purchasePrice = (decimal) vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
                logger.Debug("purchase price - " + purchasePrice);
                
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, (getYrs(vehicle, fleet, "old")) + "");
                logger.Debug("yrs in service - " + getYrs(vehicle, fleet, "old"));
                
                // The credit scales by the old percent of travel; this is the only input to the
                // arithmetic that differs from the new fee.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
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
                
                // Same selectors as the new-fee rate. For the same vehicle, the new fee and the
                // credit therefore start from the same rate and differ only through the percent of
                // travel.
                double oldWghtFeeRateom = getFeeRate(jurisdiction.getJurisdiction(),
                    getFeeType(vehicle, false),
                    getVehicleType(vehicle, false), 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    MaximumGrossWeight, vehicle.getMonths(), true, IsMetric);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, oldWghtFeeRateom + "");
                mileagePercentage = mileagePercentage / 100;

                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA,
                    oldWghtFeeRateom + " * " + mileagePercentage);

                // Same rounding chain as the new fee: roundFee on rate times fraction, cut to two
                // decimals, multiply by the exchange rate, roundFee, cut to two decimals, then
                // roundFeeToNearestInteger.
                oldWghtFeeRateom = roundFee(oldWghtFeeRateom * mileagePercentage);
                string strNewWghtFeeRate = String.Format("{0:0.00}", oldWghtFeeRateom);

                if (IsConvertCADtoUSD) {

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA,
                        strNewWghtFeeRate + " * " + exchangeRate);

                } else {

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, "" + strNewWghtFeeRate + "");

                }


                oldWghtFeeRateom = double.Parse(strNewWghtFeeRate);
                oldWghtFeeRateom = roundFee((oldWghtFeeRateom * exchangeRate));
                strNewWghtFeeRate = String.Format("{0:0.00}", oldWghtFeeRateom);

                oldWghtFeeRateom = double.Parse(strNewWghtFeeRate);
                oldWghtFeeRateom = roundFeeToNearestInteger(oldWghtFeeRateom);
                strNewWghtFeeRate = String.Format("{0:0.00}", oldWghtFeeRateom);

                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, " " + strNewWghtFeeRate);
                logger.Debug("reg fee " + oldWghtFeeRateom);

                int years = getYrs(vehicle, fleet, "old");
                if (years > 10) {
                    years = 10;
                }

                // Unlike NEW_FEE_COMPUTE, the credit compute key holds the plain number without
                // parentheses.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, oldWghtFeeRateom + "");

                // Copied out so the key written after the if block carries the computed credit
                // instead of the initial 0.
                oldWghtFeeRate = oldWghtFeeRateom;
            }

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldWghtFeeRate + "");
            logger.Debug("oldFees = " + oldWghtFeeRate + logKey);

            logger.Debug("VehicleFeeResponse = " + response+logKey);
            logger.Debug("EXIT"+logKey);
        }
        
        
    }
}
