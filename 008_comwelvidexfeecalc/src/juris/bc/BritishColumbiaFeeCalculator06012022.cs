/*
 * Computes British Columbia registration fees for one vehicle from two sides: getNewFees prices
 * the incoming vehicle and getCreditFees prices the credit for the vehicle it is offset against.
 * Each step writes its values, lookup keys and formula text into the VehicleFeeResponse as a
 * hand-calculation trail. When BC is not the base jurisdiction, both sides charge a weight fee
 * prorated by days and travel percentage and may charge a purchase-price tax looked up by years in
 * service. When BC is the base, the new side charges only that tax, and the credit side uses the
 * previous supplement's tax, an exit tax and an exit-tax credit, with history read through the
 * FeeDriver from ServiceLocator. calculateExitTax must run before calculateExitTaxCredit, because
 * it fills in the depreciated price that the credit uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using System.Globalization;

namespace com.welvidex.feecalc.juris.bc
{
    /// <summary>
    /// Overrides getNewFees, getCreditFees, getNumberOfDays, calculatePSTCredit and
    /// calculatePSTCreditForErrorCorrection, and adds getNumberOfDaysInYear as a virtual hook. It
    /// relies on inherited helpers such as debugKey, roundFee, roundPercentageTravel, getFeeRate,
    /// getFeeType, getVehicleType, getCareerType and getYearsSincePurchage.
    /// </summary>
    public class BritishColumbiaFeeCalculator06012022 : BritishColumbiaFeeCalculator10062020
    {
        /// <summary>
        /// The new modifier hides the inherited logger field, so messages from methods declared in
        /// this class are logged under this class's own type rather than the base class.
        /// </summary>
        new private static readonly ILog logger = LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator06012022));

        /// <summary>
        /// Values compared against vehicle.ExitTaxApplicable. PST_PAID lets getNewFees call
        /// calculatePSTCreditFee and is also passed as the fee-type argument of that method's
        /// factor lookup. NO_TAX_PAID is the only value that lets calculateExitTax and
        /// calculateExitTaxCredit produce a non-zero amount.
        /// </summary>
        public static class ExitTaxSituationCodes
        {
            public static string PST_PAID = "PT";
            public static string EXIT_TAX_PAID = "ET";
            public static string NO_TAX_PAID = "NT";
        }

        public static class ExitTaxResponsibilityCodes
        {
            public static string VEHICLE_OWNER = "V";
            public static string FLEET_OWNER = "F";
        }

        /// <summary>
        /// Values compared against vehicle.UseMJVTax in getCreditFees. USE_MJV_IN_EXIT_TAX drives
        /// doMJVTax when the owner type is "O", and STORE_MJV_CREDIT drives onlyStoreMJV when
        /// TradeInF is "N". Both can trigger CalculateMJVTaxCredit.
        /// </summary>
        public static class UseMJVCreditCodes
        {
            public static string USE_MJV_IN_EXIT_TAX = "U";
            public static string STORE_MJV_CREDIT = "S";
            public static string NO_MJV_CREDIT = "N";
        }

        /// <summary>
        /// Builds the new-vehicle fee as feeRate plus taxFee. feeRate is the prorated weight fee,
        /// computed only when BC is not the base. taxFee is the purchase-price tax, computed when
        /// isMJVChargeable (non-BC base) or isMJVChange (BC base) is set. The sum goes to
        /// NEW_FEE_BEFORE_ROUND. As a last step, a vehicle that takes the MJV change path and is
        /// marked PST_PAID also gets a PST credit computed and stored.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                    VehicleBase vehicle, VehicleFeeResponse response)
        {
            String key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            // The same config flag picks both the weight getter and the response key, and sets
            // isWeightusedInKG. Every later getFeeRate call then reads rates in the matching unit.
            int maximumRegisteredWeight = 0;
            bool isWeightusedInKG = false;
            if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                maximumRegisteredWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumRegisteredWeight.ToString());
                isWeightusedInKG = true;
            }
            else
            {
                maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            }


            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + key);

            // The raw travel percentage is recorded before rounding, so the trail shows both the
            // input and the rounded value used in every later formula.
            double percentageTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
            percentageTravel = roundPercentageTravel(percentageTravel);

            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

            String supplementType = query.getSupplementType();
            String serviceType = response.getServiceType();

            // weightChanged is set only for a non-BC-base amend. ownerChanged is set only in the
            // non-BC branch further down. Together they decide isMJVChargeable.
            bool weightChanged = false, ownerChanged = false;

            //When EOD is retrieving effective vehicles, the weight is queried but not set in MSF, so we need to retrieve the vehicle being offset against to compare the weight.
            if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA)
                && (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))))
            {
                // The old vehicle's weight is read in the same unit as maximumRegisteredWeight, so
                // the inequality below compares like with like. For example, 11793 against 11793
                // leaves weightChanged false.
                int oldVehicleWeight = 0;
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    oldVehicleWeight = response.getOldWeightGroup().getWeightInKg(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                }
                else
                {
                    oldVehicleWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                }


                if (oldVehicleWeight != maximumRegisteredWeight)
                {
                    weightChanged = true;
                }
            }


            // The purchase price is held as decimal here and cast back to double only where it
            // enters the tax product.
            decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();

            // For a BC-base amend, OWNERSHIP_CHANGE_EXISTS is recorded when the change-owner flag
            // is "N". This branch never sets ownerChanged, so the flag affects only the trail and
            // not isMJVChargeable.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA)) //BC > BC transaction
            {
                if (StringUtils.equalsIgnoreCase(vehicle.getChangeOwnerFlag(), "N"))
                {
                    if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                    {
                        response.set(HandCalcKeys.OWNERSHIP_CHANGE_EXISTS, "Yes");
                    }
                }
            }
            else //Non BC > BC transaction
            {
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    // Outside a BC base, a changed purchase price or purchase date counts as an
                    // ownership change, but only when the weight did not also change. For example,
                    // a price move from 40000 to 45000 at an unchanged weight sets ownerChanged.
                    // The same move with a new weight leaves it false.
                    DateTime purchaseDate = vehicle.getPurchaseDate();
                    decimal oldVehiclepurchasePrice = (decimal)response.getOldVehicle().getPurchasePriceCad();
                    DateTime oldVehiclepurchaseDate = response.getOldVehicle().getPurchaseDate();
                    if ((purchasePrice != oldVehiclepurchasePrice || purchaseDate != oldVehiclepurchaseDate) && !weightChanged)
                    {
                        ownerChanged = true;
                        response.set(HandCalcKeys.OWNERSHIP_CHANGE_EXISTS, "Yes");
                    }
                }
            }

            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");

            logger.Debug("purchasePrice = " + purchasePrice);
            // Years in service run from the purchase date to the fleet's effective date.
            // getCreditFees measures to the vehicle's fee computation date instead, so the two
            // sides can look up different tax rows for the same vehicle.
            int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService);
            bool calcCanFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // The rate stays 1.0 unless the US-dollar config flag is on, so multiplying by
            // exchangeRate later leaves Canadian amounts unchanged by default.
            double exchangeRate = 1.0;
            if (calcCanFeeInUSDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            // feeRate keeps 0 when BC is the base, so a BC-base new fee is made of taxFee alone.
            double feeRate = 0;
            //Complete the fee calculation for cases where jurisdiction is not base
            if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA))
            {
                int numberOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);

                // The key string concatenates the same arguments passed to getFeeRate just below,
                // so a maintainer can see which rate row was requested. Any change to the lookup
                // arguments should be mirrored here.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) +
                                                    getVehicleType(vehicle, false) + 0 + getCareerType() + CommadityClasses.A +
                                                    0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false, isWeightusedInKG);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");

                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + numberOfDaysInYear);

                // This prorates the annual rate by days of registration. For example, a rate of
                // 1200 over 183 of 365 days gives 1200 * 183 / 365 = 601.64…
                feeRate = (feeRate * getNumberOfDays(vehicle, fleet) / numberOfDaysInYear);

                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString() ?? "");

                if (calcCanFeeInUSDollar)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee(" + feeRate + " *(" + percentageTravel + "/" + 100 + "))*" + exchangeRate);
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee(" + feeRate + " * (" + percentageTravel + "/" + 100 + "))");
                }

                // roundFee is applied to the travel-share amount before the exchange rate, and
                // again after it. For example, 601.64 at 50% gives roundFee(300.82), which is then
                // multiplied by the rate and rounded a second time.
                feeRate = roundFee(feeRate * (percentageTravel / 100.0)) * exchangeRate;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");

                feeRate = roundFee(feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate.ToString() ?? "");

                logger.Debug("feeRate = " + feeRate + key);
            }

            // isMJVChange belongs to the BC-base branch and isMJVChargeable to the other branch.
            // Only one of them can be set in a call, yet both lead into the same tax block.
            double taxFee = 0;
            bool isMJVChange = false;
            bool isMJVChargeable = false;
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA))
            {
                // If the supplement is none of the listed add, transfer or vincor types, is not
                // COMBINED with an add or transfer service, is not a RENEWAL with a renewal, add
                // or amend service, and is not an AUDIT, then isMJVChange is set only for a
                // vehicle-level error correction. If any of those listed cases applies, it is set
                // outright in the else branch.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
                    SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER,
                    SupplementServiceTypes.FLEET_TRANSFER_TO, SupplementServiceTypes.VINCOR) && !(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF)) &&
                    !(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) &&
                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE)) &&
                    !StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    if (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                            StringUtils.equalsIgnoreCase(query.getEodLevel(), "vehicle"))
                        isMJVChange = true;
                }
                else
                {
                    isMJVChange = true;
                }

                // MJV Tax will be calculated for AV and Auction EOD processing when AV-Yes is set.
                if ((StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.AMEND_VEHICLE) ||
                    (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) &&
                    StringUtils.equalsIgnoreCase(vehicle.getChangeOwnerFlag(), "N"))
                {
                    isMJVChange = true;
                }
            }
            else
            {
                // Outside a BC base, tax is chargeable only when neither the supplement nor the
                // looked-up weights show a weight change. It is also needed that the transaction
                // is not an amend, or that it is an amend where ownerChanged was detected.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !weightChanged)
                {
                    if ((!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) && !(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                        StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) || ownerChanged)
                    {
                        isMJVChargeable = true;
                    }
                }
            }

            // The tax lookup puts yearsInService where the weight fee put maximumRegisteredWeight,
            // so the rate row is chosen by age rather than weight.
            if (isMJVChargeable || isMJVChange)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) +
                                                    getVehicleType(vehicle, true) + 0 + getCareerType() + CommadityClasses.A +
                                                    0 + vehicle.getFeeComputationDate() + yearsInService + 12 + false);

                taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0, getCareerType(), CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), yearsInService, 12, false, isWeightusedInKG);
                // The looked-up rate is divided by 1000 before being applied to the price. For
                // example, a table value of 70 becomes 0.07.
                taxFee = (taxFee / 1000.00);

                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxFee + " * roundFee (" + vehicle.getMonths() + "/" + 12.00 + ") *" + purchasePrice + " *" + percentageTravel + "/" + 100);

                // The tax is the rate times the price, times the remaining months over 12, times
                // the travel share. For example, 0.07 * 50000 * 6 / 12 * 80 / 100 = 1400.
                taxFee = taxFee * (double)purchasePrice * vehicle.getMonths() / 12.00 * percentageTravel / 100.00;
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee.ToString() ?? "");

                taxFee = roundFee(taxFee);

                // The detailed Info logging runs only on the BC-base MJV path. The rounded tax is
                // recorded for both paths.
                if (isMJVChange)
                {
                    logger.Info("MJV Tax - Vehicle: " + vehicle.getVehicleId());
                    logger.Info("MJV Tax - Tax Rate: " + taxFee);
                    logger.Info("MJV Tax - Purchase Price: " + purchasePrice);
                    logger.Info("MJV Tax - Mileage Percentage: " + percentageTravel);
                    logger.Info("MJV Tax - Remaining Month: " + vehicle.getMonths());
                    logger.Info("MJV Tax: " + taxFee);
                }
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee.ToString() ?? "");

                logger.Debug("taxFee = " + taxFee + key);
            }

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "+" + taxFee);

            // newFees is the sum of the two parts that were computed, each already rounded. A part
            // that was skipped adds 0.
            double newFees = feeRate + taxFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

            logger.Debug("newFees = " + newFees + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);

            // The PST credit runs after all new-fee keys have been written. It reads jurisdiction,
            // fleet and vehicle again rather than values computed above, so it does not depend on
            // feeRate or taxFee.
            if (isMJVChange && StringUtils.equalsIgnoreCase(vehicle.ExitTaxApplicable, ExitTaxSituationCodes.PST_PAID))
            {
                calculatePSTCreditFee(query, fleet, jurisdiction, vehicle, response);
            }

        }

        /// <summary>
        /// Builds the credit for the vehicle being offset as feeRate plus taxFee. The weight fee
        /// and the non-BC tax are computed only when remaining months are positive. With BC as
        /// base, taxFee is replaced by the MJV credit from CalculateMJVTaxCredit when the trade-in
        /// and MJV flags match one of the listed cases. The BC branch then runs calculateExitTax
        /// and calculateExitTaxCredit, and for add-with-transfer cases it folds the exit tax into
        /// the new fee. The total goes to CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            String supplementType = query.getSupplementType();

            // isPlateTransferFeeCalc blocks the non-BC tax below. isRenewFeeCalc lets a
            // renewal-delete reach the MJV credit alongside a plain DELETE_VEHICLE supplement.
            bool isPlateTransferFeeCalc = StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
            bool isRenewFeeCalc = StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCase(query.getFeeCalcBusinessService(), ServiceTypes.DELETE_VEHICLE);

            double feeRate = 0;
            double taxFee = 0;

            // With zero or negative remaining months, feeRate and taxFee stay 0 from this block.
            // The BC-base section below still runs and can set taxFee through the MJV credit.
            if (vehicle.getMonths() > 0)
            {
                int maximumRegisteredWeight = 0;
                bool isWeightusedInKG = false;
                //Calculate fee only for cases where remaining months > 0
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    maximumRegisteredWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumRegisteredWeight.ToString());
                    isWeightusedInKG = true;
                }
                else
                {
                    maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                }

                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + key);

                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");

                percentageTravel = roundPercentageTravel(percentageTravel);

                logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

                bool weightChanged = false;

                //When EOD is retrieving effective vehicles, the weight is queried but not set in MSF, so we need to retrieve the vehicle being offset against to compare the weight.
                if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA)
                    && (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                    StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))))
                {
                    // Both weights here come from getWeight, read off the response's new and old
                    // vehicles rather than from maximumRegisteredWeight above. Only a difference
                    // between them sets weightChanged.
                    int newVehicleWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldVehicleWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());


                    if (oldVehicleWeight != newVehicleWeight)
                    {
                        weightChanged = true;
                    }
                }

                decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();

                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
                logger.Debug("purchasePrice = " + purchasePrice);

                // Years in service are measured to the vehicle's fee computation date, unlike
                // getNewFees, which measures to the fleet effective date.
                int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
                logger.Debug("YearsInService :: " + yearsInService);

                bool calcCanFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1.0;
                if (calcCanFeeInUSDollar)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }

                // The year length is fetched even when BC is the base, where no weight fee is
                // prorated.
                int numberOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);

                //Complete the fee calculation for cases where jurisdiction is not base
                if (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA))
                {


                    // A fleet transfer skips the weight-fee credit, so feeRate stays 0 for it.
                    // This test uses String.Equals, which compares exactly, while the other checks
                    // go through StringUtils.
                    if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) +
                                                    getVehicleType(vehicle, false) + 0 + getCareerType() + CommadityClasses.A +
                                                    0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);

                        feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false, isWeightusedInKG);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");

                        response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + numberOfDaysInYear);

                        feeRate = (feeRate * getNumberOfDays(vehicle, fleet) / numberOfDaysInYear);

                        response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString() ?? "");

                        if (calcCanFeeInUSDollar)
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee(" + feeRate + " *(" + percentageTravel + "/" + 100 + "))*" + exchangeRate);
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee(" + feeRate + " * (" + percentageTravel + "/" + 100 + "))");
                        }
                        // The steps match getNewFees: prorate by days, apply roundFee to the
                        // travel share, multiply by the exchange rate, then round again.
                        feeRate = (roundFee(feeRate * percentageTravel / 100.0)) * exchangeRate;

                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");

                        feeRate = roundFee(feeRate);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate.ToString() ?? "");

                        logger.Debug("feeRate = " + feeRate + key);
                    }

                    // The tax credit is skipped for add-with-transfer, amend, carrier-type change,
                    // delete and fleet-transfer supplements. It is also skipped for COMBINED or
                    // RENEWAL supplements with an amend or delete service, and for plate
                    // transfers.
                    if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER,
                            SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.CHANGE_CARRIER_TYPE, 
                            SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER)
                            && !(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL)
                                               && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE))
                                        && !isPlateTransferFeeCalc)
                    {
                        if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !weightChanged)
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) +
                                                    getVehicleType(vehicle, true) + 0 + getCareerType() + CommadityClasses.A +
                                                    0 + vehicle.getFeeComputationDate() + yearsInService + 12 + false);

                            taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0, getCareerType(), CommadityClasses.A, 0,
                                        vehicle.getFeeComputationDate(), yearsInService, 12, false, isWeightusedInKG);
                            taxFee = (taxFee / 1000.00);

                            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxFee + " * roundFee(" + vehicle.getMonths() + "/" + 12.00 + ") *" + purchasePrice + " *" + percentageTravel + "/" + 100);

                            // The unrounded product stays in taxFee here. The else branch at the
                            // end of the method records it and applies roundFee.
                            taxFee = taxFee * (double)purchasePrice * vehicle.getMonths() / 12.00 * percentageTravel / 100.00;
                        }
                    }
                }
            }

            //Calculate MJV Tax and Exit Tax in BC only
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA))
            {


                //If the situation is new to new BC fleet registration, then convert the supplement service type to ADW, as validation logic has been written against this service type
                if (vehicle.VehOwnerChangeAmend == "E")
                {
                    // Only the query is changed. The local supplementType captured earlier keeps
                    // its old value for the checks in this method, while CalculateMJVTaxCredit,
                    // calculateExitTax and calculateExitTaxCredit read query.getSupplementType()
                    // and see ADD_WITH_TRANSFER. Clearing the flag stops the conversion from being
                    // applied again.
                    query.setSupplementType(SupplementServiceTypes.ADD_WITH_TRANSFER);
                    vehicle.VehOwnerChangeAmend = string.Empty;
                }


                // isEODDelReg matches a COMBINED supplement whose business service is plate
                // transfer or delete vehicle.
                bool isEODDelReg = StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                                            StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER, ServiceTypes.DELETE_VEHICLE);
                // doMJVTax needs the use-in-exit-tax code and owner type "O". onlyStoreMJV needs
                // the store code and TradeInF "N". doMJVorStoreMJV needs a non-null UseMJVTax that
                // is blank after Trim, together with TradeInF "Y".
                bool doMJVTax = StringUtils.equalsIgnoreCaseOr(vehicle.UseMJVTax, UseMJVCreditCodes.USE_MJV_IN_EXIT_TAX)
                            && StringUtils.equalsIgnoreCase(vehicle.OwnerType, "O");
                bool onlyStoreMJV = StringUtils.equalsIgnoreCaseOr(vehicle.UseMJVTax, UseMJVCreditCodes.STORE_MJV_CREDIT)
                            && StringUtils.equalsIgnoreCase(vehicle.TradeInF, "N");
                bool doMJVorStoreMJV = (vehicle.UseMJVTax != null) && StringUtils.equalsIgnoreCase(vehicle.UseMJVTax.Trim(), String.Empty)
                            && StringUtils.equalsIgnoreCase(vehicle.TradeInF, "Y");

                // The MJV credit is computed for a delete or renewal-delete with doMJVTax or
                // onlyStoreMJV, and for an EOD delete or register, or an add-with-transfer, with
                // any of the three flags. It is also computed for any audit, for a fleet transfer
                // with change-owner flag "Y", and for a vehicle-level error correction with
                // doMJVorStoreMJV. In every other BC-base case taxFee stays 0.
                if (((StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.DELETE_VEHICLE) || isRenewFeeCalc) && (doMJVTax || onlyStoreMJV))
                    || ((isEODDelReg || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER)) && (doMJVTax || onlyStoreMJV || doMJVorStoreMJV))
                    || StringUtils.equalsIgnoreCase(response.getQuery().getFeeComputationType(), FeeComputationTypes.AUDIT)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.FLEET_TRANSFER) && StringUtils.equalsIgnoreCase(vehicle.getChangeOwnerFlag(), "Y"))
                    || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                        StringUtils.equalsIgnoreCase(query.getEodLevel(), "vehicle") && doMJVorStoreMJV))
                {
                    taxFee = CalculateMJVTaxCredit(query, fleet, vehicle, response);
                }

                 
                // In a BC-base call taxFee is either 0 or the MJV credit, because the non-BC tax
                // above never runs. That credit is recorded, then passed through roundFee.
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString() ?? "");
                taxFee = roundFee(taxFee);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee.ToString() ?? "");

                logger.Debug("taxFee = " + taxFee + key);



                logger.Info("MJV Tax Credit: " + taxFee);

                // Exit tax if any
                decimal depreciatedPurchasePrice = new decimal();
                // calculateExitTax writes the depreciated price through the ref argument, and
                // calculateExitTaxCredit consumes it. Swapping these two calls would compute the
                // credit on a price of 0.
                double customFeePreviousSuppRates = calculateExitTax(query, fleet, jurisdiction, weightGroup, vehicle, response, ref depreciatedPurchasePrice);
                double totalExitTaxCredit = calculateExitTaxCredit(query, fleet, jurisdiction, weightGroup, vehicle, response, depreciatedPurchasePrice);

                // Here customFeePreviousSuppRates holds the exit tax returned by calculateExitTax,
                // which is 0 when no exit tax applied.
                if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && 
                    StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), SupplementServiceTypes.ADD_WITH_TRANSFER, 
                    SupplementServiceTypes.TRF, ServiceTypes.PLATE_TRANSFER)))
                {
                    // for Add with transfer - Previous Supplement Number's other Tax Fee and Custom Fee, if any, is to be added to currentTotalFee in the current Supplement
                    // to be offset against Total Fee(column)
                    double normalTaxRateFeeTemp = response.getTaxRateFee();
                    // The sum is written to the new-fee keys after calculateExitTax has already
                    // written the bare exit tax to them.
                    normalTaxRateFeeTemp += customFeePreviousSuppRates;

                    response.setExistingValue(HandCalcKeys.NEW_FEE_BEFORE_ROUND, normalTaxRateFeeTemp.ToString() ?? "");
                    normalTaxRateFeeTemp = roundFee(normalTaxRateFeeTemp);
                    response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, normalTaxRateFeeTemp.ToString() ?? "");
                }
            }
            else
            {
                // The non-BC path records the tax computed in the months block, which is 0 when
                // that block or its tax branch was skipped.
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString() ?? "");
                taxFee = roundFee(taxFee);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee.ToString() ?? "");

                logger.Debug("taxFee = " + taxFee + key);
            }

            // These credit-fee keys are written after calculateExitTaxCredit has already written
            // the bare exit-tax credit to CREDIT_FEE_BEFORE_ROUND and CREDIT_FEE_AFTER_ROUND.
            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "+" + taxFee);

            double oldFees = feeRate + taxFee;
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");

            logger.Debug("oldFees = " + oldFees + key);
            logger.Debug("VehicleFeeResponse = " + response + key);

            logger.Debug("EXIT" + key);
        }

        /// <summary>
        /// Returns the unused part of the MJV tax charged in the previous supplement, prorated from
        /// the supplement's effective date to fleet expiry. The previous tax, the credit already
        /// consumed and the previous registration months come from the FeeDriver. The result is 0
        /// when there was no positive previous tax or no registration months.
        /// </summary>
        private double CalculateMJVTaxCredit(Query query, FleetBase fleet, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Info("CalculateMJVTaxCredit: Enter");
            decimal mjvTaxCredit = 0;
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            int month = 0;
            // deleteDate keeps DateTime's default value unless one of the three supplement cases
            // below assigns it. The checks run in order, so a later match replaces an earlier one.
            DateTime deleteDate = new DateTime();

            int carrierAccountNumber = query.getFleetNumber();
            int supplementNumber = query.getSupplementNumber();
            // Used to determine feCutDate to use for prorating across cut dates.
            if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE) ||
                    (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL)
                        && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)))
            {
                deleteDate = vehicle.getFeeComputationDateAsDate();
            }

            if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER) ||
                    (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && 
                    StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF)))
            {
                // For add-with-transfer cases the proration starts at the vehicle's new supplement
                // effective date instead of its fee computation date.
                deleteDate = vehicle.NewSupEffDate;
            }

            if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.FLEET_TRANSFER))
            {
                deleteDate = vehicle.getFeeComputationDateAsDate();
                // A fleet transfer looks up the previous supplement under the fleet's own number
                // and supplement number rather than the query's.
                supplementNumber = fleet.getSupplementNumber();
                carrierAccountNumber = fleet.getFleetNumber();
            }

            logger.Info("CalculateMJVTaxCredit - Supplement Type: " + query.getSupplementType());
            logger.Info("CalculateMJVTaxCredit - Service Type: " + response.getServiceType());
            logger.Info("CalculateMJVTaxCredit - Supplement Details: " + query.getCarrierAccountNumber() + "/" + carrierAccountNumber + "/" + fleet.getFleetExpiryYear() + "/" + fleet.getFleetExpiryMonth() + "/" + supplementNumber);
            logger.Info("CalculateMJVTaxCredit - Remaining Month: " + vehicle.getMonths());

            //Calculate the months remaining to travel on roads, i.e. when the supplement is being changed
            month = getMJVCreditMonth(deleteDate, new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth())));
            logger.Info("CalculateMJVTaxCredit: Remaining Month:" + month);

            List<object> lstPrevSupVehEffExpDt = null;
            // The out list carries the previous supplement's vehicle details. Index 0 is read as a
            // date, indexes 1 and 2 as numbers in the month formula, and index 3 as the PST credit
            // already consumed.
            decimal prevSuppTaxRate = feeDriver.getPrevSuppBaseVehFee(query, query.getCarrierAccountNumber(), carrierAccountNumber, fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), supplementNumber, vehicle.getVehicleId(), out lstPrevSupVehEffExpDt);
            response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_REMAINING_MONTHS, month.ToString() ?? "");
            response.set(HandCalcKeys.OLD_VEHICLE_PREVIOUS_TAX_RATE, prevSuppTaxRate.ToString() ?? "");

            logger.Info("CalculateMJVTaxCredit: MJV Tax Charged In Prev.Supp.: " + prevSuppTaxRate);

            // With no positive previous tax, nothing more is fetched and the method returns 0.
            if (prevSuppTaxRate > 0)
            {
                decimal prevSuppCreditUtilized = feeDriver.getPrevSuppVehCreditConsumed(
                                                                    query.getCarrierAccountNumber(),
                                                                    carrierAccountNumber,
                                                                    fleet.getFleetExpiryYear(),
                                                                    fleet.getFleetExpiryMonth(),
                                                                    supplementNumber,
                                                                    vehicle.getVehicleId()
                                                            );
                response.set(HandCalcKeys.OLD_VEHICLE_PREVIOUS_CREDIT_RATE, prevSuppCreditUtilized.ToString() ?? "");

                logger.Info("CalculateMJVTaxCredit: Credit Consumed In Prev.Supp.: " + prevSuppCreditUtilized);

                int prevSuppRegisterMonth = 0;
                decimal prevSuppPSTCreditUtilized = 0;
                if (lstPrevSupVehEffExpDt.Count > 2)
                {
                    logger.Info("CalculateMJVTaxCredit: lstPrevSupVehEffExpDt.Count - " + lstPrevSupVehEffExpDt.Count);

                    DateTime prevSupVehEffDate = System.Convert.ToDateTime(lstPrevSupVehEffExpDt[0]);
                    // This uses the same first-of-month formula as getMJVCreditMonth, with index 1
                    // as a year and index 2 as a month. For example, an effective date of April
                    // 2023 with 2024 and 3 gives 3 + (12 + 1) - 4 = 12.
                    prevSuppRegisterMonth = System.Convert.ToInt32(lstPrevSupVehEffExpDt[2]) + (((System.Convert.ToInt32(lstPrevSupVehEffExpDt[1]) - prevSupVehEffDate.Year) * 12) + 1) - prevSupVehEffDate.Month;
                    prevSuppRegisterMonth = prevSuppRegisterMonth < 0 ? 0 : prevSuppRegisterMonth;
                    logger.Info("CalculateMJVTaxCredit: Current Supp. Reg. Month: " + prevSuppRegisterMonth);

                    prevSuppPSTCreditUtilized = System.Convert.ToDecimal(lstPrevSupVehEffExpDt[3]);
                    logger.Info("CalculateMJVTaxCredit: PST Credit Consumed in Prev.Supp.: " + prevSuppPSTCreditUtilized);
                }

                // A trade-in forces a full 12-month base, whatever the list gave.
                if (StringUtils.equalsIgnoreCase(vehicle.TradeInF, "Y"))
                {
                    prevSuppRegisterMonth = 12;
                }

                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + prevSuppTaxRate + "-" + prevSuppCreditUtilized + ")*(" + month + "/" + prevSuppRegisterMonth + ")");

                // Credit = (previous tax - PST credit used - MJV credit used) * months remaining /
                // months registered. For example, (1200 - 0 - 200) * 6 / 12 = 500. When
                // prevSuppRegisterMonth is 0, the credit stays 0.
                // The recorded formula leaves out the PST term.
                if (prevSuppRegisterMonth > 0)
                    mjvTaxCredit = ((prevSuppTaxRate - prevSuppPSTCreditUtilized) - prevSuppCreditUtilized) * month / prevSuppRegisterMonth;
            }

            logger.Info("CalculateMJVTaxCredit: EXIT");
            return (double)mjvTaxCredit;
        }

        /// <summary>
        /// Computes a PST credit for the new vehicle as purchase price times a factor percentage,
        /// times the rounded travel share, times the months left to fleet expiry over 12. A
        /// positive result is written to the vehicle supplement through the FeeDriver, using the
        /// error-correction variant when the query is a vehicle-level error correction. getNewFees
        /// calls it only for an MJV change on a vehicle marked PST_PAID.
        /// </summary>
        private void calculatePSTCreditFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, VehicleBase newVehicle, VehicleFeeResponse response)
        {
            logger.Info("calculatePSTCreditFee: ENTRY");

            double customFee = 0;
            double percentageTravel = jurisdiction.getPercentTravelNew();            

            // Supplement Effective Date
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            DateTime supEffDate = newVehicle.getFeeComputationDateAsDate();
            logger.Info("calculatePSTCreditFee: Supplement Effective Date: " + supEffDate);

            // Purchase Date
            DateTime purchaseDate = newVehicle.getPurchaseDate();
            logger.Info("calculatePSTCreditFee: Purchase Date: " + purchaseDate);

            // Purchase Price
            decimal purchasePrice = (decimal)newVehicle.getPurchasePriceCad();
            
            // Current PST Factor Percentage(Column 44)
            double factorPercentage = 0;

            bool isWeightusedInKG = ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg");

            int years = 0;

            // Years in service
            years = supEffDate.Year - purchaseDate.Year;
            logger.Info("calculatePSTCreditFee: Years: " + years);
            // At 5 or more years no factor is looked up. factorPercentage stays 0, the credit
            // comes out 0, and nothing is stored.
            if (years < 5)
            {
                // Non-bus types look up the factor with 999999 in the weight slot. Buses pass
                // their seat count in that slot instead.
                if (!VehicleTypes.BS.Equals(newVehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_PST_CREDIT_FACTOR_PERCENTAGE_KEY, jurisdiction.getJurisdiction() + ExitTaxSituationCodes.PST_PAID +
                                                    VehicleTypes.AA + 0 +
                                                    CarrierTypes.ALL + CommadityClasses.A + years + newVehicle.getFeeComputationDate() + 999999 + 12 + false + isWeightusedInKG);
                    factorPercentage = getFeeRate(jurisdiction.getJurisdiction(), ExitTaxSituationCodes.PST_PAID, VehicleTypes.AA,
                    0, CarrierTypes.ALL, CommadityClasses.A, years, newVehicle.getFeeComputationDate(), 999999, 12, false, isWeightusedInKG);
                }
                else
                {
                    int numberOfSeats = newVehicle.getSeats();
                    response.set(HandCalcKeys.NEW_VEHICLE_PST_CREDIT_FACTOR_PERCENTAGE_KEY, jurisdiction.getJurisdiction() + ExitTaxSituationCodes.PST_PAID +
                                                    VehicleTypes.BS + 0 +
                                                    CarrierTypes.ALL + CommadityClasses.A + years + newVehicle.getFeeComputationDate() + numberOfSeats + 12 + false + isWeightusedInKG);
                    factorPercentage = getFeeRate(jurisdiction.getJurisdiction(), ExitTaxSituationCodes.PST_PAID, VehicleTypes.BS,
                                        0, CarrierTypes.ALL, CommadityClasses.A, years, newVehicle.getFeeComputationDate(), numberOfSeats, 12, false, isWeightusedInKG);
                }
            }
            factorPercentage = roundFee(factorPercentage) / 10.0; // Divide by 10 to get the correct percentage eg 16955 should be 1695.5
            response.set(HandCalcKeys.NEW_VEHICLE_PST_CREDIT_FACTOR_PERCENTAGE, factorPercentage.ToString() ?? "");
            logger.Info("calculatePSTCreditFee: Credit Factor: " + factorPercentage);

            // Mileage Percentage(Column 45)
            decimal mileageRatio = 0.0M;
            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Info("calculatePSTCreditFee: Mileage Percentage: " + percentageTravel);
            // The rounded travel percentage becomes a ratio. For example, 80 becomes 0.80.
            mileageRatio = Convert.ToDecimal(percentageTravel) / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_PST_CREDIT_TRAVEL_RATIO, mileageRatio.ToString() ?? "");

            logger.Info("calculatePSTCreditFee: Credit Factor: " + factorPercentage);

            // Travel Months(Column 46)
            DateTime fleetExpiryDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));
            // Months are counted inclusively from the effective month to the expiry month. For
            // example, July 2023 to June 2024 gives (1 * 12) + 6 - 7 + 1 = 12.
            int travelMonths = (fleetExpiryDate.Year - supEffDate.Year) * 12 + fleetExpiryDate.Month - supEffDate.Month + 1;
            decimal travelMonth = travelMonths; // Available months for travel
            response.set(HandCalcKeys.NEW_VEHICLE_PST_CREDIT_TRAVEL_MONTHS, travelMonth.ToString() ?? "");

            logger.Info("calculatePSTCreditFee: Travel Months: " + travelMonth);

            // Calculate Custom Fee(Column 47) = Purchase Price(CAD)(Column 36) * Factor Percentage(Column 44)*(Mileage Percentage(Column 45)/100)*(Travel Months(Column 46)/12)
            response.set(HandCalcKeys.NEW_VEHICLE_PST_CREDIT_FORMULA, purchasePrice + "*(" + factorPercentage + "/100) * " + mileageRatio + "*" + travelMonth + "/12");
            logger.Info("calculatePSTCreditFee: PST CREDIT: " + purchasePrice + " * (" + factorPercentage + " / 100) * " + mileageRatio + " * " + travelMonth + " / 12");
            // For example, a price of 50000 with factor 10, ratio 0.80 and 12 months gives 50000 *
            // 0.10 * 0.80 * 12 / 12 = 4000.
            customFee = (double)(purchasePrice * (decimal)(factorPercentage / 100) * mileageRatio * (travelMonth / 12));
            customFee = roundFee(customFee); // Do not use roundFeeForCredit as we need to allow discount for negative;
            response.set(HandCalcKeys.NEW_VEHICLE_PST_CREDIT, customFee.ToString() ?? "");
            logger.Info("calculatePSTCreditFee: Travel Months: " + travelMonth);
            // Only a positive credit is stored. A zero or negative result is still recorded in the
            // response.
            if (customFee > 0)
            {
                // Save the PST Credit in the Vehicle Sup table
                if (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && 
                    StringUtils.equalsIgnoreCase(query.getEodLevel(), "vehicle"))
                {
                    // The error-correction update also takes the query's correction id. Both calls
                    // pass decimal.One in the final slot, while the consume methods below pass
                    // decimal.Zero there.
                    feeDriver.updateVehSuppForExternalCreditForErrorCorrection(query.getCarrierAccountNumber(),
                                                                     query.getFleetNumber(),
                                                                     query.getRegYear(),
                                                                     query.getRegMonth(),
                                                                     query.getSupplementNumber(),
                                                                     Convert.ToInt32(newVehicle.getVehicleId()),
                                                                     query.getCorUid(),
                                                                     (decimal)customFee,
                                                                     decimal.One);
                    logger.Info("calculatePSTCreditFee: Update PST Credit in Vehicle Supplement." + query.getCarrierAccountNumber() + "/" + query.getFleetNumber() + "/" + query.getRegYear() + query.getRegMonth() + "/" + query.getSupplementNumber() + "/" + newVehicle.getVehicleId() + "/" + query.getCorUid());
                }
                else
                {
                    feeDriver.updateVehSuppForExternalCredit(query.getCarrierAccountNumber(),
                                                                     query.getFleetNumber(),
                                                                     query.getRegYear(),
                                                                     query.getRegMonth(),
                                                                     query.getSupplementNumber(),
                                                                     Convert.ToInt32(newVehicle.getVehicleId()),
                                                                     (decimal)customFee,
                                                                     decimal.One);
                    logger.Info("calculatePSTCreditFee: Update PST Credit in Vehicle Supplement." + query.getCarrierAccountNumber() + "/" + query.getFleetNumber() + "/" + query.getRegYear() + query.getRegMonth() + "/" + query.getSupplementNumber() + "/" + newVehicle.getVehicleId());
                }
            }
            

            logger.Info("calculatePSTCreditFee: EXIT");
        }

        /// <summary>
        /// Returns 366 if a February in a leap year falls between the fleet's effective date and
        /// the last day of its expiry month, and 365 otherwise. The vehicle parameter is not read.
        /// </summary>
        protected virtual int getNumberOfDaysInYear(VehicleBase vehicle, FleetBase fleet)
        {
            bool isLeapYear = false;

            DateTime feeCalcDate = fleet.FleetEffectiveDate;
            DateTime currentExpiryDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));
            // The loop jumps to February 1 of the current or next year and tests each February
            // before expiry. For example, from 2023-07-01 with expiry June 2024 it reaches
            // 2024-02-01, which is in a leap year, so it returns 366. From 2024-03-01 with expiry
            // February 2025 it tests 2025-02-01, moves to 2026, stops, and returns 365.
            while (feeCalcDate < currentExpiryDate)
            {
                if (feeCalcDate.Month == 2)
                {
                    if (DateTime.IsLeapYear(feeCalcDate.Year))
                    {
                        isLeapYear = true;
                        break;
                    }
                    else
                    {
                        //move to next year
                        feeCalcDate = feeCalcDate.AddYears(1);
                    }
                }
                else
                {
                    if (feeCalcDate.Month < 2)
                    {
                        //move to Feb 1 same year
                        feeCalcDate = new DateTime(feeCalcDate.Year, 2, 1);
                    }
                    else
                    {
                        //move to Feb 1 next year
                        feeCalcDate = new DateTime(feeCalcDate.Year + 1, 2, 1);
                    }
                }
            }

            if (isLeapYear)
                return 366;
            else
                return 365;
        }

        /// <summary>
        /// Counts calendar days, both ends included, from the fleet's effective date to the last
        /// day of the fleet's expiry month. This count is the numerator of the weight-fee
        /// proration.
        /// </summary>
        protected override long getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
        {
            DateTime fleetExpiryDate = new DateTime();
            try
            {
                int numberOfDayInMonth = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
                String date = Convert.ToString(numberOfDayInMonth);
                // The date string is built month-first and parsed with the invariant culture,
                // which reads it as month/day/year. For example, "12/31/2024".
                String formattedDate = Convert.ToString(fleet.getFleetExpiryMonth())
                                    + "/" + date + "/" + Convert.ToString(fleet.getFleetExpiryYear());
                fleetExpiryDate = Convert.ToDateTime(formattedDate, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                logger.Error("Error in BC");
            }
            DateTime feeCalculationDate = fleet.getEffectiveDate();

            DateTime startDate = feeCalculationDate;
            DateTime endDate = fleetExpiryDate;

            TimeSpan dayDiff = endDate - startDate;
            // The +1 counts both end days. For example, 2024-01-01 to 2024-12-31 is 365 days
            // apart, which gives 366.
            long days = dayDiff.Days + 1;

            return days;
        }

        /// <summary>
        /// Consumes stored PST credit against the vehicle's total fees for the supplement named by
        /// the query. The consumed amount is the smaller of the two, and it is written back through
        /// the FeeDriver. Nothing happens when the stored credit is not positive.
        /// </summary>
        public override void calculatePSTCredit(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Info("consumeCreditFee: ENTRY");

            VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
            String supplementType = request.getSupplementType();
            String serviceType = request.getVehicleFee().getServiceType();

            int carrierAccountNumber = request.getQuery().getCarrierAccountNumber();
            int fleetNumber = request.getQuery().getFleetNumber();
            int fleetExpiryYear = request.getQuery().getRegYear();
            int fleetExpiryMonth = request.getQuery().getRegMonth();
            int supplementNumber = request.getQuery().getSupplementNumber();
            int vehicleId = Convert.ToInt32(newVehicle.getVehicleId());

            logger.Info("supplementType = " + supplementType);
            logger.Info("serviceType = " + serviceType);

            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

            decimal totalCustomFee = feeDriver.getCountyCreditVehSup(carrierAccountNumber, fleetNumber, fleetExpiryYear, fleetExpiryMonth, supplementNumber, vehicleId);
            logger.Info("consumeCreditFee: Total PST Credit: " + totalCustomFee);
            decimal totalVehFees = feeDriver.getTotalVehFees(carrierAccountNumber, fleetNumber, fleetExpiryYear, fleetExpiryMonth, supplementNumber, vehicleId);
            logger.Info("consumeCreditFee: Total MJV Tax: " + totalVehFees);
            
            if (totalCustomFee > decimal.Zero)
            {
                decimal consumedPSTCredit = new decimal();
                // For example, a credit of 4000 against fees of 1400 consumes 1400. A credit of
                // 900 against the same fees consumes 900.
                consumedPSTCredit = (totalVehFees >= totalCustomFee) ? totalCustomFee : totalVehFees;
                
                response.set(HandCalcKeys.NEW_VEHICLE_PST_CREDIT_CONSUMED, consumedPSTCredit.ToString() ?? "");

                logger.Info("consumeCreditFee: PST Credit Consumed: " + consumedPSTCredit);

                feeDriver.updateVehSuppForExternalCredit(carrierAccountNumber,
                                        fleetNumber,
                                        fleetExpiryYear,
                                        fleetExpiryMonth,
                                        supplementNumber,
                                        vehicleId,
                                        consumedPSTCredit,
                                        decimal.Zero);
                logger.Info("consumeCreditFee: Update Consumed PST Credit to Vehicle Supplement." + carrierAccountNumber + "/" + fleetNumber + "/" + fleetExpiryYear + "/" + fleetExpiryMonth + "/" + supplementNumber + "/" + vehicleId);
            }

            logger.Info("consumeCreditFee: EXIT");
        }

        /// <summary>
        /// Matches calculatePSTCredit, but reads and writes the error-correction records keyed
        /// additionally by the query's correction id.
        /// </summary>
        public override void calculatePSTCreditForErrorCorrection(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("consumeCreditFeeForErrorCorrection: ENTRY");

            VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();

            int carrierAccountNumber = request.getQuery().getCarrierAccountNumber();
            int fleetNumber = request.getQuery().getFleetNumber();
            int fleetExpiryYear = request.getQuery().getRegYear();
            int fleetExpiryMonth = request.getQuery().getRegMonth();
            int supplementNumber = request.getQuery().getSupplementNumber();
            int vehicleId = Convert.ToInt32(newVehicle.getVehicleId());
            int corUid = request.getQuery().getCorUid();

            String supplementType = request.getSupplementType();
            String serviceType = request.getVehicleFee().getServiceType();

            logger.Info("supplementType = " + supplementType);
            logger.Info("serviceType = " + serviceType);

            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

            decimal totalCustomFee = feeDriver.getCountyCreditVehSupForErrorCorrection(carrierAccountNumber, fleetNumber, fleetExpiryYear, fleetExpiryMonth, supplementNumber, vehicleId, corUid);
            logger.Info("consumeCreditFeeForErrorCorrection: Total PST Credit: " + totalCustomFee);
            decimal totalVehFees = feeDriver.getTotalVehFeesForErrorCorrection(carrierAccountNumber, fleetNumber, fleetExpiryYear, fleetExpiryMonth, supplementNumber, vehicleId, corUid);
            logger.Info("consumeCreditFeeForErrorCorrection: Total MJV Tax: " + totalVehFees);

            if (totalCustomFee > decimal.Zero)
            {
                decimal consumedPSTCredit = new decimal();
                consumedPSTCredit = (totalVehFees >= totalCustomFee) ? totalCustomFee : totalVehFees;

                response.set(HandCalcKeys.NEW_VEHICLE_PST_CREDIT_CONSUMED, consumedPSTCredit.ToString() ?? "");

                logger.Info("consumeCreditFeeForErrorCorrection: PST Credit Consumed: " + consumedPSTCredit);

                feeDriver.updateVehSuppForExternalCreditForErrorCorrection(carrierAccountNumber, 
                                        fleetNumber, 
                                        fleetExpiryYear, 
                                        fleetExpiryMonth, 
                                        supplementNumber, 
                                        vehicleId, 
                                        corUid, 
                                        consumedPSTCredit, 
                                        decimal.Zero);
                logger.Info("consumeCreditFeeForErrorCorrection: Update Consumed PST Credit to Vehicle Supplement." + carrierAccountNumber + "/" + fleetNumber + "/" + fleetExpiryYear + "/" + fleetExpiryMonth + "/" + supplementNumber + "/" + vehicleId + "/" + corUid);
            }

            logger.Debug("consumeCreditFeeForErrorCorrection: EXIT");
        }

        /// <summary>
        /// Charges an exit tax of 7% on the purchase price, after a depreciation of 2.5% per month
        /// held since purchase and capped at 50%. This applies only to a BC-base vehicle with owner
        /// type "O", no distinctive tag flag "Y", exit-tax code NO_TAX_PAID and one of the
        /// qualifying supplement cases. The depreciated price goes back through the ref argument,
        /// and the tax is also written over the new-fee keys. The method returns 0 when any
        /// condition fails.
        /// </summary>
        private double calculateExitTax(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response, ref decimal depreciatedPurchasePrice)
        {
            bool calcExitTax = false;

            double exitTax = 0;

            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA)
             && StringUtils.equalsIgnoreCase(vehicle.OwnerType, "O")
             && !StringUtils.equalsIgnoreCase(vehicle.getDistinctiveTagFlag(), "Y"))
            {
                if (!StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE))
                {
                    // The nested tests set calcExitTax for five cases: a delete supplement, an
                    // add-with-transfer with TradeInF equal to StringUtils.NO, a COMBINED
                    // supplement with a delete service, a COMBINED supplement with an
                    // add-with-transfer or TRF service and TradeInF equal to StringUtils.NO, and a
                    // RENEWAL with a delete service. calculateExitTaxCredit repeats the same tree.
                    if (!StringUtils.equalsIgnoreCase(vehicle.TradeInF, StringUtils.NO) || !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER))
                    {
                        if (!StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) || !StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
                        {
                            if (!StringUtils.equalsIgnoreCase(vehicle.TradeInF, StringUtils.NO) || !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                                            || !StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF))
                            {
                                if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
                                {
                                    calcExitTax = true;
                                }
                            }
                            else
                            { 
                                calcExitTax = true; 
                            }

                        }
                        else
                        {
                            calcExitTax = true;
                        }
                    }
                    else
                    {
                       calcExitTax = true; 
                    }

                }
                else
                {
                    calcExitTax = true;
                }
            }

            if (calcExitTax)
            {
                logger.Info("CalculateExitTax - Supplement Type: " + query.getSupplementType());
                logger.Info("CalculateExitTax - Service Type: " + response.getServiceType());
                logger.Info("CalculateMJVTaxCredit - Supplement Details: " + query.getCarrierAccountNumber() + "/" + query.getFleetNumber() + "/" + fleet.getFleetExpiryYear() + "/" + fleet.getFleetExpiryMonth() + "/" + query.getSupplementNumber() + "/" + vehicle.getVehicleId());
                logger.Info("CalculateExitTax - ExitTaxApplicable: " + vehicle.ExitTaxApplicable);

                // Any other exit-tax code leaves exitTax at 0 and the depreciated price at the
                // caller's value.
                if (StringUtils.equalsIgnoreCaseOr(vehicle.ExitTaxApplicable, ExitTaxSituationCodes.NO_TAX_PAID))
                {
                    decimal depreciationPerMonthRate = 2.5M;
                    decimal exitTaxPerecentage = 7;

                    decimal purchasePrice = Convert.ToDecimal(vehicle.getPurchasePriceCad());

                    DateTime deleteDate = vehicle.NewSupEffDate;
                    DateTime purchaseDate = vehicle.getPurchaseDate();
                    decimal monthDiff = 0.00M;

                    bool useDeletionDate;
                    // The deletion date replaces the new supplement effective date for delete or
                    // add-with-transfer supplements, for COMBINED or RENEWAL supplements with a
                    // delete service, and for COMBINED supplements with an add-with-transfer or
                    // TRF service.
                    if (!StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER)
                        && !(StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL) &&
                                StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)))
                    {
                        useDeletionDate = StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                            && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF);
                    }
                    else
                    {
                        useDeletionDate = true;
                    }

                    if (useDeletionDate)
                    {
                        deleteDate = vehicle.getDeletionDate();
                    }

                    monthDiff = getMonth(deleteDate, purchaseDate);
                    logger.Info("CalculateExitTax - Delete Date: " + deleteDate + ", Purchase Date: " + purchaseDate + ", Month Diff.: " + monthDiff);

                    if (monthDiff > 0)
                    {
                        // For example, a purchase on 2020-01-20 and a deletion on 2022-01-10 give
                        // getMonth = 23. 23 * 2.5 = 57.5 is capped to 50, so a price of 40000
                        // depreciates to 20000 and the exit tax is 20000 * 7 / 100 = 1400.
                        decimal depreciationRate = Math.Round(monthDiff, 0, MidpointRounding.AwayFromZero) * depreciationPerMonthRate;

                        response.set(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_DEPRECIATION_MONTH, Math.Round(monthDiff, 0, MidpointRounding.AwayFromZero).ToString() ?? "");
                        response.set(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_DEPRECIATION_PER_MONTH_RATE, depreciationPerMonthRate.ToString() ?? "");
                        response.set(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_DEPRECIATION_RATE_FORMULA, Math.Round(monthDiff, 0, MidpointRounding.AwayFromZero).ToString() + "*" + depreciationPerMonthRate.ToString());

                        logger.Info("CalculateExitTax - Depreciation Rate - " + depreciationRate.ToString() + ": monthDiff - " + monthDiff + " * depreciationPerMonthRate - " + depreciationPerMonthRate);

                        if (depreciationRate > 0)
                        {
                            // Max 50% depreciation
                            if (depreciationRate > 50) 
                                depreciationRate = 50;

                            response.set(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_DEPRECIATION_RATE, depreciationRate.ToString() ?? "");
                            response.set(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_DEPRECIATED_PRICE_FORMULA, purchasePrice.ToString() + "-(" + purchasePrice.ToString() + "*" + depreciationRate.ToString() + "/ 100)");

                            // The depreciated price is assigned only here. If monthDiff or the
                            // rate is not positive, the ref value is left as it was passed in.
                            depreciatedPurchasePrice = purchasePrice - (purchasePrice * depreciationRate / 100);
                            response.set(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_DEPRECIATED_PRICE, depreciatedPurchasePrice.ToString() ?? "");
                            logger.Info("CalculateExitTax: Depreciated Purchase Price - " + depreciatedPurchasePrice.ToString() + ": Purchase Price (CAD) - " + purchasePrice + " * Depreciation Rate - " + depreciationRate + " /100");

                            response.set(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_FEE_FORMULA, depreciatedPurchasePrice.ToString() + "*" + exitTaxPerecentage + "/ 100");
                            exitTax = (double)(depreciatedPurchasePrice * exitTaxPerecentage / 100);
                            logger.Info("CalculateExitTax - Exit Tax: Depreciated Purchase Price - " + depreciatedPurchasePrice.ToString() + " * Exit Tax Percentage - " + exitTaxPerecentage + " /100");

                            response.set(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_FEE_RATE, exitTax.ToString() ?? "");
                            exitTax = roundFee(exitTax);
                            logger.Info("CalculateExitTax - Exit Tax: " + exitTax);

                            response.set(HandCalcKeys.NEW_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND, exitTax.ToString() ?? "");

                            // Both new-fee keys receive the rounded exit tax, replacing what
                            // getNewFees may have written under them in this response.
                            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, exitTax.ToString() ?? "");
                            response.set(HandCalcKeys.NEW_FEE_AFTER_ROUND, exitTax.ToString() ?? "");
                        }
                    }
                }
            }

            logger.Info("calculateExitTax: EXIT");

            return exitTax;
        }

        /// <summary>
        /// Counts months left to fleet expiry. A start on the 1st counts its own month, while a
        /// later start day drops it. For example, a start on 2018-11-01 with expiry October 2019
        /// gives 10 + 12 + 1 - 11 = 12. There is no lower bound, so a start after the expiry month
        /// gives 0 or less.
        /// </summary>
        private int getMJVCreditMonth(DateTime supEffDate, DateTime fleetExpDate)
        {
            int month = 0;

            if (supEffDate.Day == 1) //Begining of the month
            {
                //supplement effective date = June 1 2018
                //fleet exp date = Dec 1 2018
                //(((2018 - 2018) * 12) + 1) + 12 - 6
                month = fleetExpDate.Month + (((fleetExpDate.Year - supEffDate.Year) * 12) + 1) - supEffDate.Month;
            }
            else
            {
                //supplement effective date = June 5 2018
                //fleet exp date = Dec 1 2018
                //(((2018 - 2018) * 12)) + 12 - 6
                month = fleetExpDate.Month + ((fleetExpDate.Year - supEffDate.Year) * 12) - supEffDate.Month;
            }

            return month;
        }

        /// <summary>
        /// Counts whole registered months, both ends included. One is dropped when the delete date
        /// is not the last day of its month, and one more when the start is after the 1st and the
        /// count is still positive. For example, a start on 2020-03-15 and a delete on 2021-03-10
        /// give 13, then 12, then 11.
        /// </summary>
        private int getMonthForExitTaxCredit(DateTime deleteDate, DateTime supEffDate)
        {
            int daysInMonth = DateTime.DaysInMonth(deleteDate.Year, deleteDate.Month);
            int month = (((deleteDate.Year - supEffDate.Year) * 12) + (deleteDate.Month - supEffDate.Month) + 1);
            if (deleteDate.Day != daysInMonth) //Not the end of the month
            {
                month = month - 1;
            }

            if (supEffDate.Day > 1 && month > 0) //Not the first day of the month
            {
                month = month - 1;
            }

            return month;
        }

        /// <summary>
        /// Counts months held from purchase to deletion. One is dropped when fewer than 15 days of
        /// the purchase month remain, counting the purchase day, and one more when deletion falls
        /// before the 15th and the count is positive. For example, a purchase on 2020-01-20 gives
        /// 31 - 20 + 1 = 12 &lt; 15, so 25 becomes 24. A deletion on 2022-01-10 then makes it 23.
        /// </summary>
        private int getMonth(DateTime deleteDate, DateTime purchaseDate)
        {
            int month = (((deleteDate.Year - purchaseDate.Year) * 12) + (deleteDate.Month - purchaseDate.Month) + 1);
            int daysInMonth = DateTime.DaysInMonth(purchaseDate.Year, purchaseDate.Month);

            //Purchased in the second half of the month
            if (((daysInMonth - purchaseDate.Day) + 1) < 15)
            {
                month--;
            }

            if (deleteDate.Day < 15 && month > 0 ) //Deleted in the first half of the month
            {
                month--;
            }

            return month;
        }

        /// <summary>
        /// Credits back the exit tax for time already registered in BC. The method walks the
        /// vehicle's add history year by year backwards, while the units stay continuous and total
        /// months stay under 60. It then multiplies the depreciated price by months/60, by the
        /// day-weighted average travel ratio, and by 7%. The gates match calculateExitTax. A zero
        /// depreciated price, or an empty history, yields 0.
        /// </summary>
        private double calculateExitTaxCredit(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response, decimal depreciatedPurchasePrice)
        {
            double exitTaxCredit = 0;
            bool calcExitTaxCredit = false;
            
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.BRITISH_COLUMBIA) 
             && StringUtils.equalsIgnoreCase(vehicle.OwnerType, "O") 
             && !StringUtils.equalsIgnoreCase(vehicle.getDistinctiveTagFlag(), "Y"))
            {
                if (!StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE))
                {
                    if (!StringUtils.equalsIgnoreCase(vehicle.TradeInF, StringUtils.NO) || !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER))
                    {
                        if (!StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) || !StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
                        {
                            if (!StringUtils.equalsIgnoreCase(vehicle.TradeInF, StringUtils.NO) || !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                                            || !StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.TRF))
                            {
                                if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
                                {
                                    calcExitTaxCredit = true;
                                }
                            }
                            else
                            {
                                calcExitTaxCredit = true;
                            }
                        }
                        else
                        {
                            calcExitTaxCredit = true;
                        }
                    }
                    else
                    {
                        calcExitTaxCredit = true;
                    }
                }
                else
                {
                    calcExitTaxCredit = true;
                }

                if (calcExitTaxCredit)
                {
                    if (StringUtils.equalsIgnoreCaseOr(vehicle.ExitTaxApplicable, ExitTaxSituationCodes.NO_TAX_PAID))
                    {
                        decimal exitTaxPerecentage = 7;

                        decimal totalMonthsRegistered = 0;
                        int registrationDaysTotal = 0;
                        int registrationDaysUnit = 0;

                        // mlgPercents is used as a month cap, not a percentage. Registered months
                        // stop counting at 60.
                        decimal mlgPercents = 60;
                        decimal totalTravelRatio = 0;
                        decimal averageTravelRatio = 0;
                        decimal currentYearMlgP = 0;

                        FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

                        int carrierAccountNumber = query.getCarrierAccountNumber();
                        int fleetNumber = query.getFleetNumber();
                        int fleetExpiryYear = fleet.getFleetExpiryYear();
                        string vehicleId = vehicle.getVehicleId();

                        string travelRatioCalcFormula = string.Empty;
                        DateTime lastVehicleAddedDate = DateTime.MinValue;
                        DateTime vehicleDeletedOrExpiredOn = DateTime.MinValue;
                        DateTime latestDeleteDate = DateTime.MinValue;
                        bool stopHistoryWalk = false;

                        // For a renewal-delete the walk starts one expiry year back, so the credit
                        // reflects the previous registration year.
                        if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL)
                                && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)) //Get the previous year's Average Travel Ratio
                        {
                            fleetExpiryYear--;
                        }
                        logger.Info("ExitTaxCredit: Current Registration Details: " + carrierAccountNumber + "/" + fleetNumber + "/" + fleetExpiryYear + "/" + fleet.getFleetExpiryMonth() + "/" + query.getSupplementNumber() + "/" + vehicleId);
                        // The do loop fetches one expiry year per pass and steps back a year at a
                        // time. It ends when a year has no rows, when a gap between units is
                        // found, or when the 60-month cap is reached.
                        do
                        {
                            List<Dictionary<string, object>> vehicleHistories = feeDriver.getVehInfoWhenAdded(fleetExpiryYear, vehicleId, null);
                            if (vehicleHistories.Count > 0)
                            {
                                logger.Info("ExitTaxCredit: Previous Registration Details: Exp. Year: " + fleetExpiryYear);
                                foreach (Dictionary<string, object> vehicleHistory in vehicleHistories)
                                {
                                    int account_nbr = Convert.ToInt32(vehicleHistory["ACCOUNT_NBR"]);
                                    int fl_Nbr = Convert.ToInt32(vehicleHistory["FL_NBR"]);

                                    int fl_exp_year = Convert.ToInt32(vehicleHistory["FL_EXP_CCYY"]);
                                    int fl_exp_mm = Convert.ToInt32(vehicleHistory["FL_EXP_MM"]);
                                    int sup_nbr_for_add_vehicle = Convert.ToInt32(vehicleHistory["SUP_NBR"]);
                                    string veh_id = (string)vehicleHistory["VEH_ID"];
                                    DateTime veh_sup_eff_dt_for_add_vehicle = (DateTime)vehicleHistory["VEH_SUP_EFF_DT"];
                                    DateTime supExpDt = new DateTime(fl_exp_year, fl_exp_mm, DateTime.DaysInMonth(fl_exp_year, fl_exp_mm));
                                    logger.Info(account_nbr + "/" + fl_Nbr + "/" + fl_exp_year + "/" + fl_exp_mm + "/" + sup_nbr_for_add_vehicle + "/" + veh_id + " -- veh_sup_eff_dt_for_add_vehicle: " + veh_sup_eff_dt_for_add_vehicle + ", supExpDt: " + supExpDt);

                                    // This sets vehicleDeletedOrExpiredOn through the ref argument
                                    // and returns the inclusive day count for this unit.
                                    registrationDaysUnit = calculateVehicleRegistrationDaysTillDeletedOrExpired(feeDriver, account_nbr, fl_Nbr, fl_exp_year,
                                                    fl_exp_mm, sup_nbr_for_add_vehicle, veh_id, veh_sup_eff_dt_for_add_vehicle, supExpDt, ref vehicleDeletedOrExpiredOn);

                                    //This condition should happen only for AMV transactions, as the delete date is got from Vehicle Base class.
                                    if ((vehicle.VehOwnerChangeAmend == "A") 
                                        && account_nbr == carrierAccountNumber && fleetNumber == fl_Nbr && fleetExpiryYear == fleet.getFleetExpiryYear())
                                    {
                                        DateTime shiftedDeleteDate = vehicle.getDeletionDate();
                                        vehicleDeletedOrExpiredOn = shiftedDeleteDate;
                                        registrationDaysUnit = (vehicleDeletedOrExpiredOn - veh_sup_eff_dt_for_add_vehicle).Days + 1;
                                        // Clearing the flag limits the deletion-date override to
                                        // the first matching unit in the walk.
                                        vehicle.VehOwnerChangeAmend = string.Empty;
                                    }

                                    //If the dates are not continous, do not consider the days
                                    if (lastVehicleAddedDate != DateTime.MinValue && (lastVehicleAddedDate - vehicleDeletedOrExpiredOn).Days > 1)
                                    {
                                        // A gap of more than one day between the previously
                                        // processed unit's start and this unit's end ends the
                                        // whole walk. Days from this unit and any older ones are
                                        // not counted.
                                        stopHistoryWalk = true;
                                        break;
                                    }

                                    //The unit ending on the day the next one was added counts one day less.
                                    if (lastVehicleAddedDate != DateTime.MinValue && vehicleDeletedOrExpiredOn == lastVehicleAddedDate)
                                    {
                                        // When this unit ends on the day the previously processed
                                        // unit began, that day is removed from this unit, so it is
                                        // counted once.
                                        vehicleDeletedOrExpiredOn = vehicleDeletedOrExpiredOn.AddDays(-1);
                                        registrationDaysUnit--; 
                                    }

                                    // The first unit processed fixes latestDeleteDate, which stays
                                    // the end point of the month count for the rest of the walk.
                                    if (latestDeleteDate == DateTime.MinValue) latestDeleteDate = vehicleDeletedOrExpiredOn;
                                    logger.Info("lastVehicleAddedDate: " + lastVehicleAddedDate + ", latestDeleteDate: " + latestDeleteDate);

                                    registrationDaysTotal = registrationDaysTotal + registrationDaysUnit;
                                    // Months are recomputed, not added, from the current unit's
                                    // start to latestDeleteDate. After each unit the value covers
                                    // the whole continuous chain walked so far.
                                    totalMonthsRegistered = getMonthForExitTaxCredit(latestDeleteDate, veh_sup_eff_dt_for_add_vehicle);
                                    logger.Info("Days Registered - " + registrationDaysUnit + ", Months Registered - " + totalMonthsRegistered);

                                    if (totalMonthsRegistered > mlgPercents) //Max up to 5 yrs for BC only
                                    {
                                        totalMonthsRegistered = mlgPercents;
                                        logger.Info("Total Months Registered > 60 ? Total Months Registered - " + mlgPercents);
                                    }

                                    currentYearMlgP = feeDriver.getMlgDetails(account_nbr, fl_Nbr, fl_exp_year, fl_exp_mm, sup_nbr_for_add_vehicle);
                                    // Each unit's mileage percentage is weighted by its days. For
                                    // example, 80% over 200 days plus 60% over 165 days gives 160
                                    // + 99 = 259, and later 259 / 365 ≈ 0.71.
                                    totalTravelRatio = totalTravelRatio + (currentYearMlgP / 100 * registrationDaysUnit);

                                    travelRatioCalcFormula = StringUtils.isEmpty(travelRatioCalcFormula) ? (string.Format("({0}/100 * {1}) ", Math.Round(currentYearMlgP, 3), registrationDaysUnit))  : (string.Format("{0} + ({1}/100 * {2}) ", travelRatioCalcFormula, Math.Round(currentYearMlgP, 3), registrationDaysUnit)); 

                                    logger.Info("Travel Ratio : Mlg Percentage " + currentYearMlgP + " / 100 * Days Registered " + registrationDaysUnit + " = " + totalTravelRatio);
                                    
                                    // The next, older unit is checked for continuity against this
                                    // unit's start date.
                                    lastVehicleAddedDate = veh_sup_eff_dt_for_add_vehicle; 
                                    
                                    // Once 60 months are reached, all remaining older units
                                    // are skipped.
                                    if (totalMonthsRegistered >= mlgPercents)
                                    {
                                        stopHistoryWalk = true;
                                        break;
                                    }
                                }
                                if (stopHistoryWalk)
                                    break;
                            }
                            else
                            {
                                // The first year with no add records ends the walk. If that
                                // happens on the first pass, all totals stay 0 and so does the
                                // credit.
                                break;
                            }

                            fleetExpiryYear--;
                        } while (true);

                        response.set(HandCalcKeys.OLD_VEHICLE_PREVIOUS_REGISTRATION_MONTHS, totalMonthsRegistered.ToString() ?? "");
                        response.set(HandCalcKeys.OLD_VEHICLE_PREVIOUS_REGISTRATION_DAYS, registrationDaysTotal.ToString() ?? "");
                        // The average stays 0 unless both the weighted sum and the day total are
                        // positive, which makes the credit below 0.
                        if (totalTravelRatio > 0 && registrationDaysTotal > 0)
                        {
                            averageTravelRatio = (totalTravelRatio / registrationDaysTotal);

                            response.set(HandCalcKeys.OLD_VEHICLE_PREVIOUS_YEAR_AVERAGE_TRAVEL_RATIO_FORMULA, string.Format("{0}/{1}", travelRatioCalcFormula, registrationDaysTotal) ?? "");
                            response.set(HandCalcKeys.OLD_VEHICLE_PREVIOUS_YEAR_AVERAGE_TRAVEL_RATIO, averageTravelRatio.ToString() ?? "");
                            logger.Info("ExitTaxCredit: Avg.Travel Ratio : TravelRatio / Total Days Registered = " + totalTravelRatio + " / " + registrationDaysTotal + " = " + averageTravelRatio);
                        }

                        response.set(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_FORMULA, depreciatedPurchasePrice.ToString() + "*" + totalMonthsRegistered + "/60 *" + averageTravelRatio + "*" + exitTaxPerecentage + "/ 100");
                        logger.Info("Total Months Registered: " + totalMonthsRegistered);
                        totalMonthsRegistered = totalMonthsRegistered / 60;
                        logger.Info("ExitTaxCredit: Total Months Registered / 60 : " + (totalMonthsRegistered / 60));

                        // totalMonthsRegistered now holds months/60. For example, a depreciated
                        // price of 20000, 30 months (0.5) and an average ratio of 0.8 give 20000 *
                        // 0.5 * 0.8 * 0.07 = 560.
                        exitTaxCredit = (double)(depreciatedPurchasePrice * totalMonthsRegistered * averageTravelRatio * (exitTaxPerecentage / 100));
                        logger.Info("ExitTaxCredit: Purchase Price (CAD) * Total Months Registered * Avg.Travel Ratio * (ExitTaxPercentage / 100)");
                        logger.Info("ExitTaxCredit: " + depreciatedPurchasePrice + " * " + totalMonthsRegistered + " * " + averageTravelRatio + " * " + exitTaxPerecentage + " / " + "100");
                        response.set(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_RATE, exitTaxCredit.ToString() ?? "");
                        exitTaxCredit = roundFee(exitTaxCredit);
                        logger.Info("ExitTaxCredit: " + exitTaxCredit);

                        response.set(HandCalcKeys.OLD_VEHICLE_EXIT_TAX_FEE_AFTER_ROUND, exitTaxCredit.ToString() ?? "");

                        // The rounded exit-tax credit is written to both credit-fee keys.
                        // getCreditFees writes CREDIT_FEE_BEFORE_ROUND again after this method
                        // returns.
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, exitTaxCredit.ToString() ?? "");
                        response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, exitTaxCredit.ToString() ?? "");
                    }
                }
            }

            return exitTaxCredit;
        }

        /// <summary>
        /// Finds when one registration unit ended and how many days it lasted. If the FeeDriver
        /// returns a delete record for that supplement, its effective date is the end. Otherwise
        /// the end is the last day of the unit's expiry month.
        /// </summary>
        private int calculateVehicleRegistrationDaysTillDeletedOrExpired(FeeDriver driver, int account_nbr, int fl_Nbr, int fl_exp_year,
                int fl_exp_mm, int sup_nbr_for_add_vehicle, string veh_id, DateTime veh_sup_eff_dt_for_add_vehicle, DateTime supExpDt, ref DateTime vehicleDeletedOrExpiredOn)
        {
            Dictionary<string, object> dic = driver.getVehInfoWhenDeleted(account_nbr, fl_Nbr, fl_exp_year, fl_exp_mm, sup_nbr_for_add_vehicle, veh_id);
            if (dic != null && dic.Count > 0)
            {
                DateTime veh_sup_eff_dt_for_delete_vehicle = Convert.ToDateTime(dic["VEH_SUP_EFF_DT"]);
                vehicleDeletedOrExpiredOn = veh_sup_eff_dt_for_delete_vehicle;
            }
            else
                vehicleDeletedOrExpiredOn = new DateTime(fl_exp_year, fl_exp_mm, DateTime.DaysInMonth(fl_exp_year, fl_exp_mm));

            // Both ends are counted. For example, a unit added on 2023-01-01 with no deletion and
            // expiry December 2023 gives 364 + 1 = 365 days.
            int registrationDays = (vehicleDeletedOrExpiredOn - veh_sup_eff_dt_for_add_vehicle).Days + 1;

            return registrationDays;
        }

    }
}
