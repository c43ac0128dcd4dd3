/*
 * Computes a vehicle's fee under this jurisdiction's fleet rules in two passes of the same shape:
 * getNewFees for the new registration and getCreditFees for the prior one, each writing into the
 * same VehicleFeeResponse under NEW_ or OLD_ and CREDIT_ keys. Both read the fleet's intrastate
 * flag, the weight group's maximum weight, a rounded travel percentage and the years in service,
 * then choose a branch by that flag. The "N" branch sums a weight fee, a "TF" fee and an
 * overweight charge at 75 per step. The "Y" branch sums an "AF" fee, an overweight charge at 25
 * per step and an "RF" fee plus a share of the factory price. Either sum is scaled by the travel
 * percentage and stored unrounded, with rate lookups and rounding helpers coming from the base
 * class.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.wy
{
    /// <summary>
    /// Pellavel fee rules for fleets effective from this class's date. getNewFees prices the new
    /// registration and getCreditFees prices the credit for the prior one. Both record every lookup
    /// key, formula and partial result in the response so the result can be checked by hand.
    /// </summary>
    public class PellavelFeeCalculator07012014 : PellavelFeeCalculator01012000
    {
        /// <summary>
        /// Shared by every instance; each message gets the debugKey suffix so the lines for one
        /// vehicle and jurisdiction can be picked out of interleaved output.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(PellavelFeeCalculator07012014));

        /// <summary>
        /// Nothing is returned; the total and every part of it land in response as strings, so
        /// callers read NEW_FEE_BEFORE_ROUND rather than a return value. A flag value other than
        /// "Y" or "N" skips both branches, leaving every fee at zero and the total at zero.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            // Calling Equals on the flag throws NullReferenceException when the flag is null,
            // before any response key is set. Any value other than "Y", not just "N", is recorded
            // as "N" here.
            if (fleet.getWyIntraStF().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "N");
            }
            // Get Max weight of the vehicle
            int MaximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            // The weight comes from the vehicle's weight group for this jurisdiction and feeds
            // both the rate lookups and the overweight test below.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, MaximumRegisteredWeight.ToString());
            logger.Debug("MaximumRegisteredWeight = " + MaximumRegisteredWeight + key);

            // Get "Mileage" percentage
            double mileage = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before rounding, while the total at NEW_FEE_COMPUTE
            // uses the rounded figure, so the two keys can show different numbers.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileage);
            mileage = roundPercentageTravel(mileage); // Round carrier mileage percentage to nearest whole unit
            logger.Debug("After rounding Mileage Percentage = " + mileage);

            // Find the new value of the vehicle
            double purchasePrice = vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
            logger.Debug("purchasePrice = " + purchasePrice);

            // Years in service come from the model year measured against the fleet's effective
            // date, and drive only the factory-price percentage in the "Y" branch.
            int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
            logger.Debug("yrsInService :: " + yrsInService);

            /* Formula/Code ** WEIGHT FEE ** */

            double overWeightFactor = 0;
            // All four parts start at zero so the final sum is valid whichever branch runs; a part
            // a branch does not compute adds nothing, for example hwyFee stays 0 for "Y" fleets
            // and registrationFee stays 0 for "N" fleets.
            double registrationFee = 0;
            double weightFee = 0;
            double hwyFee = 0;

            if ("N".Equals(fleet.getWyIntraStF())) {
                // The key string lists the getFeeRate arguments in call order so a reader can
                // replay the lookup; the trailing bool concatenates as "True", not "true". Both
                // lookups in this branch pass the real maximum weight and the vehicle's months.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + MaximumRegisteredWeight + vehicle.getMonths() + true);
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                logger.Debug("weightFee = " + weightFee + key);

                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + MaximumRegisteredWeight + vehicle.getMonths() + true);
                // Same lookup as the weight fee, with the fee type fixed to "TF" in place of
                // getFeeType(false).
                hwyFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE, hwyFee.ToString());
                logger.Debug("hwyFee = " + hwyFee + key);

                /* ** Over-Weight Factor** */
                if (MaximumRegisteredWeight > 80000) {
                    // Only weight above 80000 is charged, per 2000 of excess, at 75 per step
                    // prorated by months over 12. Example: 84000 gives 4000 / 2000.0 = 2.0, and if
                    // roundFee1 returns 2 then 6 months give 2 * 75 * 6 / 12.0 = 75. Dividing by
                    // 2000.0 keeps the excess in floating point so it is not truncated before
                    // roundFee1 sees it.
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + MaximumRegisteredWeight + "-" + 80000 + ")/" + 2000 + "*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
                    overWeightFactor = roundFee1((MaximumRegisteredWeight - 80000) / 2000.0) * 75 * vehicle.getMonths() / 12.0;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFactor);
                }
            }
            // Not an else of the "N" test, so each branch runs only on its exact flag value and
            // neither runs for any other value.
            if ("Y".Equals(fleet.getWyIntraStF())) {
                /* Weight Fee */

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + MaximumRegisteredWeight + vehicle.getMonths() + true);
                // Uses the fixed type "AF" and looks up no "TF" fee, so hwyFee stays zero for
                // these fleets.
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                logger.Debug("weightFee = " + weightFee + key);

                /* ** Over-Weight Factor** */
                if (MaximumRegisteredWeight > 80000) {
                    // Same overweight formula as the other branch at 25 per step instead of 75;
                    // the 84000, 6-month example gives 25 if roundFee1 returns 2.
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + MaximumRegisteredWeight + "-" + 80000 + ")/" + 2000 + "*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
                    overWeightFactor = roundFee1((MaximumRegisteredWeight - 80000) / 2000.0) * 25 * vehicle.getMonths() / 12.0;

                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFactor);
                }

                // The registration rate is looked up with the constant 999999 in the weight
                // position, so it does not vary with the vehicle's weight; the key records that
                // same constant.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                registrationFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + registrationFee);
                logger.Debug("regFees = " + registrationFee + key);

                // The share falls with age: 0.6, 0.5, 0.4, 0.3, 0.2 and 0.15 of 0.03 for under 2,
                // 2, 3, 4, 5 and more years. Example: 3 years gives 0.03 * 0.4 = 0.012, so a
                // factory price of 50000 adds about 600. Zero or negative years fall into the
                // under-2 case.
                double percentageOfCost = 0.03;
                if (yrsInService < 2) percentageOfCost *= 0.6;
                else if (yrsInService == 2) percentageOfCost *= 0.5;
                else if (yrsInService == 3) percentageOfCost *= 0.4;
                else if (yrsInService == 4) percentageOfCost *= 0.3;
                else if (yrsInService == 5) percentageOfCost *= 0.2;
                else percentageOfCost *= 0.15;

                // The formula is written before registrationFee is overwritten, so it shows the
                // looked-up rate, and the following set replaces the rate-only value already
                // stored under NEW_VEHICLE_REGISTRATION_FEE.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "+(" + percentageOfCost + "*" + vehicle.getFactoryPrice() + ")");
                registrationFee = registrationFee + (percentageOfCost * vehicle.getFactoryPrice());
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + registrationFee);
            }
            // The formula string and the computed total use the same operands in the same order,
            // so the stored formula reproduces NEW_FEE_BEFORE_ROUND. Example: parts 100, 0, 75 and
            // 0 at 60 percent give 175 * 0.6 = 105.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + hwyFee + "+" + overWeightFactor + "+" + registrationFee + ")*(" + mileage + "/" + 100 + ")");
            // Dividing by 100.0 keeps the percentage in floating point; no rounding is applied
            // here, which the BEFORE_ROUND key reflects.
            double newFees = (weightFee + hwyFee + overWeightFactor + registrationFee) * (mileage / 100.0);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + key);

            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

        /// <summary>
        /// Mirrors getNewFees step for step but reads getPercentTravelOld and writes OLD_ and
        /// CREDIT_ keys. It uses the same months, fee computation date, model year and flag as the
        /// new pass, so for the same arguments the two totals differ only through the travel
        /// percentage and the months guard.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            // Starts at zero so a vehicle with no months still records a credit of 0 under
            // CREDIT_FEE_BEFORE_ROUND while writing no OLD_ keys.
            double oldFees = 0.0;
            // Zero or negative months skip every lookup; the new pass has no such guard.
            if (vehicle.getMonths() > 0) {
                // As in the new pass, a null flag throws here before any OLD_ key is set.
                if (fleet.getWyIntraStF().Equals("Y"))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "N");
                }
                // Get Max weight of the vehicle
                int MaximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + MaximumRegisteredWeight);
                logger.Debug("MaximumRegisteredWeight = " + MaximumRegisteredWeight + key);

                // Get "Mileage" percentage
                double mileage = jurisdiction.getPercentTravelOld();
                // The raw value is recorded, and the rounded value is what enters the credit
                // total.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileage.ToString());
                mileage = roundPercentageTravel(mileage); // Round carrier mileage percentage to nearest whole unit
                logger.Debug("After rounding Mileage Percentage = " + mileage);

                // Find the new value of the vehicle
                double purchasePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
                logger.Debug("purchasePrice = " + purchasePrice);


                int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
                logger.Debug("yrsInService :: " + yrsInService);

                /* Formula/Code ** WEIGHT FEE ** */

                double overWeightFactor = 0.0;
                double registrationFee = 0.0;
                double weightFee = 0.0;
                double hwyFee = 0.0;

                if ("N".Equals(fleet.getWyIntraStF())) {
                    // Same lookup arguments and key layout as the new pass; only the response keys
                    // change.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + MaximumRegisteredWeight + vehicle.getMonths() + true);
                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                    logger.Debug("weightFee = " + weightFee + key);

                    response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + MaximumRegisteredWeight + vehicle.getMonths() + true);
                    hwyFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE, hwyFee.ToString());
                    logger.Debug("hwyFee = " + hwyFee + key);

                    /* ** Over-Weight Factor** */
                    if (MaximumRegisteredWeight > 80000) {
                        // Same 75-per-step charge, prorated by the same months as the new pass.
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + MaximumRegisteredWeight + "-" + 80000 + ")/" + 2000 + "*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
                        overWeightFactor = roundFee1((MaximumRegisteredWeight - 80000) / 2000.0) * 75 * vehicle.getMonths() / 12.0;
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFactor);
                    }
                }
                if ("Y".Equals(fleet.getWyIntraStF()))
                {
                    /* Weight Fee */

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + MaximumRegisteredWeight + vehicle.getMonths() + true);
                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MaximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                    logger.Debug("weightFee = " + weightFee + key);

                    /* ** Over-Weight Factor** */
                    if (MaximumRegisteredWeight > 80000) {
                        // 25 per step, matching the new pass for intrastate fleets.
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + MaximumRegisteredWeight + "-" + 80000 + ")/" + 2000 + "*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
                        overWeightFactor = roundFee1((MaximumRegisteredWeight - 80000) / 2000.0) * 25 * vehicle.getMonths() / 12.0;

                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFactor);
                    }

                    // Constant weight again, so the registration rate does not depend on the
                    // vehicle's weight.
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                    registrationFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + registrationFee);
                    logger.Debug("regFees = " + registrationFee + key);

                    // Same age scale as the new pass; 6 or more years gives 0.03 * 0.15 = 0.0045.
                    double percentageOfCost = 0.03;
                    if (yrsInService < 2) percentageOfCost *= 0.6;
                    else if (yrsInService == 2) percentageOfCost *= 0.5;
                    else if (yrsInService == 3) percentageOfCost *= 0.4;
                    else if (yrsInService == 4) percentageOfCost *= 0.3;
                    else if (yrsInService == 5) percentageOfCost *= 0.2;
                    else percentageOfCost *= 0.15;

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "+(" + percentageOfCost + "*" + vehicle.getFactoryPrice() + ")");
                    registrationFee = registrationFee + (percentageOfCost * vehicle.getFactoryPrice());
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + registrationFee);
                }
                // Same shape as the new total, scaled by the rounded old travel percentage.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + hwyFee + "+" + overWeightFactor + "+" + registrationFee + ")*(" + mileage + "/" + 100 + ")");
                oldFees = (weightFee + hwyFee + overWeightFactor + registrationFee) * (mileage / 100.0);
            }
            // Written whether or not the months guard ran, so the key is present after this call
            // unless an exception was thrown earlier.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

    }
}
