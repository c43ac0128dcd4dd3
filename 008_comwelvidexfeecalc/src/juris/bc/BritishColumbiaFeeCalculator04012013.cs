/*
 * Computes British Columbia new-registration and credit fees for one vehicle, each as a weight fee
 * plus a tax fee, and writes every intermediate figure, rate-lookup key and formula text into the
 * response under HandCalcKeys entries. Both fee methods get rates from the inherited getFeeRate,
 * prorate the weight fee by the fleet's days of coverage from getNumberOfDays and scale it by the
 * rounded travel percentage. When the configuration flag is set, they also scale it by the query's
 * exchange rate. The tax fee applies a per-thousand rate to the purchase price over the fraction
 * of a year, rounded by roundFee, and the final sums are stored unrounded.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using Serilog;

namespace com.welvidex.feecalc.juris.bc
{
	/// <summary>
	/// Overrides new-fee, credit-fee and rounding behaviour of
	/// BritishColumbiaFeeCalculator10012012; anything not overridden here comes from that base
	/// class.
	/// </summary>
	public class BritishColumbiaFeeCalculator04012013 : BritishColumbiaFeeCalculator10012012
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(BritishColumbiaFeeCalculator04012013));

        /// <summary>
        /// Counts the days of coverage from the fleet's effective date through the last day of its
        /// expiry month, inclusive of both ends, with the result capped at 365 only in the exact
        /// 366 case.
        /// </summary>
        private long getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
		{
			DateTime  fleetexpirydate = new DateTime();
			try
			{ 
				// Only FormatException is caught below, so an out-of-range month or year raised by
				// DaysInMonth propagates to the caller.
				int lastdate = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
				
				var lastdateinString = lastdate.ToString();
				var fleetexpirydateinString = fleet.getFleetExpiryMonth().ToString() + "/" + lastdateinString + "/" + fleet.getFleetExpiryYear().ToString();
				
				// The invariant culture reads the string as month/day/year, so month 3 of 2014
				// becomes "3/31/2014", which parses as 31 March 2014.
				fleetexpirydate = Convert.ToDateTime(fleetexpirydateinString, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				// On a parse failure fleetexpirydate keeps its default value of year 1, and the
				// day count below is computed from that.
				logger.Error("Error in BC");
			}
			DateTime strtDate = fleet.getEffectiveDate();
			DateTime endDate = fleetexpirydate;
			TimeSpan span = endDate.Subtract(strtDate);
			// Adding one makes the range inclusive: effective 2013-04-01 to expiry 2014-03-31
			// spans 364 days, giving 365.
			long days = span.Days + 1;
			// A leap-year term such as 2015-04-01 to 2016-03-31 gives 366 and is charged as 365,
			// so a full year is never prorated above the annual rate.
			if (days == 366)
			{
				return 365;
			}
			return days;

		}

		// The following method is for the new formula calculation for NEW fees
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			var debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			
			var maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

			// The raw percentage goes into the response, while the rounded value drives both fee
			// formulas.
			var mileage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileage.ToString());
			mileage = roundPercentageTravel(mileage);
			logger.Debug("After rounding Mileage Percentage = " + mileage);

			System.Decimal purchasePrice = (System.Decimal) vehicle.getPurchasePrice();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
			logger.Debug("purchasePrice = " + purchasePrice);

			// Years in service are measured to the fleet's effective date here and select the row
			// of the tax-rate lookup.
			var yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
			logger.Debug("YearsInService :: " + yearsInService);

			var calcCanadianFeeInUSDollar =
				ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			// A rate of 1.0 leaves fees in Canadian dollars whenever the configuration flag is
			// off.
			double exchangeRate = 1.0;
			if (calcCanadianFeeInUSDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
				logger.Debug("exchangeRate = " + exchangeRate);
			}

            // handling frst fees for BC weight and tax fee


			double feeRate = 0;
			// The recorded key concatenates the same arguments passed to getFeeRate, so it shows
			// exactly what was looked up.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction() + getFeeType(vehicle,fleet,false) +
				getVehicleType(vehicle,false) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
				maximumRegisteredWeight + 12 + false);
			// The false flag to getFeeType and getVehicleType selects the weight-fee table, keyed
			// by maximum registered weight.
			feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, false),
				getVehicleType(vehicle, false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
				maximumRegisteredWeight, 12, false);

			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString());
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate.ToString() + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
			// Prorating example: rate 1200 over 365 days stays 1200, while 182 days gives 1200 *
			// 182 / 365 ≈ 598.36.
			feeRate = (feeRate * getNumberOfDays(vehicle,fleet) / 365);
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString());

			if (calcCanadianFeeInUSDollar)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,  feeRate.ToString() + " *" + exchangeRate + " * (" + mileage + "/" + 100 + ")");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate.ToString()+" * (" + mileage + "/" + 100 + ")");
			}
			
			// Example: 1200 at exchange rate 1.0 and 50 percent travel gives 600.
			feeRate = (feeRate *exchangeRate * mileage / 100);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE,  feeRate.ToString());
			logger.Debug("feeRate = " + feeRate + debugKey);

			double taxFee = 0;
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet, true) + getVehicleType(vehicle, true) + 0 +
				getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + false);					
			
			// The true flag selects the tax table, keyed by years in service instead of weight.
			taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet, true),
				getVehicleType(vehicle, true), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
				yearsInService, 12, false);
			
			// The looked-up value is treated as a rate per thousand, so 20 becomes 0.02.
			taxFee = taxFee / 1000;

			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxFee.ToString() + " * rounfFee ("+vehicle.getMonths()+"/"+12.0+") *"+purchasePrice+" *"+mileage + "/" + 100 );
			// Example: 0.02 * 100000 * roundFee(6 / 12.0 = 0.5) * 50 / 100 gives 500, so the total
			// with the 600 weight fee is 1100.
			taxFee = (taxFee *  (double) purchasePrice * roundFee(vehicle.getMonths()/12.0) *
			                     mileage / 100);
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee.ToString());
			logger.Debug("taxFee = " + taxFee + debugKey);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "+" + taxFee);
			// The sum is left unrounded, as the NEW_FEE_BEFORE_ROUND key indicates.
			var newFees = feeRate + taxFee;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
			VehicleBase vehicle, VehicleFeeResponse response)
		{
			var debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			var supplementType = query.getSupplementType();

			double oldFees = 0;
			// A vehicle with zero or fewer months gets no computation, and the credit stays 0.
			if (vehicle.getMonths() > 0)
			{
				var maximumRegisteredWeight =
					weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

				var mileage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileage.ToString());
				mileage = roundPercentageTravel(mileage);
				logger.Debug("After rounding Mileage Percentage = " + mileage);

				System.Decimal purchasePrice = (System.Decimal) vehicle.getPurchasePrice();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
				logger.Debug("purchasePrice = " + purchasePrice);

				// Unlike getNewFees, years in service here run to the vehicle's fee computation
				// date.
				var yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
				logger.Debug("YearsInService :: " + yearsInService);

				var calcCanadianFeeInUSDollar =
					ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1.0;
				if (calcCanadianFeeInUSDollar)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
					logger.Debug("exchangeRate = " + exchangeRate);
				}

				// handling frst fees for BC weight and tax fee
				double feeRate = 0;
				// For a fleet transfer the weight-fee part is skipped and feeRate stays 0, so the
				// credit is tax only.
				if (!(SupplementServiceTypes.FLEET_TRANSFER.Equals(query.getSupplementType())))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +getFeeType(vehicle,fleet,false) +
						getVehicleType(vehicle,false) + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
						maximumRegisteredWeight + 12 + false);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle,fleet,false),
						getVehicleType(vehicle,false), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						maximumRegisteredWeight, 12, false);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString());
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeRate.ToString() + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
					feeRate = feeRate * getNumberOfDays(vehicle,fleet) / 365;
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString());
					if (calcCanadianFeeInUSDollar)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,  feeRate + " *" + exchangeRate + " * (" + mileage + "/" + 100 + ")");
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + " * (" + mileage + "/" + 100 + ")");
					}
					feeRate = (feeRate *exchangeRate * mileage / 100);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString());
					logger.Debug("feeRate = " + feeRate + debugKey);
				}

				double taxFee = 0;
				// For an add-with-transfer supplement the tax part is skipped, leaving the credit
				// as the weight fee only.
				if (!(SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType)))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() +
						getFeeType(vehicle,fleet,true) +getVehicleType(vehicle,true) + 0 + getCareerType() + CommadityClasses.A + 0 +
						vehicle.getFeeComputationDate() + yearsInService + 12 + false
					);
					taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle,fleet,true),
						getVehicleType(vehicle,true), 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						yearsInService, 12, false);
					taxFee = taxFee / 1000;
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxFee + " * roundFee("+ vehicle.getMonths()+"/"+12.0 +") *" + purchasePrice + " *" + mileage + "/" + 100);
					taxFee = (taxFee * (double) purchasePrice * roundFee(vehicle.getMonths() /12.0) * mileage / 100);
				}

				// Written even when the tax part was skipped, in which case it records 0.
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee.ToString());
				logger.Debug("taxFee = " + taxFee + debugKey);
				
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "+" + taxFee);
				oldFees = feeRate + taxFee;
			}
			
			// Always written, with 0 when the months guard above was not met.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
			logger.Debug("oldFees = " + oldFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/**
         * Everything gets rounded to the nearest hundredth.
         */
		public override double roundFee(double r)
		{
			var roundToPlace = 2;
			// Converting through decimal avoids binary drift at midpoints, so 0.125 becomes 0.13
			// and 7/12 ≈ 0.5833 becomes 0.58; NaN or a value outside decimal's range throws
			// OverflowException on the cast.
			var d = System.Decimal.Round((System.Decimal) r, roundToPlace, System.MidpointRounding.AwayFromZero);
			return (double) d;
		}
	}
}
