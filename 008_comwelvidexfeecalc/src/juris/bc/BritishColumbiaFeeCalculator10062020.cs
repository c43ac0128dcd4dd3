/*
 * Computes British Columbia registration fees for one vehicle: a charge for the new registration
 * and a credit for the registration being replaced. Each amount is the sum of a prorated weight
 * fee and a tax on purchase price, both looked up through the inherited getFeeRate. The supplement
 * type decides which parts apply. Every intermediate value and formula string is written into the
 * VehicleFeeResponse under HandCalcKeys entries so the calculation can be shown step by step. The
 * two day-count helpers at the end supply the numerator and denominator used to prorate the annual
 * weight fee.
 */
using System;
using System.Globalization;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.bc
{
    /// <summary>
    /// Overrides the new-fee and credit-fee entry points of the parent calculator and replaces its
    /// day count, adding a days-in-year helper that the proration divides by.
    /// </summary>
    public class BritishColumbiaFeeCalculator10062020 : BritishColumbiaFeeCalculator06052020
    {
        /// <summary>
        /// One logger shared by all instances; every debug line is suffixed with the per-vehicle
        /// key from debugKey so interleaved calculations can be told apart.
        /// </summary>
        static readonly ILog logger =
            LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator10062020));

        /// <summary>
        /// Fills the NEW_* keys of the response. For amend-vehicle requests it reads the old
        /// vehicle and old weight group from the response, so those must already be set before this
        /// runs. It ends by recording the weight fee plus the tax fee as NEW_FEE_BEFORE_ROUND and
        /// returns nothing.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            string uniqueDebugKey = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + uniqueDebugKey);

            logger.Debug("Query = " + query + uniqueDebugKey);
            logger.Debug("FleetBase = " + fleet + uniqueDebugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + uniqueDebugKey);
            logger.Debug("WeightGroup = " + weightGroup + uniqueDebugKey);
            logger.Debug("VehicleBase = " + vehicle + uniqueDebugKey);

            // Despite the name, this holds pounds-table weight when the kg setting is off; the
            // flag below records which table unit was used and is passed on to getFeeRate.
            int maximumRegisteredWeightInKg = 0;

            bool isCanadaianTableInKg = false;

            // The same config switch decides both the weight unit and which response key (KG or
            // plain) receives the weight.
            if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                maximumRegisteredWeightInKg = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumRegisteredWeightInKg.ToString());
                isCanadaianTableInKg = true;
            }
            else
            {
                maximumRegisteredWeightInKg = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeightInKg.ToString());
            }
            
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeightInKg.ToString() + uniqueDebugKey);

            // The raw percentage is stored before rounding, and only the rounded value enters the
            // fee arithmetic below.
            double percentageTravelNew = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentageTravelNew.ToString() ?? ""));
            percentageTravelNew = roundPercentageTravel(percentageTravelNew);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravelNew.ToString());

            string feeCalcServiceType = query.getSupplementType();

            bool isWeightChanged = false;
            bool IsOwnerShipChange = false;
            

            // An amend is either an AMEND_VEHICLE supplement or a COMBINED supplement whose
            // response service type is AMEND_VEHICLE; this same test recurs in the blocks below.
            if (StringUtils.equalsIgnoreCaseOr(feeCalcServiceType, SupplementServiceTypes.AMEND_VEHICLE) ||
                (StringUtils.equalsIgnoreCase(feeCalcServiceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // The old weight is read in the same unit as the new one, so the comparison below
                // compares like with like.
                int vehilceOldWeight = 0;
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    vehilceOldWeight = response.getOldWeightGroup().getWeightInKg(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                }
                else
                {
                    vehilceOldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                }

                // Any difference counts, whether the weight went up or down; an unchanged weight
                // leaves isWeightChanged false.
                if (vehilceOldWeight != maximumRegisteredWeightInKg)
                {
                    isWeightChanged = true;
                }
            }
            
            // The new price is needed both for the ownership test below and for the tax fee later.
            decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
            if (StringUtils.equalsIgnoreCaseOr(feeCalcServiceType, SupplementServiceTypes.AMEND_VEHICLE) ||
                (StringUtils.equalsIgnoreCase(feeCalcServiceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                DateTime vehiclePurchaseDate = vehicle.getPurchaseDate();
                decimal oldVehiclePurchasePrice = (decimal)(response.getOldVehicle().getPurchasePriceCad());
                DateTime OldVehiclePurchaseDate = response.getOldVehicle().getPurchaseDate();

                // A price or purchase-date change counts as an ownership change only when the
                // weight is unchanged. A weight change takes precedence and suppresses the tax fee
                // further down.
                if ((purchasePrice != oldVehiclePurchasePrice || vehiclePurchaseDate != OldVehiclePurchaseDate) && !isWeightChanged)
                {
                    IsOwnerShipChange = true;
                    response.set(HandCalcKeys.OWNERSHIP_CHANGE_EXISTS, "Yes");
                }
            }

            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, (purchasePrice.ToString() ?? ""));
            logger.Debug("purchasePrice = " + purchasePrice.ToString());

            // Years are counted from the purchase date to the fleet effective date; that count is
            // the lookup key for the tax table.
            int yearsSincePurchase = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchase.ToString());
            logger.Debug("YearsInService :: " + yearsSincePurchase.ToString());
            // When this setting is off, the rate stays 1 and multiplying by it leaves fees in
            // Canadian dollars.
            bool usdApplicableForCanadianFee =
                ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
                    "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (usdApplicableForCanadianFee)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, (exchangeRate.ToString() ?? ""));
                logger.Debug("exchangeRate = " + exchangeRate.ToString());
            }

            double feeRate = 0;
            // Denominator of the proration: 366 if the fleet period crosses a leap February,
            // otherwise 365 (see getNumberOfDaysInYear).
            int numberOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);
            // The recorded key string is the getFeeRate arguments below joined in order, apart
            // from the final table-unit flag, so the looked-up row can be traced.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) +
                getVehicleType(vehicle, false) + 0 + getCareerType() + CommadityClasses.A + 0 +
                vehicle.getFeeComputationDate() + maximumRegisteredWeightInKg + 12 + false);
            // The weight fee is selected by registered weight, with fixed 0 arguments, commodity
            // class A, 12 and false; the tax lookup further down uses the same call with true
            // flags and years instead of weight.
            feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false),
                getVehicleType(vehicle, false), 0,
                getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                maximumRegisteredWeightInKg, 12, false, isCanadaianTableInKg);

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRate.ToString() ?? ""));
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA,
                feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + numberOfDaysInYear);
            // Annual rate prorated by days. For example, 1000 × 183 / 365 gives 501.369…
            feeRate = (feeRate * getNumberOfDays(vehicle, fleet)) / numberOfDaysInYear;
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, (feeRate.ToString() ?? ""));

            // Only the formula text differs between the branches; the arithmetic below always
            // multiplies by exchangeRate, which is 1 when USD is off.
            if (usdApplicableForCanadianFee)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,
                    "roundFee(" + feeRate + " *(" + percentageTravelNew + "/" + 100 + "))*" + exchangeRate);
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,
                    "roundFee(" + feeRate + " * (" + percentageTravelNew + "/" + 100 + "))");
            }
            // Rounding happens before the currency conversion and again after it. Continuing the
            // example at 50%, 501.369… × 0.5 = 250.684… is rounded, multiplied by the rate, then
            // rounded once more on the next line.
            feeRate = roundFee(feeRate * (percentageTravelNew / 100)) * exchangeRate;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, (feeRate.ToString() ?? ""));
            feeRate = roundFee(feeRate);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (feeRate.ToString() ?? ""));
            logger.Debug("feeRate = " + feeRate.ToString() + uniqueDebugKey);

            double taxFee = 0;

            // No tax is charged on a weight-change supplement or on an amend that altered the
            // weight.
            if (!(StringUtils.equalsIgnoreCaseOr(feeCalcServiceType, SupplementServiceTypes.WEIGHT_CHANGE) ||
                  (isWeightChanged)))
            {
                // Among the remaining cases, any non-amend request is taxed, and an amend is taxed
                // only when it was flagged as an ownership change.
                if (!(StringUtils.equalsIgnoreCaseOr(feeCalcServiceType, SupplementServiceTypes.AMEND_VEHICLE) || ( StringUtils.equalsIgnoreCase(feeCalcServiceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) ||
                    IsOwnerShipChange )

                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                                 jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) +
                                 getVehicleType(vehicle, true) + 0 + getCareerType() + CommadityClasses.A + 0 +
                                 vehicle.getFeeComputationDate() + yearsSincePurchase + 12 + false);
                    taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true),
                        getVehicleType(vehicle, true), 0,
                        getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchase, 12,
                        false, isCanadaianTableInKg);
                    // Dividing by 1000 reads the table value as a rate per thousand of price. For
                    // example, 20 becomes 0.02.
                    taxFee = taxFee / 1000;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA,
                                 taxFee + " * roundFee (" + vehicle.getMonths() + "/" + 12.0 + ") *" + purchasePrice +
                                 " *" + percentageTravelNew + "/" + 100);
                    // Tax is rate × price × months/12 × travel share. For example, 0.02 × 50000 ×
                    // 6 / 12 × 100 / 100 = 500. The months fraction is not rounded here, unlike
                    // what the formula text shows.
                    taxFee = taxFee * (double)purchasePrice * vehicle.getMonths() / 12 *
                             percentageTravelNew / 100;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, (taxFee.ToString() ?? ""));
                    taxFee = roundFee(taxFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, (taxFee.ToString() ?? ""));
                    logger.Debug("taxFee = " + taxFee.ToString() + uniqueDebugKey);
                }
            }
            
            // When tax was skipped, taxFee is still 0, so the total is just the rounded weight
            // fee.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "+" + taxFee);
            double newFees = feeRate + taxFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
            logger.Debug("newFees = " + newFees.ToString() + uniqueDebugKey);

            logger.Debug("VehicleFeeResponse = " + response + uniqueDebugKey);

            logger.Debug("EXIT" + uniqueDebugKey);
        }



        /// <summary>
        /// Fills the OLD_* and CREDIT_* keys for the registration being credited. For amend
        /// requests it reads the new and old vehicles and their weight groups from the response, so
        /// those must already be set.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            string uniqueDebugKey = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + uniqueDebugKey);

            logger.Debug("Query = " + query + uniqueDebugKey);
            logger.Debug("FleetBase = " + fleet + uniqueDebugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + uniqueDebugKey);
            logger.Debug("WeightGroup = " + weightGroup + uniqueDebugKey);
            logger.Debug("VehicleBase = " + vehicle + uniqueDebugKey);

            string feeCalcServiceType = query.getSupplementType();

            double oldFees = 0;

            // A vehicle with zero or negative months gets no credit at all: oldFees stays 0 and
            // only CREDIT_FEE_BEFORE_ROUND and the log lines are written.
            if (vehicle.getMonths() > 0)
            {
                int maximumRegisteredWeightInKg = 0;

                bool isCanadaianTableInKg = false;

                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    maximumRegisteredWeightInKg = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumRegisteredWeightInKg.ToString());
                    isCanadaianTableInKg = true;
                }
                else
                {
                    maximumRegisteredWeightInKg = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeightInKg.ToString());
                }

                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeightInKg.ToString() + uniqueDebugKey);

                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentageTravel.ToString() ?? ""));
                percentageTravel = roundPercentageTravel(percentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());

                // Set whenever the old and new weights differ in either direction; here both are
                // read with getWeight whatever the kg setting is.
                bool isNewWeightGreaterThanOldWeight = false;
                if (StringUtils.equalsIgnoreCaseOr(feeCalcServiceType, SupplementServiceTypes.AMEND_VEHICLE) ||
                    (StringUtils.equalsIgnoreCase(feeCalcServiceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    int vehilceNewWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int vehilceOldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                    if (vehilceOldWeight != vehilceNewWeight)
                    {
                        isNewWeightGreaterThanOldWeight = true;
                    }
                }

                decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, (purchasePrice.ToString() ?? ""));
                logger.Debug("purchasePrice = " + purchasePrice.ToString());

                // Unlike the new-fee path, years are counted up to the vehicle's fee computation
                // date rather than the fleet effective date.
                int yearsSincePurchase = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchase.ToString());
                logger.Debug("YearsInService :: " + yearsSincePurchase.ToString());
                bool usdApplicableForCanadianFee =
                    ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
                        "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;
                if (usdApplicableForCanadianFee)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, (exchangeRate.ToString() ?? ""));
                    logger.Debug("exchangeRate = " + exchangeRate.ToString());
                }

                // Computed from the fleet, so the credit uses the same year length as the new fee
                // for that fleet.
                int numberOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);
                double feeRate = 0;

                // A fleet transfer carries no weight-fee credit, so feeRate stays 0 for it. This
                // test is a case-sensitive Equals, not the case-insensitive helpers used
                // elsewhere.
                if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) +
                        getVehicleType(vehicle, false) + 0 + getCareerType() + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + maximumRegisteredWeightInKg + 12 + false);
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false),
                        getVehicleType(vehicle, false), 0,
                        getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumRegisteredWeightInKg, 12, false, isCanadaianTableInKg);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (feeRate.ToString() ?? ""));
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA,
                        feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + numberOfDaysInYear);
                    feeRate = getNumberOfDays(vehicle, fleet) * feeRate / numberOfDaysInYear;
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, (feeRate.ToString() ?? ""));
                    if (usdApplicableForCanadianFee)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,
                            "roundFee(" + feeRate + " *(" + percentageTravel + "/" + 100 + "))*" + (exchangeRate));
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,
                            "roundFee(" + feeRate + " * (" + percentageTravel + "/" + 100 + "))");
                    }

                    // Same order as the new fee: prorated amount times travel share, then rounded,
                    // converted, and rounded again.
                    feeRate = roundFee(feeRate * percentageTravel / 100) * exchangeRate;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (feeRate.ToString() ?? ""));
                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (feeRate.ToString() ?? ""));
                    logger.Debug("feeRate = " + feeRate.ToString() + uniqueDebugKey);
                }

                double taxFee = 0.0;
                // A COMBINED supplement for a PLATE_TRANSFER business service is treated here as a
                // future-jurisdiction case and is excluded from the tax credit.
                var isFutureJurisdiction =
                    StringUtils.equalsIgnoreCaseOr(feeCalcServiceType, SupplementServiceTypes.COMBINED) &&
                    StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
                // No tax is credited for add-with-transfer, amend, delete or fleet-transfer
                // requests, for COMBINED requests whose service type is amend or delete, or for
                // the plate-transfer case above.
                if (!(StringUtils.equalsIgnoreCaseOr(feeCalcServiceType, SupplementServiceTypes.ADD_WITH_TRANSFER,
                          SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER) ||
                          ((StringUtils.equalsIgnoreCase(feeCalcServiceType, SupplementServiceTypes.COMBINED)) &&
                           StringUtils.equalsIgnoreCaseOr(response.getServiceType(),
                               SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE)
                          ) ||
                          isFutureJurisdiction))
                {
                    // A weight-change supplement, or any weight difference, also removes the tax
                    // credit.
                    if (!(StringUtils.equalsIgnoreCaseOr(feeCalcServiceType, SupplementServiceTypes.WEIGHT_CHANGE) ||
                          isNewWeightGreaterThanOldWeight))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                                     jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) +
                                     getVehicleType(vehicle, true) + 0 + getCareerType() + CommadityClasses.A + 0 +
                                     vehicle.getFeeComputationDate() + yearsSincePurchase + 12 + false);
                        taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true),
                            getVehicleType(vehicle, true), 0,
                            getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            yearsSincePurchase, 12, false, isCanadaianTableInKg);
                        // Same per-thousand reading and same formula as the new tax fee, applied
                        // to the credited months and old travel share.
                        taxFee = taxFee / 1000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA,
                                     taxFee + " * roundFee(" + vehicle.getMonths() + "/" + 12.0 + ") *" + purchasePrice +
                                     " *" + percentageTravel + "/" + 100);
                        // Unlike the new-fee path, this block does not round; rounding and
                        // recording happen after the block so they run even when tax is 0.
                        taxFee = ((taxFee * (double)purchasePrice) * vehicle.getMonths() / 12 * percentageTravel / 100);
                    }
                }

                // Written in every case with months above 0; when tax was excluded, the recorded
                // value is 0.
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, (taxFee.ToString() ?? ""));
                taxFee = roundFee(taxFee);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, (taxFee.ToString() ?? ""));
                logger.Debug("taxFee = " + taxFee.ToString() + uniqueDebugKey);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "+" + taxFee);
                // The credit is the rounded weight fee plus the rounded tax; either may be 0
                // depending on the exclusions above.
                oldFees = feeRate + taxFee;
            }

            // Written even when months is not positive, in which case the recorded credit is 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString() ?? ""));
            logger.Debug("oldFees = " + oldFees.ToString() + uniqueDebugKey);

            logger.Debug("VehicleFeeResponse = " + response + uniqueDebugKey);

            logger.Debug("EXIT" + uniqueDebugKey);
        }



        /// <summary>
        /// Returns 366 if a leap-year February is reached between the fleet effective date and the
        /// last day of the expiry month, else 365. The vehicle parameter is not read.
        /// </summary>
        protected virtual int getNumberOfDaysInYear(VehicleBase vehicle, FleetBase fleet)
        {
            bool isLeapYear = false;

            // Walks from the fleet effective date, jumping from one February to the next, until it
            // passes the period end.
            DateTime startDate = fleet.FleetEffectiveDate;
            // The period end is the last calendar day of the fleet expiry month and year.
            DateTime endDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));

            // For example, a start of 15 Mar 2023 jumps to 1 Feb 2024, which is before an end of
            // 29 Feb 2024 and is a leap year, so the result is 366. A start of 1 Jun 2023 with an
            // end of 31 Jan 2024 jumps to 1 Feb 2024, which is not before the end, so the result
            // is 365.
            while (startDate < endDate)
            {
                if (startDate.Month == 2)
                {
                    if (DateTime.IsLeapYear(startDate.Year))
                    {
                        isLeapYear = true;
                        break;
                    }
                    else
                    {
                        // A start inside a non-leap February keeps its day and moves to the next
                        // year's February, so only Februaries are ever tested.
                        startDate = startDate.AddYears(1);
                    }
                }
                else
                {
                    // A January start moves to 1 Feb of the same year; a start from March onward
                    // moves to 1 Feb of the following year.
                    if (startDate.Month < 2)
                    {
                        startDate = new DateTime(startDate.Year, 2, 1);
                    }
                    else
                    {
                        startDate = new DateTime(startDate.Year + 1, 2, 1);
                    }
                }
            }

            if (isLeapYear)
            {
                return 366;
            }
            else
            {
                return 365;
            }
        }
        
        /// <summary>
        /// Counts fleet days inclusively, from the fleet effective date through the last day of the
        /// expiry month. The vehicle parameter is not read.
        /// </summary>
        protected override long getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
            {
                DateTime FleetEndDate = new DateTime();
                try
                {
                    int eod = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
                    string endDate = eod.ToString();
                    // Builds a month/day/year text that the invariant culture reads in that order.
                    // For example, September 2021 gives "9/30/2021".
                    string dateIN = fleet.getFleetExpiryMonth().ToString() +"/"+ endDate + "/" + fleet.getFleetExpiryYear().ToString();

                    // If parsing throws FormatException, the error is logged and FleetEndDate
                    // keeps the default DateTime value from its declaration.
                    FleetEndDate = Convert.ToDateTime(dateIN, CultureInfo.InvariantCulture);
                }
                catch (FormatException )
                {
                    logger.Error("Error in BC");
                }

                DateTime EndDate = fleet.getEffectiveDate();
                TimeSpan TotatDays = FleetEndDate - EndDate;
                // The +1 counts both end days. For example, 6 Oct 2020 through 30 Sep 2021 spans
                // 359 whole days, which gives 360. Only the whole-day component of the span is
                // used.
                long daysSpanFleetEffectiveDate = Convert.ToInt64(TotatDays.Days) + 1;
                return daysSpanFleetEffectiveDate;
            }
        }
}
