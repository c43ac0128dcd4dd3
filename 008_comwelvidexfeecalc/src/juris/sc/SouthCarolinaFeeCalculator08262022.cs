/*
 * Computes a vehicle's new registration fee and its credit fee for a jurisdiction, as overrides of
 * the parent calculator's getNewFees and getCreditFees. Both methods follow the same path. They
 * round the jurisdiction's travel percentage and look up a weight fee rate through getFeeRate,
 * using registered weight or, for BS vehicles, a seat-adjusted gross weight. They prorate that
 * rate by the percentage, and in some cases add a road-use fee built from depreciated value, a
 * millage rate and a time factor. Every input, key and formula is written into the shared
 * VehicleFeeResponse. getCreditFees reads NEW_VEHICLE_ROAD_FEE from that response, so its cap on
 * the credit road fee depends on getNewFees having filled it first.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
using FeeComputationTypes = com.welvidex.feecalc.constants.FeeComputationTypes;
using FeeTypes = com.welvidex.feecalc.constants.FeeTypes;
using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
using ServiceTypes = com.welvidex.feecalc.constants.ServiceTypes;
using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;

namespace com.welvidex.feecalc.juris.sc
{

    /// <summary>
    /// South Carolina Fee Calculator module
    /// Description : SOUTH CAROLINA IRP CHANGES DUE TO 2022 LEGISLATION
    /// </summary>
    public class SouthCarolinaFeeCalculator08262022 : SouthCarolinaFeeCalculator04232021
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(SouthCarolinaFeeCalculator08262022));

        /// <summary>
        /// Get the new fees for Vehicles 
        /// </summary>
        /// <param name="query">Query dto</param>
        /// <param name="fleet">FleetBase object</param>
        /// <param name="jurisdiction">Jurisdiction object</param>
        /// <param name="weightGroup">WeightGroupBase object</param>
        /// <param name="vehicle">VehicleBase object</param>
        /// <param name="response">VehicleFeeResponse object</param>
        /// <returns>Nothing</returns>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The debug key is appended to every log line so entries from different vehicles and
            // jurisdictions can be told apart.
            String debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);

            // The response keeps the raw percentage, while every fee below uses the value rounded
            // by the inherited roundPercentageTravel.
            double percentTax = jurisdiction.getPercentTravelNew();
            response.set(constants.HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTax.ToString());

            // The recorded price matches the road-fee value source below: a non-South Carolina
            // base always values the vehicle by factory price, while a South Carolina base uses
            // purchase price unless an appraisal applies.
            if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA))
            {
                response.set(constants.HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, vehicle.getFactoryPrice().ToString());
            }
            else
            {
                response.set(constants.HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, vehicle.getPurchasePrice().ToString());
            }
            percentTax = roundPercentageTravel(percentTax);

            logger.Debug("After rounding Mileage Percentage = " + percentTax.ToString());

            double totalFees = 0;//Total Fees
            double weightFee = 0;//Weight Fee
            double roadFee = 0;//Road Fee

            // This weight drives both the non-BS weight fee lookup and the 26000 threshold for the
            // road fee. For BS vehicles it still decides the road fee, even though their weight
            // fee uses gross weight.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            string supplementType = query.getSupplementType();
            string businessService = query.getFeeCalcBusinessService();
            bool isSpecialMobileVehicle = vehicle.IsSpecialMobile;
            bool calculateRoadUseFee = false;

            // Because && binds tighter than ||, the test is true in four cases, all compared
            // case-insensitively. The first is supplement ADD_VEHICLE, NEW_REGISTRANT,
            // ADD_WITH_TRANSFER or NFL. The second is RENEWAL with business service ADD_VEHICLE or
            // AMEND_VEHICLE. The third is an ERROR_CORRECTION computation with ADD_VEHICLE or
            // PLATE_TRANSFER. The fourth is COMBINED with PLATE_TRANSFER. getCreditFees keeps its
            // own, different list, so changing one does not change the other.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, 
                    new String[] { SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, 
                    SupplementServiceTypes.NFL }) || StringUtils.equalsIgnoreCaseOr(supplementType, 
                    new String[] { SupplementServiceTypes.RENEWAL }) && StringUtils.equalsIgnoreCaseOr(businessService, 
                    new String[] { ServiceTypes.ADD_VEHICLE, ServiceTypes.AMEND_VEHICLE }) || StringUtils.equalsIgnoreCase(query.getFeeComputationType(), 
                    FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(businessService, 
                    new String[] { ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER }) || StringUtils.equalsIgnoreCaseOr(supplementType, 
                    new String[] { SupplementServiceTypes.COMBINED 
        }) && StringUtils.equalsIgnoreCaseOr(businessService, new String[] { ServiceTypes.PLATE_TRANSFER }))
            {               
                calculateRoadUseFee = true;
            }
           
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Only non-BS vehicles report the registered weight; BS vehicles report unladen
                // and gross weight instead.
                response.set(constants.HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugText);

                // The key string concatenates the same values passed to getFeeRate below, so the
                // hand calculation shows the exact lookup. A C# bool concatenates as "True".
                response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + constants.FeeTypes.CF
                        + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate()
                        + maximumRegisteredWeight
                        + getMonths(vehicle,query)
                        + true);
                // getMonths yields 6 for a South Carolina second-half registration, so the rate is
                // looked up for six months rather than the vehicle's own term.
                double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, 
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                         maximumRegisteredWeight, getMonths(vehicle,query),true);
                response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());
                logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + debugText);

                // The formula text is stored before the rounded result so the hand calculation can
                // show both.
                response.set(constants.HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate.ToString() + "*" + percentTax.ToString() + "/" + 100.ToString() + ")");

                // For example, a rate of 1200 at 37.5 percent gives 1200 * 0.375 = 450 before
                // roundFee.
                weightFee = roundFee(weightFeeRate * (percentTax / 100));
                response.set(constants.HandCalcKeys.NEW_WGT_FEE, weightFee.ToString());
                // For South Carolina second-half registrations the same weight fee is also stored
                // under the second-half key; the BS branch never sets it. The flag comparison is
                // case-sensitive.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && (vehicle.getSecondHalfFlag()).Equals("Y"))
                {
                    response.set(constants.HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, weightFee.ToString());
                }

                logger.Debug("VehicleFeeResponse = " + response + debugText);
            }
            else
            {
                // BS vehicles are rated on a gross weight derived from unladen weight and seat
                // count, not on their weight group.
                int unladenWeight = vehicle.getUnladenWeight();
                response.set(constants.HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                logger.Debug("unladenWeight = " + unladenWeight.ToString());

                int noOfSeat = vehicle.getSeats();
                logger.Debug("noOfSeat = " + noOfSeat.ToString());

                // For example, 20000 unladen with 40 seats gives 20000 + 40 * 150 = 26000. The
                // response stores the expression, not the sum.
                int grossWeight = unladenWeight + (noOfSeat * 150);
                response.set(constants.HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, unladenWeight
                        + "+ (" + noOfSeat + "*" + 150 + ")");
                logger.Debug("grossWeight = " + grossWeight);

                response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + constants.FeeTypes.GF
                        + VehicleTypes.BS + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + grossWeight + getMonths(vehicle,query) + true);
                // The rate comes from the GF table with vehicle type BS, keyed by the computed
                // gross weight.
                double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.GF, VehicleTypes.BS, 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, getMonths(vehicle, query), true);
                response.set(constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());

                logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + debugText);

                response.set(constants.HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate.ToString() + "*" + percentTax.ToString() + "/" + 100.ToString() + ")");
                // Proration and rounding are the same as in the non-BS branch.
                weightFee = roundFee(weightFeeRate * (percentTax / 100));
                response.set(constants.HandCalcKeys.NEW_WGT_FEE, weightFee.ToString());
                logger.Debug("VehicleFeeResponse = " + response + debugText);
            }

            // Depreciation is computed and stored for every vehicle, even when no road fee
            // follows.
            double depreciationAllowance = getDepreciationAllowance(vehicle);
            response.set(constants.HandCalcKeys.NEW_VEHICLE_DEPRECIATION_PERCENT, depreciationAllowance);

            // A road fee needs all three conditions: registered weight strictly above 26000, a
            // qualifying transaction, and a vehicle that is not special mobile. At exactly 26000
            // roadFee stays 0.
            if ((maximumRegisteredWeight> 26000) & calculateRoadUseFee && !isSpecialMobileVehicle)
            {
                // The millage lookup uses weight 0 and a fixed 12 months, so it does not vary with
                // the vehicle's term.
                response.set(constants.HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE_KEY,
                            jurisdiction.getJurisdiction() + constants.FeeTypes.MR
                            + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + 0 + 12 + true);

                double millageRate = getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.MR, VehicleTypes.AA, 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);
                // The table value is scaled down by 100, so 10.5 becomes 0.105.
                millageRate = millageRate / 100;
                response.set(constants.HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE, millageRate.ToString());

                logger.Debug("millageRate = " + millageRate.ToString() + debugText);

                // The time factor is keyed by vehicle months capped at 12, so a 15-month term is
                // looked up as 12. It uses vehicle.getMonths() directly, so the second-half
                // override in getMonths does not apply here.
                response.set(constants.HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR_KEY,
                        jurisdiction.getJurisdiction() + constants.FeeTypes.RF
                        + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate()
                        + 0
                        + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                        + true);

                double roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        0, vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);
                // The table value is scaled down by 1000, so 500 becomes 0.5.
                roadUseTimeFactor = roadUseTimeFactor / 1000;
                response.set(constants.HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR, roadUseTimeFactor.ToString());

                logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor.ToString() + debugText);

                double actualValue = 0;
                string actualValueCalc = "";

                // Value source selection has three outcomes. A South Carolina base with a positive
                // appraisal and a set appraisal date uses the appraisal. A South Carolina base
                // with no positive appraisal and an unset date uses the purchase price. All other
                // cases use the factory price, including a South Carolina base where only one of
                // the appraisal value or date is set. Only the first two record the fair-market
                // keys.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > decimal.Zero && vehicle.getAppraisedDate() != DateTime.MinValue)
                {
                    actualValue = actualValue = (double)vehicle.getAppraisedFairValue() * depreciationAllowance;
                    actualValueCalc = (vehicle.getAppraisedFairValue()) + " * " + depreciationAllowance;
                    response.set(constants.HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
                    response.set(constants.HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
                }
                else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= decimal.Zero && vehicle.getAppraisedDate() == DateTime.MinValue)
                {
                    // The purchase date, not an appraisal date, is recorded as the fair-market
                    // date here.
                    actualValue = vehicle.getPurchasePrice() * depreciationAllowance;
                    actualValueCalc = (vehicle.getPurchasePrice()) + " * " + depreciationAllowance;
                    response.set(constants.HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
                    response.set(constants.HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
                }
                else
                {
                    // No fair-market value or date is written in this fallback.
                    actualValue = vehicle.getFactoryPrice() * depreciationAllowance;
                    actualValueCalc = (vehicle.getFactoryPrice()) + " * " + depreciationAllowance;

                }

                
                // For example, a 100000 value at 0.80 depreciation, with millage 0.105 and time
                // factor 0.5, gives 80000 * 0.105 * 0.5 = 4200. That figure is stored as the
                // unprorated rate.
                roadFee = (double)(actualValue * millageRate * roadUseTimeFactor);
                response.set(constants.HandCalcKeys.NEW_VEHICLE_ROAD_FEE_RATE, roadFee);
                response.set(
                        constants.HandCalcKeys.NEW_VEHICLE_ROAD_FEE_COMPUTE,
                        "roundFee(" + actualValueCalc + " * " + percentTax.ToString()
                                + "/" + 100d.ToString() + " * "
                                + millageRate.ToString() + " * "
                                + roadUseTimeFactor.ToString()+ ")");

                // Continuing the example at 37.5 percent, 4200 * 0.375 = 1575 before roundFee.
                // This rounded value is what getCreditFees later reads back as the new road fee.
                roadFee = roundFee((double)(roadFee * (percentTax / 100)));


                response.set(constants.HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFee);

            }


            // When the road-fee branch is skipped, roadFee is still 0 and the total is the weight
            // fee alone. Final rounding of the total happens outside this method.
            totalFees = weightFee + roadFee;
            response.set(constants.HandCalcKeys.NEW_FEE_COMPUTE, weightFee.ToString() + " + " + roadFee.ToString());
            response.set(constants.HandCalcKeys.NEW_FEE_BEFORE_ROUND, totalFees.ToString());
        }



        /// <summary>
        /// getCreditFees
        /// Retrieves the Old Fee Type credit fees for a Jurisdiction.
        /// </summary>
        /// <param name="query">Query object</param>
        /// <param name="fleet">FleetBase object</param>
        /// <param name="jurisdiction">Jurisdiction object</param>
        /// <param name="weightGroup">WeightGroupBase object</param>
        /// <param name="vehicle">VehicleBase object</param>
        /// <param name="response">VehicleFeeResponse object</param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
                VehicleFeeResponse response)
        {
           // This covers BS vehicles already flagged with SC_BUS_GVW_CALC_EFFECTED "Yes", on an
           // AMEND_VEHICLE supplement or a COMBINED one whose service type is AMEND_VEHICLE. The
           // block compares the weights of the new and old weight groups taken from the response.
           // The first two tests use case-sensitive string equality.
           if (response.get(HandCalcKeys.SC_BUS_GVW_CALC_EFFECTED) == "Yes" &&
               vehicle.getVehicleType() == "BS" &&
               (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.AMEND_VEHICLE })
               ||
               (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))))
            {
                //Check GVW changed or not 
                int currentWeightGrp = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                int oldWeightGrp = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                // The credit flag is set only when the weights differ, and this method does not
                // read it afterwards.
                if(currentWeightGrp != oldWeightGrp)
                {
                    response.set(HandCalcKeys.SC_BUS_OLD_UNLADEN_CALC_CREDIT, "Yes");
                }

            }

            string supplementType = query.getSupplementType();
            string businessService = query.getFeeCalcBusinessService();
            bool isSpecialMobileVehicle = vehicle.IsSpecialMobile;
            bool calculateRoadUseFee = false;

            // Road-use credit applies in four cases. The first is supplement ADD_VEHICLE,
            // NEW_REGISTRANT, ADD_WITH_TRANSFER or NFL. The second is RENEWAL with business
            // service RENEWAL, ADD_VEHICLE or AMEND_VEHICLE. The third is an ERROR_CORRECTION
            // computation with ADD_VEHICLE or ADD_WITH_TRANSFER. The fourth is COMBINED with
            // PLATE_TRANSFER.
            if (StringUtils.equalsIgnoreCaseOr(supplementType,
                    new String[] { SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, 
                    SupplementServiceTypes.NFL }) || StringUtils.equalsIgnoreCaseOr(supplementType,
                    new String[] { SupplementServiceTypes.RENEWAL }) && StringUtils.equalsIgnoreCaseOr(businessService,
                    new String[] { SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE }) || 
                    StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                    FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(businessService,
                    new String[] { SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER }) 
                    || StringUtils.equalsIgnoreCaseOr(supplementType,
                    new String[] { SupplementServiceTypes.COMBINED })
                  && StringUtils.equalsIgnoreCaseOr(businessService, new String[] { ServiceTypes.PLATE_TRANSFER }))
            {
                calculateRoadUseFee = true;
            }
            String debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);

            // The credit side uses the jurisdiction's old travel percentage, recorded raw and then
            // rounded as in getNewFees.
            double percentTax = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTax.ToString());

            if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA))
            {
                response.set(constants.HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, vehicle.getFactoryPrice().ToString());
            }
            else
            {
                response.set(constants.HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, vehicle.getPurchasePrice().ToString());
            }
            percentTax = roundPercentageTravel(percentTax);

            logger.Debug("After rounding Mileage Percentage = " + percentTax.ToString());

            double oldFees = 0;
            double weightFee = 0;
            double roadFee = 0;
            int months = 0;
            // months defaults to the vehicle's term. Only South Carolina base deletions replace it
            // with the months left until fleet expiry.
            months = vehicle.getMonths();

            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA))
            {

                // These matches use case-sensitive Equals, unlike the case-insensitive tests
                // elsewhere.
                if (query.getSupplementType().Equals("DEV") ||
                    (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(constants.ServiceTypes.DELETE_VEHICLE)))
                {

                    DateTime expirationDate;
                    DateTime droplowerLimitDate;
                    // The expiration date is the last day of the fleet expiry month: the first of
                    // that month, plus one month, minus one day. The drop limit is the last day
                    // of the sixth month before it.
                    expirationDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), 1);
                    expirationDate = expirationDate.AddMonths(1);
                    expirationDate = expirationDate.AddDays(-1);
                    // For a fleet expiring in month M, the drop limit is the last day of month M
                    // minus 6. An expiry in month 6 puts the limit at the end of month 12 of the
                    // year before.
                    droplowerLimitDate = expirationDate.AddDays(1).AddMonths(-6).AddDays(-1);


                    // This repeats the outer test and adds a non-null payment type, so the outer
                    // else below is reached only when the payment type is null.
                    if ((query.getSupplementType().Equals("DEV") ||
                        (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(constants.ServiceTypes.DELETE_VEHICLE))) && (vehicle.getPaymentType() != null))
                    {
                        // An "H" payment deleted on or before the drop limit earns credit only up
                        // to the drop limit. All other deletions count months up to expiration.
                        if ((vehicle.getPaymentType().Equals("H")) && (vehicle.getDeletionDate().CompareTo(droplowerLimitDate) <= 0))
                        {
                            // Only years and months are compared, not days. A deletion in month 9
                            // with a drop limit in month 12 of the same year gives 3.
                            months = (droplowerLimitDate.Year - vehicle.getDeletionDate().Year) * 12 + (droplowerLimitDate.Month - vehicle.getDeletionDate().Month);
                        }
                        else
                        {
                            // For example, a deletion in month 3 with expiration in month 6 of the
                            // same year gives 3. A deletion in or after the expiry month gives 0
                            // or less.
                            months = (expirationDate.Year - vehicle.getDeletionDate().Year) * 12 + (expirationDate.Month - vehicle.getDeletionDate().Month);
                        }
                    }
                    else
                    {
                        months = (expirationDate.Year - vehicle.getDeletionDate().Year) * 12 + (expirationDate.Month - vehicle.getDeletionDate().Month);
                    }

                }

            }

            // With zero or negative months no weight or road credit is computed, and the credit
            // total stays 0.
            if (months > 0)
            {
                int testMaximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, testMaximumRegisteredWeight.ToString());
                    logger.Debug("MaximumRegisteredWeight = " + testMaximumRegisteredWeight.ToString() + debugText);

                    // The key and lookup use months directly, not getMonths, so for South Carolina
                    // deletions the remaining months computed above set the rate.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction() + constants.FeeTypes.CF
                            + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate()
                            + testMaximumRegisteredWeight
                            + months
                            + true);
                    double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.CF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), testMaximumRegisteredWeight, months, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());
                    logger.Debug("weightFee = " + weightFeeRate.ToString() + debugText);

                    response.set(constants.HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate.ToString() + "*" + percentTax.ToString() + "/" + 100.ToString() + ")");

                    // The result is prorated and rounded exactly as the new-fee weight fee is.
                    weightFee = roundFee(weightFeeRate * (percentTax / 100));
                }
                else
                {
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(constants.HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight.ToString());

                    int noOfSeat = vehicle.getSeats();
                    logger.Debug("noOfSeat = " + noOfSeat.ToString());

                    // The gross weight rule is the same as in getNewFees: 150 is added per seat to
                    // the unladen weight.
                    int grossWeight = unladenWeight + (noOfSeat * 150);
                    response.set(constants.HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, unladenWeight
                            + "+ (" + noOfSeat + "*" + 150 + ")");
                    logger.Debug("grossWeight = " + grossWeight);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction() + constants.FeeTypes.GF
                            + VehicleTypes.BS + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + grossWeight + months
                            + true);
                    double weightFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(), FeeTypes.GF,
                            VehicleTypes.BS, 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, months, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate.ToString());
                    logger.Debug("weightFee = " + weightFeeRate.ToString() + debugText);

                    response.set(constants.HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate.ToString() + "*" + percentTax.ToString() + "/" + 100.ToString() + ")");

                    weightFee = roundFee(weightFeeRate * (percentTax / 100));
                }
                // Unlike getNewFees, the weight fee is stored once after both branches.
                response.set(constants.HandCalcKeys.OLD_WGT_FEE, weightFee.ToString());
                logger.Debug("VehicleFeeResponse = " + response + debugText);

                // As on the new side, depreciation is stored even when no road credit follows.
                double depreciationAllowance = getDepreciationAllowance(vehicle);
                response.set(constants.HandCalcKeys.OLD_VEHICLE_DEPRECIATION_PERCENT, depreciationAllowance);

                //SOUTH CAROLINA IRP CHANGES DUE TO 2022 LEGISLATION - Start
                if ((testMaximumRegisteredWeight > 26000) & calculateRoadUseFee && !isSpecialMobileVehicle)
                {
                    // The same threshold and special-mobile test as in getNewFees applies, but
                    // with this method's own transaction list and the weight read above.
                    response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE_KEY,
                                jurisdiction.getJurisdiction() + constants.FeeTypes.MR
                                + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                + vehicle.getFeeComputationDate() + 0 + 12 + true);

                    double millageRate = getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.MR, VehicleTypes.AA, 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);
                    millageRate = millageRate / 100;
                    response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE, millageRate.ToString());

                    logger.Debug("millageRate = " + millageRate.ToString() + debugText);


                    // The time factor uses the vehicle's term capped at 12, not the
                    // deletion-adjusted months used for the weight fee.
                    response.set(constants.HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR_KEY,
                            jurisdiction.getJurisdiction() + constants.FeeTypes.RF
                            + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + 0 + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths())
                            + true);

                    double roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            0, vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);
                    roadUseTimeFactor = roadUseTimeFactor / 1000;
                    response.set(HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR, roadUseTimeFactor.ToString());

                    logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor.ToString() + debugText);

                    double actualValue = 0;
                    string actualValueCalc = "";

                    // The value source is chosen by the same three-way rule as in getNewFees,
                    // writing the OLD fair-market keys.
                    if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > decimal.Zero && vehicle.getAppraisedDate() != DateTime.MinValue)
                    {
                        actualValue = actualValue = (double)vehicle.getAppraisedFairValue() * depreciationAllowance;
                        actualValueCalc = (vehicle.getAppraisedFairValue()) + " * " + depreciationAllowance;
                        response.set(constants.HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
                        response.set(constants.HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
                    }
                    else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= decimal.Zero && vehicle.getAppraisedDate() == DateTime.MinValue)
                    {
                        actualValue = vehicle.getPurchasePrice() * depreciationAllowance;
                        actualValueCalc = (vehicle.getPurchasePrice()) + " * " + depreciationAllowance;
                        response.set(constants.HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
                        response.set(constants.HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
                    }
                    else
                    {
                        actualValue = vehicle.getFactoryPrice() * depreciationAllowance;
                        actualValueCalc = (vehicle.getFactoryPrice()) + " * " + depreciationAllowance;

                    }

                    // The unprorated product is stored before proration, as on the new side.
                    roadFee = (double)(actualValue * millageRate * roadUseTimeFactor);
                    response.set(constants.HandCalcKeys.OLD_VEHICLE_ROAD_FEE_RATE, roadFee);
                    roadFee = roundFee((double)(roadFee * (percentTax / 100)));

                    // Unlike the new-side text, this formula ends with its rounded result. It
                    // shows the value before the cap below.
                    response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + actualValueCalc + " * " + percentTax.ToString() + "/" + 100d.ToString() + " * " + millageRate.ToString() + " * " + roadUseTimeFactor.ToString() + ") = " + roadFee.ToString());

                    // For weight changes, amendments, transfers, and COMBINED supplements whose
                    // business service is AMEND_VEHICLE, the road credit cannot exceed the new
                    // road fee.
                    if (StringUtils.equalsIgnoreCaseOr(supplementType,
                            new String[] { SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.AMEND_VEHICLE,
                            SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER })
                            || (StringUtils.equalsIgnoreCaseOr(supplementType, 
                                new String[] { SupplementServiceTypes.COMBINED}) 
                                && StringUtils.equalsIgnoreCaseOr(businessService, new string[] {SupplementServiceTypes.AMEND_VEHICLE}))
                            )
                    {
                        // When no new road fee was recorded, newVehicleRoadFee stays 0, and any
                        // positive credit road fee is replaced by 0.
                        double newVehicleRoadFee = 0;
                        string newVehicleRoadFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
                        if (!StringUtils.isEmpty(newVehicleRoadFeeStr))
                        {
                            newVehicleRoadFee = Convert.ToDouble(newVehicleRoadFeeStr);
                        }

                        // For example, a new fee of 1200 against a credit of 1575 caps the credit
                        // at 1200. A lower credit is kept unchanged.
                        if (newVehicleRoadFee < roadFee)
                        {
                            roadFee = newVehicleRoadFee;
                        }
                    }
                    // The stored value is the capped one, which can differ from the figure in the
                    // formula text above.
                    response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, roadFee);

                }
                //SOUTH CAROLINA IRP CHANGES DUE TO 2022 LEGISLATION - End
            }

            // If months was not positive or the road branch was skipped, the missing parts stay 0
            // in this sum.
            oldFees = weightFee + roadFee;
            response.set(constants.HandCalcKeys.OLD_FEE_COMPUTE, weightFee.ToString() + " + " + roadFee.ToString());
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());

            logger.Debug("oldFees = " + oldFees.ToString() + debugText);
            logger.Debug("VehicleFeeResponse = " + response + debugText);
            logger.Debug("EXIT" + debugText);
        }
        

        /// <summary>
        /// getDepreciationAllowance
        /// </summary>
        /// <param name="vehicle">VehicleBase object</param>
        /// <returns>Depregiation Percentage</returns>
        private double getDepreciationAllowance(VehicleBase vehicle)
        {
            double percentageDepreciation = 0;

            // Age counts calendar years only, inclusive of the purchase year. A purchase in the
            // fee year gives 1, and three years earlier gives 4. A purchase dated after the fee
            // year gives 0 or less and lands in the first band.
            int numberOfYears = vehicle.getFeeComputationDateAsDate().Year + 1 - vehicle.getPurchaseDate().Year;

            // The bands map an age of 1 to 0.90, 2 to 0.80, 3 to 0.65, 4 to 0.50, 5 to 0.35, 6 to
            // 0.25, 7 to 0.20, 8 to 0.15 and anything older to 0.10. A 4-year age values a 100000
            // vehicle at 50000.
            if (numberOfYears <= 1)
            {
                percentageDepreciation = .90;
            }
            else if (numberOfYears <= 2)
            {
                percentageDepreciation = .80;
            }
            else if (numberOfYears <= 3)
            {
                percentageDepreciation = .65;
            }
            else if (numberOfYears <= 4)
            {
                percentageDepreciation = .50;
            }
            else if (numberOfYears <= 5)
            {
                percentageDepreciation = .35;
            }
            else if (numberOfYears <= 6)
            {
                percentageDepreciation = .25;
            }
            else if (numberOfYears <= 7)
            {
                percentageDepreciation = .20;
            }
            else if (numberOfYears <= 8)
            {
                percentageDepreciation = .15;
            }
            else
            {
                percentageDepreciation = .10;
            }

           return percentageDepreciation;
        }

        /// <summary>
        /// Returns six months for South Carolina second half registrations, otherwise the vehicle months.
        /// </summary>
        /// <param name="vehicleBase">VehicleBase object</param>
        /// <param name="query">Query object</param>
        /// <returns>Number of months</returns>
        protected int getMonths(VehicleBase vehicleBase, Query query)
        {
            // The flag test is case-sensitive, so only "Y" selects six months. getNewFees calls
            // this only for the weight fee key and rate, never for the road-use time factor.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), constants.Jurisdictions.SOUTH_CAROLINA) && vehicleBase.getSecondHalfFlag().Equals("Y"))
                return 6;
            else
                return vehicleBase.getMonths();
        }
    }
}
