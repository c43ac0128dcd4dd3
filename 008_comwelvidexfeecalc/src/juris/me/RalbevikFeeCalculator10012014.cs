/*
 * Computes a vehicle's new fee and its credit (old) fee for one jurisdiction. Each method adds a
 * base fee to a purchase-price tax and writes every intermediate value, lookup key and formula
 * text into the response under HandCalcKeys entries. The base fee is weight-based for most vehicle
 * types and a registration fee for BS vehicles. Both parts are scaled by the rounded travel
 * percentage. The new-fee and credit paths run the same steps but read different inputs: new
 * versus old travel percentage and getyrs versus getOldYrs. They share only the static logger and
 * the currency setting read from ConfigManager.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.me
{
    /// <summary>
    /// Overrides only the new-fee and credit-fee steps; rate lookup, rounding, years and key
    /// helpers such as getFeeRate, roundFee, getyrs and debugKey are inherited.
    /// </summary>
    public class RalbevikFeeCalculator10012014 : RalbevikFeeCalculator05012014
    {
        /// <summary>
        /// One logger for the class, shared by all instances; every message carries the per-call
        /// debugKey suffix.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalbevikFeeCalculator10012014));

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The key built from the vehicle and jurisdiction is appended to each log line so
            // lines from different calls can be matched.
            var debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // Holds the weight fee or the registration fee, whichever branch runs; it is added to
            // the tax at the end.
            double feeRate = 0;

            //Mileage Percentage
            var itpPercentage = jurisdiction.getPercentTravelNew();
            
            // Every later multiplication uses the rounded percentage, so the stored percent and
            // the formulas agree.
            itpPercentage = roundPercentageTravel(itpPercentage);
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,(itpPercentage).ToString());

            logger.Debug("After rounding Mileage Percentage = " + itpPercentage.ToString());

            // BS vehicles take the registration branch, whose lookup is driven by months. Every
            // other type takes the weight-based branch.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // The weight comes from the vehicle's weight group number as resolved for this
                // jurisdiction, and it is the weight argument of the lookup below.
                var maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                // The key concatenates, without separators, the same arguments passed to
                // getFeeRate below, in the same order, so a hand check can see which rate row was
                // requested.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle)
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);

                // The argument slot filled with 12 here holds vehicle.getMonths() in the BS
                // branch. So this lookup uses 12 and the result is prorated by months on the next
                // line.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle),
                        0,
                        getCareerType(vehicle),
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight,
                        12,
                        false);
                // Proration by months. Example: a rate of 1200 for 6 months gives 1200*6/12 = 600.
                feeRate = feeRate * vehicle.getMonths() / 12;

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRate).ToString());
                // The formula text shows the already-prorated rate, not the value looked up.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, (feeRate) + "*(" + (itpPercentage) + "/" + 100 + ")");
                // Continuing the example with a 40 percent travel share: 600*40/100 = 240.
                feeRate = (feeRate * itpPercentage / 100);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, (feeRate).ToString());
                // The unrounded value stays under NEW_VEHICLE_WEIGHT_FEE; the rounded value is the
                // one carried into the total.
                feeRate = roundFee(feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (feeRate).ToString());
                logger.Debug("feeRate = " + feeRate + debugKey);
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 +
                        getCareerType(vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + 0 + vehicle.getMonths() + true);
                // Weight is passed as 0 and months go into the period slot with the flag true. The
                // result is not multiplied by months/12 afterwards, unlike the weight branch.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle),
                        0,
                        getCareerType(vehicle),
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        0,
                        vehicle.getMonths(),
                        true);

                response.set(HandCalcKeys.NEW_REG_FEE_RATE, (feeRate).ToString());
                response.set(HandCalcKeys.NEW_REG_FEE_COMPUTE, (feeRate) + "*(" + (itpPercentage) + "/" + 100 + ")");

                // Only the travel percentage scales the registration rate here; months were
                // already used in the lookup.
                feeRate = feeRate * itpPercentage / 100;
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, (feeRate).ToString());
                feeRate = roundFee(feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, (feeRate).ToString());
                logger.Debug("feeRate = " + feeRate + debugKey);
            }

            //NEW FEES
            var isCalcInDollar = ConfigManager.getBooleanValue(
                    ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // The exchange rate stays 0 and the USD purchase price is used as-is when the setting
            // is true. The setting is read on every call.
            double exchangeRate = 0;
            double purchasePrice = vehicle.getPurchasePrice();

            // When the setting is false, the CAD purchase price is multiplied by the query's
            // exchange rate, and the USD price read above is discarded.
            if (!isCalcInDollar)
            {
                exchangeRate = query.getExchangeRate();
                logger.Debug("exchangeRate = " + exchangeRate);
                purchasePrice = vehicle.getPurchasePriceCad();
                purchasePrice = purchasePrice * exchangeRate;
            }

            logger.Debug("purchasePrice = " + purchasePrice);

            // One is added to the result of getyrs; this value is then passed in the slot that the
            // weight lookup fills with weight. Example: getyrs returning 2 gives 3.
            var yrsSincePurchased = getyrs(vehicle, fleet) + 1;

            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, (purchasePrice).ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, (yrsSincePurchased).ToString());

            // The tax lookup uses fixed FeeTypes.TR, VehicleTypes.AA and CarrierTypes.ALL whatever
            // the vehicle, so every vehicle type shares one tax table keyed by years.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                    jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);

            var taxRate = getFeeRate(jurisdiction.getJurisdiction(),
                    FeeTypes.TR,
                    VehicleTypes.AA,
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    yrsSincePurchased,
                    12,
                    true);
            // The tax rate is prorated by months exactly like the weight fee.
            taxRate = taxRate * vehicle.getMonths() / 12;

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, (taxRate).ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, (taxRate) + "/" + 1000 + " *" + purchasePrice
                    + "*(" + (itpPercentage) + "/" + 100 + ")");
            // The rate applies per 1000 of purchase price. Example: 15*6/12 = 7.5, then
            // 7.5/1000*20000 = 150, then 150*40/100 = 60.
            taxRate = taxRate / 1000 * purchasePrice * itpPercentage / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, (taxRate).ToString());
            taxRate = roundFee(taxRate);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE_AFTER_ROUND, (taxRate).ToString());
            // Both operands are already rounded, so the formula text matches the sum below.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + taxRate + ")");

            // The total is not rounded here and is returned only through the response entry, since
            // the method is void. Example: 240 + 60 = 300 if roundFee leaves those values
            // unchanged.
            var newFees = feeRate + taxRate;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees).ToString());
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Mirrors getNewFees with the OLD_ keys, the old travel percentage and getOldYrs, and runs
        /// only when the vehicle has months.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            var debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            double feeRate = 0;
            // Stays 0 when the months guard fails, so the credit entry is still written.
            double oldFees = 0;
            // With zero or negative months no OLD_ entries are set, and only
            // CREDIT_FEE_BEFORE_ROUND = 0 is recorded.
            if (vehicle.getMonths() > 0)
            {
                var supplementType = query.getSupplementType();
                
                //Mileage Percentage
                var itpPercentage = jurisdiction.getPercentTravelOld();
                

                // Same rounding as the new-fee path, applied to the old travel percentage.
                itpPercentage = roundPercentageTravel(itpPercentage);
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (itpPercentage).ToString());

                logger.Debug("After rounding Mileage Percentage = " + itpPercentage.ToString());

                // Same split as the new-fee path: BS vehicles get the months-based registration
                // lookup; all others get the weight lookup prorated afterwards.
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    var maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
                            + getCareerType(vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + maximumRegisteredWeight + 12 + false);

                    feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                            getFeeType(vehicle),
                            getVehicleType(vehicle),
                            0,
                            getCareerType(vehicle),
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight,
                            12,
                            false);
                    // Example: a rate of 900 for 4 months gives 900*4/12 = 300.
                    feeRate = feeRate * vehicle.getMonths() / 12;

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (feeRate).ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, (feeRate) + "*(" + (itpPercentage) + "/" + 100 + ")");
                    feeRate = (feeRate * itpPercentage / 100);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (feeRate).ToString());
                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (feeRate).ToString());
                    logger.Debug("feeRate = " + feeRate + debugKey);
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY,
                            jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 +
                            getCareerType(vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + 0 + vehicle.getMonths() + true);
                    // The months are passed into the lookup, so the result is not prorated
                    // afterwards.
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                            getFeeType(vehicle),
                            getVehicleType(vehicle),
                            0,
                            getCareerType(vehicle),
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            0,
                            vehicle.getMonths(),
                            true);

                    response.set(HandCalcKeys.OLD_REG_FEE_RATE, (feeRate).ToString());
                    response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, (feeRate) + "*(" + (itpPercentage) + "/" + 100 + ")");
                    feeRate = feeRate * itpPercentage / 100;
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, (feeRate).ToString());
                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, (feeRate).ToString());
                    logger.Debug("feeRate = " + feeRate + debugKey);
                }

                //OLD FEES
                var isCalcInDollar = ConfigManager.getBooleanValue(
                        ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                double purchasePrice = vehicle.getPurchasePrice();

                // Same currency rule as the new-fee path: the CAD price is converted with the
                // query's exchange rate unless the setting is true.
                if (!isCalcInDollar)
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    purchasePrice = vehicle.getPurchasePriceCad();
                    purchasePrice = purchasePrice * exchangeRate;
                }

                logger.Debug("purchasePrice = " + purchasePrice);

                // The old-vehicle years come from getOldYrs rather than getyrs, plus one, and act
                // as the tax lookup's bracket value.
                var yrsSincePurchased = getOldYrs(vehicle, fleet) + 1;

                logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, (purchasePrice).ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, (yrsSincePurchased).ToString());

                double taxRate = 0;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
                taxRate = getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.TR,
                        VehicleTypes.AA,
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        yrsSincePurchased,
                        12,
                        true);
                taxRate = taxRate * vehicle.getMonths() / 12;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, (taxRate).ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, (taxRate) + "/" + 1000 + " *" + purchasePrice
                        + "*(" + (itpPercentage) + "/" + 100 + ")");
                // Per-thousand tax on purchase price, scaled by the old travel percentage. It is
                // computed in the same order as the new-fee tax.
                taxRate = taxRate / 1000 * purchasePrice * itpPercentage / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, (taxRate).ToString());
                taxRate = roundFee(taxRate);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE_AFTER_ROUND, (taxRate).ToString());
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + taxRate + ")");

                // Sum of the rounded base fee and the rounded tax; it is not rounded again in this
                // method.
                oldFees = feeRate + taxRate;
            }
            // Written on every call, including when the months guard skipped the calculation and
            // the value is 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees).ToString());
            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
