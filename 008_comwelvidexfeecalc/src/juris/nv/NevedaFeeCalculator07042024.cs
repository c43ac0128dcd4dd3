/*
 * Computes a vehicle's new-registration fees and its credit fees under one rate schedule, writing
 * each intermediate figure, lookup key and formula into the response under hand-calculation keys
 * instead of returning values. Both methods follow the same path: look up the maximum gross weight
 * for the vehicle's weight group, fetch a factory price by vehicle type, model year and capped
 * axle count, optionally convert the vehicle's own price by the query exchange rate, and raise
 * that price to the looked-up one for heavy vehicles. A weight fee and an age-based tax fee are
 * then looked up, scaled by the jurisdiction's travel percentage, rounded and summed. The credit
 * path uses the old travel percentage and OLD_ keys, and it runs only when the vehicle has a
 * positive month count. Rate lookups, rounding, proration and years-in-service come from the base
 * class hierarchy.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.juris.nv
{
    /// <summary>
    /// Overrides only the new-fee and credit-fee steps of NevedaFeeCalculator01252024; the helpers
    /// called unqualified below, such as getFeeRate, roundFee, roundToNearestDollar,
    /// roundPercentageTravel and getProrationFactor, are not defined here and resolve through that
    /// base hierarchy.
    /// </summary>
    public class NevedaFeeCalculator07042024 : NevedaFeeCalculator01252024
    {
        /// <summary>
        /// One logger is shared by all instances; the entry lines of each method append
        /// debugKey(vehicle, jurisdiction) so their output can be matched to one vehicle and
        /// jurisdiction.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NevedaFeeCalculator07042024));

        /// <summary>
        /// Produces no return value: the weight fee and age fee are each computed, rounded and
        /// scaled by the new travel percentage, and the unrounded sum is stored under
        /// NEW_FEE_BEFORE_ROUND for the caller to read back from the response.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugInfo = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = " + vehicle + debugInfo);


            //New Fees
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            // The fee driver is taken from the service locator on every call, so it must be
            // registered before this method runs.
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            int axle = vehicle.getAxels();

            // The price lookup takes at most 3 axles, so a 5-axle vehicle is priced with axle = 3;
            // counts of 3 or less pass through unchanged.
            if (axle > 3)
            {
                axle = 3;
            }

            // CO is the looked-up factory price for this type, model year and capped axle count;
            // it serves both as a floor on the vehicle price and as the reference that picks the
            // tax fee type below.
            double CO = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), axle);
            double vehiclePrice = 0;
            vehiclePrice = vehicle.getFactoryPrice();
            // Conversion happens only when the config flag is false and the query's base
            // jurisdiction matches MANITOBA; in every other case the vehicle's own factory price
            // is used as is and exchangeRate stays 0.
            bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 0;
            if (!calcCanadianFeeInUsDollar && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
            {
                exchangeRate = query.getExchangeRate();
                logger.Debug("exchangeRate = " + exchangeRate);
                vehiclePrice = vehiclePrice * exchangeRate;

            }

            // The floor applies only when the maximum gross weight is 26001 or more; for example,
            // price 40000 with CO 55000 at weight 33000 becomes 55000, while at weight 26000 it
            // stays 40000. The comparison uses the converted price when conversion ran.
            if (vehiclePrice <= CO && maximumGrossWeight >= 26001)
            {
                vehiclePrice = CO;
            }

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

            // Years in service are measured as of the vehicle's fee computation date and feed the
            // tax rate lookup further down.
            int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService + "");
            logger.Debug("YearsInService :: " + yearsInService);

            // percentTravel is treated as a whole-number percentage, divided by 100 wherever it is
            // applied, so 40 means forty percent.
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);

            //Weight Fee
            double weightFee = 0;
            
            // Wrecker-type vehicles (type WR, the wrecker or mobile-home flag, or a TOW body style
            // with a NEW_YORK base) are rated as LIGHT_TRUCK by unladen weight; every other
            // vehicle is rated as AA by maximum gross weight. This same condition is repeated
            // three more times and must stay identical in all four places.
            if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.WR)
                 || vehicle.IsWrecker || vehicle.IsMobileHomeTotor || (query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW)))

            {
                // The recorded key is the lookup arguments concatenated in the same order as the
                // getFeeRate call that follows, so any change to the call's arguments has to be
                // mirrored here to keep the displayed key accurate.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction() +
                                    FeeTypes.RF +
                                    VehicleTypes.LIGHT_TRUCK +
                                    0 +
                                    CarrierTypes.ALL +
                                    CommadityClasses.A +
                                    0 +
                                    vehicle.getFeeComputationDate() +
                                    vehicle.getUnladenWeight() +
                                    vehicle.getMonths() +
                                    true);
                weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                    FeeTypes.RF,
                    VehicleTypes.LIGHT_TRUCK,
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    vehicle.getUnladenWeight(),
                    vehicle.getMonths(),
                    true);
            }
            else
            {
                // The key holds maximumGrossWeight in the slot where the wrecker branch puts
                // unladen weight, matching the getFeeRate call below.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction() +
                                    FeeTypes.RF +
                                    VehicleTypes.AA +
                                    0 +
                                    CarrierTypes.ALL +
                                    CommadityClasses.A +
                                    0 +
                                    vehicle.getFeeComputationDate() +
                                    maximumGrossWeight +
                                    vehicle.getMonths() +
                                    true);

                weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                    FeeTypes.RF,
                    VehicleTypes.AA,
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    maximumGrossWeight,
                    vehicle.getMonths(),
                    true);
            }


            // The raw rate, the formula text and the scaled fee are each recorded before rounding
            // so the calculation can be reproduced step by step.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee + "");
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, weightFee + "*(" + percentTravel + "/" + "100)");
            // For example, a rate of 500 at 40 percent travel gives 500 * 40 / 100 = 200, which is
            // then passed through roundFee.
            weightFee = weightFee * percentTravel / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee + "");
            weightFee = roundFee(weightFee);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee + "");

            logger.Debug("weightFee = " + weightFee);


            //VehicleType Fee
            double taxRate = 0;

            


            // Same wrecker test as the weight fee; here it decides whether unladen weight or
            // maximum gross weight drives the tax fee type.
            if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.WR)
                 || vehicle.IsWrecker || vehicle.IsMobileHomeTotor || (query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW)))

            {
                // The fee type comes from comparing the vehicle price with CO at the given weight,
                // and the vehicle-type argument is derived from that same fee type, so both
                // lookups are evaluated again for the key and for the rate call.
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                            jurisdiction.getJurisdiction() +
                                   getFeeTypeCompareFactoryPrice(vehicle.getUnladenWeight(), vehiclePrice, CO) +
                                   getTaxFeeVehicleType(vehicle.getUnladenWeight(), getFeeTypeCompareFactoryPrice(vehicle.getUnladenWeight(), vehiclePrice, CO)) +
                                   0 +
                                   CarrierTypes.ALL +
                                   CommadityClasses.A +
                                   0 +
                                   vehicle.getFeeComputationDate() +
                                   yearsInService +
                                   (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) +
                                   true);
                // The rate is looked up by years in service with months capped at 12, so a
                // 15-month registration uses 12 here while the weight fee above used the uncapped
                // month count.
                taxRate = getFeeRate(jurisdiction.getJurisdiction(),
                    getFeeTypeCompareFactoryPrice(vehicle.getUnladenWeight(), vehiclePrice, CO),
                    getTaxFeeVehicleType(vehicle.getUnladenWeight(), getFeeTypeCompareFactoryPrice(vehicle.getUnladenWeight(), vehiclePrice, CO)),
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    yearsInService,
                    (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()),
                    true);

            } 
                else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                            jurisdiction.getJurisdiction() +
                                    getFeeTypeCompareFactoryPrice(maximumGrossWeight, vehiclePrice, CO) +
                                    getTaxFeeVehicleType(maximumGrossWeight, getFeeTypeCompareFactoryPrice(maximumGrossWeight, vehiclePrice, CO)) +
                                    0 +
                                    CarrierTypes.ALL +
                                    CommadityClasses.A +
                                    0 +
                                    vehicle.getFeeComputationDate() +
                                    yearsInService +
                                    (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) +
                                    true);

                taxRate = getFeeRate(jurisdiction.getJurisdiction(),
                    getFeeTypeCompareFactoryPrice(maximumGrossWeight, vehiclePrice, CO),
                    getTaxFeeVehicleType(maximumGrossWeight, getFeeTypeCompareFactoryPrice(maximumGrossWeight, vehiclePrice, CO)),
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    yearsInService,
                    (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()),
                    true);
            }


            // The looked-up value is divided by 1000 before rounding, so a table value of 25
            // becomes a rate of 0.025 applied to the vehicle price.
            taxRate = roundPercentageTravel(taxRate / 1000);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate + "");
            logger.Debug("taxRate = " + taxRate);

            // The recorded factory price is the possibly converted and floored vehicle price, not
            // CO.
            response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, vehiclePrice + "");
            logger.Debug("vehiclePrice = " + vehiclePrice);

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice + "*" + taxRate + ")");
            // For example, price 50000 at rate 0.025 gives 1250, rounded to the nearest dollar
            // before proration.
            double ageFee = vehiclePrice * taxRate;
            ageFee = roundToNearestDollar(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");

            response.set(HandCalcKeys.NEW_VEHICLE_PRORATION_FACTOR, getProrationFactor(vehicle.getMonths()) + "");

            // The age-fee formula key is written a second time, now with the prorated form of the
            // formula.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + getProrationFactor(vehicle.getMonths()));
            // Proration uses the full month count; the prorated value is rounded with roundFee
            // before the minimum check.
            ageFee = roundFee(ageFee * getProrationFactor(vehicle.getMonths()));
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
            logger.Debug("ageFee = " + ageFee);
            // The minimum of 16 applies before the travel percentage, so the final age fee can
            // fall below 16; for example, a prorated fee of 10 is raised to 16 and at 50 percent
            // travel becomes 8.
            if (ageFee < 16d)
            {
                ageFee = 16d;
            }

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA_MLG_PER, ageFee + "*(" + percentTravel + "/" + "100)");
            // Scaling by the new travel percentage mirrors the weight fee step, and both fees are
            // rounded separately before they are added.
            ageFee = ageFee * percentTravel / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
            ageFee = roundFee(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee + "");
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, ageFee + "");

            // Each part is already rounded, but the sum itself is recorded as the before-round
            // total, leaving final rounding to later stages.
            double newFees = weightFee + ageFee;
            logger.Debug("New Fees = (" + weightFee + "+" + ageFee + ")=" + newFees);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + ")");
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees);
            logger.Debug("VehicleFeeResponse = "+ response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Credit fees follow the new-fee steps with OLD_ response keys and the old travel
        /// percentage; when the vehicle has no positive month count, nothing is computed and the
        /// credit total is recorded as 0.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = " + vehicle + debugInfo);


            //Credit Fees
            double oldFees = 0;
            // Zero or negative months skip the whole calculation, leaving oldFees at 0 and writing
            // no OLD_ keys.
            if (vehicle.getMonths() > 0)
            {
                // The weight group and jurisdiction give the same maximum gross weight as the
                // new-fee path, here stored under the OLD_ key.
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

                FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                int axle = vehicle.getAxels();

                // Same cap as the new-fee path: more than 3 axles are priced as 3.
                if (axle > 3)
                {
                    axle = 3;
                }

                double CO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), axle);
                // CO_Old comes from the same NV price lookup as the new-fee path and is the value
                // used below both for the price floor and for picking the tax fee type.
                double CO_Old = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), axle);

                double vehiclePrice = 0;
                vehiclePrice = vehicle.getFactoryPrice();
                bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                // Conversion follows the same rule as new fees: only when the config flag is false
                // and the base jurisdiction matches MANITOBA.
                if (!calcCanadianFeeInUsDollar && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    vehiclePrice = vehiclePrice * exchangeRate;

                }
                // The floor uses CO_Old and the same 26001 weight threshold as the new-fee path.
                if (vehiclePrice <= CO_Old && maximumGrossWeight >= 26001)
                {
                    vehiclePrice = CO_Old;
                }


                int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService + "");
                logger.Debug("YearsInService :: " + yearsInService);

                // The old travel percentage is the one difference in inputs from the new-fee
                // calculation; the rest of the data comes from the same vehicle and jurisdiction.
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);

                //Weight Fee
                double oldWeightFee = 0;
                // Same wrecker condition as in getNewFees, selecting LIGHT_TRUCK by unladen weight
                // or AA by maximum gross weight.
                if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.WR)
                    || vehicle.IsWrecker || vehicle.IsMobileHomeTotor || (query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW)))
                {
                    // As in the new-fee path, the key string mirrors the arguments of the
                    // following getFeeRate call and must be kept in step with it.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() +
                                FeeTypes.RF +
                                VehicleTypes.LIGHT_TRUCK +
                                0 +
                                CarrierTypes.ALL +
                                CommadityClasses.A +
                                0 +
                                vehicle.getFeeComputationDate() +
                                vehicle.getUnladenWeight() +
                                vehicle.getMonths() +
                                true);

                    oldWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.RF,
                            VehicleTypes.LIGHT_TRUCK,
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            vehicle.getUnladenWeight(),
                            vehicle.getMonths(),
                            true);

                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction() +
                            FeeTypes.RF +
                            VehicleTypes.AA +
                            0 +
                            CarrierTypes.ALL +
                            CommadityClasses.A +
                            0 +
                            vehicle.getFeeComputationDate() +
                            maximumGrossWeight +
                            vehicle.getMonths() +
                            true);

                    oldWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.RF,
                            VehicleTypes.AA,
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            maximumGrossWeight,
                            vehicle.getMonths(),
                            true);


                }

                // Raw rate, formula, scaled value and rounded value are all recorded, as for the
                // new weight fee.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, oldWeightFee + "");
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, oldWeightFee + "*(" + percentTravel + "/" + "100)");
                // For example, a rate of 500 at an old travel percentage of 25 gives 125 before
                // roundFee.
                oldWeightFee = oldWeightFee * percentTravel / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldWeightFee + "");
                oldWeightFee = roundFee(oldWeightFee);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, oldWeightFee + "");


                logger.Debug("weightFee = " + oldWeightFee);



                //VehicleTac Fee
                var oldTaxRate = 0d;

                // The tax rate branch repeats the wrecker test and compares against CO_Old when
                // choosing the fee type.
                if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.WR)
                    || vehicle.IsWrecker || vehicle.IsMobileHomeTotor || (query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW)))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, 
                        jurisdiction.getJurisdiction() +
                                getFeeTypeCompareFactoryPrice(vehicle.getUnladenWeight(), vehiclePrice, CO_Old) +
                                getTaxFeeVehicleType(vehicle.getUnladenWeight(), getFeeTypeCompareFactoryPrice(vehicle.getUnladenWeight(), vehiclePrice, CO_Old)) +
                                0 +
                                CarrierTypes.ALL +
                                CommadityClasses.A +
                                0 +
                                vehicle.getFeeComputationDate() +
                                yearsInService +
                                (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) +
                                true);

                    // Months are capped at 12 for this lookup, as in the new-fee path.
                    oldTaxRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeTypeCompareFactoryPrice(vehicle.getUnladenWeight(), vehiclePrice, CO_Old),
                        getTaxFeeVehicleType(vehicle.getUnladenWeight(), getFeeTypeCompareFactoryPrice(vehicle.getUnladenWeight(), vehiclePrice, CO_Old)),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        yearsInService,
                        (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()),
                        true);
                } 

                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, 
                        jurisdiction.getJurisdiction() +
                                getFeeTypeCompareFactoryPrice(maximumGrossWeight, vehiclePrice, CO_Old) +
                                getTaxFeeVehicleType(maximumGrossWeight, getFeeTypeCompareFactoryPrice(maximumGrossWeight, vehiclePrice, CO_Old)) +
                                0 +
                                CarrierTypes.ALL +
                                CommadityClasses.A +
                                0 +
                                vehicle.getFeeComputationDate() +
                                yearsInService +
                                (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) +
                                true);


                    oldTaxRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeTypeCompareFactoryPrice(maximumGrossWeight, vehiclePrice, CO_Old),
                        getTaxFeeVehicleType(maximumGrossWeight, getFeeTypeCompareFactoryPrice(maximumGrossWeight, vehiclePrice, CO_Old)),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        yearsInService,
                        (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()),
                        true);


                }

                // Same scaling as for new fees: the table value is divided by 1000 before
                // roundPercentageTravel.
                oldTaxRate = roundPercentageTravel(oldTaxRate / 1000);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, oldTaxRate + "");
                logger.Debug("taxRate = " + oldTaxRate);

                response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, vehiclePrice + "");
                logger.Debug("vehiclePrice = " + vehiclePrice);

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice + "*" + oldTaxRate + ")");
                // The age fee is price times rate rounded to the nearest dollar, then prorated by
                // the full month count and rounded with roundFee.
                double oldAgeFee = vehiclePrice * oldTaxRate;
                oldAgeFee = roundToNearestDollar(oldAgeFee);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, oldAgeFee + "");


                response.set(HandCalcKeys.OLD_VEHICLE_PRORATION_FACTOR, getProrationFactor(vehicle.getMonths()) + "");

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, oldAgeFee + "*" + getProrationFactor(vehicle.getMonths()));
                oldAgeFee = roundFee(oldAgeFee * getProrationFactor(vehicle.getMonths()));
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, oldAgeFee + "");


                logger.Debug("ageFee = " + oldAgeFee);
                // The minimum of 16 applies before the old travel percentage, so the credited age
                // fee can end below 16.
                if (oldAgeFee < 16d)
                {
                    oldAgeFee = 16d;
                }

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA_MLG_PER, oldAgeFee + "*(" + percentTravel + "/" + "100)");
                // Scaling by the old travel percentage, then roundFee, gives the final credited
                // age fee.
                oldAgeFee = oldAgeFee * percentTravel / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, oldAgeFee + "");
                oldAgeFee = roundFee(oldAgeFee);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, oldAgeFee + "");

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, oldAgeFee + "");

                // The credit total is the sum of the separately rounded weight and age fees.
                oldFees = oldWeightFee + oldAgeFee;
                logger.Debug("New Fees = (" + oldWeightFee + "+" + oldAgeFee + ")=" + oldFees);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + oldWeightFee + "+" + oldAgeFee + ")");
            }

            // Written in both cases, so the key holds 0 when the months check skipped the
            // calculation.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees);

            logger.Debug("VehicleFeeResponse = " + response);

            logger.Debug("EXIT");
        }
    }


}
