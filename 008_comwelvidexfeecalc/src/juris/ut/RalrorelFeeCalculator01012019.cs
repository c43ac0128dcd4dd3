/*
 * Works out one vehicle's new fee and its credit (old) fee for one jurisdiction. Each fee is built
 * from a weight fee, an optional fuel-type fee and a tax fee, all looked up through the inherited
 * getFeeRate; their sum is then scaled by the rounded percentage of travel. getNewFees reads the
 * jurisdiction's new travel percentage and writes NEW_* entries. getCreditFees reads the old
 * percentage, writes OLD_* and CREDIT_* entries, and records only a zero credit when the vehicle
 * has no months. Next to each rate, both methods store the lookup key and the arithmetic as text
 * in the response so the result can be checked by hand. For amendment supplements both methods
 * also read the old vehicle and weight group stored in the response, and getCreditFees reads the
 * stored new ones too, so those must be filled in first.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ut
{

	/// <summary>
	/// Overrides only the new-fee and credit-fee steps of the calculator it extends. The helpers it
	/// calls, such as getFeeRate, getFeeType, getVehicleType, getCareerType, getYearsInService,
	/// roundPercentageTravel and debugKey, are inherited rather than defined here.
	/// </summary>
	public class RalrorelFeeCalculator01012019 : RalrorelFeeCalculator11012017
	{
        /// <summary>
        /// A logger of this class's own, so the debug lines below are tagged with this type rather
        /// than with the base calculator.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalrorelFeeCalculator01012019));
        /// <summary>
        /// Returns nothing; its only output is the entries written into response, which end with
        /// the unrounded total in NEW_FEE_BEFORE_ROUND. The weight, tax and fuel-type components
        /// are added, then multiplied by the rounded travel percentage and divided by 100.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Built from the vehicle and jurisdiction and appended to every debug line, so entries
            // for different vehicles and jurisdictions can be told apart in one log.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            // The entry, exit and argument dumps rely on each argument's ToString; they are
            // written only when debug logging is enabled.
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // These flags are compared ignoring case, as the tax fee check further down compares
            // the MCO flag.
            if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
            {
                // Records the special-truck flag in normalised form: "y" in either case records
                // "Y", and any other value records "N".
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "N");
            }
            // The same normalisation is applied to the MCO flag, and the same case-insensitive
            // test later decides whether any tax fee is looked up.
            if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "N");
            }
            // The raw new travel percentage is stored before rounding, so the response shows both
            // the input and, through NEW_FEE_COMPUTE, the rounded value actually used.
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentTravel);
            // From here on only the rounded percentage is used; the rounding rule itself lives in
            // roundPercentageTravel.
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);

            // Both stay 0 when their lookup is skipped, which lets the final sum always add all
            // three components.
            double weightFee = 0;
            double hybridFee = 0;
            // Taken from the weight group table for this vehicle's group number in this
            // jurisdiction. It feeds every rate lookup below and decides the 12000 threshold used
            // both for capping months and for choosing the tax path.
            int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGrossWeight);

            logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);    

            // The key is the getFeeRate arguments below, joined as text in the same order with no
            // separator, so numbers run together. For example, weight 12000 with 12 months makes
            // the key end in "1200012True". It must be kept in step with the call below, or the
            // recorded key will not describe the rate that was used.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,                         
                jurisdiction.getJurisdiction() +
                getFeeType(false) +
                getVehicleType(maxGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                0 +
                getCareerType(vehicle,false) +
                CommadityClasses.A +
                0 +
                vehicle.getFeeComputationDate() +
                maxGrossWeight +
                (maxGrossWeight <= 12000
                    ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                    : vehicle.getMonths()) +
                true);
            
            // For weights up to 12000 the months argument is capped at 12; heavier vehicles pass
            // months as given. With 15 months, a 10000 weight looks up 12 and a 26000 weight looks
            // up 15. The boolean false passed to getFeeType and getCareerType marks this as the
            // non-tax lookup, and only this lookup passes the special-truck indicator to
            // getVehicleType.
            weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                   getFeeType(false),
                                   getVehicleType(maxGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                                   0,
                                   getCareerType(vehicle, false),
                                   CommadityClasses.A,
                                   0,
                                   vehicle.getFeeComputationDate(),
                                   maxGrossWeight,
                                   maxGrossWeight <= 12000
                                       ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                                       : vehicle.getMonths(), 
                                   true);
            
            // Written whether or not the lookup produced a non-zero rate, so the weight fee always
            // appears in the new-vehicle record.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);

            // Special trucks get no fuel-type fee: hybridFee stays 0 for them, and no fuel-type
            // key or rate is written.
            if (!StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "Y"))
            {
                // The fuel-type tests are separate if statements, not else-if, so when more than
                // one matches the later one overwrites both the key and hybridFee. Unlike the
                // weight fee, every fuel-type lookup passes the vehicle's months uncapped, and the
                // vehicle type is fixed at AA whatever the weight.
                if (vehicle.getFuelType() == FuelTypes.ELECTRIC) 
                {

                    // Electric vehicles use fee type EF. The key mirrors the lookup arguments that
                    // follow, in the same order.
                    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, 
                                 jurisdiction.getJurisdiction() +
                                 FeeTypes.EF +
                                 VehicleTypes.AA +
                                 0 +
                                 getCareerType(vehicle, false) +
                                 CommadityClasses.A +
                                 0 +
                                 vehicle.getFeeComputationDate() +
                                 maxGrossWeight +
                                 vehicle.getMonths() +
                                 true);
                    // Uses the same argument order as the weight-fee lookup, with the fuel-type
                    // fee type and vehicle type AA in place of the computed ones.
                    hybridFee = getFeeRate(jurisdiction.getJurisdiction(),
                                           FeeTypes.EF,
                                           VehicleTypes.AA,
                                           0,
                                           getCareerType(vehicle, false),
                                           CommadityClasses.A,
                                           0,
                                           vehicle.getFeeComputationDate(),
                                           maxGrossWeight,
                                           vehicle.getMonths(),
                                           true);
                    // Written only when this branch matches, as with each fuel-type rate in this
                    // method. Vehicles whose fuel type matches none of the branches therefore get
                    // no NEW_HYBRID_FEE_RATE here, unlike the credit path, which always writes it.
                    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, "" + hybridFee);
                }
                // The "PF" rate applies to hybrid electric-gasoline vehicles only when the base
                // jurisdiction is not Elreria.
                if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE
                   && !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
                {
                    // The key for fee type literal "PF", built the same way as the electric key.
                    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                                 jurisdiction.getJurisdiction() +
                                 "PF" +
                                 VehicleTypes.AA +
                                 0 +
                                 getCareerType(vehicle, false) +
                                 CommadityClasses.A +
                                 0 +
                                 vehicle.getFeeComputationDate() +
                                 maxGrossWeight +
                                 vehicle.getMonths() +
                                 true);
                    // Same lookup shape as the electric case, with the fee type given as the
                    // literal "PF" rather than a constant.
                    hybridFee = getFeeRate(jurisdiction.getJurisdiction(),
                                           "PF",
                                           VehicleTypes.AA,
                                           0,
                                           getCareerType(vehicle, false),
                                           CommadityClasses.A,
                                           0,
                                           vehicle.getFeeComputationDate(),
                                           maxGrossWeight,
                                           vehicle.getMonths(),
                                           true);
                    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, "" + hybridFee);
                }
                // && binds tighter than ||, so this matches fuel type "I" in any base
                // jurisdiction, or gasoline-electric only when the base is Elreria.
                if (vehicle.getFuelType() == "I"
                    || StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA)
                        && vehicle.getFuelType() == FuelTypes.GASOLINE_ELECTRIC)
                {
                    // The key for fee type "HF", which is reached either by fuel type "I" or by
                    // the Elreria gasoline-electric case.
                    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                                 jurisdiction.getJurisdiction() +
                                 "HF" +
                                 VehicleTypes.AA +
                                 0 +
                                 getCareerType(vehicle, false) +
                                 CommadityClasses.A +
                                 0 +
                                 vehicle.getFeeComputationDate() +
                                 maxGrossWeight +
                                 vehicle.getMonths() +
                                 true);
                    // Same lookup shape as the other fuel-type fees, with the fee type "HF".
                    hybridFee = getFeeRate(jurisdiction.getJurisdiction(),
                                           "HF",
                                           VehicleTypes.AA,
                                           0,
                                           getCareerType(vehicle, false),
                                           CommadityClasses.A,
                                           0,
                                           vehicle.getFeeComputationDate(),
                                           maxGrossWeight,
                                           vehicle.getMonths(),
                                           true);
                    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, "" + hybridFee);
                }
                // As above, && groups first: OTHER fuel always matches, and BUTANE matches only
                // with an Elreria base.
                if (vehicle.getFuelType() == FuelTypes.OTHER
                    || StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA)
                    && vehicle.getFuelType() == FuelTypes.BUTANE)
                {
                    // The key for fee type OF, shared by OTHER fuel in any base and butane with an
                    // Elreria base.
                    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                                 jurisdiction.getJurisdiction() +
                                 FeeTypes.OF +
                                 VehicleTypes.AA +
                                 0 +
                                 getCareerType(vehicle, false) +
                                 CommadityClasses.A +
                                 0 +
                                 vehicle.getFeeComputationDate() +
                                 maxGrossWeight +
                                 vehicle.getMonths() +
                                 true);
                    // Same lookup shape as the other fuel-type fees, with fee type OF.
                    hybridFee = getFeeRate(jurisdiction.getJurisdiction(),
                                           FeeTypes.OF,
                                           VehicleTypes.AA,
                                           0,
                                           getCareerType(vehicle, false),
                                           CommadityClasses.A,
                                           0,
                                           vehicle.getFeeComputationDate(),
                                           maxGrossWeight,
                                           vehicle.getMonths(),
                                           true);
                    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, "" + hybridFee);
                }
            }

            // Calculate the tax fee
            double taxFee = 0;
            // Set only by the amendment weight check below; while it is true, the tax fee stays 0.
            bool doNotCalcTaxfee = false;

            // If the weight is different then don't give credit for the Tax Fee.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) ||
                (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                    StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // For an amendment, the old weight comes from the old vehicle and old weight group
                // stored in the response, so both must be present. It is compared with this
                // vehicle's weight: for example, an old 10000 against a new 12000 means no tax fee
                // is charged.
                int oldMaxWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (oldMaxWeight != maxGrossWeight)
                {
                    doNotCalcTaxfee = true;
                }
            }

            // Calculate Tax Fee
            if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y")) {
                // Instance Equals is case-sensitive and needs a non-null supplement type, unlike
                // the case-insensitive StringUtils tests used elsewhere. A weight-change
                // supplement never gets a tax fee, and then taxFee stays 0.
                if (!query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE) && !doNotCalcTaxfee)
                {
                    // Weights up to and including 12000 use the age-based tax rate: 12000 takes
                    // this path and 12001 takes the else branch.
                    if (!(maxGrossWeight > 12000))
                    {
                        // Counted from the vehicle's model year against the fleet's effective date
                        // by the inherited helper. The count then takes the place of the weight in
                        // the tax lookup.
                        int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                        logger.Debug("yrsInService = " + yrsInService);
                        // Years in service are recorded only on this path; heavier vehicles never
                        // get this entry.
                        response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);

                        // Years in service fill the slot that the weight fills elsewhere, and
                        // months are fixed at 12. For example, 3 years makes the key end in
                        // "312True". getVehicleType receives null instead of the special-truck
                        // indicator, and true marks this as the tax lookup.
                        var taxRateKey =
                            jurisdiction.getJurisdiction() +
                            getFeeType(true) +
                            getVehicleType(maxGrossWeight, true, null) +
                            0 +
                            getCareerType(vehicle, true) +
                            CommadityClasses.A +
                            0 +
                            vehicle.getFeeComputationDate() +
                            yrsInService +
                            12 +
                            true;

                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, taxRateKey);
                        // The same arguments as the key above, in the same order.
                        taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxGrossWeight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsInService, 12, true);
                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxFee);
                    }
                    else {
                        // Heavier vehicles look up the tax rate by weight and by their months
                        // uncapped, in the same shape as the weight fee above 12000.
                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                                     jurisdiction.getJurisdiction() +
                                     getFeeType(true) +
                                     getVehicleType(maxGrossWeight, true, null) +
                                     0 +
                                     getCareerType(vehicle, true)+
                                     CommadityClasses.A + 
                                     0 + 
                                     vehicle.getFeeComputationDate() + 
                                     (maxGrossWeight) + 
                                     (vehicle.getMonths()) + 
                                     true);
                        taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxGrossWeight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxFee);
                    }
                }
            }
            // Records the formula using the rounded percentage. For example, weight fee 100, tax
            // 50 and fuel fee 20 at 40 percent are recorded as "(100+50+20)*(40/100)".
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + taxFee + "+" + hybridFee + ")*(" + percentTravel + "/" + 100 + ")");
            // Multiplies before dividing by 100, so the example above gives 170*40/100 = 68. No
            // rounding is done here.
            double newFees = (taxFee + weightFee + hybridFee) * percentTravel / 100;

            // Stored as text exactly as the double formats, before any rounding.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Mirrors getNewFees for the old vehicle, using the old travel percentage and the OLD_ and
        /// CREDIT_ keys. It adds a months guard around the whole calculation and two more
        /// conditions that withhold the tax fee.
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

            // Stays 0 when the vehicle has no months, and CREDIT_FEE_BEFORE_ROUND is still written
            // as that 0.
            double oldFees = 0;
            // Zero or negative months skips every lookup and every OLD_ entry; only the zero
            // credit is recorded.
            if (vehicle.getMonths() > 0)
            {
                // The same Y/N normalisation of the special-truck and MCO flags as in the new
                // path, written under OLD_ keys.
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

                // Uses the old travel percentage; the raw value is recorded before rounding, as in
                // the new path.
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentTravel);
                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);


                double weightFee = 0;
                double hybridFee = 0;
                // The same weight-table lookup as in the new path. Here weightGroup and vehicle
                // are the arguments passed in, not the response's stored vehicles, which the
                // amendment check below uses.
                int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGrossWeight);
                logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);

                // The key has the same shape as the new weight-fee key and must follow the lookup
                // below argument for argument.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction() +
                    getFeeType(false) +
                    getVehicleType(maxGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                    0 +
                    getCareerType(vehicle, false) +
                    CommadityClasses.A +
                    0 +
                    vehicle.getFeeComputationDate() +
                    maxGrossWeight +
                    (maxGrossWeight <= 12000
                        ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                        : vehicle.getMonths()) +
                    true);
                // Months are capped as in the new path: a weight of 12000 or less passes at most
                // 12 months, while a heavier one passes its months as given.
                weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                       getFeeType(false),
                                       getVehicleType(maxGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                                       0,
                                       getCareerType(vehicle, false),
                                       CommadityClasses.A,
                                       0,
                                       vehicle.getFeeComputationDate(),
                                       maxGrossWeight,
                                       maxGrossWeight <= 12000
                                           ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                                           : vehicle.getMonths(),
                                       true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
                // Special trucks skip the fuel-type fee; hybridFee stays 0, and that 0 is still
                // recorded below.
                if (!StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "Y"))
                {
                    // These tests are independent, as in the new path, so a later match overwrites
                    // an earlier one. Inside the branches only the keys are written; the rate is
                    // written once after them.
                    if (vehicle.getFuelType() == FuelTypes.ELECTRIC)
                    {
                        response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY,
                            jurisdiction.getJurisdiction() +
                            FeeTypes.EF + 
                            VehicleTypes.AA +
                                     0 +
                                     getCareerType(vehicle, false) +
                                     CommadityClasses.A +
                                    0 +
                                    vehicle.getFeeComputationDate() +
                                     maxGrossWeight +
                                     vehicle.getMonths() +
                                     true);
                        // EF lookup with vehicle type AA and uncapped months, matching the new
                        // path.
                        hybridFee = getFeeRate(jurisdiction.getJurisdiction(),
                                               FeeTypes.EF,
                                               VehicleTypes.AA,
                                               0,
                                               getCareerType(vehicle, false),
                                               CommadityClasses.A,
                                               0,
                                               vehicle.getFeeComputationDate(),
                                               maxGrossWeight,
                                               vehicle.getMonths(),
                                               true);                    
                    }
                    // The Elreria comparison is case-insensitive, and the fuel-type comparison is
                    // exact string equality.
                    if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE
                        && !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
                    {
                        response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, 
                            jurisdiction.getJurisdiction() +
                            "PF" +
                            VehicleTypes.AA +
                            0 +
                            getCareerType(vehicle, false) +
                            CommadityClasses.A +
                            0 +
                            vehicle.getFeeComputationDate() +
                            maxGrossWeight +
                            vehicle.getMonths() +
                            true);
                        // Same lookup shape as the electric case, with the literal "PF".
                        hybridFee = getFeeRate(jurisdiction.getJurisdiction(),
                                               "PF",
                                               VehicleTypes.AA,
                                               0,
                                               getCareerType(vehicle, false),
                                               CommadityClasses.A,
                                               0,
                                               vehicle.getFeeComputationDate(),
                                               maxGrossWeight,
                                               vehicle.getMonths(),
                                               true);                       
                    }
                    // && binds tighter than ||, so "I" matches in any base jurisdiction, and
                    // GASOLINE_ELECTRIC matches only with an Elreria base.
                    if (vehicle.getFuelType() == "I"
                        || StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA)
                            && vehicle.getFuelType() == FuelTypes.GASOLINE_ELECTRIC)
                    {
                        // The key for fee type "HF", built the same way as the new path's.
                        response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, 
                            jurisdiction.getJurisdiction() +
                            "HF" +
                            VehicleTypes.AA +
                            0 +
                            getCareerType(vehicle, false) +
                            CommadityClasses.A +
                            0 +
                            vehicle.getFeeComputationDate() +
                            maxGrossWeight +
                            vehicle.getMonths() +
                            true);
                        hybridFee = getFeeRate(jurisdiction.getJurisdiction(),
                                               "HF",
                                               VehicleTypes.AA,
                                               0,
                                               getCareerType(vehicle, false),
                                               CommadityClasses.A,
                                               0,
                                               vehicle.getFeeComputationDate(),
                                               maxGrossWeight,
                                               vehicle.getMonths(),
                                               true);
                    }
                    // && is evaluated before ||, giving the same grouping as the new path's
                    // OTHER/BUTANE test.
                    if (vehicle.getFuelType() == FuelTypes.OTHER
                        || StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) 
                        && vehicle.getFuelType() == FuelTypes.BUTANE)
                    {
                        response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY,
                                     jurisdiction.getJurisdiction() +
                                     FeeTypes.OF +
                                     VehicleTypes.AA +
                                     0 +
                                     getCareerType(vehicle, false) +
                                     CommadityClasses.A +
                                     0 +
                                     vehicle.getFeeComputationDate() +
                                     maxGrossWeight +
                                     vehicle.getMonths() +
                                     true);
                        // OF lookup with vehicle type AA and uncapped months.
                        hybridFee = getFeeRate(jurisdiction.getJurisdiction(),
                                               FeeTypes.OF,
                                               VehicleTypes.AA,
                                               0,
                                               getCareerType(vehicle, false),
                                               CommadityClasses.A,
                                               0,
                                               vehicle.getFeeComputationDate(),
                                               maxGrossWeight,
                                               vehicle.getMonths(),
                                               true);                       
                    }
                }
                // Written unconditionally after the branches, so the credit record shows 0 when no
                // fuel-type fee applied.
                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + hybridFee);

                // Calculate the tax fee
                double taxFee = 0;
                // Set only by the amendment weight check; while it is true, the tax credit stays
                // 0.
                bool doNotCalcTaxfee = false;

                // if the weight is different then don't give credit for the Tax Fee.
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) ||
                    (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                        StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    // Both weights come from the new and old vehicles and weight groups stored in
                    // the response, not from this method's parameters, so all four must be set for
                    // an amendment.
                    int newMaxWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldMaxWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldMaxWeight != newMaxWeight)
                    {
                        // Differing weights withhold only the tax credit. For example, an old
                        // 10000 against a new 12000 gives taxFee 0, while the weight-fee and
                        // fuel-type credits are still computed.
                        doNotCalcTaxfee = true;
                    }
                }

                // If it is combined with plate transfer then don't calcualte tax fee
                bool serviceTypeIsCombinedAndFeeCalcBusinessServiceIsPlateTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

                // Calculate Tax Fee
                if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
                {
                    // Beyond the new path's conditions, an add-with-transfer supplement gets no
                    // tax credit, and neither does a combined supplement whose business service is
                    // plate transfer. Equals again needs a non-null supplement type and compares
                    // case-sensitively.
                    if (!query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE) && !doNotCalcTaxfee && !query.getSupplementType().Equals(SupplementServiceTypes.ADD_WITH_TRANSFER) && !serviceTypeIsCombinedAndFeeCalcBusinessServiceIsPlateTransfer)
                    {
                        // The same 12000 split as in the new path: 12000 uses years in service,
                        // 12001 uses weight.
                        if (!(maxGrossWeight > 12000))
                        {
                            // Years in service are recorded under the OLD_ key, and only on this
                            // path.
                            int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                            logger.Debug("yrsInService = " + yrsInService);
                            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);
                            // The key has the same shape as the new tax key, with years in service
                            // in the weight slot and 12 months.
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                                jurisdiction.getJurisdiction() +
                                getFeeType(true) +
                                getVehicleType(maxGrossWeight, true, null) +
                                0 +
                                getCareerType(vehicle, true)+
                                CommadityClasses.A + 
                                0 + 
                                vehicle.getFeeComputationDate() + 
                                yrsInService + 
                                12 + 
                                true);
                            taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxGrossWeight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsInService, 12, true);
                        }
                        else{
                            // Heavier vehicles use their weight and uncapped months, following the
                            // lookup below argument for argument.
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                                jurisdiction.getJurisdiction() +
                                getFeeType(true) +
                                getVehicleType(maxGrossWeight, true, null) +
                                0 +
                                getCareerType(vehicle, true)+
                                CommadityClasses.A + 
                                0 + 
                                vehicle.getFeeComputationDate() + 
                                (maxGrossWeight) + 
                                (vehicle.getMonths()) + 
                                true);
                            taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxGrossWeight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                        }
                    }
                }
                // Always written, and 0 whenever any condition above skipped the tax lookup; the
                // new path writes its tax rate only when it is looked up.
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxFee);

                // The same formula text as in the new path, using the rounded old percentage.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + taxFee + "+" + hybridFee + ")*(" + percentTravel + "/" + 100 + ")");
                // Computed the same way as newFees and left unrounded.
                oldFees = (taxFee + weightFee + hybridFee) * percentTravel / 100;
            }
            // Written on every call, including when months is 0 or less; the value is stored as
            // text before any rounding.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + debugKey);
        }
    }
}
