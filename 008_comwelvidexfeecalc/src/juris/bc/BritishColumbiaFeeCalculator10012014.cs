/*
 * Computes British Columbia fee amounts for one vehicle. getNewFees builds the charge for the
 * vehicle as now registered, and getCreditFees builds the credit for the vehicle being replaced or
 * removed; each is a prorated weight fee plus a tax on the purchase price. Neither method returns
 * a value: each writes every intermediate figure, lookup key and formula text into the
 * VehicleFeeResponse under HandCalcKeys entries, ending with a total before any final rounding.
 * Rates come from getFeeRate, while rounding, day counts and years since purchase come from
 * inherited helpers. For an amend, the response must already hold the old vehicle and old weight
 * group, and for the credit also the new ones, because the weight comparison reads them from the
 * response.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.bc
{
    /// <summary>
    /// Overrides only the new-fee and credit-fee calculations; all other behaviour comes from
    /// BritishColumbiaFeeCalculator05012014.
    /// </summary>
    public class BritishColumbiaFeeCalculator10012014 : BritishColumbiaFeeCalculator05012014
    {
        /// <summary>
        /// Debug lines from both methods end with debugKey, so the entries for one vehicle and
        /// jurisdiction can be grouped together.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator10012014));

        override
        public void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
             VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // The maximum registered weight for the vehicle's weight group in this jurisdiction is
            // the lookup value for the annual weight-fee rate below.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

            // The raw new-vehicle travel percentage is recorded before roundPercentageTravel runs,
            // so the response shows the unrounded figure while every formula uses the rounded one.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);

            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            string sType = query.getSupplementType();
            bool isRenewalServiceType = false;

            // An amend, either alone or inside a combined supplement whose service type is amend,
            // counts as a renewal only when the old and new maximum weights differ. That flag then
            // suppresses the tax part below.
            if (StringUtils.equalsIgnoreCaseOr(sType, SupplementServiceTypes.AMEND_VEHICLE) ||
                    (StringUtils.equalsIgnoreCase(sType, SupplementServiceTypes.COMBINED) &&
                     StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // Reads the old vehicle and old weight group from the response, so they must be
                // set before this method runs for an amend.
                int oldMaximumRegisteredWeight = response.getOldWeightGroup().
                getWeight(response.getOldVehicle().getWeightGroupNumber(),
                jurisdiction.getJurisdiction());

                if (oldMaximumRegisteredWeight != maximumRegisteredWeight)
                {
                    isRenewalServiceType = true;
                }
            }

            // The decimal value is used only for display here and is cast back to double in the
            // tax formula.
            decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
            logger.Debug("purchasePrice = " + purchasePrice);

            // Years are counted from purchase to the fleet's effective date, whereas the credit
            // path counts to the vehicle's fee computation date. This count selects the tax rate
            // row.
            int yearsInService = getYearsSincePurchage
            (vehicle.getPurchaseDate(),
            fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + yearsInService);
            logger.Debug("YearsInService :: " + yearsInService);

            // The flag is read from configuration on every call. When it is off, exchangeRate
            // stays 1.0, so the multiplication below leaves the fee unchanged.
            bool isCaculatedInUSDollar = ConfigManager.getBooleanValue
            (ConfigManager.FEECALC_CONFIG,
            "calc-canadian-fee-in-us-dollar");

            double exchangeRate = 1.0;
            if (isCaculatedInUSDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, "" + exchangeRate);
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            double feeRate = 0d;
            // The key is the getFeeRate arguments concatenated with no separators, recorded so the
            // rate lookup can be checked by hand; C# appends the final bool as "False".
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) +
                getVehicleType(vehicle, false) + 0 + getCareerType() +
                CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight +
                12 + false);
            // Looks up the annual weight-based fee using the fee type and vehicle type with false,
            // fixed zeros, commodity class A and 12 months, keyed by maximum registered weight.
            feeRate = getFeeRate(jurisdiction.getJurisdiction(),
            getFeeType(vehicle, fleet, false),
            getVehicleType(vehicle, false),
            0,
            getCareerType(),
            CommadityClasses.A,
            0,
            vehicle.getFeeComputationDate(),
            maximumRegisteredWeight,
            12,
            false);

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, "" + feeRate);
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, "" + feeRate + "*" +
            getNumberOfDays(vehicle, fleet) + "/" + 365);

            // Prorates the annual rate by days over a 365-day year; for example, a rate of 1000
            // for 182 days gives 1000*182/365 ≈ 498.63.
            feeRate = feeRate * getNumberOfDays(vehicle, fleet) / 365;
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, "" + feeRate);

            // The formula text is built after prorating, so its first term is the prorated amount,
            // not the annual rate. The exchange rate appears in the text only when USD conversion
            // is on.
            if (isCaculatedInUSDollar)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "" + feeRate + " *" + exchangeRate
                + " * (" + mileagePercentage + "/" + 100 + ")");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "" + feeRate + " * (" + mileagePercentage + "/" + 100 + ")");
            }

            // Continuing the example with 50 percent travel and a rate of 1.0: 498.63*50/100*1.0 ≈
            // 249.32, which is then passed to roundFee.
            feeRate = feeRate * mileagePercentage / 100 * exchangeRate;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);

            feeRate = roundFee(feeRate);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + feeRate);
            logger.Debug("feeRate = " + feeRate + debugKey);

            double taxFee = 0;

            // Tax is charged only when the supplement is not a weight change and no
            // weight-changing amend was found. Otherwise taxFee stays 0 and none of the tax keys
            // are written.
            if (!StringUtils.equalsIgnoreCaseOr(sType, SupplementServiceTypes.WEIGHT_CHANGE)
                    && !isRenewalServiceType)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                    jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) +
                    getVehicleType(vehicle, true) + 0 + getCareerType() +
                    CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService +
                    12 + false);
                // Uses the same lookup as the weight fee, but with the tax flags set to true and
                // years in service in place of the weight.
                taxFee = getFeeRate(jurisdiction.getJurisdiction(),
                getFeeType(vehicle, fleet, true),
                getVehicleType(vehicle, true),
                0,
                getCareerType(),
                CommadityClasses.A,
                0,
                vehicle.getFeeComputationDate(),
                yearsInService,
                12,
                false);
                // The table value is per thousand of purchase price; for example, 20 becomes 0.02.
                taxFee = taxFee / 1000;

                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "" + taxFee + " * rounfFee (" + vehicle.getMonths() + "/" + (double)12 + ") *" + purchasePrice +" *" +
                mileagePercentage + "/" + 100);
                // Example: 0.02 * 50000 price * 6 months / 12 * 50/100 = 250. Unlike the weight
                // fee, this part prorates by months rather than days.
                taxFee = taxFee * (double)purchasePrice * vehicle.getMonths() / 12 * mileagePercentage / 100;
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxFee);

                taxFee = roundFee(taxFee);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, "" + taxFee);
                logger.Debug("taxFee = " + taxFee + debugKey);
            }

            // NEW_FEE_BEFORE_ROUND is the sum of the two separately rounded parts; no further
            // rounding of the sum happens in this method.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "+" + taxFee);
            double newFees = feeRate + taxFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Mirrors getNewFees for the old vehicle, using the OLD_ keys and the old travel
        /// percentage. It runs only when the vehicle has months left, and more supplement types
        /// drop one or both parts.
        /// </summary>
        override
        public void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
             VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            string sType = query.getSupplementType();
            //set the default value

            double creditFee = 0.0;

            // With zero or negative months nothing is computed, the credit stays 0.0, and only
            // CREDIT_FEE_BEFORE_ROUND is written.
            if (vehicle.getMonths() > 0)
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction
                .getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);

                mileagePercentage = roundPercentageTravel(mileagePercentage);

                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

                // Unlike getNewFees, both weights here come from the response's new and old
                // vehicles, not from the vehicle and weightGroup parameters. Because the tax block
                // below already excludes a plain AMEND_VEHICLE, this flag matters only for a
                // combined supplement whose service type is amend.
                bool isRenewalServiceType = false;
                //Check whether the period of renewal get affected

                if (StringUtils.equalsIgnoreCaseOr(sType, SupplementServiceTypes.AMEND_VEHICLE) ||
                        (StringUtils.equalsIgnoreCase(sType, SupplementServiceTypes.COMBINED) &&
                         StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    int maximumRegisteredWeightNew = response.getWeightGroup().getWeight
                            (response.getNewVehicle().getWeightGroupNumber(),
                            jurisdiction.getJurisdiction());

                    int maximumRegisteredWeightOld = response.getOldWeightGroup().getWeight
                            (response.getOldVehicle().getWeightGroupNumber(),
                            jurisdiction.getJurisdiction());

                    if (maximumRegisteredWeightNew != maximumRegisteredWeightOld)
                    {
                        isRenewalServiceType = true;
                    }
                }

                decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
                logger.Debug("purchasePrice = " + purchasePrice);

                // Years in service here run to the vehicle's fee computation date rather than the
                // fleet's effective date.
                int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(),
                vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + yearsInService);
                logger.Debug("YearsInService :: " + yearsInService);

                bool isCaculatedInUSDollar = ConfigManager.getBooleanValue
                (ConfigManager.FEECALC_CONFIG,
                "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1.0;
                if (isCaculatedInUSDollar)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, "" + exchangeRate);
                    logger.Debug("exchangeRate = " + exchangeRate);
                }

                double feeRate = 0;
                // A fleet transfer gets no weight-fee credit, and feeRate stays 0.
                if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle,
                        fleet, false) +
                        getVehicleType(vehicle, false) + 0 + getCareerType() +
                        CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        maximumRegisteredWeight + 12 + false);

                    feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                    getFeeType(vehicle,
                    fleet, false),
                    getVehicleType(vehicle, false),
                    0,
                    getCareerType(),
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    maximumRegisteredWeight,
                    12,
                    false);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, "" + feeRate + "*" +
                                 getNumberOfDays(vehicle, fleet) + "/" + 365);
                    feeRate = feeRate * getNumberOfDays(vehicle, fleet) / 365;
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, "" + feeRate);

                    if (isCaculatedInUSDollar)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "" + feeRate + " *" + exchangeRate
                        + " * (" + mileagePercentage + "/" + 100 + ")");
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "" + feeRate + " * (" + mileagePercentage + "/" + 100 + ")");
                    }

                    feeRate = feeRate * mileagePercentage / 100 * exchangeRate;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);

                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + feeRate);
                    logger.Debug("feeRate = " + feeRate + debugKey);
                }

                double taxFee = 0;

                // A plate transfer inside a combined supplement is treated like the transfer types
                // listed below and gets no tax credit.
                bool isPlateTrf = StringUtils.equalsIgnoreCaseOr(sType, SupplementServiceTypes.COMBINED) &&
                                  StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

                // Tax is credited only for supplement types other than add-with-transfer, amend,
                // delete and fleet transfer, and not for a plate transfer, a weight change or a
                // weight-changing amend. For a fleet transfer, this leaves both parts at zero
                // before rounding.
                if (!StringUtils.equalsIgnoreCaseOr(sType,
                        SupplementServiceTypes.ADD_WITH_TRANSFER,
                        SupplementServiceTypes.AMEND_VEHICLE,
                        SupplementServiceTypes.DELETE_VEHICLE,
                        SupplementServiceTypes.FLEET_TRANSFER) &&
                        !isPlateTrf)
                {

                    if (!StringUtils.equalsIgnoreCaseOr(sType, SupplementServiceTypes.WEIGHT_CHANGE)
                            && !isRenewalServiceType)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                            jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) +
                            getVehicleType(vehicle, true) + 0 + getCareerType() +
                            CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService +
                            12 + false);

                        taxFee = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle, fleet, true),
                        getVehicleType(vehicle, true),
                        0,
                        getCareerType(),
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        yearsInService,
                        12,
                        false);
                        taxFee = taxFee / 1000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "" + taxFee + " * roundFee(" + vehicle.getMonths() + "/" + (double)12 + ") *" + purchasePrice +
                                     " *" + mileagePercentage + "/" + 100);
                        taxFee = taxFee * (double)purchasePrice * vehicle.getMonths() / 12 * mileagePercentage / 100;
                    }
                }
                // These keys are written, and roundFee is applied, even when the tax part was
                // skipped. A skipped tax therefore shows up as the rounded zero rather than as a
                // missing entry, unlike in getNewFees.
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxFee);

                taxFee = roundFee(taxFee);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, "" + taxFee);
                logger.Debug("taxFee = " + taxFee + debugKey);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "+" + taxFee);
                // The credit is the sum of the separately rounded weight fee and tax. creditFee
                // keeps its 0.0 default only when months is not positive.
                creditFee = feeRate + taxFee;
            }

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFee);
            logger.Debug("oldFees = " + creditFee + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
