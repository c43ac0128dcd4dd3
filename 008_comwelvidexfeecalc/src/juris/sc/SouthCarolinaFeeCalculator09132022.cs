/*
 * Computes one vehicle's South Carolina fees twice: a new fee in getNewFees and a credit for the
 * old registration in getCreditFees. Every intermediate value, lookup key and formula string is
 * written into the shared VehicleFeeResponse under HandCalcKeys. Each fee is a weight fee plus an
 * optional road-use fee. The weight fee is a rate-table amount scaled by percent of travel. The
 * road-use fee applies only to heavy first registrations and is the depreciated vehicle value
 * times a millage rate times a time factor. getCreditFees reads NEW_VEHICLE_ROAD_FEE and the
 * response's new and old vehicles and weight groups, so getNewFees and the response setup must
 * come before it on the same response.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.sc
{
    /// <summary>
    /// Overrides only the new-fee and credit-fee steps of SouthCarolinaFeeCalculator08262022. It
    /// adds the private depreciation table and the second-half month rule. Rate lookup, rounding
    /// and the debug key come from the inherited debugKey, getFeeRate, roundFee and
    /// roundPercentageTravel.
    /// </summary>
    public class SouthCarolinaFeeCalculator09132022 : SouthCarolinaFeeCalculator08262022
    {
        /// <summary>
        /// One logger is shared by every instance of this class. It is used only for Debug tracing,
        /// and each message has the vehicle and jurisdiction debug key appended.
        /// </summary>
        private static ILog logger = LogFactory.GetLogger(typeof(SouthCarolinaFeeCalculator09132022));

        /// <summary>
        /// Fills the NEW_* keys of the response and leaves the unrounded total under
        /// NEW_FEE_BEFORE_ROUND. It sets no return value and applies no final rounding to the
        /// total. It runs in this order: pick the price, round the travel percent, compute the
        /// weight fee (weight-group path or bus gross-weight path), then add the road-use fee for
        /// heavy first registrations.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The key is computed once and appended to every log line, so traces of several
            // vehicles can be told apart.
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            double percentTravelMiles = jurisdiction.getPercentTravelNew();
            // The raw travel percent is recorded here, before roundPercentageTravel runs below.
            // The stored value can therefore differ from the percent that appears in the compute
            // strings and is used in the fee.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentTravelMiles.ToString() ?? ""));
            double factoryPrice;
            // Outside South Carolina the vehicle's factory price is the base value. For a South
            // Carolina base jurisdiction the purchase price is used instead, although the variable
            // is still named factoryPrice. This value is later the fallback vehicle value for the
            // road-use fee.
            if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
            {
                factoryPrice = vehicle.getFactoryPrice();
                // The factory price is converted only when the base jurisdiction is Manitoba and
                // the "calc-canadian-fee-in-us-dollar" setting is false. For example, a price of
                // 50000 with an exchange rate of 1.3 becomes 65000. With the setting true, the
                // price stays as stored.
                if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar") && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), new string[] { Jurisdictions.MANITOBA }))
                {
                    double exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate.ToString());
                    factoryPrice *= exchangeRate;
                }
            }
            else
            {
                factoryPrice = (vehicle.getPurchasePrice());
            }
            // Repeats the jurisdiction test so the price is reported under the key that matches
            // its source: the factory price key outside South Carolina, the purchase price key
            // inside it.
            if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, (factoryPrice.ToString() ?? ""));
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, (factoryPrice.ToString() ?? ""));
            }
            // From here on, the weight fee, the road-use fee and every compute string use the
            // rounded percent.
            percentTravelMiles = roundPercentageTravel(percentTravelMiles);
            logger.Debug("After rounding Mileage Percentage = " + percentTravelMiles.ToString());
            // These stay 0 when a branch does not run. In particular, millageFee is 0 unless the
            // road-use block below executes, so the total falls back to the weight fee alone.
            double weightFee = 0.0;
            double millageFee = 0.0;
            double millageRate = 0.0;
            double roadUseTimeFactor = 0.0;
            // The weight-group weight is read for every vehicle type. Even buses, whose weight fee
            // is based on gross weight, are tested against this value for the 26000 road-use
            // threshold.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            string supplementServiceType = query.getSupplementType();
            string serviceType = query.getFeeCalcBusinessService();
            bool mobileHome = vehicle.IsSpecialMobile;
            bool firstRegistration = false;
            // A vehicle counts as a first registration when any one of these holds: the supplement
            // is add-vehicle, new registrant, add-with-transfer or NFL; it is a renewal combined
            // with a renewal, add or amend service; it is an error correction on an add or plate
            // transfer; or it is a combined supplement with an add or plate transfer service. This
            // flag only gates the road-use fee.
            firstRegistration = StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] { SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL }) || (StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] { SupplementServiceTypes.RENEWAL }) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[] { SupplementServiceTypes.RENEWAL, ServiceTypes.ADD_VEHICLE, ServiceTypes.AMEND_VEHICLE })) || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[] { ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER })) || (StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] { SupplementServiceTypes.COMBINED }) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[] { ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER }));
            // Every type except BS is priced by the maximum registered weight from its weight
            // group, using the CF fee type under vehicle type AA.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + key);
                // The key is the plain concatenation of the same arguments passed to getFeeRate on
                // the next line, so a hand check can see exactly which table row was used.
                // getMonths is called for both, so the key and the lookup use the same month
                // count.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + getMonths(vehicle, query).ToString() + true.ToString());
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, getMonths(vehicle, query), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString());
                logger.Debug("weightFeeRate = " + feeRate.ToString() + key);
                response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + feeRate.ToString() + "*" + percentTravelMiles.ToString() + "/" + 100.ToString() + ")");
                // Worked example: a rate of 1000 and a travel percent of 75 gives roundFee(1000 *
                // 0.75) = roundFee(750).
                weightFee = roundFee(feeRate * (percentTravelMiles / 100.0));
                response.set(HandCalcKeys.NEW_WGT_FEE, (weightFee.ToString() ?? ""));
                // For a South Carolina base with the second-half flag "Y", the weight fee is also
                // stored as the second-half amount. Here getMonths has already made the lookup use
                // 6 months. The bus branch does not set this key.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getSecondHalfFlag().Equals("Y"))
                {
                    response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND, (weightFee.ToString() ?? ""));
                }
                logger.Debug("VehicleFeeResponse = " + response + key);
            }
            else
            {
                // For buses (BS), gross weight is the unladen weight plus 150 per seat, and it is
                // looked up with the GF fee type under vehicle type BS.
                int unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                logger.Debug("unladenWeight = " + unladenWeight.ToString());
                int nSeats = vehicle.getSeats();
                logger.Debug("noOfSeat = " + nSeats.ToString());
                // Worked example: an unladen weight of 20000 with 40 seats gives 20000 + 40 * 150
                // = 26000. The formula text saved below shows the parts, not this sum.
                int grossWeight = unladenWeight + (nSeats * 150);
                response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, unladenWeight.ToString() + "+ (" + nSeats.ToString() + "*" + 150.ToString() + ")");
                logger.Debug("grossWeight = " + grossWeight.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.BS + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + grossWeight.ToString() + getMonths(vehicle, query).ToString() + true.ToString());
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, getMonths(vehicle, query), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString());
                logger.Debug("weightFeeRate = " + feeRate.ToString() + key);
                response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, "roundFee(" + feeRate.ToString() + "*" + percentTravelMiles.ToString() + "/" + 100.ToString() + ")");
                weightFee = roundFee(feeRate * (percentTravelMiles / 100.0));
                response.set(HandCalcKeys.NEW_WGT_FEE, (weightFee.ToString() ?? ""));
                logger.Debug("VehicleFeeResponse = " + response + key);
            }
            // The depreciation factor is stored for both paths. It is used only if the road-use
            // block below runs.
            double baseDepreciationPercentage = getDepreciationAllowance(vehicle);
            response.set(HandCalcKeys.NEW_VEHICLE_DEPRECIATION_PERCENT, baseDepreciationPercentage);
            // The road-use fee is added only for a weight-group weight above 26000, on a first
            // registration, for a vehicle that is not a special mobile home. A weight of exactly
            // 26000 does not qualify.
            if (maximumRegisteredWeight > 26000 & firstRegistration && !mobileHome)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.MR + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + 12.ToString() + true.ToString());
                // The millage row is read with weight 0 and a fixed 12 months. The table value is
                // divided by 100, so a stored 10.5 becomes 0.105.
                millageRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);
                millageRate = millageRate / 100.0;
                response.set(HandCalcKeys.NEW_VEHICLE_MILLAGE_RATE, millageRate.ToString());
                logger.Debug("millageRate = " + millageRate.ToString() + key);
                // The road-use time factor is keyed by the vehicle's months, capped at 12. For
                // example, a vehicle with 15 months is looked up at 12, and one with 7 months is
                // looked up at 7.
                response.set(HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()).ToString() + true.ToString());
                roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);
                // The time-factor table value is divided by 1000, so a stored 500 becomes 0.5.
                roadUseTimeFactor = roadUseTimeFactor / 1000.0;
                response.set(HandCalcKeys.NEW_ROAD_USE_TIME_FACTOR, roadUseTimeFactor.ToString());
                logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor.ToString() + key);
                double vehicleValue = 0.0;
                string vehicleValueComputation = "";
                // The vehicle value is chosen in three ways. For a South Carolina base with both
                // an appraised value above 0 and an appraised date set, the appraised value is
                // used. For a South Carolina base with neither set, the purchase price is used. In
                // every other case, including a South Carolina vehicle with only one of the two
                // appraisal fields set, factoryPrice is used. The depreciation factor then scales
                // the chosen value.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > 0 && vehicle.getAppraisedDate() != DateTime.MinValue)
                {
                    vehicleValue = (double)vehicle.getAppraisedFairValue() * baseDepreciationPercentage;
                    vehicleValueComputation = vehicle.getAppraisedFairValue().ToString() + " * " + baseDepreciationPercentage.ToString();
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
                }
                else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= 0 && vehicle.getAppraisedDate() == DateTime.MinValue)
                {
                    vehicleValue = vehicle.getPurchasePrice() * baseDepreciationPercentage;
                    vehicleValueComputation = vehicle.getPurchasePrice().ToString() + " * " + baseDepreciationPercentage.ToString();
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
                    response.set(HandCalcKeys.NEW_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
                }
                else // Default Factory Price
                {
                    // No fair-market keys are written on this fallback path. A report reading
                    // NEW_PHX_FAIR_MARKET_VALUE finds it unset for non-South Carolina vehicles.
                    vehicleValue = factoryPrice * baseDepreciationPercentage;
                    vehicleValueComputation = factoryPrice.ToString() + " * " + baseDepreciationPercentage.ToString();
                }
                // Worked example: a value of 100000 depreciated by 0.65 gives 65000. Then 65000 *
                // 0.105 * 0.5 = 3412.5, which is stored as the road fee rate before the travel
                // percent is applied.
                millageFee = vehicleValue * millageRate * roadUseTimeFactor;
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_RATE, millageFee);
                // The formula text is saved before rounding and lists the travel percent ahead of
                // the rates. The numeric result is the same because multiplication order does not
                // change it.
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_COMPUTE, ("roundFee(" + vehicleValueComputation + " * " + percentTravelMiles.ToString() + "/" + (100.0).ToString() + " * " + millageRate.ToString() + " * " + roadUseTimeFactor.ToString() + ")"));
                // Continuing the example: 3412.5 * 80 / 100 = 2730 is passed to roundFee. This
                // rounded value is what getCreditFees later reads back as the cap for the credit
                // road fee.
                millageFee = roundFee(millageFee * (percentTravelMiles / 100.0));
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, millageFee);
            }
            // The sum of the two already-rounded parts is stored unrounded. Any final rounding of
            // the total happens outside this method.
            double newFees = weightFee + millageFee;
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, (weightFee.ToString() + " + " + millageFee.ToString()));
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, ((newFees).ToString() ?? ""));
        }

        /// <summary>
        /// Fills the OLD_* keys and CREDIT_FEE_BEFORE_ROUND with the credit for the old
        /// registration. It uses the old travel percent and a month count that, for South Carolina
        /// deletions, is derived from the fleet expiry date. The road-use part can be capped by the
        /// new road fee that getNewFees stored.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // This block only sets a flag for buses on an amend (directly, or combined with an
            // amend service) when SC_BUS_GVW_CALC_EFFECTED is already "Yes". It needs the response
            // to hold the new and old vehicles and weight groups. Nothing later in this method
            // reads the flag it sets.
            if (response.get(HandCalcKeys.SC_BUS_GVW_CALC_EFFECTED) == "Yes" && vehicle.getVehicleType() == "BS" && (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.AMEND_VEHICLE }) || StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                int maximumRegisteredWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                int oldMaximumRegisteredWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                // The flag is raised only when the weight-group weight actually changed between
                // the old and new vehicle. Equal weights leave it unset.
                if (!(maximumRegisteredWeight == oldMaximumRegisteredWeight))
                {
                    response.set(HandCalcKeys.SC_BUS_OLD_UNLADEN_CALC_CREDIT, "Yes");
                }
            }

            var supplementServiceType = query.getSupplementType();
            string serviceType = query.getFeeCalcBusinessService();
            
            bool mobileHome = vehicle.IsSpecialMobile;
            bool firstRegistration = false;
            // The same kind of first-registration test as in getNewFees, but the renewal and
            // error-correction lists here are built from SupplementServiceTypes constants and
            // include add-with-transfer. The two methods can therefore disagree for the same
            // query.
            firstRegistration = StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] { SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.NFL }) || (StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] { SupplementServiceTypes.RENEWAL }) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[] { SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE })) || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[] { SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER })) || (StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] { SupplementServiceTypes.COMBINED }) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[] { ServiceTypes.ADD_VEHICLE, ServiceTypes.PLATE_TRANSFER }));
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            // The old travel percent is recorded raw and rounded further down, just as in
            // getNewFees.
            double percentTravelMiles = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentTravelMiles.ToString() ?? ""));
            double factoryPrice;

            if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
            {
                factoryPrice = vehicle.getFactoryPrice();
                if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar") && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), new string[] { Jurisdictions.MANITOBA }))
                {
                    double exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate.ToString());
                    factoryPrice *= exchangeRate;
                }
            }
            else
            {
                factoryPrice = (vehicle.getPurchasePrice());
            }
            if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, (factoryPrice.ToString() ?? ""));
            }
            else
            {
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, (factoryPrice.ToString() ?? ""));
            }
            percentTravelMiles = roundPercentageTravel(percentTravelMiles);
            logger.Debug("After rounding Mileage Percentage = " + percentTravelMiles.ToString());
            double weightFee = 0.0;
            double millageFee = 0.0;
            double millageRate = 0.0;
            double roadUseTimeFactor = 0.0;
            int nNoOfMonths = 0;

            // By default the credit covers the vehicle's own month count. Only the South Carolina
            // deletion path below replaces it.
            nNoOfMonths = vehicle.getMonths();

            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA))
            {
                // The months are recomputed for supplement "DEV", or for "CMB" with a
                // delete-vehicle service. The count then becomes the months from the deletion date
                // to either the expiry date or the half-year start date.
                if (query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE)))
                {
                    //Calculation End Date is set to the last day of the renewal month which is same as registration expiry date.
                    DateTime feeCalcEndDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), 1);
                    // The first day of the expiry month, plus one month, minus one day, gives the
                    // last day of that month. For example, expiry month 6 gives June 30.
                    feeCalcEndDate = feeCalcEndDate.AddMonths(1);
                    feeCalcEndDate = feeCalcEndDate.AddDays(-1);
                    // Fee Calc Start Date is calculated by canceling 6 months from the Calculation End Date.
                    DateTime feeCalcStartDate = feeCalcEndDate.AddDays(1).AddMonths(-6).AddDays(-1);
                    // Payment type "H" can count only up to the start of the last six months. Any
                    // other payment type, or a null one, counts to the expiry date.
                    if ((query.getSupplementType().Equals("DEV") || (query.getSupplementType().Equals("CMB") && query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))) && (string)vehicle.getPaymentType() != null)
                    {
                        // Worked example: with expiry in June of year Y, the start date is
                        // December 31 of Y-1. A deletion in November of Y-1 gives (0 * 12) + (12 -
                        // 11) = 1 month.
                        if (vehicle.getPaymentType().Equals("H") && vehicle.getDeletionDate().CompareTo(feeCalcStartDate) <= 0)
                        {
                            nNoOfMonths = ((feeCalcStartDate.Year - vehicle.getDeletionDate().Year) * 12) + (feeCalcStartDate.Month - vehicle.getDeletionDate().Month);
                        }
                        else
                        {
                            // Only year and month are compared; days are ignored. With expiry in
                            // June of year Y, a deletion in March of Y gives 6 - 3 = 3 months,
                            // whatever the day of the month.
                            nNoOfMonths = ((feeCalcEndDate.Year - vehicle.getDeletionDate().Year) * 12) + (feeCalcEndDate.Month - vehicle.getDeletionDate().Month);
                        }
                    }
                    else
                    {
                        nNoOfMonths = ((feeCalcEndDate.Year - vehicle.getDeletionDate().Year) * 12) + (feeCalcEndDate.Month - vehicle.getDeletionDate().Month);
                    }
                }
            }

            var oldFees = 0.0;
            // A deletion on or after the expiry month yields 0 or fewer months. Then no rate is
            // looked up, both parts stay 0, and the credit recorded is 0.
            if (nNoOfMonths > 0)
            {
                // The weight-group weight is read inside the guard, so zero-month credits never
                // touch the weight group.
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                // The credit uses the same CF and BS/GF split as the new fee, but passes
                // nNoOfMonths to the rate lookup instead of getMonths. The second-half 6-month
                // rule does not apply here.
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + key);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + nNoOfMonths.ToString() + true.ToString());
                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, nNoOfMonths, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString());
                    logger.Debug("weightFee = " + feeRate.ToString() + key);
                    response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + feeRate.ToString() + "*" + percentTravelMiles.ToString() + "/" + 100.ToString() + ")");
                    weightFee = roundFee(feeRate * (percentTravelMiles / 100.0));
                }
                else
                {
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight.ToString());
                    int nSeats = vehicle.getSeats();
                    logger.Debug("noOfSeat = " + nSeats.ToString());
                    int grossWeight = unladenWeight + (nSeats * 150);
                    response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, unladenWeight.ToString() + "+ (" + nSeats.ToString() + "*" + 150.ToString() + ")");
                    logger.Debug("grossWeight = " + grossWeight.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.BS + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + grossWeight.ToString() + nNoOfMonths.ToString() + true.ToString());
                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, nNoOfMonths, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString());
                    logger.Debug("weightFee = " + feeRate.ToString() + key);
                    response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, "roundFee(" + feeRate.ToString() + "*" + percentTravelMiles.ToString() + "/" + 100.ToString() + ")");
                    weightFee = roundFee(feeRate * (percentTravelMiles / 100.0));
                }
                // Unlike getNewFees, the weight fee is stored once after both branches, so the bus
                // path also records OLD_WGT_FEE here.
                response.set(HandCalcKeys.OLD_WGT_FEE, (weightFee.ToString() ?? ""));
                logger.Debug("VehicleFeeResponse = " + response + key);
                double baseDepreciationPercentage = getDepreciationAllowance(vehicle);
                response.set(HandCalcKeys.OLD_VEHICLE_DEPRECIATION_PERCENT, baseDepreciationPercentage);
                // The road-use credit uses the same gate as the new fee: a weight above 26000, a
                // first registration, and not a special mobile home.
                if (maximumRegisteredWeight > 26000 & firstRegistration && !mobileHome)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.MR + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + 12.ToString() + true.ToString());
                    millageRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.MR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, 12, true);
                    millageRate = millageRate / 100.0;
                    response.set(HandCalcKeys.OLD_VEHICLE_MILLAGE_RATE, millageRate.ToString());
                    logger.Debug("millageRate = " + millageRate.ToString() + key);
                    // The time factor still uses vehicle.getMonths() capped at 12, not the
                    // deletion-adjusted nNoOfMonths. A deleted vehicle's road-use factor therefore
                    // does not shrink with the shorter credit period.
                    response.set(HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()).ToString() + true.ToString());
                    roadUseTimeFactor = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths() > 12 ? 12 : vehicle.getMonths(), true);
                    roadUseTimeFactor = roadUseTimeFactor / 1000.0;
                    response.set(HandCalcKeys.OLD_ROAD_USE_TIME_FACTOR, roadUseTimeFactor.ToString());
                    logger.Debug("roadUseTimeFactor = " + roadUseTimeFactor.ToString() + key);
                    double vehicleValue = 0.0;
                    string vehicleValueComputation = "";
                    if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() > 0 && vehicle.getAppraisedDate() != DateTime.MinValue)
                    {
                        vehicleValue = (double)vehicle.getAppraisedFairValue() * baseDepreciationPercentage;
                        vehicleValueComputation = vehicle.getAppraisedFairValue().ToString() + " * " + baseDepreciationPercentage.ToString();
                        response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getAppraisedFairValue());
                        response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getAppraisedDate(), "MM/dd/yyyy"));
                    }
                    else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicle.getAppraisedFairValue() <= 0 && vehicle.getAppraisedDate() == DateTime.MinValue)
                    {
                        vehicleValue = vehicle.getPurchasePrice() * baseDepreciationPercentage;
                        vehicleValueComputation = vehicle.getPurchasePrice().ToString() + " * " + baseDepreciationPercentage.ToString();
                        response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_VALUE, vehicle.getPurchasePrice());
                        response.set(HandCalcKeys.OLD_PHX_FAIR_MARKET_DATE, DateTimeUtil.getDate(vehicle.getPurchaseDate(), "MM/dd/yyyy"));
                    }
                    else // Default Factory Price
                    {
                        vehicleValue = factoryPrice * baseDepreciationPercentage;
                        vehicleValueComputation = factoryPrice.ToString() + " * " + baseDepreciationPercentage.ToString();
                    }
                    millageFee = vehicleValue * millageRate * roadUseTimeFactor;
                    response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_RATE, millageFee);
                    // The value is rounded before the formula text is built, so this compute
                    // string ends with "= result", unlike the new-fee version.
                    millageFee = roundFee(millageFee * (percentTravelMiles / 100.0));
                    response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_COMPUTE, "roundFee(" + vehicleValueComputation + " * " + percentTravelMiles.ToString() + "/" + (100.0).ToString() + " * " + millageRate.ToString() + " * " + roadUseTimeFactor.ToString() + ") = " + millageFee.ToString());
                    // For weight changes, amends, add-with-transfer and fleet transfers (or
                    // combined with an amend service), the road-use credit may not exceed the new
                    // road fee.
                    if (StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] { SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER }) || (StringUtils.equalsIgnoreCaseOr(supplementServiceType, new string[] { SupplementServiceTypes.COMBINED }) && StringUtils.equalsIgnoreCaseOr(serviceType, new string[] { SupplementServiceTypes.AMEND_VEHICLE })))
                    {
                        double newRoadUse = 0.0;
                        string s_newRoadUse = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
                        // An empty or missing new road fee leaves newRoadUse at 0. Any positive
                        // credit road fee is then cut to 0, so getNewFees must have stored
                        // NEW_VEHICLE_ROAD_FEE first for a real credit to survive.
                        if (!StringUtils.isEmpty(s_newRoadUse))
                        {
                            newRoadUse = double.Parse(s_newRoadUse);
                        }
                        // Worked example: a computed credit of 2730 against a new road fee of 2000
                        // is reduced to 2000. A new road fee of 3000 leaves 2730 unchanged.
                        if (newRoadUse < millageFee)
                        {
                            millageFee = newRoadUse;
                        }
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, millageFee);

                }
            }
            // For zero-month credits both parts are still at their 0 defaults here, so the compute
            // string reads "0 + 0".
            oldFees = weightFee + millageFee;
            response.set(HandCalcKeys.OLD_FEE_COMPUTE, (weightFee.ToString() + " + " + millageFee.ToString()));
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString() ?? ""));
            logger.Debug("oldFees = " + oldFees.ToString() + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

        /// <summary>
        /// Maps vehicle age in whole years to the share of value kept. Ages 1 or less give 0.90,
        /// falling through 0.80, 0.65, 0.50, 0.35, 0.25, 0.20 and 0.15 for ages 2 to 8, and 0.10
        /// for anything older.
        /// </summary>
        private double getDepreciationAllowance(VehicleBase vehicle)
        {
            double baseDepreciationPercentage = 0.0;
            // Based on appraised date and fair market value of the vehicle.
            int firstRegistrationYear = (vehicle.getAppraisedDate() != DateTime.MinValue) && (vehicle.getAppraisedFairValue() > 0) ? vehicle.getAppraisedDate().Year : vehicle.getPurchaseDate().Year;
            // Age counts the computation year inclusively. For example, a computation year one
            // after the registration year gives age 2 and 0.80, and the same year gives age 1 and
            // 0.90.
            int ageOfVechicle = (vehicle.getFeeComputationDateAsDate().Year + 1) - firstRegistrationYear;
            // A registration year later than the computation year makes the age 0 or negative.
            // That also lands in this first band.
            if (!(ageOfVechicle > 1))
            {
                baseDepreciationPercentage = 0.90;
                return baseDepreciationPercentage;
            }
            else if (!(ageOfVechicle > 2))
            {
                baseDepreciationPercentage = 0.80;
                return baseDepreciationPercentage;
            }
            else if (!(ageOfVechicle > 3))
            {
                baseDepreciationPercentage = 0.65;
                return baseDepreciationPercentage;
            }
            else if (!(ageOfVechicle > 4))
            {
                baseDepreciationPercentage = 0.50;
                return baseDepreciationPercentage;
            }
            else if (!(ageOfVechicle > 5))
            {
                baseDepreciationPercentage = 0.35;
                return baseDepreciationPercentage;
            }
            else if (!(ageOfVechicle > 6))
            {
                baseDepreciationPercentage = 0.25;
                return baseDepreciationPercentage;
            }
            else if (!(ageOfVechicle > 7))
            {
                baseDepreciationPercentage = 0.20;
                return baseDepreciationPercentage;
            }
            else if (!(ageOfVechicle > 8))
            {
                baseDepreciationPercentage = 0.15;
                return baseDepreciationPercentage;
            }
            else
            {
                // Ages of 9 or more all share the floor of 0.10.
                baseDepreciationPercentage = 0.10;
            }
            return baseDepreciationPercentage;
        }

        /// <summary>
        /// Returns the month count used for the new weight-fee key and lookup. A South Carolina
        /// base with the second-half flag "Y" always gets 6; every other case returns the vehicle's
        /// own months.
        /// </summary>
        protected int getMonths(VehicleBase vehicleBase, Query query)
        {
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SOUTH_CAROLINA) && vehicleBase.getSecondHalfFlag().Equals("Y"))
            {
                return 6;
            }
            else
            {
                return vehicleBase.getMonths();
            }
        }

    }
}
