/*
 * Computes South Carolina apportioned registration fees for one vehicle and writes every
 * intermediate value, lookup key and formula text into the VehicleFeeResponse so the result can be
 * reproduced by hand. getNewFees prices the new registration and getCreditFees the credit for the
 * old one. Each takes a weight fee from a rate lookup keyed by registered weight (or, for the BS
 * vehicle type, seat-adjusted gross weight) and months, and for certain transactions above a
 * weight threshold adds a road fee built from a depreciated vehicle value, a millage rate and a
 * road use time factor. Both scale fees by the jurisdiction's rounded percentage of travel.
 * getCreditFees reads the road fee that getNewFees stored in the same response to cap some
 * credits, so getNewFees must run first on that response for the cap to work.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.sc
{
    /// <summary>
    /// Both public methods override inherited ones; debugKey, roundPercentageTravel, getFeeRate and
    /// roundFee come from the base class and are only called here.
    /// </summary>
    public class SouthCarolinaFeeCalculator04232021 : SouthCarolinaFeeCalculator05012018
    {
        /// <summary>
        /// Shared class-level logger; each Debug call appends debugKey so that lines for different
        /// vehicles and jurisdictions can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(SouthCarolinaFeeCalculator04232021));
        /// <summary>
        /// Fills the NEW_* entries of response and ends by storing the weight fee plus the road fee
        /// under NEW_FEE_BEFORE_ROUND; nothing is returned, so callers read the results from
        /// response.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The raw percentage is stored before rounding, so the hand calculation keeps the
            // input while the compute strings show the rounded value that was actually used.
            double percentageTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
            // This is only a displayed price. The price used for the road fee is chosen later, and
            // a South Carolina base can still end up using factory price there.
            if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
                response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, "" + vehicle.getFactoryPrice());
            else
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + vehicle.getPurchasePrice());
            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
            // All amounts start at zero so that a skipped branch adds nothing to the final sum.
            double newVehicleFees = 0;
            double weightFeeAmount = 0;
            double roadFeeRate = 0;
            int maximumRegisteredWeight = 0;
            // Looked up before the vehicle type branch, so even a BS vehicle, whose weight fee
            // uses gross weight, is tested against the road fee threshold with this weight-group
            // value.
            maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            String supplementType = query.getSupplementType();
            String businessService = query.getFeeCalcBusinessService();
            Boolean considerRoadFee = false;
            // considerRoadFee is true for add-vehicle, new-registrant, add-with-transfer and NFL
            // supplements, for renewals handled as add or amend vehicle, for error corrections of
            // add vehicle or plate transfer, and for combined supplements doing a plate transfer;
            // every comparison ignores case.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] {
                    SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL
                }) || (StringUtils.equalsIgnoreCaseOr(supplementType, new String[]
                          {
                              SupplementServiceTypes.RENEWAL
                          }) && StringUtils.equalsIgnoreCaseOr(businessService, new String[]
                          {
                              ServiceTypes.ADD_VEHICLE, ServiceTypes.AMEND_VEHICLE
                          })) || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                                  StringUtils.equalsIgnoreCaseOr(businessService, new String[]
                                  {
                                      ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER
                                  })) || (StringUtils.equalsIgnoreCaseOr(supplementType, new String[]
                                 {
                                     SupplementServiceTypes.COMBINED
                                 }) && StringUtils.equalsIgnoreCaseOr(businessService, new String[]
                                 {
                                     ServiceTypes.PLATE_TRANSFER
                                 }))) {
                considerRoadFee = true;
            }
            // Non-BS vehicles are charged by the weight group's maximum registered weight under
            // fee type CF; the else branch charges BS vehicles by computed gross weight under GF.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
                logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
                // The key string joins exactly the arguments passed to getFeeRate below, so it
                // shows which rate row was used; the two must be kept in step if either changes.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                    FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                    maximumRegisteredWeight + getMonths(vehicle,query) + true);
                // The months argument comes from getMonths, so a South Carolina second-half
                // vehicle is rated for 6 months whatever its own month count is.
                double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                    getMonths(vehicle,query), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, "" + weightFeeRate);
                logger.Debug("weightFeeRate = " + weightFeeRate + debugKey);
                response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*" + percentageTravel + "/" +
                    100 + ")");
                // The fee is scaled by percent of travel before rounding; for example, a rate of
                // 480 and a rounded travel percentage of 25 gives roundFee(120).
                weightFeeAmount = roundFee(weightFeeRate * (percentageTravel / 100));
                response.set(HandCalcKeys.NEW_WGT_FEE, "" + weightFeeAmount);

                // For a South Carolina second-half vehicle the scaled weight fee is also recorded
                // under the second-half key; BS vehicles never get this entry.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
                {
                    response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, "" + weightFeeAmount);
                }

                logger.Debug("VehicleFeeResponse = " + response + debugKey);
            } else {
                int unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
                logger.Debug("unladenWeight = " + unladenWeight);
                int noOfSeat = vehicle.getSeats();
                logger.Debug("noOfSeat = " + noOfSeat);
                // Gross weight adds 150 per seat to unladen weight; for example, 20000 unladen
                // with 40 seats gives 26000.
                int grossWeight = unladenWeight + (noOfSeat * 150);
                response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, unladenWeight + "+ (" + noOfSeat + "*"
                    + 150 + ")");
                logger.Debug("grossWeight = " + grossWeight);
                // Same key-and-lookup pairing as the non-BS branch, with GF, BS and gross weight
                // in place of CF, AA and the registered weight.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                    FeeTypes.GF + VehicleTypes.BS + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate() + grossWeight + getMonths(vehicle,query) + true);
                double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS, 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, getMonths(vehicle,query),
                    true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, "" + weightFeeRate);
                logger.Debug("weightFeeRate = " + weightFeeRate + debugKey);
                response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*" + percentageTravel +
                    "/" + 100 + ")");
                weightFeeAmount = roundFee(weightFeeRate * (percentageTravel / 100));
                response.set(HandCalcKeys.NEW_WGT_FEE, "" + weightFeeAmount);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);
            }
            // Depreciation is computed and recorded even when no road fee follows.
            double depreciationAllowance = getDepreciationAllowance(vehicle);
            response.set(HandCalcKeys.NEW_VEHICLE_DEPRECIATION_PERCENT, depreciationAllowance);
            // The road fee applies only when the weight-group weight is above 26000 and the
            // transaction qualified above; otherwise roadFeeRate stays 0.
            if ((maximumRegisteredWeight > 26000) && considerRoadFee) {
                response.set(HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.MR + VehicleTypes.AA
                    + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + 12 + true);
                // The millage rate is looked up with weight 0 and 12 months, so it does not depend
                // on the vehicle's weight or term; the looked-up value is divided by 100 before
                // use.
                double millageRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR, VehicleTypes.AA, 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);
                millageRate = millageRate / 100;
                response.set(HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE, "" + millageRate);
                logger.Debug("millageRate = " + millageRate + debugKey);
                // The time factor uses the vehicle's own month count capped at 12, not getMonths,
                // so the second-half rule does not shorten it; the looked-up value is divided by
                // 1000.
                response.set(HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR_KEY, jurisdiction.getJurisdiction() +
                    FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0
                    + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) + true);
                double roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()), true);
                roadUseTimeFactor = roadUseTimeFactor / 1000;
                response.set(HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR, "" + roadUseTimeFactor);
                logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor + debugKey);
                double fair_market = 0;
                String road_fee_temp = "";
                // A South Carolina base with a positive appraised value and a set appraisal date
                // uses the appraised value. A South Carolina base with neither uses purchase
                // price. Every other case uses factory price, including any non-South Carolina
                // base and an appraisal with only one of value or date present. Only the first two
                // cases record the market value and its date.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue()>0 && vehicle.getAppraisedDate()!=DateTime.MinValue)
                {
                    fair_market = (double)vehicle.getAppraisedFairValue() * depreciationAllowance;
                    road_fee_temp = vehicle.getAppraisedFairValue() + " * " + depreciationAllowance;
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
                }else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= 0 && vehicle.getAppraisedDate() == DateTime.MinValue)
                {
                    fair_market = vehicle.getPurchasePrice() * depreciationAllowance;
                    road_fee_temp = vehicle.getPurchasePrice() + " * " + depreciationAllowance;
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
                }else{
                    fair_market = vehicle.getFactoryPrice() * depreciationAllowance;
                    road_fee_temp = vehicle.getFactoryPrice() + " * " + depreciationAllowance;
                }
                // This is the unscaled road fee. For example, a value of 100000 at 0.80
                // depreciation, millage 0.10 and time factor 0.5 gives 4000, and that pre-travel
                // amount is what NEW_VEHICLE_ROAD_FEE_RATE holds.
                roadFeeRate = fair_market * millageRate * roadUseTimeFactor;
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_RATE, roadFeeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + road_fee_temp + " * " + percentageTravel + "/" + 100.0 + " * " + millageRate + " * " + roadUseTimeFactor + ")");
                // The amount is then scaled by percent of travel and rounded, so 4000 at 50
                // percent gives roundFee(2000). getCreditFees later reads NEW_VEHICLE_ROAD_FEE to
                // cap certain credits.
                roadFeeRate = roundFee(roadFeeRate * (percentageTravel / 100));
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFeeRate);
            }
            // Sum of the two parts, each already rounded; this method applies no further rounding.
            newVehicleFees = weightFeeAmount + roadFeeRate;
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFeeAmount + " + " + roadFeeRate);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newVehicleFees);
        }

        /// <summary>
        /// Mirrors getNewFees for the old registration, using the old percent of travel, writing
        /// OLD_* entries and storing the total under CREDIT_FEE_BEFORE_ROUND. The weight fee months
        /// come from a remaining-month count instead of getMonths, and both fee parts are skipped
        /// when that count is not positive.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            String supplementType = query.getSupplementType();
            String businessService = query.getFeeCalcBusinessService();
            Boolean considerRoadFee = false;
            // These cases differ from getNewFees. Renewals match business services against
            // RENEWAL, ADD_VEHICLE and AMEND_VEHICLE from SupplementServiceTypes, and error
            // corrections match ADD_VEHICLE and ADD_WITH_TRANSFER, so the new and credit sides can
            // disagree on whether a road fee applies.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[] {
                    SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL
                }) || (StringUtils.equalsIgnoreCaseOr(supplementType, new String[]
                          {
                              SupplementServiceTypes.RENEWAL
                          }) && StringUtils.equalsIgnoreCaseOr(businessService, new String[]
                          {
                              SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE
                          })) || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                                  StringUtils.equalsIgnoreCaseOr(businessService, new String[]
                                  {
                                      SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER
                                  })) || (StringUtils.equalsIgnoreCaseOr(supplementType, new String[]
                                 {
                                     SupplementServiceTypes.COMBINED
                                 }) && StringUtils.equalsIgnoreCaseOr(businessService, new String[]
                                 {
                                     ServiceTypes.PLATE_TRANSFER
                                 }))) {
                considerRoadFee = true;
            }
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The old percentage of travel is stored raw and then rounded, just as in getNewFees.
            double percentageTravel = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
            if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
                response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, "" + vehicle.getFactoryPrice());
            else
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + vehicle.getPurchasePrice());
            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
            double oldVehicleFees = 0;
            double weightFeeAmount = 0;
            double roadFeeAmount = 0;
            int days = 0;
            // Defaults to the vehicle's own months without the second-half substitution that
            // getMonths makes; despite its name, days holds a month count throughout.
            days = vehicle.getMonths();
            // Only South Carolina base deletions (supplement DEV, or CMB with a delete-vehicle
            // business service) recompute the count as months remaining from the deletion date.
            // These Equals comparisons are case-sensitive, unlike the other tests.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
                if (query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE)))
                {
                    DateTime renewalDate;
                    // temp is the first day of the month after fleet expiry, renewalDate is the
                    // last day of the expiry month, and managedPaymentDate is the day before the
                    // date six months before temp. For example, expiry month 6 gives renewalDate
                    // at the end of month 6 and managedPaymentDate at the end of month 12 of the
                    // previous year.
                    DateTime temp = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), 1);
                    temp = temp.AddMonths(1);
                    renewalDate = temp.AddDays(-1);
                    DateTime managedPaymentDate = temp.AddMonths(-6).AddDays(-1);
                    // The supplement test repeats the outer one and is always true here, so the
                    // branch is decided by whether a payment type is present; a null payment type
                    // counts months to renewalDate.
                    if ((query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB")
                        && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))) && vehicle.getPaymentType()!=null)
                    {
                        // Payment type H with a deletion on or before managedPaymentDate counts
                        // months to that date; anything else counts to renewalDate. Only year and
                        // month enter the count, so a deletion in month 2 against a renewalDate in
                        // month 6 of the same year gives 4 whatever the days are.
                        if ((vehicle.getPaymentType().Equals("H")) && ((temp = vehicle.getDeletionDate()).CompareTo(managedPaymentDate) <= 0))
                            days = ((managedPaymentDate.Year - (temp = vehicle.getDeletionDate()).Year) * 12)
                                    + (managedPaymentDate.Month - (temp = vehicle.getDeletionDate()).Month);
                        else
                            days = ((renewalDate.Year - (temp = vehicle.getDeletionDate()).Year) * 12)
                                    + (renewalDate.Month - (temp = vehicle.getDeletionDate()).Month);
                    }
                    else
                        days = ((renewalDate.Year - (temp = vehicle.getDeletionDate()).Year) * 12)
                                + (renewalDate.Month - (temp = vehicle.getDeletionDate()).Month);
                }
            // A deletion in or after the renewal month gives 0 or less, which skips both fees,
            // leaves the credit at 0 and writes no OLD_WGT_FEE.
            if (days > 0) {

                // As in getNewFees, this weight-group value also drives the road fee threshold for
                // BS vehicles.
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
                    logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                        FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        maximumRegisteredWeight + days + true);
                    // The remaining-month count is passed as the months argument, so a deleted
                    // vehicle is rated only for the months left.
                    double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                        days, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + weightFeeRate);
                    logger.Debug("weightFee = " + weightFeeRate + debugKey);
                    response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*" + percentageTravel + "/"
                        + 100 + ")");
                    weightFeeAmount = roundFee(weightFeeRate * (percentageTravel / 100));
                } else {
                    // The BS gross weight is computed exactly as in getNewFees.
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
                    logger.Debug("unladenWeight = " + unladenWeight);
                    int noOfSeat = vehicle.getSeats();
                    logger.Debug("noOfSeat = " + noOfSeat);
                    int grossWeight = unladenWeight + (noOfSeat * 150);
                    response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, unladenWeight + "+ (" + noOfSeat + "*"
                        + 150 + ")");
                    logger.Debug("grossWeight = " + grossWeight);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                        FeeTypes.GF + VehicleTypes.BS + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + grossWeight + days + true);
                    double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, days, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + weightFeeRate);
                    logger.Debug("weightFee = " + weightFeeRate + debugKey);
                    response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*"
                        + percentageTravel + "/" + 100 + ")");
                    weightFeeAmount = roundFee(weightFeeRate * (percentageTravel / 100));
                }
                // Written once after both branches, whereas getNewFees writes it inside each
                // branch.
                response.set(HandCalcKeys.OLD_WGT_FEE, "" + weightFeeAmount);
                logger.Debug("VehicleFeeResponse = " + response + debugKey);
                double depreciationAllowance = getDepreciationAllowance(vehicle);
                response.set(HandCalcKeys.OLD_VEHICLE_DEPRECIATION_PERCENT, depreciationAllowance);
                // The road fee credit follows the same steps as the new side, and its time factor
                // still uses the vehicle's own months capped at 12 rather than days.
                if ((maximumRegisteredWeight > 26000) && considerRoadFee) {
                    response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.MR + VehicleTypes.AA
                        + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + 12 + true);
                    double millageRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR, VehicleTypes.AA, 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);
                    millageRate = millageRate / 100;
                    response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE, "" + millageRate);
                    logger.Debug("millageRate = " + millageRate + debugKey);
                    response.set(HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR_KEY, jurisdiction.getJurisdiction() +
                        FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0
                        + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) + true);
                    double roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()), true);
                    roadUseTimeFactor = roadUseTimeFactor / 1000;
                    response.set(HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR, "" + roadUseTimeFactor);
                    logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor + debugKey);
                    double fair_market = 0;
                    String road_fee_temp = "";
                    if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > 0 && vehicle.getAppraisedDate()!=DateTime.MinValue)
                    {
                        fair_market = (double)vehicle.getAppraisedFairValue() * depreciationAllowance;
                        road_fee_temp = vehicle.getAppraisedFairValue() + " * " + depreciationAllowance;
                        response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
                        response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
                    }
                    else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= 0 && vehicle.getAppraisedDate() == DateTime.MinValue)
                    {
                        fair_market = vehicle.getPurchasePrice() * depreciationAllowance;
                        road_fee_temp = vehicle.getPurchasePrice() + " * " + depreciationAllowance;
                        response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
                        response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
                    }
                    else
                    {
                        fair_market = vehicle.getFactoryPrice() * depreciationAllowance;
                        road_fee_temp = vehicle.getFactoryPrice() + " * " + depreciationAllowance;
                    }
                    roadFeeAmount = fair_market * millageRate * roadUseTimeFactor;
                    response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_RATE, roadFeeAmount);
                    // Unlike getNewFees, the compute string is written after rounding and ends
                    // with the rounded amount.
                    roadFeeAmount = roundFee(roadFeeAmount * (percentageTravel / 100));
                    response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + road_fee_temp + " * " + percentageTravel + "/" + 100.0 + " * " + millageRate + " * " + roadUseTimeFactor + ") = " + roadFeeAmount);
                    // For weight change, amend, add-with-transfer and fleet transfer supplements,
                    // and for combined supplements amending a vehicle, the credit cannot exceed
                    // the road fee already stored for the new registration.
                    if (StringUtils.equalsIgnoreCaseOr(supplementType, new String[]
                                            {
                                                SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER,
                                                SupplementServiceTypes.FLEET_TRANSFER
                                            })
                            || (StringUtils.equalsIgnoreCaseOr(supplementType, new String[]
                                 {
                                     SupplementServiceTypes.COMBINED
                                 }) && StringUtils.equalsIgnoreCaseOr(businessService, new String[]
                                 {
                                     SupplementServiceTypes.AMEND_VEHICLE
                                 }))) {
                        double roadFeeForNewWeight = 0;
                        string newRoadFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
                        if (!StringUtils.isEmpty(newRoadFeeStr))
                        {
                            roadFeeForNewWeight = Convert.ToDouble(newRoadFeeStr);
                        }
                        if (roadFeeForNewWeight < roadFeeAmount) {
                            roadFeeAmount = roadFeeForNewWeight;
                        }
                    }
                    // The possibly capped amount is what is stored and summed, while
                    // OLD_VEHICLE_ROAD_FEE_COMPUTE still shows the uncapped figure.
                    response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, roadFeeAmount);
                }
            }
            // When days was not positive both parts are still 0, so the recorded credit is 0.
            oldVehicleFees = weightFeeAmount + roadFeeAmount;
            response.set(HandCalcKeys.OLD_FEE_COMPUTE, weightFeeAmount + " + " + roadFeeAmount);
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldVehicleFees);
            logger.Debug("oldFees = " + oldVehicleFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Maps vehicle age in calendar years to a value fraction, counting the computation year as
        /// year one. Purchase in the computation year gives 1 and 0.90, purchase three years
        /// earlier gives 4 and 0.50, and nine or more gives 0.10. Months and days are ignored, and
        /// a purchase year after the computation year also gives 0.90.
        /// </summary>
        private double getDepreciationAllowance(VehicleBase vehicle)
        {
            double depreciationAllowance = 0;
            int yearAge = vehicle.getFeeComputationDateAsDate().Year + 1 - vehicle.getPurchaseDate().Year;
            if (yearAge <= 1)
            {
                depreciationAllowance = 0.90;
            }
            else if (yearAge <= 2)
            {
                depreciationAllowance = 0.80;
            }
            else if (yearAge <= 3)
            {
                depreciationAllowance = 0.65;
            }
            else if (yearAge <= 4)
            {
                depreciationAllowance = 0.50;
            }
            else if (yearAge <= 5)
            {
                depreciationAllowance = 0.35;
            }
            else if (yearAge <= 6)
            {
                depreciationAllowance = 0.25;
            }
            else if (yearAge <= 7) {
                depreciationAllowance = 0.20;
            }
            else if (yearAge <= 8) {
                depreciationAllowance = 0.15;
            }
            else
            {
                depreciationAllowance = 0.10;
            }
            return depreciationAllowance;
        }

        /// <summary>
        /// Months used for the weight fee lookups in getNewFees: 6 for a South Carolina base
        /// vehicle whose second-half flag equals Y (compared case-sensitively), otherwise the
        /// vehicle's month count. getCreditFees and the road use time factor in this class do not
        /// use it.
        /// </summary>
        protected int getMonths(VehicleBase vehicleBase, Query query)
        {
            int months;
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicleBase.getSecondHalfFlag().Equals("Y"))
            {
                months = 6;
            }
            else
            {
                months = vehicleBase.getMonths();
            }
            return months;
        }
    }
}
