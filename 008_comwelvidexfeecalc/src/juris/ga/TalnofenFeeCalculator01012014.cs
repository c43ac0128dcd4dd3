/*
 * Computes Talnofen fees for one vehicle in one jurisdiction and records each lookup key, rate,
 * formula and intermediate amount in the VehicleFeeResponse under HandCalcKeys entries for the
 * hand calculation report. getNewFees and getCreditFees follow the same path: read the maximum
 * registered weight and the rounded travel percentage, scale a weight fee rate and an ad valorem
 * fee rate by that percentage, round each part to cents with roundFee and add the rounded parts.
 * Vehicles of type BS take their own branch, and TK or TR vehicles of an "R" fleet in the base
 * jurisdiction replace the weight part with a flat restricted plate fee from getNewRestrictedFee
 * or getOldRestrictedFee, which both use getRestrictedPlateFee. consumeCreditFee and its error
 * correction variant apply a county credit to the vehicle's total fees through the FeeDriver.
 */
using com.welvidex.feecalc.busobj;

using System;

namespace com.welvidex.feecalc.juris.ga
{
    /// <summary>
    /// Talnofen fee rules that apply to fees computed on or after the date in the class name. Each
    /// step is written into the VehicleFeeResponse under a HandCalcKeys entry so the hand
    /// calculation report can show how the fee was built.
    /// </summary>
    public class TalnofenFeeCalculator01012014 : TalnofenFeeCalculator01012009
{
    /// <summary>
    /// Shared static logger; each log line in this class ends with the debugKey suffix built for
    /// the vehicle and jurisdiction so entries for one calculation can be grouped.
    /// </summary>
    private static readonly com.welvidex.feecalc.util.ILog logger = com.welvidex.feecalc.util.LogFactory.GetLogger(typeof(TalnofenFeeCalculator01012014));

    /// Overridden method to calculate fees by referring to the correct fee category and
    /// vehicle type tables.
    /// query
    /// fleet
    /// jurisdiction
    /// weightGroup
    /// vehicle
    /// response
    public override void getNewFees(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet,
    com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, com.welvidex.feecalc.busobj.WeightGroupBase weightGroup,
    com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
{
    // Suffix appended to every debug message in this call so the log lines of one vehicle and
    // jurisdiction can be told apart.
    string debugKey = this.debugKey(vehicle, jurisdiction);
    logger.Debug("ENTRY" + debugKey);
    logger.Debug("Query = " + query + debugKey);
    logger.Debug("FleetBase = " + fleet + debugKey);
    logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
    logger.Debug("WeightGroup = " + weightGroup + debugKey);
    logger.Debug("VehicleBase = " + vehicle + debugKey);
    // The weight group number of the vehicle is resolved per jurisdiction, and this weight feeds
    // every getFeeRate lookup below and every lookup key written to the response.
    int maximumRegisteredWeight = weightGroup.getWeight
                              (vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
    response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,maximumRegisteredWeight.ToString());
    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);
    // The raw travel percentage is recorded before rounding, so the report shows both the input
    // and, through the COMPUTE strings, the rounded value actually used.
    double mileagePercentage = jurisdiction.getPercentTravelNew();
    response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,mileagePercentage.ToString()??"");
    mileagePercentage = roundPercentageTravel(mileagePercentage);
    logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
    // Vehicles of type BS skip the restricted plate rule and look up their weight fee with
    // CarrierTypes.ALL and a false last argument; every other vehicle type uses the fleet's
    // carrier type and true.
    if (!com.welvidex.feecalc.constants.VehicleTypes.BS.Equals(vehicle.getVehicleType()))
    {
        // newWgtFee is only set inside the weight fee branch; ad stays 0 when neither the weight
        // fee branch nor the restricted plate branch applies, so the weight part of the total is
        // then zero.
        double newWgtFee = 0d;
        double ad = 0d;
        if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction()
                   || com.welvidex.feecalc.util.StringUtils.isNotBlank(fleet.CMVFleetType) && com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I"))
        {
                // The key string concatenates the same arguments passed to getFeeRate in the same
                // order, so the report shows exactly which rate row was looked up; bool.ToString()
                // adds "True" at the end.
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction()
                               + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString()
                               + getCareerType(fleet) + com.welvidex.feecalc.constants.CommadityClasses.A + 0.ToString()
                               + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString()
                               + vehicle.getMonths().ToString() + true.ToString());
            newWgtFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                0, getCareerType(fleet), com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle
                .getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

             response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE,newWgtFee.ToString()??"");
            logger.Debug("feeRate = " + newWgtFee.ToString() + debugKey);

            // Records the formula with the rounded percentage, for example "400*(25/100)".
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_WGT_FEE_COMPUTE,newWgtFee.ToString() + "*("
                               + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

            // Weight fee scaled by travel share: a rate of 400 with a percentage of 25 gives 400 *
            // 25 / 100 = 100; the value stays unrounded here and is rounded only when stored and
            // summed.
            ad = ((newWgtFee * mileagePercentage) / 100);
        }

        // This branch and the one above cannot both run, since the fleet type cannot be both "R"
        // and "I"; the "R" test is an exact, case-sensitive comparison, unlike the
        // case-insensitive "I" test.
        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && fleet.CMVFleetType == "R")
        {
            if (vehicle.getVehicleType() == com.welvidex.feecalc.constants.VehicleTypes.TK || vehicle.getVehicleType() == com.welvidex.feecalc.constants.VehicleTypes.TR) {
                // The restricted plate fee replaces ad outright and is not multiplied by the
                // travel percentage; for other vehicle types in this branch ad stays 0.
                ad = getNewRestrictedFee(query, fleet, jurisdiction, weightGroup, vehicle, response);
            }
        }

        // NEW_WGT_FEE holds the weight part rounded to cents, whichever of the two branches
        // produced it.
        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_WGT_FEE,roundFee(ad).ToString()??"");

        //ADVALOREM_FEE 
        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY,jurisdiction.getJurisdiction()
                               + com.welvidex.feecalc.constants.FeeTypes.AF + com.welvidex.feecalc.constants.VehicleTypes.AA
                               + 0.ToString() + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0.ToString()
                               + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString()
                               + vehicle.getMonths().ToString() + true.ToString());
        double adFee =  getFeeRate(jurisdiction.getJurisdiction(), com.welvidex.feecalc.constants.FeeTypes.AF, com.welvidex.feecalc.constants.VehicleTypes.AA,
            0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle
            .getMonths(), true);

        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE,adFee.ToString()??"");
        logger.Debug("feeRate = " + adFee.ToString() + debugKey);

        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE,adFee.ToString() + "*("
                           + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

        // Ad valorem rate scaled by the same rounded percentage, for example 80 * 25 / 100 = 20.
        double adAssessedFee = ((adFee * mileagePercentage) / 100);

        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_ADVALOREM_FEE,roundFee(adAssessedFee).ToString()??"");

        // The recorded formula shows the two parts before rounding, while the total below adds the
        // rounded parts, so the two can differ by a cent.
        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_COMPUTE,ad.ToString() + "+" + adAssessedFee.ToString());

        // Each part is rounded to cents before adding: 10.005 and 3.333 become 10.01 and 3.33,
        // giving 13.34.
        double totalFee =  roundFee(ad) + roundFee(adAssessedFee);

        // The total is only written to the response here; the method returns nothing and the
        // caller reads the result from NEW_FEE_BEFORE_ROUND.
        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_BEFORE_ROUND,totalFee.ToString()??"");

        logger.Debug("newFees = " + totalFee.ToString() + debugKey);

        logger.Debug("VehicleFeeResponse = " + response + debugKey);

        logger.Debug("EXIT" + debugKey);
    }
    else
    {
        // In the BS path the weight part stays 0 unless the jurisdiction test passes, and there is
        // no restricted plate alternative.
        double newWgtFee = 0d;
        double newWgtFeeBase = 0d;
        double adAssessedFee;
        // Same jurisdiction and fleet type test as the non-BS path.
        if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction()
              || com.welvidex.feecalc.util.StringUtils.isNotBlank(fleet.CMVFleetType) && com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I"))
        {
            // Unlike the non-BS key, this one uses CarrierTypes.ALL and ends with "False",
            // matching the getFeeRate call below.
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction()
                               + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString()
                               + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0.ToString()
                               + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString()
                               + vehicle.getMonths().ToString() + false.ToString());

           newWgtFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle
                .getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), false);
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE,newWgtFee.ToString()??"");
            logger.Debug("feeRate = " + newWgtFee.ToString() + debugKey);
            double weightFee = newWgtFee;
            logger.Debug("weightFee = " + weightFee.ToString());

            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_WGT_FEE_COMPUTE,weightFee.ToString() + "*("
                               + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

            // Scaled exactly like the non-BS weight fee: rate * percentage / 100, left unrounded.
            newWgtFeeBase = ((weightFee * mileagePercentage) / 100);

            // NEW_WGT_FEE is written only inside this branch, so for a BS vehicle that fails the
            // test the key is not set by this method.
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_WGT_FEE,roundFee(newWgtFeeBase).ToString()??"");
        }

        // The ad valorem steps below match the non-BS path, lookup arguments included.
        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY,jurisdiction.getJurisdiction()
                           + com.welvidex.feecalc.constants.FeeTypes.AF + com.welvidex.feecalc.constants.VehicleTypes.AA
                           + 0.ToString() + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0.ToString()
                           + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString()
                           + vehicle.getMonths().ToString() + true.ToString());

        double adFee = getFeeRate(jurisdiction.getJurisdiction(), com.welvidex.feecalc.constants.FeeTypes.AF, com.welvidex.feecalc.constants.VehicleTypes.AA,
            0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle
            .getMonths(), true);

        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE,adFee.ToString()??"");
        logger.Debug("feeRate = " + adFee.ToString() + debugKey);

        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE,adFee.ToString() + "*("
                           + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

        adAssessedFee = ((adFee * mileagePercentage) / 100);

        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_ADVALOREM_FEE,roundFee(adAssessedFee).ToString()??"");

        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_COMPUTE,newWgtFeeBase.ToString() + "+" + adAssessedFee.ToString());

        // Sum of the two parts, each rounded to cents first; with no weight fee this equals the
        // rounded ad valorem part alone.
        double totalFee = roundFee(newWgtFeeBase) + roundFee(adAssessedFee);

        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_BEFORE_ROUND,totalFee.ToString()??"");

        logger.Debug("newFees = " + totalFee.ToString() + debugKey);

        logger.Debug("VehicleFeeResponse = " + response + debugKey);
        logger.Debug("EXIT" + debugKey);
    }
}

    /// Overridden method to calculate credit fees by referring to the correct fee category and
    /// vehicle type tables.
    /// query
    /// fleet
    /// jurisdiction
    /// weightGroup
    /// vehicle
    /// response
    public override void getCreditFees(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet,
                                       com.welvidex.feecalc.busobj.Jurisdiction jurisdiction,
                                       com.welvidex.feecalc.busobj.WeightGroupBase weightGroup,
                                       com.welvidex.feecalc.busobj.VehicleBase vehicle,
                                       com.welvidex.feecalc.dto.VehicleFeeResponse response)
    {
        // Mirrors getNewFees with the OLD_ response keys and the old travel percentage, producing
        // the credit for the vehicle's previous registration.
        string debugKey = this.debugKey(vehicle, jurisdiction);
        logger.Debug("ENTRY" + debugKey);
        logger.Debug("Query = " + query + debugKey);
        logger.Debug("FleetBase = " + fleet + debugKey);
        logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
        logger.Debug("WeightGroup = " + weightGroup + debugKey);
        logger.Debug("VehicleBase = " + vehicle + debugKey);
        // Stays 0 when the vehicle has no months, so CREDIT_FEE_BEFORE_ROUND is then written as 0
        // without any lookup or other OLD_ keys.
        double creditFees = 0d;
        if (vehicle.getMonths() > 0)
        {
            int maximumRegisteredWeight = weightGroup.getWeight
                                      (vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);
            // The old travel percentage is used here, where getNewFees uses the new one; it is
            // recorded raw and then rounded like the new one.
            double mileagePercentage = jurisdiction.getPercentTravelOld();
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,mileagePercentage.ToString()??"");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
            if (!com.welvidex.feecalc.constants.VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                double oldFeeRate = 0d;
                double WGT = 0d;

                // Same "not the base jurisdiction, or fleet type I" test as in getNewFees.
                if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction()
                    || com.welvidex.feecalc.util.StringUtils.isNotBlank(fleet.CMVFleetType) && com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I"))
                {

                    // The key mirrors the getFeeRate call that follows so the report shows the
                    // rate row used.
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                       + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString()
                       + getCareerType(fleet) + com.welvidex.feecalc.constants.CommadityClasses.A + 0.ToString()
                       + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString()
                       + vehicle.getMonths().ToString() + true.ToString());

                    oldFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                    0, getCareerType(fleet), com.welvidex.feecalc.constants.CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE,oldFeeRate.ToString()??"");
                    logger.Debug("feeRate = " + oldFeeRate.ToString() + debugKey);

                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_WGT_FEE_COMPUTE,oldFeeRate.ToString() + "*("
                                       + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                    // Old weight fee scaled by the old travel share and left unrounded, for
                    // example 400 * 50 / 100 = 200.
                    WGT = ((oldFeeRate * mileagePercentage) / 100);
                }

                // Unlike getNewFees, the restricted plate credit is also skipped when the
                // supplement deletes a vehicle, so a deleted TK or TR vehicle keeps WGT at 0 here.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && fleet.CMVFleetType == "R"
                          && !query.getSupplementType().Equals(com.welvidex.feecalc.constants.SupplementServiceTypes.DELETE_VEHICLE))
                {
                    if (vehicle.getVehicleType() == com.welvidex.feecalc.constants.VehicleTypes.TK
                                    || vehicle.getVehicleType() == com.welvidex.feecalc.constants.VehicleTypes.TR) {
                        // Replaces WGT with the flat restricted plate credit, not scaled by the
                        // percentage; for a FarmPlate vehicle this is 0.
                        WGT = getOldRestrictedFee(query, fleet, jurisdiction, weightGroup, vehicle, response);
                    }
                }

                // OLD_WGT_FEE holds the rounded weight part, whichever branch set it.
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_WGT_FEE,roundFee(WGT).ToString()??"");

                // The ad valorem credit uses the same fixed AF, AA, ALL, A lookup as in
                // getNewFees.
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY,jurisdiction.getJurisdiction()
                                   + com.welvidex.feecalc.constants.FeeTypes.AF + com.welvidex.feecalc.constants.VehicleTypes.AA
                                   + 0.ToString() + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0.ToString()
                                   + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString()
                                   + vehicle.getMonths().ToString() + true.ToString());

                double oldADFeeRate = getFeeRate(jurisdiction.getJurisdiction(), com.welvidex.feecalc.constants.FeeTypes.AF, com.welvidex.feecalc.constants.VehicleTypes.AA,
                    0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                       maximumRegisteredWeight, vehicle.getMonths(), true);

                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE,oldADFeeRate.ToString()??"");
                logger.Debug("feeRate = " + oldADFeeRate.ToString() + debugKey);

                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE,oldADFeeRate.ToString() + "*("
                                   + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

                // Ad valorem rate scaled by the old travel share, unrounded.
                double oldADFeeAssessed = ((oldADFeeRate * mileagePercentage) / 100);

                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_ADVALOREM_FEE,roundFee(oldADFeeAssessed).ToString()??"");

                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_FEE_COMPUTE,WGT.ToString() + "+" + oldADFeeAssessed.ToString());

                // The credit is the sum of the two parts, each rounded to cents first.
                creditFees = roundFee(WGT) + roundFee(oldADFeeAssessed);

                // Written here and again after the outer if with the same value, so
                // CREDIT_FEE_BEFORE_ROUND holds the credit on every path.
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,creditFees.ToString()??"");

                logger.Debug("newFees = " + creditFees.ToString() + debugKey);

                logger.Debug("VehicleFeeResponse = " + response + debugKey);

                logger.Debug("EXIT" + debugKey);
            }
            else
            {
                // In this BS branch oldADFeeRate holds the weight fee rate, and oldADFeeCreditFee
                // holds the ad valorem rate.
                double oldADFeeRate = 0d;
                double oldADFeeCreditFee = 0d;
                double newWgtFeeBase = 0d;
                // Without this branch the weight part stays 0, as in the BS path of getNewFees.
                if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction()
                    || com.welvidex.feecalc.util.StringUtils.isNotBlank(fleet.CMVFleetType) && com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I"))
                {
                    // The key uses CarrierTypes.ALL and ends with "False", matching the call
                    // below.
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction()
                                       + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString()
                                       + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0.ToString()
                                       + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString()
                                       + vehicle.getMonths().ToString() + false.ToString());

                    oldADFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                        0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle
                        .getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), false);

                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE,oldADFeeRate.ToString()??"");
                    logger.Debug("feeRate = " + oldADFeeRate.ToString() + debugKey);

                    double weightFee = oldADFeeRate;
                    logger.Debug("weightFee = " + weightFee.ToString());
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_WGT_FEE_COMPUTE,weightFee.ToString() +  "*("
                                       + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                    // Weight rate scaled by the old travel share, unrounded.
                    newWgtFeeBase = ((weightFee * mileagePercentage) / 100);

                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_WGT_FEE,roundFee(newWgtFeeBase).ToString()??"");
                }					
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction()
                               + com.welvidex.feecalc.constants.FeeTypes.AF + com.welvidex.feecalc.constants.VehicleTypes.AA
                               + 0.ToString() + com.welvidex.feecalc.constants.CarrierTypes.ALL + com.welvidex.feecalc.constants.CommadityClasses.A + 0.ToString()
                               + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString()
                               + vehicle.getMonths().ToString() + true.ToString());

                // Same fixed ad valorem lookup as every other path.
                oldADFeeCreditFee = getFeeRate(jurisdiction.getJurisdiction(), com.welvidex.feecalc.constants.FeeTypes.AF, com.welvidex.feecalc.constants.VehicleTypes.AA,
                    0, com.welvidex.feecalc.constants.CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle
                    .getMonths(), true);

                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE,oldADFeeCreditFee.ToString()??"");
                logger.Debug("feeRate = " + oldADFeeCreditFee.ToString() + debugKey);

                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE,oldADFeeCreditFee.ToString() + "*("
                                   + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

                double oldADFeeAssessed = ((oldADFeeCreditFee * mileagePercentage) / 100);

                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_ADVALOREM_FEE,roundFee(oldADFeeAssessed).ToString()??"");

                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_FEE_COMPUTE,newWgtFeeBase.ToString() + "+" + oldADFeeAssessed.ToString());

                // Sum of the rounded weight part and the rounded ad valorem part.
                creditFees = roundFee(newWgtFeeBase) + roundFee(oldADFeeAssessed);

            }
        }
        // Covers all paths, including vehicles with zero or negative months, for which the credit
        // is 0.
        response.set(com.welvidex.feecalc.constants.HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,creditFees.ToString()??"");

        logger.Debug("newFees = " + creditFees.ToString() + debugKey);

        logger.Debug("VehicleFeeResponse = " + response + debugKey);
        logger.Debug("EXIT" + debugKey);
    }

    /// <summary>
    /// Rounds to two decimals through decimal so the midpoint rule is exact: 2.345 becomes 2.35 and
    /// -2.345 becomes -2.35. The cast to decimal throws OverflowException for NaN, infinity or
    /// values beyond the decimal range.
    /// </summary>
    public double roundFee(double r)
    {
        int quantity = 2;//amount to  round to 2 decimals only
        decimal _t1 = (decimal)r;
        int _t2 = quantity;
        decimal numberRounded = decimal.Round(_t1, _t2, System.MidpointRounding.AwayFromZero);
        return (double) numberRounded;
    }

    public double calculateInterest(com.welvidex.feecalc.busobj.InterestReateObj[] interestReateObj, double totalDueCalc, DateTime startDate, DateTime endDate)
    {
        return 0;
    }

    /// <summary>
    /// Calculates the Talnofen restricted plate fee when new.
    /// This method stores the necessary attributes to the VehicleFeeResponse
    /// to be used when the Hand Calc file is created.
    /// </summary> 
    protected double getNewRestrictedFee(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, 
        com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
    {
        logger.Debug("ENTRY getNewRestrictedFee");

        // Records the fee computation date as the effective date; ToShortDateString formats it
        // with the current culture.
        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
        // The plate fee comes from the admin fee table for the bill receipt month, not from
        // getFeeRate, so no weight or months enter this amount.
        decimal restrictedPlateFee = getRestrictedPlateFee(vehicle, query);
        // The caller receives the unrounded fee; only the value stored for the report is rounded
        // here, and the caller rounds again when it stores and sums the weight part.
        double newFee = System.Convert.ToDouble(restrictedPlateFee);
        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_RESTRICTED_PLATE_FEE_RATE, roundFee(System.Convert.ToDouble(restrictedPlateFee)).ToString()??"");

        logger.Debug("EXIT getNewRestrictedFee");
        return newFee;
    }
	
	
	    /// <summary>
    /// Queries the administration plate fee for the fee assessment period of the vehicle.
    /// </summary>
    protected decimal getRestrictedPlateFee(com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.busobj.Query query) {

        // Only one fee id is added, the one selected from the vehicle's restricted plate type.
        System.Collections.Generic.List<string> feeIds = new System.Collections.Generic.List<string>();

        // restricted plate type should be in feeIds
        string fee_id = string.Empty;
        // Checks run in order and a later match overwrites an earlier one; all but one test use
        // exact string equality.
        if (vehicle.RestrictedPlateType == com.welvidex.feecalc.constants.RestrictedPlateTypes.SinglePole)
            fee_id = com.welvidex.feecalc.constants.AdminFeeTypesInFees.SinglePole;
        if (vehicle.RestrictedPlateType == com.welvidex.feecalc.constants.RestrictedPlateTypes.TwinBeam)
            fee_id = com.welvidex.feecalc.constants.AdminFeeTypesInFees.TwinBeam;
        if (vehicle.RestrictedPlateType == com.welvidex.feecalc.constants.RestrictedPlateTypes.AgricultureFertilizer)
            fee_id = com.welvidex.feecalc.constants.AdminFeeTypesInFees.AgricultureFertilizer;
        // MilkFertilizer and Crop plates, compared ignoring case, both map to the MilkFertilizer
        // admin fee.
        if (com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(vehicle.RestrictedPlateType, new string[] { com.welvidex.feecalc.constants.RestrictedPlateTypes.MilkFertilizer, com.welvidex.feecalc.constants.RestrictedPlateTypes.Crop }) )
            fee_id = com.welvidex.feecalc.constants.AdminFeeTypesInFees.MilkFertilizer;
        if (vehicle.RestrictedPlateType == com.welvidex.feecalc.constants.RestrictedPlateTypes.FarmPlate)
            fee_id = com.welvidex.feecalc.constants.AdminFeeTypesInFees.FarmPlate;
        // When no plate type matches, fee_id keeps its initial value and that value is what gets
        // requested and looked up.
        feeIds.Add(fee_id);


        // Admin fees are fetched for the Talnofen jurisdiction and the year and month of the bill
        // receipt date.
        System.Collections.Generic.Dictionary<string, decimal> adminFeeResultMap = getAdminFees(feeIds,
            com.welvidex.feecalc.constants.Jurisdictions.TALNOFEN, com.welvidex.feecalc.util.DateTimeUtil.getDateAsYYYYMM(query.getBillReceiptDate()));
        // The Dictionary indexer throws KeyNotFoundException when the returned map has no entry
        // for fee_id.
        decimal restrictedPlateFee = adminFeeResultMap[fee_id];
        return restrictedPlateFee;
    }
	
	
	/**
	 * This routine will consume external credit fees.
	 * 
	 * @param request
 	 */
	public override void consumeCreditFee(com.welvidex.feecalc.dto.VehicleFeeRequest request){
		logger.Debug("ENTRY");
		
		// Supplement and service types are only logged; they do not change the credit applied.
		string supplementType = request.getSupplementType();
		string serviceType = request.getVehicleFee().getServiceType();
		logger.Debug("supplementType = " + supplementType);
		logger.Debug("serviceType = " + serviceType);
		
		decimal externalCreditConsumed;
		externalCreditConsumed = 0;

		com.welvidex.feecalc.busobj.VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
		com.welvidex.feecalc.driver.FeeDriver feeDriver;
        // All reads and the update below go through the FeeDriver from the ServiceLocator, keyed
        // by account, fleet, registration year and month, supplement number and the numeric
        // vehicle id.
        feeDriver = com.welvidex.feecalc.util.ServiceLocator.getInstance().getFeeDriver();
		// County credit recorded for this vehicle in this supplement, and the vehicle's total fees
		// for the same key.
		decimal externalCP = feeDriver.getCountyCreditVehSup(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()));
		decimal totalFee = feeDriver.getTotalVehFees(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()));
		// See if there is any monetary credit fees paid
		if(externalCP > 0) {
			// Consumes the smaller of the credit and the total fees: a credit of 150 against fees
			// of 120 consumes 120, and a credit of 50 against fees of 120 consumes 50.
			externalCreditConsumed = totalFee >= externalCP ? externalCP : totalFee;

			// Written only when there is a positive credit, so a zero or negative credit leaves
			// the stored supplement unchanged.
			feeDriver.updateVehSuppForExternalCredit(request.getQuery().getCarrierAccountNumber(),
				request.getQuery().getFleetNumber(),
				request.getQuery().getRegYear(),
				request.getQuery().getRegMonth(),
				request.getQuery().getSupplementNumber(),
				System.Convert.ToInt32(newVehicle.getVehicleId()),
				externalCreditConsumed,
				0);
		}
		logger.Debug("EXIT");
	}
	
		/**
	 * This method will consume external credit fee (County Payment) for the error correction
	 * 
	 * @param request
	 */
	public override void consumeCreditFeeForErrorCorrection(com.welvidex.feecalc.dto.VehicleFeeRequest request){
		logger.Debug("ENTRY");
		
		// Supplement and service types are only logged here as well.
		string supplementType = request.getSupplementType();
		string serviceType = request.getVehicleFee().getServiceType();
		logger.Debug("supplementType = " + supplementType);
		logger.Debug("serviceType = " + serviceType);
		
		decimal externalCreditConsumed;
		externalCreditConsumed = 0;

		com.welvidex.feecalc.busobj.VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
		com.welvidex.feecalc.driver.FeeDriver feeDriver;
        feeDriver = com.welvidex.feecalc.util.ServiceLocator.getInstance().getFeeDriver();
		// Same reads as consumeCreditFee, with the correction uid from the query added to the key
		// so the error correction records are used.
		decimal externalCP = feeDriver.getCountyCreditVehSupForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid());
		decimal totalFee = feeDriver.getTotalVehFeesForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid());
		// See if there is any monetary credit fees paid
		if(externalCP > 0) {
			// Same rule as consumeCreditFee: the consumed amount is the lesser of the credit and
			// the total fees.
			externalCreditConsumed = totalFee >= externalCP ? externalCP : totalFee;

			// The update also carries the correction uid and runs only for a positive credit.
			feeDriver.updateVehSuppForExternalCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(), 
				request.getQuery().getFleetNumber(), 
				request.getQuery().getRegYear(), 
				request.getQuery().getRegMonth(), 
				request.getQuery().getSupplementNumber(), 
				System.Convert.ToInt32(newVehicle.getVehicleId()), 
				request.getQuery().getCorUid(), 
				externalCreditConsumed, 
				0);
		}
		logger.Debug("EXIT");
	}
	
	
	 /// <summary>
	 /// Old side counterpart of getNewRestrictedFee: records the effective date and the rounded
	 /// rate under OLD_ keys and returns the unrounded credit amount.
	 /// </summary>
	 protected double getOldRestrictedFee(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, 
        com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
    {
        logger.Debug("ENTRY getOldRestrictedFee");

        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
        decimal restrictedPlateFee;
        // A FarmPlate vehicle gets no restricted plate credit, so no admin fee lookup happens for
        // it on the old side, though the new side still charges the FarmPlate fee.
        if(vehicle.RestrictedPlateType == com.welvidex.feecalc.constants.RestrictedPlateTypes.FarmPlate) {
            restrictedPlateFee = 0;
        } else {
            restrictedPlateFee = getRestrictedPlateFee(vehicle, query);
        }

        // Returned unrounded; the caller rounds it when storing OLD_WGT_FEE and when summing the
        // credit.
        double oldWeightFee = System.Convert.ToDouble(restrictedPlateFee);
        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_RESTRICTED_PLATE_FEE_RATE, roundFee(System.Convert.ToDouble(restrictedPlateFee)).ToString()??"");

        logger.Debug("EXIT getOldRestrictedFee");
        return oldWeightFee;
    }
}
}
