/*
 * Computes the Quebec new-registration fee and the old-registration credit for a vehicle by
 * filling hand-calculation keys in the response. Both fee methods read the currency flag and rate,
 * record and round the travel percentage, and get a base rate from getFeeRate, keyed by weight
 * group or unladen weight. They then prorate that rate by the percentage and round it once with
 * roundToFive before applying the exchange rate. The rounding helpers are pure functions, and the
 * static logger is the only field.
 */
using System;
using com.welvidex.feecalc;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.juris.qc;

namespace com.welvidex.feecalc.juris.qc
{
	/// <summary>
	/// getFeeRate, getWgt, getFeeType, getVehicleType, roundPercentageTravel and debugKey are used
	/// via this but declared elsewhere in the base class chain.
	/// </summary>
	public class QuebecFeeCalculator05012014 : QuebecFeeCalculator01012014
	{

		/// <summary>
		/// A per-class logger for the trace output of getNewFees and getCreditFees.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(QuebecFeeCalculator05012014));

		/// <summary>
		/// The empty override means this class adds nothing to the response here.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{

		}

		/// <summary>
		/// The step depends on the amount: 0.05 under 10, 0.10 under 25, 0.25 under 100, and 1 at
		/// 100 or more. Each band divides by its step, rounds, and multiplies back.
		/// </summary>
		public double roundToFive(double r)
		{
			// Negatives land here too. Example: 3.12 / 0.05 = 62.4, which rounds to 62, giving
			// 3.10.
			if (r < 10)
			{
				r = roundToNearestDollar(r / 0.05) * 0.05;
			}

			// The ifs are independent, so a value pushed to 10 by the band above is re-checked.
			// Example: 12.36 / 0.10 = 123.6, which rounds to 124, giving 12.4.
			if (r >= 10 && r < 25)
			{
				r = roundToNearestDollar(r / 0.10) * 0.1;
			}

			// Example: 30.4 / 0.25 = 121.6, which rounds to 122, giving 30.5.
			if (r >= 25 && r < 100)
			{
				r = roundToNearestDollar(r / 0.25) * 0.25;
			}

			// Example: 150.5 becomes 151, because halves round away from zero.
			if (r >= 100)
			{
				r = roundToNearestDollar(r / 1.0) * 1;
			}

			return r;
		}

		/// <summary>
		/// Rounds to two decimals through decimal, so a double such as 2.345 rounds to 2.35. The
		/// cast throws OverflowException for NaN, infinity or values beyond the decimal range.
		/// </summary>
		public override double roundFee(double r)
		{
			int precision = 2;
			decimal result = Math.Round((decimal)r, precision, MidpointRounding.AwayFromZero);
			return (double)result;
		}

		/// <summary>
		/// Rounds halves away from zero, so 0.5 gives 1 and -0.5 gives -1. roundToFive depends on
		/// this for its midpoint cases.
		/// </summary>
		public double roundToNearestDollar(double r)
		{
			int precision = 0;
			decimal result = Math.Round((decimal)r, precision, MidpointRounding.AwayFromZero);
			return (double)result;
		}

		/// <summary>
		/// Writes the NEW_* hand-calc keys and stores the prorated fee under NEW_FEE_BEFORE_ROUND.
		/// Nothing is returned.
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

			// When conversion is off, the rate stays 1.0 and NEW_EXCHANGE_RATE is not set.
			bool useCanadianCurrency = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1.0;

			if (useCanadianCurrency)
			{

				//exchange rate
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}

			//mileage percentage
			double percentageTravel = jurisdiction.getPercentTravelNew();

			// The recorded percentage is the unrounded value. The computation below uses the
			// rounded one.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");

			percentageTravel = this.roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			double fee = 0.0;
			int unladenWeight = vehicle.getUnladenWeight();
			// The weight argument depends on the vehicle type: BS vehicles use the raw unladen
			// weight, and others use getWgt of weight and axles.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int maximumRegisteredAxle = vehicle.getCombinedAxels();
				// A zero axle count is treated as 6 for both the key and the rate lookup.
				if (maximumRegisteredAxle == 0)
				{
					maximumRegisteredAxle = 6;
				}

				logger.Debug("maximumRegisteredAxle = " + maximumRegisteredAxle);

				//HAND CALC - Vehicle Age Fee Key
				response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle, unladenWeight) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + this.getWgt(unladenWeight, maximumRegisteredAxle) + vehicle.getMonths() + "True");
				fee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), this.getWgt(unladenWeight, maximumRegisteredAxle), vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, fee.ToString() ?? "");
			}
			else
			{

				//HAND CALC - Unladen Weight
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());

				logger.Debug("unladenWeight = " + unladenWeight + debugKey);

				//HAND CALC - Vehicle Weight Fee Key
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle, unladenWeight) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + "True");
				fee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, fee.ToString() ?? "");
			}

			if (useCanadianCurrency)
			{
				// This shows the formula with the rounded percentage, and adds the rate factor
				// only under conversion.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + fee + " *" + percentageTravel + "/" + 100 + ") *" + exchangeRate);
			}
			else
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + fee + " *" + percentageTravel + "/" + 100 + ")");
			}

			double newFees = 0.0;

			// roundToFive runs before the exchange-rate multiplication, and the converted amount
			// is not rounded again. Example: fee 210 at 40% gives 84, and 84 × 0.8 = 67.2, which
			// is stored as it is.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				newFees = this.roundToFive(fee * percentageTravel / 100) * exchangeRate;
			}
			else
			{
				//Compute Registration Fees
				newFees = this.roundToFive(fee * percentageTravel / 100) * exchangeRate;
			}

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Computes the old-registration credit in the same way as the new fee, using the old
		/// percentage and the OLD_* and CREDIT_* keys.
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

			double oldFees = 0.0;

			// When months is not positive, all lookups are skipped and the credit recorded is 0.
			if (vehicle.getMonths() > 0)
			{
				bool useCanadianCurrency = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1.0;

				if (useCanadianCurrency)
				{

					//exchange rate
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}

				//mileage percentage
				double percentageTravel = jurisdiction.getPercentTravelOld();
				// The old percentage is stored raw, then rounded for the fee.
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");

				percentageTravel = this.roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				double fee = 0.0;
				int unladenWeight = vehicle.getUnladenWeight();
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int maximumRegisteredAxle = vehicle.getCombinedAxels();
					if (maximumRegisteredAxle == 0)
					{
						maximumRegisteredAxle = 6;
					}

					// This key has the same layout as the new-fee key, built from the same vehicle
					// values.
					response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle, unladenWeight) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + this.getWgt(unladenWeight, maximumRegisteredAxle) + vehicle.getMonths() + "True");

					fee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), this.getWgt(unladenWeight, maximumRegisteredAxle), vehicle.getMonths(), true);

					response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, fee.ToString() ?? "");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());

					logger.Debug("unladenWeight = " + unladenWeight + debugKey);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle, unladenWeight) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + "True");

					fee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, fee.ToString() ?? "");
				}

				if (useCanadianCurrency)
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + fee + " *" + percentageTravel + "/" + 100 + ") *" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + fee + " *" + percentageTravel + "/" + 100 + ")");
				}

				oldFees = 0.0;

				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					oldFees = this.roundToFive(fee * percentageTravel / 100) * exchangeRate;
				}
				else
				{
					//Compute Registration Fees
					oldFees = this.roundToFive(fee * percentageTravel / 100) * exchangeRate;
				}
			}

			// The credit is recorded as computed, with no further rounding after the exchange-rate
			// multiplication.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");

			logger.Debug("oldFees = " + oldFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

}

}
