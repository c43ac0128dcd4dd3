/*
 * Computes a vehicle's new-registration fee and its credit fee for one jurisdiction, and records
 * each step in the response under HandCalcKeys entries: the lookup key, the rate, the formula
 * text, and the unrounded and rounded amounts. Both overrides follow the same path. They read the
 * maximum registered weight from the weight group, round the jurisdiction's travel percentage, and
 * then split on whether the vehicle type is BS. Each branch can add a weight or bus fee scaled by
 * that percentage, then adds an ad valorem fee from a fixed AF/AA rate, and stores the sum before
 * final rounding. Rate lookup, rounding and the restricted-fee helpers are inherited. The only
 * state the two methods share is what they write into the response.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ga
{
    /// <summary>
    /// Overrides only the new-fee and credit-fee calculations, and takes every other helper it
    /// calls from TalnofenFeeCalculator10012014.
    /// </summary>
    public class TalnofenFeeCalculator01012015 : TalnofenFeeCalculator10012014
	{
        /// <summary>
        /// A single static logger for the class; each message ends with the per-vehicle debug text
        /// so lines from different vehicles can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(TalnofenFeeCalculator01012015));


        /// <summary>
        /// Fills the NEW_ keys of the response for one vehicle. It returns nothing, and the total
        /// is left unrounded under NEW_FEE_BEFORE_ROUND. The months used for rate lookup come
        /// straight from vehicle.getMonths().
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            // The same suffix is appended to every log line in this call, including the ENTRY and
            // EXIT markers.
            String debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);

            // Resolves the vehicle's weight group number to a weight for this jurisdiction. The
            // same value feeds every rate lookup below as well as the lookup keys written to the
            // response.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugText);

            // The raw percentage is recorded before rounding, so the response shows both the input
            // and, through the formula strings, the rounded value that the arithmetic actually
            // uses.
            double distance = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, distance + "");
            distance = roundPercentageTravel(distance);
            logger.Debug("After rounding Mileage Percentage = " + distance);

            

            // BS vehicles take the bus branch below. Every other vehicle type, TK and TR included,
            // goes through the weight-fee and restricted-fee logic here.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                //Weight Fee
                double newRegisteredVehFeeRate = 0.00;
                // The weight fee stays 0.00 when neither condition below holds, for example a
                // base-jurisdiction fleet whose type is neither "I" nor "R". The total is then
                // just the ad valorem fee.
                double newRegisteredWeightFee = 0.00;
                // A table-rate weight fee applies outside the base jurisdiction, or in any
                // jurisdiction when the fleet type is "I". That comparison ignores case and is
                // skipped when the type is blank.
                if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction() || (StringUtils.isNotBlank(fleet.CMVFleetType) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I")))
                {
                    // The key string concatenates the same arguments, in the same order, that the
                    // getFeeRate call below receives, so the displayed key matches the lookup.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(fleet) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

                    // The weight-fee rate depends on the vehicle's fee type, its vehicle type and
                    // the fleet's carrier type, plus the computation date, maximum weight and
                    // months.
                    newRegisteredVehFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                            getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newRegisteredVehFeeRate + "");
                    logger.Debug("feeRate = " + newRegisteredVehFeeRate + debugText);
                    // The formula text mirrors the next computation. For example, rate 200 with a
                    // rounded percentage of 40 gives "200*(40/100)" and a weight fee of 80.
                    response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, newRegisteredVehFeeRate + "*(" + distance + "/" + 100 + ")");

                    // weight fee
                    newRegisteredWeightFee = newRegisteredVehFeeRate * distance / 100d;
                }
                // This condition cannot hold together with the one above, since it needs the base
                // jurisdiction and type "R". So the restricted fee replaces the 0.00 default
                // rather than a table fee. "R" is compared exactly, so a lowercase value does not
                // match.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && fleet.CMVFleetType == "R")
                {
                    // Only TK and TR vehicles get the restricted fee; other types in a restricted
                    // base fleet keep a weight fee of zero.
                    if (vehicle.getVehicleType() == VehicleTypes.TK || vehicle.getVehicleType() == VehicleTypes.TR)
                    {
                        newRegisteredWeightFee = getNewRestrictedFee(query, fleet, jurisdiction, weightGroup, vehicle, response);
                    }
                }

                // After rounding weight Fee

                response.set(HandCalcKeys.NEW_WGT_FEE, newRegisteredWeightFee + "");
                // The unrounded fee is stored first. The rounded value is what enters the total,
                // so the total is a sum of already-rounded parts.
                newRegisteredWeightFee = roundFee(newRegisteredWeightFee);
                response.set(HandCalcKeys.NEW_WGT_FEE_AFTER_ROUND, newRegisteredWeightFee + "");

                //Ad valorem fee
                response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

                // The ad valorem rate always uses fee type AF, vehicle type AA and carrier ALL,
                // whatever the vehicle or fleet. Only the date, maximum weight and months vary it.
                double newAdvaloremFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.AF, VehicleTypes.AA, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, newAdvaloremFeeRate + "");
                logger.Debug("feeRate = " + newAdvaloremFeeRate + debugText);
                response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, newAdvaloremFeeRate + "*(" + distance + "/" + 100 + ")");
                //ad valorem fee
                double newAdvaloremFee = newAdvaloremFeeRate * distance / 100d;

                response.set(HandCalcKeys.NEW_ADVALOREM_FEE, newAdvaloremFee + "");
                newAdvaloremFee = roundFee(newAdvaloremFee);
                response.set(HandCalcKeys.NEW_ADVALOREM_FEE_AFTER_ROUND, newAdvaloremFee + "");


                //fee computation
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, newRegisteredWeightFee + "+" + newAdvaloremFee);
                // For example, a rounded weight fee of 80 plus a rounded ad valorem fee of 35
                // gives 115, stored unrounded as the new-fee total.
                double newFees = newRegisteredWeightFee + newAdvaloremFee;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

                //final computation
                logger.Debug("newFees = " + newFees + debugText);
                logger.Debug("VehicleFeeResponse = " + response + debugText);
                logger.Debug("EXIT" + debugText);
            }
            else
            {
                // When the outside-jurisdiction or "I" condition fails, busFee stays 0.00 and the
                // total below is the ad valorem fee alone. The busFeeRate and advaloremRate
                // defaults are overwritten before they are read.
                double busFeeRate = 0.00;
                double advaloremRate = 0.00;
                double busFee = 0.00;

                //Fee Computation
                if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction() || (StringUtils.isNotBlank(fleet.CMVFleetType) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I")))
                {
                    //Bus Tax New
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

                    // The bus lookup uses carrier type ALL instead of the fleet's carrier type.
                    // The rate returned serves as the ceiling on the unladen-weight fee.
                    busFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, busFeeRate + "");
                    logger.Debug("feeRate = " + busFeeRate + debugText);

                    int unladenWeight = vehicle.getUnladenWeight();
                    // Dividing by 100d keeps the fraction so the ceiling can round up. Integer
                    // division would have truncated first, turning 12,345 into 123 instead of 124.
                    double unLadenWeightAfterRound = unladenWeight / 100d;

                    // Any part of a hundred counts as a full hundred: 12,345 gives 123.45, then
                    // 124, and 12,300 gives exactly 123.
                    unLadenWeightAfterRound = Math.Ceiling(unLadenWeightAfterRound);
                    logger.Debug("weightFactorAfterCeiling = " + unLadenWeightAfterRound);

                    double factorValue = 3.75;
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, factorValue + "*" + unLadenWeightAfterRound);
                    // Continuing the example, 3.75 * 124 gives a weight fee of 465 before the cap.
                    double weightFee = factorValue * unLadenWeightAfterRound;
                    logger.Debug("weightFee = " + weightFee);
                    // The table rate caps the fee: if busFeeRate is 400, the 465 above becomes
                    // 400. Below the rate, the computed value is kept.
                    if (weightFee > busFeeRate)
                    {
                        weightFee = busFeeRate;
                    }

                    // The stored rate is the capped value, not the table rate recorded above under
                    // NEW_VEHICLE_WEIGHT_FEE.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee + "");
                    response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, weightFee + "*(" + distance + "/" + 100 + ")");
                    // The capped fee is then prorated like the weight fee: 400 at a rounded 40
                    // percent gives 160 before rounding.
                    busFee = weightFee * distance / 100d;
                    response.set(HandCalcKeys.NEW_WGT_FEE, busFee + "");
                    busFee = roundFee(busFee);
                    response.set(HandCalcKeys.NEW_WGT_FEE_AFTER_ROUND, busFee + "");
                }

                //New Ad valorem Fee
                response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

                // The bus branch computes ad valorem exactly as the non-bus branch does, with the
                // same AF/AA/ALL lookup and the same proration by the rounded percentage.
                advaloremRate = getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.AF, VehicleTypes.AA, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, advaloremRate + "");
                logger.Debug("feeRate = " + advaloremRate + debugText);
                response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, advaloremRate + "*(" + distance + "/" + 100 + ")");
                // For example, rate 90 at 40 percent gives 36, which is recorded and then rounded.
                double advaloremFee = advaloremRate * distance / 100d;
                response.set(HandCalcKeys.NEW_ADVALOREM_FEE, advaloremFee + "");
                advaloremFee = roundFee(advaloremFee);
                response.set(HandCalcKeys.NEW_ADVALOREM_FEE_AFTER_ROUND, advaloremFee + "");

                //New Fee Computation
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, busFee + "+" + advaloremFee);
                // Bus fee plus ad valorem fee, both already rounded. The sum is stored as the
                // new-fee total before rounding.
                double newFees = busFee + advaloremFee;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

                //final computation
                logger.Debug("newFees = " + newFees + debugText);
                logger.Debug("VehicleFeeResponse = " + response + debugText);
                logger.Debug("EXIT" + debugText);
            }
        }

        /// <summary>
        /// Fills the OLD_ keys and CREDIT_FEE_BEFORE_ROUND for the fee being credited. It follows
        /// the steps of getNewFees, but uses the old travel percentage and a credit month count.
        /// Apart from the maximum weight and percentage, nothing is written when that count is not
        /// positive.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);

            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugText);

            // The old percentage is used here, so the credit can reflect a different travel split
            // from the new fee.
            double distance = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, distance + "");
            distance = roundPercentageTravel(distance);
            logger.Debug("After rounding Mileage Percentage = " + distance);
            int creditMonths = 0;
            // For vehicle deletions, the credit covers the months left between the fee computation
            // date and the fleet's expiry. All other service types use the vehicle's own months.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {

                // Both dates are turned into a count of months, year * 12 + month, and then
                // subtracted. An expiry in month 3 of the year after a computation month of 11
                // gives 12 + 3 - 11 = 4 months. Days are ignored.
                creditMonths = (fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth()) - (vehicle.getFeeComputationDateAsDate().Year * 12 + vehicle.getFeeComputationDateAsDate().Month);
            }
            else
            {
                creditMonths = vehicle.getMonths();
            }

            // A zero or negative count, such as a deletion computed in or after the expiry month,
            // skips the whole credit calculation. No credit fee keys are written in that case.
            if (creditMonths > 0)
            {
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        //Credit Weight Fee
                        double oldRegisteredVehFeeRate = 0.00;
                        double oldRegisteredWeightFee = 0.00;
                        // The same outside-jurisdiction or "I" rule as for new fees. The credit
                        // months replace the vehicle months in both the key and the lookup.
                        if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction() || (StringUtils.isNotBlank(fleet.CMVFleetType) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I")))
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(fleet) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + creditMonths + true);

                            oldRegisteredVehFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                                    getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(), maximumRegisteredWeight, creditMonths, true);
                            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldRegisteredVehFeeRate + "");
                            logger.Debug("feeRate = " + oldRegisteredVehFeeRate + debugText);
                            response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, oldRegisteredVehFeeRate + "*(" + distance + "/" + 100 + ")");
                            //weight fee
                            oldRegisteredWeightFee = oldRegisteredVehFeeRate * distance / 100d;
                        }
                        // Besides the base-jurisdiction and "R" conditions, the restricted credit
                        // applies only when the query's supplement type is not DELETE_VEHICLE.
                        // Deletions therefore keep a restricted weight credit of zero.
                        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && fleet.CMVFleetType == "R" && !query.getSupplementType().Equals(SupplementServiceTypes.DELETE_VEHICLE))
                        {
                            if (vehicle.getVehicleType() == VehicleTypes.TK || vehicle.getVehicleType() == VehicleTypes.TR)
                            {
                                // The restricted amount comes from the inherited
                                // getOldRestrictedFee and replaces the 0.00 default, since the
                                // table-rate condition above cannot also hold.
                                oldRegisteredWeightFee = getOldRestrictedFee(query, fleet, jurisdiction, weightGroup, vehicle, response);
                            }
                        }

                        //After rounding weight Fee

                        response.set(HandCalcKeys.OLD_WGT_FEE, oldRegisteredWeightFee + "");
                        // As with new fees, the rounded amount is what enters the credit total.
                        oldRegisteredWeightFee = roundFee(oldRegisteredWeightFee);
                        response.set(HandCalcKeys.OLD_WGT_FEE_AFTER_ROUND, oldRegisteredWeightFee + "");

                        //Ad valorem fee
                        response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + creditMonths + true);

                        // The ad valorem credit uses the fixed AF/AA/ALL lookup with the credit
                        // months. It is prorated by the old rounded percentage.
                        double oldAdvaloremFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                FeeTypes.AF, VehicleTypes.AA, 0,
                                CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(),
                                maximumRegisteredWeight, creditMonths, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, oldAdvaloremFeeRate + "");
                        logger.Debug("feeRate = " + oldAdvaloremFeeRate + debugText);
                        response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, oldAdvaloremFeeRate + "*(" + distance + "/" + 100 + ")");
                        //Old ad valorem fee
                        double oldAdvaloremFee = oldAdvaloremFeeRate * distance / 100d;

                        response.set(HandCalcKeys.OLD_ADVALOREM_FEE, oldAdvaloremFee + "");
                        oldAdvaloremFee = roundFee(oldAdvaloremFee);
                        response.set(HandCalcKeys.OLD_ADVALOREM_FEE_AFTER_ROUND, oldAdvaloremFee + "");


                        //fee computation
                        response.set(HandCalcKeys.OLD_FEE_COMPUTE, oldRegisteredWeightFee + "+" + oldAdvaloremFee);
                        // Despite its name, newFees holds the credit total here. It is the sum of
                        // the rounded weight credit and the rounded ad valorem credit, stored
                        // under CREDIT_FEE_BEFORE_ROUND.
                        double newFees = oldRegisteredWeightFee + oldAdvaloremFee;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees + "");

                        //final computation
                        logger.Debug("newFees = " + newFees + debugText);
                        logger.Debug("VehicleFeeResponse = " + response + debugText);
                        logger.Debug("EXIT" + debugText);
                    }
                    else
                    {
                        double busFeeRateOldEcr = 0.00;
                        double advaloremRateOldEcr = 0.00;
                        double busFeeOldEcr = 0.00;

                        //Fee Computation
                        if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction() || (StringUtils.isNotBlank(fleet.CMVFleetType) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I")))
                        {
                            //Bus Tax
                            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + creditMonths + true);
                            // The bus credit rate is looked up with the credit months and carrier
                            // ALL, and acts as the cap on the unladen-weight fee.
                            busFeeRateOldEcr = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                                    getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(), maximumRegisteredWeight, creditMonths, true);
                            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, busFeeRateOldEcr + "");
                            logger.Debug("feeRate = " + busFeeRateOldEcr + debugText);

                            int unladenWeight = vehicle.getUnladenWeight();
                            // The unladen weight is computed the same way as for new fees: per
                            // started hundred, so 12,345 becomes 124.
                            double unLadenWeightAfterRound = unladenWeight / 100d;

                            unLadenWeightAfterRound = Math.Ceiling(unLadenWeightAfterRound);
                            logger.Debug("weightFactorAfterCeiling = " + unLadenWeightAfterRound);

                            double factorValue = 3.75;
                            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, factorValue + "*" + unLadenWeightAfterRound);
                            double weightFee = factorValue * unLadenWeightAfterRound;
                            logger.Debug("weightFee = " + weightFee);
                            // The fee is capped at the looked-up rate before proration; 3.75 * 124
                            // = 465 against a rate of 400 keeps 400.
                            if (weightFee > busFeeRateOldEcr)
                            {
                                weightFee = busFeeRateOldEcr;
                            }
                            response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, weightFee + "*(" + distance + "/" + 100 + ")");
                            // The capped fee is scaled by the old rounded percentage, so 400 at 40
                            // percent gives 160 before rounding.
                            busFeeOldEcr = weightFee * distance / 100d;
                            response.set(HandCalcKeys.OLD_WGT_FEE, busFeeOldEcr + "");
                            busFeeOldEcr = roundFee(busFeeOldEcr);
                            response.set(HandCalcKeys.OLD_WGT_FEE_AFTER_ROUND, busFeeOldEcr + "");
                        }

                        //Ad valorem Fee
                        response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + creditMonths + true);

                        // Identical to the non-bus credit's ad valorem lookup: same fixed codes,
                        // same credit months.
                        advaloremRateOldEcr = getFeeRate(jurisdiction.getJurisdiction(),
                                FeeTypes.AF, VehicleTypes.AA, 0,
                                CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(),
                                maximumRegisteredWeight, creditMonths, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, advaloremRateOldEcr + "");
                        logger.Debug("feeRate = " + advaloremRateOldEcr + debugText);
                        response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, advaloremRateOldEcr + "*(" + distance + "/" + 100 + ")");
                        double advaloremFee = advaloremRateOldEcr * distance / 100d;
                        response.set(HandCalcKeys.OLD_ADVALOREM_FEE, advaloremFee + "");
                        advaloremFee = roundFee(advaloremFee);
                        response.set(HandCalcKeys.OLD_ADVALOREM_FEE_AFTER_ROUND, advaloremFee + "");

                        //Fee Computation
                        response.set(HandCalcKeys.OLD_FEE_COMPUTE, busFeeOldEcr + "+" + advaloremFee);
                        // The bus credit is 0.00 when the outside-jurisdiction or "I" condition
                        // failed. In that case the credit total equals the rounded ad valorem
                        // credit.
                        double newFees = busFeeOldEcr + advaloremFee;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees + "");

                        //final computation
                        logger.Debug("newFees = " + newFees + debugText);
                        logger.Debug("VehicleFeeResponse = " + response + debugText);
                        logger.Debug("EXIT" + debugText);
                    }
                }
        }   
	}
}
