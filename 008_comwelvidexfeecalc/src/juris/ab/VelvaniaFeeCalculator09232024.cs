/*
 * Computes the Velvania new-jurisdiction fee, the credit fee for the previous registration and the
 * final rounded charge for one vehicle, and records each input, lookup key, formula text and
 * result in the VehicleFeeResponse. getNewFees and getCreditFees each read the weight, percent
 * travel and rate table, then apply a 50% cut for certain regulation codes. Both store their
 * dollar-rounded results under NEW_FEE_BEFORE_ROUND and CREDIT_FEE_BEFORE_ROUND, which
 * roundFinalFees later reads back. roundFinalFees applies the exchange rate, caps excess credit
 * for non-Velvania bases and splits the final charge. For electric vehicles the electric rate is
 * looked up and recorded in the response, but the fee totals in this class are built from the
 * weight or registration rate alone.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc;
using com.welvidex.feecalc.busobj;
using driver = com.welvidex.feecalc.driver;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.ab
{
    /// <summary>
    /// Velvania fee calculation in effect from the date in the class name, overriding the 06062022
    /// calculator. It adds an electric-vehicle flat rate and a 50% regulation discount, and applies
    /// the exchange rate only when final fees are rounded.
    /// </summary>
    public class VelvaniaFeeCalculator09232024 : VelvaniaFeeCalculator06062022
    {
        /// <summary>
        /// One logger shared by every instance; each message ends with the per-vehicle debug suffix
        /// so lines from different vehicles and jurisdictions can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(VelvaniaFeeCalculator09232024));
        /// <summary>
        /// Writes every intermediate value under NEW_ keys in the response and returns nothing, so
        /// callers read the outcome from NEW_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The suffix is built once from the vehicle and jurisdiction and appended to each
            // debug line below.
            String debugSuffix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugSuffix);

            logger.Debug("Query = " + query + debugSuffix);
            logger.Debug("FleetBase = " + fleet + debugSuffix);
            logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
            logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
            logger.Debug("VehicleBase = " + vehicle + debugSuffix);

            // Retrieve Weight
            // allow canadian states to have an option to get Jurisdiction weight in kg
            int maximumGrossWeight = 0;
            // Tells getFeeRate which unit maximumGrossWeight is in, so the rate-table lookup
            // matches the weight unit chosen by the config flag.
            bool qwgtInKg = false;

            if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                maximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                // The kilogram weight goes under its own key, so a response holds only one of the
                // two weight entries.
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, "" + maximumGrossWeight);
                qwgtInKg = true;
            }
            else
            {
                maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
            }

            bool regCodeUsedForEvDiscount = false;
            // Regulation discounts apply only when Velvania is the base jurisdiction. The flag set
            // here gates the regulation code check further down.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
            {
                regCodeUsedForEvDiscount = true;
                // The regulation code is recorded only for a Velvania base, which matches the only
                // case in which the 50% discount check below can run.
                response.set(HandCalcKeys.NEW_REGULATION_CODE, vehicle.RegulationCode);
            }

            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugSuffix);
            //Get exchange rate based upon Jurisdiciton
            bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // A rate of 1 leaves the recorded formulas unchanged when fees are not converted to US
            // dollars; here the rate is only recorded, and roundFinalFees applies it.
            double exchangeRate = 1;
            if (calcCanadianFeeInUsDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, "" + exchangeRate);
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            //Get Percent Travel
            double newPercentTravel = jurisdiction.getPercentTravelNew();
            // The raw percent is recorded before rounding, so the response keeps both the reported
            // and the effective value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + newPercentTravel);
            //As per NATGEN-4886 change, percentage travelled will be 100 once it is greater than or equal to 99.5 upto 2 decimal precision.
            newPercentTravel = roundPercentageTravel(newPercentTravel);
            logger.Debug("After rounding Mileage Percentage = " + newPercentTravel);
            double feeRate = 0;
            double electricFeeRate = 0;
            // When the condition below is false, the vehicle's own month count is used.
            int registrationMonths = vehicle.getMonths();
            // For the base jurisdiction with a set computation date, months are counted
            // inclusively from that date to the registration month, e.g. registration 2025-03 and
            // computation date 2024-11 give (1*12)+(3-11)+1 = 5.
            if ((query.getBaseJurisdiction() == jurisdiction.getJurisdiction()) && query.BaseJurFeeComputationDt != DateTime.MinValue)
            {
                registrationMonths = ((query.getRegYear() - query.BaseJurFeeComputationDt.Year) * 12) + (query.getRegMonth() - query.BaseJurFeeComputationDt.Month) + 1;
            }

            // Vehicles of type BS are priced without weight. Every other type is priced by maximum
            // gross weight. This uses a case-sensitive Equals on the vehicle type, which must not
            // be null here.
            if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                // The key string concatenates the same values passed to getFeeRate, so the
                // response shows exactly which rate row was looked up; the trailing bool renders
                // as "True".
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, "" + jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + registrationMonths + "" + true);
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
                                          CarrierTypes.ALL, CommadityClasses.A, 0,
                                          vehicle.getFeeComputationDate(), maximumGrossWeight,
                                          registrationMonths, true, qwgtInKg);

                // For non-BS vehicles the rate is stored as the weight fee, which roundFinalFees
                // reads back by default.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
                logger.Debug("feeRate = " + feeRate + debugSuffix);
            }
            else
            {
                // The weight part of the key is 0 because the BS lookup below ignores weight.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, "" + jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + registrationMonths + "" + true);
                // Passing 0 as the weight makes the BS rate depend only on jurisdiction, fee type,
                // vehicle type, date and months.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
                                          CarrierTypes.ALL, CommadityClasses.A, 0,
                                          vehicle.getFeeComputationDate(), 0,
                                          registrationMonths, true, qwgtInKg);

                // BS rates are stored under the registration fee key instead of the weight fee
                // key, which is why roundFinalFees switches keys for BS vehicles.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + feeRate);
                logger.Debug("feeRate = " + feeRate + debugSuffix);
            }

            //EV FEE COMPUTATION - FLAT RATE - TO BE ADDED ONLY FOR NEW JURIS
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA) && StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
            {
                // The electric rate is never looked up for fleet transfers or for error-correction
                // and audit computations.
                if (!(StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.FLEET_TRANSFER) || StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION, FeeComputationTypes.AUDIT)))
                {
                    // The start date comes from configuration; if it converts to
                    // DateTime.MinValue, the check below keeps the electric rate from being looked
                    // up at all.
                    DateTime issEffDate = System.Convert.ToDateTime(ConfigManager.getProperty(ConfigManager.FEECALC_CONFIG, "EvTaxFeeEffDate"));
                    DateTime queryDate = new DateTime();
                    queryDate = vehicle.getFeeComputationDateAsDate();
                    // For vehicle amendments and weight changes, the date the vehicle was added is
                    // compared against the start date instead of the fee computation date.
                    if (StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.AMEND_VEHICLE, ServiceTypes.WEIGHT_CHANGE))
                    {
                        queryDate = vehicle.getVehSuppEffDtWhenAdded();
                    }

                    if (issEffDate != DateTime.MinValue && queryDate >= issEffDate)
                    {
                        // The electric lookup uses fee type EF and vehicle type AA with weight 0,
                        // regardless of the vehicle's own type and weight.
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, "" + jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + registrationMonths + "" + true);
                        electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0,
                                                  CarrierTypes.ALL, CommadityClasses.A, 0,
                                                  vehicle.getFeeComputationDate(), 0,
                                                  registrationMonths, true, qwgtInKg);

                        // The electric rate is only recorded here. It is not added to feeRate or
                        // newFees.
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, "" + electricFeeRate);
                        logger.Debug("electric fee rate = " + electricFeeRate + debugSuffix);
                    }
                }
            }
            //EV FEE COMPUTATION - END

            //Is for AB Regulation 12, 13 and 14 fee computation
            bool bRegCodeConditionTrue = false;
            // Because the flag is set only for a Velvania base, the discount never applies when
            // another jurisdiction is the base.
            if (regCodeUsedForEvDiscount)
            {
                // Any one of three cases qualifies: code 12 with a private carrier and type TK,
                // code 13 with type TK and weight at least 13000, or code 14 with a private
                // carrier of any type. The 13000 is compared against whichever unit the kilogram
                // flag selected.
                if ((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE) && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)) ||
                    (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) && (maximumGrossWeight >= 13000)) ||
                    (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)))
                {
                    // Once set, this takes precedence over the exchange-rate formula branch below.
                    bRegCodeConditionTrue = true;
                }
            }

            if (bRegCodeConditionTrue)
            {
                //Multiply newFees and Credit Fees by 50% if rate is found
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "Round(" + feeRate + "*(" + newPercentTravel + "/" + 100 + ") * 50%)");
                // The rate is halved after the formula text is recorded and before percent travel
                // is applied, e.g. rate 1200 at 50% travel gives 600 * 50 / 100 = 300 instead of
                // 600.
                feeRate = feeRate * 0.5;
            }
            // Add Exchange rate multiplier
            else if (calcCanadianFeeInUsDollar)
            {
                // The exchange rate appears only in the recorded formula; the amount computed
                // below stays unconverted until roundFinalFees multiplies it.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "Round(Round(" + feeRate + "*(" + newPercentTravel + "/" + 100 + "))*" + exchangeRate + ")");
            }
            else
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "Round(" + feeRate + "*(" + newPercentTravel + "/" + 100 + "))");
            }

            //Compute Jurisdiction Fee 
            double newFees = roundToNearestDollar(feeRate * newPercentTravel / 100);
            // Although the key reads "before round", the value stored is already rounded to the
            // dollar, and roundFinalFees reads it back as the new fee.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + debugSuffix);

            logger.Debug("VehicleFeeResponse = " + response + debugSuffix);

            logger.Debug("EXIT" + debugSuffix);
        }


        /// <summary>
        /// Works like getNewFees but writes OLD_ and CREDIT_ keys. It uses the old percent travel
        /// and the vehicle's own month count without the base-jurisdiction recalculation, and its
        /// result is read back from CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            String debugSuffix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugSuffix);

            logger.Debug("Query = " + query + debugSuffix);
            logger.Debug("FleetBase = " + fleet + debugSuffix);
            logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
            logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
            logger.Debug("VehicleBase = " + vehicle + debugSuffix);

            // Retrieve Weight
            // allow canadian states to have an option to get Jurisdiction weight in kg
            int maximumGrossWeight = 0;
            // As in getNewFees, the unit flag must travel with the weight into every getFeeRate
            // call.
            bool qwgtInKg = false;

            if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                maximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                // Old-side weights are recorded separately from the new-side weights, so both can
                // appear in one response.
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, "" + maximumGrossWeight);
                qwgtInKg = true;
            }
            else
            {
                maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
            }

            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugSuffix);

            bool regCodeUsedForEvDiscount = false;
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
            {
                // Gates the regulation-code discount further down, exactly as in getNewFees.
                regCodeUsedForEvDiscount = true;
                response.set(HandCalcKeys.OLD_REGULATION_CODE, vehicle.RegulationCode);
            }

            //Get exchange rate based upon Jurisdiciton
            bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // Defaults to 1 so the credit formula text is neutral when conversion is off.
            double exchangeRate = 1;
            if (calcCanadianFeeInUsDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, "" + exchangeRate);
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            // Stays 0 when the vehicle has no months, and that 0 is still written as the credit.
            double oldFees = 0;
            double electricFeeRate = 0;

            // A credit is computed only for a positive month count; zero or negative months skip
            // every lookup and leave the credit at 0.
            if (vehicle.getMonths() > 0)
            {
                //Get Percent Travel
                double oldPercentTravel = jurisdiction.getPercentTravelOld();
                // The old percent travel is recorded before rounding, mirroring the new side.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + oldPercentTravel);
                //As per NATGEN-4886 change, percentage travelled will be 100 once it is greater than or equal to 99.5 upto 2 decimal precision.
                oldPercentTravel = roundPercentageTravel(oldPercentTravel);
                logger.Debug("After rounding Mileage Percentage = " + oldPercentTravel);

                double feeRate = 0;
                // Same split as getNewFees: BS vehicles are priced without weight, all others by
                // weight.
                if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
                {
                    // The key mirrors the getFeeRate arguments, with vehicle.getMonths() in place
                    // of the recalculated months used on the new side.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, "" + jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + "" + true);
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
                                              CarrierTypes.ALL, CommadityClasses.A, 0,
                                              vehicle.getFeeComputationDate(), maximumGrossWeight,
                                              vehicle.getMonths(), true, qwgtInKg);

                    // Stored as the old weight fee, which roundFinalFees reads as
                    // qOldWeightFeeRate.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
                    logger.Debug("feeRate = " + feeRate + debugSuffix);
                }
                else
                {
                    // Weight is 0 in both the key and the lookup for BS vehicles.
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, "" + jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + "" + true);
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
                                              CarrierTypes.ALL, CommadityClasses.A, 0,
                                              vehicle.getFeeComputationDate(), 0,
                                              vehicle.getMonths(), true, qwgtInKg);

                    // BS credit rates go under the registration fee key, matching the key switch
                    // in roundFinalFees.
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + feeRate);
                    logger.Debug("feeRate = " + feeRate + debugSuffix);
                }

                //Determine if the EV fee for UW should be added in.
                bool bSkipEvFeeForAmend = false;

                // The electric credit rate is considered only for electric vehicles with Velvania
                // as base.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA) && StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                {
                    //EV FEE COMPUTATION - FLAT RATE - TO BE ADDED ONLY FOR OLD JURIS

                    // Since UW doesn't have renewals, Amend Vehicle kick in to determine any changes in weight/fuel
                    if (StringUtils.equalsIgnoreCase(query.getFeeCalcBusinessService(), ServiceTypes.AMEND_VEHICLE))
                    {
                        // The old weight is read from the response's old weight group and old
                        // vehicle, both of which must already be set for an amendment.
                        int oldGrossWeight = 0;
                        if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                        {
                            // Uses the same unit flag as maximumGrossWeight, so the comparison
                            // below is between like units.
                            oldGrossWeight = response.getOldWeightGroup().getWeightInKg(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                        }
                        else
                        {
                            oldGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                        }

                        // Compare with the old values
                        if (!StringUtils.equalsIgnoreCase(vehicle.OldFuelType, vehicle.getFuelType()) && oldGrossWeight != maximumGrossWeight)
                        {
                            bSkipEvFeeForAmend = true;
                        }
                    }

                    // Besides the amendment skip, the same exclusions as the new side apply: fleet
                    // transfers, error corrections and audits get no electric credit rate.
                    if (!bSkipEvFeeForAmend && !(StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.FLEET_TRANSFER) || StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION, FeeComputationTypes.AUDIT)))
                    {
                        // If the configured date converts to DateTime.MinValue, the date check
                        // below blocks the lookup.
                        DateTime issEffDate = System.Convert.ToDateTime(ConfigManager.getProperty(ConfigManager.FEECALC_CONFIG, "EvTaxFeeEffDate"));
                        DateTime queryDate = new DateTime();
                        queryDate = vehicle.getFeeComputationDateAsDate();
                        // Amendments and weight changes compare using the date the vehicle was
                        // added.
                        if (StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.AMEND_VEHICLE, ServiceTypes.WEIGHT_CHANGE))
                        {
                            queryDate = vehicle.getVehSuppEffDtWhenAdded();
                        }
                        // For vehicle deletion, the date stored when the vehicle was added is
                        // fetched and replaces the computation date. The returned dictionary must
                        // hold VEH_SUP_EFF_DT, or the indexer throws.
                        if (StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.DELETE_VEHICLE))
                        {
                            // The fee driver is obtained from the service locator on each
                            // deletion, and the vehicle id is the lookup key.
                            driver.FeeDriver qFeeDriver = ServiceLocator.getInstance().getFeeDriver();
                            Dictionary<string, object> vehInfoWhenAdded = qFeeDriver.getVehInfoWhenAdded(query, vehicle.getVehicleId());
                            queryDate = Convert.ToDateTime(vehInfoWhenAdded["VEH_SUP_EFF_DT"]);
                        }

                        if (issEffDate != DateTime.MinValue && queryDate >= issEffDate)
                        {
                            // As on the new side, the electric key uses EF and AA with weight 0,
                            // but with the vehicle's own month count.
                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, "" + jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + "" + true);
                            electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0,
                                                      CarrierTypes.ALL, CommadityClasses.A, 0,
                                                      vehicle.getFeeComputationDate(), 0,
                                                      vehicle.getMonths(), true, qwgtInKg);

                            // Recorded only; the electric rate does not enter oldFees.
                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + electricFeeRate);
                            logger.Debug("electric fee rate = " + electricFeeRate + debugSuffix);
                        }
                    }
                }
                //EV FEE COMPUTATION - END

                bool bRegCodeConditionTrue = false;
                // The regulation discount applies to the credit under the same three cases as the
                // new fee, so both sides are halved together.
                if (regCodeUsedForEvDiscount)
                {
                    if ((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE) && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)) ||
                        (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) && (maximumGrossWeight >= 13000)) ||
                        (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)))
                    {
                        // Once set, this selects the 50% formula branch over the exchange-rate
                        // branch.
                        bRegCodeConditionTrue = true;
                    }
                }

                if (bRegCodeConditionTrue)
                {
                    //Multiply newFees and Credit Fees by 50% if rate is found
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(" + feeRate + "*(" + oldPercentTravel + "/" + 100 + ") * 50%)");
                    // Halving before percent travel keeps the credit consistent with a halved new
                    // fee, e.g. rate 800 at 75% gives 400 * 75 / 100 = 300.
                    feeRate = feeRate * 0.5;
                }
                // Add Exchange rate multiplier
                else if (calcCanadianFeeInUsDollar)
                {
                    // The exchange rate appears only in the formula text here, and roundFinalFees
                    // applies it later.
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(Round(" + feeRate + "*(" + oldPercentTravel + "/" + 100 + "))*" + exchangeRate + ")");
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(" + feeRate + "*(" + oldPercentTravel + "/" + 100 + "))");
                }

                //Compute Jurisdiction Fee 
                oldFees = roundToNearestDollar(feeRate * oldPercentTravel / 100);
            }
            // Written even when months are zero, so roundFinalFees always finds a numeric credit
            // value, possibly "0".
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + debugSuffix);

            logger.Debug("VehicleFeeResponse = " + response + debugSuffix);

            logger.Debug("EXIT" + debugSuffix);
        }

        /*
         * The method rounds the final fee amount (Fee Amt To Charge) and credit fee amount by fee per vehicle method call.
         * It does skip any minor cent difference due to prorate and round logic
         */
        public override void roundFinalFees(double newFees, double creditFees, double finalFees, double excessCreditFees, Jurisdiction jurisdiction, VehicleFeeResponse response, bool creditSupplement, VehicleFeeRequest request)
        {
            // The numeric parameters are passed by value, so reassigning them here reaches the
            // caller only through the response entries set below.
            double newFeesNotRounded = 0.0;
            double creditFeesNotRounded = 0.0;
            double finalFeesNotRounded = 0.0;

            // Both before-round values are the dollar-rounded amounts that getNewFees and
            // getCreditFees stored; an empty string leaves the matching fee at its passed-in
            // value.
            string qApportionedOldBeforeRound = response.get(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND);
            string qApportionedNewBeforeRound = response.get(HandCalcKeys.NEW_FEE_BEFORE_ROUND);
            string qOldWeightFeeRate = response.get(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE);
            string qNewWeightFeeRate = response.get(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE);
            // When present, this unprorated old fee replaces the stored credit and is
            // re-apportioned with the new percent travel.
            string qOldRegisterationFeeRate = response.get(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC);
            // On the change path this is first read from response.getCreditFees2nd() and later
            // reused to hold the rounded credit.
            double roundedCreditFees2nd = 0.0;
            double roundedAccountedCreditFees = 0.0;
            double roundedNewFees = 0.0;

            //Check for truck
            if ((response.getNewVehicle() != null && StringUtils.equalsIgnoreCase(response.getNewVehicle().getVehicleType(), VehicleTypes.BS)) ||
                (response.getOldVehicle() != null && StringUtils.equalsIgnoreCase(response.getOldVehicle().getVehicleType(), VehicleTypes.BS)))
            {
                qOldWeightFeeRate = response.get(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE);
                qNewWeightFeeRate = response.get(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE);
            }

            // Only the new percent travel is used here, for both the new fee and any recomputed
            // credit formula.
            double newPercentTravel = jurisdiction.getPercentTravelNew();
            //As per NATGEN-4886 change, percentage travelled will be 100 once it is greater than or equal to 99.5 upto 2 decimal precision.
            newPercentTravel = roundPercentageTravel(newPercentTravel);

            //get ExchangeRate
            double exchangeRate = 1;

            bool qCalcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // The exchange rate is applied only in this method; the earlier methods just record
            // it.
            if (qCalcCanadianFeeInUsDollar)
            {
                exchangeRate = request.getQuery().getExchangeRate();
            }

            // Plate transfers, weight changes and amendments, whether from the business service or
            // the supplement service type, take the first path unless the supplement is a renewal.
            // Everything else takes the second path.
            if ((StringUtils.equalsIgnoreCaseOr(request.getQuery().getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER, ServiceTypes.WEIGHT_CHANGE, ServiceTypes.AMEND_VEHICLE) ||
               StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.TRF, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.AMEND_VEHICLE)) &&
               !StringUtils.equalsIgnoreCaseOr(request.getSupplementType(), SupplementServiceTypes.RENEWAL))
            {
                // The credit formula text is rewritten using the new percent travel and replaces
                // what getCreditFees recorded.
                if (!StringUtils.isEmpty(qOldWeightFeeRate))
                {
                    response.setExistingValue(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(" + Convert.ToDouble(qOldWeightFeeRate) + "*(" + newPercentTravel + "/" + 100 + "))");
                }
                // The new fee formula text is rewritten the same way, without the exchange rate.
                if (!StringUtils.isEmpty(qNewWeightFeeRate))
                {
                    response.setExistingValue(HandCalcKeys.NEW_FEE_COMPUTE, "Round(" + Convert.ToDouble(qNewWeightFeeRate) + "*(" + newPercentTravel + "/" + 100 + "))");
                }

                // The new fee is kept unconverted for the final difference, while roundedNewFees
                // holds the converted dollar amount.
                if (!StringUtils.isEmpty(qApportionedNewBeforeRound))
                {
                    newFeesNotRounded = Convert.ToDouble(qApportionedNewBeforeRound);
                    newFees = newFeesNotRounded;
                    roundedNewFees = roundToNearestDollar(newFees * exchangeRate);
                }

                // Credit handling runs only when a credit was stored. Without one, creditFees
                // keeps its passed-in value.
                if (!StringUtils.isEmpty(qApportionedOldBeforeRound))
                {
                    //We don't want the prorated fee when calculating
                    // Adjusted OLD apportioned fees should not be there in final fee computation - NAT-807 defect introduces adjustments. use adjusted fee Amount
                    creditFeesNotRounded = Convert.ToDouble(qApportionedOldBeforeRound);
                    creditFees = creditFeesNotRounded;

                    // Today we are rounding to 0 spot. In the future change to round to the .50, histrorically fee calc
                    // has round to the cent we demanded this change. 
                    roundedCreditFees2nd = roundToNearestDollar(response.getCreditFees2nd());

                    // If an unprorated old rate exists, the credit becomes that rate times the new
                    // percent travel, e.g. 900 at 40% gives 360, and that value overwrites the
                    // stored credit.
                    if (!StringUtils.isEmpty(qOldRegisterationFeeRate))
                    {
                        creditFeesNotRounded = Convert.ToDouble(qOldRegisterationFeeRate);
                        creditFees = creditFeesNotRounded;

                        response.setExistingValue(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(" + Convert.ToDouble(creditFees) + "*(" + newPercentTravel + "/" + 100 + "))");
                        creditFees = roundToNearestDollar(creditFees * newPercentTravel / 100);
                        response.setExistingValue(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
                    }

                    // Both amounts are converted with the same rate so they can be compared in
                    // dollars below.
                    roundedAccountedCreditFees = roundToNearestDollar(creditFees * exchangeRate);
                    roundedNewFees = roundToNearestDollar(newFees * exchangeRate);
                    // Check for odd case when only RV credit is accounted for, change the base fee and remove it from credit
                    if (roundedAccountedCreditFees == roundedCreditFees2nd)
                    {
                        // If the converted credit equals the supplement's second credit amount,
                        // the credit is set equal to the new fee, which makes the final charge 0.
                        creditFees = newFees;
                        roundedAccountedCreditFees = roundedNewFees;
                    }

                    // Check for excess credit
                    if (roundedAccountedCreditFees > roundedNewFees && !StringUtils.equalsIgnoreCase(request.getQuery().getBaseJurisdiction(), Jurisdictions.VELVANIA))
                    {
                        // Only when the base is not Velvania is a credit larger than the new fee
                        // capped. The surplus is kept as excess, e.g. credit 700 against new 600
                        // gives excess 100 and a final charge of 0.
                        excessCreditFees = roundedAccountedCreditFees - roundedNewFees;
                        creditFees = newFees;
                        roundedAccountedCreditFees = roundedNewFees;
                    }
                }

                // Take the credit amount with exchange rate into consideration
                finalFeesNotRounded = roundToNearestDollar((newFees - creditFees) * exchangeRate);
                // The final amount is the unconverted difference converted once and rounded, e.g.
                // (600 - 450) * 0.7 = 105.
                response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, "(" + newFees + "-" + creditFees + ") * " + exchangeRate);
                response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, "" + finalFeesNotRounded);
                response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, "" + finalFeesNotRounded);
                response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, "" + roundedNewFees);

                // The shown credit is derived backwards as rounded new minus final, so new, credit
                // and final always reconcile, e.g. 420 - 105 = 315.
                roundedCreditFees2nd = roundedNewFees - finalFeesNotRounded;
                response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, "" + roundedCreditFees2nd);

                // Credit entries for the supplement are written only when the caller marks this as
                // a credit supplement, and excess only when it is positive.
                if (creditSupplement)
                {
                    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, "" + roundedCreditFees2nd);
                    if (excessCreditFees > 0)
                    {
                        response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, "" + excessCreditFees);
                    }
                }
            }
            else
            {
                // On this path the new fee is converted and rounded first, and the converted value
                // replaces the stored before-round entry.
                if (!StringUtils.isEmpty(qApportionedNewBeforeRound))
                {
                    newFees = Convert.ToDouble(qApportionedNewBeforeRound);
                    newFeesNotRounded = newFees;

                    // exchange rate - NAT-582
                    newFees = roundToNearestDollar(newFees * exchangeRate);
                    // Overwrites the value getNewFees stored, so this key now holds the converted
                    // amount.
                    response.setExistingValue(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
                }
                // The credit goes through the same optional re-apportioning as the change path,
                // but here it is converted before being compared.
                if (!StringUtils.isEmpty(qApportionedOldBeforeRound))
                {
                    //We don't want the prorated fee when calculating
                    // Adjusted OLD apportioned fees should not be there in final fee computation - NAT-807 defect introduces adjustments. use adjusted fee Amount
                    creditFees = Convert.ToDouble(qApportionedOldBeforeRound);
                    creditFeesNotRounded = creditFees;

                    // When an unprorated old rate exists, it replaces the stored credit and is
                    // re-apportioned with the new percent travel.
                    if (!StringUtils.isEmpty(qOldRegisterationFeeRate))
                    {
                        creditFeesNotRounded = Convert.ToDouble(qOldRegisterationFeeRate);
                        creditFees = creditFeesNotRounded;

                        response.setExistingValue(HandCalcKeys.CREDIT_FEE_COMPUTE, "Round(" + Convert.ToDouble(creditFees) + "*(" + newPercentTravel + "/" + 100 + "))");
                        creditFees = roundToNearestDollar(creditFees * newPercentTravel / 100);
                    }

                    // exchange rate - NAT-582
                    creditFees = roundToNearestDollar(creditFees * exchangeRate);
                    // Overwrites the stored credit with the converted amount.
                    response.setExistingValue(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);

                    //Check for excess credit
                    if (creditFees > newFees && !StringUtils.equalsIgnoreCase(request.getQuery().getBaseJurisdiction(), Jurisdictions.VELVANIA))
                    {
                        // Only when the base is not Velvania is a converted credit above the
                        // converted new fee capped at the new fee, with the surplus kept as
                        // excess.
                        excessCreditFees = creditFees - newFees;
                       creditFees = newFees;
                    }
                }

                //Take the credit amount with exchange rate into consideration
                //NAT-582
                finalFeesNotRounded = newFees - creditFees;
                // Both terms are already converted, so unlike the change path the formula carries
                // no exchange-rate factor.
                response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, "(" + newFees + "-" + creditFees + ")");
                response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, "" + finalFeesNotRounded);

                // The final charge uses roundFee rather than roundToNearestDollar, so its rounding
                // rule can differ from the rest of this method.
                finalFees = roundFee(finalFeesNotRounded);
                response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, "" + finalFees);
                response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, "" + newFees);

                // The credit is rebuilt as new fee minus rounded final fee, so any rounding gap
                // lands in the credit and the three amounts always add up.
                creditFees = (newFees) - finalFees;
                response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, "" + creditFees);

                // As on the change path, credit and excess entries are written only for a credit
                // supplement, and excess only when positive.
                if (creditSupplement)
                {
                    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, "" + creditFees);
                    if (excessCreditFees > 0)
                    {
                        response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, "" + excessCreditFees);
                    }
                }
            }
        }

    }
}
