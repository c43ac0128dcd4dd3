/*
 * Computes British Columbia new and credit registration fees for one vehicle by overriding the
 * inherited calculator's two fee entry points and supplying its own day-count helpers. Each fee
 * has two parts. A weight fee is looked up by maximum registered weight, prorated by days
 * remaining in the fleet year over that year's length, and scaled by percent of travel and by an
 * optional exchange rate. A tax fee is looked up by years since purchase and applied to the
 * purchase price. Every lookup key, rate, formula string and intermediate value is written into
 * the VehicleFeeResponse under HandCalcKeys, so the calculation can be shown step by step.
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
    /// BC, Dec 1, 2019 effective Date
    /// </summary>
    public class BritishColumbiaFeeCalculator12012019: BritishColumbiaFeeCalculator10012014
    {
	    private static readonly ILog logger = LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator12012019));

        /// <summary>
        /// Fills the response with the new-vehicle side of the fee: a rounded weight fee plus a
        /// rounded tax fee, stored together as NEW_FEE_BEFORE_ROUND. The tax part is dropped for
        /// weight changes and for amendments that move the vehicle to a different weight.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
		        VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The trace key is appended to each debug line so log output can be matched to this
            // vehicle and jurisdiction.
            string traceKey = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + traceKey);
            logger.Debug("Query = " + query + traceKey);
            logger.Debug("FleetBase = " + fleet + traceKey);
            logger.Debug("Jurisdiction = " + jurisdiction + traceKey);
            logger.Debug("WeightGroup = " + weightGroup + traceKey);
            logger.Debug("VehicleBase = " + vehicle + traceKey);


            // The weight comes from the vehicle's weight group number in this jurisdiction. It is
            // the key for the weight fee lookup and is compared with the old vehicle's weight
            // below.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + traceKey);

            double travelPercentage = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before rounding; only the rounded value enters the
            // fee arithmetic.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, travelPercentage + "");
            travelPercentage = roundPercentageTravel(travelPercentage);
            logger.Debug("After rounding Mileage Percentage = " + travelPercentage);

            // Prepare flag to identify if due to a change of weight group
            // the tax difference for remaining months (Tax Diff) need to be calculated.
            string serviceType = query.getSupplementType();
            bool calcDiffRemaining = false;
            // Because && binds tighter than ||, this matches an amend-vehicle supplement, or a
            // combined supplement whose response service type is amend vehicle.
            if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE)
                || StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED)
                    && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
            {

                // The old weight comes from the response's old weight group and old vehicle. Any
                // difference from the new weight sets the flag that suppresses the tax fee below.
                int oldWeight = response.getOldWeightGroup()
                        .getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                if (oldWeight != maximumRegisteredWeight)
                {
                    calcDiffRemaining = true;
                }
            }

            decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
            logger.Debug("purchasePrice = " + purchasePrice.ToString());

            // Years are counted from purchase to the fleet effective date, and this count selects
            // the tax tier.
            int years = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, years.ToString());
            logger.Debug("YearsInService :: " + years.ToString());

            bool canFeeInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // When the config flag is off, the rate stays 1, so the multiplication below leaves
            // the fee unchanged.
            double exchangeRate = 1;
            if (canFeeInUsd)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
                logger.Debug("exchangeRate = " + exchangeRate.ToString());
            }

            double feeRate = 0.0F;

            // Issue when user sets proration date to a future date in current fleet
            int numberOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);

            int apportionMonths = 12;

            // The key concatenates, without separators, the same arguments passed to getFeeRate
            // below, so the lookup can be displayed alongside its result.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                                 jurisdiction.getJurisdiction() +
                                                  getFeeType(vehicle, fleet, false) +
                                 getVehicleType(vehicle, false) +
                                 0 +
                                 getCareerType() +
                                 CommadityClasses.A + 0 +
                                 vehicle.getFeeComputationDate() +
                                 maximumRegisteredWeight +
                                 apportionMonths + false);

            // This looks up the full-year rate for the weight; apportionMonths is fixed at 12
            // here.
            feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                 getFeeType(vehicle, fleet, false),
                                 getVehicleType(vehicle, false),
                                 0,
                                 getCareerType(),
                                 CommadityClasses.A,
                        0,
                                 vehicle.getFeeComputationDate(),
                                 maximumRegisteredWeight, apportionMonths, false);

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");

            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate.ToString() + "*" + getNumberOfDays(vehicle, fleet).ToString() + "/" + numberOfDaysInYear);
            // Worked example: with a rate of 1000, 183 remaining days and a 366-day year, the
            // prorated value is 1000 * 183 / 366 = 500.
            feeRate = (feeRate * getNumberOfDays(vehicle, fleet)) / numberOfDaysInYear;
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeRate + "");

            if (canFeeInUsd)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, (feeRate + " *" + exchangeRate + " * (" + travelPercentage + "/" + 100 + ")"));
            } else 
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, (feeRate + " * (" + travelPercentage + "/" + 100 + ")"));
            }

            // Continuing the example: 500 at 40 percent travel with an exchange rate of 1 gives
            // 200. The result is rounded before the tax fee is added.
            feeRate = (feeRate * travelPercentage / 100) * exchangeRate;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
            feeRate = roundFee(feeRate);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate + "");
            logger.Debug("feeRate = " + feeRate.ToString() + traceKey);


            // Prepare Taxable Fee
            double taxRateNew = 0.0F;
            // The tax fee is skipped for weight-change supplements and when the weight differs
            // from the old vehicle's. In those cases taxRateNew stays 0.
            if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !calcDiffRemaining)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                                     jurisdiction.getJurisdiction() +
                                     getFeeType(vehicle, fleet, true) +
                                     getVehicleType(vehicle, true) +
                                     0 +
                                     getCareerType() +
                                     CommadityClasses.A + 0 +
                                     vehicle.getFeeComputationDate() +
                                     years + apportionMonths + false);

                // The same lookup is reused for tax: years since purchase takes the weight slot,
                // and the fee-type and vehicle-type helpers are called with true instead of false.
                taxRateNew = getFeeRate(jurisdiction.getJurisdiction(),
                                        getFeeType(vehicle, fleet, true),
                                        getVehicleType(vehicle, true),
                                        0,
                                        getCareerType(),
                                        CommadityClasses.A,
                        0,
                                        vehicle.getFeeComputationDate(),
                                        years, apportionMonths, false);

                // Using the Tax Tier amount in feeschedule_rates table. Now dividing by 1000
                taxRateNew = taxRateNew / 1000;
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, (taxRateNew + " * rounfFee (" + vehicle.getMonths() + "/" + 12.0 + ") *"+ purchasePrice + " *" + travelPercentage + "/" + 100));
                // Worked example: a table value of 15 becomes 0.015. With a price of 100000, 12
                // months and 40 percent travel, the tax is 0.015 * 100000 * 12 / 12 * 40 / 100 =
                // 600.
                taxRateNew = (taxRateNew) * (double)purchasePrice * (vehicle.getMonths()) / 12.0 * travelPercentage / 100;
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRateNew + "");
                taxRateNew = roundFee(taxRateNew);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxRateNew + "");
                logger.Debug("taxFee = " + taxRateNew.ToString() + traceKey);
            }


            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "+" + taxRateNew);

            // Both parts are already rounded; the sum is stored under the before-round key.
            double newFees = feeRate + taxRateNew;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees.ToString() + traceKey);

            logger.Debug("VehicleFeeResponse = " + response + traceKey);
            logger.Debug("EXIT" + traceKey);
        }

        /// <summary>
        /// Fills the response with the credit side for the vehicle being replaced or removed. The
        /// same weight and tax arithmetic is used, but the tax credit is withheld for more service
        /// types, and nothing is computed unless the vehicle has remaining months.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
                WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string traceKey = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + traceKey);
            logger.Debug("Query = " + query + traceKey);
            logger.Debug("FleetBase = " + fleet + traceKey);
            logger.Debug("Jurisdiction = " + jurisdiction + traceKey);
            logger.Debug("WeightGroup = " + weightGroup + traceKey);
            logger.Debug("VehicleBase = " + vehicle + traceKey);

            string serviceType = query.getSupplementType();
            // oldFees stays 0 when the vehicle has no positive months, and that 0 is what gets
            // stored as the credit total.
            double oldFees = 0.0;

            // Credit fees are only calculated if years in service is
            // greater than zero
            if (vehicle.getMonths() > 0)
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + traceKey);

                double travelPercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, travelPercentage + "");
                travelPercentage = roundPercentageTravel(travelPercentage);
                logger.Debug("After rounding Mileage Percentage = " + travelPercentage);


                // Prepare flag to identify if due to a change of weight group
                // the tax difference for remaining months (Tax Diff) need to be calculated.
                bool calcDiffRemaining = false;
                if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE)
                        || StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED)
                                && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
                {

                    // Both weights are read from the response rather than from this method's
                    // arguments. The flag therefore reflects a change between the response's new
                    // and old vehicles.
                    int newWeight = response.getWeightGroup()
                            .getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                    int oldWeight = response.getOldWeightGroup()
                            .getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                    if (oldWeight != newWeight)
                    {
                        calcDiffRemaining = true;
                    }
                }

                decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
                logger.Debug("purchasePrice = " + purchasePrice.ToString());

                // Unlike the new side, years are counted up to this vehicle's fee computation date
                // rather than the fleet effective date.
                int years = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, years.ToString());
                logger.Debug("YearsInService :: " + years.ToString());

                bool canFeeInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;
                if (canFeeInUsd)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
                    logger.Debug("exchangeRate = " + exchangeRate.ToString());
                }

                // Issue when user sets proration date to a future date in current fleet
                int numberOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);

                double feeRate = 0.0F;
                // A fleet transfer leaves feeRate at 0, so no weight fee credit is produced.
                if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                                         jurisdiction.getJurisdiction() +
                                         getFeeType(vehicle, fleet, false) +
                                         getVehicleType(vehicle, false) +
                                         0 +
                                         getCareerType() +
                                         CommadityClasses.A + 0 +
                                         vehicle.getFeeComputationDate() +
                                         maximumRegisteredWeight +
                                         12 + false);

                    feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                         getFeeType(vehicle, fleet, false),
                                         getVehicleType(vehicle, false),
                                         0,
                                         getCareerType(),
                                         CommadityClasses.A,
                            0,
                                         vehicle.getFeeComputationDate(),
                                         maximumRegisteredWeight, 12, false);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");

                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeRate.ToString() + "*" + getNumberOfDays(vehicle, fleet) + "/" + numberOfDaysInYear);
                    feeRate = (feeRate * getNumberOfDays(vehicle, fleet)) / numberOfDaysInYear;
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, feeRate + "");

                    if (canFeeInUsd)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, (feeRate + " *" + exchangeRate + " * (" + travelPercentage + "/" + 100 + ")"));
                    } else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, (feeRate + " * (" + travelPercentage + "/" + 100 + ")"));
                    }

                    feeRate = (feeRate * travelPercentage / 100) * exchangeRate;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate + "");
                    logger.Debug("feeRate = " + feeRate.ToString() + traceKey);
                }

                // Prepare Taxable Fee
                double taxRate = 0.0F;
                // This is true for a combined supplement whose business service is a plate
                // transfer; it also suppresses the tax credit.
                bool isChangeOfWeightAndTransfer =
                       StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.COMBINED)
                       && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
                // No tax credit is computed for add-with-transfer, amend, delete or fleet-transfer
                // supplements, nor for the combined plate-transfer case. Weight changes and weight
                // differences are excluded next.
                if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE,
                        SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER) && !isChangeOfWeightAndTransfer)
                {
                    if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !calcDiffRemaining)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                                             jurisdiction.getJurisdiction() +
                                             getFeeType(vehicle, fleet, true) +
                                             getVehicleType(vehicle, true) +
                                             0 +
                                             getCareerType() +
                                             CommadityClasses.A + 0 +
                                             vehicle.getFeeComputationDate() +
                                             years + 12 + false);

                        taxRate = getFeeRate(jurisdiction.getJurisdiction(),
                                             getFeeType(vehicle, fleet, true),
                                             getVehicleType(vehicle, true),
                                             0,
                                             getCareerType(),
                                             CommadityClasses.A,
                            0,
                                             vehicle.getFeeComputationDate(),
                                             years, 12, false);

                        // Using the Tax Tier amount in feeschedule_rates table. Now dividing by 1000
                        taxRate = taxRate / 1000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, (taxRate + " * roundFee(" + vehicle.getMonths() + "/" + 12.0 + ") *" + purchasePrice + " *" + travelPercentage
                                + "/" + 100));
                        // The tax uses the same formula as the new side: table value / 1000 *
                        // price * months / 12 * travel / 100.
                        taxRate = (taxRate) * (double)purchasePrice * (vehicle.getMonths()) / 12.0 * travelPercentage / 100;
                    }
                }

                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate + "");
                // Rounding happens outside the tax branches, so a skipped tax is still recorded
                // and rounded as 0.
                taxRate = roundFee(taxRate);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxRate + "");
                logger.Debug("taxFee = " + taxRate.ToString() + traceKey);


                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "+" + taxRate);
                // The credit total is the rounded weight fee plus the rounded tax.
                oldFees = feeRate + taxRate;
            }

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() + "");
            logger.Debug("oldFees = " + oldFees.ToString() + traceKey);

		    logger.Debug("VehicleFeeResponse = " + response + traceKey);
		    logger.Debug("EXIT" + traceKey);
        }


	    /// <summary>
	    /// Returns 366 if a February of a leap year is reached before the last day of the fleet
	    /// expiry month, and 365 otherwise. Example: an effective date of 1 December 2019 with
	    /// expiry in November 2020 reaches 1 February 2020, so the result is 366. An effective date
	    /// of 1 March 2020 with expiry in February 2021 only reaches February 2021 and 2022, so the
	    /// result is 365.
	    /// </summary>
	    protected virtual int getNumberOfDaysInYear(VehicleBase vehicle, FleetBase fleet)
        {
            bool isLeapYear = false;
            DateTime startDate = fleet.FleetEffectiveDate;
            DateTime endDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(),
                    DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));

            // The loop visits only Februaries. If the effective date is on or after the end date,
            // it never runs and the result is 365.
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
                        // In a non-leap February, the date jumps one year ahead to the next
                        // February, keeping its day.
                        startDate = startDate.AddYears(1);
                    }
                }
                else
                {
                    if (startDate.Month < 2)
                    {
                        // A January date moves to 1 February of the same year.
                        startDate = new DateTime(startDate.Year, 2, 1);
                    }
                    else
                    {
                        // A date in March or later moves to 1 February of the next year.
                        startDate = new DateTime((startDate.Year + 1), 2, 1);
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
        /// Counts the days from the fleet effective date through the last day of the fleet expiry
        /// month, both ends included. This count is the numerator of the daily proration in both
        /// fee methods.
        /// </summary>
        protected override long getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
        {
		    DateTime dateEnd = new DateTime();
		    try
            {
			    int numberOfdaysInMonth = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
			    string dayString = numberOfdaysInMonth.ToString();
			    // The date string is built as month/day/year and parsed with the invariant
			    // culture, which reads it in that order.
			    string dateString = fleet.getFleetExpiryMonth() + "/" + dayString + "/" + fleet.getFleetExpiryYear();
			    dateEnd = Convert.ToDateTime(dateString, CultureInfo.InvariantCulture);
		    }
            catch (FormatException)
            {
                // Code to check error, if any, occurs while parsing of the string using the specified format
                logger.Error("Error in BC");
		    }
		    // If parsing threw FormatException, dateEnd keeps DateTime's default value of 1
		    // January of year 1.
		    DateTime startDate = fleet.getEffectiveDate();
		    DateTime endDate = dateEnd;

            // since the days are not ziro originated we need to add 1 day to the result.
            TimeSpan tmpSpan = (endDate - startDate);
            // One is added so both end days count. Example: from 1 December 2019 to 30 November
            // 2020 is 365 days apart, giving 366.
            long dayCounts = tmpSpan.Days + 1;
            return dayCounts;
        }
    }
}
