/*
 * Computes the new-vehicle fee and the credit fee for one vehicle in this jurisdiction. Each fee
 * is a weight fee plus an optional tax rate, both read through getFeeRate, with the sum scaled by
 * the rounded percentage of travel. Both methods follow the same path: record the special-truck
 * and MCO flags, read and round the travel percentage, and resolve the maximum gross weight from
 * the weight group. They then look up the weight fee, decide whether the tax applies, and write
 * the formula and the unrounded result into the response. No value is returned; every input,
 * lookup key and partial result goes to the response so the calculation can be redone by hand.
 */
using com.welvidex.feecalc;
using System;

namespace com.welvidex.feecalc.juris.ut
{
    using dto;
    using constants;
    using util;

    /// <summary>
    /// Fee rules for one jurisdiction that override the new-vehicle and credit calculations of
    /// RalrorelFeeCalculator01012014. Every intermediate value is written to the response under a
    /// HandCalcKeys entry so the result can be rechecked by hand.
    /// </summary>
    public class RalrorelFeeCalculator11012017 : RalrorelFeeCalculator01012014
    {

        /// <summary>
        /// Shared by both methods; each message gets the per-vehicle debug key appended so lines
        /// from one vehicle and jurisdiction can be grouped.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalrorelFeeCalculator11012017));

        /// <summary>
        /// Stores the unrounded new fee under NEW_FEE_BEFORE_ROUND. For example, a weight fee of
        /// 100, a tax of 50 and a rounded travel percentage of 80 give (50 + 100) * 80 / 100 = 120.
        /// </summary>
        public override void getNewFees(busobj.Query query, busobj.FleetBase fleet, busobj.Jurisdiction jurisdiction, busobj.WeightGroupBase weightGroup, busobj.VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The indicator is compared ignoring case, as the vehicle type check does.
            if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "N");
            }

            // This check ignores case, as the tax test below does.
            if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "N");
            }

            double percentageTravel = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before rounding, and only the rounded value enters
            // the formula, so the response holds both.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
            percentageTravel = roundPercentageTravel(percentageTravel);

            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
            double feesTmp = 0.0;
            // This single weight serves both as a lookup argument and as the 12000 threshold that
            // picks the tax lookup below.
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + weight);
            logger.Debug("MaximumGrossWeight = " + weight + debugKey);
            // The key is the same arguments as the getFeeRate call on the next line, concatenated
            // in the same order with no separators. Any change to one call must be copied to the
            // other or the recorded key will no longer describe the lookup. The weight-fee lookup
            // passes false to getFeeType, getVehicleType and getCareerType, where the tax lookup
            // passes true.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(weight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0 + getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
            feesTmp = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(weight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feesTmp);
            // Stays 0 when the tax branch is skipped, so the formula then reduces to the weight
            // fee times the percentage.
            double taxFeesTmp = 0.0;
            bool weightChangeRequired = false;
            // Set only for an amend-vehicle supplement, or a combined supplement whose response
            // service type is amend-vehicle, when the old weight differs from this vehicle's
            // weight. This path needs the response's old weight group and old vehicle to be
            // present.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (oldWeight != weight)
                {
                    weightChangeRequired = true;
                }
            }

            // The tax is left out when an MCO is provided, when the supplement is a weight change,
            // or when an amendment changes the weight. The weight-change test uses Equals, so its
            // case must match exactly, unlike the other checks here.
            if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y") && !query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE) && !weightChangeRequired)
            {
                // At 12000 or below, the tax is keyed on years in service with a fixed 12 months;
                // above it, on the weight and the vehicle's months. For example, 12000 takes this
                // branch and 12001 takes the else branch.
                if (weight <= 12000)
                {
                    // Derived from the vehicle's model year and the fleet's effective date.
                    int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                    logger.Debug("yrsInService = " + yrsInService);
                    response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);
                    // Mirrors the next call; the special-truck indicator is passed as null, so the
                    // tax vehicle type does not depend on it.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(weight, true, null) + 0 + getCareerType(vehicle, true) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsInService + 12 + true);
                    taxFeesTmp = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(weight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsInService, 12, true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxFeesTmp);
                }
                else
                {

                    // Mirrors the next call; unlike the lighter branch, the weight and the
                    // vehicle's months take the places of years in service and 12.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(weight, true, null) + 0 + getCareerType(vehicle, true) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
                    taxFeesTmp = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(weight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxFeesTmp);
                }
            }
            // The recorded text spells out the same grouping as the next line: the sum first, then
            // times the percentage, then divided by 100.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feesTmp + "+(" + taxFeesTmp + "))*(" + percentageTravel + "/" + 100 + ")");
            double newFees = (taxFeesTmp + feesTmp) * percentageTravel / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);

            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Computes the credit for the existing vehicle by the same steps as getNewFees, using the
        /// old travel percentage and OLD_ keys, and stores it under CREDIT_FEE_BEFORE_ROUND. When
        /// months is 0 or less, only that zero result is written.
        /// </summary>
        public override void getCreditFees(busobj.Query query, busobj.FleetBase fleet, busobj.Jurisdiction jurisdiction, busobj.WeightGroupBase weightGroup, busobj.VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // Stays 0 when the vehicle has no months, which is the credit then recorded.
            double oldFees = 0.0;
            if (vehicle.getMonths() > 0)
            {
                if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UT_SPECIAL_TRUCK, "Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UT_SPECIAL_TRUCK, "N");
                }

                if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MCO_PROVIDED, "Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MCO_PROVIDED, "N");
                }

                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
                percentageTravel = roundPercentageTravel(percentageTravel);

                logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
                double feesTmp = 0.0;
                int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + weight);
                logger.Debug("MaximumGrossWeight = " + weight + debugKey);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(weight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0 + getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
                feesTmp = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(weight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feesTmp);
                double taxFeesTmp = 0.0;
                bool weightChangeRequired = false;
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    // Unlike getNewFees, this compares the response's new vehicle weight against
                    // the old one, rather than the weight of the vehicle passed in.
                    int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldWeight != newWeight)
                    {
                        weightChangeRequired = true;
                    }
                }

                // Adds a fourth exclusion beyond those in getNewFees: no tax is credited for an
                // add-with-transfer supplement.
                if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y") && !query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE) && !weightChangeRequired && !(query.getSupplementType().Equals(SupplementServiceTypes.ADD_WITH_TRANSFER)))
                {
                    if (weight <= 12000)
                    {
                        // Same years-in-service basis as the new fee, so a vehicle at 12000 or
                        // below is credited at the same tax row it would be charged.
                        int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                        logger.Debug("yrsInService = " + yrsInService);
                        response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(weight, true, null) + 0 + getCareerType(vehicle, true) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsInService + 12 + true);
                        taxFeesTmp = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(weight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsInService, 12, true);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(weight, true, null) + 0 + getCareerType(vehicle, true) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
                        taxFeesTmp = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(weight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                    }
                }
                // Written outside the tax branch, so OLD_VEHICLE_TAX_RATE reads 0 when the tax was
                // skipped, while getNewFees leaves NEW_VEHICLE_TAX_RATE unset in that case.
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxFeesTmp);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feesTmp + "+(" + taxFeesTmp + "))*(" + percentageTravel + "/" + 100 + ")");
                oldFees = (taxFeesTmp + feesTmp) * percentageTravel / 100;
            }
            // Written on both paths, so the credit entry is present even when months is 0 or less.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + debugKey);

        }


    }
}
