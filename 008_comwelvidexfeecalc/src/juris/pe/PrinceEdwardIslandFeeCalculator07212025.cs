/*
 * Computes the Prince Edward Island registration fee for a new registration and the credit for the
 * old one, recording each intermediate value in the VehicleFeeResponse. It follows the same steps
 * as the older calculator in this package: maximum gross weight, weight fee rate from getFeeRate,
 * proration by the rounded percentage of travel, optional exchange-rate conversion, then final
 * rounding. It differs in two places. When the canadian-wgt-in-kg config flag is set, the weight
 * is worked in kilograms, the _KG response key is written, and a unit flag goes to the fee lookup.
 * The final amount also goes through PrinceEdwardIslandFeeCalculator.RoundDown instead of
 * roundFeeToNearestInteger.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.pe
{
    /// <summary>
    /// This class computes fees for Prince Edward Island when jurisdictional rates are in effect starting July 21, 2025
    /// </summary>
    public class PrinceEdwardIslandFeeCalculator07212025 : PrinceEdwardIslandFeeCalculator01022020
    {
        /// <summary>
        /// Static logger for this class, so its entries are tagged with this calculator's type
        /// rather than the base calculator's.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(PrinceEdwardIslandFeeCalculator07212025));


        /// <summary>
        /// Computes new fees for a vehicle for Prince Edward Island which have jurisdictional rates that started July 21, 2025
        /// </summary> 
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The inherited debugKey builds a suffix for this vehicle and jurisdiction, and it is
            // appended to each log line to tell concurrent calculations apart.
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // maxWt and maxWtInKg travel together into getFeeRate. The flag stays false unless a
            // kilogram branch below sets it, so it always matches the unit in which maxWt was
            // computed.
            int maxWt = 0;
            bool maxWtInKg = false;

            // The kilogram flag is read inside each branch, so both BS and other vehicles follow
            // the same unit choice.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                int btraiweight = 0;
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    btraiweight = vehicle.getUnladenWeightInKg();

                    // The kilogram formula adds 64 per seat to the unladen weight in kilograms.
                    // For example, 40 seats and 4500 give 2560 + 4500 = 7060. Only the _KG key is
                    // written on this path.
                    maxWt = (vehicle.getSeats() * 64) + btraiweight;
                    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maxWt + "");
                    maxWtInKg = true;
                }
                else
                {
                    btraiweight = vehicle.getUnladenWeight();

                    // Without the flag, the formula of 141 per seat plus getUnladenWeight applies,
                    // and only the non-KG key is written.
                    maxWt = (vehicle.getSeats() * 141) + btraiweight;
                    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxWt + "");
                }
            }
            else
            {
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    // Other vehicles take the weight group table value, through getWeightInKg when
                    // the flag is on and through getWeight otherwise.
                    maxWt = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maxWt + "");
                    maxWtInKg = true;
                }
                else
                {
                    maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxWt + "");
                }
            }
            
            // The logged weight carries no unit, and maxWtInKg is what tells the two apart.
            logger.Debug("MaximumGrossWeight = " + maxWt + debugKey);

            // When this flag is false, exchangeRate stays 1, the conversion below changes nothing,
            // and NEW_EXCHANGE_RATE is not written.
            bool EnableExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

            double exchangeRate = 1;
            if (EnableExchangeRate)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
            // Purchase price and years in service are recorded for display only and do not enter
            // the fee arithmetic.
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
            logger.Debug("purchase price - " + purchasePrice);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getYrs(vehicle, fleet, "new") + "");
            logger.Debug("yrs in service - " + getYrs(vehicle, fleet, "new"));
            double yearsPercentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, yearsPercentTravel + "");
            // The unrounded percentage is stored above, while the fee uses only the value returned
            // by roundPercentageTravel.
            yearsPercentTravel = roundPercentageTravel(yearsPercentTravel);
            logger.Debug("After rounding Mileage Percentage = " + yearsPercentTravel);


            // The key text lists the first eleven lookup arguments in order, but maxWtInKg is not
            // part of it. The unit is visible in the response only through which max-weight key
            // was set.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                jurisdiction.getJurisdiction()
                    + getFeeType(vehicle, false)
                    + getVehicleType(vehicle, false)
                    + 0
                    + CarrierTypes.ALL
                    + CommadityClasses.A
                    + 0
                    + vehicle.getFeeComputationDate()
                    + maxWt
                    + vehicle.getMonths()
                    + true);

            // This overload receives maxWtInKg as a twelfth argument alongside maxWt. The other
            // arguments match the key built above.
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false),
                0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWt, vehicle.getMonths(), true, maxWtInKg);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");

            // The percentage becomes a fraction, so 75 becomes 0.75 and a 1000.00 rate prorates to
            // 750.00.
            yearsPercentTravel = yearsPercentTravel / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, feeRate + " * " + yearsPercentTravel);

            feeRate = feeRate * yearsPercentTravel;
            feeRate = roundFee(feeRate);
            // Formatting to two decimals and parsing back makes the next step start from exactly
            // the displayed amount. Both calls use the current culture, so the round trip agrees.
            String fn = string.Format("{0:0.00}", feeRate);

            // This overwrites the formula text set above with the prorated amount and, when
            // conversion is on, the exchange rate that multiplies it.
            if (EnableExchangeRate)
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, fn + " * " + exchangeRate);
            else
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, fn + " ");

            feeRate = Double.Parse(fn);
            // With a rate of 0.73, 750.00 becomes 547.50. The result is rounded and trimmed to two
            // decimals again before the final step.
            feeRate = feeRate * exchangeRate;
            feeRate = roundFee(feeRate);
            fn = string.Format("{0:0.00}", feeRate);

            feeRate = Double.Parse(fn);
            // Final rounding here is the static PrinceEdwardIslandFeeCalculator.RoundDown, the
            // step in which this calculator departs from the older one's roundFeeToNearestInteger.
            feeRate = PrinceEdwardIslandFeeCalculator.RoundDown(feeRate);
            fn = string.Format("{0:0.00}", feeRate);
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, " " + fn);

            logger.Debug("reg fee " + feeRate);

            int years = getYrs(vehicle, fleet, "new");

            if (years > 10)
                years = 10;
            // NEW_FEE_COMPUTE shows the final fee in parentheses, and NEW_FEE_BEFORE_ROUND holds
            // the same number unwrapped.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + ")");
            double newFees = feeRate;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Mirrors getNewFees for the registration being credited, using old-side percent travel
        /// and OLD_ and CREDIT_ keys. The credit stays 0 unless the month count is positive.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            double oldFees = 0.0;
            // A zero or negative month count skips everything inside, so no OLD_ keys are written
            // and the credit below is reported as "0".
            if (vehicle.getMonths() > 0)
            {
                string supplementType = query.getSupplementType();
                
                // The same unit pairing as in getNewFees applies, with maxWtInKg set only in the
                // kilogram branches.
                int maxWt = 0;
                bool maxWtInKg = false;

                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                    {
                        // This uses the same kilogram formula as the new-fee path, but the value
                        // is recorded under OLD_VEHICLE_MAX_GROSS_WEIGHT_KG.
                        maxWt = (vehicle.getSeats() * 64) + vehicle.getUnladenWeightInKg();
                        response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maxWt + "");
                        maxWtInKg = true;
                    }
                    else
                    {
                        maxWt = (vehicle.getSeats() * 141) + vehicle.getUnladenWeight();
                        response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxWt + "");
                    }
                }
                else
                {
                    if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                    {
                        // Non-BS vehicles again take the weight group table value in the unit
                        // selected by the flag.
                        maxWt = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                        response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maxWt + "");
                        maxWtInKg = true;
                    }
                    else
                    {
                        maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                        response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxWt + "");
                    }
                }                
                
                logger.Debug("MaximumGrossWeight = " + maxWt + debugKey);

                // Conversion is controlled by the same config flag as in getNewFees, so the new
                // fee and the credit are both converted or both left unconverted.
                bool EnableExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

                double exchangeRate = 1;
                if (EnableExchangeRate)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }

                decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
                logger.Debug("purchase price - " + purchasePrice);
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getYrs(vehicle, fleet, "old") + "");
                logger.Debug("yrs in service - " + getYrs(vehicle, fleet, "old"));
                // The old-side percent travel is the only input to the fee arithmetic that differs
                // from getNewFees, given the same vehicle.
                double yearsPercentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, yearsPercentTravel + "");
                yearsPercentTravel = roundPercentageTravel(yearsPercentTravel);
                logger.Debug("After rounding Mileage Percentage = " + yearsPercentTravel);


                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction()
                        + getFeeType(vehicle, false)
                        + getVehicleType(vehicle, false)
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + maxWt
                        + vehicle.getMonths()
                        + true);

                // The lookup arguments, including maxWtInKg, match getNewFees, so the rate is the
                // same for both sides of one vehicle.
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false),
                    0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWt, vehicle.getMonths(), true, maxWtInKg);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");

                yearsPercentTravel = yearsPercentTravel / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, feeRate + " * " + yearsPercentTravel);

                feeRate = feeRate * yearsPercentTravel;
                feeRate = roundFee(feeRate);
                String fn = string.Format("{0:0.00}", feeRate);

                if (EnableExchangeRate)
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, fn + " * " + exchangeRate);
                else
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, fn + "");

                // The same two-decimal round trip and currency conversion as in getNewFees.
                feeRate = Double.Parse(fn);
                feeRate = feeRate * exchangeRate;
                feeRate = roundFee(feeRate);
                fn = string.Format("{0:0.00}", feeRate);

                feeRate = Double.Parse(fn);
                // Credit rounding also uses RoundDown, so the credit and the new fee are rounded
                // the same way.
                feeRate = PrinceEdwardIslandFeeCalculator.RoundDown(feeRate);
                fn = string.Format("{0:0.00}", feeRate);
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, " " + fn);

                logger.Debug("reg fee " + feeRate);

                int years = getYrs(vehicle, fleet, "old");

                if (years > 10)
                    years = 10;
                // The final credit is recorded for display and carried out through oldFees.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "");
                oldFees = feeRate;
            }
            // This is written on both paths, so the key is always present, holding "0" when no
            // credit was computed.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
