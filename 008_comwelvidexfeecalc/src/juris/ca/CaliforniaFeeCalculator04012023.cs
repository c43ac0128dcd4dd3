/*
 * Computes the fees for a California vehicle record by extending CaliforniaFeeCalculator02222023,
 * and records every intermediate value in a VehicleFeeResponse so the result can be checked by
 * hand. getNewFees prices the new vehicle and getCreditFees prices the credit for the existing
 * one. Both choose fee types by whether the weight group's gross weight is above 10000, fetch each
 * rate through getFeeRate, and skip several fees for some business services. roundFinalFees then
 * nets the two totals, applies the jurisdiction's new percent of travel and writes the final,
 * credit and excess amounts back into the response. The response is the only state the methods
 * share, and roundFinalFees also reads CREDIT_FEE_WITHOUT_PERC from it when that key holds a
 * value.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ca
{
    /// <summary>
    /// Overrides the new-fee, credit-fee and final-rounding steps of
    /// CaliforniaFeeCalculator02222023. The calls to getFeeRate, roundFee, roundToCents,
    /// roundPercentageTravel, getYearsSincePurchage and debugKey are unqualified and not defined
    /// here, so they resolve to inherited members.
    /// </summary>
    public class CaliforniaFeeCalculator04012023 : CaliforniaFeeCalculator02222023
    {
        /// <summary>
        /// Static logger shared by all instances of this class. Each pricing step logs its value at
        /// debug level next to the matching response entry.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CaliforniaFeeCalculator04012023));

        /// <summary>
        /// Method to get the new fees for California Jurisdictions 
		/// From 04/01/2023 onwards
        /// </summary>
        /// <param name="query"> as is request values without any fee calculations</param>
        /// <param name="fleet">Matrix for fleet base</param>
        /// <param name="jurisdiction">Matrix for jurisdiction base</param>
        /// <param name="weightGroup">the weight and plating cordinates</param>
        /// <param name="vehicle">as is vehicle data</param>
        /// <param name="response">the response obj with all the calculation data</param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Built once and appended to the input dumps below, so those log lines can be matched
            // to this vehicle and jurisdiction.
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // Years in service run from the purchase date to the fleet's effective date.
            // getCreditFees measures to the vehicle's fee computation date instead. The value
            // later selects the licence rate row.
            int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
            logger.Debug("YearsInService = " + yearsInService.ToString());

            // The maximum gross weight comes from the weight group table for the vehicle's group
            // number and jurisdiction, not from the vehicle itself. It drives every light or heavy
            // split below, where 10000 or less counts as light.
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
            logger.Debug("MaximumGrossWeight = " + weight.ToString());

            int vehicleUnladenWeight = vehicle.getUnladenWeight();
            response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight.ToString());
            logger.Debug("VehicleUnlaedenWeight = " + vehicleUnladenWeight.ToString());

            // Each fee starts at zero, so a fee whose branch is skipped adds nothing to the total
            // at the end.
            double unLadenWeightFee = 0;
            // The unladen weight fee applies only to light vehicles and is computed for every
            // business service. Its lookup amount is the unladen weight, not the gross weight, and
            // the axle count is first collapsed to 2 or 3 by getVehicleAxles.
            if (weight < 10001)
            {
                // Records the lookup arguments as one concatenated string, in the same order as
                // the getFeeRate call below, so the chosen rate can be traced.
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction()
                    + FeeTypes.UF
                    + VehicleTypes.AA
                    + getVehicleAxles(vehicle)
                    + CarrierTypes.ALL
                    + CommadityClasses.A
                    + 0
                    + vehicle.getFeeComputationDate()
                    + vehicleUnladenWeight
                    + vehicle.getMonths()
                    + true);
                // Months are passed uncapped here. The registration, CVRA and CTIP lookups cap
                // them at 12.
                unLadenWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA, getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleUnladenWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + unLadenWeightFee);
                logger.Debug("VehicleUnlaedenWeightFee = " + unLadenWeightFee.ToString());
            }

            // The registration, CVRA, CTIP and licence fees are skipped for the amend-vehicle,
            // change-carrier-type and weight-change services. For those services only the unladen
            // weight fee and the CVRA weight fee can be non-zero.
            double vehicleRegstrationFee = 0;
            if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
                && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                // The vehicle type switches to TT above 10000 and stays AA otherwise, and 0 is
                // passed in the axle slot. The recorded key carries the vehicle's raw months,
                // while the lookup below caps them at 12.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
                    + FeeTypes.RF
                    + (weight > 10000 ? VehicleTypes.TT : VehicleTypes.AA)
                    + 0
                    + CarrierTypes.ALL
                    + CommadityClasses.A
                    + 0
                    + vehicle.getFeeComputationDate()
                    + weight
                    + vehicle.getMonths()
                    + true);
                // Months are capped at 12. For example, 15 months looks up 12 and 7 months looks
                // up 7.
                vehicleRegstrationFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, weight > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + vehicleRegstrationFee);
                logger.Debug("VehicleRegistrationFee = " + vehicleRegstrationFee.ToString());
            }

            double newVehicleCvraFee = 0, newVehicleCtipFee = 0, newVehicleWeightFee = 0;
            // Heavy vehicles get the CVRA weight fee for every service type, keyed on gross weight
            // with uncapped months. The flat CVRA fee and CTIP are nested inside and also need a
            // service outside the excluded three.
            if (weight > 10000)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction()
                    + FeeTypes.CF
                    + VehicleTypes.AA
                    + 0
                    + CarrierTypes.ALL
                    + CommadityClasses.A
                    + 0
                    + vehicle.getFeeComputationDate()
                    + weight
                    + vehicle.getMonths()
                    + true);
                newVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE, "" + newVehicleWeightFee);
                logger.Debug("CVRAMotorVehicleWeightFee = " + newVehicleWeightFee.ToString());

                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
                    && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                    && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + FeeTypes.GF
                        + VehicleTypes.AA
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + 0
                        + vehicle.getMonths()
                        + true);
                    // The CVRA fee lookup passes 0 as the amount, so gross weight does not enter
                    // it. Months are capped at 12.
                    newVehicleCvraFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE, "" + newVehicleCvraFee);
                    logger.Debug("CVRAMotorVehicleFee = " + newVehicleCvraFee.ToString());

                    // MainFrameBodyType check as per Default Implementation
                    if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        // CTIP is skipped for the BS vehicle type, for main-frame body styles
                        // equal to TOW or PICK ignoring case, and for wreckers. All three tests
                        // must pass before it is priced.
                        if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, new string[] { TnRVehicleTypes.TOW, TnRVehicleTypes.PICK }))
                        {
                            if (!vehicle.IsWrecker)
                            {
                                response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE_KEY,
                                    jurisdiction.getJurisdiction()
                                    + FeeTypes.AF
                                    + VehicleTypes.AA
                                    + 0
                                    + CarrierTypes.ALL
                                    + CommadityClasses.A
                                    + 0
                                    + vehicle.getFeeComputationDate()
                                    + weight
                                    + vehicle.getMonths()
                                    + "true");
                                // CTIP is keyed on gross weight with months capped at 12, like the
                                // registration lookup.
                                newVehicleCtipFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                                response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE, "" + newVehicleCtipFee);
                                logger.Debug("CTIPMotorVehicleFee = " + newVehicleCtipFee.ToString());
                            }
                        }
                    }
                }
            }

            double vehicleLicensingFee = 0;
            if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
                && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                // Light vehicles read the UR table and heavy ones read the TR table. Both key on
                // yearsInService with a fixed 12 months, so the table yields an annual rate that
                // is prorated further down.
                if (weight < 10001)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + FeeTypes.UR
                        + VehicleTypes.AA
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + yearsInService
                        + 12
                        + true);
                    vehicleLicensingFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
                    logger.Debug("VehicleLicenceFee from database = " + vehicleLicensingFee.ToString());
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + FeeTypes.TR
                        + VehicleTypes.AA
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + yearsInService
                        + 12
                        + true);
                    vehicleLicensingFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
                    logger.Debug("VehicleLicenceFee from database = " + vehicleLicensingFee.ToString());
                }
                // The purchase price is rounded to an odd hundred by getRoundedPurchasePrice
                // before use. The raw and rounded values are both recorded.
                double purchasePrice = vehicle.getPurchasePrice();
                logger.Debug("Vehicle Purchase price = " + purchasePrice.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, purchasePrice.ToString());
                purchasePrice = getRoundedPurchasePrice(purchasePrice);
                logger.Debug("Rounded Vehicle Purchase price = " + purchasePrice.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, purchasePrice.ToString());

                // The table rate is scaled by 1/10000, multiplied by the rounded price and
                // rounded, then prorated by months over 12 and rounded again. For example, a rate
                // of 65 with a rounded price of 25,300 gives 0.0065 * 25,300 = 164.45 before the
                // first rounding. With 6 months, that rounded figure is halved before the second
                // rounding.
                vehicleLicensingFee = vehicleLicensingFee / 10000;
                logger.Debug("VehicleLicenceFee = " + vehicleLicensingFee.ToString() + " * " + purchasePrice.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, vehicleLicensingFee.ToString() + " * " + purchasePrice.ToString());
                vehicleLicensingFee = vehicleLicensingFee * purchasePrice;
                vehicleLicensingFee = roundFee(vehicleLicensingFee);
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, "" + vehicleLicensingFee);
                // The formula and fee keys are set a second time so they hold the prorated
                // figures. The months here are the vehicle's raw count, not capped, so more than
                // 12 months yields more than the annual amount.
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, vehicleLicensingFee.ToString() + " * " + vehicle.getMonths().ToString() + " / " + 12);
                vehicleLicensingFee = vehicleLicensingFee * vehicle.getMonths() / 12;
                vehicleLicensingFee = roundFee(vehicleLicensingFee);
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, "" + vehicleLicensingFee);
                logger.Debug("VehicleLicenceFee = " + vehicleLicensingFee.ToString());
            }

            // The rounded new percent of travel is only recorded here and does not reduce the
            // total below. roundFinalFees applies getPercentTravelNew itself.
            double percentTravelFee = jurisdiction.getPercentTravelNew();
            percentTravelFee = roundPercentageTravel(percentTravelFee);
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentTravelFee);

            // The trace string and the sum list the six fees in different orders. Fees whose
            // branch did not run contribute their initial 0.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, unLadenWeightFee.ToString() + "+" + vehicleRegstrationFee.ToString() + "+" + newVehicleWeightFee.ToString() + "+" + newVehicleCvraFee.ToString() + "+" + newVehicleCtipFee.ToString() + "+" + vehicleLicensingFee.ToString());
            double newFees = unLadenWeightFee + newVehicleWeightFee + vehicleRegstrationFee + vehicleLicensingFee + newVehicleCtipFee + newVehicleCvraFee;
            logger.Debug("newFees = (" + unLadenWeightFee.ToString() + "+"
                + newVehicleWeightFee.ToString() + "+"
                + vehicleRegstrationFee.ToString() + "+"
                + vehicleLicensingFee.ToString() + "+"
                + newVehicleCtipFee.ToString() + "+"
                + newVehicleCvraFee.ToString() + ")");
            // This total is not yet reduced by the percent of travel; roundFinalFees does that
            // later.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = " + newFees.ToString());
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Maps any axle count above 2 to 3 and every other count, including 0 and 1, to 2. The
        /// unladen weight lookups therefore only ever see these two values.
        /// </summary>
        private int getVehicleAxles(VehicleBase vehicle)
        {
            if (vehicle.getAxels() > 2)
            {
                return 3;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// Mirrors getNewFees for the existing vehicle and writes the OLD_VEHICLE keys. It differs
        /// in four ways: PLATE_TRANSFER is also excluded, transfer supplements reduce the month
        /// count, the CVRA weight fee has a zero-month guard, and the registration lookup passes a
        /// false flag.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
           WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("feeCalcBusinessService = " + query.getFeeCalcBusinessService());
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            double creditFees = 0;
            // With zero or negative months nothing is priced. creditFees stays 0 and only
            // CREDIT_FEE_BEFORE_ROUND is written.
            if (vehicle.getMonths() > 0)
            {
                // Years in service run to the vehicle's fee computation date, not to the fleet
                // effective date used by getNewFees.
                int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
                logger.Debug("YearsInService = " + yearsInService.ToString());

                int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
                logger.Debug("MaximumGrossWeight = " + weight.ToString());

                int vehicleUnladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight.ToString());
                logger.Debug("VehicleUnlaedenWeight = " + vehicleUnladenWeight.ToString());

                double creditForFeeA = 0;
                int months = 0;
                // A combined supplement counts like an add-with-transfer only when the business
                // service is plate transfer. Both comparisons ignore case.
                bool changeToCombinedAddWithTransPlateTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.COMBINED })
                                                                 && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), new string[] { ServiceTypes.PLATE_TRANSFER });
                // One month is removed in these cases, and the reduced count feeds only the
                // unladen and CVRA weight lookups. For example, 1 month becomes 0, which zeroes
                // the CVRA weight credit below. Registration, CVRA, CTIP and licence still use the
                // vehicle's own months.
                if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) | changeToCombinedAddWithTransPlateTransfer)
                {
                    months = vehicle.getMonths() - 1;
                }
                else
                {
                    months = vehicle.getMonths();
                }

                // The unladen credit applies only to light vehicles. Unlike the CVRA weight
                // credit, it is looked up even when the reduced months are 0.
                if (weight < 10001)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + FeeTypes.UF
                        + VehicleTypes.AA
                        + getVehicleAxles(vehicle)
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + vehicleUnladenWeight
                        + months
                        + true);
                    creditForFeeA = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA, getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleUnladenWeight, months, true);
                }
                // Recorded for heavy vehicles too, where the value stays 0.
                response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + creditForFeeA);
                logger.Debug("VehicleUnlaedenWeightFee = " + creditForFeeA.ToString());

                double creditForFeeGF = 0;
                // The credit side also excludes PLATE_TRANSFER. A plate transfer therefore keeps
                // only the unladen and CVRA weight credits.
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
                    && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService())
                    && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                    && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
                        + FeeTypes.RF
                        + (weight > 10000 ? VehicleTypes.TT : VehicleTypes.AA)
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + weight
                        + vehicle.getMonths()
                        + false);
                    // The last argument is false here, while every other lookup in both methods
                    // passes true. Months are capped at 12.
                    creditForFeeGF = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, weight > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), false);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + creditForFeeGF);
                    logger.Debug("VehicleRegistrationFee = " + creditForFeeGF.ToString());
                }

                double oldVehicleCvraFee = 0, oldVehicleCtipFee = 0, oldVehicleWeightFee = 0;
                if (weight > 10000)
                {

                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + FeeTypes.CF
                        + VehicleTypes.AA
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + weight
                        + months
                        + true);
                    // Zero months skips the lookup and gives no CVRA weight credit, but the key
                    // above is still recorded.
                    if (months == 0)
                    {
                        oldVehicleWeightFee = 0;
                    }
                    else
                    {
                        oldVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, months, true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE, "" + oldVehicleWeightFee);
                    logger.Debug("CVRAMotorVehicleWeightFee = " + oldVehicleWeightFee.ToString());


                    if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
                        && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService())
                        && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                        && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + FeeTypes.GF
                            + VehicleTypes.AA
                            + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + 0
                            + vehicle.getMonths()
                            + true);
                        // The flat CVRA credit ignores weight and caps the vehicle's months at 12,
                        // matching the new-fee side.
                        oldVehicleCvraFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE, "" + oldVehicleCvraFee);
                        logger.Debug("CVRAMotorVehicleFee = " + oldVehicleCvraFee.ToString());

                        // MainFrameBodyType check as per Default Implementation
                        if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                        {
                            // The same BS, TOW or PICK, and wrecker exclusions as the new-fee CTIP
                            // apply to the credit.
                            if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, new string[] { TnRVehicleTypes.TOW, TnRVehicleTypes.PICK }))
                            {
                                if (!vehicle.IsWrecker)
                                {
                                    response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE_KEY,
                                        jurisdiction.getJurisdiction()
                                        + FeeTypes.AF
                                        + VehicleTypes.AA
                                        + 0
                                        + CarrierTypes.ALL
                                        + CommadityClasses.A
                                        + 0
                                        + vehicle.getFeeComputationDate()
                                        + weight
                                        + vehicle.getMonths()
                                        + true);
                                    oldVehicleCtipFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                                    response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE, "" + oldVehicleCtipFee);
                                    logger.Debug("CTIPMotorVehicleFee = " + oldVehicleCtipFee.ToString());
                                }
                            }
                        }
                    }

                }

                double creditForFeeUR = 0;
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
                    && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService())
                    && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService())
                    && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    // The licence credit uses the same UR or TR split, the price rounding and the
                    // two-stage rounding as getNewFees. Only yearsInService is measured to a
                    // different date.
                    if (weight < 10001)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + FeeTypes.UR
                            + VehicleTypes.AA
                            + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + yearsInService
                            + 12
                            + true);
                        creditForFeeUR = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
                        logger.Debug("VehicleLicenceFee from database = " + creditForFeeUR.ToString());
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + FeeTypes.TR
                            + VehicleTypes.AA
                            + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + yearsInService
                            + 12
                            + true);
                        creditForFeeUR = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
                        logger.Debug("VehicleLicenceFee from database = " + creditForFeeUR.ToString());
                    }
                    double purchasePrice = vehicle.getPurchasePrice();
                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, "" + purchasePrice);

                    logger.Debug("Vehicle Purchase price = " + purchasePrice.ToString());
                    purchasePrice = getRoundedPurchasePrice(purchasePrice);
                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, "" + purchasePrice);
                    logger.Debug("Rounded Vehicle Purchase price = " + purchasePrice.ToString());

                    // Scale, multiply by the rounded price and round, then prorate by the
                    // vehicle's raw months over 12 and round again.
                    creditForFeeUR = creditForFeeUR / 10000;
                    logger.Debug("VehicleLicenceFee = " + creditForFeeUR.ToString() + " * " + purchasePrice.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, creditForFeeUR.ToString() + " * " + purchasePrice.ToString());
                    creditForFeeUR = creditForFeeUR * purchasePrice;
                    creditForFeeUR = roundFee(creditForFeeUR);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, "" + creditForFeeUR);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, creditForFeeUR.ToString() + " * " + vehicle.getMonths().ToString() + " / " + 12);
                    creditForFeeUR = creditForFeeUR * vehicle.getMonths() / 12;
                    creditForFeeUR = roundFee(creditForFeeUR);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, "" + creditForFeeUR);
                    logger.Debug("VehicleLicenceFee = " + creditForFeeUR.ToString());
                }

                // The old percent of travel is recorded for reference only. roundFinalFees
                // apportions the credit with the new percent.
                double percentTravelFee = jurisdiction.getPercentTravelOld();
                percentTravelFee = roundPercentageTravel(percentTravelFee);
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentTravelFee);

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, creditForFeeA.ToString() + "+" + creditForFeeGF.ToString() + "+" + oldVehicleWeightFee.ToString() + "+" + oldVehicleCvraFee.ToString() + "+" + oldVehicleCtipFee.ToString() + "+" + creditForFeeUR.ToString());
                logger.Debug("newFees = (" + creditForFeeA.ToString() + "+" + oldVehicleWeightFee.ToString() + "+" + creditForFeeGF.ToString() + "+" + creditForFeeUR.ToString() + "+"
                    + oldVehicleCtipFee.ToString() + "+" + oldVehicleCvraFee.ToString() + ")");
                // Only credits whose branch ran are non-zero in this sum.
                creditFees = creditForFeeA + oldVehicleWeightFee + creditForFeeGF + creditForFeeUR + oldVehicleCtipFee + oldVehicleCvraFee;
            }
            // Written whether or not months were positive, so the key always exists after this
            // method.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
            logger.Debug("creditFees = " + creditFees.ToString());
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// The cast applies before the division, so the price is cut to whole units and then to
        /// whole hundreds. An even count of hundreds is raised by one, so the result is always an
        /// odd multiple of 100. For example, 25,349.99 gives 253, which is odd, so 25,300. 25,450
        /// gives 254, raised to 255, so 25,500. 80 gives 0, raised to 1, so 100.
        /// </summary>
        public double getRoundedPurchasePrice(double x)
        {
            int y = (int)x / 100;
            if (y % 2 == 0)
            {
                y++;
            }
            x = y * 100;
            return x;
        }

        public double calculateInterest(InterestReateObj[] interestReateObj, double totalDueCalc, DateTime startDate, DateTime endDate)
        {
            double interest = 0;
            return interest;
        }

        /// <summary>
        /// finalFees and excessCreditFees are value parameters, so their computed results reach the
        /// caller only through the response keys written here.
        /// </summary>
        public override void roundFinalFees(double newFees, double creditFees, double finalFees,
                double excessCreditFees, Jurisdiction jurisdiction, VehicleFeeResponse response,
                bool creditSupplement, VehicleFeeRequest request)
        {
            string creditFeesWithoutPctFlag = response.get(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC);
            double minFlagAmt = 0;
            if (!StringUtils.isEmpty(creditFeesWithoutPctFlag))
            {
                minFlagAmt = System.Convert.ToDouble(creditFeesWithoutPctFlag);
                creditFees = minFlagAmt;
                //final Logic - to calculate % travel on the difference value
                if (creditFees > newFees)
                {
                    // Credit above the new fee is split off as excess, and the applied credit is
                    // capped at the new fee. For example, a credit of 700 against a new fee of 500
                    // gives an excess of 200 and a credit of 500.
                    excessCreditFees = creditFees - newFees;
                    creditFees = newFees;  // New Logic for CA.
                }
            }

            // Keeps the capped credit before apportioning, because creditFees is reassigned in the
            // credit supplement branch and the excess calculation needs the earlier figure.
            double tempcreditFeesExcess = creditFees;

            // For a deleted vehicle, the whole credit times percent of travel becomes the credit
            // returned, rounded.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), new string[] {SupplementServiceTypes.DELETE_VEHICLE}))
            {
                //for delete
                finalFees = roundFee(creditFees * (jurisdiction.getPercentTravelNew() / 100));
                // The credit-final key is cleared, and the apportioned credit is reported through
                // CREDIT_FEE_AFTER_ROUND instead.
                response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, "" + 0);
                //for foreign jurisdiction
                if (!request.getJurisdiction().getJurisdiction().Equals(request.getQuery().getBaseJurisdiction())
                    && Settings.AllowForeignJurStoredCredit)
                {
                    //placing final fees also to the Credit Excess fee
                    if (finalFees > 0)
                    {
                        // Applies when the request's jurisdiction differs from the query's base
                        // jurisdiction and stored foreign credit is allowed. A positive amount
                        // then moves to CREDIT_EXCESS_FEE, and CREDIT_FEE_AFTER_ROUND becomes 0.
                        response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, "" + finalFees);
                        finalFees = 0;
                    }

                }
                // Written on both the foreign and the home path of a delete.
                response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, "" + finalFees);
            }
            else
            {

                // The net fee is the difference apportioned by the new percent of travel. For
                // example, a new fee of 500, a credit of 200 and a 50 percent share give 150
                // before rounding.
                finalFees = (newFees - creditFees) * (jurisdiction.getPercentTravelNew() / 100);
                response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, "(" + newFees.ToString() + "-" + creditFees.ToString() + ") * (" + jurisdiction.getPercentTravelNew().ToString() + "/" + 100 + ")");
                response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, "" + finalFees);

                finalFees = roundFee(finalFees);
                response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, "" + finalFees);
                // NEW_FEE_AFTER_ROUND first holds the net final fee. The credit supplement branch
                // replaces it with the apportioned new fee.
                response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, "" + finalFees);

                //for credit supplement
                if (creditSupplement)
                {
                    // Continuing the example, 500 * 50 / 100 rounds to 250. With the final fee
                    // rounded to 150, the applied credit becomes 250 - 150 = 100.
                    newFees = roundToCents(newFees * jurisdiction.getPercentTravelNew() / 100);
                    response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, "" + newFees);

                    creditFees = newFees - finalFees;
                    // A negative difference means the final fee is above the apportioned new fee.
                    // newFees is raised by that gap and the credit is set to 0, so new minus
                    // credit still equals the final fee.
                    if (creditFees < 0)
                    {
                        newFees = newFees - creditFees;
                        creditFees = creditFees - creditFees;
                        response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, "" + newFees);
                    }
                    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, "" + creditFees);
                    // The excess is apportioned together with the capped credit, and the applied
                    // credit is then taken off. For example, a capped credit of 500 with an excess
                    // of 200 at 50 percent gives 350. If the final fee rounds to 0, the applied
                    // credit is 250, which leaves an excess of 100.
                    if (excessCreditFees > 0)
                    {
                        tempcreditFeesExcess = (tempcreditFeesExcess + excessCreditFees) * jurisdiction.getPercentTravelNew() / 100;
                        excessCreditFees = roundToCents(tempcreditFeesExcess - creditFees);
                        response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, "" + excessCreditFees);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the new fees already stored in the response, without using the vehicle or the
        /// calculator.
        /// </summary>
        public override double roundLogic(VehicleBase newVehicle, VehicleFeeResponse response, VehicleFeeCalculator newCalculator)
        {
            return response.getNewFees();
        }

        /// <summary>
        /// Returns the credit exactly as given, with no rounding.
        /// </summary>
        public override double creditRoundLogic(VehicleBase newVehicle, double creditFee)
        {
            return creditFee;
        }
    }
}
