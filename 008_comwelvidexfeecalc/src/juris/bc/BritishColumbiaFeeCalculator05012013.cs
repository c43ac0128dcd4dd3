/*
 * Computes British Columbia prorated fees for one vehicle: getNewFees prices the vehicle being
 * added and getCreditFees prices the credit for the vehicle's old registration. Each amount is a
 * weight fee plus a tax fee. The weight fee is an annual rate found by registered weight, prorated
 * by the days from the fleet effective date to the end of the fleet expiry month, then scaled by
 * exchange rate and travel percentage. The tax fee is a per-thousand rate found by years since
 * purchase, applied to purchase price, the vehicle's months over 12 and travel percentage. Both
 * methods write every input, lookup key, formula string and intermediate value into the response
 * under HandCalcKeys, and leave the final sum unrounded.
 */
using System;

using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.bc
{
    public class BritishColumbiaFeeCalculator05012013:BritishColumbiaFeeCalculator04012013
    {
        /// <summary>
        /// The logger is created for the parent type, so entries from this class are logged under
        /// the parent's logger name.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator04012013));

        /// <summary>
        /// Counts days inclusively from the fleet effective date to the last day of the fleet
        /// expiry month. Example: effective 2013-06-01 and expiry 5/2014 give 2014-05-31, a
        /// difference of 364 days, plus one is 365. Depends only on the fleet, so repeated calls
        /// with the same fleet give the same count.
        /// </summary>
        long getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
        {
            // If the conversion below throws FormatException, expiryDate keeps DateTime.MinValue
            // and the day count comes out negative.
            DateTime expiryDate = new DateTime();
            try {
            // An out-of-range month or year makes DaysInMonth throw ArgumentOutOfRangeException,
            // which this catch does not handle.
            int maximumDayInMonth = System.DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
            string lastDay = maximumDayInMonth.ToString();
            // Builds a month/day/year string such as "5/31/2014"; the invariant culture reads the
            // first field as the month.
            string fleetExpiryDate = fleet.getFleetExpiryMonth() + "/" + lastDay + "/" + fleet.getFleetExpiryYear();
            expiryDate = Convert.ToDateTime(fleetExpiryDate, System.Globalization.CultureInfo.InvariantCulture);
            } 
            catch(System.FormatException){
                logger.Error("Error in BC");
            }
            DateTime effectiveDate = fleet.getEffectiveDate();
            DateTime endDate = expiryDate;
            TimeSpan dateDiff = endDate - effectiveDate;
            // The added day counts both the effective date and the expiry date.
            long totalDays =  dateDiff.Days + 1;
            // Only a count of exactly 366 is capped, so a leap-year span of one full year prorates
            // to 365/365; counts above 366 pass through unchanged.
            if(totalDays == 366) return 365;
            return totalDays;
        }

        #region ProratedNewFee
        /// <summary>
        /// Reads the jurisdiction's new travel percentage and the fleet dates, and stores
        /// NEW_FEE_BEFORE_ROUND as weight fee plus tax fee.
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

            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);

            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
            // The raw percentage is stored before rounding, and the rounded value is used in both
            // formulas below.
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

            decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
            logger.Debug("purchasePrice = " + purchasePrice.ToString());

            // Vehicle age here is measured to the fleet effective date, unlike the credit side,
            // which measures to the fee computation date.
            int yearsSincePurchase = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + yearsSincePurchase.ToString());
            logger.Debug("YearsInService :: " + yearsSincePurchase.ToString());

            // With the flag off, exchangeRate stays 1.0 and leaves amounts unchanged. It
            // multiplies only the weight fee; the tax fee never uses it.
            bool calcCADusd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1.0D;
            if (calcCADusd)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, "" + exchangeRate);
                logger.Debug("exchangeRate = " + exchangeRate.ToString());
            }

            //For new fee weight fee:
            double newVehicleWeightFee = 0;
            // JURISDICTION + FEE_TYPE + VEHICLE_TYPE + AXLES + CAREER_TYPE + COMMODITY + PNP_TYPE + EFFECTIVE_DATE + VEHICLE_AGE + EXPIRY_MONTH + ELD
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + "" + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);
            // The rate lookup passes the registered weight in the age slot and fixes axles 0,
            // commodity A, PNP type 0, expiry month 12 and ELD false. The key string stored just
            // above joins the same values in the same order for display.
            newVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, "" + newVehicleWeightFee);
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, "" + newVehicleWeightFee + "*" + getNumberOfDays(vehicle,fleet) + "/" + 365);
            // Daily proration before travel share. Example: rate 1200 over 183 days gives
            // 1200*183/365 = 601.64 (rounded here for reading only).
            newVehicleWeightFee = (newVehicleWeightFee * getNumberOfDays(vehicle,fleet)) / 365;
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, "" + newVehicleWeightFee);
            if (calcCADusd)
            {
                // The formula strings show the already prorated value, not the table rate.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "" + newVehicleWeightFee + " *" + exchangeRate + " * (" + mileagePercentage + "/" + 100 + ")");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "" + newVehicleWeightFee + " * (" + mileagePercentage + "/" + 100 + ")");
            }
            // Continuing the example with rate 1.0 and 50 percent travel: 601.64 * 1.0 * 50 / 100
            // = 300.82.
            newVehicleWeightFee = newVehicleWeightFee * exchangeRate * mileagePercentage / 100.0D;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + newVehicleWeightFee);
            logger.Debug("feeRate = " + newVehicleWeightFee.ToString() + debugKey);

            // For new fee tax fee:
            double newVehicleTaxFee = 0;
            // JURISDICTION + FEE_TYPE + VEHICLE_TYPE + AXLES + CAREER_TYPE + COMMODITY + PNP_TYPE + EFFECTIVE_DATE + VEHICLE_AGE + EXPIRY_MONTH + ELD
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) + getVehicleType(vehicle, true) + "" + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchase + 12 + false);
            // Same lookup as the weight fee except the tax fee type and vehicle type flags and
            // yearsSincePurchase in the age slot.
            newVehicleTaxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchase, 12, false);
            // The table rate is per thousand of purchase price, so 21 becomes 0.021.
            newVehicleTaxFee = newVehicleTaxFee / 1000.0D;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "" + newVehicleTaxFee + " * " + "rounfFee (" + vehicle.getMonths() + "/" + 12 + ")" + " *" + purchasePrice + " *" + mileagePercentage + "/" + 100);
            // Months are turned into a two-decimal fraction of a year first. Example: 0.021 *
            // 100000 * roundFee(6/12 = 0.5) * 50 / 100 = 525. Seven months gives roundFee(0.5833)
            // = 0.58.
            newVehicleTaxFee = newVehicleTaxFee * (double)purchasePrice * roundFee((double)vehicle.getMonths() / 12) * mileagePercentage / 100.0D;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + newVehicleTaxFee);
            logger.Debug("taxFee = " + newVehicleTaxFee.ToString() + debugKey);

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "" + newVehicleWeightFee + "+" + newVehicleTaxFee);

            // The total is not rounded in this method.
            double newFees = newVehicleWeightFee + newVehicleTaxFee;

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees.ToString() + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
        #endregion

        #region ProratedCreditFee
        /// <summary>
        /// Mirrors getNewFees for the old registration and stores CREDIT_FEE_BEFORE_ROUND, which is
        /// zero when no months remain or both parts are skipped.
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

            double oldFees = 0;

            // With zero or negative months nothing is looked up and only the zero credit is
            // recorded.
            if (vehicle.getMonths() > 0)
            {

                //***** (Old Vehicle to compute)  *****
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);

                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

                decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
                logger.Debug("purchasePrice = " + purchasePrice.ToString());

                // Vehicle age here is measured to the fee computation date.
                int yearsSincePurchase = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + yearsSincePurchase);
                logger.Debug("YearsInService :: " + yearsSincePurchase.ToString());

                bool calcCADusd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1.0D;
                if (calcCADusd)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, "" + exchangeRate);
                    logger.Debug("exchangeRate = " + exchangeRate.ToString());
                }

                //For Old fee weight fee:
                double oldVehicleWeightFee = 0;
                // A fleet transfer skips the weight fee, so it stays 0 and none of its keys are
                // written.
                if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
                {
                    // JURISDICTION + FEE_TYPE + VEHICLE_TYPE + AXLES + CAREER_TYPE + COMMODITY + PNP_TYPE + EFFECTIVE_DATE + VEHICLE_AGE + EXPIRY_MONTH + ELD
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + "" + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);
                    oldVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + oldVehicleWeightFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, "" + oldVehicleWeightFee + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
                    // Uses the same day count as the new fee, since getNumberOfDays depends only
                    // on the fleet.
                    oldVehicleWeightFee = (oldVehicleWeightFee * getNumberOfDays(vehicle, fleet)) / 365;
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, "" + oldVehicleWeightFee);
                    if (calcCADusd)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "" + oldVehicleWeightFee + " *" + exchangeRate + " * (" + mileagePercentage + "/" + 100 + ")");
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "" + oldVehicleWeightFee + " * (" + mileagePercentage + "/" + 100 + ")");
                    }
                    oldVehicleWeightFee = oldVehicleWeightFee * exchangeRate * mileagePercentage / 100.0D;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + oldVehicleWeightFee);
                    logger.Debug("feeRate = " + oldVehicleWeightFee.ToString() + debugKey);
                }

                // For Old fee tax fee:
                double oldVehicleTaxFee = 0;
                // An add-with-transfer skips the tax fee, but OLD_VEHICLE_TAX_RATE is still
                // written below as 0.
                if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
                {
                    // JURISDICTION + FEE_TYPE + VEHICLE_TYPE + AXLES + CAREER_TYPE + COMMODITY + PNP_TYPE + EFFECTIVE_DATE + VEHICLE_AGE + EXPIRY_MONTH + ELD
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) + getVehicleType(vehicle, true) + "" + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchase + 12 + false);
                    oldVehicleTaxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchase, 12, false);
                    oldVehicleTaxFee = oldVehicleTaxFee / 1000.0D;
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "" + oldVehicleTaxFee + " * roundFee(" + vehicle.getMonths() + "/" + 12 + ")" + " *" + purchasePrice + " *" + mileagePercentage + "/" + 100);
                    // Same per-thousand calculation as the new tax fee, using the vehicle's months
                    // and the rounded travel percentage.
                    oldVehicleTaxFee = oldVehicleTaxFee * (double)purchasePrice * roundFee((double)vehicle.getMonths() / 12) * mileagePercentage / 100.0D;
                }
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + oldVehicleTaxFee);
                logger.Debug("taxFee = " + oldVehicleTaxFee.ToString() + debugKey);

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "" + oldVehicleWeightFee + "+" + oldVehicleTaxFee);

                // Either part may be 0 when its branch was skipped by supplement type.
                oldFees = oldVehicleWeightFee + oldVehicleTaxFee;
            }

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees.ToString() + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        #endregion ProratedFees

        /// <summary>
        /// Rounds to two decimal places, with midpoints going away from zero, by working in
        /// decimal. Example: 0.125 becomes 0.13, not the banker's 0.12. A value outside decimal's
        /// range makes the cast throw OverflowException.
        /// </summary>
        public override double roundFee(double r)
        {
            int decimals = 2;
            decimal amount = decimal.Round((decimal)r, decimals, MidpointRounding.AwayFromZero);
            return (double)amount;
        }
    }
}
