/*
 * Computes one vehicle's new-registration fee and its credit fee for a jurisdiction, and writes
 * each intermediate value and formula string into the response under hand-calculation keys. Each
 * method builds its fee from two parts. The first is a rate looked up by maximum gross weight, or
 * by seat count for the BS vehicle type, then prorated by the rounded travel percentage. The
 * second is an optional ad valorem part: a per-thousand rate, looked up by years since purchase,
 * applied to the purchase price and prorated the same way. Both methods read the old and new
 * vehicles and weight groups already stored on the response, so the caller must fill those in
 * before calling.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ky
{
    /// <summary>
    /// Replaces only the two fee methods of its base calculator. getFeeRate, roundFee,
    /// roundPercentageTravel, getYearsSincePurchage, getFeeType, getVehicleType and debugKey are
    /// inherited from the base class hierarchy.
    /// </summary>
    internal class ZentefenFeeCalculator10082021 : ZentefenFeeCalculator01012020
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ZentefenFeeCalculator10082021));

        /// <summary>
        /// Leaves the new fee unrounded in NEW_FEE_BEFORE_ROUND. The fee is the prorated weight or
        /// seat fee plus the prorated ad valorem fee, which is zero whenever the ad valorem step is
        /// skipped.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string signature = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + signature);

            logger.Debug("Query = " + query + signature);
            logger.Debug("FleetBase = " + fleet + signature);
            logger.Debug("Jurisdiction = " + jurisdiction + signature);
            logger.Debug("WeightGroup = " + weightGroup + signature);
            logger.Debug("VehicleBase = " + vehicle + signature);

            // The raw percentage is recorded before rounding, so the hand-calculation output shows
            // both the input value and the rounded value used in every formula below.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            // Years in service for a new fee are counted up to the fleet's effective date, whereas
            // the credit calculation counts up to the vehicle's fee computation date.
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + "");
            logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()));              

            double feeRate = 0;
            bool weightChange = false;
            // Because && binds tighter than ||, this reads as "supplement is amend-vehicle, or
            // supplement is combined and this response's service type is amend-vehicle". Only in
            // that case are the old and new vehicles compared.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) ||
                    StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                    StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
            {
                int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                // Weight change is judged by the resolved gross weights, not by group numbers, so
                // two different group numbers that map to the same weight do not count as a
                // change.
                if (oldWeight != newWeight)
                {
                    weightChange = true;
                }
            }

            double purchasePrice = vehicle.getPurchasePrice();

            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) ||
                           StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                                StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
            {
                DateTime purchaseDate = vehicle.getPurchaseDate();
                double oldPurchasePrice = response.getOldVehicle().getPurchasePrice();
                DateTime oldPurchaseDate = response.getOldVehicle().getPurchaseDate();
                // Flags a lower price or an earlier purchase year only when the weight is
                // unchanged. A weight change already suppresses the ad valorem fee below, so the
                // flag would not apply then.
                if ((purchasePrice < oldPurchasePrice || purchaseDate.Year < oldPurchaseDate.Year) && !weightChange)
                {
                    response.set(HandCalcKeys.YEAR_CHANGE_EXISTS, "Yes");
                }
            }

            // Every type except BS is charged by maximum gross weight; BS vehicles are charged by
            // seat count instead. Both branches leave the prorated, rounded amount in feeRate.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + signature);

                // The key string is the same argument list passed to getFeeRate, concatenated in
                // the same order, so the lookup can be reproduced by hand. Keep it in step with
                // the call below.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
                        + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                         vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                       0, CarrierTypes.ALL, CommadityClasses.A, 0,
                       vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + signature);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + mileagePercentage + "/" +  100 + ")");
                // The assignment inside the expression both records the rounded value and
                // overwrites feeRate with it. For example, a rate of 500 at 60 percent becomes
                // roundFee(500 * 60 / 100) = roundFee(300).
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (feeRate = roundFee(feeRate * mileagePercentage / 100)) + "");
            }
            else {
                // The seat count replaces the gross weight as the lookup value. All other
                // getFeeRate arguments match the weight branch.
                int numberOfSeats = vehicle.getSeats();
                logger.Debug("numberOfSeats = " + numberOfSeats);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) +
                        getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);


                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                                0, CarrierTypes.ALL, CommadityClasses.A, 0,
                              vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + signature);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*("+mileagePercentage+"/"+100+")");
                // As in the weight branch, feeRate now holds the prorated, rounded seat fee that
                // is added to the ad valorem part at the end.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, (feeRate = roundFee(feeRate * mileagePercentage / 100)) + "");
            }

            double advaloremFee = 0;
            double advaloremFee1 = 0;
            double advaloremFee2 = 0;
            // No ad valorem fee is charged for a weight-change supplement or when an amend changed
            // the gross weight. advaloremFee2 then stays 0 and the new fee is the weight or seat
            // fee alone.
            if (!StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.WEIGHT_CHANGE) &&
                    !weightChange)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR
                        + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 12
                        + true);

                // The ad valorem rate is always looked up with fee type TR and vehicle type AA for
                // 12 months, whatever the vehicle's own type or months. Years since purchase
                // serves as the lookup value.
                advaloremFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()), 12, true);

                // The table rate is per thousand of value. For example, 2.5 becomes 0.0025, which
                // is multiplied by the purchase price below.
                advaloremFee = advaloremFee / 1000;
                response.set(HandCalcKeys.NEW_ADVALOREM_FEE, advaloremFee + "");
                logger.Debug("feeRate1 = " + advaloremFee + signature);

                // When this flag is true, the purchase price read earlier is used as is. When it
                // is false, the price is replaced by the CAD purchase price converted with the
                // query's exchange rate.
                bool noCurrencyConversion = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                // With conversion on, a CAD price of 50000 at an exchange rate of 0.8 gives 40000
                // as the price used below.
                if (!noCurrencyConversion)
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    purchasePrice = vehicle.getPurchasePriceCad();
                    purchasePrice = purchasePrice * exchangeRate;
                }
                response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, "("+advaloremFee + "*" + purchasePrice+")");

                // With a rate of 0.0025 and a price of 40000, this unprorated fee is 100.
                advaloremFee1 = advaloremFee * purchasePrice;

                response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, advaloremFee1 + "");
                logger.Debug("feeRate2 = " + advaloremFee1 + signature);
                // The ad valorem fee is rounded twice: once on the full amount here and again
                // after proration, so the prorated figure starts from an already rounded base.
                advaloremFee2 = roundFee(advaloremFee1);
                response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_FORMULA, advaloremFee2 + "*(" + mileagePercentage + "/" + 100 + ")");
                // Continuing the example, roundFee(100 * 60 / 100) gives 60 at 60 percent travel,
                // and this prorated value is what enters the total.
                response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, (advaloremFee2 = roundFee(advaloremFee2 * mileagePercentage / 100)) + "");

                logger.Debug("feeRate2 = " + advaloremFee2 + signature);
            }
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + advaloremFee2 + ")");
            // The sum is stored without a final rounding; any rounding of the total happens
            // outside this method.
            double newFees = feeRate + advaloremFee2;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + signature);
            logger.Debug("VehicleFeeResponse = " + response + signature);
            logger.Debug("EXIT" + signature);
        }

        /// <summary>
        /// Computes the credit for the vehicle's remaining months by the same two-part formula as
        /// the new fee. It uses the old travel percentage, counts years up to the fee computation
        /// date, and adds extra exclusions for transfers.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string signature = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + signature);

            logger.Debug("Query = " + query + signature);
            logger.Debug("FleetBase = " + fleet + signature);
            logger.Debug("Jurisdiction = " + jurisdiction + signature);
            logger.Debug("WeightGroup = " + weightGroup + signature);
            logger.Debug("VehicleBase = " + vehicle + signature);

            double oldFee = 0;
            // A vehicle with no remaining months gets no credit: the whole calculation is skipped,
            // no OLD_* values are recorded, and CREDIT_FEE_BEFORE_ROUND is set to 0.
            if (vehicle.getMonths() > 0)
            {
                // The credit is prorated by the jurisdiction's old travel percentage, not the new
                // one, so a changed travel share yields different new and credit amounts.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                // Years in service end at the vehicle's fee computation date rather than the fleet
                // effective date used for the new fee.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + "");
                logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()));

                double feeRate = 0;

                bool weightChange = false;
                // Same amend-vehicle test and same gross-weight comparison as in getNewFees. The
                // result here only controls whether the ad valorem credit is computed.
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) ||
                        StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                        StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
                {
                    int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(),
                            jurisdiction.getJurisdiction());
                    int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(),
                            jurisdiction.getJurisdiction());
                    if (oldWeight != newWeight)
                    {
                        weightChange = true;
                    }
                }

                double purchasePrice = vehicle.getPurchasePrice();

                // Uses the same weight or seat split as the new fee, with the vehicle's months in
                // the lookup. The result is stored under OLD_* keys.
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + signature);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
                            + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                            vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);

                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                                    0, CarrierTypes.ALL, CommadityClasses.A, 0,
                               vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
                    logger.Debug("feeRate = " + feeRate + signature);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                    // feeRate now holds the prorated, rounded weight credit used in the final sum.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (feeRate = roundFee(feeRate * mileagePercentage / 100)) + "");
                }
                else
                {
                    int numberOfSeats = vehicle.getSeats();
                    logger.Debug("numberOfSeats = " + numberOfSeats);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
                            + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                            vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);

                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                                    0, CarrierTypes.ALL, CommadityClasses.A, 0,
                             vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, feeRate + "");
                    logger.Debug("feeRate = " + feeRate + signature);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                    // feeRate now holds the prorated, rounded seat credit used in the final sum.
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, (feeRate = roundFee(feeRate * mileagePercentage / 100)) + "");
                }

                double advaloremFee = 0;

                double advaloremFee1 = 0;
                double advaloremFee2 = 0;
                // Unlike getNewFees, the conversion runs before the skip checks, so it happens
                // whenever months are positive, even if no ad valorem credit is computed.
                bool noCurrencyConversion = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                if (!noCurrencyConversion)
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    purchasePrice = vehicle.getPurchasePriceCad();
                    purchasePrice = purchasePrice * exchangeRate;
                }

                // No ad valorem credit for an add-with-transfer supplement, or for a combined
                // supplement whose business service is plate transfer, since && binds tighter than
                // ||. In those cases advaloremFee2 stays 0.
                if (!(StringUtils.equalsIgnoreCaseOr(query.getSupplementType() , SupplementServiceTypes.ADD_WITH_TRANSFER) ||
                    StringUtils.equalsIgnoreCaseOr(query.getSupplementType() , SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER)))
                {
                    // Also skipped for weight-change supplements or an amend with a changed gross
                    // weight, matching the new-fee rule, so new and credit ad valorem amounts are
                    // computed together or not at all in that case.
                    if (!StringUtils.equalsIgnoreCaseOr(query.getSupplementType() , SupplementServiceTypes.WEIGHT_CHANGE) && !weightChange)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR
                            + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                             vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 12
                             + true);

                        advaloremFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0,
                                CarrierTypes.ALL, CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()), 12, true);


                        // Same per-thousand conversion as the new fee: the table value is divided
                        // by 1000 before being applied to the possibly converted purchase price.
                        advaloremFee = advaloremFee / 1000;
                        response.set(HandCalcKeys.OLD_ADVALOREM_FEE, advaloremFee + "");
                        logger.Debug("feeRate1 = " + advaloremFee + signature);
                        response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, "(" + advaloremFee + "*" + purchasePrice + ")");

                        advaloremFee1 = advaloremFee * purchasePrice;

                        response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, advaloremFee1 + "");
                        logger.Debug("feeRate2 = " + advaloremFee1 + signature);
                        advaloremFee2 = roundFee(advaloremFee1);
                        response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_FORMULA, advaloremFee2 + "*(" + mileagePercentage + "/" + 100 + ")");
                        // Rounded on the full amount and again after proration by the old travel
                        // percentage, as in getNewFees.
                        response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, (advaloremFee2 = roundFee(advaloremFee2 * mileagePercentage / 100)) + "");
                        logger.Debug("feeRate2 = " + advaloremFee2 + signature);
                    }
                }
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + advaloremFee2 + ")");
                // The credit is the prorated weight or seat credit plus the prorated ad valorem
                // credit, left unrounded for the caller.
                oldFee = feeRate + advaloremFee2;
            }
            // Always written, so a vehicle with zero or negative months still reports a credit of
            // 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFee + "");
            logger.Debug("oldFees = " + oldFee + signature);
            logger.Debug("VehicleFeeResponse = " + response + signature);
            logger.Debug("EXIT" + signature);
        }
    }
}
