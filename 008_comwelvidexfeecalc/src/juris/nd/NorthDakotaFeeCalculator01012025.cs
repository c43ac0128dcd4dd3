/*
 * Computes North Dakota registration fees for one fleet vehicle in two passes: a new-fee charge
 * and a credit for the old registration. Each pass records its inputs, lookup keys and
 * intermediate amounts in the VehicleFeeResponse under HandCalcKeys. Both passes read the maximum
 * registered weight from the weight group and map it to a vehicle type and an age bucket. They
 * then look up an age-based fee rate through the inherited getFeeRate, add any electric or hybrid
 * rate for the fuel type, scale the sum by the rounded travel percentage and round up to a whole
 * dollar. getCreditFees reads the electric and hybrid rates that getNewFees stored in the same
 * response, so the new pass must run first for the old electric and hybrid rates to be non-zero.
 */
using System;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nd
{
    public class NorthDakotaFeeCalculator01012025 : NorthDakotaFeeCalculator06012021
    {
        /// <summary>
        /// Debug logger for both fee passes; each message ends with the key from debugKey so that
        /// lines for one vehicle and jurisdiction can be grouped.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NorthDakotaFeeCalculator01012020));

        /// <summary>
        /// Vehicle Type Calculator
        /// </summary>
        public string getVehicleType(VehicleBase vehicle, FleetBase fleet, int maxRegWt)
        {
            // Gross Vehicle Weight Rating
            if (maxRegWt > 20000)
            {
                // Only weights strictly above 20000 map to TT; a weight of exactly 20000 falls to
                // LIGHT_TRUCK, the same threshold getyrs uses to choose its bucket set.
                return VehicleTypes.TT;
            }            
            else
            {
                return VehicleTypes.LIGHT_TRUCK;
            }
        }

        /// <summary>
        /// Vehicle Age Year Calculator
        /// </summary>
        public override int getyrs(VehicleBase vehicle, FleetBase fleet, int maxRegWt, string type)
        {
            // Only the exact, case-sensitive string "new" measures age up to the fleet effective
            // date; any other value, such as "old", measures up to the vehicle's fee computation
            // date, and a null type throws.
            int yrs = 0;
            if (type.Equals(@"new"))
            {
                yrs = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            }
            else
            {
                yrs = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
            }

            // Gross Vehicle Weight Rating
            if (maxRegWt > 20000)
            {
                // Heavy vehicles fall into three age buckets, and the bucket's upper bound is
                // returned rather than the raw age: 0 to 6 years gives 7, 7 to 11 gives 12, and 12
                // or more gives 99. For example, 8 years returns 12.
                if (yrs < 7)
                {
                    return 7;
                }
                else if (yrs < 12)
                {
                    return 12;
                }
                else
                {
                    return 99;
                }                
            }
            else
            {
                // Lighter vehicles use four buckets: under 6 years gives 6, 6 to 8 gives 9, 9 to
                // 11 gives 12, and 12 or more gives 19. For example, 5 years returns 6 and 9 years
                // returns 12.
                if (yrs < 6)
                {
                    return 6;
                }
                else if (yrs < 9)
                {
                    return 9;
                }
                else if (yrs < 12)
                {
                    return 12;
                }
                else
                {
                    return 19;
                }
            }
        }

        /// <summary>
        /// Function for rounding decimal to nearest dollar
        /// </summary>
        public double roundtoNearestDollar(double r)
        {
            decimal amount = 0;
            // The value is always rounded up to the next whole dollar, never down: 127.25 becomes
            // 128 and 128.00 stays 128. Any input of 0.99 or less, including zero and negatives,
            // returns 0.
            if (r > 0.99)
            {
                amount = System.Math.Ceiling((decimal)r);
            }

            return (double)amount;
        }

        /// <summary>
        /// Calculates NEW fee
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The purchase-date marker is set before any computation, so it is present in the
            // response even if a later step throws.
            response.set(HandCalcKeys.ND_PURCHASE_DATE_CHANGE_CALC_AFFECTED, @"Yes");

            string key = debugKey(vehicle, jurisdiction);
            logger.Debug(@"ENTRY" + key);
            logger.Debug(@"Query = " + query + key);
            logger.Debug(@"FleetBase = " + fleet + key);
            logger.Debug(@"Jurisdiction = " + jurisdiction + key);
            logger.Debug(@"WeightGroup = " + weightGroup + key);
            logger.Debug(@"VehicleBase = " + vehicle + key);

            double age = 0.0;
            double electricFeeRate = 0.0;
            double hybridFeeRate = 0.0;

            //Percentage calculation
            double percent = jurisdiction.getPercentTravelNew();
            // The unrounded travel percentage is recorded for the hand calculation, and only the
            // value returned by roundPercentageTravel is used in the fee below.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percent.ToString() ?? ""));
            percent = roundPercentageTravel(percent);            
            logger.Debug(@"After rounding Mileage Percentage = " + (percent.ToString() ?? null));

            // The maximum registered weight comes from the vehicle's weight group in this
            // jurisdiction. It drives the vehicle type, the age bucket and the fee-rate lookup.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, (maximumRegisteredWeight.ToString() ?? ""));
            logger.Debug(@"maximumRegisteredWeight = " + (maximumRegisteredWeight.ToString() ?? null) + key);

            // getyrs is called again for each log line, key and lookup. Each call recomputes the
            // same bucket from the same inputs, so the recorded value matches the one used in
            // getFeeRate.
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, (getyrs(vehicle, fleet, maximumRegisteredWeight, @"new").ToString() ?? ""));
            logger.Debug(@"yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, @"new").ToString());

            // The recorded key concatenates the arguments of the getFeeRate call below in the same
            // order, with "0" and "True" written for its literal 0 and true arguments, so a hand
            // calculation can find the same rate row.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) 
                                                              + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + @"0"
                                                              + getCareerType() + CommadityClasses.A
                                                              + getyrs(vehicle, fleet, maximumRegisteredWeight, @"new")
                                                              + vehicle.getFeeComputationDate() + maximumRegisteredWeight
                                                              + vehicle.getMonths() + @"True" ?? ""));
            // The age fee is looked up by jurisdiction, fee type, vehicle type, carrier type,
            // commodity class A, age bucket, fee computation date, weight and the vehicle's full
            // month count.
            age = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet, maximumRegisteredWeight), 0,
                    getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, maximumRegisteredWeight, @"new"), vehicle.getFeeComputationDate(),
                    maximumRegisteredWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (age.ToString() ?? ""));
            logger.Debug(@"feeRate = " + age + key);

            // Electric vehicles add an EF rate looked up under vehicle type AA with an age of 0,
            // so this rate does not vary with age bucket.
            if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
            {
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.EF 
                        + VehicleTypes.AA + @"0" + getCareerType() + CommadityClasses.A + @"0"
                        + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + @"True" ?? ""));                
                electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, getCareerType(), CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, (electricFeeRate.ToString() ?? ""));
            }

            // Both gasoline and non-gasoline hybrid fuel types add an HF rate, looked up the same
            // way as the electric rate.
            if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
            {
                response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA + @"0" + getCareerType() + CommadityClasses.A + @"0"
                         + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + @"True" ?? ""));
                hybridFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.AA, 0, getCareerType(), CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, (hybridFeeRate.ToString() ?? ""));
            }

            // A fuel type that matches neither branch adds 0.0 for both the electric and hybrid
            // rates, so the amount is just the age fee.
            double amount = age + electricFeeRate + hybridFeeRate;

            logger.Debug(@"NewFees = " + (age.ToString() ?? null) + @"+" + (electricFeeRate.ToString() ?? null)
                              + @"+" + (hybridFeeRate.ToString() ?? null) + @" = " + (amount.ToString() ?? null));

            // The formula text is recorded with the actual operands so the hand calculation can
            // reproduce the result.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, (@"roundtoNearestDollar(" + amount + @"*" + percent + @"/" + 100 + @")"));
            // For example, an amount of 255.5 at 50 percent gives 127.75, which rounds up to 128;
            // a product of 0.99 or less yields 0.
            double newFees = roundtoNearestDollar(amount * percent / 100);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));

            logger.Debug(@"newFees = " + (newFees.ToString() ?? null) + key);
            logger.Debug(@"VehicleFeeResponse = " + (response?.ToString() ?? null) + key);
            logger.Debug(@"EXIT" + key);

            // This flag is set for add-with-transfer supplements, or for combined supplements
            // whose business service is a plate transfer. These are the same cases in which
            // getCreditFees may reduce its month count by one.
            if (StringUtils.equalsIgnoreCase(SupplementServiceTypes.ADD_WITH_TRANSFER, query.getSupplementType()) 
                || (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                    && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER)))
            {
                response.set(HandCalcKeys.CALC_CREDIT_FEE_FOR_OLD_EFF, @"Yes");
            }
        }

        /// <summary>
        /// Calculates OLD fee
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, 
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug(@"ENTRY" + key);
            logger.Debug(@"Query = " + query + key);
            logger.Debug(@"FleetBase = " + fleet + key);
            logger.Debug(@"Jurisdiction = " + jurisdiction + key);
            logger.Debug(@"WeightGroup = " + weightGroup + key);
            logger.Debug(@"VehicleBase = " + vehicle + key);

            int months;
            double age = 0.0;
            double percent = 0.0;
            double oldFees = 0.0;
            double electricFeeRate = 0.0;
            double hybridFeeRate = 0.0;

            // The flag is true only for a combined supplement whose business service is a plate
            // transfer, matched case-insensitively.
            bool weightChange = (
                    StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) 
                        && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER));

            if (StringUtils.equalsIgnoreCase(SupplementServiceTypes.ADD_WITH_TRANSFER, query.getSupplementType()) || weightChange)
            {
                // The fleet expiry is placed on the last day of its month, using DaysInMonth so
                // that February and 30-day months stay valid.
                DateTime fleetExpiryForTheRegisteredYear = new DateTime(fleet.getFleetExpiryYear(),
                        fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));

                // Stepping back months minus one from expiry finds the first month covered by the
                // registration. For example, expiry in month 3 with 5 months moves back 4 months
                // to month 11 of the prior year.
                DateTime calculatedMonth = fleetExpiryForTheRegisteredYear.AddMonths((vehicle.getMonths()- 1) * -1);

                // If that first month is still ahead of the current month, in this year or a later
                // one, the full months are credited. If it is the current month or already past,
                // one month is dropped.
                if ((calculatedMonth.Month > DateTime.Now.Month && calculatedMonth.Year == DateTime.Now.Year)
                        || calculatedMonth.Year > DateTime.Now.Year)
                {
                    months = vehicle.getMonths();
                }
                else
                {
                    months = (vehicle.getMonths() - 1);
                }
            }
            else
            {
                // All other supplement types credit the vehicle's full month count without
                // comparing against the current date.
                months = vehicle.getMonths();
            }

            // With zero or fewer months the whole credit computation is skipped, and oldFees stays
            // 0.0, which is still recorded below.
            if (months > 0)
            {
                percent = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percent.ToString() ?? ""));
                percent = roundPercentageTravel(percent);
                logger.Debug(@"After rounding Mileage Percentage = " + (percent.ToString() ?? null));

                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, (maximumRegisteredWeight.ToString() ?? ""));
                logger.Debug(@"maximumRegisteredWeight = " + (maximumRegisteredWeight.ToString() ?? null) + key);

                // The old pass buckets age by the fee computation date rather than the fleet
                // effective date, so its bucket can differ from the new pass.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, (getyrs(vehicle, fleet, maximumRegisteredWeight, @"old").ToString() ?? ""));
                logger.Debug(@"yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, @"old").ToString());

                // The key and the lookup use the adjusted months rather than vehicle.getMonths(),
                // so a dropped month lowers the age fee looked up for the credit.
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle)
                              + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + @"0" + getCareerType() + CommadityClasses.A
                              + getyrs(vehicle, fleet, maximumRegisteredWeight, @"old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight
                              + months + @"True" ?? ""));
                age = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet, maximumRegisteredWeight), 0, getCareerType(),
                        CommadityClasses.A, getyrs(vehicle, fleet, maximumRegisteredWeight, @"old"), vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, months, true);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (age.ToString() ?? ""));
                logger.Debug(@"feeRate = " + age + key);

                // Electric and hybrid credits are computed only for amend-vehicle or weight-change
                // supplements, or for combined supplements whose response service type is
                // amend-vehicle; otherwise both stay 0.0.
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.WEIGHT_CHANGE)
                    || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                        && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    double newLIEFee = 0.0;
                    // These values are read from the response as written by getNewFees; if that
                    // pass did not run or stored nothing, newLIEFee stays 0.0 and no electric or
                    // hybrid credit follows.
                    string electricFeeAmount = response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE);

                    if (StringUtils.isNotEmpty(electricFeeAmount))
                    {
                        newLIEFee = StringUtils.ConvertToDouble(electricFeeAmount);
                    }

                    string hybridFeeAmount = response.get(HandCalcKeys.NEW_HYBRID_FEE_RATE);

                    // Because the hybrid value is read second, it replaces the electric one
                    // whenever both keys hold a value.
                    if (StringUtils.isNotEmpty(hybridFeeAmount))
                    {
                        newLIEFee = StringUtils.ConvertToDouble(hybridFeeAmount);
                    }

                    // A new electric or hybrid rate of zero or less skips the credit entirely, so
                    // the old rates stay 0.0.
                    if (newLIEFee > 0)
                    {
                        if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                        {
                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + @"0"
                                      + CarrierTypes.ALL + CommadityClasses.A + @"0" + vehicle.getFeeComputationDate()
                                      + maximumRegisteredWeight + months + @"True" ?? ""));
                            // Unlike the new pass, the old electric and hybrid lookups use
                            // CarrierTypes.ALL instead of getCareerType(), and they use the
                            // adjusted months.
                            electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);

                            // The credit is capped at the new rate. For example, an old rate of
                            // 120 against a new rate of 100 credits 100.
                            if (electricFeeRate > newLIEFee)
                            {
                                electricFeeRate = newLIEFee;
                            }
                        }

                        if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                        {
                            response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA + @"0"
                                      + CarrierTypes.ALL + CommadityClasses.A + @"0" + vehicle.getFeeComputationDate()
                                      + maximumRegisteredWeight + months + @"True" ?? ""));
                            hybridFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);

                            // The hybrid credit is capped the same way, so the credit never
                            // exceeds what the new pass charged for that rate.
                            if (hybridFeeRate > newLIEFee)
                            {
                                hybridFeeRate = newLIEFee;
                            }
                        }
                    }
                }

                // Both rates are recorded on every path through the months gate, as 0.0 when they
                // were not computed.
                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, (electricFeeRate.ToString() ?? ""));
                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, (hybridFeeRate.ToString() ?? ""));
                logger.Debug(@"electricFeeRate = " + (electricFeeRate.ToString() ?? null));
                logger.Debug(@"hybridFeeRate = " + (hybridFeeRate.ToString() ?? null));

                double amount = age + electricFeeRate + hybridFeeRate;
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (@"roundtoNearestDollar(" + amount + @"*" + percent + @"/" + 100 + @")"));
                // The credit uses the same round-up rule as the new fee, so a credit below one
                // dollar becomes 0.
                oldFees = roundtoNearestDollar(amount * percent / 100);
            }

            // The credit is recorded even when the months gate skipped the computation, so the key
            // is always present with 0 or a whole-dollar value.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString() ?? ""));
            logger.Debug(@"oldFees = " + (oldFees.ToString() ?? null) + key);
            logger.Debug(@"VehicleFeeResponse = " + (response?.ToString() ?? null) + key);
            logger.Debug(@"EXIT" + key);
        }
    }
}
