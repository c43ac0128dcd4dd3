/*
 * Calculates British Columbia registration fees for a vehicle: a new fee in getNewFees and a
 * credit for the old registration in getCreditFees. Each step writes its input, formula text or
 * value into the response under a HandCalcKeys entry. Both methods follow the same path. They
 * resolve the maximum registered weight, read and round the travel percentage, and prorate the
 * annual weight fee by the fleet's days over the days in its year. Then they apply the percentage
 * and exchange rate and add a purchase-price tax component. The two day counts come from
 * getNumberOfDays and getNumberOfDaysInYear, so changing either changes both fees.
 */
using System;
using System.Globalization;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.bc
{
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;

	/// <summary>
	/// Overrides the new-fee and credit-fee calculations of the parent calculator and both
	/// day-count helpers used in proration.
	/// </summary>
	public class BritishColumbiaFeeCalculator06052020 : BritishColumbiaFeeCalculator01022020 
	{

		private static readonly ILog logger = LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator06052020));

		/// <summary>
		/// Leaves the summed weight fee and tax in NEW_FEE_BEFORE_ROUND without returning anything,
		/// so callers read the result from the response.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKeyStr = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyStr);
			logger.Debug("Query = " + query + debugKeyStr);
			logger.Debug("FleetBase = " + fleet + debugKeyStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyStr);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyStr);
			logger.Debug("VehicleBase = " + vehicle + debugKeyStr);

			// isKilo is passed to both getFeeRate lookups and decides which weight units the old
			// weight group is read in, so it must be set before either.
			int maxWtg = 0;
			bool isKilo = false;

			if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
			{
                maxWtg = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maxWtg.ToString());
                isKilo = true;
            }else
            {
                maxWtg = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxWtg.ToString());
            }
			logger.Debug("maximumRegisteredWeight = " + maxWtg + debugKeyStr);
			
			// The unrounded percentage goes into the response; only the value returned by
			// roundPercentageTravel is used in the fee and tax arithmetic below.
			double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
            
            mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

			string supplementType = query.getSupplementType();
			
            bool weightGroupCheck = false;

            // A vehicle counts as amended if the supplement type is an amend, or if it is combined
            // and the response's own service type is an amend.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // The old weight is read in the same units as maxWtg, so a change of units alone
                // does not make the two weights differ.
                int _oldmaxReg = isKilo ? response.getOldWeightGroup().getWeightInKg(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction()) : response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (_oldmaxReg != maxWtg)
                {
                    // A changed weight group suppresses the tax component further down.
                    weightGroupCheck = true;
                }
            }    

			decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
            logger.Debug("purchasePrice = " + purchasePrice);

			// Years are counted up to the fleet effective date and passed to getFeeRate in the
			// weight slot, so they select the tax rate row.
			int yearsSincePurchase = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchase.ToString());
			logger.Debug("YearsInService :: " + yearsSincePurchase);

			bool isCalcCanadianFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

			// Stays 1.0 unless fees are to be shown in US dollars, so the later multiplication
			// leaves Canadian amounts unchanged.
			double exchangeRate = 1.0;
			if (isCalcCanadianFeeInUSDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
				logger.Debug("exchangeRate = " + exchangeRate);
			}


			double feeWeightGroup = 0.0;
			int daysInYear = getNumberOfDaysInYear(vehicle, fleet);
            // Records the lookup arguments concatenated without separators, mirroring the
            // getFeeRate call on the next line so the response shows which rate row was used.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWtg + 12 + false);
			double baseWeightGroup = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWtg, 12, false, isKilo);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, baseWeightGroup.ToString());
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, baseWeightGroup + "*" + getNumberOfDays(vehicle, fleet) + "/" + daysInYear);

			// For example, an annual rate of 1000 over 181 days in a 365-day year gives 1000 * 181
			// / 365 = about 495.89.
			baseWeightGroup = baseWeightGroup * getNumberOfDays(vehicle, fleet) / (double) daysInYear;
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, baseWeightGroup.ToString());
            
            if (isCalcCanadianFeeInUSDollar)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee(" + baseWeightGroup + " *(" + mileagePercentage + "/" + 100 + "))*" + exchangeRate);
            }else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee(" + baseWeightGroup + " * (" + mileagePercentage + "/" + 100 + "))");
            }   
                
            // The prorated fee is scaled by the percentage and rounded before conversion. For
            // example, 495.89 at 50 percent gives 247.945 before roundFee, and that result is then
            // multiplied by the exchange rate.
            feeWeightGroup = roundFee(baseWeightGroup * (mileagePercentage/100d)) * exchangeRate;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeWeightGroup.ToString());
            // A second roundFee is needed because multiplying by the exchange rate can add
            // fractional digits after the first rounding.
            feeWeightGroup = roundFee(feeWeightGroup);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeWeightGroup.ToString());
			logger.Debug("feeRate = " + feeWeightGroup + debugKeyStr);

			double taxFee = 0.0;
			// Tax is charged only when the supplement is not a weight change and the amend check
			// found no weight group change; otherwise taxFee stays 0.
			if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !weightGroupCheck)
			{
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) + getVehicleType(vehicle, true) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchase + 12 + false);
				taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchase, 12, false, isKilo);
                taxFee /= 1000; // rate / $1,000
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxFee + " * roundFee (" + vehicle.getMonths() + "/" + 12.0 + ") *" + purchasePrice + " *" + mileagePercentage + "/" + 100);
                // For example, a table value of 20 becomes 0.02 per dollar, and with a price of
                // 50000, 6 months and 50 percent it gives 0.02 * 50000 * 6 / 12 * 50 / 100 = 250.
                taxFee = taxFee * (double) purchasePrice * vehicle.getMonths() / (double) 12 * mileagePercentage/100;  
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee.ToString());
                taxFee = roundFee(taxFee);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee.ToString());
                logger.Debug("taxFee = " + taxFee + debugKeyStr);
            }

			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeWeightGroup + "+" + taxFee);
			// The weight fee and tax are each rounded already, but their sum is stored as the
			// before-round figure for later handling.
			double newFees = feeWeightGroup + taxFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees + debugKeyStr);

			logger.Debug("VehicleFeeResponse = " + response + debugKeyStr);
			logger.Debug("EXIT" + debugKeyStr);
		}
		
		/// <summary>
		/// Mirrors getNewFees for the old registration, using old-vehicle keys, and leaves the
		/// credit in CREDIT_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKeyStr = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyStr);
			logger.Debug("Query = " + query + debugKeyStr);
			logger.Debug("FleetBase = " + fleet + debugKeyStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyStr);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyStr);
			logger.Debug("VehicleBase = " + vehicle + debugKeyStr);

			string supplementType = query.getSupplementType();
			

			double oldFees = 0.0;
			// With zero or negative months nothing is calculated, and the credit recorded below is
			// 0.
			if (vehicle.getMonths() > 0)
			{
                int maxWtg = 0;
                bool isKilo = false;

                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    maxWtg = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maxWtg.ToString());
                    isKilo = true;
                }else
                {
                    maxWtg = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxWtg.ToString());
                }
				logger.Debug("maximumRegisteredWeight = " + maxWtg + debugKeyStr);
				

				double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
                
                mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

                bool weightGroupCheck = false;

                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    // Both weights are read with getWeight, not getWeightInKg, whatever the
                    // kilogram setting, and they come from the response's new and old vehicles
                    // rather than the vehicle argument.
                    int _weight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int _oldmaxReg = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (_oldmaxReg != _weight)
                    {
                        weightGroupCheck = true;
                    }
                }    

				decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
                logger.Debug("purchasePrice = " + purchasePrice);

				// Unlike getNewFees, years are counted up to the vehicle's fee computation date,
				// which can select a different tax rate row.
				int feeComputationYears = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, feeComputationYears.ToString());
				logger.Debug("YearsInService :: " + feeComputationYears);

				bool isCalcCanadianFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

				double exchangeRate = 1.0;
				if (isCalcCanadianFeeInUSDollar)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
					logger.Debug("exchangeRate = " + exchangeRate);
				}

				
				int daysInYear = getNumberOfDaysInYear(vehicle, fleet);
                double feeWeightGroup = 0.0;
				// A fleet transfer, matched here by exact case-sensitive Equals, earns no
				// weight-fee credit, so feeWeightGroup stays 0.
				if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
				{
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWtg + 12 + false);
					feeWeightGroup = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWtg, 12, false, isKilo);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeWeightGroup.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeWeightGroup + "*" + getNumberOfDays(vehicle, fleet) + "/" + daysInYear);

					// Uses the same day counts as the new fee, so the credit is prorated over the
					// same fleet period.
					feeWeightGroup = feeWeightGroup * getNumberOfDays(vehicle, fleet) / (double) daysInYear;
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, feeWeightGroup.ToString());
                    if (isCalcCanadianFeeInUSDollar)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee(" + feeWeightGroup + " *(" + mileagePercentage + "/" + 100 + "))*" + exchangeRate);
                    }else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee(" + feeWeightGroup + " * (" + mileagePercentage + "/" + 100 + "))");
                    }   
                    
                    // The credit is rounded, converted and rounded again, in the same order as the
                    // new weight fee.
                    feeWeightGroup = roundFee(feeWeightGroup * mileagePercentage / (double) 100) * exchangeRate;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeWeightGroup.ToString());
                    feeWeightGroup = roundFee(feeWeightGroup);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeWeightGroup.ToString());
					logger.Debug("feeRate = " + feeWeightGroup + debugKeyStr);
				}

				double taxFee = 0.0;
				// The tax credit is excluded for add-with-transfer, amend, delete and fleet
				// transfer supplements. It is also excluded for combined supplements whose service
				// type is delete or amend, or whose business service is a plate transfer.
				if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER,SupplementServiceTypes.AMEND_VEHICLE,SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE)) || (StringUtils.equalsIgnoreCase(supplementType,SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(),ServiceTypes.PLATE_TRANSFER))))
				{
                    // Inside the allowed types, a weight change or a changed weight group still
                    // removes the tax credit, as in getNewFees.
                    if(!(StringUtils.equalsIgnoreCaseOr(supplementType,SupplementServiceTypes.WEIGHT_CHANGE)||weightGroupCheck))
                    {                
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) + getVehicleType(vehicle, true) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + feeComputationYears + 12 + false);
                        taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), feeComputationYears, 12, false, isKilo);
                        taxFee /= 1000;  // rate / $1,000

                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxFee + " * roundFee(" + vehicle.getMonths() + "/" + 12.0 + ") *" + purchasePrice + " *" + mileagePercentage + "/" + 100);
						taxFee = taxFee * (double) purchasePrice * vehicle.getMonths() / (double) 12 * mileagePercentage / (double) 100;
                    }    
                }
				// Stored and rounded outside the conditions, so a suppressed tax still records 0
				// under these keys.
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString());
                taxFee = roundFee(taxFee);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFee.ToString());
                logger.Debug("taxFee = " + taxFee + debugKeyStr);

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeWeightGroup + "+" + taxFee);
				oldFees = feeWeightGroup + taxFee;
			}
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
			logger.Debug("oldFees = " + oldFees + debugKeyStr);

			logger.Debug("VehicleFeeResponse = " + response + debugKeyStr);
			logger.Debug("EXIT" + debugKeyStr);
		}

		/// <summary>
		/// Returns 366 if the walk from the fleet effective date reaches a date in February of a
		/// leap year before the last day of the expiry month; otherwise it returns 365.
		/// </summary>
		protected virtual int getNumberOfDaysInYear(VehicleBase vehicle, FleetBase fleet)
		{
			bool result = false;
			DateTime thisDate = fleet.FleetEffectiveDate;
			// The end point is the last calendar day of the fleet's expiry month, the same end
			// point getNumberOfDays uses.
			DateTime lastDay = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));

			// Dates before February jump to February 1 of the same year and later dates to
			// February 1 of the next year. For example, an effective date of 2023-06-15 with
			// expiry in May 2024 moves to 2024-02-01, which is in a leap year, so the method
			// returns 366.
			while (thisDate < lastDay)
			{
				if (thisDate.Month == 2)
				{
					if (DateTime.IsLeapYear(thisDate.Year))
					{
						result = true;
						break;
					}
					else
					{
						// A February in a non-leap year moves one year on, still in February, so
						// each later February is tested until lastDay is passed.
						thisDate = thisDate.AddYears(1);
					}
				}
				else
				{
					// For example, an effective date of 2023-03-01 with expiry in January 2024
					// moves to 2024-02-01. That date is not before 2024-01-31, so the loop stops
					// and 365 is returned.
					if (thisDate.Month < 2)
					{
						thisDate = new DateTime(thisDate.Year, 2, 1);
					}
					else
					{
						thisDate = new DateTime(thisDate.Year + 1, 2, 1);
					}
				}
			}


			if (result)
			{
				return 366;
			}
			else
			{
				return 365;
			}

		}

        /// <summary>
        /// Counts the days, inclusive of both ends, from the fleet effective date to the last day
        /// of the expiry month.
        /// </summary>
        protected override long getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
        {
            DateTime effectiveDate;
            DateTime expiryDate;
            expiryDate = default (DateTime);

            try
            {
                int expiryYear = fleet.getFleetExpiryYear();
                int expiryMonth = fleet.getFleetExpiryMonth();
                int expiryDay = DateTime.DaysInMonth(expiryYear, expiryMonth);
                string expiryDayAsString = expiryDay.ToString();
                // Builds a month/day/year string that the invariant culture parses as month first,
                // for example "12/31/2024".
                string expiryDateAsString = expiryMonth.ToString() + "/" + expiryDayAsString + "/" + expiryYear;
                expiryDate = Convert.ToDateTime(expiryDateAsString, CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                logger.Error("Error in BC");
            }

            effectiveDate = fleet.getEffectiveDate();

            var diffDay = 0;

            // Days truncates any partial day, so a time of day on the effective date can reduce
            // the count by one.
            TimeSpan diff = expiryDate - effectiveDate;

            // Adding one counts both end dates. For example, 2024-01-01 to 2024-12-31 differs by
            // 365 days and returns 366.
            diffDay = diff.Days + 1;

            return diffDay;
        }

    }

}
