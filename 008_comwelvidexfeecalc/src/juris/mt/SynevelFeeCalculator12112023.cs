/*
 * Computes, for one vehicle in one jurisdiction, the prorated new fees and the credit for fees
 * already paid, writing each lookup key, raw rate, formula and rounded amount into the shared
 * VehicleFeeResponse. Both methods work out a maximum registered weight the same way. Each fetches
 * its rates through the inherited getFeeRate, scales every rate by the rounded travel percentage
 * over 100 and rounds each part with roundFee before summing. The electric and hybrid credit in
 * getCreditFees only appears if getNewFees has already stored its new electric or hybrid rate in
 * the same response, because the credit path reads those values back and caps its own rate at
 * them.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using Microsoft.Extensions.Configuration;
using System;

namespace com.welvidex.feecalc.juris.mt
{
    /// <summary>
    /// Calculates one vehicle's Synevel fees and credits and records every rate, key and formula in
    /// the response for hand checking. It reuses the base class helpers for fee type, vehicle type,
    /// carrier type, years, rate lookup and rounding.
    /// </summary>
    public class SynevelFeeCalculator12112023 : SynevelFeeCalculator04182023
    {
        /// <summary>
        /// One logger for the class; every message is suffixed with debugInfo so lines from
        /// different vehicles and jurisdictions can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(SynevelFeeCalculator12112023));

        /// <summary>
        /// Builds the new-fee side: registration, then age (heavy vehicles only), weight, and
        /// electric or hybrid fees by fuel type, each prorated by the jurisdiction's new travel
        /// percentage. The unrounded sum goes to NEW_FEE_BEFORE_ROUND; the method returns nothing
        /// and reports only through response.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // debugKey builds the vehicle and jurisdiction suffix that is appended to every log
            // line below.
            string debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + query + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = " + vehicle + debugInfo);

            // The weight bracket drives most choices below: at or under 2000 a vehicle gets no age
            // fee, and its registration result is stored under the light-vehicle key.
            int maximumRegisteredWeight = 0;
            // A ton rating only replaces the weight group when the jurisdiction being priced is
            // the base jurisdiction and the rating is present, non-empty and not "TNRO".
            // Comparisons ignore case.
            if (StringUtils.equalsIgnoreCase(jurisdiction.getJurisdiction(), query.getBaseJurisdiction()) && vehicle.TonRating != null && !StringUtils.isEmpty(vehicle.TonRating) && !StringUtils.equalsIgnoreCase(vehicle.TonRating, "TNRO"))
            {
                if (StringUtils.equalsIgnoreCase(vehicle.TonRating, "TNR12"))
                {
                    maximumRegisteredWeight = 1000;
                }
                else if (StringUtils.equalsIgnoreCase(vehicle.TonRating, "TNR34"))
                {
                    maximumRegisteredWeight = 1500;
                }
                else
                {
                    // Any other non-empty ton rating, besides TNR12 and TNR34, falls into the 2000
                    // bracket, so it is still treated as light.
                    maximumRegisteredWeight = 2000;
                }
            }
            else
            {
                // Otherwise the weight comes from the weight group table for this vehicle's group
                // number in this jurisdiction.
                maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            }

            // Recorded before any fee is computed so the hand-check sheet shows the weight every
            // later lookup used.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugInfo);

            // The raw percentage is stored before rounding, so the response shows the unrounded
            // input while every formula string below shows the rounded value.
            double percentTravelNew = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravelNew.ToString());

            //Round the Percent
            percentTravelNew = roundPercentageTravel(percentTravelNew);

            logger.Debug("After rounding Mileage Percentage = " + percentTravelNew);

            // Years in service for new fees are measured against the fleet's effective date;
            // getCreditFees displays them against the vehicle's fee computation date instead.
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()).ToString());
            logger.Debug("yrs in service - " + getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()).ToString());
            // Every fee starts at zero so that parts skipped by fuel type or weight bracket add
            // nothing to the final sum.
            double electricFee = 0.0;
            double electricHybridFee = 0.0;
            double registrationFee = 0.0;
            double ageFee = 0.0;
            double weightFee = 0.0;
            double factoryPrice = vehicle.getFactoryPrice();

            double paySum = 0;


            // The key string is concatenated in the same order as the getFeeRate arguments below,
            // so a reader can match the stored key to the rate row used. Months are capped at 12
            // here, so 15 months is keyed and looked up as 12.
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,
              jurisdiction.getJurisdiction() +
              getFeeType(true, false) +
              getVehicleType(vehicle) +
              "0" +
              getCareerType(fleet) +
              CommadityClasses.A +
              getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "new").ToString() +
              vehicle.getFeeComputationDate() +
              "0" +
              (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()).ToString() +
              true.ToString());
            // Registration is looked up with weight 0, and the "reg"/"new" years value from getyrs
            // is passed instead. The argument list must stay in step with the key above or the
            // hand-check key will not describe the rate used.
            registrationFee = getFeeRate(jurisdiction.getJurisdiction(),
                                getFeeType(true, false),
                                getVehicleType(vehicle), 0,
                                getCareerType(fleet),
                                CommadityClasses.A,
                                getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "new"),
                                vehicle.getFeeComputationDate(), 0,
                                vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);


            // paySum is reused here as a years-in-service count, not as a running total.
            paySum = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            // The 825 surcharge applies only when all three hold: weight at most 2000, at most 10
            // years in service and factory price strictly above 150000. It is added to the rate
            // before proration, so it is scaled by the travel percentage too.
            if (maximumRegisteredWeight <= 2000 && paySum <= 10)
            {
                if (factoryPrice > 150000)
                {
                    registrationFee = registrationFee + 825;
                }
            }
            // Stored after the surcharge, so this value can differ from the raw table rate.
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());
            logger.Debug("registrationFee feeRate = " + registrationFee.ToString() + debugInfo);
            // The formula string is written from the pre-proration value and must be set before
            // the next line overwrites registrationFee.
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, registrationFee.ToString() + "*(" + percentTravelNew.ToString() + "/" + 100.ToString() + ")");
            // Example: a rate of 120 with a rounded travel percentage of 50 gives 120 * 50 / 100 =
            // 60, which roundFee then rounds.
            registrationFee = registrationFee * percentTravelNew / 100d;
            registrationFee = roundFee(registrationFee);

            // The rounded registration amount is written to exactly one of two keys depending on
            // the weight bracket; the two conditions are complementary.
            if (maximumRegisteredWeight <= 2000)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_LIGHT_FEE_M, registrationFee.ToString());
            }
            else if (maximumRegisteredWeight > 2000)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, registrationFee.ToString());
            }
            // Age fees exist only above 2000; lighter vehicles keep ageFee at 0 in the final sum.
            if (maximumRegisteredWeight > 2000)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY,
                        jurisdiction.getJurisdiction() +
                        getFeeType(false, true) +
                        getVehicleType(vehicle) +
                        "0" +
                        getCareerType(fleet) +
                        CommadityClasses.A +
                        getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new").ToString() +
                        vehicle.getFeeComputationDate() +
                        maximumRegisteredWeight.ToString() +
                        vehicle.getMonths().ToString() +
                        true.ToString());

                // Unlike registration, the age lookup passes the real weight and the uncapped
                // month count, matching the key above.
                ageFee = getFeeRate(jurisdiction.getJurisdiction(),
                                    getFeeType(false, true), getVehicleType(vehicle),
                                    0, getCareerType(fleet), CommadityClasses.A,
                                    getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new"),
                                    vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString());

                logger.Debug("ageFee feeRate = " + ageFee.ToString() + debugInfo);


                // Written before proration so it records the table rate that the formula
                // multiplies.
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_COMPUTE, ageFee.ToString() + "*(" + percentTravelNew.ToString() + "/" + 100.ToString() + ")");

                ageFee = ageFee * percentTravelNew / 100d;
                ageFee = roundFee(ageFee);

                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee.ToString());
            }


            // The weight key puts a literal "0" where the years value goes, mirroring the 0 passed
            // for years in the lookup below.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction() +
                    getFeeType(false, false) +
                    getVehicleType(vehicle) +
                    "0" +
                    getCareerType(fleet) +
                    CommadityClasses.A +
                    "0" +
                    vehicle.getFeeComputationDate() +
                    maximumRegisteredWeight.ToString() +
                    vehicle.getMonths().ToString() +
                    true.ToString());
            // Weight fees apply to every vehicle regardless of bracket or fuel, using the uncapped
            // month count.
            weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                                    getFeeType(false, false), getVehicleType(vehicle),
                                    0, getCareerType(fleet), CommadityClasses.A,
                                    0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
            logger.Debug("weightFee fee rate = " + weightFee.ToString() + debugInfo);

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, weightFee.ToString() + "*(" + percentTravelNew.ToString() + "/" + 100.ToString() + ")");
            // Same proration and rounding as the other parts, so each part is rounded on its own
            // before summing.
            weightFee = weightFee * percentTravelNew / 100d;
            weightFee = roundFee(weightFee);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString());


            // Electric fees are keyed and looked up by unladen weight rather than the registered
            // weight, with months capped at 12.
            if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
            {
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY,
                        jurisdiction.getJurisdiction() +
                        FeeTypes.EF +
                        getVehicleType(vehicle) +
                        "0" +
                        getCareerType(fleet) +
                        CommadityClasses.A +
                        "0" +
                        vehicle.getFeeComputationDate() +
                        vehicle.getUnladenWeight().ToString() +
                        (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()).ToString() +
                        true.ToString());
                // The raw rate stored as NEW_ELECTRIC_FEE_RATE on the next line is what
                // getCreditFees later reads as its cap.
                electricFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF,
                                            getVehicleType(vehicle), 0, getCareerType(fleet),
                                            CommadityClasses.A, 0,
                                            vehicle.getFeeComputationDate(),
                                            vehicle.getUnladenWeight(),
                                            vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(),
                                            true);
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricFee.ToString());

                logger.Debug("elcHybFee fee rate = " + electricFee.ToString() + debugInfo);

                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_COMPUTE, electricFee.ToString() + "*(" + percentTravelNew.ToString() + "/" + 100.ToString() + ")");
                electricFee = electricFee * percentTravelNew / 100d;
                electricFee = roundFee(electricFee);
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND, electricFee.ToString());
            }

            // Both hybrid fuel codes share the hybrid fee type; a vehicle matching neither hybrid
            // code nor electric pays no fuel-based fee.
            if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.HYBRID_ELECTRIC_GASOLINE))
            {
                response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY,
                        jurisdiction.getJurisdiction() +
                        FeeTypes.HF +
                        getVehicleType(vehicle) +
                        "0" +
                        getCareerType(fleet) +
                        CommadityClasses.A +
                        "0" +
                        vehicle.getFeeComputationDate() +
                        vehicle.getUnladenWeight().ToString() +
                        (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()).ToString() +
                        true.ToString());
                // Stored raw as NEW_HYBRID_FEE_RATE for the same later use by getCreditFees.
                electricHybridFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF,
                                                getVehicleType(vehicle), 0, getCareerType(fleet),
                                                CommadityClasses.A, 0,
                                                vehicle.getFeeComputationDate(),
                                                vehicle.getUnladenWeight(),
                                                vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(),
                                                true);
                response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, electricHybridFee.ToString());
                logger.Debug("elcHybFee fee rate = " + electricHybridFee.ToString() + debugInfo);
                response.set(HandCalcKeys.NEW_HYBRID_FEE_COMPUTE, electricHybridFee.ToString() + "*(" + percentTravelNew.ToString() + "/" + 100.ToString() + ")");
                electricHybridFee = electricHybridFee * percentTravelNew / 100d;
                electricHybridFee = roundFee(electricHybridFee);
                response.set(HandCalcKeys.NEW_HYBRID_FEE_AFTER_ROUND, electricHybridFee.ToString());
            }

            // Adds the five separately rounded parts and stores the sum as is, without a further
            // roundFee call.
            double newFees = weightFee + ageFee + registrationFee + electricFee + electricHybridFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = " + newFees.ToString() + debugInfo);
            logger.Debug("VehicleFeeResponse = " + response + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }

        /// <summary>
        /// Builds the credit side for fees already paid over the remaining months. For delete
        /// requests the month count is derived from the fleet expiry; otherwise it is the vehicle's
        /// months. When that count is not positive, only a zero CREDIT_FEE_BEFORE_ROUND is written.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + query + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = " + vehicle + debugInfo);

            double oldFees = 0.0;
            // paseMonth is the month count used for the age, weight and fuel-based credit lookups.
            int paseMonth = 0;
            // The service type comes from the response here, while the skip test further down
            // reads the supplement type from the query.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {
                // Months are counted as year * 12 + month on both sides. Example: expiry in month
                // 3 of year Y and fee computation in month 11 of year Y - 1 gives (12Y + 3) - (12Y
                // - 12 + 11) = 4.
                paseMonth = (fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth()) - ((vehicle.getFeeComputationDateAsDate().Year * 12 + vehicle.getFeeComputationDateAsDate().Month));
            }
            else
            {
                paseMonth = vehicle.getMonths();
            }

            // A zero or negative month count skips the entire calculation, leaving oldFees at 0.
            if (paseMonth > 0)
            {
                int maximumRegisteredWeight = 0;
                string supType = query.getSupplementType();

                // The same weight derivation as in getNewFees; both copies must change together or
                // the new and credit sides would price different weights.
                if (StringUtils.equalsIgnoreCase(jurisdiction.getJurisdiction(), query.getBaseJurisdiction()) && vehicle.TonRating != null && !StringUtils.isEmpty(vehicle.TonRating) && !StringUtils.equalsIgnoreCase(vehicle.TonRating, "TNRO"))
                {
                    if (StringUtils.equalsIgnoreCase(vehicle.TonRating, "TNR12"))
                    {
                        maximumRegisteredWeight = 1000;
                    }
                    else if (StringUtils.equalsIgnoreCase(vehicle.TonRating, "TNR34"))
                    {
                        maximumRegisteredWeight = 1500;
                    }
                    else
                    {
                        maximumRegisteredWeight = 2000;
                    }
                }
                else
                {
                    maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                }

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugInfo);

                // The credit side uses the jurisdiction's old travel percentage, rounded the same
                // way as the new one.
                double percentTravelOld = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravelOld.ToString());
                //Round the Percent
                percentTravelOld = roundPercentageTravel(percentTravelOld);

                logger.Debug("After rounding Mileage Percentage = " + percentTravelOld);

                // Years in service shown for the credit are measured to the vehicle's fee
                // computation date, while the surcharge test below uses the fleet's effective
                // date.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()).ToString());

                logger.Debug("yrs in service - " + getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()).ToString());

                double electricFee = 0.0;
                double electricHybridFee = 0.0;
                double registrationFee = 0.0;
                double ageFee = 0.0;
                double weightFee = 0.0;
                double paySum = 0;
                double factoryPrice = vehicle.getFactoryPrice();

                // True only for a combined supplement whose business service is a plate transfer;
                // this case is treated like an add with transfer.
                bool isAddWithTransferOrCombine = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

                // For add with transfer, delete vehicle or combined plate transfer, the
                // registration, age and fuel-based credits are skipped and stay 0, so only the
                // weight credit is summed.
                if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supType) && !SupplementServiceTypes.DELETE_VEHICLE.Equals(supType) && !isAddWithTransferOrCombine)
                {

                    // Registration credit keeps months capped at 12 from the vehicle's own month
                    // count, not paseMonth, and uses the "credit" variant of getyrs.
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY,
                            jurisdiction.getJurisdiction() +
                            getFeeType(true, false) +
                            getVehicleType(vehicle) +
                            "0" +
                            getCareerType(fleet) +
                            CommadityClasses.A +
                            getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "credit").ToString() +
                            vehicle.getFeeComputationDate() +
                            "0" +
                            (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()).ToString() +
                            true.ToString());

                    // This lookup must match the key above argument for argument so the hand-check
                    // sheet stays accurate.
                    registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true, false),
                                            getVehicleType(vehicle), 0, getCareerType(fleet),
                                            CommadityClasses.A,
                                            getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "credit"),
                                            vehicle.getFeeComputationDate(), 0, vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);

                    // The same three-part surcharge test as for new fees, again with years counted
                    // to the fleet's effective date.
                    paySum = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());

                    if (maximumRegisteredWeight <= 2000 && paySum <= 10)
                    {
                        if (factoryPrice > 150000)
                        {
                            registrationFee = registrationFee + 825;
                        }
                    }

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());
                    logger.Debug("registrationFee feeRate = " + registrationFee.ToString() + debugInfo);

                    // Recorded before proration; the next line replaces registrationFee with the
                    // prorated amount.
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee.ToString() + "*(" + percentTravelOld.ToString() + "/" + 100.ToString() + ")");
                    registrationFee = registrationFee * percentTravelOld / 100d;

                    registrationFee = roundFee(registrationFee);

                    // As on the new side, the rounded registration credit lands under the
                    // light-vehicle key or the after-round key, never both.
                    if (maximumRegisteredWeight <= 2000)
                    {
                        response.set(HandCalcKeys.VEHICLE_LIGHT_CREDIT_M, registrationFee.ToString());
                    }
                    else if (maximumRegisteredWeight > 2000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, registrationFee.ToString());
                    }
                    // The age credit exists only above 2000 and uses paseMonth, uncapped, as its
                    // month count.
                    if (maximumRegisteredWeight > 2000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY,
                              jurisdiction.getJurisdiction() +
                              getFeeType(false, true) +
                              getVehicleType(vehicle) +
                              "0" +
                              getCareerType(fleet) +
                              CommadityClasses.A +
                              getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit").ToString() +
                              vehicle.getFeeComputationDate() +
                              maximumRegisteredWeight.ToString() +
                              paseMonth.ToString() +
                              true.ToString());

                        // paseMonth appears both here and in the key above, so for a deleted
                        // vehicle the age credit covers only the months left to fleet expiry.
                        ageFee = getFeeRate(jurisdiction.getJurisdiction(),
                                                getFeeType(false, true), getVehicleType(vehicle), 0,
                                                getCareerType(fleet), CommadityClasses.A,
                                                getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit"),
                                                vehicle.getFeeComputationDate(), maximumRegisteredWeight, paseMonth, true);

                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString());
                        logger.Debug("ageFee feerate = " + ageFee.ToString() + debugInfo);

                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee.ToString() + "*(" + percentTravelOld.ToString() + "/" + 100.ToString() + ")");
                        ageFee = ageFee * percentTravelOld / 100d;
                        ageFee = roundFee(ageFee);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee.ToString());
                    }

                    // Fleet transfers get no electric or hybrid credit, and none of the old fuel
                    // rate keys are written for them.
                    if (!(SupplementServiceTypes.FLEET_TRANSFER.Equals(supType)))
                    {
                        double electricFeeR = 0.0;
                        double electricHybridFeeR = 0.0;
                        double roundVal = 0.0;
                        // These are the raw new-side rates stored by getNewFees; get returns
                        // whatever that call left in the response.
                        string newElecFee = response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE);
                        string newHybFee = response.get(HandCalcKeys.NEW_HYBRID_FEE_RATE);
                        // Example: a stored new electric rate of "50" makes roundVal 50, which
                        // becomes the ceiling for the electric credit rate.
                        if (StringUtils.isNotEmpty(newElecFee))
                        {
                            electricFeeR = Convert.ToDouble(newElecFee);
                            roundVal = electricFeeR;
                        }

                        // If both new rates were present, the hybrid rate overwrites roundVal
                        // because it is checked second.
                        if (StringUtils.isNotEmpty(newHybFee))
                        {
                            electricHybridFeeR = Convert.ToDouble(newHybFee);
                            roundVal = electricHybridFeeR;
                        }

                        // Without a positive new electric or hybrid rate no fuel-based credit is
                        // computed, and the old rate keys are not set.
                        if (roundVal > 0)
                        {
                            if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                            {
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY,
                                       jurisdiction.getJurisdiction() +
                                       FeeTypes.EF +
                                       getVehicleType(vehicle) +
                                       "0" +
                                       getCareerType(fleet) +
                                       CommadityClasses.A +
                                       "0" +
                                       vehicle.getFeeComputationDate() +
                                       vehicle.getUnladenWeight().ToString() +
                                       (paseMonth > 12 ? 12 : paseMonth).ToString() +
                                       true.ToString());
                                // The credit rate is looked up by unladen weight with paseMonth
                                // capped at 12.
                                electricFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF,
                                                            getVehicleType(vehicle), 0,
                                                            getCareerType(fleet), CommadityClasses.A, 0,
                                                            vehicle.getFeeComputationDate(),
                                                            vehicle.getUnladenWeight(),
                                                            paseMonth > 12 ? 12 : paseMonth,
                                                            true);
                                // The credit rate is capped at the new-side rate. Example: a
                                // credit lookup of 60 against a stored new rate of 50 is reduced
                                // to 50 before proration.
                                if (electricFee > roundVal)
                                {
                                    electricFee = roundVal;
                                }


                                // The hybrid entries are zeroed alongside so the response never
                                // shows both fuel credits as non-zero for one vehicle.
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricFee.ToString());
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, 0.ToString());

                                logger.Debug("electricFee = " + electricFee.ToString() + debugInfo);

                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_COMPUTE, electricFee.ToString() + "*(" + percentTravelOld.ToString() + "/" + 100.ToString() + ")");
                                electricFee = electricFee * percentTravelOld / 100d;

                                electricFee = roundFee(electricFee);
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, electricFee.ToString());
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_AFTER_ROUND, 0.ToString());
                            }

                            if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                            {
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY,
                                       jurisdiction.getJurisdiction() +
                                       FeeTypes.HF +
                                       getVehicleType(vehicle) +
                                       "0" +
                                       getCareerType(fleet) +
                                       CommadityClasses.A +
                                       "0" +
                                       vehicle.getFeeComputationDate() +
                                       vehicle.getUnladenWeight().ToString() +
                                       (paseMonth > 12 ? 12 : paseMonth).ToString() +
                                       true.ToString());
                                // Same lookup shape as the electric credit but with the hybrid fee
                                // type.
                                electricHybridFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF,
                                                                getVehicleType(vehicle), 0, getCareerType(fleet),
                                                                CommadityClasses.A, 0,
                                                                vehicle.getFeeComputationDate(),
                                                                vehicle.getUnladenWeight(),
                                                                paseMonth > 12 ? 12 : paseMonth,
                                                                true);
                                // Capped at the new hybrid rate just as the electric credit is
                                // capped at the new electric rate.
                                if (electricHybridFee > roundVal)
                                {
                                    electricHybridFee = roundVal;
                                }

                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, electricHybridFee.ToString());
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, 0.ToString());
                                logger.Debug("electricHybridFee = " + electricHybridFee.ToString() + debugInfo);

                                response.set(HandCalcKeys.OLD_HYBRID_FEE_COMPUTE, electricHybridFee.ToString() + "*(" + percentTravelOld.ToString() + "/" + 100.ToString() + ")");
                                electricHybridFee = electricHybridFee * percentTravelOld / 100d;

                                electricHybridFee = roundFee(electricHybridFee);
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_AFTER_ROUND, electricHybridFee.ToString());
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, 0.ToString());
                            }

                            // Any other fuel type gets both old rate entries set to zero, so each
                            // listed fuel type ends with both entries written.
                            if (!StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC))
                            {
                                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, 0.ToString());
                                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, 0.ToString());
                            }
                        }
                    }
                }

                // The weight credit is computed for every case that reaches this point, including
                // the transfer and delete cases that skipped everything above.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() +
                          getFeeType(false, false) +
                          getVehicleType(vehicle) +
                          "0" +
                          getCareerType(fleet) +
                          CommadityClasses.A +
                          "0" +
                          vehicle.getFeeComputationDate() +
                          maximumRegisteredWeight.ToString() +
                          paseMonth.ToString() +
                          true.ToString());


                // The credit uses the full registered weight and paseMonth, uncapped, as in the
                // key above.
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, false),
                                        getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A,
                                        0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, paseMonth, true);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                logger.Debug("weightFee = " + weightFee.ToString() + debugInfo);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFee.ToString() + "*(" + percentTravelOld.ToString() + "/" + 100.ToString() + ")");

                // Example: a weight rate of 300 with an old percentage of 40 gives 300 * 40 / 100
                // = 120 before roundFee.
                weightFee = weightFee * percentTravelOld / 100d;
                weightFee = roundFee(weightFee);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString());

                // Lists the five rounded parts in the same order they are summed; skipped parts
                // appear as 0.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + ageFee.ToString() + "+" + registrationFee.ToString() + "+" + electricFee.ToString() + "+" + electricHybridFee.ToString() + ")");


                // The sum of the separately rounded parts is kept unrounded, like the new-side
                // total.
                oldFees = weightFee + ageFee + registrationFee + electricFee + electricHybridFee;
            }
            // Written on every call, so a non-positive month count still leaves an explicit zero
            // credit in the response.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            logger.Debug("oldFees = " + oldFees.ToString() + debugInfo);
            logger.Debug("VehicleFeeResponse = " + response + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }
    }
}
