/*
 * Replaces the new-fee and credit-fee calculations with versions that add one case. When the
 * query's base jurisdiction is Jurisdictions.NEW_YORK and the vehicle's MainFrameBodyStyle matches
 * TnRVehicleTypes.DUMP through StringUtils.equalsIgnoreCaseOr, a weight-sized vehicle is looked up
 * with FeeTypes.CF and VehicleTypes.DT instead of the getFeeType and getVehicleType values. The
 * months guard on credits, the VehicleTypes.BS seat branch, the key and formula entries and the
 * unrounded proration repeat the inherited logic. Every other member, roundFee included, is
 * inherited unchanged through GarvivikFeeCalculator01012000.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.md
{
    public class GarvivikFeeCalculator07012014 : GarvivikFeeCalculator01012000
    {
        /// <summary>
        /// A separate logger, so these overrides log under this type; inherited methods keep
        /// logging through the base class's private logger.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(GarvivikFeeCalculator07012014));
        /// <summary>
        /// Unlike the inherited version, this method reads query, so query must not be null
        /// whenever the vehicle is not VehicleTypes.BS.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double feeRate;
            double newPercentageTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (newPercentageTravel.ToString() ?? ""));
            newPercentageTravel = roundPercentageTravel(newPercentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + newPercentageTravel.ToString());
            double newFees;
            // The dump test sits inside the non-BS branch, so a VehicleTypes.BS vehicle is always
            // sized by seats, whatever its body style or base jurisdiction.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Both conditions must hold: a dump body with any other base jurisdiction, or a
                // NEW_YORK vehicle with another body style, takes the ordinary branch. The test
                // uses the query's base jurisdiction, not the jurisdiction whose fee is being
                // computed.
                if (query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.DUMP))
                {
                    // Weight still comes from the weight group, as in the ordinary branch; only
                    // the fee-type and vehicle-type arguments differ.
                    int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);
                    // Key and lookup hard-code FeeTypes.CF and VehicleTypes.DT. A dump
                    // LIGHT_TRUCK, which would otherwise get FeeTypes.GF and LIGHT_TRUCK, is rated
                    // with these instead. The key still lists the getFeeRate arguments in call
                    // order.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.DT
                                    + 0.ToString() + getCareerType(vehicle)
                                    + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.DT, 0, getCareerType(vehicle), CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
                    logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                }
                else
                {
                    // Ordinary branch, identical to the inherited weight path.
                    int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle)
                                    + 0.ToString() + getCareerType(vehicle)
                                    + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
                    logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                }
            }
            else
            {
                int noOfSeats = vehicle.getSeats();
                logger.Debug(" noOfSeats =  " + noOfSeats.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle)
                                + 0.ToString() + getCareerType(vehicle)
                                + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + noOfSeats.ToString() + vehicle.getMonths().ToString() + true.ToString());
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), noOfSeats, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, (feeRate.ToString() ?? ""));
                logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
            }
            // feeRate is set on all three paths, so the formula and proration match the base
            // class: rate 200 with rounded percentage 12.5 gives 200 * 12.5 / 100 = 25, left
            // unrounded.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, (feeRate.ToString() + "*(" + newPercentageTravel.ToString() + "/" + 100.ToString() + ")"));
            newFees = feeRate * newPercentageTravel / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
            logger.Debug("newFees = " + newFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
        /// <summary>
        /// Credit counterpart of getNewFees, applying the same NEW_YORK dump override with the old
        /// travel percentage and the OLD_ and CREDIT_ keys. Here query is read only inside the
        /// months guard, so zero or negative months never touch it and record a credit of 0.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double feeRate;
            double oldFees = 0;
            // No credit for zero or negative months; none of the OLD_ entries are written then.
            if (vehicle.getMonths() > 0)
            {
                // The raw old percentage is recorded before rounding; the credit uses the rounded
                // value.
                double oldPercentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (oldPercentageTravel.ToString() ?? ""));
                oldPercentageTravel = roundPercentageTravel(oldPercentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + oldPercentageTravel.ToString());
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // This must stay the same test as in getNewFees, or a dump vehicle would be
                    // charged and credited at different rates.
                    if (query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.DUMP))
                    {
                        int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                        response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                        logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);
                        // Uses the same fixed FeeTypes.CF and VehicleTypes.DT arguments as the
                        // new-fee override, with the key built in the lookup's argument order.
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.DT
                                        + 0.ToString() + getCareerType(vehicle)
                                        + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                        feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.DT, 0, getCareerType(vehicle), CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (feeRate.ToString() ?? ""));
                        logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                    }
                    else
                    {
                        int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                        response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                        logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle)
                                        + 0.ToString() + getCareerType(vehicle)
                                        + CommadityClasses.A + 0.ToString()
                        + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                        feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (feeRate.ToString() ?? ""));
                        logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                    }
                }
                else
                {
                    int noOfSeats = vehicle.getSeats();
                    logger.Debug(" noOfSeats =  " + noOfSeats.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle)
                                    + 0.ToString() + getCareerType(vehicle)
                                    + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + noOfSeats.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), noOfSeats, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, (feeRate.ToString() ?? ""));
                    logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                }
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (feeRate.ToString() + "*(" + oldPercentageTravel.ToString() + "/" + 100.ToString() + ")"));
                // Prorated the same way as the new fee: 200 at 12.5 percent gives 25.
                oldFees = feeRate * oldPercentageTravel / 100;
            }
            // Set on every path, so a skipped credit shows as 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, ((oldFees.ToString() ?? "")));
            logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
