/*
 * Computes two Ralbevik amounts for one vehicle by overriding getNewFees and getCreditFees of
 * RalbevikFeeCalculator01012000: the fee for the new registration and the credit for the old one.
 * Both methods take the same path. They round the percent of travel, take a weight-table fee (or a
 * flat 50 for BS vehicles) and prorate it by months. They then add an excise tax, looked up by
 * years in service and scaled per thousand of purchase price, and apply the percent of travel.
 * Each intermediate value and each table lookup key is written to the response under HandCalcKeys
 * so the result can be checked by hand, using inherited helpers for rounding, rate lookup and
 * years in service.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.me
{
    /// <summary>
    /// Fee calculator for Ralbevik that overrides the 01012000 rules for new and credit fees. Both
    /// results are the registration or weight fee plus an age-based excise tax, prorated by months
    /// and then by percent of travel, with each step recorded in the response.
    /// </summary>
    public class RalbevikFeeCalculator09012007 : RalbevikFeeCalculator01012000
    {

        /// <summary>
        /// One logger per class, so debug lines from this calculator are tagged with its own type
        /// rather than the base class's.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalbevikFeeCalculator09012007));




        /// <summary>
        /// Fills the NEW_* entries of response and ends with NEW_FEE_BEFORE_ROUND; nothing is
        /// returned, so callers read the amount from the response. Example: a fee of 120 for 6
        /// months gives 60. A tax rate of 24 over 6 months gives 12, and 12/1000 of a 30000 price
        /// gives 360. With 25 percent travel the result is (60 + 360) * 25 / 100 = 105.
        /// </summary>
        override public void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            // debugKey is appended to every log line so entries for one vehicle and jurisdiction
            // can be picked out of interleaved output.
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double feeRate = 0.0F;


            double percentageTravel = jurisdiction.getPercentTravelNew();

            // The raw percent is recorded before rounding, so the hand calculation shows the input
            // while everything below uses the rounded value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

            percentageTravel = roundPercentageTravel(percentageTravel);

            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);


            // BS vehicles skip the weight table and pay a flat 50; every other vehicle type is
            // priced by its registered weight.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));

                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                // The key string concatenates the same arguments, in the same order, as the
                // getFeeRate call below, so the response shows which table row was used; keep both
                // in step when changing either. The bool renders as False.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                    + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle)
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                    getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);



                // feeRate is a double, so the division keeps fractions: 100 over 5 months gives
                // about 41.67, not 41.
                feeRate = (feeRate * vehicle.getMonths()) / 12;

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);

                logger.Debug("feeRate = " + feeRate + debugKey);
            }
            else
            {

                // Example: 50 for 6 months gives 25, while 12 months leaves the full 50.
                feeRate = 50;
                feeRate = (feeRate * vehicle.getMonths()) / 12;

                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + feeRate);

                logger.Debug("feeRate = " + feeRate + debugKey);
            }

            double purchasePrice = vehicle.getPurchasePrice();
            logger.Debug("purchasePrice = " + purchasePrice);

            // The + 1 shifts the lookup, so a vehicle that getYearsInService counts as 0 years is
            // taxed at the row for 1; years are measured to the fleet's effective date.
            int yrsSincePurchased = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()) + 1;
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);


            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);


            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + yrsSincePurchased);

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, "" + jurisdiction.getJurisdiction()
                + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);

            // The tax rate comes from the same getFeeRate table, with fee type TR, vehicle type AA
            // and the years in service where the weight fee passes the weight.
            double taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0,
                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);

            taxRate = (taxRate * vehicle.getMonths()) / 12;

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxRate);

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxRate + "/" + 1000 + " *" + purchasePrice);



            // The rate is per thousand of purchase price: a prorated 12 on a 30000 price gives
            // 360. The formula string is recorded just before this because it shows the rate
            // before scaling.
            taxRate = (taxRate / 1000) * purchasePrice;

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, "" + taxRate);

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + taxRate + ")*(" + percentageTravel + "/" + 100 + ")");

            // Fee and tax are added before the travel percent is applied, so the percent scales
            // both alike; no rounding is done here.
            double newFees = ((feeRate + taxRate) * percentageTravel) / 100;

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);

            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);

            logger.Debug("EXIT" + debugKey);

        }


        /// <summary>
        /// Follows the same steps as getNewFees but fills the OLD_* and CREDIT_* entries, uses the
        /// old percent of travel and ends with CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        override public void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double feeRate = 0.0F;
            string supplementType = query.getSupplementType();
            double percentageTravel = jurisdiction.getPercentTravelOld();

            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

            percentageTravel = roundPercentageTravel(percentageTravel);

            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);


            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));

                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                    + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle)
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                    getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);

                feeRate = (feeRate * vehicle.getMonths()) / 12;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);

                logger.Debug("feeRate = " + feeRate + debugKey);
            }
            else
            {
                feeRate = 50;
                feeRate = (feeRate * vehicle.getMonths()) / 12;

                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + feeRate);

                logger.Debug("feeRate = " + feeRate + debugKey);

            }

            double purchasePrice = vehicle.getPurchasePrice();
            logger.Debug("purchasePrice = " + purchasePrice);

            // Years in service are measured to the vehicle's fee computation date rather than the
            // fleet's effective date, so the new and credit sides can look up different tax rows
            // for the same vehicle.
            int yrsSincePurchased = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()) + 1;
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);

            response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);

            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsSincePurchased);

            double taxRate = 0.0F;

            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, "" + jurisdiction.getJurisdiction()
                + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);

            taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0,
                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                yrsSincePurchased, 12, true);

            taxRate = (taxRate * vehicle.getMonths()) / 12;
            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxRate);

            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxRate + "/" + 1000 + " *" + purchasePrice);

            // Same per-thousand scaling as for new fees; a zero purchase price gives no tax,
            // leaving only the prorated fee.
            taxRate = (taxRate / 1000) * purchasePrice;

            response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, "" + taxRate);

            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + taxRate + ")*(" + percentageTravel + "/" + 100 + ")");

            double oldFees = ((feeRate + taxRate) * percentageTravel) / 100;

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);

            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);

            logger.Debug("EXIT" + debugKey);
        }



    }

}
