/*
 * Computes British Columbia vehicle registration fees for a fleet supplement in two parts, a
 * weight fee and a purchase-price tax, both for the new vehicle's charge and for the old vehicle's
 * credit. Each fee method looks up rates through the inherited getFeeRate, prorates the weight fee
 * by the day count from getNumberOfDays, and scales both parts by the jurisdiction's travel
 * percentage and, when a config flag is set, the query's exchange rate. Every intermediate value,
 * lookup key and formula string is written into the VehicleFeeResponse, which is the methods' only
 * output, and the totals are stored unrounded. For amend supplements both methods read vehicles
 * and weight groups already held by that response, so they must be set before the call.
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
	/// Inherits the 2013 British Columbia calculator; roundFee, getNewFees and getCreditFees
	/// override it, while getNumberOfDays is declared here as virtual.
	/// </summary>
	public class BritishColumbiaFeeCalculator05012014 : BritishColumbiaFeeCalculator05012013
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator05012014));

		/// <summary>
		/// Counts the days from the fleet effective date through the last day of the expiry month,
		/// both included. Example: effective 2014-03-01 with expiry 2/2015 gives 2015-02-28, a
		/// difference of 364 days, plus one, 365.
		/// </summary>
		protected virtual long getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
		{
			System.DateTime expirDate = default(System.DateTime);
			try
			{
				// DaysInMonth supplies the last day, e.g. 29 for February 2016; an out-of-range
				// month or year throws ArgumentOutOfRangeException, which the catch below does not
				// handle.
				int expirDay = System.DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
				string strExpiryDay = expirDay.ToString();

				string expirDateStr = fleet.getFleetExpiryMonth().ToString() + "/" + strExpiryDay + "/" +
					fleet.getFleetExpiryYear().ToString();
				// The string is month/day/year, the order the invariant culture parses.
				expirDate = Convert.ToDateTime(expirDateStr, CultureInfo.InvariantCulture);
			}
			catch (System.FormatException)
			{
				// On a FormatException only a log entry is written and expirDate keeps
				// default(DateTime).
				logger.Error("Error in BC");
			}

			System.DateTime effDt = fleet.getEffectiveDate();

			System.DateTime endDt = expirDate;

			TimeSpan dateDiff = endDt - effDt;
			// Days drops any partial day, and adding one counts both the effective day and the
			// expiry day.
			long days = dateDiff.Days + 1;
			// A span that contains February 29, e.g. 2015-03-01 to 2016-02-29, yields 366 and is
			// capped to 365 so a full leap-year term prorates as one full year.
			if (days == 366)
			{
				return 365;
			}

			return days;
		}

		/**
		 * This created to be used for B.C
		 */
		public override double roundFee(double r)
		{
			// Rounds to cents with halves away from zero, so 0.125 becomes 0.13 where banker's
			// rounding would give 0.12; the cast to decimal throws OverflowException for NaN,
			// infinity or values beyond decimal range.
			int scale = 2;
			decimal bd = decimal.Round((decimal) r, scale,
							System.MidpointRounding.AwayFromZero);
			return (double) bd;
		}

		/// <summary>
		/// Fills the new-vehicle hand-calculation entries and ends with NEW_FEE_BEFORE_ROUND
		/// holding weightFee plus taxFee; nothing is returned.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);

			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + key);


			// The raw percentage is recorded before roundPercentageTravel, and the rounded value
			// is used in all later math and formula strings.
			double percentTravellType = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentTravellType.ToString() ?? ""));
			percentTravellType = roundPercentageTravel(percentTravellType);
			logger.Debug("After rounding Mileage Percentage = " + percentTravellType);

			string serviceType = query.getSupplementType();
			bool higherWeightGroup = false;
			// Because && binds tighter than ||, this reads as AMEND_VEHICLE, or COMBINED where the
			// response's own service type is AMEND_VEHICLE.
			if (StringUtils.equalsIgnoreCaseOr(serviceType, com.welvidex.feecalc.constants.SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(serviceType, com.welvidex.feecalc.constants.SupplementServiceTypes.COMBINED) &&
				StringUtils.equalsIgnoreCase(response.getServiceType(), com.welvidex.feecalc.constants.SupplementServiceTypes.AMEND_VEHICLE))
			{
				int oldMaximumRegisteredWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				// Set whenever the old and new maximum weights differ, in either direction; it
				// suppresses the tax part below.
				if (!(oldMaximumRegisteredWeight == maximumRegisteredWeight))
				{
					higherWeightGroup = true;
				}
			}
			decimal purchasePrice = new decimal(vehicle.getPurchasePriceCad());
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
			logger.Debug("purchasePrice = " + purchasePrice);

			// Years since purchase, measured to the fleet effective date, go to getFeeRate in the
			// slot where the weight fee passes the maximum weight.
			int yrs = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrs + "");
			logger.Debug("YearsInService :: " + yrs);

			bool isCalcCanFeeInUSD = com.welvidex.feecalc.util.ConfigManager.getBooleanValue(com.welvidex.feecalc.util.ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

			// Left at 1.0 unless the config flag is set, which keeps the multiplications below
			// neutral.
			double exchangeRate = 1.0;
			if (isCalcCanFeeInUSD)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
				logger.Debug("exchangeRate = " + exchangeRate);

			}

			// CALCULATION WEIGHT TAX
			double weightFee = 0.0;
			// The key is the same arguments as the getFeeRate call below, concatenated without
			// separators, so the rate lookup can be traced.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);
			weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);

			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (weightFee.ToString() ?? ""));
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, (weightFee + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365));
			// Here the year 365 should come from dateEffective donot confuse
			// with expiry date
			weightFee = (weightFee * getNumberOfDays(vehicle, fleet) / 365.0);
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, (weightFee.ToString() ?? ""));
			if (isCalcCanFeeInUSD)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, weightFee + " *" + exchangeRate + " * (" + percentTravellType + "/" + 100 + ")");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, (weightFee + " * (" + percentTravellType + "/" + 100 + ")"));

			}
			// Continuing the example, 598.36 at 40 percent with exchange rate 1.0 gives about
			// 239.34.
			weightFee = weightFee * percentTravellType / 100.0 * exchangeRate;
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, (weightFee.ToString() ?? ""));

			logger.Debug("feeRate = " + weightFee + key);

			// CALCULATION TAX RATE
			double taxFee = 0.0;
			// The tax stays 0 for WEIGHT_CHANGE or a changed weight group, and
			// NEW_VEHICLE_TAX_RATE is then not written.
			if (!StringUtils.equalsIgnoreCaseOr(serviceType, com.welvidex.feecalc.constants.SupplementServiceTypes.WEIGHT_CHANGE) && !higherWeightGroup)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) + getVehicleType(vehicle, true) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrs + 12 + false);

				taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrs, 12, false);
				// Dividing the looked-up rate by 1000 before multiplying by the price applies it
				// per thousand of purchase price.
				taxFee = taxFee / 1000.0;
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxFee + " * rounfFee (" + vehicle.getMonths() + "/" + 12.00 + ") *" + purchasePrice + " *" + percentTravellType + "/" + 100);
				// Example: rate 5 becomes 0.005; with price 50000, 6 months and 40 percent, 0.005
				// * 50000 = 250, * 6 / 12 = 125, * 0.4 = 50. No exchange rate is applied to this
				// part.
				taxFee = taxFee * (double) purchasePrice * vehicle.getMonths() / 12.0 * percentTravellType / 100.0;
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, (taxFee.ToString() ?? ""));
				logger.Debug("taxFee = " + taxFee + key);
			}

			response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFee + "+" + taxFee);

			// The sum is left unrounded; roundFee is not called in this method.
			double newFees = weightFee + taxFee;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
			logger.Debug("newFees = " + newFees + key);
			logger.Debug("VehicleFeeResponse = " + response + key);
			logger.Debug("EXIT" + key);
		}

		/// <summary>
		/// Mirrors getNewFees for the old vehicle's credit, writing OLD_ entries and
		/// CREDIT_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);

			string serviceType = query.getSupplementType();
			double oldFees = 0.0;

			// With zero or negative months the whole block is skipped and the credit stays 0.
			if (vehicle.getMonths() > 0)
			{
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + key);

				double percentTravellType = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentTravellType.ToString() ?? ""));
				percentTravellType = roundPercentageTravel(percentTravellType);
				logger.Debug("After rounding Mileage Percentage = " + percentTravellType);

				bool higherWeightGroup = false;
				// Same grouping as in getNewFees, but the comparison uses the new and old vehicles
				// held in the response, not the vehicle argument.
				if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
				{
					int newMaximumRegisteredWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int oldMaximumRegisteredWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

					if (!(oldMaximumRegisteredWeight == newMaximumRegisteredWeight))
					{
						higherWeightGroup = true;
					}

				}

				decimal purchasePrice = new decimal(vehicle.getPurchasePriceCad());
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
				logger.Debug("purchasePrice = " + purchasePrice);

				// Years are measured to the vehicle's fee computation date here, not to the fleet
				// effective date as in getNewFees.
				int yrs = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());

				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrs + "");
				logger.Debug("YearsInService :: " + yrs);

				bool isCalcCanFeeInUSD = com.welvidex.feecalc.util.ConfigManager.getBooleanValue(com.welvidex.feecalc.util.ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

				double exchangeRate = 1.0;
				if (isCalcCanFeeInUSD)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
					logger.Debug("exchangeRate = " + exchangeRate);

				}

				// CALCULATION WEIGHT TAX
				double weightFee = 0.0;

				// A case-sensitive Equals on the query's supplement type, unlike the StringUtils
				// checks; a matching fleet transfer gets no weight credit.
				if (!SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType()))
				{

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, false) + getVehicleType(vehicle, false) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);

					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false), getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (weightFee.ToString() ?? ""));
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, (weightFee + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365));
					// Here the year 365 should come from dateEffective donot confuse
					// with expiry date
					weightFee = (weightFee * getNumberOfDays(vehicle, fleet) / 365.0);
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, (weightFee.ToString() ?? ""));
					if (isCalcCanFeeInUSD)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFee + " *" + exchangeRate + " * (" + percentTravellType + "/" + 100 + ")");
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, (weightFee + " * (" + percentTravellType + "/" + 100 + ")"));

					}
					weightFee = (weightFee * percentTravellType / 100.0 * exchangeRate);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (weightFee.ToString() ?? ""));

					logger.Debug("feeRate = " + weightFee + key);
				}

				// CALCULATION TAX RATE
				double taxFee = 0.0;
				// The tax credit applies only outside these four service types; since
				// AMEND_VEHICLE is excluded, higherWeightGroup can only stop it for COMBINED.
				if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER))
				{

					if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && !higherWeightGroup)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) + getVehicleType(vehicle, true) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrs + 12 + false);

						taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true), getVehicleType(vehicle, true), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrs, 12, false);
						taxFee = taxFee / 1000.0;
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxFee + " * roundFee(" + vehicle.getMonths() + "/" + 12.00 + ") *" + purchasePrice + " *" + percentTravellType + "/" + 100);
						taxFee = (taxFee * (double) purchasePrice * vehicle.getMonths() / 12.0 * percentTravellType / 100.0);
					}
				}

				// Written even when the tax was skipped, then holding 0.
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, (taxFee.ToString() ?? ""));
				logger.Debug("taxFee = " + taxFee + key);


				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFee + "+" + taxFee);

				// The credit total stays unrounded, like the new fee total.
				oldFees = weightFee + taxFee;
			}

			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString() ?? ""));
			logger.Debug("oldFees = " + oldFees + key);
			logger.Debug("VehicleFeeResponse = " + response + key);
			logger.Debug("EXIT" + key);
		}
	}
}
