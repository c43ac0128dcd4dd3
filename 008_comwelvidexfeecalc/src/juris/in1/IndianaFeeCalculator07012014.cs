/*
 * Computes the prorated Indiana fee for a vehicle's new registration and the credit for its
 * previous one, overriding two methods of IndianaFeeCalculator05012014 and relying on its helpers
 * debugKey, roundPercentageTravel, getFeeType, getVehicleType and getFeeRate. Both methods take
 * the same path: read the maximum registered weight and the percentage of travel, check whether an
 * amend changes the weight, pick a fee-rate lookup by vehicle type and base jurisdiction,
 * optionally add an ownership tax rate, and prorate the sum by the rounded percentage. Each
 * intermediate value, each lookup's key string and the formula text of the last step are written
 * into the VehicleFeeResponse under HandCalcKeys entries. The result is stored unrounded and
 * nothing is returned. During amend supplements both methods read old and new vehicles and weight
 * groups from the response, so those must be set on it before either runs.
 */
using System;

namespace com.welvidex.feecalc.juris.in1
{
    using com.welvidex.feecalc.busobj;
    using com.welvidex.feecalc.constants;
    using com.welvidex.feecalc.dto;
    using com.welvidex.feecalc.util;

    /// <summary>
    /// Fee calculator for Indiana, effective July 1, 2014.
    /// </summary>
    /// <seealso cref="com.welvidex.feecalc.juris.in1.IndianaFeeCalculator05012014" />
    public class IndianaFeeCalculator07012014 : IndianaFeeCalculator05012014
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(IndianaFeeCalculator07012014));

        /// <summary>
        /// Gets the new fees.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="fleet">The fleet.</param>
        /// <param name="jurisdiction">The jurisdiction.</param>
        /// <param name="weightGroup">The weight group.</param>
        /// <param name="vehicle">The vehicle.</param>
        /// <param name="response">The response.</param>
        public override void getNewFees(Query query, FleetBase fleet,
                Jurisdiction jurisdiction,
                WeightGroupBase weightGroup,
                VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The correlation string from debugKey is appended to most log messages of this call
            // so they can be matched to one vehicle and jurisdiction; the rounding and tax-rate
            // messages are logged without it.
            String CorrelationId = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + CorrelationId);
            logger.Debug("Query = " + query + CorrelationId);
            logger.Debug("FleetBase = " + fleet + CorrelationId);
            logger.Debug("Jurisdiction = " + jurisdiction + CorrelationId);
            logger.Debug("WeightGroup = " + weightGroup + CorrelationId);
            logger.Debug("VehicleBase = " + vehicle + CorrelationId);
            // Both rates start at zero, and any branch that skips a lookup leaves its rate at
            // zero, so the final sum stays valid; for example, with no tax lookup a fee rate of
            // 120 is prorated as 120 plus 0.
            double NewVehiclerFeeRate = 0;
            double NewVehicleTaxFeeRate = 0;
            // The weight comes from the vehicle's weight group number for this jurisdiction; the
            // same value is recorded here and passed to every rate lookup below, so all lookups
            // use one weight.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            // response populate
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + CorrelationId);
            double percentageTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
            // The response already holds the raw percentage; from here on only the value returned
            // by roundPercentageTravel is used, so NEW_VEHICLE_PERCENT_TRAVEL and the percentage
            // shown in NEW_FEE_COMPUTE can differ.
            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());
            String serviceType = query.getSupplementType();
            bool isNewWeightGreater = false;
            // The weight check runs for an amend-vehicle supplement, or for a combined supplement
            // whose response service type is amend-vehicle; for every other supplement type the
            // flag stays false and the ownership tax can still be looked up.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) ||
            (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
            StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // Compares the old vehicle's weight, taken from the old weight group held on the
                // response, with the new maximum weight; both response getters are dereferenced
                // directly, so they must be populated for these supplement types.
                int NewweightGroup1 = response.getOldWeightGroup().getWeight(response.getOldVehicle()
                .getWeightGroupNumber(), jurisdiction.getJurisdiction());
                // The flag is set on any difference, higher or lower: an old weight of 26000
                // against a new 24000 sets it just as 24000 against 26000 would, and once set it
                // blocks the ownership tax lookup.
                if (NewweightGroup1 != maximumRegisteredWeight)
                {
                    isNewWeightGreater = true;
                }
            }
            // Fee and Tax rate detail start
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // The key is the lookup's arguments joined into one string in the same order as
                // the getFeeRate call that follows, so the key and the call must be kept in step
                // whenever either one changes.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY,
                (jurisdiction.getJurisdiction()
                + getFeeType(vehicle, false)
                + getVehicleType(vehicle)
                + 0 + CarrierTypes.ALL
                + CommadityClasses.A
                + 0
                + vehicle.getFeeComputationDate()
                + maximumRegisteredWeight
                + vehicle.getMonths()
                + true));
                NewVehiclerFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                getFeeType(vehicle, false),
                getVehicleType(vehicle), 0,
                CarrierTypes.ALL,
                CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(),
                maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, "" + NewVehiclerFeeRate);
                logger.Debug("feeRate = " + NewVehiclerFeeRate.ToString() + CorrelationId);

            }
            else
            {
                // With a New York base jurisdiction and either the tow body style or a special-use
                // field matching "W", both lookups use FeeTypes.TF or FeeTypes.CF with
                // VehicleTypes.WR instead of the values derived from the vehicle; the
                // IsNullOrEmpty guard means a missing or empty special-use field never takes this
                // path on its own.
                if (query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && (StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW) || (!string.IsNullOrEmpty(vehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W"))))
                {
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY,
                    (jurisdiction.getJurisdiction()
                    + FeeTypes.TF
                    + VehicleTypes.WR
                    + 0 + CarrierTypes.ALL
                    + CommadityClasses.A
                    + 0
                    + vehicle.getFeeComputationDate()
                    + maximumRegisteredWeight
                    + vehicle.getMonths()
                    + true));
                    NewVehiclerFeeRate = getFeeRate(jurisdiction
                    .getJurisdiction(), FeeTypes.TF,
                    VehicleTypes.WR, 0,
                    CarrierTypes.ALL,
                    CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(),
                    maximumRegisteredWeight,
                    vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE, "" + NewVehiclerFeeRate);
                    logger.Debug("feeRate = " + NewVehiclerFeeRate.ToString() + CorrelationId);
                    // The ownership tax rate is added only when the supplement is not a weight
                    // change and the amend check found no weight difference; otherwise the tax
                    // stays zero and its two response entries are left unwritten.
                    if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE)
                    && !isNewWeightGreater)
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY,
                        (jurisdiction.getJurisdiction()
                        + FeeTypes.CF
                        + VehicleTypes.WR
                        + 0 + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + maximumRegisteredWeight
                        + vehicle.getMonths()
                        + true));
                        NewVehicleTaxFeeRate = getFeeRate(
                        jurisdiction.getJurisdiction(), FeeTypes.CF,
                        VehicleTypes.WR, 0,
                        CarrierTypes.ALL, CommadityClasses.A,
                        0, vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight,
                        vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE,
                        "" + NewVehicleTaxFeeRate);
                        logger.Debug("taxFeeRate = "
                        + NewVehicleTaxFeeRate.ToString());
                    }

                }
                else
                {
                    // Every other vehicle uses getFeeType(vehicle, false) for the fee rate and
                    // getFeeType(vehicle, true) for the tax rate below, each with the vehicle type
                    // from getVehicleType and the same weight and months.
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY,
                    (jurisdiction.getJurisdiction()
                    + getFeeType(vehicle, false)
                    + getVehicleType(vehicle)
                    + 0 + CarrierTypes.ALL
                    + CommadityClasses.A
                    + 0
                    + vehicle.getFeeComputationDate()
                    + maximumRegisteredWeight
                    + vehicle.getMonths() + true));
                    NewVehiclerFeeRate = getFeeRate(jurisdiction
                    .getJurisdiction(),
                    getFeeType(vehicle, false),
                    getVehicleType(vehicle), 0,
                    CarrierTypes.ALL,
                    CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(),
                    maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE, "" + NewVehiclerFeeRate);
                    logger.Debug("feeRate = " + NewVehiclerFeeRate.ToString() + CorrelationId);
                    if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE)
                    && !isNewWeightGreater)
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY,
                        (jurisdiction.getJurisdiction()
                        + getFeeType(vehicle, true)
                        + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate()
                        + maximumRegisteredWeight + vehicle.getMonths() + true));
                        NewVehicleTaxFeeRate = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getFeeType(vehicle, true),
                        getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE,
                        "" + NewVehicleTaxFeeRate);
                        logger.Debug("taxFeeRate = "
                        + NewVehicleTaxFeeRate.ToString());
                    }
                }
            }
            // Fee and Tax rate detail done
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + NewVehiclerFeeRate + "+"
            + NewVehicleTaxFeeRate + ")*(" + percentageTravel + "/"
            + 100 + ")");
            // Sum of fee and tax rate prorated by the rounded percentage: rates of 100 and 50 with
            // 25 percent give 150 * 25 / 100 = 37.5, which is stored as is, with no rounding
            // applied here.
            double newFees = (NewVehiclerFeeRate + NewVehicleTaxFeeRate)
            * percentageTravel / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees.ToString() + CorrelationId);
            logger.Debug("VehicleFeeResponse = " + response + CorrelationId);
            logger.Debug("EXIT" + CorrelationId);
        }


        /// <summary>
        /// Gets the credit fees.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="fleet">The fleet.</param>
        /// <param name="jurisdiction">The jurisdiction.</param>
        /// <param name="weightGroup">The weight group.</param>
        /// <param name="vehicle">The vehicle.</param>
        /// <param name="response">The response.</param>
        public override void getCreditFees(Query query, FleetBase fleet,
                Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                VehicleBase vehicle, VehicleFeeResponse response)
        {

            // The same correlation string as in getNewFees is appended to most messages, so the
            // credit and new-fee logs for one vehicle and jurisdiction share a marker.
            String CorrelationId = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + CorrelationId);
            logger.Debug("Query = " + query + CorrelationId);
            logger.Debug("FleetBase = " + fleet + CorrelationId);
            logger.Debug("Jurisdiction = " + jurisdiction + CorrelationId);
            logger.Debug("WeightGroup = " + weightGroup + CorrelationId);
            logger.Debug("VehicleBase = " + vehicle + CorrelationId);

            // oldFees stays zero unless the vehicle has months greater than zero; with zero or
            // negative months CREDIT_FEE_BEFORE_ROUND is written as 0 and none of the credit rate,
            // weight or percentage entries are set.
            double oldFees = 0;

            if (vehicle.getMonths() > 0)
            {

                double OldVehicleFeeRate = 0;
                double OldVehicleTaxFeeRate = 0;


                // The weight comes from the weightGroup and vehicle passed in and is recorded
                // under OLD_VEHICLE_MAX_GROSS_WEIGHT; every credit rate lookup below uses this
                // value.
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,
                        maximumRegisteredWeight.ToString());


                logger.Debug("maximumRegisteredWeight = "+maximumRegisteredWeight.ToString() + CorrelationId);

                // Uses the jurisdiction's old percentage of travel; as in getNewFees the raw value
                // is recorded before rounding and only the rounded value enters the credit.
                double percentageTravel = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
                percentageTravel = roundPercentageTravel(percentageTravel);

                logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());

                String serviceType = query.getSupplementType();

                bool isNewWeightGreater = false;

                // Unlike getNewFees, this check compares two values read from the response, the
                // new vehicle's weight in the response's weight group and the old vehicle's weight
                // in its old weight group, and ignores maximumRegisteredWeight; all four getters
                // must return populated objects for amend supplements.
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) ||
            (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
            StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    int newWeightGroup1 = response.getWeightGroup().getWeight(response.getNewVehicle()
                            .getWeightGroupNumber(), jurisdiction
                            .getJurisdiction());

                    int oldWeightGroup1 = response.getOldWeightGroup().getWeight(response.getOldVehicle()
                            .getWeightGroupNumber(), jurisdiction
                            .getJurisdiction());
                    // Any difference between the two weights sets the flag, whichever is larger,
                    // and that skips the credit's ownership tax lookup below.
                    if (oldWeightGroup1 != newWeightGroup1)
                    {
                        isNewWeightGreater = true;
                    }
                }
                // For VehicleTypes.BS only the fee rate is looked up, with the derived fee type
                // and vehicle type, and the tax entry is written as zero.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // As in getNewFees, the key joins the lookup's arguments in the order of the
                    // getFeeRate call that follows and must be kept in step with it.
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY,
                    (jurisdiction.getJurisdiction()
                    + getFeeType(vehicle, false)
                    + getVehicleType(vehicle)
                    + 0 + CarrierTypes.ALL
                    + CommadityClasses.A
                    + 0
                    + vehicle.getFeeComputationDate()
                    + maximumRegisteredWeight
                    + vehicle.getMonths()
                    + true));
                    OldVehicleFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                    getFeeType(vehicle, false),
                    getVehicleType(vehicle), 0,
                    CarrierTypes.ALL,
                    CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(),
                    maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.CREDIT_FEE_RATE, "" + OldVehicleFeeRate);
                    logger.Debug("feeRate = " + OldVehicleFeeRate.ToString() + CorrelationId);

                    // OLD_OWNERSHIP_TAX_FEE is written as 0 here, whereas the BS branch of
                    // getNewFees writes no tax entry at all.
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, "" + OldVehicleTaxFeeRate);
                    logger.Debug("taxFeeRate = " + OldVehicleTaxFeeRate.ToString());

                }
                else
                {

                    // The same New York rule as in getNewFees selects FeeTypes.TF, FeeTypes.CF and
                    // VehicleTypes.WR for the credit lookups.
                    if (query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && (StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW) || (!string.IsNullOrEmpty(vehicle.SpecialUseField) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W"))))
                    {
                        response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY,
                        (jurisdiction.getJurisdiction()
                        + FeeTypes.TF
                        + VehicleTypes.WR
                        + 0 + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + maximumRegisteredWeight
                        + vehicle.getMonths()
                        + true));
                        OldVehicleFeeRate = getFeeRate(jurisdiction
                        .getJurisdiction(), FeeTypes.TF,
                        VehicleTypes.WR, 0,
                        CarrierTypes.ALL,
                        CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight,
                        vehicle.getMonths(), true);
                        response.set(HandCalcKeys.CREDIT_FEE_RATE, "" + OldVehicleFeeRate);
                        logger.Debug("feeRate = " + OldVehicleFeeRate.ToString() + CorrelationId);
                        // In this New York branch a skipped tax lookup leaves
                        // OLD_OWNERSHIP_TAX_FEE unwritten, while the general branch below writes
                        // an explicit 0 when it skips.
                        if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE)
                        && !isNewWeightGreater)
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY,
                            (jurisdiction.getJurisdiction()
                            + FeeTypes.CF
                            + VehicleTypes.WR
                            + 0 + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + maximumRegisteredWeight
                            + vehicle.getMonths()
                            + true));
                            OldVehicleTaxFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(), FeeTypes.CF,
                            VehicleTypes.WR, 0,
                            CarrierTypes.ALL, CommadityClasses.A,
                            0, vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight,
                            vehicle.getMonths(), true);
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE,
                            "" + OldVehicleTaxFeeRate);
                            logger.Debug("taxFeeRate = "
                            + OldVehicleTaxFeeRate.ToString());
                        }
                    }
                    else
                    {
                        // Every other vehicle uses getFeeType(vehicle, false) for the fee rate and
                        // getFeeType(vehicle, true) for the tax rate, matching the general branch
                        // of getNewFees.
                        response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY,
                        (jurisdiction.getJurisdiction()
                        + getFeeType(vehicle, false)
                        + getVehicleType(vehicle)
                        + 0 + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + maximumRegisteredWeight
                        + vehicle.getMonths() + true));

                        OldVehicleFeeRate = getFeeRate(jurisdiction
                        .getJurisdiction(),
                        getFeeType(vehicle, false),
                        getVehicleType(vehicle), 0,
                        CarrierTypes.ALL,
                        CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight,
                        vehicle.getMonths(), true);
                        response.set(HandCalcKeys.CREDIT_FEE_RATE, "" + OldVehicleFeeRate);
                        logger.Debug("feeRate = " + OldVehicleFeeRate.ToString() + CorrelationId);
                        if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE)
                        && !isNewWeightGreater)
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY,
                            (jurisdiction.getJurisdiction()
                            + getFeeType(vehicle, true)
                            + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                            + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate()
                            + maximumRegisteredWeight + vehicle.getMonths() + true));

                            OldVehicleTaxFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            getFeeType(vehicle, true),
                            getVehicleType(vehicle), 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight, vehicle.getMonths(), true);
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE,
                            "" + OldVehicleTaxFeeRate);
                            logger.Debug("taxFeeRate = "
                            + OldVehicleTaxFeeRate.ToString());
                        }
                        else
                        {
                            // Writing zero here means the response always carries a tax entry for
                            // this branch, even when a weight change or weight difference skips
                            // the lookup.
                            OldVehicleTaxFeeRate = 0;
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE,
                            "" + OldVehicleTaxFeeRate);
                            logger.Debug("taxFeeRate = "
                            + OldVehicleTaxFeeRate.ToString());
                        }
                    }
                }
                // Fee and Tax rate detail done
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + OldVehicleFeeRate + "+"
                + OldVehicleTaxFeeRate + ")*(" + percentageTravel + "/"
                + 100 + ")");

                // Credit is the sum of the old rates prorated by the rounded percentage: a fee
                // rate of 80 with no tax at 50 percent gives 80 * 50 / 100 = 40.
                oldFees = (OldVehicleFeeRate + OldVehicleTaxFeeRate)
                * percentageTravel / 100;
            }

            // This entry is written on every call, so a vehicle with no months still gets a credit
            // of 0 in the response.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees.ToString() + CorrelationId);
            logger.Debug("VehicleFeeResponse = " + response + CorrelationId);
            logger.Debug("EXIT" + CorrelationId);

        }
    }
}
