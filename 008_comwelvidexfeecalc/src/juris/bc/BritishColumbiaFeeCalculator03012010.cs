/*
 * Computes British Columbia registration fees for one vehicle: getNewFees for the new registration
 * and getCreditFees for the credit on the old one. Each fee is a weight fee plus a tax fee. The
 * weight fee is a table rate looked up by maximum gross weight, prorated over the days left in the
 * fleet's expiry month, then scaled by the exchange rate and the travel percentage. The tax fee is
 * a per-thousand rate looked up by years since purchase, applied to the purchase price, the
 * rounded months fraction and the travel percentage. Each input, lookup key, formula text and
 * intermediate value is written to the response under a HandCalcKeys entry.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.bc
{
    /// <summary>
    /// Rate lookup, fee and vehicle type codes, carrier type, travel-percentage rounding and the
    /// years-since-purchase count all come from the inherited calculator; this class overrides only
    /// the fee assembly and roundFee.
    /// </summary>
    public class BritishColumbiaFeeCalculator03012010 : BritishColumbiaFeeCalculator01012000
	{		
		/// <summary>
		/// One static logger is shared by every instance of this calculator.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator03012010));
		
		/// <summary>
		/// Counts the days, both ends included, from the vehicle's fee computation date through the
		/// last day of the fleet's expiry month. A full-year span is capped at 365, and both fee
		/// methods divide the result by 365.
		/// </summary>
		private Int64 getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
		{
            DateTime doubloonsEndDate = new DateTime();
            try
            {
                // The number of days in the expiry month is also its last day; for example, month
                // 2 of a leap year gives 29.
                int daysInFleetApprovalMonth = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());

                string doubloonsStartDate = daysInFleetApprovalMonth.ToString();
                // For expiry month 6 this builds "6/30/" followed by the expiry year, which then
                // parses as the last day of that month.
                string key = fleet.getFleetExpiryMonth().ToString() + "/" + doubloonsStartDate + "/" + fleet.getFleetExpiryYear().ToString();
                // The date string is built as month/day/year and parsed with the invariant
                // culture, so it does not depend on the current culture's date format.
                doubloonsEndDate = Convert.ToDateTime(key, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                // If parsing fails, the error is only logged and the end date keeps DateTime's
                // default value.
                logger.Error("Error in BC");
            }

            DateTime doubloonsStartDateAfterConvPattern = vehicle.getFeeComputationDateAsDate();
            DateTime doubloonsEndDateAftConvPattern = doubloonsEndDate;

            // Calculating number of days. 
            TimeSpan goldDabloons = doubloonsEndDateAftConvPattern - doubloonsStartDateAfterConvPattern;
            // Adding 1 counts the start day as well. A span from the first day of month 7 to the
            // last day of month 6 a year later gives 365, or 366 when it crosses a leap day, and
            // the 366 case is returned as 365.
            Int64 piecesOfEight = goldDabloons.Days + 1;
            if (piecesOfEight == 366)
            {
                return 365;
            }

            return piecesOfEight;
		}
		
		/// <summary>
		/// Fills the NEW_ entries of the response and finishes with the unrounded total in
		/// NEW_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + ((query == null) ? null : query.ToString()) + debugKey);
            logger.Debug("FleetBase = " + ((fleet == null) ? null : fleet.ToString()) + debugKey);
            logger.Debug("Jurisdiction = " + ((jurisdiction == null) ? null : jurisdiction.ToString()) + debugKey);
            logger.Debug("WeightGroup = " + ((weightGroup == null) ? null : weightGroup.ToString()) + debugKey);
            logger.Debug("VehicleBase = " + ((vehicle == null) ? null : vehicle.ToString()) + debugKey);

            // The maximum registered weight comes from the vehicle's weight group number in this
            // jurisdiction, and it later selects the weight-fee table row.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);


            //Percentage of Calculation
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            
            // The raw travel percentage is recorded before roundPercentageTravel runs; every
            // calculation below uses the rounded value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");

            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            //Purchase price
            decimal purchasePrice = (decimal)vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");

            logger.Debug("purchasePrice = " + purchasePrice);

            // For a new fee, years since purchase are counted up to the fleet's effective date.
            int yearsSincePurcahse = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());

            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurcahse.ToString());

            logger.Debug("YearsInService :: " + yearsSincePurcahse);

            // When the configuration flag is off, the exchange rate stays 1, so the multiplication
            // below leaves the fee unchanged and the formula text leaves the rate out.
            bool isCalcInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exhangeRate = 1;
            if (isCalcInUSDollar)
            {
                exhangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exhangeRate.ToString() ?? "");

                logger.Debug("exchangeRate = " + exhangeRate);
            }
            
            double feeRate = 0;
            
            // The recorded key joins the lookup arguments of the next call in the same order, so
            // the hand calculation shows which table row was used.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + 0.ToString() + getCareerType() + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + 12.ToString() + false.ToString());
            // The weight fee passes false to the type lookups and uses the maximum registered
            // weight as the table value.
            feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                maximumRegisteredWeight, 12, false);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");

            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
            // Example: a rate of 1200 with 183 days gives 1200 * 183 / 365 = 601.64.
            feeRate = feeRate * getNumberOfDays(vehicle, fleet) / 365d;
            response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString() ?? "");

            if (isCalcInUSDollar)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + " *" + exhangeRate + " * (" + mileagePercentage + "/" + 100 + ")");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + " *(" + mileagePercentage + "/" + 100 + ")");
            }
            // Continuing the example with an exchange rate of 1 and 50 percent travel: 601.64 * 1
            // * 50 / 100 = 300.82.
            feeRate = (feeRate * exhangeRate * mileagePercentage) / 100d;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");

            logger.Debug("feeRate = " + feeRate + debugKey);
			
			double taxFee = 0;
			
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) + getVehicleType(vehicle, true) + 0.ToString() + getCareerType() + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsSincePurcahse.ToString() + 12.ToString() + false.ToString());
			// The tax lookup passes true to the type lookups and puts years since purchase in the
			// slot the weight fee used for weight.
			taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurcahse, 12, false);
            // The table value is per thousand, so 20 becomes 0.02.
            taxFee = taxFee / 1000d;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxFee + " * rounfFee (" + vehicle.getMonths() + "/" + 12d + ") *" + purchasePrice + " *" + mileagePercentage + "/" + 100);
            // Example: 0.02 * 50000 purchase price * roundFee(6 / 12) = 0.5 * 50 / 100 gives 250;
            // with 7 months the fraction 0.5833 rounds to 0.58 first.
            taxFee = (taxFee * (double)purchasePrice * roundFee(vehicle.getMonths() / 12d) * mileagePercentage) / 100d;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee.ToString() ?? "");
            logger.Debug("taxFee = " + taxFee + debugKey);
            
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "+" + taxFee);
            // The sum is stored unrounded; no rounding is applied to it here.
            double newFees = (feeRate + taxFee);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + ((response == null) ? null : response.ToString()) + debugKey);
            logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Fills the OLD_ and CREDIT_ entries of the response for the fee being credited back,
		/// using the old travel percentage.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + ((query == null) ? null : query.ToString()) + debugKey);
            logger.Debug("FleetBase = " + ((fleet == null) ? null : fleet.ToString()) + debugKey);
            logger.Debug("Jurisdiction = " + ((jurisdiction == null) ? null : jurisdiction.ToString()) + debugKey);
            logger.Debug("WeightGroup = " + ((weightGroup == null) ? null : weightGroup.ToString()) + debugKey);
            logger.Debug("VehicleBase = " + ((vehicle == null) ? null : vehicle.ToString()) + debugKey);

            string supplementType = query.getSupplementType();

            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

            double mileagePercentage = jurisdiction.getPercentTravelOld();

            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");

            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            decimal purchasePrice = (Decimal)vehicle.getPurchasePrice();
            response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");

            logger.Debug("purchasePrice = " + purchasePrice);

            // Unlike new fees, years since purchase run to the vehicle's fee computation date.
            int yearsSincePurcahse = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());

            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurcahse.ToString());

            logger.Debug("YearsInService :: " + yearsSincePurcahse);

            bool isCalcInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exhangeRate = 1;
            if (isCalcInUSDollar)
            {
                exhangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exhangeRate.ToString() ?? "");

                logger.Debug("exchangeRate = " + exhangeRate);
            }

            double feeRate = 0;

            // For a fleet transfer supplement the weight fee is skipped, so feeRate stays 0, none
            // of the OLD_ weight entries are set, and the credit is the tax fee alone.
            if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + 0.ToString() + getCareerType() + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + 12.ToString() + false.ToString());
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, 12, false);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");

                response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
                feeRate = feeRate * getNumberOfDays(vehicle, fleet) / 365d;

                response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString() ?? "");

                if (isCalcInUSDollar)
                {

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + " *" + exhangeRate + " * (" + mileagePercentage + "/" + 100 + ")");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + " *(" + mileagePercentage + "/" + 100 + ")");
                }
                feeRate = (feeRate * exhangeRate * mileagePercentage) / 100d;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");

                logger.Debug("feeRate = " + feeRate + debugKey);
            }

            double taxFee = 0;
			// For an add-with-transfer supplement the tax fee is skipped and stays 0.
			if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) + getVehicleType(vehicle, true) + 0.ToString() + getCareerType() + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsSincePurcahse.ToString() + 12.ToString() + false.ToString());
                taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurcahse, 12, false);
                taxFee = taxFee / 1000;

                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxFee + " * roundFee(" + vehicle.getMonths() + "/" + 12d + ") *" + purchasePrice + " *" + mileagePercentage + "/" + 100);

                taxFee = (taxFee * (double)purchasePrice * roundFee(vehicle.getMonths() / 12d) * mileagePercentage) / 100;
            }
            // This entry is written in both cases and holds 0 when the tax step was skipped.
            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString() ?? "");

            logger.Debug("taxFee = " + taxFee + debugKey);
            
            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "+" + taxFee);
            // Example: a credit weight fee of 300.82 plus a tax fee of 250 gives 550.82, stored
            // unrounded.
            double oldFees = (feeRate + taxFee);
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            
            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + ((response == null) ? null : response.ToString()) + debugKey);
            logger.Debug("EXIT" + debugKey);
		}
		
		/// <summary>
		/// Rounds to two decimal places, with midpoint values rounded away from zero; both fee
		/// methods use it for the months-over-twelve fraction.
		/// </summary>
		public override double roundFee(double r)
		{
			int decPlaces = 2;
            // Converting to decimal first lets the midpoint rule apply to decimal digits: 0.125
            // becomes 0.13 here, where rounding half to even would give 0.12.
            decimal value = decimal.Round(Convert.ToDecimal(r), decPlaces, MidpointRounding.AwayFromZero);
            return (double)value;
		}
	}
}
