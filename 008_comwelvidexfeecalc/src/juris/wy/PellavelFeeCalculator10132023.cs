/*
 * Computes a vehicle's new fees and its credit fees for the Pellavel jurisdiction. It fills a
 * VehicleFeeResponse with each looked-up rate, the lookup key that produced it, readable formula
 * strings and the resulting amounts. getNewFees and getCreditFees take the same path: choose the
 * lookup weight, branch on the fleet's intrastate flag, look up weight, highway, registration and
 * electric rates through getFeeRate, scale them by the rounded travel percentage and sum them. The
 * registration fee includes a price-based amount built from PellavelFeeCalculator08012017's
 * fraction and proration helpers, with a floor of 5. Only getNewFees adds back fees, and it adds
 * them after the percentage scaling. The two methods share no state other than the static logger,
 * and each writes its own NEW_ or OLD_/CREDIT_ keys.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.wy
{
    /// <summary>
    /// Overrides the two fee entry points of PellavelFeeCalculator01102023. The unqualified helpers
    /// it calls, such as getFeeRate, roundFee1, roundPercentageTravel and getYearsInService, come
    /// from its base classes.
    /// </summary>
    public class PellavelFeeCalculator10132023 : PellavelFeeCalculator01102023
    {
        /// <summary>
        /// Shared by both methods. Most messages end with debugKey(vehicle, jurisdiction), which
        /// ties each entry to one vehicle and jurisdiction.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(PellavelFeeCalculator10132023));


        /// <summary>
        /// Fills response with the new-fee breakdown and total for one vehicle; nothing is
        /// returned. Each rate comes from getFeeRate, and its lookup key is written just before the
        /// call. The weight, highway, registration and electric parts are scaled by the rounded
        /// travel percentage, while back weight and back registration fees are added unscaled. The
        /// final sum goes to NEW_FEE_BEFORE_ROUND. If the intrastate flag is neither "Y" nor "N",
        /// neither fee branch runs, so weight, highway, over-weight and registration all stay 0.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string suppType = query.getSupplementType();
            // The service type comes from the response rather than the query, and it is consulted
            // only in the back-fee condition.
            string serviceType = response.getServiceType();
            string logKey = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + logKey);

            logger.Debug("Query = " + query + logKey);
            logger.Debug("FleetBase = " + fleet + logKey);
            logger.Debug("Jurisdiction = " + jurisdiction + logKey);
            logger.Debug("WeightGroup = " + weightGroup + logKey);
            logger.Debug("VehicleBase = " + vehicle + logKey);


            // The allowed flag is written as "Y" only for an exact, case-sensitive "Y". Any other
            // value, including a lower-case "y", records "N".
            if (fleet.getWyIntraStF().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "N");
            }


            //calculate the maximum gross weight
            int grossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            // grossWeight is recorded for every vehicle. It is also used unchanged for the
            // electric fee lookup, even when tempQueryWeight is the unladen weight.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, grossWeight.ToString());

            logger.Debug("MaximumRegisteredWeight = " + grossWeight + logKey);

            //calculate Percentage of travel in Pellavel
            double percentage = jurisdiction.getPercentTravelNew();
            // The response records the unrounded percentage. Every later scaling, and every
            // formula string, uses the value after roundPercentageTravel.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentage);

            //round Percentage of travel in Pellavel
            percentage = roundPercentageTravel(percentage);
            logger.Debug("After rounding Mileage Percentage = " + percentage);

            //Vehicle Information
            double vehiclePurchasePrice = vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + vehiclePurchasePrice);
            logger.Debug("purchasePrice = " + vehiclePurchasePrice);


            //calculate years in service
            int yrsInService = getYearsInService(vehicle.getModelYear(), vehicle.getPurchaseDate().Year, fleet.getEffectiveDate());
            // addOneToYearInService may adjust the count based on the query. The adjusted value
            // feeds getFractionForCalculation in the intrastate branch.
            yrsInService = addOneToYearInService(query, yrsInService);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);
            logger.Debug("yrsInService :: " + yrsInService);
            int vehicleUnladenWeight = vehicle.getUnladenWeight();
            response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + vehicleUnladenWeight);
            logger.Debug("VehicleUnlaedenWeight = " + vehicleUnladenWeight);

            // All amounts start at 0, so parts the branches below do not set contribute nothing to
            // the final sums. Examples are highway for intrastate fleets, registration and back
            // fees for interstate ones, and electric for other fuels.
            double weightFee = 0;
            double weightFeeComputed = 0;
            double regFee = 0;
            double regFeeComputed = 0;
            double higwayFee = 0;
            double higwayFeeComputed = 0;
            double overWeightFee = 0;
            double newFees = 0;
            double regFeeRate = 0;
            double backFees = 0;
            double electricFees = 0;
            double electricFeesComputed = 0;
            int tempQueryWeight = 0;

            // Picks the lookup weight. TOW or PICK body styles (compared case-insensitively),
            // wreckers and IsMobileHomeTotor vehicles use the unladen weight; all others use the
            // maximum gross weight. For example, a PICK body with gross 26,000 and unladen 5,000
            // is looked up at 5,000.
            if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
            {
                if (!vehicle.IsWrecker && !vehicle.IsMobileHomeTotor)
                {
                    tempQueryWeight = grossWeight;
                }
                else
                {
                    tempQueryWeight = vehicleUnladenWeight;
                }
            }
            else
            {
                tempQueryWeight = vehicleUnladenWeight;
            }


            // Interstate path: looks up a weight fee with the fee type from getFeeType(false) and
            // a TF highway fee, both at tempQueryWeight for vehicle.getMonths(). No registration
            // fee is computed on this path.
            if ("N".Equals(fleet.getWyIntraStF()))
            {

                // Each *_KEY entry joins the same arguments passed to the following getFeeRate
                // call, in the same order, so the recorded key matches the lookup. Changing one
                // without the other makes the two disagree.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tempQueryWeight + vehicle.getMonths() + true);
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tempQueryWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);

                logger.Debug("weightFee = " + weightFee + logKey);
                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tempQueryWeight + vehicle.getMonths() + true);
                higwayFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tempQueryWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE, "" + higwayFee);
                logger.Debug("hwyFee = " + higwayFee + logKey);

                // Over-weight applies only strictly above 80,000. The step count is floor((weight
                // − 80,001) / 2,000): 82,000 gives 0, 82,001 gives 1 and 84,000 gives
                // floor(1.9995) = 1. That count goes through roundFee1, is multiplied by 75 and is
                // prorated by months/12, so 6 months halves it.
                if (tempQueryWeight > 80000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + tempQueryWeight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
                    // The subtraction is integer arithmetic, and the (double)2000 cast makes the
                    // division fractional so that Math.Floor does the truncation. The (double)12
                    // keeps partial-year proration from being cut to a whole number.
                    overWeightFee = roundFee1(Math.Floor((tempQueryWeight - 80000 - 1) / ((double)2000))) * 75 * vehicle.getMonths() / (double)12;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                }
            }



            // These three stay 0 unless the back-fee block runs. The totals below add them
            // unconditionally, so leaving them at 0 is what keeps back fees out of the result.
            double backPerUnitRegFee = 0;
            double backPerFleetRegFee = 0;
            double legislativeBackPerUnitRegFee = 0;

            // Intrastate path: the weight fee uses fee type AF and a multiplier of 25 per
            // over-weight step instead of 75. There is no highway fee, and registration is a flat
            // RF rate plus a price-based amount.
            if ("Y".Equals(fleet.getWyIntraStF()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tempQueryWeight + vehicle.getMonths() + true);
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tempQueryWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
                logger.Debug("weightFee = " + weightFee + logKey);
                if (tempQueryWeight > 80000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + tempQueryWeight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
                    // Uses the same stepping as the interstate case at 25 per step. A weight of
                    // 90,000 gives floor(9,999/2,000) = 4 steps, then roundFee1 of 4, times 25 and
                    // times months/12.
                    overWeightFee = roundFee1(Math.Floor((tempQueryWeight - 80000 - 1) / ((double)2000))) * 25 * vehicle.getMonths() / (double)12;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                }
                // The RF lookup passes a fixed 999999 in the weight position instead of
                // tempQueryWeight. The back per-unit RF lookup below does the same, using back-fee
                // months.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                regFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + regFee);
                logger.Debug("regFees = " + regFee + logKey);

                // The fraction depends on the adjusted years in service and is multiplied by the
                // price chosen next.
                double fractionForCalculation = PellavelFeeCalculator08012017.getFractionForCalculation(yrsInService);
                double purchasePriceForCalc = 0;
                // A Pellavel base uses the MSRP. Any other base uses the factory price.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, regFee + "+(" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ")");
                    purchasePriceForCalc = vehicle.getMsrpPrice();
                }
                else
                {
                    purchasePriceForCalc = vehicle.getFactoryPrice();
                    // For a non-Pellavel base, the factory price is multiplied by the query's
                    // exchange rate only when the "calc-canadian-fee-in-us-dollar" flag is false
                    // and the base is Manitoba. Any other base, or a true flag, leaves the factory
                    // price as it is. The formula string is written after this step, so it shows
                    // the converted price.
                    if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar"))
                    {
                        if (StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
                        {
                            double exchangeRate = query.getExchangeRate();
                            logger.Debug("exchangeRate = " + exchangeRate);
                            purchasePriceForCalc = purchasePriceForCalc * exchangeRate;
                        }
                    }
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, regFee + "+(" + fractionForCalculation + "*" + purchasePriceForCalc + ")");
                }
                // This is the price-based amount before proration, with a floor of 5. A fraction
                // of 0.01 on a price of 300 gives 3, which is raised to 5, while 0.01 on 20,000
                // gives 200, which is kept. A zero price still yields 5.
                regFeeRate = fractionForCalculation * purchasePriceForCalc;
                if (regFeeRate < 5)
                {
                    regFeeRate = 5;
                }
                // NEW_VEHICLE_REGISTRATION_FEE_BEFORE holds the floored amount before proration.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_BEFORE, "" + regFeeRate);
                // The unprorated price-based amount is kept only for a Pellavel base. It feeds the
                // county back fee, which is prorated separately by back-fee months.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                {
                    legislativeBackPerUnitRegFee = regFeeRate;
                }
                // calculateProrate scales the floored amount by vehicle.getMonths(). regFeeRate is
                // then overwritten with the prorated value, which is why the unprorated amount had
                // to be copied into legislativeBackPerUnitRegFee first.
                double prorateAmount = PellavelFeeCalculator08012017.calculateProrate(regFeeRate, vehicle.getMonths());

                regFeeRate = prorateAmount;
                // Registration is the flat RF rate plus the prorated price-based amount.
                // NEW_VEHICLE_REGISTRATION_FEE, first set to the flat rate alone, is overwritten
                // here with the sum.
                regFeeComputed = regFee + regFeeRate;
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + regFeeComputed);

                // Back fees apply only to a Pellavel base on add-vehicle, new-registrant, NFL or
                // TRF services, or on an error-correction add-vehicle. They also require
                // intrastate fleets, because this block sits inside the "Y" branch.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL) && (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.TRF) || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))))
                {
                    // Back-fee weight and month are recorded whenever the service qualifies, even
                    // when the month count is 0 and no back fee is computed afterwards.
                    int backFeeWeight = vehicle.getBackFeeWeight();
                    response.set(HandCalcKeys.NEW_BACK_FEE_WEIGHT, "" + backFeeWeight);
                    response.set(HandCalcKeys.NEW_BACK_FEE_MONTH, vehicle.getBackFeeMonth());
                    logger.Debug("NEW_BACK_FEE_WEIGHT = " + backFeeWeight + logKey);

                    // With zero or negative back-fee months the block is skipped, so backFees,
                    // backPerUnitRegFee and backPerFleetRegFee stay 0 even for a qualifying
                    // service.
                    if (vehicle.getBackFeeMonth() > 0)
                    {

                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + backFeeWeight + vehicle.getBackFeeMonth() + true);

                        // The back weight fee uses AF at the separate back-fee weight and back-fee
                        // months, not at tempQueryWeight and vehicle.getMonths().
                        backFees = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), backFeeWeight, vehicle.getBackFeeMonth(), true);

                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE_TEMP, "" + backFees);
                        // Back over-weight uses the same 25-per-step rule, prorated by back-fee
                        // months. For 86,000 with 3 back months, floor(5,999/2,000) = 2 steps,
                        // then roundFee1 of 2 × 25 × 3/12. The result is added into backFees, so
                        // NEW_BACK_FEE_RATE holds the combined amount while NEW_BACK_FEE_RATE_TEMP
                        // keeps the lookup alone.
                        if (backFeeWeight > 80000)
                        {
                            response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + backFeeWeight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getBackFeeMonth() + "/" + 12);
                            double backOverWeightFee = roundFee1(Math.Floor((backFeeWeight - 80000 - 1) / ((double)2000))) * 25 * vehicle.getBackFeeMonth() / (double)12;
                            response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FEE, "" + backOverWeightFee);
                            backFees += backOverWeightFee;
                        }
                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE, "" + backFees);
                        //BackPer Unit RF
                        response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getBackFeeMonth() + true);

                        // Per-unit back registration is the flat RF rate for the back-fee months
                        // only, with no price-based part.
                        backPerUnitRegFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getBackFeeMonth(), true);

                        response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE, "" + backPerUnitRegFee);

                        logger.Debug("regFees = " + backPerUnitRegFee + logKey);
                        //COUNTY FEE Computation for Back fee
                        backPerFleetRegFee = PellavelFeeCalculator08012017.calculateProrate(legislativeBackPerUnitRegFee, vehicle.getBackFeeMonth());
                        // The amount prorated just above is never the initial 0 here. This block
                        // requires a Pellavel base, which is the only case that sets
                        // legislativeBackPerUnitRegFee, and that value was already floored at 5.
                        response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_BACK_REGISTRATION_FEE, "" + backPerFleetRegFee);
                    }

                }

            }

            // The electric fee applies under either fleet flag when the fuel type matches ELECTRIC
            // case-insensitively. The lookup uses fee type EF, vehicle type AA, grossWeight and
            // the vehicle's months, and the rate is stored in the response as a number, not a
            // string.
            if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
            {
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossWeight + vehicle.getMonths() + true);
                electricFees = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricFees);
                electricFeesComputed = electricFees;
            }
            //Weight Fee Computation
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFee + "+" + overWeightFee + ")*(" + percentage + "/" + 100 + ") + " + backFees);
            // Back weight fees are added after the percentage scaling, so the travel percentage
            // does not reduce them. For example, weight 1,200, over-weight 150, a rounded
            // percentage of 40 and back fees of 300 give 1,350 × 0.4 + 300 = 840.
            weightFeeComputed = (weightFee + overWeightFee) * (percentage / (double)100);
            weightFeeComputed += backFees;

            // The AFTER_ROUND keys receive the computed value as is; this method rounds only the
            // percentage and the over-weight step count.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFeeComputed);
            logger.Debug("weightFeeComputed = " + weightFeeComputed + logKey);

            //Highway Fee Computation
            response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + higwayFee + ")*(" + percentage + "/" + 100 + ")");
            // The highway amount is 0 for intrastate fleets, because the highway rate is looked up
            // only in the interstate branch.
            higwayFeeComputed = higwayFee * (percentage / (double)100);
            response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, "" + higwayFeeComputed);
            logger.Debug("highwayFeeeComputed = " + higwayFeeComputed + logKey);

            //Electric Fee Computation
            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_COMPUTE, electricFees + "*(" + percentage + "/" + 100 + ")");
            // Uses the same scaling as the other parts; the amount is 0 when the fuel type is not
            // electric.
            double electricFeesTotalComputed = electricFees * (percentage / (double)100);
            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND, "" + electricFeesTotalComputed);
            logger.Debug("electricFeeRateComputed = " + electricFeesTotalComputed + logKey);

            //Registration fee Computation
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, "(" + regFeeComputed + ")*(" + percentage + "/" + 100 + ") + Back County Fee + " + (backPerFleetRegFee + backPerUnitRegFee));
            // Only regFeeComputed is scaled; the county back fee and the per-unit back fee are
            // added in full. Registration 250 at 40 percent plus back fees of 20 and 15 gives 100
            // + 35 = 135.
            double cntyRegistrationFeeCompute = regFeeComputed * (percentage / (double)100);
            cntyRegistrationFeeCompute += backPerFleetRegFee;
            cntyRegistrationFeeCompute += backPerUnitRegFee;

            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + cntyRegistrationFeeCompute);
            logger.Debug("cntyRegistrationFeeCompute = " + cntyRegistrationFeeCompute + logKey);

            //Total Fee Computation
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + higwayFee + "+" + overWeightFee + "+" + regFeeComputed + "+" + electricFeesComputed + ")*(" + percentage + "/" + 100 + ") + Total Back Fee Penalty + " + (backFees + backPerFleetRegFee + backPerUnitRegFee));
            // The total sums the four scaled parts. Back weight fees arrive through
            // weightFeeComputed, and both back registration fees arrive through
            // cntyRegistrationFeeCompute, which matches the NEW_FEE_COMPUTE string that lists the
            // back amounts separately.
            newFees = weightFeeComputed + higwayFeeComputed + cntyRegistrationFeeCompute + electricFeesTotalComputed;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + logKey);

            logger.Debug("VehicleFeeResponse = " + response + logKey);


            logger.Debug("EXIT" + logKey);
        }


        /// <summary>
        /// Computes a credit amount with the same rate lookups as getNewFees, but it reads
        /// getPercentTravelOld and writes OLD_ and CREDIT_ keys. It has no back fees and keeps no
        /// unprorated registration amount. When vehicle.getMonths() is 0 or less, it skips all
        /// lookups and records a credit of 0.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logKey);

            logger.Debug("Query = " + query + logKey);
            logger.Debug("FleetBase = " + fleet + logKey);
            logger.Debug("Jurisdiction = " + jurisdiction + logKey);
            logger.Debug("WeightGroup = " + weightGroup + logKey);
            logger.Debug("VehicleBase = " + vehicle + logKey);


            double oldCreditFee = 0.0;
            double weightFee = 0.0;
            double weightFeeComputed = 0.0;
            double regFee = 0.0;
            double regFeeComputed = 0.0;
            double higwayFee = 0.0;
            double higwayFeeComputed = 0.0;
            double electricFees = 0.0;
            double electricFeesComputed = 0.0;
            double newElectricFees = 0.0;

            double overWeightFee = 0.0;

            // Every lookup and proration below depends on months. A vehicle without positive
            // months therefore gets only CREDIT_FEE_BEFORE_ROUND, set to 0, and none of the OLD_
            // keys.
            if (vehicle.getMonths() > 0)
            {
                if (fleet.getWyIntraStF().Equals("Y"))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "N");
                }
                //calculate the maximum gross weight
                int grossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                int vehicleUnladenWeight = vehicle.getUnladenWeight();
                // The recorded weight depends only on body style and IsWrecker; the lookup weight
                // is chosen separately below, where IsMobileHomeTotor also counts. Unlike
                // getNewFees, only one of the two weight keys is written.
                if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
                {
                    if (!vehicle.IsWrecker)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + grossWeight);
                        logger.Debug("MaximumRegisteredWeight = " + grossWeight + logKey);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + vehicleUnladenWeight);
                        logger.Debug("VehicleUnlaedenWeight = " + vehicleUnladenWeight);
                    }
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + vehicleUnladenWeight);
                    logger.Debug("VehicleUnlaedenWeight = " + vehicleUnladenWeight);
                }

                // Uses the old travel percentage. As in getNewFees, the unrounded value is
                // recorded and the rounded value is used.
                double percentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentage);
                percentage = roundPercentageTravel(percentage);
                logger.Debug("After rounding Mileage Percentage = " + percentage);

                //Vehicle Information
                double vehiclePurchasePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + vehiclePurchasePrice);
                logger.Debug("purchasePrice = " + vehiclePurchasePrice);

                //calculate years in service
                int yrsInService = getYearsInService(vehicle.getModelYear(), vehicle.getPurchaseDate().Year, fleet.getEffectiveDate());
                yrsInService = addOneToYearInService(query, yrsInService);
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);
                logger.Debug("yrsInService :: " + yrsInService);
                // Applies the same lookup-weight rule as getNewFees: TOW or PICK body styles,
                // wreckers and IsMobileHomeTotor vehicles use the unladen weight, and all others
                // use the gross weight.
                int tempQueryWeight = 0;
                if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
                {
                    if (!vehicle.IsWrecker && !vehicle.IsMobileHomeTotor)
                    {
                        tempQueryWeight = grossWeight;
                    }
                    else
                    {
                        tempQueryWeight = vehicleUnladenWeight;
                    }
                }
                else
                {
                    tempQueryWeight = vehicleUnladenWeight;
                }
                // The interstate credit mirrors the new-fee branch: a getFeeType(false) weight
                // fee, a TF highway fee and 75 per 2,000 step over 80,000, all for
                // vehicle.getMonths().
                if ("N".Equals(fleet.getWyIntraStF()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tempQueryWeight + vehicle.getMonths() + true);
                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tempQueryWeight, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
                    logger.Debug("weightFee = " + weightFee + logKey);
                    response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tempQueryWeight + vehicle.getMonths() + true);
                    higwayFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tempQueryWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE, "" + higwayFee);
                    logger.Debug("hwyFee = " + higwayFee + logKey);
                    if (tempQueryWeight > 80000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + tempQueryWeight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
                        overWeightFee = roundFee1(Math.Floor((tempQueryWeight - 80000 - 1) / ((double)2000))) * 75 * vehicle.getMonths() / (double)12;
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                    }
                }

                //Weight Fee Computation
                if ("Y".Equals(fleet.getWyIntraStF()))
                {
                    // The intrastate credit mirrors getNewFees: an AF weight fee, 25 per step over
                    // 80,000, and a flat RF registration plus the prorated price-based amount.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tempQueryWeight + vehicle.getMonths() + true);
                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tempQueryWeight, vehicle.getMonths(), true);


                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
                    logger.Debug("weightFee = " + weightFee + logKey);

                    if (tempQueryWeight > 80000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + tempQueryWeight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
                        overWeightFee = roundFee1(Math.Floor((tempQueryWeight - 80000 - 1) / ((double)2000))) * 25 * vehicle.getMonths() / (double)12;
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                    regFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + regFee);
                    logger.Debug("regFees = " + regFee + logKey);

                    // The price-based part repeats getNewFees. It uses the MSRP for a Pellavel
                    // base, and otherwise the factory price, multiplied by the exchange rate for
                    // Manitoba when the config flag is false.
                    double fractionForCalculation = PellavelFeeCalculator08012017.getFractionForCalculation(yrsInService);
                    double purchasePriceForCalc = 0;
                    if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, regFee + "+(" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ")");
                        purchasePriceForCalc = vehicle.getMsrpPrice();
                    }
                    else
                    {
                        purchasePriceForCalc = vehicle.getFactoryPrice();
                        if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar"))
                        {
                            if (StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
                            {
                                double exchangeRate = query.getExchangeRate();
                                logger.Debug("exchangeRate = " + exchangeRate);
                                purchasePriceForCalc = purchasePriceForCalc * exchangeRate;
                            }
                        }
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, regFee + "+(" + fractionForCalculation + "*" + purchasePriceForCalc + ")");
                    }
                    // Applies the floor and then proration, as in getNewFees. A price-based amount
                    // of 3 becomes 5 before calculateProrate applies vehicle.getMonths().
                    double regFeeRate = fractionForCalculation * purchasePriceForCalc;
                    if (regFeeRate < 5)
                    {
                        regFeeRate = 5;
                    }
                    double prorateAmount = PellavelFeeCalculator08012017.calculateProrate(regFeeRate, vehicle.getMonths());
                    regFeeRate = prorateAmount;


                    regFeeComputed = regFee + regFeeRate;
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + regFeeComputed);
                }

                //ELECTRIC FEE

                if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                {
                    // The electric credit uses the gross weight and months exactly as the new-fee
                    // lookup does, recorded under the matching OLD_ keys.
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossWeight + vehicle.getMonths() + true);
                    electricFees = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricFees);
                    electricFeesComputed = electricFees;
                }
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFee + "+" + overWeightFee + ")*(" + percentage + "/" + 100 + ")");
                weightFeeComputed = (weightFee + overWeightFee) * (percentage / (double)100);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFeeComputed);
                logger.Debug("weightFeeComputed = " + weightFeeComputed + logKey);

                //Highway Fee Computation
                response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + higwayFee + ")*(" + percentage + "/" + 100 + ")");
                higwayFeeComputed = higwayFee * (percentage / (double)100);
                response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, "" + higwayFeeComputed);
                logger.Debug("highwayFeeeComputed = " + higwayFeeComputed + logKey);
                //Electric Fee Computation

                newElectricFees = (electricFees * (percentage / (double)100));
                // newElectricFees is 0 for vehicles that are not electric, because electricFees
                // keeps its initial value.
                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_COMPUTE, electricFees + "*(" + percentage + "/" + 100 + ")");
                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, "" + newElectricFees);
                logger.Debug("ElectricFeeComputed = " + newElectricFees + logKey);


                //Registration fee Computation
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_COMPUTE, "(" + regFeeComputed + ")*(" + percentage + "/" + 100 + ")");
                // Only the registration figure is scaled, and nothing is added afterwards because
                // the credit path has no back fees.
                double cntyRegistrationFeeCompute = regFeeComputed * (percentage / (double)100);
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + cntyRegistrationFeeCompute);
                logger.Debug("cntyRegistrationFeeCompute = " + cntyRegistrationFeeCompute + logKey);


                //Total Fee Computation
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + higwayFee + "+" + overWeightFee + "+" + regFeeComputed + "+" + electricFeesComputed + ")*(" + percentage + "/" + 100 + ")");
                // The credit is the sum of the four scaled parts. For example, weight 600, highway
                // 0, registration 100 and electric 50 at 40 percent give 240 + 0 + 40 + 20 = 300.
                oldCreditFee = weightFeeComputed + higwayFeeComputed + cntyRegistrationFeeCompute + newElectricFees;
            }
            // Written outside the months check, so the response always carries a credit value, 0
            // when months are not positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldCreditFee);


            logger.Debug("oldFees = " + oldCreditFee + logKey);
            logger.Debug("VehicleFeeResponse = " + response + logKey);

            logger.Debug("EXIT" + logKey);
        }
    }
}
