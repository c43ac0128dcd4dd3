/*
 * Computes the new-vehicle fees and the old-vehicle credit for one vehicle in one jurisdiction,
 * extending SynevelFeeCalculator12012015 and overriding getNewFees, getCreditFees and getyrs. Both
 * fee methods read the registered weight, the travel percentage and the vehicle age. They look up
 * registration, age and weight rates through getFeeRate, using a year bracket from getyrs, then
 * scale each rate by the rounded travel percentage, round it and add the parts. Every intermediate
 * value, lookup key and formula text is written into the VehicleFeeResponse, which is the only
 * output. The credit path also reads new electric and hybrid rates that must already be stored in
 * that response.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.mt
{
    /// <summary>
    /// Inherits the helpers used here (debugKey, getFeeRate, getFeeType, getVehicleType,
    /// getCareerType, roundFee, roundPercentageTravel, getYearsInService) from its base class and
    /// replaces only the fee paths and the year bracketing.
    /// </summary>
    public class SynevelFeeCalculator01012018 : SynevelFeeCalculator12012015
    {

        /// <summary>
        /// Shared by all instances; every message carries the debug key so lines from different
        /// vehicles can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(SynevelFeeCalculator01012018));

        /// <summary>
        /// Method to get New fees for MT
        /// </summary>
        /// <param name="query">Gets query object</param>
        /// <param name="fleet">Gets Fleet Object</param>
        /// <param name="jurisdiction">Gets Jurisdiction Object</param>
        /// <param name="weightGroup">Gets weightgroup Object</param>
        /// <param name="vehicle">Gets vehiclebase Object</param>
        /// <param name="response">Gets respose Object</param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Appended to every log line in this call, so one vehicle's trace can be followed in
            // interleaved logs.
            string DEBUG_KEY = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + DEBUG_KEY);
            logger.Debug("Query = " + query + DEBUG_KEY);
            logger.Debug("FleetBase = " + fleet + DEBUG_KEY);
            logger.Debug("Jurisdiction = " + jurisdiction + DEBUG_KEY);
            logger.Debug("WeightGroup = " + weightGroup + DEBUG_KEY);
            logger.Debug("VehicleBase = " + vehicle + DEBUG_KEY);
            int maximumRegisteredWeight = 0;
            // The registered weight drives every later branch: the surcharge test, the light-fee
            // range, the registration bracket in getyrs and the weight and age rate lookups.
            maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + DEBUG_KEY);
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            // The raw percentage is stored before rounding, so the response shows both it and the
            // rounded value used in all later arithmetic and formula strings.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            // Years in service for the new vehicle are measured to the fleet effective date, the
            // same date getyrs uses when type is "new".
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()));
            logger.Debug("yrs in service - " + getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()));

            double weightFee = 0.0;
            double ageFee = 0.0;
            double registrationFee = 0.0;
            double yearsInService = 0.0;
            double factoryPrice = 0.0;
            factoryPrice = vehicle.getFactoryPrice();
           
            // The key string concatenates the same arguments passed to the getFeeRate call below,
            // so a maintainer can see which rate row was requested; if one changes, the other must
            // change with it.
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(true, false) + getVehicleType(vehicle) + 0 + getCareerType(fleet)
                    + CommadityClasses.A + getyrs(vehicle, fleet, "reg", maximumRegisteredWeight,"new") + vehicle.getFeeComputationDate() + 0
                    + vehicle.getMonths() + true);
            // The weight argument is 0 here, so the registration rate is selected by the year
            // bracket from getyrs and the month count, not by weight.
            registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true, false), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "new"), vehicle.getFeeComputationDate(), 0,
                    vehicle.getMonths(), true);

            yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            // An extra 825 is added to the looked-up rate only when all three tests pass: weight
            // at most 2000, at most 10 years in service and factory price above 150000. It is
            // added before proration, so it is scaled by the travel percentage like the base rate.
            if (maximumRegisteredWeight <= 2000)
            {
                if (yearsInService <= 10)
                {
                    if (factoryPrice > 150000)
                    {
                        registrationFee += 825;
                    }
                }
            }
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + registrationFee);
                logger.Debug("registrationFee feeRate = " + registrationFee + DEBUG_KEY);
            // The formula text records the unscaled rate and the rounded percentage, matching the
            // arithmetic on the next line.
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, (""+registrationFee)+"*(" + mileagePercentage + "/" + 100 + ")");
            //Registration fee
            registrationFee = registrationFee * mileagePercentage / 100;
            registrationFee = roundFee(registrationFee);
            bool isLightFee = false;
            // Only weights from 1000 to 2000 inclusive count as light; below 1000 the flag is
            // false.
            isLightFee = (maximumRegisteredWeight >= 1000) && (maximumRegisteredWeight <= 2000);
            // The storage key depends only on weight at most 2000, so a weight of 800 stores its
            // registration under the light key yet still gets an age fee, because isLightFee is
            // false for it.
            if (maximumRegisteredWeight <= 2000)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_LIGHT_FEE_M, "" + registrationFee);
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + registrationFee);
            }

            // Light vehicles carry no age fee; ageFee stays 0.0 and adds nothing to the total.
            if (!isLightFee)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, true) + getVehicleType(vehicle) + 0
                        + getCareerType(fleet) + CommadityClasses.A + getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new") + vehicle.getFeeComputationDate()
                        + maximumRegisteredWeight + vehicle.getMonths() + true);
                // The age rate is keyed on the age bracket from getyrs and on the registered
                // weight.
                ageFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, true), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new"), vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, "" + ageFee);
                logger.Debug("ageFee feeRate = " + ageFee + DEBUG_KEY);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_COMPUTE, ""+ageFee+"*(" + mileagePercentage + "/" + 100 + ")");
                ageFee = ageFee * mileagePercentage / 100;
                ageFee = roundFee(ageFee);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, "" + ageFee);
            }

            // The weight fee always applies; its year argument is fixed at 0, so only weight,
            // months and the other keys select the rate.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, false) + getVehicleType(vehicle) + 0
                    + getCareerType(fleet) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + maximumRegisteredWeight + vehicle.getMonths() + true);
            weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, false), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    maximumRegisteredWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
            logger.Debug("weightFee fee rate = " + weightFee + DEBUG_KEY);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, ""+weightFee+"*(" + mileagePercentage + "/" + 100 + ")");
            weightFee = weightFee * mileagePercentage / 100;
            weightFee = roundFee(weightFee);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFee);
            // The sum of the already rounded parts is stored as the before-round total; this
            // method does not round it again.
            double newFees = (weightFee + ageFee + registrationFee);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + DEBUG_KEY);
            logger.Debug("VehicleFeeResponse = " + response + DEBUG_KEY);
            logger.Debug("EXIT" + DEBUG_KEY);
        }

        /// <summary>
        /// Method to get Credit Fees
        /// </summary>
        /// <param name="query">Gets query object</param>
        /// <param name="fleet">Gets Fleet Object</param>
        /// <param name="jurisdiction">Gets Jurisdiction Object</param>
        /// <param name="weightGroup">Gets weightgroup Object</param>
        /// <param name="vehicle">Gets vehiclebase Object</param>
        /// <param name="response">Gets respose Object</param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response)
        {
            string DEBUG_KEY = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + DEBUG_KEY);
            logger.Debug("Query = " + query + DEBUG_KEY);
            logger.Debug("FleetBase = " + fleet + DEBUG_KEY);
            logger.Debug("Jurisdiction = " + jurisdiction + DEBUG_KEY);
            logger.Debug("WeightGroup = " + weightGroup + DEBUG_KEY);
            logger.Debug("VehicleBase = " + vehicle + DEBUG_KEY);
            double oldFees = 0;
            int months = 0;
            // For a vehicle deletion, the credited months run from the fee computation date to
            // fleet expiry; otherwise the vehicle's own month count is used.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {
                // Both dates are turned into absolute month numbers, year*12+month. For example,
                // expiry in month 6 of year Y+1 and computation in month 12 of year Y give
                // (Y+1)*12+6 − (Y*12+12) = 6.
                months = (fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth()) - (vehicle.getFeeComputationDateAsDate().Year * 12 + vehicle.getFeeComputationDateAsDate().Month);
            }
            else
            {
                months = vehicle.getMonths();
            }
            // With zero or negative months, no rate is looked up and the credit stays 0, which is
            // still written below.
            if (months > 0)
            {
                int maximumRegisteredWeight = 0;
                // Drives which fee parts are credited: transfer-style supplements credit only the
                // weight fee.
                string supplementType = query.getSupplementType();
                maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + DEBUG_KEY);

                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                // Years in service for the credit are measured to the fee computation date, as in
                // getyrs when type is not "new"; the surcharge test below uses the fleet effective
                // date instead.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()));
                logger.Debug("yrs in service - " + getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()));

                double weightFee = 0.0;
                double ageFee = 0.0;
                double registrationFee = 0.0;
                double electricFee = 0.0;
                double hybridFee = 0.0;

                double yearsInService = 0.0;
                double factoryPrice = 0.0;
                factoryPrice = vehicle.getFactoryPrice();

                // True only when the supplement is combined and the business service is a plate
                // transfer; both comparisons ignore case.
                bool isCombinedWithTransfer = (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER));

                // Registration, age and electric or hybrid credits are skipped for
                // add-with-transfer, vehicle deletion and combined plate transfer; in those cases
                // only the weight fee is credited. These two checks compare case-sensitively,
                // unlike isCombinedWithTransfer.
                if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType)
                            && !SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType)
                            && !isCombinedWithTransfer)
                {
                    // Same key layout as the new-vehicle registration key, but with the "credit"
                    // bracket and the computed months in place of the vehicle's month count.
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(true, false) + getVehicleType(vehicle) + 0
                            + getCareerType(fleet) + CommadityClasses.A + getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "credit") + vehicle.getFeeComputationDate() + 0
                            + months + true);
                    registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true, false), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "credit"), vehicle.getFeeComputationDate(), 0,
                            months, true);

                    yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                    if (maximumRegisteredWeight <= 2000)
                    {
                        if (yearsInService <= 10)
                        {
                            if (factoryPrice > 150000)
                            {
                                // The same surcharge rule as for the new vehicle is applied to the
                                // credited registration rate.
                                registrationFee += 825;
                            }
                        }
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + registrationFee);
                    logger.Debug("registrationFee feeRate = " + registrationFee + DEBUG_KEY);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "*(" + mileagePercentage + "/" + 100 + ")");
                    //Registration fee
                    registrationFee = registrationFee * mileagePercentage / 100;
                    registrationFee = roundFee(registrationFee);
                    bool isLightFee = false;
                    // Uses the same 1000 to 2000 range as getNewFees, so weights below 1000 go
                    // under the light-credit key but still receive an age credit.
                    isLightFee = (maximumRegisteredWeight >= 1000) && (maximumRegisteredWeight <= 2000);
                    if (maximumRegisteredWeight <= 2000)
                    {
                        response.set(HandCalcKeys.VEHICLE_LIGHT_CREDIT_M, "" + registrationFee);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + registrationFee);
                    }

                    if (!isLightFee)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, true) + getVehicleType(vehicle) + 0
                                + getCareerType(fleet) + CommadityClasses.A + getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit") + vehicle.getFeeComputationDate()
                                + maximumRegisteredWeight + months + true);
                        ageFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, true), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit"), vehicle.getFeeComputationDate(),
                                maximumRegisteredWeight, months, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "" + ageFee);
                        logger.Debug("ageFee feerate = " + ageFee + DEBUG_KEY);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee + "*(" + mileagePercentage + "/" + 100 + ")");
                        ageFee = ageFee * mileagePercentage / 100;
                        ageFee = roundFee(ageFee);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, "" + ageFee);
                    }
                    // Fleet transfers get no electric or hybrid credit, while registration and age
                    // credits still apply to them.
                    if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(supplementType))
                    {
                        double electricFee1 = 0.0;
                        double electricFee2 = 0.0;
                        double minElectricElectricHybridFee = 0.0;
                        string strElectricFee = response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE);
                        string strHybridFee = response.get(HandCalcKeys.NEW_HYBRID_FEE_RATE);

                        if (StringUtils.isNotEmpty(strElectricFee))
                        {
                            electricFee1 = Convert.ToDouble(strElectricFee);
                            minElectricElectricHybridFee = electricFee1;
                        }
                        // When both rates are present, the hybrid rate is assigned last and
                        // becomes the cap.
                        if (StringUtils.isNotEmpty(strHybridFee))
                        {
                            electricFee2 = Convert.ToDouble(strHybridFee);
                            minElectricElectricHybridFee = electricFee2;
                        }

                        // When neither rate is stored, or the cap is zero or negative, no electric
                        // or hybrid credit is computed and neither old rate key is written.
                        if (minElectricElectricHybridFee > 0)
                        {
                            if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                            {
                                // The key uses the unladen weight and months capped at 12,
                                // matching the arguments of the lookup that follows.
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + getVehicleType(vehicle) + +0 + getCareerType(fleet)
                                        + CommadityClasses.A + 0+ vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                                        + (months > 12 ? 12 : months) + true);
                                // The electric rate is looked up by unladen weight, not registered
                                // weight, and at most 12 months are used.
                                electricFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0,
                                        vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                                        (months > 12 ? 12 : months), true);
                                // The credit can never exceed the stored new rate; e.g. a
                                // looked-up 150 with a cap of 100 becomes 100.
                                if (electricFee > minElectricElectricHybridFee)
                                {
                                    electricFee = minElectricElectricHybridFee;
                                }
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + electricFee);
                                // Clears the other rate so only the one matching the fuel type
                                // appears in the response.
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + 0);
                                logger.Debug("electricFee = " + electricFee + DEBUG_KEY);
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_COMPUTE, electricFee + "*(" + mileagePercentage + "/" + 100 + ")");
                                electricFee = electricFee * mileagePercentage / 100;
                                electricFee = roundFee(electricFee);
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, "" + electricFee);
                            }
                            // Both hybrid fuel types share one rate lookup; case is ignored.
                            if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                            {
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.HF + getVehicleType(vehicle) + +0 + getCareerType(fleet)
                                        + CommadityClasses.A + 0+ vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                                        + (months > 12 ? 12 : months) + true);
                                hybridFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0,
                                        vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                                        (months > 12 ? 12 : months), true);
                                if (hybridFee > minElectricElectricHybridFee)
                                {
                                    hybridFee = minElectricElectricHybridFee;
                                }
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + hybridFee);
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + 0);
                                logger.Debug("electricHybridFee = " + hybridFee + DEBUG_KEY);
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_COMPUTE, hybridFee + "*(" + mileagePercentage + "/" + 100 + ")");
                                hybridFee = hybridFee * mileagePercentage / 100;
                                hybridFee = roundFee(hybridFee);
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_AFTER_ROUND, "" + hybridFee);
                            }
                            // For any other fuel type, both rates are stored as 0 and both credits
                            // stay 0.0.
                            if (!StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC))
                            {
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + 0);
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + 0);
                            }
                        }
                    }
                }
                // The weight credit is computed whenever months is positive, including the
                // transfer and delete cases skipped above.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, false) + getVehicleType(vehicle) + 0
                        + getCareerType(fleet) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + maximumRegisteredWeight + months + true);
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, false), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, months, true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
                logger.Debug("weightFee = " + weightFee + DEBUG_KEY);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFee + "*(" + mileagePercentage + "/" + 100 + ")");
                weightFee = weightFee * mileagePercentage / 100;
                weightFee = roundFee(weightFee);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFee);
                // Records the five parts summed next; parts that were skipped show as 0.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + "+" + registrationFee + "+" + electricFee + "+" + hybridFee + ")");
                oldFees = (weightFee + ageFee + registrationFee + electricFee + hybridFee);
            }
            // Written even when months is not positive, so the key always exists after this call,
            // with 0 in that case.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + DEBUG_KEY);
            logger.Debug("VehicleFeeResponse = " + response + DEBUG_KEY);
            logger.Debug("EXIT" + DEBUG_KEY);
        }

        /// <summary>
        /// Method to get years of vehicle
        /// </summary>
        /// <param name="vehicle">Gets vehiclebase Object</param>
        /// <param name="fleet">Gets Fleet Object</param>
        /// <param name="feeType">Gets Fee type as string</param>
        /// <param name="grossWeight">Gets Gross weight as interger</param>
        /// <param name="type">Gets transactional type as string</param>
        public override int getyrs(VehicleBase vehicle, FleetBase fleet, string feeType, int grossWeight, string type)
        {
            // Returns a bracket number for the rate lookups. type "new" measures age to the fleet
            // effective date, and any other value to the fee computation date. Both strings must
            // be non-null, since Equals is called on them.
            int vehicleYears = 0;
            if (type.Equals("new"))
            {
                vehicleYears = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            }
            else
            {
                vehicleYears = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
            }
            // Only feeType "reg" uses the registration brackets; any other string, such as "age",
            // falls to the age brackets.
            if (feeType.Equals("reg"))
            {
                // Weights above 2000 always return 99, whatever the age; below that, fewer than 5
                // years gives 4, 5 to 10 years gives 10 and 11 or more gives 11. For example, 7
                // years at 1800 gives 10.
                if (grossWeight <= 2000)
                {
                    if (vehicleYears < 5)
                    {
                        return 4;
                    }
                    else if (vehicleYears < 11)
                    {
                        return 10;
                    }
                    else
                    {
                        return 11;
                    }
                }
                else
                {
                    return 99;
                }
            }
            else
            {
                // Ages of 1 or less, including negative values, return 1. Ages 2 to 10 return
                // themselves, and older ages round up to the next even bracket up to 20, e.g. 13
                // gives 14 and 17 gives 18. Anything above 20 returns 99.
                if (vehicleYears <= 1)
                {
                    return 1;
                }
                else if (vehicleYears <= 10)
                {
                    return vehicleYears;
                }
                else if (vehicleYears <= 12)
                {
                    return 12;
                }
                else if (vehicleYears <= 14)
                {
                    return 14;
                }
                else if (vehicleYears <= 16)
                {
                    return 16;
                }
                else if (vehicleYears <= 18)
                {
                    return 18;
                }
                else if (vehicleYears <= 20)
                {
                    return 20;
                }
                else
                {
                    return 99;
                }
            }
        }
    }
}
