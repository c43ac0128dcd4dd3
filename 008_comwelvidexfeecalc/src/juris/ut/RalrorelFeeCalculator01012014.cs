/*
 * Works out a vehicle's new fee and its credit fee for one jurisdiction. Each calculation takes a
 * weight fee from getFeeRate and may add a tax rate, which is looked up by years since purchase at
 * or below 12000 gross weight and by gross weight above it. The sum is scaled by the rounded
 * percent of travel. Every input, lookup key, intermediate value and formula is written to the
 * response as a hand-calculation trail, so the response is the only output. The tax is skipped
 * when the vehicle has its MCO flag set, when the supplement is a weight change, or when an amend
 * changes the gross weight.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.ut
{
    /// <summary>
    /// Overrides both fee calculations of RalrorelFeeCalculator07012012 and reuses its inherited
    /// helpers (debugKey, roundPercentageTravel, getFeeType, getVehicleType, getCareerType,
    /// getYearsSincePurchage, getFeeRate).
    /// </summary>
    public class RalrorelFeeCalculator01012014 : RalrorelFeeCalculator07012012
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalrorelFeeCalculator01012014));

        /// <summary>
        /// Fills the NEW_ keys of the response and NEW_FEE_BEFORE_ROUND for the vehicle passed in.
        /// The method returns nothing, so callers read the unrounded fee back from the response.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            // The key is appended to every log line so that entries from many vehicles and
            // jurisdictions can be told apart.
            String key = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + key);
            // The ?. guards only the logging, because the calculation below dereferences query,
            // fleet, jurisdiction, weightGroup, vehicle and response without checks.
            logger.Debug("Query = " + query?.ToString() + key);
            logger.Debug("FleetBase = " + fleet?.ToString() + key);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + key);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + key);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + key);

            // The flags are compared ignoring case, as the vehicle type and tax checks do.
            if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
            {
                // The trail always receives an explicit Y or N, and any value other than y in
                // either case is recorded as N.
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "N");
            }


            if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "N");
            }


            // The raw percent is recorded before rounding, while the rounded value is the one used
            // in the fee and shown in NEW_FEE_COMPUTE, so the trail shows both.
            double MilagePercent = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, MilagePercent.ToString() ?? "");
            MilagePercent = roundPercentageTravel(MilagePercent);
            logger.Debug("After rounding Mileage Percentage = " + MilagePercent.ToString());


            // This initial value is always overwritten by the getFeeRate result below.
            double weightFee = 0.00;

            // The gross weight drives three things: the vehicle type, the weight fee lookup and
            // the choice of tax branch. It is also compared with the old vehicle's weight to
            // detect a weight change.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());

            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + key);

            // The key is the eleven getFeeRate arguments below concatenated in the same order (the
            // literal zeros and true become "0" and "True"). If the arguments change, this string
            // must change with them or the trail will not match the rate actually used.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false)
                                    + getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0.ToString()

                                    + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString()
                                    + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

            // The weight fee lookup passes false as the tax selector to getFeeType, getVehicleType
            // and getCareerType. Only this lookup passes the special-truck indicator to
            // getVehicleType, and the tax lookups pass null.
            weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                    getFeeType(false),
                                    getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                                    0,
                                    getCareerType(vehicle, false),
                                    CommadityClasses.A,
                                    0,
                                    vehicle.getFeeComputationDate(),
                                    maximumGrossWeight,
                                    vehicle.getMonths(),
                                    true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString() ?? "");

            // If the tax block below is skipped, taxFee stays 0.00 and the new fee is the weight
            // fee times the percent alone.
            double taxFee = 0.00;

            // Set only when an amend changes the maximum gross weight, and used below to suppress
            // the tax.
            bool isWeightChancge = false;

            // An amend counts here either as an AMEND_VEHICLE supplement, or as a COMBINED
            // supplement whose response service type is AMEND_VEHICLE.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
                                                SupplementServiceTypes.AMEND_VEHICLE)
                || (StringUtils.equalsIgnoreCase(query.getSupplementType(),
                                                SupplementServiceTypes.COMBINED)
                && StringUtils.equalsIgnoreCase(response.getServiceType(),
                                                SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // For these supplement types the response must already carry the old weight group
                // and the old vehicle. The old weight is looked up the same way as the new one and
                // compared with the new vehicle's maximumGrossWeight.
                int oldMaximumGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                if (oldMaximumGrossWeight != maximumGrossWeight)
                {
                    isWeightChancge = true;
                }
            }


            //3.7.1	Fee Calculation Change
            if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y") 
                    && !query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE)
                    && !isWeightChancge)
            {
                // The tax applies only without MCO, outside WEIGHT_CHANGE supplements and without
                // an amend weight change. Unlike the checks above, the supplement type here is
                // compared case-sensitively. At or below 12000 the rate is keyed by years since
                // purchase with a fixed 12 months; above it, by gross weight and the vehicle's
                // months. For example, 12000 takes the first branch and 12001 the second.
                if (maximumGrossWeight <= 12000)
                {
                    // Years are counted from the vehicle's purchase date to the fleet's effective
                    // date, and the count replaces the gross weight in the lookup.
                    int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
                    logger.Debug("yrsSincePurchased = " + yrsSincePurchased.ToString());
                    response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString() ?? "");
                    // This key mirrors the getFeeRate call below, including the years and the
                    // literal 12 in place of weight and months.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true)
                                            + getVehicleType(maximumGrossWeight, true, null) + 0.ToString()

                                            + getCareerType(vehicle, true) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()
                                            + yrsSincePurchased.ToString() + 12.ToString() + true.ToString());

                    taxFee = getFeeRate(jurisdiction.getJurisdiction(),
                                        getFeeType(true), getVehicleType(maximumGrossWeight, true, null),
                                        0,
                                        getCareerType(vehicle, true), CommadityClasses.A,
                                        0,
                                        vehicle.getFeeComputationDate(),
                                        yrsSincePurchased,
                                        12,
                                        true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee.ToString() ?? "");

                }
                else if (maximumGrossWeight > 12000)
                {
                    // This key mirrors the getFeeRate call below, which uses gross weight and
                    // months just as the weight fee lookup does, but with the tax selector true
                    // and no special-truck indicator.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true)
                                            + getVehicleType(maximumGrossWeight, true, null) + 0.ToString()
                                            + getCareerType(vehicle, true) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()
                                            + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

                    taxFee = getFeeRate(jurisdiction.getJurisdiction(),
                                        getFeeType(true),
                                        getVehicleType(maximumGrossWeight, true, null),
                                        0,
                                        getCareerType(vehicle, true),
                                        CommadityClasses.A,
                                        0,
                                        vehicle.getFeeComputationDate(),
                                        maximumGrossWeight,
                                        vehicle.getMonths(),
                                        true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee.ToString() ?? "");
                }
            }
            // The formula is written with the same values as the calculation on the next line, so
            // the trail can be recomputed by hand.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + "(" + taxFee.ToString() + "))" + "*"
                    + "(" + MilagePercent.ToString() + "/" + 100.ToString() + ")");
            // For example, a weightFee of 100 and a taxFee of 50 at a rounded 40 percent give (100
            // + 50) * 40 / 100 = 60. The result is stored unrounded.
            var newFees = (taxFee + weightFee) * MilagePercent / 100.00;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

            logger.Debug("newFees = " + newFees.ToString() + key);

            logger.Debug("VehicleFeeResponse = " + response?.ToString() + key);
            logger.Debug("EXIT" + key);

        }


        /// <summary>
        /// Mirrors getNewFees for the credit side, filling the OLD_ keys and CREDIT_ keys from the
        /// vehicle, weight group and travel percent passed in. It writes CREDIT_FEE_BEFORE_ROUND
        /// even when no credit is computed.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            String key = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query?.ToString() + key);
            logger.Debug("FleetBase = " + fleet?.ToString() + key);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + key);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + key);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + key);

            // Stays 0.00 when the vehicle has no months, and that zero is still written to
            // CREDIT_FEE_BEFORE_ROUND at the end.
            double oldFees = 0.00;

            // With zero or negative months no lookups happen and no OLD_ trail keys are set, so
            // only the zero credit is recorded.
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
                // The credit uses the old percent of travel, which is rounded the same way as the
                // new one.
                double MileagePercent = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, MileagePercent.ToString() ?? "");
                MileagePercent = roundPercentageTravel(MileagePercent);
                logger.Debug("After rounding Mileage Percentage = " + MileagePercent.ToString());
                double weightFee = 0.00;


                // The same gross-weight lookup as getNewFees, applied to the vehicle and weight
                // group passed to this method.
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());

                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + key);

                // This key mirrors the weight fee getFeeRate call below argument for argument, so
                // the two must change together.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false)
                                        + getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0.ToString()
                                        + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString()
                                        + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());


                weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                        getFeeType(false),
                                        getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                                        0,
                                        getCareerType(vehicle, false),
                                        CommadityClasses.A,
                                        0,
                                        vehicle.getFeeComputationDate(),
                                        maximumGrossWeight,
                                        vehicle.getMonths(),
                                        true);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString() ?? "");

                double taxFee = 0.00;

                // Apart from MCO and WEIGHT_CHANGE, an amend weight change or an ADD_WITH_TRANSFER
                // supplement also suppresses the tax below, leaving a credit built from the weight
                // fee alone.
                bool isWeightChancge = false;

                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), 
                                                    SupplementServiceTypes.AMEND_VEHICLE)
                    || (StringUtils.equalsIgnoreCase(query.getSupplementType(), 
                                                    SupplementServiceTypes.COMBINED)
                        && StringUtils.equalsIgnoreCase(response.getServiceType(), 
                                                    SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    // Unlike getNewFees, both weights are taken from the vehicles held on the
                    // response rather than from the local maximumGrossWeight. The response must
                    // therefore carry the new and old vehicles and weight groups for amend
                    // supplements.
                    int newMaximumGrossWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldMaximumGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                    if (oldMaximumGrossWeight != newMaximumGrossWeight)
                    {
                        isWeightChancge = true;
                    }
                }

                //3.7.1	Fee Calculation Change
                if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y") 
                    && !query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE) 
                    && !isWeightChancge 
                    && !query.getSupplementType().Equals(SupplementServiceTypes.ADD_WITH_TRANSFER))
                {
                    // As in getNewFees, the tax is keyed by years since purchase with 12 months at
                    // or below 12000 gross weight, and by gross weight and months above it. Both
                    // supplement comparisons here are case-sensitive.
                    if (maximumGrossWeight <= 12000)
                    {
                        int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
                        logger.Debug("yrsSincePurchased = " + yrsSincePurchased.ToString());
                        response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString() ?? "");
                        // This key mirrors the years-based getFeeRate call below, in the same
                        // order.
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true)
                                                + getVehicleType(maximumGrossWeight, true, null) + 0.ToString()
                                                + getCareerType(vehicle, true) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()
                                                + yrsSincePurchased.ToString() + 12.ToString() + true.ToString());

                        taxFee = getFeeRate(jurisdiction.getJurisdiction(),
                                            getFeeType(true),
                                            getVehicleType(maximumGrossWeight, true, null),
                                            0,
                                            getCareerType(vehicle, true),
                                            CommadityClasses.A,
                                            0,
                                            vehicle.getFeeComputationDate(),
                                            yrsSincePurchased,
                                            12,
                                            true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString() ?? "");

                    }
                    else if (maximumGrossWeight > 12000)
                    {
                        // This key mirrors the weight-based tax lookup below, whose only
                        // differences from the weight fee call are the tax selector and the null
                        // special-truck indicator.
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true)
                                                + getVehicleType(maximumGrossWeight, true, null) + 0.ToString()
                                                + getCareerType(vehicle, true) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()
                                                + maximumGrossWeight.ToString() + vehicle.getMonths().ToString()
                                                + true.ToString());

                        taxFee = getFeeRate(jurisdiction.getJurisdiction(),
                                            getFeeType(true),
                                            getVehicleType(maximumGrossWeight, true, null),
                                            0,
                                            getCareerType(vehicle, true),
                                            CommadityClasses.A,
                                            0,
                                            vehicle.getFeeComputationDate(),
                                            maximumGrossWeight,
                                            vehicle.getMonths(),
                                            true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString() ?? "");
                    }
                }


                // Uses the same formula layout as NEW_FEE_COMPUTE, so the new and credit trails
                // can be compared side by side.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + "(" + taxFee.ToString() + "))" + "*"
                        + "(" + MileagePercent.ToString() + "/" + 100.ToString() + ")");
                // For example, a weightFee of 80 with no tax at a rounded 50 percent gives a
                // credit of (0 + 80) * 50 / 100 = 40.
                oldFees = (taxFee + weightFee) * MileagePercent / 100.00;

            }
            // Written outside the months check, so every call leaves a credit value on the
            // response, which is 0 when no months remain.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            logger.Debug("oldFees = " + oldFees.ToString() + key);

        }
    }
}
