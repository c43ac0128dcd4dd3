/*
 * Works out the new-vehicle fees, the credit for the vehicle's old registration, and the final
 * rounded difference for one vehicle in one jurisdiction. getNewFees and getCreditFees follow the
 * same steps. Each reads the vehicle's maximum gross weight, looks up a weight-fee rate, an
 * optional electric or hybrid rate and an optional tax rate through getFeeRate, and prorates each
 * positive rate by the rounded percent of travel. Each writes its lookup keys, rates and compute
 * strings into the VehicleFeeResponse. roundFinalFees must run after them, because it reads those
 * rates and the credit total back from the response by key and treats any empty value as 0. The
 * response is the only state these methods share.
 */
using System;
using System.Collections.Generic;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ut
{
    /// <summary>
    /// Overrides the base calculator's new-fee, credit-fee and final-rounding steps, and keeps its
    /// other helpers such as getFeeRate, getFeeType, getCareerType, roundFee and
    /// roundPercentageTravel.
    /// </summary>
    public class RalrorelFeeCalculator07012025 : RalrorelFeeCalculator12112024
    {
        /// <summary>
        /// One logger per class type. Every entry and exit message below gets the debugKey suffix
        /// so the lines for one vehicle and jurisdiction can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalrorelFeeCalculator07012025));

        /// <summary>
        /// Picks the vehicle-type code that goes into a rate lookup. Tax lookups choose by weight
        /// alone and ignore trkF, which is why the tax calls pass null. Fee lookups choose by the
        /// flag alone and ignore the weight.
        /// </summary>
        public string getVehicleType(int maximumGrossWeight, bool isTax, string trkF)
        {
            if (isTax)
            {
                // The 14000 limit is inclusive: 14000 gives LIGHT_TRUCK and 14001 gives AA.
                return maximumGrossWeight <= 14000 ? VehicleTypes.LIGHT_TRUCK : VehicleTypes.AA;
            }
            else
            {
                // Only a "y" or "Y" flag gives LIGHT_TRUCK. Any other value, blank included, falls
                // to AA.
                return StringUtils.equalsIgnoreCase(trkF, "y") ? VehicleTypes.LIGHT_TRUCK : VehicleTypes.AA;
            }
        }

        /// <summary>
        /// Fills the NEW_* entries of the response in this order: the flags, the percent travel,
        /// the weight fee, one electric or hybrid rate, then the tax rate. It finishes with the
        /// summed new fee in NEW_FEE_BEFORE_ROUND. The rates it stores, not the prorated fees, are
        /// what roundFinalFees later reads.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Suffix added to every log line of this call.
            var debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The flags are compared ignoring case, as the vehicle-type lookup compares them.
            if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
            {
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

            // The raw percent is stored for display before rounding. Every proration and compute
            // string below uses the rounded value.
            var percentageTravelNewVehicles = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravelNewVehicles.ToString() ?? "");
            percentageTravelNewVehicles = roundPercentageTravel(percentageTravelNewVehicles);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravelNewVehicles);
            // Each rate and fee starts at 0, so a lookup that is skipped still leaves a defined 0
            // to write to the response and to sum.
            var newFeeFinalFeeRate = 0.0;
            var newElectricFinalFeeRate = 0.0;
            var newHybridFinalFeeRate = 0.0;
            var newFeeFinalFee = 0.0;
            var newElectricFee = 0.0;
            var newHybridFee = 0.0;
            // The weight is looked up by the vehicle's weight-group number within this
            // jurisdiction. It drives the vehicle type, the month cap and the light/heavy choice
            // for the tax.
            var maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(
                HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);
            // The stored key is the same eleven arguments as the getFeeRate call below, joined as
            // text, so a hand calculation can see which rate row was used. A change to either call
            // has to be copied to the other, or the shown key will no longer match the rate.
            response.set(
                HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                jurisdiction.getJurisdiction() +
                getFeeType(false) +
                getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                0.ToString() +
                getCareerType(vehicle, false) +
                CommadityClasses.A +
                0.ToString() +
                vehicle.getFeeComputationDate() +
                maximumGrossWeight +
                (maximumGrossWeight <= 14000
                    ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                    : vehicle.getMonths()).ToString() +
                true.ToString());
            // Months are capped at 12 only for vehicles of 14000 or less. At 15 months, a 12000
            // vehicle is looked up with 12 and a 20000 vehicle with 15.
            newFeeFinalFeeRate = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    getFeeType(false),
                    getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                    0,
                    getCareerType(vehicle, false),
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    maximumGrossWeight,
                    maximumGrossWeight <= 14000
                        ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                        : vehicle.getMonths(),
                    true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newFeeFinalFeeRate.ToString() ?? "");

            // Only a positive rate is prorated and gets a compute string. A zero or negative rate
            // leaves newFeeFinalFee at 0, which keeps it out of the sum list later.
            if (newFeeFinalFeeRate > 0)
            {
                newFeeFinalFee = roundFee(newFeeFinalFeeRate * (percentageTravelNewVehicles / 100));
                response.set(
                    HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE,
                    newFeeFinalFeeRate + "*(" + percentageTravelNewVehicles + "/" + 100 + ")=" + newFeeFinalFee);
            }

            // Electric vehicles get an extra EF-rate lookup with the same vehicle type, weight and
            // uncapped months as the weight fee. That rate is kept apart from the hybrid rate, so
            // roundFinalFees can prefer it.
            if (vehicle.getFuelType() == FuelTypes.ELECTRIC)
            {
                response.set(
                    HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY,
                    jurisdiction.getJurisdiction() +
                    FeeTypes.EF +
                    getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                    0.ToString() +
                    getCareerType(vehicle, false) +
                    CommadityClasses.A +
                    0.ToString() +
                    vehicle.getFeeComputationDate() +
                    maximumGrossWeight +
                    vehicle.getMonths().ToString() +
                    true.ToString());
                newElectricFinalFeeRate = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.EF,
                        getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                        0,
                        getCareerType(vehicle, false),
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        maximumGrossWeight,
                        vehicle.getMonths(),
                        true);
            }

            // Gasoline hybrids take the PF surcharge except when the base jurisdiction is Elreria.
            // There, gasoline-electric falls to the HF branch instead.
            if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE && !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
            {
                response.set(
                    HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                    jurisdiction.getJurisdiction() +
                    FeeTypes.PF +
                    getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                    0.ToString() +
                    getCareerType(vehicle, false) +
                    CommadityClasses.A +
                    0.ToString() +
                    vehicle.getFeeComputationDate() +
                    maximumGrossWeight +
                    vehicle.getMonths().ToString() +
                    true.ToString());
                // The three hybrid branches share newHybridFinalFeeRate and
                // NEW_HYBRID_FEE_RATE_KEY. If a fuel type were to match more than one branch, the
                // later branch's rate and key would replace the earlier ones.
                newHybridFinalFeeRate = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.PF,
                        getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                        0,
                        getCareerType(vehicle, false),
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        maximumGrossWeight,
                        vehicle.getMonths(),
                        true);
            }

            // Only the first test here ignores case. The Elreria gasoline-electric test and the
            // other branches compare the fuel type exactly.
            if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE)
                || (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) && vehicle.getFuelType() == FuelTypes.GASOLINE_ELECTRIC))
            {
                response.set(
                    HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                    jurisdiction.getJurisdiction() +
                    FeeTypes.HF +
                    getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                    0.ToString() +
                    getCareerType(vehicle, false) +
                    CommadityClasses.A +
                    0.ToString() +
                    vehicle.getFeeComputationDate() +
                    maximumGrossWeight +
                    vehicle.getMonths().ToString() +
                    true.ToString());
                newHybridFinalFeeRate = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.HF,
                        getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                        0,
                        getCareerType(vehicle, false),
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        maximumGrossWeight,
                        vehicle.getMonths(),
                        true);
            }

            // The OF rate covers OTHER fuel, and butane only when the base jurisdiction is
            // Elreria.
            if (vehicle.getFuelType() == FuelTypes.OTHER || (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) && vehicle.getFuelType() == FuelTypes.BUTANE))
            {
                response.set(
                    HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                    jurisdiction.getJurisdiction() +
                    FeeTypes.OF +
                    getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                    0.ToString() +
                    getCareerType(vehicle, false) +
                    CommadityClasses.A +
                    0.ToString() +
                    vehicle.getFeeComputationDate() +
                    maximumGrossWeight +
                    vehicle.getMonths().ToString() +
                    true.ToString());
                newHybridFinalFeeRate = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.OF,
                        getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                        0,
                        getCareerType(vehicle, false),
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        maximumGrossWeight,
                        vehicle.getMonths(),
                        true);
            }

            // The electric and hybrid rates are written even when they stay 0. roundFinalFees then
            // always finds a value under these keys after this method has run.
            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, newElectricFinalFeeRate.ToString() ?? "");
            if (newElectricFinalFeeRate > 0)
            {
                newElectricFee = roundFee(newElectricFinalFeeRate * (percentageTravelNewVehicles / 100));
                response.set(
                    HandCalcKeys.NEW_ELECTRIC_FEE_COMPUTE,
                    newElectricFinalFeeRate + "*(" + percentageTravelNewVehicles + "/" + 100 + ")=" + newElectricFee);
            }

            // At most one hybrid-type rate survives the branches above, so a single key holds
            // whichever one applied.
            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, newHybridFinalFeeRate.ToString() ?? "");
            if (newHybridFinalFeeRate > 0)
            {
                newHybridFee = roundFee(newHybridFinalFeeRate * (percentageTravelNewVehicles / 100));
                response.set(
                    HandCalcKeys.NEW_HYBRID_FEE_COMPUTE,
                    newHybridFinalFeeRate + "*(" + percentageTravelNewVehicles + "/" + 100 + ")=" + newHybridFee);
            }

            // The tax values stay 0 when the tax step below is skipped, and NEW_VEHICLE_TAX_RATE
            // is then not written by this method.
            var newTaxFeeRate = 0.0;
            var newTaxFee = 0.0;
            var replaceInVehicleFlag = false;
            // A vehicle counts as replaced when the query is an amend-vehicle supplement, or a
            // combined supplement whose response is for an amend-vehicle service, and its weight
            // differs from the old vehicle's weight.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new[]{SupplementServiceTypes.AMEND_VEHICLE}) ||
                (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                 StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // For this comparison, the response must already carry the old weight group and
                // the old vehicle. Here the old weight is compared with this vehicle's own maximum
                // gross weight.
                var oldMaximumGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (oldMaximumGrossWeight != maximumGrossWeight)
                {
                    replaceInVehicleFlag = true;
                }
            }

            // The tax is skipped for an MCO-flagged vehicle, a weight-change supplement or a
            // replaced vehicle. The weight-change test is an exact, case-sensitive Equals called
            // on the supplement type, so that value must be non-null when this line is reached.
            if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y") && !query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE) && !replaceInVehicleFlag)
            {
                // Light vehicles are taxed by years in service. Heavier ones are taxed by weight
                // and months, like the weight fee.
                if (maximumGrossWeight <= 14000)
                {
                    // The years in service are taken from the model year and the fleet's effective
                    // date, and stored for display before the lookup uses them.
                    var yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                    logger.Debug("yrsInService = " + yearsInService);
                    response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString() ?? "");
                    // In the light-vehicle key and lookup, the years in service take the weight's
                    // place and a fixed 12 takes the months' place. The vehicle type comes from
                    // the tax rule, so it depends on weight only.
                    response.set(
                        HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                        jurisdiction.getJurisdiction() +
                        getFeeType(true) +
                        getVehicleType(maximumGrossWeight, true, null) +
                        0.ToString() +
                        getCareerType(vehicle, true) +
                        CommadityClasses.A +
                        0.ToString() +
                        vehicle.getFeeComputationDate() +
                        yearsInService +
                        12.ToString() +
                        true.ToString());
                    newTaxFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            getFeeType(true),
                            getVehicleType(maximumGrossWeight, true, null),
                            0,
                            getCareerType(vehicle, true),
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            yearsInService,
                            12,
                            true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, newTaxFeeRate.ToString() ?? "");
                }
                else
                {
                    // The heavy-vehicle tax uses the uncapped month count, unlike the weight fee,
                    // which here is also uncapped because the weight is over 14000.
                    response.set(
                        HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                        jurisdiction.getJurisdiction() +
                        getFeeType(true) +
                        getVehicleType(maximumGrossWeight, true, null) +
                        0.ToString() +
                        getCareerType(vehicle, true) +
                        CommadityClasses.A +
                        0.ToString() +
                        vehicle.getFeeComputationDate() +
                        maximumGrossWeight +
                        vehicle.getMonths().ToString() +
                        true.ToString());
                    newTaxFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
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
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, newTaxFeeRate.ToString() ?? "");
                }

                // As with the other rates, only a positive tax rate is prorated.
                if (newTaxFeeRate > 0)
                {
                    newTaxFee = roundFee(newTaxFeeRate * (percentageTravelNewVehicles / 100));
                    response.set(
                        HandCalcKeys.NEW_VEHICLE_TAX_RATE_COMPUTE,
                        newTaxFeeRate + "*(" + percentageTravelNewVehicles + "/" + 100 + ")=" + newTaxFee);
                }
            }

            // Only the positive prorated parts go into the text list, in the fixed order weight
            // fee, electric, hybrid, tax. The total adds all four anyway, since the skipped parts
            // are 0.
            var feesCalcList = new List<string>();
            if (newFeeFinalFee > 0)
            {
                feesCalcList.Add(newFeeFinalFee.ToString());
            }

            if (newElectricFee > 0)
            {
                feesCalcList.Add(newElectricFee.ToString());
            }

            if (newHybridFee > 0)
            {
                feesCalcList.Add(newHybridFee.ToString());
            }

            if (newTaxFee > 0)
            {
                feesCalcList.Add(newTaxFee.ToString());
            }

            var newFeeCompute = string.Empty;
            if (feesCalcList.Count > 0)
            {
                // A weight fee of 120.5 and a tax of 30 join as "120.5+30".
                newFeeCompute = StringUtils.join(feesCalcList.ToArray(), "+");
            }

            // This is the unrounded sum of the already rounded parts. It is stored as
            // NEW_FEE_BEFORE_ROUND and is not rounded here.
            var newFees = newFeeFinalFee + newElectricFee + newHybridFee + newTaxFee;
            // With one part, only the total is shown, for example "120.5". With two or more parts
            // it reads "120.5+30=150.5". With no positive parts the list is empty, so the text is
            // "=0".
            response.set(
                HandCalcKeys.NEW_FEE_COMPUTE,
                feesCalcList.Count == 1 ? newFees.ToString() : (newFeeCompute + "=" + newFees));
            response.set(
                HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Mirrors getNewFees for the vehicle's old registration. It fills the OLD_* entries and
        /// CREDIT_FEE_BEFORE_ROUND from the old percent travel. Its electric and hybrid rates are
        /// written per branch rather than once at the end, and it has more reasons to skip the tax.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            var debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // With zero or fewer months nothing is written at all. roundFinalFees then finds the
            // OLD_* and credit keys empty and counts them as 0.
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

                // The old percent travel is the one used for every credit proration below.
                // roundFinalFees does not use it; it applies the new percent to the old rates.
                var percentageTravelOldVehicles = jurisdiction.getPercentTravelOld();
                response.set(
                    HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravelOldVehicles.ToString() ?? "");
                percentageTravelOldVehicles = roundPercentageTravel(percentageTravelOldVehicles);
                logger.Debug("After rounding Mileage Percentage = " + percentageTravelOldVehicles);
                var oldFeeFinalFeeRate = 0.0;
                var oldHybridFinalFeeRate = 0.0;
                var oldElectricFinalFeeRate = 0.0;
                var oldFeeFinalFee = 0.0;
                var oldHybridFee = 0.0;
                var oldElectricFee = 0.0;
                // The weight comes from the weight group and vehicle passed in, which for a credit
                // describe the old registration.
                var maximumGrossWeight = weightGroup.getWeight(
                    vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
                response.set(
                    HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);
                // The same 12-month cap for vehicles of 14000 or less applies to the old weight
                // fee as to the new one.
                response.set(
                    HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction() +
                    getFeeType(false) +
                    getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                    0.ToString() +
                    getCareerType(vehicle, false) +
                    CommadityClasses.A +
                    0.ToString() +
                    vehicle.getFeeComputationDate() +
                    maximumGrossWeight +
                    (maximumGrossWeight <= 14000
                        ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                        : vehicle.getMonths()).ToString() +
                    true.ToString());
                oldFeeFinalFeeRate = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getFeeType(false),
                        getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                        0,
                        getCareerType(vehicle, false),
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        maximumGrossWeight,
                        maximumGrossWeight <= 14000
                            ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                            : vehicle.getMonths(),
                        true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldFeeFinalFeeRate.ToString() ?? "");
                if (oldFeeFinalFeeRate > 0)
                {
                    oldFeeFinalFee = roundFee(oldFeeFinalFeeRate * (percentageTravelOldVehicles / 100));
                    response.set(
                        HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE,
                        oldFeeFinalFeeRate + "*(" + percentageTravelOldVehicles + "/" + 100 + ")=" + oldFeeFinalFee);
                }

                // The electric branch writes its own rate and prorated fee straight away, and sets
                // the old hybrid rate to 0, since an electric vehicle has no hybrid part.
                if (vehicle.getFuelType() == FuelTypes.ELECTRIC)
                {
                    response.set(
                        HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY,
                        jurisdiction.getJurisdiction() +
                        FeeTypes.EF +
                        getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                        0.ToString() +
                        getCareerType(vehicle, false) +
                        CommadityClasses.A +
                        0.ToString() +
                        vehicle.getFeeComputationDate() +
                        maximumGrossWeight +
                        vehicle.getMonths().ToString() +
                        true.ToString());
                    oldElectricFinalFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.EF,
                            getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                            0,
                            getCareerType(vehicle, false),
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            maximumGrossWeight,
                            vehicle.getMonths(),
                            true);
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, oldElectricFinalFeeRate.ToString() ?? "");
                    if (oldElectricFinalFeeRate > 0)
                    {
                        oldElectricFee = roundFee(oldElectricFinalFeeRate * (percentageTravelOldVehicles / 100));
                        response.set(
                            HandCalcKeys.OLD_ELECTRIC_FEE_COMPUTE,
                            oldElectricFinalFeeRate + "*(" + percentageTravelOldVehicles + "/" + 100 + ")=" +
                            oldElectricFee);
                    }

                    // Writing 0 here keeps roundFinalFees from picking up a hybrid rate for an
                    // electric vehicle. For that vehicle, oldHybridFinalFeeRate stays 0 unless a
                    // later branch also matches.
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, 0.ToString() ?? "");
                }

                // Each hybrid branch below writes OLD_HYBRID_FEE_RATE itself. If more than one
                // branch matched, the last rate written would be the one kept.
                if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE && !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
                {
                    response.set(
                        HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY,
                        jurisdiction.getJurisdiction() +
                        FeeTypes.PF +
                        getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                        0.ToString() +
                        getCareerType(vehicle, false) +
                        CommadityClasses.A +
                        0.ToString() +
                        vehicle.getFeeComputationDate() +
                        maximumGrossWeight +
                        vehicle.getMonths().ToString() +
                        true.ToString());
                    oldHybridFinalFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.PF,
                            getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                            0,
                            getCareerType(vehicle, false),
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            maximumGrossWeight,
                            vehicle.getMonths(),
                            true);
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, oldHybridFinalFeeRate.ToString() ?? "");
                }

                // As in getNewFees, only the first test ignores case. The Elreria
                // gasoline-electric test is exact.
                if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE)
                    || (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) && vehicle.getFuelType() == FuelTypes.GASOLINE_ELECTRIC))
                {
                    response.set(
                        HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction() +
                            FeeTypes.HF +
                            getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                            0.ToString() +
                            getCareerType(vehicle, false) +
                            CommadityClasses.A +
                            0.ToString() +
                            vehicle.getFeeComputationDate() +
                            maximumGrossWeight +
                            vehicle.getMonths().ToString() +
                            true.ToString());
                    oldHybridFinalFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.HF,
                            getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                            0,
                            getCareerType(vehicle, false),
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            maximumGrossWeight,
                            vehicle.getMonths(),
                            true);
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, oldHybridFinalFeeRate.ToString() ?? "");
                }

                // OF covers OTHER fuel, and butane only when the base jurisdiction is Elreria.
                if (vehicle.getFuelType() == FuelTypes.OTHER || (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) && vehicle.getFuelType() == FuelTypes.BUTANE))
                {
                    response.set(
                        HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY,
                        jurisdiction.getJurisdiction() +
                        FeeTypes.OF +
                        getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                        0.ToString() +
                        getCareerType(vehicle, false) +
                        CommadityClasses.A +
                        0.ToString() +
                        vehicle.getFeeComputationDate() +
                        maximumGrossWeight +
                        vehicle.getMonths().ToString() +
                        true.ToString());
                    oldHybridFinalFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.OF,
                            getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                            0,
                            getCareerType(vehicle, false),
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            maximumGrossWeight,
                            vehicle.getMonths(),
                            true);
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, oldHybridFinalFeeRate.ToString() ?? "");
                }

                // The hybrid fee is prorated once, after all three branches, from whichever rate
                // was set last.
                if (oldHybridFinalFeeRate > 0)
                {
                    oldHybridFee = roundFee(oldHybridFinalFeeRate * (percentageTravelOldVehicles / 100));
                    response.set(
                        HandCalcKeys.OLD_HYBRID_FEE_COMPUTE,
                        oldHybridFinalFeeRate + "*(" + percentageTravelOldVehicles + "/" + 100 + ")=" + oldHybridFee);
                }

                // Both hybrid kinds get an explicit 0 electric rate, so roundFinalFees falls
                // through to the hybrid rate.
                if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), new[]{FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE}))
                {
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, 0.ToString() ?? "");
                }

                // For any fuel other than these three, the old electric rate is stored as 0 and
                // the old hybrid rate keeps any surcharge rate found above, or 0 if none applied.
                if (!StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), new[]{FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE }))
                {
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, 0.ToString() ?? "");
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, oldHybridFinalFeeRate.ToString() ?? "");
                }

                var oldTaxFinalFeeRate = 0.0;
                var oldTaxFee = 0.0;
                // Unlike getNewFees, this compares the response's new vehicle weight with its old
                // vehicle weight, not with this method's own weight. The response must therefore
                // carry the new weight group and new vehicle as well as the old ones.
                var replaceInVehicleFlag = false;
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new[]{SupplementServiceTypes.AMEND_VEHICLE}) ||
                    (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                     StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    var newMaximumGrossWeight = response.getWeightGroup().getWeight(
                    response.getNewVehicle().getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
                    var oldMaximumGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldMaximumGrossWeight != newMaximumGrossWeight)
                    {
                        replaceInVehicleFlag = true;
                    }
                }

                // A combined supplement that is also a plate transfer gets no old tax credit.
                var taxCondition = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new[]{SupplementServiceTypes.COMBINED}) &&
                                   StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), new[]{ServiceTypes.PLATE_TRANSFER });
                // The old tax is skipped for the getNewFees reasons and also for add-with-transfer
                // supplements and the plate-transfer case above. Both supplement-type Equals calls
                // are exact and need a non-null value.
                if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y") && !query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE)
                    && !replaceInVehicleFlag && !query.getSupplementType().Equals(SupplementServiceTypes.ADD_WITH_TRANSFER) && !taxCondition)
                {
                    // The light/heavy split and the keys match getNewFees, with fixed 12 months
                    // for light vehicles.
                    if (maximumGrossWeight <= 14000)
                    {
                        var yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                        logger.Debug("yrsInService = " + yearsInService);
                        response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString() ?? "");
                        response.set(
                            HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                            jurisdiction.getJurisdiction() +
                            getFeeType(true) +
                            getVehicleType(maximumGrossWeight, true, null) +
                            0.ToString() +
                            getCareerType(vehicle, true) +
                            CommadityClasses.A +
                            0.ToString() +
                            vehicle.getFeeComputationDate() +
                            yearsInService +
                            12.ToString() +
                            true.ToString());
                        oldTaxFinalFeeRate = getFeeRate(
                                jurisdiction.getJurisdiction(),
                                getFeeType(true),
                                getVehicleType(maximumGrossWeight, true, null),
                                0,
                                getCareerType(vehicle, true),
                                CommadityClasses.A,
                                0,
                                vehicle.getFeeComputationDate(),
                                yearsInService,
                                12,
                                true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, oldTaxFinalFeeRate.ToString() ?? "");
                    }
                    else
                    {
                        response.set(
                            HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                                jurisdiction.getJurisdiction() +
                                getFeeType(true) +
                                getVehicleType(maximumGrossWeight, true, null) +
                                0.ToString() +
                                getCareerType(vehicle, true) +
                                CommadityClasses.A +
                                0.ToString() +
                                vehicle.getFeeComputationDate() +
                                maximumGrossWeight +
                                vehicle.getMonths().ToString() +
                                true.ToString());
                        oldTaxFinalFeeRate = getFeeRate(
                                jurisdiction.getJurisdiction(),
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
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, oldTaxFinalFeeRate.ToString() ?? "");
                    }

                    if (oldTaxFinalFeeRate > 0)
                    {
                        oldTaxFee = roundFee(oldTaxFinalFeeRate * (percentageTravelOldVehicles / 100));
                        response.set(
                            HandCalcKeys.OLD_VEHICLE_TAX_RATE_COMPUTE,
                            oldTaxFinalFeeRate + "*(" + percentageTravelOldVehicles + "/" + 100 + ")=" + oldTaxFee);
                    }
                }

                // The credit compute text follows the same rules as the new-fee text: positive
                // parts only, joined with "+", and just the total when there is one part.
                var feesCalcList = new List<string>();
                if (oldFeeFinalFee > 0)
                {
                    feesCalcList.Add(oldFeeFinalFee.ToString());
                }

                if (oldElectricFee > 0)
                {
                    feesCalcList.Add(oldElectricFee.ToString());
                }

                if (oldHybridFee > 0)
                {
                    feesCalcList.Add(oldHybridFee.ToString());
                }

                if (oldTaxFee > 0)
                {
                    feesCalcList.Add(oldTaxFee.ToString());
                }

                var oldFeeCompute = string.Empty;
                if (feesCalcList.Count > 0)
                {
                    oldFeeCompute = StringUtils.join(feesCalcList.ToArray(), "+");
                }

                // The summed credit is stored unrounded as CREDIT_FEE_BEFORE_ROUND. roundFinalFees
                // reads it there, not from any parameter.
                var oldFees = oldFeeFinalFee + oldElectricFee + oldHybridFee + oldTaxFee;
                response.set(
                    HandCalcKeys.CREDIT_FEE_COMPUTE,
                    feesCalcList.Count == 1 ? oldFees.ToString() : (oldFeeCompute + "=" + oldFees));
                response.set(
                    HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
                logger.Debug("oldFees = " + oldFees + debugKey);
            }
        }
        
        /// <summary>
        /// Builds the final charge from the rates stored by getNewFees and getCreditFees. Each
        /// final part is the rounded rate difference, new minus old, scaled by the new percent
        /// travel, and the three parts are summed. Assigning to the double parameters only changes
        /// local copies, so every result leaves this method through the response. A delete-vehicle
        /// service instead takes the capped credit as the final fee.
        /// </summary>
        public override void roundFinalFees(double newFees, double creditFees, double finalFees, double excessCreditFees, Jurisdiction jurisdiction, VehicleFeeResponse response, bool creditSupplement, VehicleFeeRequest request)
        {
            // The rates are read by key, not recomputed. A key that was never written, for example
            // the old ones when the old vehicle had no months, counts as 0 below.
            var newTaxFeeFromResponse = response.get(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE);
            var newElectricFeesFromResponse = response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE);
            var newHybridFeesFromResponse = response.get(HandCalcKeys.NEW_HYBRID_FEE_RATE);
            var newFeesFromResponse = response.get(HandCalcKeys.NEW_VEHICLE_TAX_RATE);
            var oldTaxFeeFromResponse = response.get(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE);
            var oldElectricFeesFromResponse = response.get(HandCalcKeys.OLD_ELECTRIC_FEE_RATE);
            var oldHybridFeesFromResponse = response.get(HandCalcKeys.OLD_HYBRID_FEE_RATE);
            var oldFeesFromResponse = response.get(HandCalcKeys.OLD_VEHICLE_TAX_RATE);
            var creditFeesFromResponse = response.get(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND);
            // Only the new vehicle's percent travel is used, including for the old rates, so both
            // sides of each difference are scaled the same way.
            var percentageTravelNewVehicles = jurisdiction.getPercentTravelNew();
            percentageTravelNewVehicles = roundPercentageTravel(percentageTravelNewVehicles);
            var newTaxFeeFromResponseValue = 0.0;
            var newElectricFeesFromResponseValue = 0.0;
            var newHybridFeesFromResponseValue = 0.0;
            var newFeesFromResponseValue = 0.0;
            var oldTaxFeeFromResponseValue = 0.0;
            var oldElectricFeesFromResponseValue = 0.0;
            var oldHybridFeesFromResponseValue = 0.0;
            var oldFeesFromResponseValue = 0.0;
            var finalTaxFee = 0.0;
            var finalElectricHybridFee = 0.0;
            var finalFeeRate = 0.0;
            var newElectricHybridFee = 0.0d;
            var oldElectricHybridFee = 0.0d;

            // An empty value stays 0, so a missing old rate makes the difference equal to the full
            // new rate.
            if (!StringUtils.isEmpty(newTaxFeeFromResponse))
            {
                newTaxFeeFromResponseValue = StringUtils.ConvertToDouble(newTaxFeeFromResponse);
            }

            if (!StringUtils.isEmpty(oldTaxFeeFromResponse))
            {
                oldTaxFeeFromResponseValue = StringUtils.ConvertToDouble(oldTaxFeeFromResponse);
            }

            // The weight-fee difference can be negative. At 100 percent travel, a new rate of 150
            // and an old rate of 200 give roundFee(-50), which is shown in parentheses in the
            // compute text.
            finalTaxFee = roundFee(
                (newTaxFeeFromResponseValue - oldTaxFeeFromResponseValue) * (percentageTravelNewVehicles / 100));

            response.set(
                HandCalcKeys.FINAL_VEHICLE_WEIGHT_FEE_COMPUTE,
                "(" + newTaxFeeFromResponseValue + "-" + oldTaxFeeFromResponseValue + ")*(" +
                percentageTravelNewVehicles + "/" + 100 + ")=" + displayFeeAmount(finalTaxFee));

            if (!StringUtils.isEmpty(newElectricFeesFromResponse))
            {
                newElectricFeesFromResponseValue = StringUtils.ConvertToDouble(newElectricFeesFromResponse);
            }

            if (!StringUtils.isEmpty(oldElectricFeesFromResponse))
            {
                oldElectricFeesFromResponseValue = StringUtils.ConvertToDouble(oldElectricFeesFromResponse);
            }

            if (!StringUtils.isEmpty(newHybridFeesFromResponse))
            {
                newHybridFeesFromResponseValue = StringUtils.ConvertToDouble(newHybridFeesFromResponse);
            }

            if (!StringUtils.isEmpty(oldHybridFeesFromResponse))
            {
                oldHybridFeesFromResponseValue = StringUtils.ConvertToDouble(oldHybridFeesFromResponse);
            }

            // One combined rate is taken for each side: the electric rate when positive, otherwise
            // the hybrid rate. A new electric rate of 0 with a hybrid rate of 75 gives 75. The new
            // and old sides choose separately, so an electric rate can be set against an old
            // hybrid rate.
            if (newElectricFeesFromResponseValue > 0 || newHybridFeesFromResponseValue > 0)
            {
                newElectricHybridFee = newElectricFeesFromResponseValue > 0
                    ? newElectricFeesFromResponseValue
                    : newHybridFeesFromResponseValue;
            }

            if (oldElectricFeesFromResponseValue > 0 || oldHybridFeesFromResponseValue > 0)
            {
                oldElectricHybridFee = oldElectricFeesFromResponseValue > 0
                    ? oldElectricFeesFromResponseValue
                    : oldHybridFeesFromResponseValue;
            }

            // At 100 percent travel, 75 new and 0 old give roundFee(75).
            finalElectricHybridFee = roundFee(
                (newElectricHybridFee - oldElectricHybridFee) * (percentageTravelNewVehicles / 100));
            response.set(
                HandCalcKeys.FINAL_ELECTRIC_HYBRID_FEE_COMPUTE,
                "(" + newElectricHybridFee + "-" + oldElectricHybridFee + ")*(" + percentageTravelNewVehicles + "/" +
                100 + ")=" + displayFeeAmount(finalElectricHybridFee));

            if (!StringUtils.isEmpty(newFeesFromResponse))
            {
                newFeesFromResponseValue = StringUtils.ConvertToDouble(newFeesFromResponse);
            }

            if (!StringUtils.isEmpty(oldFeesFromResponse))
            {
                oldFeesFromResponseValue = StringUtils.ConvertToDouble(oldFeesFromResponse);
            }

            // These are the tax rates stored by the two tax steps. If a tax step was skipped, its
            // side is 0.
            finalFeeRate = roundFee(
                (newFeesFromResponseValue - oldFeesFromResponseValue) * (percentageTravelNewVehicles / 100));
            response.set(
                HandCalcKeys.FINAL_VEHICLE_TAX_RATE_COMPUTE,
                "(" + newFeesFromResponseValue + "-" + oldFeesFromResponseValue + ")*(" + percentageTravelNewVehicles +
                "/" + 100 + ")=" + displayFeeAmount(finalFeeRate));

            var creditFeesBeforeRoundValue = 0d;

            // The stored credit replaces the passed-in creditFees and is capped at newFees. A
            // credit of 300 against new fees of 250 becomes 250. With no stored credit, the
            // passed-in value is kept.
            if (!StringUtils.isEmpty(creditFeesFromResponse))
            {
                creditFeesBeforeRoundValue = StringUtils.ConvertToDouble(creditFeesFromResponse);
                creditFees = creditFeesBeforeRoundValue;
                if (creditFees > newFees)
                {
                    excessCreditFees = creditFees - newFees;
                    creditFees = newFees;
                }
            }

            // For a deleted vehicle, the final fee is the capped credit alone. The credit-final
            // entry is set to 0 and the credit after rounding carries the amount.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), new[]{SupplementServiceTypes.DELETE_VEHICLE}))
            {
                finalFees = creditFees;
                response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, 0.ToString() ?? "");
                response.setExistingValue(
                    HandCalcKeys.CREDIT_FEE_AFTER_ROUND, finalFees.ToString() ?? "");
            }
            else
            {
                // The three parts are already rounded, so the sum is of rounded values. The
                // pre-clamp sum is kept for the compute text.
                finalFees = finalTaxFee + finalElectricHybridFee + finalFeeRate;
                var finalFeesBeforeRound
                    = finalFees; //used this while displaying the messages for comparison purpose

                // A negative total charges nothing. Parts of -10, 5 and 0 give -5, which is stored
                // as 0.
                if (finalFees < 0)
                {
                    finalFees = 0;
                    creditFees = newFees;
                }

                // The compute text shows the unclamped sum, so it reads "(-10)+5+0=(-5)" even
                // though 0 is what is stored before rounding.
                response.setExistingValue(
                    HandCalcKeys.FINAL_FEE_COMPUTE,
                    displayFeeAmount(finalTaxFee) + "+" + displayFeeAmount(finalElectricHybridFee) + "+" +
                    displayFeeAmount(finalFeeRate) + "=" + displayFeeAmount(finalFeesBeforeRound));
                response.setExistingValue(
                    HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalFees.ToString() ?? "");
                // Rounding happens after the clamp, so a clamped total is stored as the rounded 0.
                finalFees = roundFee(finalFees);
                response.setExistingValue(
                    HandCalcKeys.FINAL_FEE_AFTER_ROUND, finalFees.ToString() ?? "");
                response.setExistingValue(
                    HandCalcKeys.NEW_FEE_AFTER_ROUND, finalFees.ToString() ?? "");

                //This is to adjust the fee in case of an add vehicle with transfer & credit has to be calculated
                if (creditSupplement)
                {
                    response.setExistingValue(
                        HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees.ToString() ?? "");
                    // Here the stored new fee is reset to the new fees passed in, and the credit
                    // becomes the gap between them and the final fee. New fees of 100 and a final
                    // fee of 40 give a credit of 60.
                    creditFees = newFees - finalFees;
                    // When the final fee is larger, the new fee is raised to equal it and the
                    // credit becomes 0. New fees of 30 and a final fee of 40 give a credit of -10,
                    // so the new fee becomes 30 - (-10) = 40.
                    if (creditFees < 0)
                    {
                        newFees = newFees - creditFees;
                        creditFees = creditFees - creditFees;
                        response.setExistingValue(
                            HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees.ToString() ?? "");
                    }

                    response.setExistingValue(
                        HandCalcKeys.CREDIT_FINAL_FEE, creditFees.ToString() ?? "");

                    response.setExistingValue(
                        HandCalcKeys.FINAL_FEE_COMPUTE,
                        displayFeeAmount(finalTaxFee) + "+" + displayFeeAmount(finalElectricHybridFee) + "+" +
                        displayFeeAmount(finalFeeRate) + "=" + displayFeeAmount(finalFeesBeforeRound));
                }
            }
        }

        /// <summary>
        /// A negative amount is wrapped in parentheses and keeps its minus sign, so -5 shows as
        /// "(-5)". Zero and positive amounts show as they are.
        /// </summary>
        private string displayFeeAmount(double feeAmount)
        {
            var feeAmountDisplayed = feeAmount >= 0 ? feeAmount.ToString() : "(" + feeAmount + ")";
            return feeAmountDisplayed;
        }
    }
}
