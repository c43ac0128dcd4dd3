/*
 * Computes one jurisdiction's new-vehicle fees and the matching credit for a vehicle, writing each
 * looked-up rate, intermediate value and formula text into the VehicleFeeResponse instead of
 * returning a number. getNewFees sets a weight fee from the CF rate table, scaled by percent of
 * travel, and for heavy vehicles in qualifying transactions adds a road-use fee: depreciated value
 * times millage rate times road-use time factor, also scaled by travel. getCreditFees does the
 * same for the old side, but first works out the months left from the deletion date or the old
 * fleet's expiry. For some supplement types it also caps the road credit at the
 * NEW_VEHICLE_ROAD_FEE that getNewFees stored in the same response, so getNewFees must run first
 * on that response. getDepreciationAllowance and getMonths are shared by both paths, and
 * setLateVehRegFee picks a late-registration admin fee tier from a day count.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;


namespace com.welvidex.feecalc.juris.sc
{
	public class SouthCarolinaFeeCalculator04162025 : SouthCarolinaFeeCalculator12012024
	
	{

        private static readonly ILog logger = LogFactory.GetLogger(typeof(SouthCarolinaFeeCalculator04162025));

        /// <summary>
        /// Results are written into response, not returned. The method ends by storing the
        /// unrounded sum of the weight fee and the road fee under NEW_FEE_BEFORE_ROUND, along with
        /// the text of that sum.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            response.set(HandCalcKeys.SC_BUS_GVW_CALC_EFFECTED, "Yes");

            // The debugKey suffix is appended to every log line so entries for one vehicle and
            // jurisdiction can be picked out of mixed output.
            String debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + query?.ToString() + debugInfo);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugInfo);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugInfo);


            // The raw percent is recorded before rounding, so the response holds both the stored
            // and the rounded figure used below.
            double percentageTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");


            double purchasePrice = vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");

            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

            double newFees = 0.0;
            double weightFee = 0.0, depreciatedValue = 0.0, millageRate = 0.0, roadUseTimeFactor = 0.0;


            // Default weight comes from the weight group for this jurisdiction; the intrastate
            // case below replaces it with the vehicle's own gross weight.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            String supplementType = query.getSupplementType();
            String businessService = query.getFeeCalcBusinessService();
            Boolean isSpecialMobile = vehicle.IsSpecialMobile;
            var isFleetBase = false;

            // Only an intrastate fleet whose base jurisdiction is South Carolina takes this path.
            // The credit side tests the fleet type alone.
            var isSCBASELocalTruckAdditionTR4 = query.getBaseJurisdiction().Equals(Jurisdictions.SOUTH_CAROLINA)
                    && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.IntraState);

            // Full travel and actual gross weight are used here, so the weight fee is not prorated
            // by mileage percentage.
            if (isSCBASELocalTruckAdditionTR4)
            {
                percentageTravel = 100.0;
                maximumRegisteredWeight = vehicle.getGrossWeight();
            }


            // isFleetBase gates the road-use fee below. It is true for add-vehicle,
            // new-registrant, add-with-transfer and NFL supplements; renewals of a renewal, add or
            // amend service; error corrections of an add or plate transfer; and combined
            // supplements with an add or plate transfer.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_VEHICLE,
                SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL)
                || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(businessService,
                SupplementServiceTypes.RENEWAL, ServiceTypes.ADD_VEHICLE, ServiceTypes.AMEND_VEHICLE))
                 || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                           && StringUtils.equalsIgnoreCaseOr(businessService, ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER))
                || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED)
                       && StringUtils.equalsIgnoreCaseOr(businessService, ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER)))
            {
                isFleetBase = true;
            }

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
            logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugInfo);
            // The lookup key is recorded as the concatenation of the same arguments passed to
            // getFeeRate just below, so a hand calculation can see exactly which rate row was
            // requested.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF +
                            VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                            vehicle.getFeeComputationDate() + maximumRegisteredWeight + getMonths(vehicle, query) +
                            true);
            // Months come from getMonths, so a South Carolina-based second-half vehicle is rated
            // for 6 months rather than its own month count.
            double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF,
                            VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), maximumRegisteredWeight, getMonths(vehicle, query), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate + "");
            logger.Debug("weightFeeRate = " + weightFeeRate + debugInfo);
            
            // Example: a rate of 500 at 75 percent travel gives roundFee(500 * 0.75) =
            // roundFee(375). The formula text is stored beside the result for the hand
            // calculation.
            response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + percentageTravel + "/" + 100 + "))");
            weightFee = roundFee((weightFeeRate * (percentageTravel / 100)));
            response.set(HandCalcKeys.NEW_WGT_FEE, weightFee + "");
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee + "");
            // For a South Carolina-based second-half vehicle, the same weight fee is also stored
            // as the second-half value.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, weightFee + "");
            }
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugInfo);
            

            // The road-use fee applies only above 26000 registered weight and only when
            // isFleetBase is set; the special-mobile test matches the one in getCreditFees.
            // Otherwise newFees stays 0.
            if (maximumRegisteredWeight > 26000 && (isFleetBase) && (!isSpecialMobile || !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction())))
            {
                string depreciatedCalc = "";
                // The appraisal year is used only when an appraisal date is set and the appraised
                // value is positive; otherwise the purchase year is used.
                int yearOfAppraisedDate = vehicle.getAppraisedDate() != DateTime.MinValue && vehicle.getAppraisedFairValue() > 0.00M ? vehicle.getAppraisedDate().Year : vehicle.getPurchaseDate().Year;
                // Years are counted inclusively. A computation year two years after the base year
                // gives 3. The value is only recorded here; getDepreciationAllowance repeats the
                // same calculation to pick its percentage.
                int yearPreviousToEffectiveAndComputationDate = vehicle.getFeeComputationDateAsDate().Year + 1 - yearOfAppraisedDate;
                response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearPreviousToEffectiveAndComputationDate);
                double depreciatedPercent = getDepreciationAllowance(vehicle);
                response.set(HandCalcKeys.NEW_VEHICLE_DEPRECIATION_PERCENT, depreciatedPercent);

                response.set(HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.MR +
                                VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                                vehicle.getFeeComputationDate() + 0 + 12 + true);
                // The millage rate is looked up with weight 0 and 12 months, so it does not depend
                // on the vehicle's weight or term.
                millageRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR,
                                VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), 0, 12, true);
                // The table value is scaled down by 100: a stored 35 becomes 0.35 before it is
                // rounded with the same helper used for percent travel.
                millageRate = millageRate / 100;
                millageRate = roundPercentageTravel(millageRate);
                response.set(HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE, millageRate + "");
                logger.Debug("millageRate = " + millageRate + debugInfo);

                // The time-factor lookup caps the vehicle's months at 12, so a 15-month term is
                // looked up as 12.
                response.set(HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF +
                        VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + 0 + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) + true);
                roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF,
                                VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), 0, (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()), true);
                // The table value is scaled down by 1000: a stored 750 becomes 0.75.
                roadUseTimeFactor = roadUseTimeFactor / 1000;
                roadUseTimeFactor = roundPercentageTravel(roadUseTimeFactor);
                response.set(HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR, roadUseTimeFactor + "");
                logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor + debugInfo);

                // With a South Carolina base and a complete appraisal (positive value and a date),
                // the appraised value is depreciated and recorded as the fair market value with
                // its date.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > 0.00M && vehicle.getAppraisedDate() != DateTime.MinValue)
                {
                    depreciatedValue = (double) vehicle.getAppraisedFairValue() * depreciatedPercent;
                    depreciatedCalc = vehicle.getAppraisedFairValue().ToString() + " * " + depreciatedPercent;
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
                }
                else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= 0.00M && vehicle.getAppraisedDate() == DateTime.MinValue)
                {
                    depreciatedValue = vehicle.getPurchasePrice() * depreciatedPercent;
                    depreciatedCalc = vehicle.getPurchasePrice().ToString() + " * " + depreciatedPercent;
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
                }
                else
                {
                    depreciatedValue = purchasePrice * depreciatedPercent;
                    depreciatedCalc = purchasePrice.ToString() + " * " + depreciatedPercent;
                }
                // Example: 100000 * 0.65 = 65000, then * 0.35 * 0.75 = 17062.5 before travel
                // scaling.
                newFees = depreciatedValue * millageRate * roadUseTimeFactor;


                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_RATE_COMPUTE, vehicle.getPurchasePrice() + " * " + depreciatedPercent + "*" + millageRate + "*" + roadUseTimeFactor);
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_RATE, newFees);

                // Continuing the example at 80 percent travel: roundFee(17062.5 * 0.8) =
                // roundFee(13650).
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + newFees + " * (" + percentageTravel + "/" + 100.0 + "))");
                newFees = roundFee((newFees * (percentageTravel / 100)));
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, newFees);
            }
            else
            {
                // When the road-use fee does not apply, 0 is still recorded so
                // NEW_VEHICLE_ROAD_FEE is always set after this method; getCreditFees reads that
                // key later.
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, newFees);
            }

            // The total is left unrounded, matching the key it is stored under.
            double totalFees = weightFee + newFees;

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFee + " + " + newFees);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, totalFees + "");
        }

        /// <summary>
        /// Mirrors getNewFees for the vehicle's old registration. The credit is the weight fee for
        /// the months left plus any road-use credit, stored unrounded under
        /// CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String supplementType = query.getSupplementType();
            String businessService = query.getFeeCalcBusinessService();
            var isSpecialMobile = vehicle.IsSpecialMobile;
            var isFleetBase = false;

            // This isFleetBase test differs from the one in getNewFees in its renewal and
            // error-correction lists (for example, it accepts add-with-transfer for error
            // corrections), so the two sides can disagree for the same query.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_VEHICLE,
                 SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL)
                 || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(businessService,
                 SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE))
                  || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
                            && StringUtils.equalsIgnoreCaseOr(businessService, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER))
                 || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED)
                        && StringUtils.equalsIgnoreCaseOr(businessService, ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER)))
            {
                isFleetBase = true;
            }


            String debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + query?.ToString() + debugInfo);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugInfo);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugInfo);

            // Uses the old percent of travel, recorded raw and then rounded as on the new side.
            double percentageTravel = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");

            response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, vehicle.getPurchasePrice() + "");

            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

            double oldFees = 0.0;
            double weightFee = 0.0, millageRate = 0.0, roadUseTimeFactor = 0.0;

            // monthsLeft defaults to the vehicle's months and is replaced only in the South
            // Carolina-base cases below.
            int monthsLeft = 0;
            monthsLeft = vehicle.getMonths();
            int maximumRegisteredWeight = 0;
            maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            // Here full travel and gross weight apply to any intrastate fleet, without checking
            // the base jurisdiction.
            var isSCBASELocalTruckAdditionTR4 = StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.IntraState);
            if (isSCBASELocalTruckAdditionTR4)
            {
                percentageTravel = 100.0;
                maximumRegisteredWeight = vehicle.getGrossWeight();
            }
            double newFee = 0.0;


            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
            {
                // Deletion supplements ("DEV", or "CMB" with a delete-vehicle service) count
                // months from the deletion date to the fleet's expiry.
                if(query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE)))
                {
                    // This is the first day of the expiry month; adding one month and subtracting
                    // a day yields the last day of the expiry month. Example: expiry month 6 gives
                    // the last day of month 6.
                    DateTime lastDayOfExpiryMonth = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), 1);
                    lastDayOfExpiryMonth = lastDayOfExpiryMonth.AddMonths(1);
                    DateTime fleetBaseDate = lastDayOfExpiryMonth.AddDays(-1.0);
                    // The half-year boundary is the day before the start of the final six months.
                    // For expiry month 6, that is the last day of month 12 of the prior year.
                    DateTime halfYearBaseDate = lastDayOfExpiryMonth.AddMonths(-6).AddDays(-1.0);
                    if((query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))) && vehicle.getPaymentType() != null)
                    {
                        // A half-year payment ("H") deleted on or before the half-year boundary
                        // counts months only up to that boundary. Example: deletion in month 10 of
                        // the prior year gives 12 - 10 = 2 months.
                        if(vehicle.getPaymentType().Equals("H") && vehicle.getDeletionDate().CompareTo(halfYearBaseDate)<=0)
                        {
                            monthsLeft = ((halfYearBaseDate.Year * 12) - (vehicle.getDeletionDate().Year * 12)) + (halfYearBaseDate.Month - vehicle.getDeletionDate().Month);
                        }
                        else
                        {
                            // Otherwise, months run to the expiry month. Example: deletion in
                            // month 3 of the expiry year with expiry month 6 gives 6 - 3 = 3. The
                            // day of the month is ignored.
                            monthsLeft = ((fleetBaseDate.Year * 12) - (vehicle.getDeletionDate().Year * 12)) + (fleetBaseDate.Month - vehicle.getDeletionDate().Month);
                        }
                    }
                    else
                    {
                        monthsLeft = ((fleetBaseDate.Year * 12) - (vehicle.getDeletionDate().Year * 12)) + (fleetBaseDate.Month - vehicle.getDeletionDate().Month);
                    }
                }
                // An intrastate fleet transfer instead counts months from the computation date to
                // the old fleet's expiry, including the computation month. Example: expiry month 6
                // and computation month 3 of the same year give 6 + 0 + 1 - 3 = 4; expiry month 2
                // of the next year and computation month 11 give 2 + 12 + 1 - 11 = 4.
                if(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.FLEET_TRANSFER) & isSCBASELocalTruckAdditionTR4)
                {
                    int feeComputationDateMonth = vehicle.getFeeComputationDateAsDate().Month;
                    int feeComputationDateYear = vehicle.getFeeComputationDateAsDate().Year;
                    int oldFleetNumber = query.getOldFleetBase().getFleetNumber();
                    int oldFleetExpiryYear = query.getOldFleetBase().getFleetExpiryYear();
                    int oldFleetExpiryMonth = query.getOldFleetBase().getFleetExpiryMonth();

                    monthsLeft = oldFleetExpiryMonth + (oldFleetExpiryYear - feeComputationDateYear) * 12 + 1 - feeComputationDateMonth;
                }
            }


            // With zero or negative months left, no weight credit is looked up, and weightFee
            // stays 0.
            if (monthsLeft > 0)
            {
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
                logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugInfo);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF +
                                VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                                vehicle.getFeeComputationDate() + maximumRegisteredWeight + monthsLeft +
                                true);
                // The weight credit is rated for monthsLeft, not getMonths, so the deletion and
                // transfer counts above set the term of the credit.
                double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF,
                            VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), maximumRegisteredWeight, monthsLeft, true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate + "");
                logger.Debug("weightFee = " + weightFeeRate + debugInfo);
                response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + percentageTravel + "/" + 100 + "))");
                weightFee = roundFee((weightFeeRate * (percentageTravel / 100)));
                response.set(HandCalcKeys.OLD_WGT_FEE, weightFee + "");
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee + "");
                logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugInfo);
            }

            // As on the new-fee side, a special-mobile vehicle skips the road-use credit only
            // when this jurisdiction is its base.
            if (maximumRegisteredWeight > 26000 &&( isFleetBase) && (!isSpecialMobile || !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction())))
            {
                // Same inclusive year count and recording as on the new side;
                // getDepreciationAllowance recomputes it for the percentage.
                int yearOfAppraisedDate = vehicle.getAppraisedDate() != DateTime.MinValue && vehicle.getAppraisedFairValue() > 0.00M ? vehicle.getAppraisedDate().Year : vehicle.getPurchaseDate().Year;
                int yearPreviousToEffectiveAndComputationDate = vehicle.getFeeComputationDateAsDate().Year + 1 - yearOfAppraisedDate;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearPreviousToEffectiveAndComputationDate);
                double depreciatedPercent = getDepreciationAllowance(vehicle);
                response.set(HandCalcKeys.OLD_VEHICLE_DEPRECIATION_PERCENT, depreciatedPercent);

                response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.MR +
                                VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                                vehicle.getFeeComputationDate() + 0 + 12 + true);
                millageRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR,
                                VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), 0, 12, true);
                millageRate = millageRate / 100;

                millageRate = roundPercentageTravel(millageRate);
                response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE, millageRate + "");
                logger.Debug("millageRate = " + millageRate + debugInfo);



                // The time factor uses the vehicle's own months capped at 12, not monthsLeft.
                response.set(HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF +
                        VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + 0 + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) + true);
                roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF,
                                VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), 0, (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()), true);
                roadUseTimeFactor = roadUseTimeFactor / 1000;
                roadUseTimeFactor = roundPercentageTravel(roadUseTimeFactor);
                response.set(HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR, roadUseTimeFactor + "");
                logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor + debugInfo);

                double depriciatedVal = 0;
                string cal = "";
                // The three branches pick the depreciation base the same way as getNewFees:
                // appraised value, purchase price with fair-market keys, or purchase price alone.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > 0.00M && vehicle.getAppraisedDate() != DateTime.MinValue)
                {
                    depriciatedVal = (double)vehicle.getAppraisedFairValue() * depreciatedPercent;
                    cal = vehicle.getAppraisedFairValue().ToString() + " * " + depreciatedPercent;
                    response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
                    response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
                }
                else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= 0.00M && vehicle.getAppraisedDate() == DateTime.MinValue)
                {
                    depriciatedVal = vehicle.getPurchasePrice() * depreciatedPercent;
                    cal = vehicle.getPurchasePrice().ToString() + " * " + depreciatedPercent;
                    response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
                    response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
                }
                else
                {
                    depriciatedVal = vehicle.getPurchasePrice() * depreciatedPercent;
                    cal = vehicle.getPurchasePrice().ToString() + " * " + depreciatedPercent;
                }
                newFee = depriciatedVal * millageRate * roadUseTimeFactor;
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_RATE_COMPUTE, vehicle.getPurchasePrice() + " * " + depreciatedPercent + "*" + millageRate + "*" + roadUseTimeFactor);
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_RATE, newFee);
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + newFee + " * (" + percentageTravel + "/" + 100.0 + "))");
                newFee = roundFee((newFee * (percentageTravel / 100)));

                // For weight change, amend, add-with-transfer, fleet transfer, or combined with an
                // amend service, the road credit cannot exceed the new road fee already in the
                // response. Example: a new road fee of 400 and a credit of 650 give 400.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE,
                        SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER)
                        || (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED)
                            && StringUtils.equalsIgnoreCaseOr(businessService, SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    double tempNewFee = 0.0;
                    string newRoadFee = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
                    // An absent or empty NEW_VEHICLE_ROAD_FEE leaves tempNewFee at 0, so any
                    // positive credit in these supplement types drops to 0.
                    if (!StringUtils.isEmpty(newRoadFee) )
                    {
                        tempNewFee = Convert.ToDouble(newRoadFee);
                    }

                    if (tempNewFee < newFee)
                    {
                        newFee = tempNewFee;
                    }
                }
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, newFee);
            }
            else
            {
                // When the road-use credit does not apply, the recorded credit is 0.
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, newFee);
            }

            // The credit is the sum of the weight credit and the road credit, left unrounded like
            // the new-side total.
            oldFees = weightFee + newFee;

            response.set(HandCalcKeys.OLD_FEE_COMPUTE, weightFee + " + " + newFee);
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugInfo);
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }


        /// <summary>
        /// Maps the inclusive year count to a depreciation fraction: 1 year or less gives 0.9, then
        /// 0.8, 0.65, 0.5, 0.35, 0.25, 0.2 and 0.15 for 2 through 8 years, and 0.1 beyond that. A
        /// future base year gives a count of 1 or less, so it also yields 0.9.
        /// </summary>
        private double getDepreciationAllowance(VehicleBase vehicle)
        {
            double depriciatedPercentage = 0.0;
            int yearOfAppraisedDate = vehicle.getAppraisedDate() != DateTime.MinValue && vehicle.getAppraisedFairValue() > 0.00M ? vehicle.getAppraisedDate().Year : vehicle.getPurchaseDate().Year;
            int yearPreviousToEffectiveAndComputationDate = vehicle.getFeeComputationDateAsDate().Year + 1 - yearOfAppraisedDate;
            if (yearPreviousToEffectiveAndComputationDate <= 1)
            {
                depriciatedPercentage = 0.9;
            }
            else if (yearPreviousToEffectiveAndComputationDate <= 2)
            {
                depriciatedPercentage = 0.8;
            }
            else if (yearPreviousToEffectiveAndComputationDate <= 3)
            {
                depriciatedPercentage = 0.65;
            }
            else if (yearPreviousToEffectiveAndComputationDate <= 4)
            {
                depriciatedPercentage = 0.5;
            }
            else if (yearPreviousToEffectiveAndComputationDate <= 5)
            {
                depriciatedPercentage = 0.35;
            }
            else if (yearPreviousToEffectiveAndComputationDate <= 6)
            {
                depriciatedPercentage = 0.25;
            }
            else if (yearPreviousToEffectiveAndComputationDate <= 7)
            {
                depriciatedPercentage = 0.2;
            }
            else if (yearPreviousToEffectiveAndComputationDate <= 8)
            {
                depriciatedPercentage = 0.15;
            }
            else
            {
                depriciatedPercentage = 0.1;
            }
            return depriciatedPercentage;
        }

        /// <summary>
        /// Returns 6 months for a South Carolina-based vehicle flagged "Y" for the second half;
        /// otherwise it returns the vehicle's own month count.
        /// </summary>
        protected int getMonths(VehicleBase vehicleBase, Query query)
        {
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) &&  vehicleBase.getSecondHalfFlag().Equals("Y"))
            {
                return 6;
            }
            else
            {
                return vehicleBase.getMonths();
            }
        }
        
        /// <summary>
        /// Adds at most one late-registration admin fee type, chosen by whole days from purchase to
        /// the supplement's effective date. Example: 135 days falls in the 76 to 135 tier and 136
        /// in the over-135 tier. Fewer than 45 days, including a purchase after the effective date,
        /// adds nothing.
        /// </summary>
        public override void setLateVehRegFee(List<String> adminFeeTypes, System.DateTime purchaseDate, System.DateTime suppEffDate)
        {
            int NoOfDaysBetweenPurchaseDateAndSupplimentEffectiveDate = (suppEffDate - purchaseDate).Days;
            if (NoOfDaysBetweenPurchaseDateAndSupplimentEffectiveDate > 135)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateVehRegOver135);
            }
            else if (NoOfDaysBetweenPurchaseDateAndSupplimentEffectiveDate >= 76)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg76_135);
            }
            else if (NoOfDaysBetweenPurchaseDateAndSupplimentEffectiveDate >= 61)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg61_75);
            }
            else if (NoOfDaysBetweenPurchaseDateAndSupplimentEffectiveDate >= 45)
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.LateVehReg45_60);
            }
        }

    }
}
