/*
 * Computes per-vehicle South Carolina registration fees and writes each intermediate value into a
 * VehicleFeeResponse, so the result can be shown as a hand calculation. getNewFees builds the new
 * weight fee and, above 26000 pounds for qualifying services, a value-based road fee.
 * getCreditFees repeats that shape for the old vehicle to produce a credit, recomputing the month
 * count for deletions and fleet transfers. Both look up rates through getFeeRate, record each
 * lookup key beside its result, and share getMonths and getDepreciationAllowance. getCreditFees
 * can cap its road credit at the NEW_VEHICLE_ROAD_FEE value in the same response, so getNewFees
 * must run first for that cap to be meaningful.
 */
using System;
using System.Collections.Generic;
using busobj = com.welvidex.feecalc.busobj;
using dto = com.welvidex.feecalc.dto;
using dao = com.welvidex.feecalc.dao;
using constants = com.welvidex.feecalc.constants;
using util = com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.sc
{
    /// <summary>
    /// Overrides the new-fee, credit-fee and late-registration steps of
    /// SouthCarolinaFeeCalculator03202023 and reuses its getFeeRate, roundFee,
    /// roundPercentageTravel and debugKey. It holds no instance fields, so each call depends only
    /// on its arguments and on what is already in the response it writes to.
    /// </summary>
    public class SouthCarolinaFeeCalculator10012024 : SouthCarolinaFeeCalculator03202023
    {
        /// <summary>
        /// Shared by all instances. Each debug line is suffixed with the key from debugKey, so
        /// entries for one vehicle and jurisdiction can be picked out of interleaved output.
        /// </summary>
        private static readonly util.ILog logger = util.LogFactory.GetLogger(typeof(SouthCarolinaFeeCalculator10012024));

        /// <summary>
        /// Fills the NEW_* hand-calculation keys and NEW_FEE_BEFORE_ROUND for one vehicle and
        /// reports only through response. The weight fee and the road fee are each passed through
        /// roundFee, but their sum is stored unrounded.
        /// </summary>
        public override void getNewFees(busobj.Query query, busobj.FleetBase fleet, busobj.Jurisdiction jurisdiction, busobj.WeightGroupBase weightGroup, busobj.VehicleBase vehicle, dto.VehicleFeeResponse response)
        {

            string strDebugKey = debugKey(vehicle, jurisdiction);
            // Every argument is logged before any lookup, so a failure inside getFeeRate still
            // leaves the full input in the debug log.
            logger.Debug("ENTRY" + strDebugKey);
            logger.Debug("Query = " + query + strDebugKey);
            logger.Debug("FleetBase = " + fleet + strDebugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + strDebugKey);
            logger.Debug("WeightGroup = " + weightGroup + strDebugKey);
            logger.Debug("VehicleBase = " + vehicle + strDebugKey);

            //get the percent of mileage the vehicle traveled in the jurisdiction.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            // The raw travel percentage is recorded before rounding. The response therefore shows
            // the input as received, while every computation below uses the rounded value.
            response.set(constants.HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, Convert.ToString(mileagePercentage));
            response.set(constants.HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, Convert.ToString(vehicle.getPurchasePrice()));


            // Rounding happens before the intrastate override, so an intrastate case ends at
            // exactly 100 whatever mileage was reported.
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + Convert.ToString(mileagePercentage));

            // Each fee part starts at zero, so any part whose branch does not run adds nothing to
            // the total.
            double totalFee = 0.0d;
            double weightFee = 0.0d;
            double preAppRoadFee = 0.0d;
            double preAppMillageRate = 0.0d;
            double preAppTimeFactor = 0.0d;

            // Starts as the weight-group weight for this jurisdiction. The intrastate override
            // and, under it, the seat-based weight for vehicle types BS and BU can replace it, and
            // whichever value remains decides the 26000-pound road-fee test.
            int registeredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            string supplementType = query.getSupplementType();
            string businessService = query.getFeeCalcBusinessService();
            // The special mobile flag matters only in the road-fee test below.
            bool sm = vehicle.IsSpecialMobile;
            bool weightInThouFlag = false;

            // Intrastate handling here requires both a South Carolina base jurisdiction and an
            // intrastate fleet type; getCreditFees checks only the fleet type. When it holds, the
            // full rate applies at 100 percent and the vehicle's gross weight replaces the
            // weight-group weight.
            bool isBaseJurisICA = query.getBaseJurisdiction().Equals(constants.Jurisdictions.SOUTH_CAROLINA) && util.StringUtils.equalsIgnoreCase(fleet.CMVFleetType, constants.FleeType.IntraState);
            if (isBaseJurisICA)
            {
                mileagePercentage = 100.0d;
                registeredWeight = vehicle.getGrossWeight();
            }

            // Marks the services that carry a road fee. Add vehicle, new registrant, add with
            // transfer and NFL always qualify. Renewal qualifies only with a renewal, add or amend
            // business service, and error correction and combined qualify only with an add or
            // plate transfer business service. Any other service gets no road fee at any weight.
            if (util.StringUtils.equalsIgnoreCaseOr(supplementType, constants.SupplementServiceTypes.ADD_VEHICLE, constants.SupplementServiceTypes.NEW_REGISTRANT, constants.SupplementServiceTypes.ADD_WITH_TRANSFER, constants.SupplementServiceTypes.NFL)
                || (util.StringUtils.equalsIgnoreCaseOr(supplementType, constants.SupplementServiceTypes.RENEWAL) && util.StringUtils.equalsIgnoreCaseOr(businessService, constants.SupplementServiceTypes.RENEWAL, constants.ServiceTypes.ADD_VEHICLE, constants.ServiceTypes.AMEND_VEHICLE))
                || (util.StringUtils.equalsIgnoreCase(query.getFeeComputationType(), constants.FeeComputationTypes.ERROR_CORRECTION) && util.StringUtils.equalsIgnoreCaseOr(businessService, constants.ServiceTypes.ADD_VEHICLE, constants.ServiceTypes.PLATE_TRANSFER))
                || (util.StringUtils.equalsIgnoreCaseOr(supplementType, constants.SupplementServiceTypes.COMBINED) && util.StringUtils.equalsIgnoreCaseOr(businessService, constants.ServiceTypes.ADD_VEHICLE, constants.ServiceTypes.PLATE_TRANSFER)))
            {
                weightInThouFlag = true;
            }


            // Intrastate weight fee: vehicle types other than BS and BU use registeredWeight, and
            // BS and BU use a weight built from seats. Both branches look up fee type IF with
            // vehicle type AA.
            if (isBaseJurisICA)
            {
                if (!constants.VehicleTypes.BS.Equals(vehicle.getVehicleType())
                    && !constants.VehicleTypes.BU.Equals(vehicle.getVehicleType()))
                {

                    response.set(constants.HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, registeredWeight.ToString());
                    logger.Debug("MaximumRegisteredWeight = " + registeredWeight + strDebugKey);

                    // The key string joins the same arguments passed to getFeeRate below, so the
                    // response records exactly what was looked up. The bool appears in it as
                    // "True".
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction() + constants.FeeTypes.IF + constants.VehicleTypes.AA + 0.ToString() +
                    constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0.ToString() +
                    vehicle.getFeeComputationDate() + registeredWeight + getMonths(vehicle, query) + true);

                    // Months come from getMonths, which forces 6 for a South Carolina base with
                    // the second-half flag set. In that case the rate is looked up for a half-year
                    // term.
                    double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.IF,
                                                               constants.VehicleTypes.AA, 0, constants.CarrierTypes.ALL,
                                                               constants.CommadityClasses.A, 0,
                                                               vehicle.getFeeComputationDate(), registeredWeight,
                                                               getMonths(vehicle, query), true);
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());
                    logger.Debug("weightFeeRate = " + weightFeeRate + strDebugKey);

                    // The formula is stored as text next to its value, naming roundFee without
                    // applying it. Example: a rate of 1200 at 40 percent gives 1200 * (40 / 100) =
                    // 480 before roundFee.
                    response.set(constants.HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))");
                    weightFee = roundFee(weightFeeRate * (mileagePercentage / 100));
                    response.set(constants.HandCalcKeys.NEW_WGT_FEE, Convert.ToString(weightFee));
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(weightFee));
                    // In the second-half case the weight fee is also stored as the second-half
                    // amount. It is the same value already stored as the rounded weight fee.
                    if (util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
                    {
                        response.set(constants.HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, Convert.ToString(weightFee));
                    }

                    logger.Debug("VehicleFeeResponse = " + response + strDebugKey);
                }
                else
                {
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight);

                    int noOfSeat = vehicle.getSeats();
                    logger.Debug("noOfSeat = " + noOfSeat);

                    // Each seat adds 150 to the unladen weight. Example: unladen 20000 with 40
                    // seats gives 20000 + 40 * 150 = 26000, which fails the strictly-greater 26000
                    // road-fee test below.
                    int grossWeight = unladenWeight + noOfSeat * 150;
                    // Overwriting registeredWeight makes this seat-based weight, not the gross
                    // weight set earlier, decide the road-fee threshold.
                    registeredWeight = grossWeight;
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, unladenWeight + "+ (" + noOfSeat + "*" + 150 + ")=" + grossWeight);
                    logger.Debug("grossWeight = " + grossWeight);

                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                       + constants.FeeTypes.IF + constants.VehicleTypes.AA + 0
                                       + constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0
                                       + vehicle.getFeeComputationDate() + grossWeight + getMonths(vehicle, query) + true);

                    double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.IF,
                            constants.VehicleTypes.AA, 0, constants.CarrierTypes.ALL,
                            constants.CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), grossWeight,
                            getMonths(vehicle, query), true);
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());
                    logger.Debug("weightFeeRate = " + weightFeeRate + strDebugKey);

                    response.set(constants.HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))");
                    weightFee = roundFee(weightFeeRate * (mileagePercentage / 100));
                    response.set(constants.HandCalcKeys.NEW_WGT_FEE, Convert.ToString(weightFee));
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(weightFee));
                    if (util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
                    {
                        response.set(constants.HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, Convert.ToString(weightFee));
                    }

                    logger.Debug("VehicleFeeResponse = " + response + strDebugKey);
                }
            }

            // Interstate weight fee: vehicle type BS uses the seat-based weight with fee type GF
            // and vehicle type BS. Every other type, BU included, uses registeredWeight with fee
            // type CF and vehicle type AA.
            if (!isBaseJurisICA)
            {
                if (!constants.VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {

                    response.set(constants.HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, registeredWeight.ToString());
                    logger.Debug("MaximumRegisteredWeight = " + registeredWeight + strDebugKey);

                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                                       jurisdiction.getJurisdiction() + constants.FeeTypes.CF + constants.VehicleTypes.AA + 0
                                       + constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0
                                       + vehicle.getFeeComputationDate() + registeredWeight + getMonths(vehicle, query) + true);

                    double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.CF,
                                            constants.VehicleTypes.AA, 0, constants.CarrierTypes.ALL,
                                            constants.CommadityClasses.A, 0,
                                            vehicle.getFeeComputationDate(), registeredWeight,
                                            getMonths(vehicle, query), true);
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());
                    logger.Debug("weightFeeRate = " + weightFeeRate + strDebugKey);

                    response.set(constants.HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))");
                    // With the intrastate override absent, the mileage share scales the fee.
                    // Example: a rate of 900 at 25 percent gives 225 before roundFee.
                    weightFee = roundFee(weightFeeRate * (mileagePercentage / 100));
                    response.set(constants.HandCalcKeys.NEW_WGT_FEE, Convert.ToString(weightFee));
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(weightFee));
                    if (util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
                    {
                        response.set(constants.HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, Convert.ToString(weightFee));
                    }

                    logger.Debug("VehicleFeeResponse = " + response + strDebugKey);
                }
                else
                {
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight);

                    int noOfSeat = vehicle.getSeats();
                    logger.Debug("noOfSeat = " + noOfSeat);

                    // Unlike the intrastate branch, registeredWeight is not replaced here. The
                    // road-fee test below therefore still uses the weight-group weight for this
                    // vehicle.
                    int grossWeight = unladenWeight + noOfSeat * 150;
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, unladenWeight + "+ (" + noOfSeat + "*" + 150 + ")=" + grossWeight);
                    logger.Debug("grossWeight = " + grossWeight);

                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                       + constants.FeeTypes.GF + constants.VehicleTypes.BS + 0
                                       + constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0
                                       + vehicle.getFeeComputationDate() + grossWeight + getMonths(vehicle, query) + true);

                    double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.GF,
                            constants.VehicleTypes.BS, 0, constants.CarrierTypes.ALL,
                            constants.CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), grossWeight,
                            getMonths(vehicle, query), true);
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());
                    logger.Debug("weightFeeRate = " + weightFeeRate + strDebugKey);

                    response.set(constants.HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))");
                    weightFee = roundFee(weightFeeRate * (mileagePercentage / 100));
                    response.set(constants.HandCalcKeys.NEW_WGT_FEE, Convert.ToString(weightFee));
                    response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(weightFee));

                    logger.Debug("VehicleFeeResponse = " + response + strDebugKey);

                    // Here the second-half value is set after the response is logged, so the debug
                    // line above does not show it.
                    if (util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
                    {
                        response.set(constants.HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, Convert.ToString(weightFee));
                    }
                }
            }

            //if registered weight is above 26000 pounds and comprehensive + road fee included

            if (registeredWeight > 26000 & weightInThouFlag
                // no road fee for special mobile when the base jurisdiction is the fee calc jurisdiction
                && (!sm || !util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction())))
            {
                preAppRoadFee = 0.0d;
                string preAppRoadFeeCompute = "";
                preAppMillageRate = 0.0d;
                // The appraisal year counts only when there is both an appraisal date and a
                // positive appraisal value; otherwise the purchase year is used. This is the same
                // choice made in getDepreciationAllowance, so the recorded years and the
                // depreciation percent agree.
                int vehicleYear = vehicle.getAppraisedDate() != DateTime.MinValue && vehicle.getAppraisedFairValue() > decimal.Zero ? vehicle.getAppraisedDate().Year : vehicle.getPurchaseDate().Year;
                // The fee-computation year itself counts as one year. A vehicle dated in that same
                // year gives 1, and one dated three years earlier gives 4.
                int yearsSincePurchase = ((vehicle.getFeeComputationDateAsDate().Year + 1) - vehicleYear);
                response.set(constants.HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchase);

                //get the depreciation allowance
                double depreciationAllowance = getDepreciationAllowance(vehicle);
                response.set(constants.HandCalcKeys.NEW_VEHICLE_DEPRECIATION_PERCENT, depreciationAllowance);

                // Both the key and the lookup use weight 0 and 12 months, so this rate varies only
                // with jurisdiction and fee computation date.
                response.set(constants.HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE_KEY,
                      jurisdiction.getJurisdiction() + constants.FeeTypes.MR + constants.VehicleTypes.AA + 0
                                                      + constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0
                                                      + vehicle.getFeeComputationDate() + 0 + 12 + true);

                preAppMillageRate = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.MR,
                        constants.VehicleTypes.AA, 0, constants.CarrierTypes.ALL,
                        constants.CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), 0, 12, true);

                // The looked-up value is divided by 100 before rounding, so a looked-up 40 becomes
                // 0.4.
                preAppMillageRate = roundPercentageTravel(preAppMillageRate / 100);
                response.set(constants.HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE, preAppMillageRate.ToString());
                logger.Debug("millageRate = " + preAppMillageRate + strDebugKey);
             
                // The time factor uses vehicle.getMonths() capped at 12, not getMonths, so the
                // second-half value of 6 does not apply here. A term of 15 months is looked up as
                // 12.
                response.set(constants.HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR_KEY,
                                       jurisdiction.getJurisdiction() + constants.FeeTypes.RF + constants.VehicleTypes.AA + 0
                                       + constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0
                                       + vehicle.getFeeComputationDate() + 0 + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) + true);


                preAppTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.RF,
                        constants.VehicleTypes.AA, 0, constants.CarrierTypes.ALL,
                        constants.CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), 0, vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);

                // The looked-up value is divided by 1000 before rounding, so 500 becomes 0.5.
                preAppTimeFactor = roundPercentageTravel(preAppTimeFactor / 1000);
                response.set(constants.HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR, preAppTimeFactor.ToString());
                logger.Debug("roadUseTimeFactor = " + preAppTimeFactor + strDebugKey);

                // Choosing the value: with a South Carolina base, a positive appraisal value plus
                // an appraisal date selects the appraisal, and both are recorded as the fair
                // market value and date.
                if (util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > decimal.Zero && (vehicle.getAppraisedDate() != DateTime.MinValue))
                {
                    preAppRoadFee = (double)(double)vehicle.getAppraisedFairValue() * depreciationAllowance;
                    preAppRoadFeeCompute = vehicle.getAppraisedFairValue() + " * " + depreciationAllowance;
                    response.set(constants.HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
                    response.set(constants.HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, util.DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
                }
                else if (util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= decimal.Zero && (vehicle.getAppraisedDate() == DateTime.MinValue))
                {
                    // With a South Carolina base and neither an appraisal value nor an appraisal
                    // date, the purchase price is used and recorded as the fair market value, with
                    // the purchase date.
                    preAppRoadFee = vehicle.getPurchasePrice() * depreciationAllowance;
                    preAppRoadFeeCompute = vehicle.getPurchasePrice() + " * " + depreciationAllowance;
                    response.set(constants.HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
                    response.set(constants.HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, util.DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
                }

                else
                {
				    // Every other case uses the purchase price and records no fair market value.
				    // This includes another base jurisdiction, or only one of appraisal value and
				    // date being present. The depreciation year can still be the appraisal year
				    // here when both appraisal fields are set.
				    preAppRoadFee = vehicle.getPurchasePrice() * depreciationAllowance;
                    preAppRoadFeeCompute = vehicle.getPurchasePrice() + " * " + depreciationAllowance;
                }

                // Example: price 100000 with depreciation 0.80 gives 80000. With a millage rate of
                // 0.4 and a time factor of 0.5, the rate becomes 80000 * 0.4 * 0.5 = 16000.
                preAppRoadFee = preAppRoadFee * preAppMillageRate * preAppTimeFactor;
                response.set(constants.HandCalcKeys.NEW_VEHICLE_ROAD_FEE_RATE_COMPUTE, preAppRoadFeeCompute + "*" + preAppMillageRate + "*" + preAppTimeFactor);
                response.set(constants.HandCalcKeys.NEW_VEHICLE_ROAD_FEE_RATE, preAppRoadFee);

                response.set(constants.HandCalcKeys.NEW_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + preAppRoadFee + " * (" + mileagePercentage + "/" + 100.00d + "))");
                // The mileage share is applied after the value product. At 25 percent the 16000
                // above becomes 4000 before roundFee, while the intrastate case keeps the full
                // 16000.
                preAppRoadFee = roundFee(preAppRoadFee * (mileagePercentage / 100));
                response.set(constants.HandCalcKeys.NEW_VEHICLE_ROAD_FEE, preAppRoadFee);
            }

            else
            {
                // Without a road fee the key is still written, with 0, so NEW_VEHICLE_ROAD_FEE
                // always holds a value after this method.
                response.set(constants.HandCalcKeys.NEW_VEHICLE_ROAD_FEE, preAppRoadFee);
            }

            // Both parts are already rounded, so the sum differs from a rounded total only by
            // floating-point error.
            totalFee = weightFee + preAppRoadFee;
            response.set(constants.HandCalcKeys.NEW_FEE_COMPUTE, weightFee + " + " + preAppRoadFee);
            response.set(constants.HandCalcKeys.NEW_FEE_BEFORE_ROUND, Convert.ToString(totalFee));
        }

        /// <summary>
        /// Fills the OLD_* keys and CREDIT_FEE_BEFORE_ROUND for the vehicle being credited. It
        /// mirrors getNewFees but uses the old travel percentage and recomputes months for
        /// deletions and intrastate fleet transfers. It skips the weight credit when months is not
        /// positive and can cap the road credit at the new road fee already in the response.
        /// </summary>
        public override void getCreditFees(busobj.Query query, busobj.FleetBase fleet, busobj.Jurisdiction jurisdiction, busobj.WeightGroupBase weightGroup, busobj.VehicleBase vehicle, dto.VehicleFeeResponse response)
        {
            // Reads a flag stored earlier in the response. Because && binds tighter than ||, the
            // test is: flag "Yes", vehicle type "BS", and either an amend supplement or a combined
            // supplement whose response service type is amend. When the new and old weight groups
            // then give different weights, SC_BUS_OLD_UNLADEN_CALC_CREDIT is set to "Yes"; this
            // method does not read it again.
            if ((response.get(constants.HandCalcKeys.SC_BUS_GVW_CALC_EFFECTED) == "Yes") &&
                (vehicle.getVehicleType() == "BS") &&
                (util.StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), constants.SupplementServiceTypes.AMEND_VEHICLE) ||
                (util.StringUtils.equalsIgnoreCase(query.getSupplementType(), constants.SupplementServiceTypes.COMBINED)) &&
                util.StringUtils.equalsIgnoreCase(response.getServiceType(), constants.SupplementServiceTypes.AMEND_VEHICLE)))
            {

                // Both weights come from the vehicles and weight groups held in the response, not
                // from the weightGroup and vehicle parameters.
                int regWeightNew = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                int regWeightOld = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (regWeightNew != regWeightOld)
                {
                    response.set(constants.HandCalcKeys.SC_BUS_OLD_UNLADEN_CALC_CREDIT, "Yes");
                }
            }

            string supplementType = query.getSupplementType();
            string businessService = query.getFeeCalcBusinessService();
            bool sm = vehicle.IsSpecialMobile;
            bool weightInThouFlag = false;
            // Qualifies the same services as getNewFees, with two differences. Renewal and error
            // correction compare the business service against SupplementServiceTypes values, and
            // error correction pairs with ADD_WITH_TRANSFER rather than PLATE_TRANSFER.
            if (util.StringUtils.equalsIgnoreCaseOr(supplementType, constants.SupplementServiceTypes.ADD_VEHICLE, constants.SupplementServiceTypes.NEW_REGISTRANT, constants.SupplementServiceTypes.ADD_WITH_TRANSFER, constants.SupplementServiceTypes.NFL)
                || (util.StringUtils.equalsIgnoreCaseOr(supplementType, constants.SupplementServiceTypes.RENEWAL) && util.StringUtils.equalsIgnoreCaseOr(businessService, constants.SupplementServiceTypes.RENEWAL, constants.SupplementServiceTypes.ADD_VEHICLE, constants.SupplementServiceTypes.AMEND_VEHICLE))
                || (util.StringUtils.equalsIgnoreCase(query.getFeeComputationType(), constants.FeeComputationTypes.ERROR_CORRECTION) && util.StringUtils.equalsIgnoreCaseOr(businessService, constants.SupplementServiceTypes.ADD_VEHICLE, constants.SupplementServiceTypes.ADD_WITH_TRANSFER))
                || (util.StringUtils.equalsIgnoreCaseOr(supplementType, constants.SupplementServiceTypes.COMBINED) && util.StringUtils.equalsIgnoreCaseOr(businessService, constants.ServiceTypes.ADD_VEHICLE, constants.ServiceTypes.PLATE_TRANSFER)))
            {
                weightInThouFlag = true;
            }

            string strDebugKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + strDebugKey);
            logger.Debug("Query = " + query + strDebugKey);
            logger.Debug("FleetBase = " + fleet + strDebugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + strDebugKey);
            logger.Debug("WeightGroup = " + weightGroup + strDebugKey);
            logger.Debug("VehicleBase = " + vehicle + strDebugKey);

            //get the old percent of mileage the vehicle traveled in the jurisdiction.
            double mileagePercentage = jurisdiction.getPercentTravelOld();
            // The old travel percentage is recorded unrounded, as in getNewFees.
            response.set(constants.HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, Convert.ToString(mileagePercentage));
            response.set(constants.HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, Convert.ToString(vehicle.getPurchasePrice()));

            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + Convert.ToString(mileagePercentage));

            double oldFees = 0.0d;
            double weightFees = 0.0d;
            double preAppRoadFees = 0.0d;
            double preAppMillageRate = 0.0d;
            double preAppTimeFactor = 0.0d;

            int months = 0;
            // Defaults to the vehicle's own term. The South Carolina branch below may replace it
            // for deletions and intrastate fleet transfers.
            months = vehicle.getMonths();

            int registeredWeight = 0;
            registeredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            // Here intrastate depends only on fleet type, not on the base jurisdiction. An
            // intrastate fleet based elsewhere still gets 100 percent and the gross weight.
            bool isBaseJurisICA = util.StringUtils.equalsIgnoreCase(fleet.CMVFleetType, constants.FleeType.IntraState);
            if (isBaseJurisICA)
            {
                mileagePercentage = 100.0d;
                registeredWeight = vehicle.getGrossWeight();
            }

            if (util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA))
            {
                // && binds tighter than ||, so this means "DEV" alone, or "CMB" together with a
                // delete-vehicle business service.
                if (query.getSupplementType().Equals("DEV") || query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(constants.ServiceTypes.DELETE_VEHICLE))
                {
                    // The end of the expiry month is found as the first of the next month minus
                    // one day. Example: expiry 6/2025 gives 2025-06-30, and the half-year point
                    // 2024-12-31.
                    DateTime expirationDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), 1);
                    expirationDate = expirationDate.AddMonths(1);
                    DateTime endOfExpDateAsDate = expirationDate.AddDays(-1);
                    DateTime expirationDate6Months = expirationDate.AddMonths(-6).AddDays(-1);

                    // The service test repeats the enclosing one and is already true at this
                    // point, so this branch turns only on whether a payment type is set.
                    if ((query.getSupplementType().Equals("DEV") || query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(constants.ServiceTypes.DELETE_VEHICLE)) && vehicle.getPaymentType() != null)
                    {
                        // With payment type "H", a deletion on or before the half-year point
                        // counts months up to that point. Later deletions, and any other payment
                        // type, count to the end of the expiry month.
                        if ((vehicle.getPaymentType().Equals("H"))
                        && (vehicle.getDeletionDate().CompareTo(expirationDate6Months) <= 0))
                        {
                            // Only year and month are used; the day of month is dropped. Example:
                            // a half-year point in month 12 and a deletion in month 9 of the same
                            // year give 0 * 12 + (12 - 9) = 3 months.
                            months = ((expirationDate6Months.Year - vehicle.getDeletionDate().Year) * 12) + (expirationDate6Months.Month - vehicle.getDeletionDate().Month);
                        }
                        else
                        {
                            // Example: expiry month 6 and a deletion in month 2 of the same year
                            // give 4. A deletion in or after the expiry month gives zero or less,
                            // and the weight credit below is then skipped.
                            months = ((endOfExpDateAsDate.Year - vehicle.getDeletionDate().Year) * 12) + (endOfExpDateAsDate.Month - vehicle.getDeletionDate().Month);
                        }

                    }
                    else
                    {
                        months = ((endOfExpDateAsDate.Year - vehicle.getDeletionDate().Year) * 12) + (endOfExpDateAsDate.Month - vehicle.getDeletionDate().Month);
                    }

                }
                // An intrastate fleet transfer counts months from the fee computation month to the
                // old fleet's expiry month, counting both ends.
                if (util.StringUtils.equalsIgnoreCase(supplementType, constants.SupplementServiceTypes.FLEET_TRANSFER) & isBaseJurisICA)
                {
                    int equipMonth = vehicle.getFeeComputationDateAsDate().Month;
                    int equipYear = vehicle.getFeeComputationDateAsDate().Year;
                    int fleetNumber = query.getOldFleetBase().getFleetNumber();
                    int fleetYear = query.getOldFleetBase().getFleetExpiryYear();
                    int fleetMonth = query.getOldFleetBase().getFleetExpiryMonth();
                    // Example: equipment month 9 with the old fleet expiring in month 6 of the
                    // following year gives (6 + 12 + 1) - 9 = 10 months.
                    months = ((fleetMonth + (fleetYear - equipYear) * 12) + 1) - equipMonth;

                }
            }


            // The intrastate weight credit is not computed for a delete-vehicle business service,
            // which leaves weightFees at 0. CREDIT_FEE_RATE below is set whenever this block runs,
            // and is 0 when months is not positive.
            if (isBaseJurisICA && !util.StringUtils.equalsIgnoreCaseOr(businessService, constants.ServiceTypes.DELETE_VEHICLE))
            {

                // Zero or negative months, for example from a deletion after expiry, produce no
                // weight credit and write none of the OLD weight keys.
                if (months > 0)
                {
                    if (!constants.VehicleTypes.BS.Equals(vehicle.getVehicleType())
                        && !constants.VehicleTypes.BU.Equals(vehicle.getVehicleType()))
                    {

                        response.set(constants.HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, registeredWeight.ToString());
                        logger.Debug("MaximumRegisteredWeight = " + registeredWeight + strDebugKey);

                        response.set(constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + constants.FeeTypes.IF + constants.VehicleTypes.AA + 0.ToString() +
                        constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0.ToString() +
                        vehicle.getFeeComputationDate() + registeredWeight + months + true);

                        // Uses months directly rather than getMonths, so the second-half value of
                        // 6 never applies to a credit lookup.
                        double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.IF,
                            constants.VehicleTypes.AA, 0, constants.CarrierTypes.ALL,
                            constants.CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), registeredWeight,
                            months, true);
                        response.set(constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());
                        logger.Debug("weightFee = " + weightFeeRate + strDebugKey);

                        response.set(constants.HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))");
                        weightFees = roundFee(weightFeeRate * (mileagePercentage / 100));
                    }
                    else
                    {
                        int unladenWeight = vehicle.getUnladenWeight();
                        response.set(constants.HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                        logger.Debug("unladenWeight = " + unladenWeight);

                        int noOfSeat = vehicle.getSeats();
                        logger.Debug("noOfSeat = " + noOfSeat);

                        int grossWeight = unladenWeight + noOfSeat * 150;
                        // As in getNewFees, the seat-based weight replaces registeredWeight and so
                        // decides the road-credit threshold.
                        registeredWeight = grossWeight;
                        response.set(constants.HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, unladenWeight + "+ (" + noOfSeat + "*" + 150 + ")=" + grossWeight);
                        logger.Debug("grossWeight = " + grossWeight);

                        response.set(constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                           + constants.FeeTypes.IF + constants.VehicleTypes.AA + 0
                                           + constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0
                                           + vehicle.getFeeComputationDate() + grossWeight + months + true);

                        double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.IF,
                                constants.VehicleTypes.AA, 0, constants.CarrierTypes.ALL,
                                constants.CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), grossWeight,
                                months, true);
                        response.set(constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());
                        logger.Debug("weightFee = " + weightFeeRate + strDebugKey);

                        response.set(constants.HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))");
                        weightFees = roundFee(weightFeeRate * (mileagePercentage / 100));

                    }

                    response.set(constants.HandCalcKeys.OLD_WGT_FEE, Convert.ToString(weightFees));
                    response.set(constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(weightFees));
                    logger.Debug("VehicleFeeResponse = " + response + strDebugKey);
                }

                // Written even when no weight credit was computed, so intrastate callers always
                // find a credit rate here.
                response.set(constants.HandCalcKeys.CREDIT_FEE_RATE, Convert.ToString(weightFees));
                logger.Debug("Credit Fee Rate = " + weightFees + strDebugKey);
            }

            // The road credit stays 0 unless the threshold block below runs.
            preAppRoadFees = 0.0d;
            if (!isBaseJurisICA)
            {
                // The interstate credit has no delete-vehicle exclusion and does not set
                // CREDIT_FEE_RATE.
                if (months > 0)
                {

                    if (!constants.VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        response.set(constants.HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, registeredWeight.ToString());
                        logger.Debug("MaximumRegisteredWeight = " + registeredWeight + strDebugKey);

                        response.set(constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                                           jurisdiction.getJurisdiction() + constants.FeeTypes.CF + constants.VehicleTypes.AA + 0
                                           + constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0
                                           + vehicle.getFeeComputationDate() + registeredWeight + months + true);

                        double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.CF,
                                constants.VehicleTypes.AA, 0, constants.CarrierTypes.ALL,
                                constants.CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), registeredWeight,
                                months, true);
                        response.set(constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());
                        logger.Debug("weightFee = " + weightFeeRate + strDebugKey);

                        response.set(constants.HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))");
                        weightFees = roundFee(weightFeeRate * (mileagePercentage / 100));
                    }
                    else
                    {
                        int unladenWeight = vehicle.getUnladenWeight();
                        response.set(constants.HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                        logger.Debug("unladenWeight = " + unladenWeight);

                        int noOfSeat = vehicle.getSeats();
                        logger.Debug("noOfSeat = " + noOfSeat);

                        // registeredWeight is not replaced here, so the road-credit test uses the
                        // weight-group weight.
                        int grossWeight = unladenWeight + noOfSeat * 150;
                        response.set(constants.HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, unladenWeight + "+ (" + noOfSeat + "*" + 150 + ")=" + grossWeight);
                        logger.Debug("grossWeight = " + grossWeight);

                        response.set(constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                           + constants.FeeTypes.GF + constants.VehicleTypes.BS + 0
                                           + constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0
                                           + vehicle.getFeeComputationDate() + grossWeight + months + true);

                        double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.GF,
                                constants.VehicleTypes.BS, 0, constants.CarrierTypes.ALL,
                                constants.CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), grossWeight,
                                months, true);
                        response.set(constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());
                        logger.Debug("weightFee = " + weightFeeRate + strDebugKey);

                        response.set(constants.HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + mileagePercentage + "/" + 100 + "))");
                        weightFees = roundFee(weightFeeRate * (mileagePercentage / 100));

                    }

                    response.set(constants.HandCalcKeys.OLD_WGT_FEE, Convert.ToString(weightFees));
                    response.set(constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, Convert.ToString(weightFees));
                    logger.Debug("VehicleFeeResponse = " + response + strDebugKey);
                }
            }

            //if registered weight is above 26000 pounds and comprehensive + road fee included
            if (registeredWeight > 26000 & weightInThouFlag && (!sm || !util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), jurisdiction.getJurisdiction())))
            {
                // Uses the same year choice as getNewFees and getDepreciationAllowance.
                int vehicleYear = vehicle.getAppraisedDate() != DateTime.MinValue && vehicle.getAppraisedFairValue() > decimal.Zero ? vehicle.getAppraisedDate().Year : vehicle.getPurchaseDate().Year;
                int yearsSincePurchase = (vehicle.getFeeComputationDateAsDate().Year + 1) - vehicleYear;
                response.set(constants.HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchase);

                //get the depreciation allowance
                double depreciationAllowance = getDepreciationAllowance(vehicle);
                response.set(constants.HandCalcKeys.OLD_VEHICLE_DEPRECIATION_PERCENT, depreciationAllowance);

                response.set(constants.HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE_KEY,
                                       jurisdiction.getJurisdiction() + constants.FeeTypes.MR + constants.VehicleTypes.AA + 0
                                       + constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0
                                       + vehicle.getFeeComputationDate() + 0 + 12 + true);

                preAppMillageRate = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.MR,
                        constants.VehicleTypes.AA, 0, constants.CarrierTypes.ALL,
                        constants.CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), 0, 12, true);

                preAppMillageRate = roundPercentageTravel(preAppMillageRate / 100);
                // The rounded rate is stored as a separate millage-rate value, next to the
                // millage key.
                response.set(constants.HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE, preAppMillageRate.ToString());
                logger.Debug("millageRate = " + preAppMillageRate + strDebugKey);

                response.set(constants.HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR_KEY,
                                       jurisdiction.getJurisdiction() + constants.FeeTypes.RF + constants.VehicleTypes.AA + 0
                                       + constants.CarrierTypes.ALL + constants.CommadityClasses.A + 0
                                       + vehicle.getFeeComputationDate() + 0 + ((vehicle.getMonths() > 12) ? 12 : vehicle.getMonths()) + true);

                // Uses vehicle.getMonths() capped at 12, not the recomputed months. A deletion's
                // shorter remaining term therefore does not change the time factor.
                preAppTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), constants.FeeTypes.RF,
                        constants.VehicleTypes.AA, 0, constants.CarrierTypes.ALL,
                        constants.CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), 0, vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);

                preAppTimeFactor = roundPercentageTravel(preAppTimeFactor / 1000);
                response.set(constants.HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR, preAppTimeFactor.ToString());
                logger.Debug("roadUseTimeFactor = " + preAppTimeFactor + strDebugKey);

                // day holds the depreciated value, and dayDetail holds its formula text.
                double day = 0;
                string dayDetail = "";
                // Uses the same three value sources as getNewFees, writing the OLD fair market
                // keys.
                if (util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > decimal.Zero && (vehicle.getAppraisedDate() != DateTime.MinValue))
                {
                    day = (double)(double)vehicle.getAppraisedFairValue() * depreciationAllowance;
                    dayDetail = vehicle.getAppraisedFairValue() + " * " + depreciationAllowance;
                    response.set(constants.HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
                    response.set(constants.HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, util.DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
                }
                else if (util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= decimal.Zero && (vehicle.getAppraisedDate() == DateTime.MinValue))
                {
                    day = (double)vehicle.getPurchasePrice() * depreciationAllowance;
                    dayDetail = vehicle.getPurchasePrice() + " * " + depreciationAllowance;
                    response.set(constants.HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
                    response.set(constants.HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, util.DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
                }
                else
                {
                    day = vehicle.getPurchasePrice() * depreciationAllowance;
                    dayDetail = vehicle.getPurchasePrice() + " * " + depreciationAllowance;
                }
                // Same product as the new road fee. Example: 80000 * 0.4 * 0.5 = 16000.
                preAppRoadFees = day * preAppMillageRate * preAppTimeFactor;
                response.set(constants.HandCalcKeys.OLD_VEHICLE_ROAD_FEE_RATE_COMPUTE, dayDetail + "*" + preAppMillageRate + "*" + preAppTimeFactor);
                response.set(constants.HandCalcKeys.OLD_VEHICLE_ROAD_FEE_RATE, preAppRoadFees);

                response.set(constants.HandCalcKeys.OLD_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + preAppRoadFees + " * (" + mileagePercentage + "/" + 100.00d + "))");
                // The old mileage share scales the credit. At 50 percent the 16000 becomes 8000
                // before roundFee.
                preAppRoadFees = roundFee(preAppRoadFees * (mileagePercentage / 100));

                // For weight change, amend, add with transfer and fleet transfer, or combined with
                // an amend business service, the road credit cannot exceed the new road fee. The
                // new fee is read from NEW_VEHICLE_ROAD_FEE in this same response, so an empty key
                // makes the cap 0 and any positive credit drops to 0. Example: new 300, credit 450
                // gives 300.
                if (util.StringUtils.equalsIgnoreCaseOr(supplementType, constants.SupplementServiceTypes.WEIGHT_CHANGE, constants.SupplementServiceTypes.AMEND_VEHICLE, constants.SupplementServiceTypes.ADD_WITH_TRANSFER, constants.SupplementServiceTypes.FLEET_TRANSFER)
                || (util.StringUtils.equalsIgnoreCaseOr(supplementType, constants.SupplementServiceTypes.COMBINED) && util.StringUtils.equalsIgnoreCaseOr(businessService, constants.SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    double funeFeeInSession = 0.0d;
                    string fareFeeStrInSession = response.get(constants.HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
                    if (!util.StringUtils.isEmpty(fareFeeStrInSession))
                    {
                        // The stored text is parsed using the current culture.
                        funeFeeInSession = System.Convert.ToDouble(fareFeeStrInSession);
                    }

                    if (funeFeeInSession < preAppRoadFees)
                    {
                        preAppRoadFees = funeFeeInSession;
                    }
                }

                // Outside the capped services, the rounded credit from above is stored unchanged.
                response.set(constants.HandCalcKeys.OLD_VEHICLE_ROAD_FEE, preAppRoadFees);
            }

            else
            {
                response.set(constants.HandCalcKeys.OLD_VEHICLE_ROAD_FEE, preAppRoadFees);
            }

            // Adds the weight credit and the possibly capped road credit, leaving the sum
            // unrounded.
            oldFees = weightFees + preAppRoadFees;
            response.set(constants.HandCalcKeys.OLD_FEE_COMPUTE, weightFees + " + " + preAppRoadFees);
            response.set(constants.HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, Convert.ToString(oldFees));
            logger.Debug("oldFees = " + oldFees + strDebugKey);

            logger.Debug("VehicleFeeResponse = " + response + strDebugKey);
            logger.Debug("EXIT" + strDebugKey);
        }

        /// <summary>
        /// Maps a year count to a fraction of value: 1 or less gives 0.90, then 2 gives 0.80, 3
        /// gives 0.65, 4 gives 0.50, 5 gives 0.35, 6 gives 0.25, 7 gives 0.20, 8 gives 0.15, and 9
        /// or more gives 0.10. Example: a fee year four years after the purchase year gives 5 and
        /// therefore 0.35. A vehicle year later than the fee year gives 0 or less and falls into
        /// the top 0.90 band.
        /// </summary>
        private double getDepreciationAllowance(busobj.VehicleBase vehicle)
        {
            double depreciationAllowance = 0.0d;
            int vehicleYear = vehicle.getAppraisedDate() != DateTime.MinValue && vehicle.getAppraisedFairValue() > decimal.Zero ? vehicle.getAppraisedDate().Year : vehicle.getPurchaseDate().Year;
            // days counts years, not days. The fee-computation year counts as the first year.
            int days = (vehicle.getFeeComputationDateAsDate().Year + 1) - vehicleYear;
            if (days <= 1)
            {
                depreciationAllowance = 0.90;
            }
            else if (days <= 2)
            {
                depreciationAllowance = 0.80;
            }
            else if (days <= 3)
            {
                depreciationAllowance = 0.65;
            }
            else if (days <= 4)
            {
                depreciationAllowance = 0.50;
            }
            else if (days <= 5)
            {
                depreciationAllowance = 0.35;
            }
            else if (days <= 6)
            {
                depreciationAllowance = 0.25;
            }
            else if (days <= 7)
            {
                depreciationAllowance = 0.20;
            }
            else if (days <= 8)
            {
                depreciationAllowance = 0.15;
            }
            else
            {
                depreciationAllowance = 0.10;
            }

            return depreciationAllowance;
        }

        /// <summary>
        /// Supplies the term for the weight-fee rate lookups in getNewFees. A South Carolina base
        /// with second-half flag "Y" gives 6; otherwise it returns the vehicle's own months, which
        /// may exceed 12.
        /// </summary>
        protected int getMonths(busobj.VehicleBase vehicleBase, busobj.Query query)
        {
            if (util.StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicleBase.getSecondHalfFlag().Equals("Y"))
            {
                return 6;
            }
            else
            {
                return vehicleBase.getMonths();
            }
        }

        /// <summary>
        /// Adds at most one late-registration fee type to adminFeeTypes, chosen from the whole days
        /// between purchaseDate and suppEffDate. Fewer than 45 days, including a negative gap, adds
        /// nothing.
        /// </summary>
        public override void setLateVehRegFee(List<string> adminFeeTypes, DateTime purchaseDate, DateTime suppEffDate)
        {
            // TimeSpan.Days drops partial days. Example: 100 days gives LateVehReg76_135, 135 also
            // stays in that band, and 136 gives LateVehRegOver135.
            int diffDays = (suppEffDate - purchaseDate).Days;
            if (diffDays > 135)
            {
                adminFeeTypes.Add(constants.AdminFeeTypesInFees.LateVehRegOver135);
            }
            else if (diffDays >= 76)
            {
                adminFeeTypes.Add(constants.AdminFeeTypesInFees.LateVehReg76_135);
            }
            else if (diffDays >= 61)
            {
                adminFeeTypes.Add(constants.AdminFeeTypesInFees.LateVehReg61_75);
            }
            else if (diffDays >= 45)
            {
                adminFeeTypes.Add(constants.AdminFeeTypesInFees.LateVehReg45_60);
            }
        }

    }
}
