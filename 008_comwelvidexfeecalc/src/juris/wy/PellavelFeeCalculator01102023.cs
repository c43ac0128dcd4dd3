/*
 * Computes the Pellavel fee for a vehicle's new registration and the credit for its old one,
 * overriding the two fee hooks inherited from PellavelFeeCalculator07152021. Both methods use the
 * inherited helpers for rate lookup, travel-percentage rounding and years in service, and the
 * static fraction and proration helpers of PellavelFeeCalculator08012017. The fleet's intrastate
 * flag picks the path: "N" looks up a weight fee and a TF highway fee and charges 75 per
 * overweight step; "Y" looks up an AF weight fee, charges 25 per step and adds a price-based
 * registration fee. Each lookup key, raw rate, formula string and subtotal is written into the
 * VehicleFeeResponse, and the unrounded totals go under NEW_FEE_BEFORE_ROUND and
 * CREDIT_FEE_BEFORE_ROUND.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.wy
{
    /// <summary>
    /// Pellavel fee calculator for fees computed from this version on. It works out the
    /// new-registration charge (getNewFees) and the credit for the old registration
    /// (getCreditFees), and records every rate, lookup key and formula string in the response.
    /// </summary>
    public class PellavelFeeCalculator01102023 : PellavelFeeCalculator07152021
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(PellavelFeeCalculator01102023));

        /// <summary>
        /// Builds the new-registration fee from the vehicle's weight-group weight, registered
        /// months and new-jurisdiction travel percentage, writing each step into response. The
        /// weight, highway, electric and current registration parts are scaled by the rounded
        /// travel percentage. Back-fee amounts are added after that scaling, so they are not
        /// apportioned. The method returns nothing; its result is the response entries, ending with
        /// NEW_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String supplementType = query.getSupplementType();
            String serviceType = response.getServiceType();

            // The same suffix is appended to every debug line so that lines for one vehicle and
            // jurisdiction can be grouped in the log.
            String logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logKey);
            logger.Debug("Query = " + (query == null ? (String)null : query.ToString()) + logKey);
            logger.Debug("FleetBase = " + (fleet == null ? (String)null : fleet.ToString()) + logKey);
            logger.Debug("Jurisdiction = " + (jurisdiction == null ? (String)null : jurisdiction.ToString()) + logKey);
            logger.Debug("WeightGroup = " + (weightGroup == null ? (String)null : weightGroup.ToString()) + logKey);
            logger.Debug("VehicleBase = " + (vehicle == null ? (String)null : vehicle.ToString()) + logKey);


            // Any flag value other than "Y" is recorded as "N" here. The fee blocks below test for
            // "Y" and "N" separately, so only those two exact values fill in weight, highway,
            // overweight and registration amounts.
            if (fleet.getWyIntraStF().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "N");
            }


            // The maximum gross weight comes from the weight group for this jurisdiction. It is
            // both a lookup argument for the weight, highway and electric rates and the input to
            // the overweight step count.
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + weight);
            logger.Debug("MaximumRegisteredWeight = " + weight + logKey);

            // The raw percentage is stored before rounding. Every computation below uses the
            // rounded value.
            Double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentTravel);
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);

            Double purchasePrice = vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
            logger.Debug("purchasePrice = " + purchasePrice);

            // Years in service start from the model year, the purchase year and the fleet's
            // effective date, then go through addOneToYearInService with the query. The result
            // selects the registration fraction in the "Y" path.
            int yrsInService = getYearsInService(vehicle.getModelYear(), vehicle.getPurchaseDate().Year, fleet.getEffectiveDate());
            yrsInService = addOneToYearInService(query, yrsInService);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);
            logger.Debug("yrsInService :: " + yrsInService);

            // These start at zero so that any part not charged on the chosen path still adds
            // nothing to the totals and formula strings at the end.
            Double overWeightFee = 0D;
            Double countyFee = 0D;
            Double weightFee = 0D;
            Double hwyFee = 0D;
            Double electricFee = 0D;
            Double electricFeeRate = 0D;

            //  Intrastate Apportioned
            if ("N".Equals(fleet.getWyIntraStF()))
            {
                // The recorded key is the same sequence of arguments passed to getFeeRate on the
                // next line, concatenated, so the response shows exactly which rate row was asked
                // for.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
                logger.Debug("weightFee = " + weightFee + logKey);

                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
                // The highway fee uses the fixed fee type "TF" with the same weight and months. It
                // is looked up only on the "N" path, so hwyFee stays 0 when the flag is "Y".
                hwyFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE, "" + hwyFee);
                logger.Debug("hwyFee = " + hwyFee + logKey);

                if (weight > 80000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + weight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
                    // The step count is floor((weight - 80001) / 2000), matching the recorded
                    // formula. At weight 90000 that is floor(9999 / 2000) = 4. If roundFee1 leaves
                    // 4 unchanged, 6 months gives 4 × 75 × 6 / 12 = 150. A weight of exactly 80000
                    // skips this block, and 80001 gives 0 steps.
                    overWeightFee = roundFee1(Math.Floor((weight - 80000 - 1) / (double)2000)) * 75 * vehicle.getMonths() / 12;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                }
            }

            // These hold the registration and back-fee parts. They are declared outside the "Y"
            // block because the totals below read them on every path, where they stay 0 unless the
            // "Y" path sets them.
            Double calculatedRegistrationFee = 0D;
            Double calculatedOverRegistrationFee = 0D;
            Double calculatedRegisteredFees = 0D;
            Double backFeeRate = 0D;
            Double backPerUnitRegistrationFee = 0D;
            Double calculatedBackOverRegistrationFee = 0D;
            if ("Y".Equals(fleet.getWyIntraStF()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
                // On the intrastate path the weight fee comes from the fixed fee type "AF" and not
                // from getFeeType(false).
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
                logger.Debug("weightFee = " + weightFee + logKey);


                if (weight > 80000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + weight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
                    // Same step count as the other path, but charged at 25 per step: at weight
                    // 90000 and 12 months, 4 × 25 × 12 / 12 = 100, taking roundFee1 of 4 as 4.
                    overWeightFee = roundFee1(Math.Floor((weight - 80000 - 1) / (double)2000)) * 25 * vehicle.getMonths() / 12;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                }

                // Registration Fee
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                // The RF lookup passes the fixed weight 999999 in place of the vehicle's weight,
                // and the key on the previous line records that same value. The RF amount found
                // here is the flat part of the registration fee; the price-based part is added to
                // it further down.
                calculatedRegistrationFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + calculatedRegistrationFee);
                logger.Debug("regFees = " + calculatedRegistrationFee + logKey);

                // CalculatedRegistrationFee
                Double registrationRate = PellavelFeeCalculator08012017.getFractionForCalculation(yrsInService);
                // The price stays 0 only until one of the two branches below assigns it.
                Double priceValue = 0;

                // A Pellavel base uses the MSRP. Any other base uses the factory price.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                {
                    // The formula string shows the MSRP and the fraction before the 5.0 floor and
                    // the proration by months are applied below.
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, "" + calculatedRegistrationFee + "+(" + registrationRate + "*" + vehicle.getMsrpPrice() + ")");
                    priceValue = vehicle.getMsrpPrice();
                }
                else
                {
                    priceValue = vehicle.getFactoryPrice();
                    // The factory price is multiplied by the query's exchange rate only when the
                    // base is Manitoba and the "calc-canadian-fee-in-us-dollar" setting is false.
                    // Any other non-Pellavel base, or the setting being true, uses the factory
                    // price as given.
                    if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar") && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
                    {
                        Double exchangeRate = query.getExchangeRate();
                        logger.Debug("exchangeRate = " + exchangeRate);
                        priceValue *= exchangeRate;
                    }

                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, "" + calculatedRegistrationFee + "+(" + registrationRate + "*" + priceValue + ")");
                }

                // The price-based part is the years-in-service fraction times the chosen price. A
                // fraction of 0.02 on a 30000 price gives 600.
                calculatedOverRegistrationFee = registrationRate * priceValue;

                if (calculatedOverRegistrationFee < 5)
                {
                    // The yearly price-based part never falls below 5.0: a fraction of 0.01 on a
                    // price of 400 gives 4, which becomes 5.0 here. The floor is applied before
                    // proration, so a short term can still prorate below 5.
                    calculatedOverRegistrationFee = 5.0;
                }

                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_BEFORE, "" + calculatedOverRegistrationFee);

                // The annual county fee is kept before proration, so the back county fee can be
                // prorated from the full-year amount by back-fee months. It stays 0 for a
                // non-Pellavel base, and back fees run only for a Pellavel base in any case.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                {
                    countyFee = calculatedOverRegistrationFee;
                }

                // Proration by the vehicle's months happens after the floor and after the
                // full-year amount has been kept in countyFee.
                Double calculatedOverRegistrationFeeResult = PellavelFeeCalculator08012017.calculateProrate(calculatedOverRegistrationFee, vehicle.getMonths());

                calculatedOverRegistrationFee = calculatedOverRegistrationFeeResult;
                calculatedRegisteredFees = calculatedRegistrationFee + calculatedOverRegistrationFee;

                // This overwrites the NEW_VEHICLE_REGISTRATION_FEE entry set earlier to the flat
                // RF rate. From here on it holds the flat rate plus the prorated price-based part.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + calculatedRegisteredFees);

                // Back fees apply only to a Pellavel base, and only for add-vehicle,
                // new-registrant, NFL or TRF services. An add-vehicle service under error
                // correction also qualifies, which the service list already covers.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL)
                    && (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.TRF)
                        || StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
                {
                    // The back-fee weight and month count come from the vehicle and not from the
                    // weight group or the registered months. Both are recorded even when the month
                    // count is 0 and no back fee is charged.
                    int backFeeWeight = vehicle.getBackFeeWeight();
                    response.set(HandCalcKeys.NEW_BACK_FEE_WEIGHT, "" + backFeeWeight);
                    response.set(HandCalcKeys.NEW_BACK_FEE_MONTH, vehicle.getBackFeeMonth());
                    logger.Debug("NEW_BACK_FEE_WEIGHT = " + backFeeWeight + logKey);
                    // With zero or negative back-fee months no back rate is looked up, and
                    // backFeeRate, backPerUnitRegistrationFee and
                    // calculatedBackOverRegistrationFee all stay 0.
                    if (vehicle.getBackFeeMonth() > 0)
                    {
                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + backFeeWeight + vehicle.getBackFeeMonth() + true);
                        // The back weight fee uses the same "AF" lookup as the current weight fee,
                        // but with the back-fee weight and back-fee months in place of the
                        // vehicle's values.
                        backFeeRate = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), backFeeWeight, vehicle.getBackFeeMonth(), true);
                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE_TEMP, "" + backFeeRate);
                        if (backFeeWeight > 80000)
                        {
                            response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + backFeeWeight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getBackFeeMonth() + "/" + 12);
                            // The back overweight charge uses the 25-per-step rate, prorated by
                            // back-fee months. It is folded into backFeeRate, so
                            // NEW_BACK_FEE_RATE_TEMP keeps the rate without it and
                            // NEW_BACK_FEE_RATE the rate with it.
                            Double backOverWeightFee = roundFee1(Math.Floor((backFeeWeight - 80000 - 1) / (double)2000)) * 25 * vehicle.getBackFeeMonth() / 12;
                            response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FEE, "" + backOverWeightFee);
                            backFeeRate = backFeeRate + backOverWeightFee;
                        }

                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE, "" + backFeeRate);

                        response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getBackFeeMonth() + true);
                        // The back per-unit registration fee repeats the RF lookup with weight
                        // 999999, prorated over the back-fee months in place of the registered
                        // months.
                        backPerUnitRegistrationFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getBackFeeMonth(), true);
                        response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE, "" + backPerUnitRegistrationFee);
                        logger.Debug("regFees = " + backPerUnitRegistrationFee + logKey);

                        // The back county fee is the full-year floored price-based amount,
                        // prorated by back-fee months. countyFee is set only for a Pellavel base,
                        // which this block already requires.
                        calculatedBackOverRegistrationFee = PellavelFeeCalculator08012017.calculateProrate(countyFee, vehicle.getBackFeeMonth());
                        response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_BACK_REGISTRATION_FEE, "" + calculatedBackOverRegistrationFee);
                    }
                }
            }

            // The electric fee runs on both intrastate paths and on any other flag value. It uses
            // fee type EF and vehicle type AA with the vehicle's weight and months.
            if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
            {
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
                electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricFeeRate);
                electricFee = electricFeeRate;
            }

            // Calculate Fee_RATES STARTS
            // Weight fee
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFee + "+" + overWeightFee + ")*(" + percentTravel + "/100) + " + backFeeRate);
            // The weight and overweight fees are scaled by travel percentage, and then the back
            // weight fee is added in full. With weightFee 1000, overWeightFee 300, 50 percent
            // travel and backFeeRate 200, the result is 1300 × 0.5 + 200 = 850.
            Double weightFeeComputed = (weightFee + overWeightFee) * (percentTravel / 100);
            weightFeeComputed += backFeeRate;

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFeeComputed);
            logger.Debug("weightFeeComputed = " + weightFeeComputed + logKey);


            // Highway fee
            response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + hwyFee + ")*(" + percentTravel + "/100)");
            // The highway fee is scaled by travel percentage only, with no back-fee part. It is 0
            // whenever the "N" path did not run.
            Double highwayFeeComputed = hwyFee * (percentTravel / 100);
            response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, "" + highwayFeeComputed);

            logger.Debug("highwayFeeeComputed = " + highwayFeeComputed + logKey);

            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_COMPUTE, "" + electricFeeRate + "*(" + percentTravel + "/100)");
            // The electric rate is scaled like the other parts. It is 0 when the fuel type is not
            // electric.
            Double electricFeeComputed = electricFeeRate * (percentTravel / 100);
            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND, "" + electricFeeComputed);

            logger.Debug("electricFeeRateComputed = " + electricFeeComputed + logKey);

            // Registration Fee
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, "(" + calculatedRegisteredFees + ")*(" + percentTravel + "/100) + Back County Fee + " + (calculatedBackOverRegistrationFee + backPerUnitRegistrationFee));
            // The current registration total is scaled by travel percentage. The back county fee
            // and the back per-unit registration fee are then added in full, matching the string
            // recorded just above.
            Double cntyRegistrationFeeCompute = ((calculatedRegisteredFees) * (percentTravel / 100));
            cntyRegistrationFeeCompute = cntyRegistrationFeeCompute + calculatedBackOverRegistrationFee + backPerUnitRegistrationFee;
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + cntyRegistrationFeeCompute);
            logger.Debug("cntyRegistrationFeeCompute = " + cntyRegistrationFeeCompute + logKey);

            // newFees
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + hwyFee + "+" + overWeightFee + "+" + calculatedRegisteredFees + "+" + electricFee + ")*(" + percentTravel + "/100) + Total Back Fee Penalty + " + (backFeeRate + calculatedBackOverRegistrationFee + backPerUnitRegistrationFee));
            // The new fee is the sum of the four computed parts, each already scaled and carrying
            // its back-fee additions. It is stored unrounded, and this method applies no rounding
            // to it.
            Double newFees = weightFeeComputed + highwayFeeComputed + cntyRegistrationFeeCompute + electricFeeComputed;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + logKey);

            logger.Debug("VehicleFeeResponse = " + (response == null ? (String)null : response.ToString()) + logKey);
            logger.Debug("EXIT" + logKey);
        }

        /// <summary>
        /// Computes the credit for the vehicle's old registration with the same structure as
        /// getNewFees, but with the old travel percentage. It has no back fees and keeps no
        /// full-year county amount. When the vehicle has no registered months, every component is
        /// skipped and a credit of 0 is recorded.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logKey);
            logger.Debug("Query = " + (query == null ? (String)null : query.ToString()) + logKey);
            logger.Debug("FleetBase = " + (fleet == null ? (String)null : fleet.ToString()) + logKey);
            logger.Debug("Jurisdiction = " + (jurisdiction == null ? (String)null : jurisdiction.ToString()) + logKey);
            logger.Debug("WeightGroup = " + (weightGroup == null ? (String)null : weightGroup.ToString()) + logKey);
            logger.Debug("VehicleBase = " + (vehicle == null ? (String)null : vehicle.ToString()) + logKey);

            Double oldFees = 0D;
            Double weightFeeComputed = 0D; // For Old Vehicles
            Double oldElectricFee = 0D;

            // Everything, including the intrastate flag entry and the weight lookup, is skipped
            // unless months is positive. oldFees then stays 0 for the entry written after this
            // block.
            if (vehicle.getMonths() > 0)
            {
                //  Intrastate Apportioned
                if (fleet.getWyIntraStF().Equals("Y"))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "N");
                }

                // The weight comes from the same weight-group lookup as in getNewFees. It drives
                // the weight, highway and electric rate lookups and the overweight step count.
                int gcmwJ = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + gcmwJ);
                logger.Debug("MaximumRegisteredWeight = " + gcmwJ + logKey);

                // The old travel percentage replaces the new one here. As in getNewFees, the raw
                // value is recorded and the rounded value is used.
                Double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentTravel);
                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);

                Double purchasePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
                logger.Debug("purchasePrice = " + purchasePrice);

                int yrsInService = getYearsInService(vehicle.getModelYear(), vehicle.getPurchaseDate().Year, fleet.getEffectiveDate());
                yrsInService = addOneToYearInService(query, yrsInService);
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);
                logger.Debug("yrsInService :: " + yrsInService);

                Double overRegistrationRate = 0D;
                Double overWeightFee = 0D;
                Double cntyRegistrationFee = 0D;
                Double hwyFee = 0D;
                Double electricFeeRate = 0D;

                ///  Intrastate Apportioned
                if ("N".Equals(fleet.getWyIntraStF()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + gcmwJ + vehicle.getMonths() + true);
                    // Despite its name, weightFeeComputed holds the raw looked-up weight rate. The
                    // apportioned weight fee is weightFeeComputedTemp below.
                    weightFeeComputed = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), gcmwJ, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFeeComputed);
                    logger.Debug("weightFee = " + weightFeeComputed + logKey);

                    response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + gcmwJ + vehicle.getMonths() + true);
                    hwyFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), gcmwJ, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE, "" + hwyFee);
                    logger.Debug("hwyFee = " + hwyFee + logKey);

                    if (gcmwJ > 80000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + gcmwJ + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
                        // Same step formula and 75-per-step rate as the new-fee "N" path, prorated
                        // by the vehicle's months.
                        overWeightFee = roundFee1(Math.Floor((gcmwJ - 80000 - 1) / (double)2000)) * 75 * vehicle.getMonths() / 12;
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                    }
                }

                if ("Y".Equals(fleet.getWyIntraStF()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + gcmwJ + vehicle.getMonths() + true);
                    // The intrastate credit path mirrors the new-fee "Y" path: an AF weight fee,
                    // 25 per overweight step, and an RF registration fee plus a price-based part.
                    weightFeeComputed = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), gcmwJ, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFeeComputed);
                    logger.Debug("weightFee = " + weightFeeComputed + logKey);

                    if (gcmwJ > 80000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + gcmwJ + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
                        overWeightFee = roundFee1(Math.Floor((gcmwJ - 80000 - 1) / (double)2000)) * 25 * vehicle.getMonths() / 12;
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                    }

                    // Registration Fee
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                    // The flat RF rate is looked up with weight 999999. This first
                    // OLD_VEHICLE_REGISTRATION_FEE entry is later overwritten with the full
                    // registration total.
                    overRegistrationRate = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + overRegistrationRate);
                    logger.Debug("regFees = " + overRegistrationRate + logKey);

                    Double registrationRate = PellavelFeeCalculator08012017.getFractionForCalculation(yrsInService);
                    Double priceValue = 0;

                    // The price is chosen as in getNewFees: MSRP for a Pellavel base, otherwise
                    // the factory price, converted for a Manitoba base unless the US-dollar
                    // setting is on.
                    if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, "" + overRegistrationRate + "+(" + registrationRate + "*" + vehicle.getMsrpPrice() + ")");
                        priceValue = vehicle.getMsrpPrice();
                    }
                    else
                    {
                        priceValue = vehicle.getFactoryPrice();
                        if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar") && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
                        {
                            Double exchangeRate = query.getExchangeRate();
                            logger.Debug("exchangeRate = " + exchangeRate);
                            priceValue = priceValue * exchangeRate;
                        }

                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, "" + overRegistrationRate + "+(" + registrationRate + "*" + priceValue + ")");
                    }

                    Double calculatedOverRegistrationFee = registrationRate * priceValue;

                    if (calculatedOverRegistrationFee < 5)
                    {
                        // The yearly price-based part is floored at 5.0 before proration, as for
                        // new fees.
                        calculatedOverRegistrationFee = 5.0;
                    }

                    // Unlike getNewFees, no full-year copy is kept, because the credit has no back
                    // county fee to prorate from it.
                    Double calculatedOverRegistrationFeeResult = PellavelFeeCalculator08012017.calculateProrate(calculatedOverRegistrationFee, vehicle.getMonths());

                    calculatedOverRegistrationFee = calculatedOverRegistrationFeeResult;

                    // The registration total is the flat RF rate plus the prorated price-based
                    // part. It remains 0 unless the flag is "Y".
                    cntyRegistrationFee = overRegistrationRate + calculatedOverRegistrationFee;

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + cntyRegistrationFee);
                }

                // The electric credit uses the same EF and AA lookup with the old weight and
                // months. It applies regardless of the intrastate flag.
                if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                {
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + gcmwJ + vehicle.getMonths() + true);
                    electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), gcmwJ, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricFeeRate);
                    oldElectricFee = electricFeeRate;
                }

                // Calcualte Fee_RATES STARTS
                // Weight fee
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFeeComputed + "+" + overWeightFee + ")*(" + percentTravel + "/100)");
                // The weight and overweight fees are scaled by the old travel percentage. No back
                // fee is added here, unlike the new-fee computation.
                Double weightFeeComputedTemp = ((weightFeeComputed + overWeightFee) * (percentTravel / 100));

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFeeComputedTemp);
                logger.Debug("weightFeeComputed = " + weightFeeComputedTemp + logKey);

                // Highway fee
                response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + hwyFee + ")*(" + percentTravel + "/100)");
                Double highwayFeeComputed = (hwyFee * (percentTravel / 100));
                response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, "" + highwayFeeComputed);
                logger.Debug("highwayFeeeComputed = " + highwayFeeComputed + logKey);

                // The electric rate is scaled by the old travel percentage and is 0 for a
                // non-electric vehicle.
                Double electricFeeRateComputed = (electricFeeRate * (percentTravel / 100));
                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_COMPUTE, "" + electricFeeRate + "*(" + percentTravel + "/100)");
                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, "" + electricFeeRateComputed);
                logger.Debug("ElectricFeeComputed = " + electricFeeRateComputed + logKey);

                // Registration Fee
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_COMPUTE, "(" + cntyRegistrationFee + ")*(" + percentTravel + "/100)");
                // The registration total is scaled by travel percentage with nothing added after
                // it.
                Double cntyRegistrationFeeCompute = ((cntyRegistrationFee) * (percentTravel / 100));
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + cntyRegistrationFeeCompute);
                logger.Debug("cntyRegistrationFeeCompute = " + cntyRegistrationFeeCompute + logKey);

                // oldFees
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFeeComputed + "+" + hwyFee + "+" + overWeightFee + "+" + cntyRegistrationFee + "+" + oldElectricFee + ")*(" + percentTravel + "/100)");

                // The credit is the sum of the four scaled parts. It is not rounded in this
                // method.
                oldFees = weightFeeComputedTemp + highwayFeeComputed + cntyRegistrationFeeCompute + electricFeeRateComputed;
            }

            // This entry is written on every call, so a vehicle with no months still gets an
            // explicit credit of 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + logKey);

            logger.Debug("VehicleFeeResponse = " + (response == null ? (String)null : response.ToString()) + logKey);
            logger.Debug("EXIT" + logKey);
        }
    }
}
