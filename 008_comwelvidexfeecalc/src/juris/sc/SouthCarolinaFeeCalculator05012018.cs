namespace com.welvidex.feecalc.juris.sc
{
    using com.welvidex.feecalc.busobj;
    using com.welvidex.feecalc.constants;
    using com.welvidex.feecalc.dto;
    using com.welvidex.feecalc.util;
    using System;

    /// <summary>
    /// Jurisdiction 			: South Carolina
    /// Description  			: Fee computation rules
    /// </summary>


    public class SouthCarolinaFeeCalculator05012018 : SouthCarolinaFeeCalculator09012015
    {
        /// <summary>
        /// A single logger is shared by all instances of this calculator.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(SouthCarolinaFeeCalculator05012018));

        /// <summary>
        /// Computes the new vehicle's weight fee and, where it applies, its road-use fee scaled by
        /// the new travel share. Each step is written into the response as NEW_* keys.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // This suffix is appended to each log line to tie it to this vehicle and jurisdiction.
            string debugKeys = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKeys);
            logger.Debug("Query = " + query + debugKeys);
            logger.Debug("FleetBase = " + fleet + debugKeys);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKeys);
            logger.Debug("WeightGroup = " + weightGroup + debugKeys);
            logger.Debug("VehicleBase = " + vehicle + debugKeys);

            double tempPercentageTravel = jurisdiction.getPercentTravelNew();

            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, tempPercentageTravel + "");
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, vehicle.getPurchasePrice() + "");

            // The raw percentage is recorded above, but the rounded one is used in every fee and
            // in every formula text below.
            tempPercentageTravel = this.roundPercentageTravel(tempPercentageTravel);

            logger.Debug("After rounding Mileage Percentage = " + tempPercentageTravel);

            double totalFees = 0;
            double weightFee = 0;
            double roadFee = 0;
            double roadUseTimeFactor = 0;
            double roadFeeRate = 0;

            // The registered weight is fetched for both vehicle types because the road fee check
            // below needs it.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            String supplementType = query.getSupplementType();
            String serviceType = query.getFeeCalcBusinessService();

            bool isCalculateRoadFee = false;
            // The road fee applies only to these supplement and service combinations. All other
            // cases charge the weight fee alone, even above 26000.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT,
                SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL)
                || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL)
                && StringUtils.equalsIgnoreCaseOr(serviceType, ServiceTypes.ADD_VEHICLE, ServiceTypes.AMEND_VEHICLE))
                || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                && StringUtils.equalsIgnoreCaseOr(serviceType, ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER))
                || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED)
                && StringUtils.equalsIgnoreCaseOr(serviceType, ServiceTypes.PLATE_TRANSFER)))
            {
                isCalculateRoadFee = true;
            }

            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");

                logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugKeys);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                        + FeeTypes.CF
                        + VehicleTypes.AA
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + maximumRegisteredWeight
                        + getMonths(vehicle, query)
                        + true);

                // Fee Rate depends on various things which is fee key, vehicle type, registered weight, registration period, date etc
                double weightFeeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                        this.getMonths(vehicle, query), true);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate1 + "");

                logger.Debug("weightFeeRate = " + weightFeeRate1 + debugKeys);

                response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate1 + "*" + tempPercentageTravel + "/" + 100 + ")");

                // Assuming 80% travel was asked while renewal then, Weight Fee Rate * 80 / 100 then just round up that is Weight Fee
                weightFee = roundFee((weightFeeRate1 * (tempPercentageTravel / 100)));

                response.set(HandCalcKeys.NEW_WGT_FEE, weightFee + "");

                // The second-half amount is recorded only in this branch and only for a South
                // Carolina base. The fee already uses the six-month figure from getMonths.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
                {
                    if (vehicle.getSecondHalfFlag().Equals("Y"))
                    {
                        response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, weightFee + "");
                    }
                }

                logger.Debug("VehicleFeeResponse = " + response + debugKeys);

            }
            else
            {
                int unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");

                logger.Debug("unladenWeight = " + unladenWeight);

                int noOfSeat = vehicle.getSeats();

                logger.Debug("noOfSeat = " + noOfSeat);

                // Gross weight adds 150 per seat to the unladen weight. Example: 20000 + 40 * 150
                // = 26000.
                int grossWeight = (unladenWeight + (noOfSeat * 150));

                response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, unladenWeight + "+ (" + noOfSeat + "*" + 150 + ")");

                logger.Debug("grossWeight = " + grossWeight);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                        + FeeTypes.GF
                        + VehicleTypes.BS
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + grossWeight
                        + getMonths(vehicle, query)
                        + true);

                // Fee Rate depends on various things which is fee key, vehicle type, registered weight, registration period, date etc
                double weightFeeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight,
                        this.getMonths(vehicle, query), true);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate1 + "");

                logger.Debug("weightFeeRate = " + weightFeeRate1 + debugKeys);

                response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate1 + "*" + tempPercentageTravel + "/" + 100 + ")");

                // Assuming 80% travel was asked while renewal then, Weight Fee Rate * 80 / 100 then just round up that is Weight Fee
                weightFee = roundFee((weightFeeRate1 * (tempPercentageTravel / 100)));

                response.set(HandCalcKeys.NEW_WGT_FEE, weightFee + "");

                logger.Debug("VehicleFeeResponse = " + response + debugKeys);
            }

            double depreciation = getDepreciationAllowance(vehicle);
            response.set(HandCalcKeys.NEW_VEHICLE_DEPRECIATION_PERCENT, depreciation);
            // The road-use fee needs both a registered weight above 26000 and a qualifying case.
            // For the other vehicle type the check still uses the weight group's registered
            // weight, not the seat-based gross weight.
            if (maximumRegisteredWeight > 26000 && isCalculateRoadFee)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE_KEY, jurisdiction.getJurisdiction()
                        + FeeTypes.MR
                        + VehicleTypes.AA
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + 0
                        + 12
                        + true);

                // The mileage rate is always looked up for 12 months and weight 0, so it does not
                // vary with the registration period.
                double millageRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR, VehicleTypes.AA, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);

                // The stored mileage rate is divided by 100 before use, so a stored 10.5 becomes
                // 0.105.
                millageRate1 = millageRate1 / 100d;

                response.set(HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE, millageRate1 + "");

                logger.Debug("millageRate = " + millageRate1 + debugKeys);

                response.set(HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR_KEY, jurisdiction.getJurisdiction()
                        + FeeTypes.RF
                        + VehicleTypes.AA
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + 0
                        + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                        + true);

                // The time factor is looked up with months capped at 12. A period longer than a
                // year is therefore priced as 12 months, while the weight fee uses uncapped
                // months.
                roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);

                // The stored time factor is divided by 1000, so a stored 500 becomes 0.5.
                roadUseTimeFactor = roadUseTimeFactor / 1000d;

                response.set(HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR, roadUseTimeFactor + "");

                logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor + debugKeys);

                // Road portion of the Special Fee is calculated using the fair market value for the vehicle.
                // This road portion uses the “Model year” Percentage Good from the Multi Year depreciation table.
                // Fair market value could be the purchase price from the vehicle file or
                // an appraised value from the vehicle screen of the Special Fee calculator.

                double fairMarketValue = 0;
                string feeRoadCompute = "";
                // The appraised value replaces the purchase price only for a South Carolina base
                // and a value above zero. Zero or a negative value falls back to the purchase
                // price.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > decimal.Zero)
                {
                    // The appraised value is a decimal and is cast to double so it can be
                    // multiplied with the depreciation factor.
                    fairMarketValue = (double)vehicle.getAppraisedFairValue() * depreciation;
                    feeRoadCompute = vehicle.getAppraisedFairValue() + " * " + depreciation;
                }
                else
                {
                    fairMarketValue = vehicle.getPurchasePrice() * depreciation;
                    feeRoadCompute = vehicle.getPurchasePrice() + " * " + depreciation;
                }

                // Example: a purchase price of 50000 at 0.65 depreciation gives 32500. With 0.105
                // and 0.5 this is 32500 * 0.105 * 0.5 = 1706.25 before the travel share.
                roadFeeRate = fairMarketValue * millageRate1 * roadUseTimeFactor;

                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_RATE, roadFeeRate);

                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + feeRoadCompute + " * " + tempPercentageTravel + "/" + 100d + " * " + millageRate1 + " * " + roadUseTimeFactor + ")");

                // After finding road fee then take percentage of travel and do roundFee. 
                // Road fee * per travel / 100 then do round fee. This could be the 80% value
                roadFee = roundFee(roadFeeRate * (tempPercentageTravel / 100));

                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFee);
            }

            // Finally Weight Fee and Road fee will be summed as total fee. This amount if taken to reduce for over payment
            totalFees = weightFee + roadFee;

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFee + " + " + roadFee);

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, totalFees + "");
        }

        /// <summary>
        /// Computes the credit for the old vehicle from the old travel share and the remaining
        /// months. It writes OLD_* steps and CREDIT_FEE_BEFORE_ROUND into the same response that
        /// getNewFees fills.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String supplementType = query.getSupplementType();
            String serviceType = query.getFeeCalcBusinessService();

            bool isCalculateRoadFee = false;
            // This set of cases differs from the one in getNewFees. Here RENEWAL accepts a RENEWAL
            // service, and ERROR_CORRECTION accepts ADD_WITH_TRANSFER. When changing either
            // method, check which cases the road fee should apply to in each.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT,
                SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL)
                || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL)
                && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE))
                || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER))
                || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED)
                && StringUtils.equalsIgnoreCaseOr(serviceType, ServiceTypes.PLATE_TRANSFER)))
            {
                isCalculateRoadFee = true;
            }

            string debugKeys = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKeys);
            logger.Debug("Query = " + query + debugKeys);
            logger.Debug("FleetBase = " + fleet + debugKeys);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKeys);
            logger.Debug("WeightGroup = " + weightGroup + debugKeys);
            logger.Debug("VehicleBase = " + vehicle + debugKeys);

            double tempPercentageTravel = jurisdiction.getPercentTravelOld();

            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, tempPercentageTravel + "");
            response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, vehicle.getPurchasePrice() + "");

            tempPercentageTravel = this.roundPercentageTravel(tempPercentageTravel);

            logger.Debug("After rounding Mileage Percentage = " + tempPercentageTravel);

            double totalFees = 0;
            double weightFee = 0;
            double roadFee = 0;
            double roadFeeRate = 0;
            int remainingMonths = 0;

            // Defaults to the vehicle's months. Only the deletion cases below recount from dates.
            remainingMonths = vehicle.getMonths();

            // Remaining months are recounted from the deletion date only for a South Carolina base
            // with a "DEV" supplement, or a "CMB" supplement whose service is DELETE_VEHICLE.
            // Every other case keeps vehicle.getMonths().
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
            {
                if (query.getSupplementType().Equals("DEV") || ((query.getSupplementType().Equals("CMB")) && (query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))))
                {
                    // Take the first day of the expiry month, add one month, then step back one
                    // day. This yields the last day of the expiry month, and AddMonths rolls
                    // December over into the next year. The expiry year and month must form a
                    // valid date or the constructor throws.
                    DateTime monthEnd = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), 1);
                    monthEnd = monthEnd.AddMonths(1);

                    DateTime lastDay = monthEnd.AddDays(-1);
                    // The last day of the sixth month before the expiry month. Example:
                    // 2019-06-30 gives 2018-12-31. This is the cutoff for half-year payments.
                    DateTime hundredAndEightyDays = monthEnd.AddMonths(-6).AddDays(-1);

                    // A null payment type skips the half-year check and uses the full-period count
                    // below.
                    if ((query.getSupplementType().Equals("DEV") || ((query.getSupplementType().Equals("CMB")) && (query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))))
                        && vehicle.getPaymentType() != null)
                    {
                        if (vehicle.getPaymentType().Equals("H") && vehicle.getDeletionDate().CompareTo(hundredAndEightyDays) <= 0)
                        {
                            // With a half-year payment ("H") and a deletion on or before the
                            // six-month cutoff, the credit only counts months up to the cutoff.
                            // Only year and month are compared; days are ignored. Example: expiry
                            // June 2019 gives a cutoff of 2018-12-30. A deletion on 2018-09-15
                            // gives (2018-2018)*12 + (12-9) = 3 months.
                            remainingMonths = (hundredAndEightyDays.Year - vehicle.getDeletionDate().Year) * 12
                                            + (hundredAndEightyDays.Month - vehicle.getDeletionDate().Month);
                        }
                        else
                        {
                            // Full-period count up to the last day of the expiry month. Example:
                            // expiry June 2019 and deletion 2018-09-15 give (2019-2018)*12 + (6-9)
                            // = 9 months. A deletion in or after the expiry month gives 0 or less,
                            // so no credit is computed.
                            remainingMonths = (lastDay.Year - vehicle.getDeletionDate().Year) * 12
                                            + (lastDay.Month - vehicle.getDeletionDate().Month);
                        }
                    }
                    else
                    {
                        remainingMonths = (lastDay.Year - vehicle.getDeletionDate().Year) * 12
                                        + (lastDay.Month - vehicle.getDeletionDate().Month);
                    }
                }
            }

            // Zero or negative remaining months skip the whole computation, so the weight fee,
            // road fee and credit all stay 0.
            if (remainingMonths > 0)
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");

                    logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugKeys);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.CF
                            + VehicleTypes.AA
                            + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + maximumRegisteredWeight
                            + remainingMonths
                            + true);

                    // Fee Rate depends on various things which is fee key, vehicle type, registered weight, registration period, date etc
                    double weightFeeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                            remainingMonths, true);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate1 + "");

                    logger.Debug("weightFee = " + weightFeeRate1 + debugKeys);

                    response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate1 + "*" + tempPercentageTravel + "/" + 100 + ")");

                    // Assuming 80% travel was asked while renewal then, Weight Fee Rate * 80 / 100 then just round up that is Weight Fee
                    weightFee = roundFee((weightFeeRate1 * (tempPercentageTravel / 100)));
                }
                else
                {
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");

                    logger.Debug("unladenWeight = " + unladenWeight);

                    int noOfSeat = vehicle.getSeats();

                    logger.Debug("noOfSeat = " + noOfSeat);

                    int grossWeight = (unladenWeight + (noOfSeat * 150));

                    response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, unladenWeight + "+ (" + noOfSeat + "*" + 150 + ")");

                    logger.Debug("grossWeight = " + grossWeight);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.GF
                            + VehicleTypes.BS
                            + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + grossWeight
                            + remainingMonths
                            + true);

                    // Fee Rate depends on various things which is fee key, vehicle type, registered weight, registration period, date etc
                    double weightFeeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight,
                            remainingMonths, true);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate1 + "");

                    logger.Debug("weightFee = " + weightFeeRate1 + debugKeys);

                    response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate1 + "*" + tempPercentageTravel + "/" + 100 + ")");

                    // Assuming 80% travel was asked while renewal then, Weight Fee Rate * 80 / 100 then just round up that is Weight Fee
                    weightFee = roundFee((weightFeeRate1 * (tempPercentageTravel / 100)));
                }

                response.set(HandCalcKeys.OLD_WGT_FEE, weightFee + "");

                logger.Debug("VehicleFeeResponse = " + response + debugKeys);

                double depreciation = getDepreciationAllowance(vehicle);
                response.set(HandCalcKeys.OLD_VEHICLE_DEPRECIATION_PERCENT, depreciation);

                // ROad Portion

                if (maximumRegisteredWeight > 26000 && isCalculateRoadFee)
                {
                    // Fee Rate depends on various things which is fee key, vehicle type, registered weight, registration period, date etc. In this case millage rate
                    response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.MR
                            + VehicleTypes.AA
                            + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + 0
                            + 12
                            + true);

                    double ortMillageRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);

                    ortMillageRate = ortMillageRate / 100d;

                    response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE, ortMillageRate + "");

                    logger.Debug("millageRate = " + ortMillageRate + debugKeys);

                    response.set(HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.RF
                            + VehicleTypes.AA
                            + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + 0
                            + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                            + true);

                    double roadUseFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);

                    roadUseFactor = roadUseFactor / 1000d;

                    response.set(HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR, roadUseFactor + "");

                    logger.Debug("roadUseTimeFactor = " + roadUseFactor + debugKeys);

                    // Road portion of the Special Fee is calculated using the fair market value for the vehicle.
                    // This road portion uses the “Model year” Percentage Good from the Multi Year depreciation table.
                    // Fair market value could be the purchase price from the vehicle file or
                    // an appraised value from the vehicle screen of the Special Fee calculator.

                    double fairMarketValue = 0;
                    string feeRoadCompute = "";
                    if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > decimal.Zero)
                    {
                        fairMarketValue = (double)vehicle.getAppraisedFairValue() * depreciation;
                        feeRoadCompute = vehicle.getAppraisedFairValue() + " * " + depreciation;
                    }
                    else
                    {
                        fairMarketValue = vehicle.getPurchasePrice() * depreciation;
                        feeRoadCompute = vehicle.getPurchasePrice() + " * " + depreciation;
                    }

                    roadFeeRate = fairMarketValue * ortMillageRate * roadUseFactor;

                    response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_RATE, roadFeeRate);

                    // After finding road fee then take percentage of travel and do roundFee. 
                    // Road fee * per travel / 100 then do round fee. This could be the 80% value
                    roadFee = roundFee(roadFeeRate * (tempPercentageTravel / 100));

                    response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + feeRoadCompute + " * " + tempPercentageTravel + "/" + 100d + " * " + ortMillageRate + " * " + roadUseFactor + ") = " + roadFee);

                    // While processing an amend.  make sure that the road portion of the old vehicle fee
                    // isn’t more than the road portion of the new vehicle fee.  If the road portion of the
                    // old vehicle fee is more than the road portion of the new vehicle fee use road portion of
                    // the new vehicle fee to get the total old fees for this vehicle.
                    if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER)
                        || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE)))
                    {
                        // The old road fee is capped at the new vehicle's road fee read back from
                        // the same response. This depends on getNewFees having stored
                        // NEW_VEHICLE_ROAD_FEE first. If that value is empty, the cap is 0 and the
                        // old road portion becomes 0.
                        double newRoadFee1 = 0;

                        string _newRoadFee = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
                        if (!StringUtils.isEmpty(_newRoadFee))
                        {
                            newRoadFee1 = Convert.ToDouble(_newRoadFee);
                        }

                        // Only a lower new road fee replaces the old one, so the credit's road
                        // portion never exceeds the new vehicle's road portion.
                        if (newRoadFee1 < roadFee)
                        {
                            roadFee = newRoadFee1;
                        }
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, roadFee);

                }

            }
            // Final credit will be sum of all old Weight and Road Fees
            totalFees = weightFee + roadFee;

            response.set(HandCalcKeys.OLD_FEE_COMPUTE, weightFee + " + " + roadFee);

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, totalFees + "");
            logger.Debug("oldFees = " + totalFees + debugKeys);

            logger.Debug("VehicleFeeResponse = " + response + debugKeys);

            logger.Debug("EXIT" + debugKeys);
        }

        /// <summary>
        /// Returns the fraction of value kept for the road fee, stepped by vehicle age in years
        /// from 0.9 down to 0.1.
        /// </summary>
        private double getDepreciationAllowance(VehicleBase vehicle)
        {
            double retDep = 0;

            // For South Carolina, the fee computation date becomes CurrentYear + 1. Month and 
            // day will be same. Following logic worked since it follows old XBrl logic to some 
            // extent. 
            // Example:
            // Product Year = 2016. Purchase Year = 2009
            // Fee computation year = 2017. 
            // 2017 - 2009 + 1
            int tempDate = vehicle.getFeeComputationDateAsDate().Year + 1 - vehicle.getPurchaseDate().Year;

            // Age counts the purchase year as year one, so a vehicle bought in the computation
            // year is age 1. A purchase date later than that gives an age of 0 or less and still
            // gets 0.9.
            if (tempDate <= 1)
            {
                retDep = 0.9;
            }
            else if (tempDate <= 2)
            {
                retDep = 0.8;
            }
            else if (tempDate <= 3)
            {
                retDep = 0.65;
            }
            else if (tempDate <= 4)
            {
                retDep = 0.5;
            }
            else if (tempDate <= 5)
            {
                retDep = 0.35;
            }
            else if (tempDate <= 6)
            {
                retDep = 0.25;
            }
            else if (tempDate <= 7)
            {
                retDep = 0.2;
            }
            else if (tempDate <= 8)
            {
                retDep = 0.15;
            }
            else
            {
                retDep = 0.1;
            }

            return retDep;

        }

        /// <summary>
        /// Added this method for second half registration. When the base jurisdiction is South 
        /// Carolina, we need to do the special fee calculation on 6 months fee on the fee 
        /// computation date. Suppose 01/01/2019, we get 12 months as months value. But we need 
        /// to do the fee calculation with 6.
        /// </summary>
        /// <param name="vehicleBase"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        protected int getMonths(VehicleBase vehicleBase, Query query)
        {
            // For a South Carolina base with the second-half flag "Y", the weight fee is priced
            // for 6 months whatever the vehicle's month count.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
            {
                if (vehicleBase.getSecondHalfFlag().Equals("Y"))
                {
                    return 6;
                }
            }
            // Otherwise the vehicle's own month count is used.
            return vehicleBase.getMonths();
        }
    }
}
