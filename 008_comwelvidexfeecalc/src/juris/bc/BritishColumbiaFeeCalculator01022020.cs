/*
 * Computes British Columbia registration fees for one vehicle as two figures: a new fee and a
 * credit fee. Each figure is a weight fee, prorated by days and by travel percentage, plus a tax
 * based on the purchase price. Every input, formula and intermediate value is written into the
 * response under a HandCalcKeys entry, so the whole calculation can be rebuilt by hand. Two
 * configuration flags decide whether weights are read in kilograms and whether the query's
 * exchange rate is applied. The day count and the days-in-year divisor are overridden here; rate
 * lookup, rounding and the other helpers come from the base calculator.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

using System;
using System.Globalization;

namespace com.welvidex.feecalc.juris.bc
{
	/// <summary>
	/// Inherits the base calculator's lookups and rounding, and replaces the new-fee and credit-fee
	/// calculations and the day counting.
	/// </summary>
	public class BritishColumbiaFeeCalculator01022020 : BritishColumbiaFeeCalculator12012019
	{
        /// <summary>
        /// One logger shared by every instance; each message ends with the debug key, so lines for
        /// different vehicles and jurisdictions can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator01022020));
        /// <summary>
        /// Builds the new fee as a rounded weight fee plus an optional rounded tax. Results go only
        /// into the response; nothing is returned.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // isWeihtInKg is passed to both rate lookups and picks the unit for the old weight
            // below, so the weight figures and rates stay in one unit.
            int maximumRegisteredWeight = 0;
            bool isWeihtInKg = false;
            if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                maximumRegisteredWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumRegisteredWeight.ToString());
                isWeihtInKg = true;
            }
            else
            {
                maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            }
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
            double percentageTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, ((double)(percentageTravel)).ToString() ?? "");
            // The unrounded percentage is recorded first; only the rounded value is used in the
            // arithmetic below.
            percentageTravel = this.roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
            string supplementType = query.getSupplementType();
            // extraEffectiveDays is declared but not read anywhere in this method.
            long extraEffectiveDays = 0;
            bool weightChangeWithAdd = false;
            // An amend, alone or inside a combined supplement, counts as a weight change when the
            // old and new weight groups give different weights. The old weight is read in the
            // same unit as the new one.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
                            && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // The old weight comes from the old vehicle and old weight group stored on the
                // response, so those must be set before an amend reaches this method.
                int oldMaximumRegisteredWeight = isWeihtInKg
                        ? response.getOldWeightGroup().getWeightInKg(response.getOldVehicle()
                        .getWeightGroupNumber(), jurisdiction.getJurisdiction())
                        : response.getOldWeightGroup().getWeight(response.getOldVehicle()
                        .getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (oldMaximumRegisteredWeight != maximumRegisteredWeight)
                {
                    // This flag suppresses the tax part further down, as a weight-change
                    // supplement does.
                    weightChangeWithAdd = true;
                }
            }
            decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
            logger.Debug("purchasePrice = " + purchasePrice);
            // Years since purchase are counted up to the fleet effective date; the credit path
            // counts them up to the vehicle's fee computation date instead.
            int yearsSincePurchage = this.getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchage.ToString());
            logger.Debug("YearsInService :: " + yearsSincePurchage);
            bool exchangeInCanadianDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // A rate of 1 leaves the fee unchanged when the US-dollar flag is off, so the
            // multiplication further down needs no separate branch.
            double exchangeRate = 1;
            if (exchangeInCanadianDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }
            double feeRate = 0;

            int numberOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);
            // The recorded key is built from the same arguments that go to getFeeRate just below,
            // except the unit flag, so the hand-calc entry shows which rate row was used.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                        + this.getFeeType(vehicle, fleet, false) + this.getVehicleType(vehicle, false) + 0.ToString()
                        + this.getCareerType() + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12.ToString() + false.ToString());

            feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, fleet, false),
                this.getVehicleType(vehicle, false), 0, this.getCareerType(), CommadityClasses.A,
                    0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false, isWeihtInKg);

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");

            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + this.getNumberOfDays(vehicle, fleet) + "/" + numberOfDaysInYear);
            // Prorates the annual rate by days. Example: rate 1000, 183 days, 366-day year gives
            // 1000*183/366 = 500.
            feeRate = (feeRate * (this.getNumberOfDays(vehicle, fleet))) / numberOfDaysInYear;
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString() ?? "");

            if (exchangeInCanadianDollar)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + " *" + exchangeRate + " * (" + percentageTravel + "/" + 100 + ")");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + " * (" + percentageTravel + "/" + 100 + ")");
            }
            // Applies travel percentage and exchange rate. Example: 500 at 50 percent with rate 1
            // gives 500*50/100*1 = 250, which roundFee then rounds.
            feeRate = (feeRate * percentageTravel / 100) * exchangeRate;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
            feeRate = this.roundFee(feeRate);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate.ToString() ?? "");
            logger.Debug("feeRate = " + feeRate + debugKey);
            double taxFee = 0;
            // The tax is skipped for a weight-change supplement and for an amend whose weight
            // changed, so only the weight fee counts in those cases.
            if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)
                    && !weightChangeWithAdd)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction()
                        + this.getFeeType(vehicle, fleet, true) + this.getVehicleType(vehicle, true) + 0.ToString()
                        + this.getCareerType() + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()
                        + yearsSincePurchage + 12.ToString() + false.ToString());
                // The same getFeeRate lookup serves the tax, but with the tax flag set to true and
                // the years since purchase passed where the weight goes.
                taxFee = this.getFeeRate(jurisdiction.getJurisdiction(),
                        this.getFeeType(vehicle, fleet, true), this.getVehicleType(vehicle, true), 0,
                        this.getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    yearsSincePurchage, 12, false, isWeihtInKg);
                // The looked-up value is divided by 1000 to give a multiplier on the purchase
                // price. Example: 20 becomes 0.02.
                taxFee = taxFee / 1000;
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxFee + " * rounfFee (" + vehicle.getMonths() + "/" + 12f + ") *" + purchasePrice + " *" + percentageTravel + "/" + 100);
                // Example: 0.02 * price 50000 = 1000, times 6 months / 12 = 500, times 50 / 100 =
                // 250.
                taxFee = (double)(taxFee * (double)(purchasePrice)) * vehicle.getMonths() / 12 * percentageTravel / 100;
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee.ToString() ?? "0.000000");
                taxFee = this.roundFee(taxFee);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee.ToString() ?? "0.000000");
                logger.Debug("taxFee = " + taxFee + debugKey);
            }

            // Both parts are already rounded, so the stored total is the sum of rounded values; it
            // is recorded as the fee before final rounding.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "+" + taxFee);
            double newFees = feeRate + taxFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? ""); 
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Builds the credit fee for the vehicle being given up in the same way as the new fee. It
        /// reads the old travel percentage and old HandCalcKeys entries, and it skips parts by
        /// supplement type.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            string supplementType = query.getSupplementType();
            double oldFeeRate = 0;
            // A vehicle with zero or negative months gets no credit: oldFeeRate stays 0, and only
            // that zero is recorded below.
            if (vehicle.getMonths() > 0)
            {
                int maximumRegisteredWeight = 0;
                bool isWeihtInKg = false;
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    maximumRegisteredWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumRegisteredWeight.ToString());
                    isWeihtInKg = true;
                }
                else
                {
                    maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                }
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, ((double)(percentageTravel)).ToString() ?? "");
                percentageTravel = this.roundPercentageTravel(percentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
                bool weightChangeWithDelete = false;
                // Unlike the new-fee path, both weights here are read with getWeight, whatever the
                // kilogram setting, from the new and old vehicles stored on the response.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE)
                        || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
                                && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    int newMaximumRegisteredWeight = response.getWeightGroup().getWeight(response.getNewVehicle()
                            .getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldMaximumRegisteredWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle()
                            .getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldMaximumRegisteredWeight != newMaximumRegisteredWeight)
                    {
                        weightChangeWithDelete = true;
                    }
                }
                decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
                logger.Debug("purchasePrice = " + purchasePrice);
                // Years since purchase are counted up to the fee computation date, not the fleet
                // effective date.
                int yearsSincePurchage = this.getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchage.ToString());
                logger.Debug("YearsInService :: " + yearsSincePurchage);
                bool exchangeInCanadianDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;
                if (exchangeInCanadianDollar)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }
                int numberOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);
                // feeRate stays 0 for a fleet transfer, so that credit can only come from the tax
                // part.
                double feeRate = 0;
                // This test uses exact, case-sensitive Equals, while the other supplement checks
                // in this file ignore case.
                if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction() + this.getFeeType(vehicle, fleet, false)
                                    + this.getVehicleType(vehicle, false) + 0.ToString() + this.getCareerType()
                                    + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()
                                    + maximumRegisteredWeight + 12.ToString() + false.ToString());
                    feeRate = this.getFeeRate(jurisdiction.getJurisdiction(),
                           this.getFeeType(vehicle, fleet, false), this.getVehicleType(vehicle, false), 0,
                            this.getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                       maximumRegisteredWeight, 12, false, isWeihtInKg);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");

                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + this.getNumberOfDays(vehicle, fleet) + "/" + numberOfDaysInYear);
                    feeRate = (feeRate * (this.getNumberOfDays(vehicle, fleet))) / numberOfDaysInYear;
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString() ?? "");

                    if (exchangeInCanadianDollar)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + " *" + exchangeRate + " * (" + percentageTravel + "/" + 100 + ")");
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + " * (" + percentageTravel + "/" + 100 + ")");
                    }
                    feeRate = (feeRate * percentageTravel / 100) * exchangeRate;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
                    feeRate = this.roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate.ToString() ?? "");
                    logger.Debug("feeRate = " + feeRate + debugKey);
                }
                double taxFee = 0;
                // A plate transfer is recognised only inside a combined supplement whose business
                // service is plate transfer.
                bool platetransfer = StringUtils.equalsIgnoreCaseOr(supplementType,SupplementServiceTypes.COMBINED)
                      && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
                // The tax credit is computed only for supplements other than add-with-transfer,
                // amend, delete and fleet transfer, only when a combined supplement's service type
                // is neither delete nor amend, and never for a plate transfer.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER,
                        SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER)
                        && (!StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
                        || !StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE))
                        && !platetransfer)
                {
                    // Inside that filter, a weight change, whether by supplement type or by a
                    // changed amend weight, also drops the tax credit.
                    if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)
                            && !weightChangeWithDelete)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction()
                                + this.getFeeType(vehicle, fleet, true) + this.getVehicleType(vehicle, true)
                                + 0.ToString() + this.getCareerType() + CommadityClasses.A
                                + 0.ToString() + vehicle.getFeeComputationDate() + yearsSincePurchage + 12.ToString() + false.ToString());
                        taxFee = this.getFeeRate(jurisdiction.getJurisdiction(),
                                this.getFeeType(vehicle, fleet, true), this.getVehicleType(vehicle, true), 0,
                                this.getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            yearsSincePurchage, 12, false, isWeihtInKg);
                        taxFee = taxFee / 1000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxFee + " * roundFee(" + vehicle.getMonths() + "/" + 12f + ") *" + purchasePrice + " *" + percentageTravel + "/" + 100);
                        // Same arithmetic as the new-fee tax, but the rounding is done after the
                        // filters, so the result is rounded once either way.
                        taxFee = (taxFee * (double)(purchasePrice)) * vehicle.getMonths() / 12 * percentageTravel / 100;
                    }
                }
                // These entries are written even when no tax was computed, so the response always
                // records a credit tax value, 0 in skipped cases.
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString() ?? "0.000000");
                taxFee = this.roundFee(taxFee);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee.ToString() ?? "0.000000");
                logger.Debug("taxFee = " + taxFee + debugKey);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "+" + taxFee);
                oldFeeRate = feeRate + taxFee;
            }
            // Recorded outside the months check, so a credit value is always present, zero when
            // months is not positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFeeRate.ToString() ?? "");
            logger.Debug("oldFees = " + oldFeeRate + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        // returns 366 when a leap-year February falls between the fleet effective date and the end of the expiry month, otherwise 365
        protected virtual int getNumberOfDaysInYear(VehicleBase vehicle, FleetBase fleet)
        {
            // The loop jumps to each February at or after the fleet effective date. It stops at
            // the first leap-year February before the last day of the expiry month, or when it
            // passes that day.
            bool leapyear = false;
            // The loop start is the FleetEffectiveDate property, while getNumberOfDays starts from
            // getEffectiveDate().
            DateTime fleetEffectiveDate = fleet.FleetEffectiveDate;
            // The end is the last calendar day of the expiry month. Example: expiry February 2020
            // gives 2020-02-29.
            DateTime dateToFind = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));
            while (fleetEffectiveDate < dateToFind)
            {
                if (fleetEffectiveDate.Month == 2)
                {
                    if (DateTime.IsLeapYear(fleetEffectiveDate.Year))
                    {
                        leapyear = true;
                        break;
                    }
                    else
                    {
                        // Example: start 2020-03-01 with expiry February 2021 moves to 2021-02-01;
                        // 2021 is not a leap year, so the start becomes 2022-02-01, the loop ends,
                        // and the result is 365.
                        fleetEffectiveDate = fleetEffectiveDate.AddYears(1);
                    }
                }
                else
                {
                    if (fleetEffectiveDate.Month < 2)
                    {
                        // A January start moves to February 1 of the same year.
                        fleetEffectiveDate = new DateTime(fleetEffectiveDate.Year, 2, 1);
                    }
                    else
                    {
                        // Example: start 2019-03-15 with expiry February 2020 moves to 2020-02-01,
                        // which is before 2020-02-29, and February 2020 is a leap month, so the
                        // result is 366.
                        fleetEffectiveDate = new DateTime((fleetEffectiveDate.Year) + 1, 2, 1);
                    }
                }
            }
            if (leapyear)
            {
                return 366;
            }
            else
            {
                return 365;
            }
        }

        // gets the number of days between the fleet effective date and the expiry date
        protected override long getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
        {
            DateTime expiryDate = default(DateTime);
            try
            {
                // Using the month's day count makes the expiry fall on the last day of the expiry
                // month, leap Februaries included.
                int daysInMonth = System.DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
                string day = daysInMonth.ToString();
                string fleetExpiryDate = fleet.getFleetExpiryMonth() + "/" + day + "/" + fleet.getFleetExpiryYear();
                // The date is built as month/day/year text and parsed with the invariant culture; if
                // parsing throws a format error, expiryDate stays at its default and the day count
                // below comes out negative.
                expiryDate = Convert.ToDateTime(fleetExpiryDate, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                logger.Error("Error in BC");
            }
            // The span runs from the fleet's effective date to the end of the expiry month.
            DateTime effDate = fleet.getEffectiveDate();
            DateTime expDate = expiryDate;
            TimeSpan ts = expDate - effDate;
            // The added 1 counts both end days. ts.Days also drops any time-of-day part. Example:
            // 2020-01-01 to 2020-12-31 is 365 days, giving 366.
            long differenceInDays = ts.Days + 1;
            return differenceInDays;
        }
    }
}
