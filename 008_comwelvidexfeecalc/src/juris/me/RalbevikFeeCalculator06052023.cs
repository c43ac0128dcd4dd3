/*
 * Computes a vehicle's new fees and its credit (old) fees under these Ralbevik rules. Each fee is
 * a base fee plus an excise tax, both scaled by a rounded travel percentage and each rounded
 * separately. Non-BS vehicles pay a weight fee looked up by maximum registered weight; BS vehicles
 * pay a registration fee looked up by months. The tax is looked up by years since purchase and
 * applied per thousand of purchase price. Every intermediate value, lookup-key string and formula
 * text is written into the response under HandCalcKeys, so the response carries a hand-calculation
 * trail alongside the totals.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.me
{
    /// <summary>
    /// Ralbevik fee rules effective for this calculator's version: a weight fee or, for the BS type, a
    /// registration fee, plus an excise tax on purchase price, each prorated by months and travel
    /// share.
    /// </summary>
    public class RalbevikFeeCalculator06052023 : RalbevikFeeCalculator09012019
    {
        /// <summary>
        /// One static logger is shared by all instances; each message ends with the per-call debug
        /// key so interleaved calls can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalbevikFeeCalculator06052023));
        /// <summary>
        /// Builds the new-fee trail from the new travel percentage and getyrs, then stores the
        /// unrounded sum of the rounded base fee and rounded tax.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response)
        {
            // Appended to every log line below to tag the vehicle and jurisdiction being
            // calculated.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            double feeRate = 0;
            // The rounded percentage is applied to both the base fee and the tax, so rounding it
            // first affects both parts.
            double mileagePercent = jurisdiction.getPercentTravelNew();
            //The mileage should be rounded as per legacy implementation
            mileagePercent = roundPercentageTravel(mileagePercent);
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercent);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercent);
            // The vehicle type decides which base fee applies, and getFeeType makes the same split
            // for the fee type used in the lookup.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // The weight for the vehicle's weight group in this jurisdiction becomes the value
                // looked up in the rate table.
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
                // The key text joins the same arguments passed to getFeeRate just below, without
                // separators; keep the two in step so the recorded key matches the lookup actually
                // made.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                    (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle)
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false));
                // Looked up for 12 months with the flag false, so the rate is annual and is
                // prorated on the next line.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                   vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);
                // Prorates by months in force, e.g. an annual rate of 600 for 4 months gives 600 *
                // 4 / 12 = 200.
                feeRate = feeRate * vehicle.getMonths() / 12;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, "" + feeRate);
                // The formula text is recorded before the percentage is applied, so it shows the
                // prorated rate, e.g. "200*(75/100)".
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + mileagePercent + "/" + 100 + ")");
                feeRate = feeRate * mileagePercent / 100;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
                // The unrounded fee is recorded first, then the rounded value replaces it and is
                // the one summed later.
                feeRate = roundFee(feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + feeRate);

                logger.Debug("feeRate = " + feeRate + debugKey);
            }
            else
            {
                // Unlike the weight fee, this lookup passes weight 0 and the vehicle's actual
                // months with the flag true, and the result is not divided by 12 afterwards.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,
                    (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle)
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0
                    + vehicle.getMonths() + true));
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                   vehicle.getFeeComputationDate(), 0,
                vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_REG_FEE_RATE, "" + feeRate);
                response.set(HandCalcKeys.NEW_REG_FEE_COMPUTE, feeRate + "*(" + mileagePercent + "/" + 100 + ")");
                // Only the travel share is applied here, e.g. a rate of 90 at 50 percent gives 45.
                feeRate = feeRate * mileagePercent / 100;
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + feeRate);
                feeRate = roundFee(feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + feeRate);

                logger.Debug("feeRate = " + feeRate + debugKey);
            }
            double purchasePrice = vehicle.getPurchasePrice();
            logger.Debug("purchasePrice = " + purchasePrice);
            // Adding one makes the purchase year count as year 1, so getyrs returning 0 looks up
            // the first-year tax rate.
            int yrsSincePurchased = getyrs(vehicle, fleet) + 1;
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);

            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + yrsSincePurchased);
            // The tax key uses fixed fee type TR, vehicle type AA and carrier ALL, so the tax rate
            // depends on the jurisdiction, date and years in service but not on the vehicle's own
            // type.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                    (jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased
                    + 12 + true));
            double taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0,
                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
            // Prorated by months the same way as the weight fee.
            taxRate = taxRate * vehicle.getMonths() / 12;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxRate);

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxRate + "/" + 1000 + " *" + purchasePrice + "*(" + mileagePercent + "/" + 100 + ")");
            // The rate applies per 1000 of purchase price, e.g. rate 20 for 6 months gives 10,
            // then 10 / 1000 * 50000 = 500, and at 80 percent travel 400.
            taxRate = taxRate / 1000 * purchasePrice * mileagePercent / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, "" + taxRate);
            taxRate = roundFee(taxRate);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE_AFTER_ROUND, "" + taxRate);
            // Both addends are already rounded; their sum is stored as the before-round total and
            // is not rounded here.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + taxRate + ")");
            double newFees = feeRate + taxRate;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);

            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Mirrors getNewFees using the old travel percentage, getOldYrs and OLD_ keys; when months
        /// is zero or less nothing is computed and a credit of 0 is recorded.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double feeRate = 0;
            double oldFees = 0;
            // Without months in force there is no credit, which also keeps the proration below
            // from running on zero months.
            if (vehicle.getMonths() > 0)
            {
                string supplementType = query.getSupplementType();
                // The credit side uses the old travel percentage, rounded the same way as the new
                // one.
                double mileagePercent = jurisdiction.getPercentTravelOld();
                //The mileage should be rounded as per legacy implementation
                mileagePercent = roundPercentageTravel(mileagePercent);
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercent);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercent);
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // Same weight lookup as for new fees, recorded under the OLD_ keys.
                    int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle)
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false));
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                    getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                       vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);
                    // Prorates the annual weight-fee rate by months, as on the new side.
                    feeRate = feeRate * vehicle.getMonths() / 12;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + mileagePercent + "/" + 100 + ")");
                    feeRate = feeRate * mileagePercent / 100;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + feeRate);

                    logger.Debug("feeRate = " + feeRate + debugKey);
                }
                else
                {
                    // BS registration lookup with weight 0, actual months and flag true, so the
                    // result is not divided by 12 afterwards.
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY,
                    (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle)
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0
                    + vehicle.getMonths() + true));
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                   vehicle.getFeeComputationDate(), 0,
                vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_REG_FEE_RATE, "" + feeRate);
                    response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, feeRate + "*(" + mileagePercent + "/" + 100 + ")");
                    // Only the old travel share is applied before rounding.
                    feeRate = feeRate * mileagePercent / 100;
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + feeRate);
                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + feeRate);
                    logger.Debug("feeRate = " + feeRate + debugKey);

                }
                double purchasePrice = vehicle.getPurchasePrice();
                logger.Debug("purchasePrice = " + purchasePrice);
                // getOldYrs plus one, so the purchase year counts as year 1 for the old tax
                // lookup.
                int yrsSincePurchased = getOldYrs(vehicle, fleet) + 1;
                logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);

                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsSincePurchased);
                double taxRate = 0;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                        (jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased
                        + 12 + true));
                // Same fixed TR/AA/ALL lookup as for new fees, keyed by the old years in service.
                taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
                // Prorates the tax rate by months before it is applied per thousand of purchase
                // price.
                taxRate = taxRate * vehicle.getMonths() / 12;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxRate);

                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxRate + "/" + 1000 + " *" + purchasePrice + "*(" + mileagePercent + "/" + 100 + ")");
                // Applies the prorated rate per 1000 of purchase price and the old travel share,
                // e.g. 10 / 1000 * 50000 * 80 / 100 = 400.
                taxRate = (taxRate / 1000) * purchasePrice * mileagePercent / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, "" + taxRate);
                taxRate = roundFee(taxRate);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE_AFTER_ROUND, "" + taxRate);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + taxRate + ")");
                // The credit is the rounded base fee plus the rounded tax, left unrounded here.
                oldFees = feeRate + taxRate;
            }

            // Written on every path, so a vehicle with no months still gets a credit entry of 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);

            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
        /// <summary>
        /// Picks the fee type used in both base-fee lookups and their key strings: BF for BS
        /// vehicles and CF for every other type.
        /// </summary>
        public override string getFeeType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return FeeTypes.BF;
            }
            else
            {
                return FeeTypes.CF;
            }
        }
    }
}
