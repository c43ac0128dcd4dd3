/*
 * Computes the Quebec new-registration fee and the old-registration credit for one vehicle, and
 * writes each intermediate value into the response under hand-calculation keys instead of
 * returning a result. getNewFees and getCreditFees follow the same path: read the currency flag
 * and exchange rate, record and round the travel percentage, look up a base rate through
 * getFeeRate, prorate it by the percentage, then round with roundToFive. roundToFive chooses a
 * rounding step from the size of the amount and passes the scaled value to roundToNearestDollar,
 * which rounds halves away from zero. The only field is the static logger, so these methods keep
 * no state between calls.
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
	/// getFeeRate, getWgt, getFeeType, getVehicleType, roundPercentageTravel and debugKey are
	/// called on this but not declared here, so they come from the base class chain.
	/// </summary>
	public class QuebecFeeCalculator04012015 : QuebecFeeCalculator01012015
	{

		/// <summary>
		/// A logger for this class alone, used for the ENTRY, input and EXIT trace lines of both
		/// fee methods.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(QuebecFeeCalculator04012015));

		/// <summary>
		/// The body is empty, so calling this on an instance of this class leaves the response
		/// unchanged.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{

		}

		/// <summary>
		/// Rounds to a step that grows with the amount: 0.05 below 10, 0.10 from 10 to under 25,
		/// 0.25 from 25 to under 100, and whole units from 100 up.
		/// </summary>
		public double roundToFive(double r)
		{
			// Negative amounts also fall in this band. For example, 7.23 / 0.05 = 144.6, which
			// rounds to 145, and 145 × 0.05 gives 7.25.
			if (r < 10)
			{
				r = roundToNearestDollar(r / 0.05) * 0.05;
			}

			// These are separate ifs rather than else-ifs, so a value that the previous band
			// rounded up to 10 is checked again here. Example: 17.23 / 0.10 = 172.3, which rounds
			// to 172, giving 17.2.
			if (r >= 10 && r < 25)
			{
				r = roundToNearestDollar(r / 0.10) * 0.1;
			}

			// Example: 47.1 / 0.25 = 188.4, which rounds to 188, giving 47.0.
			if (r >= 25 && r < 100)
			{
				r = roundToNearestDollar(r / 0.25) * 0.25;
			}

			// Example: 123.5 becomes 124, because the midpoint rounds away from zero.
			if (r >= 100)
			{
				r = roundToNearestDollar(r / 1.0) * 1;
			}

			return r;
		}


		/// <summary>
		/// The value is rounded in decimal, so a double such as 2.345, stored slightly below that
		/// value, converts to 2.345 and becomes 2.35. The cast throws OverflowException for NaN,
		/// infinity or values outside the decimal range.
		/// </summary>
		public override double roundFee(double r)
		{
			int precision = 2;
			decimal result = Math.Round((decimal)r, precision, MidpointRounding.AwayFromZero);
			return (double)result;
		}

		/// <summary>
		/// With MidpointRounding.AwayFromZero, 2.5 becomes 3 and -2.5 becomes -3, where default
		/// banker's rounding would give 2 and -2.
		/// </summary>
		public double roundToNearestDollar(double r)
		{
			int precision = 0;
			decimal result = Math.Round((decimal)r, precision, MidpointRounding.AwayFromZero);
			return (double)result;
		}

		/// <summary>
		/// Fills the NEW_* hand-calc keys. The prorated fee is recorded under NEW_FEE_BEFORE_ROUND
		/// and nothing is returned.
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

			// When the flag is false, exchangeRate stays 1.0. The multiplication below then
			// changes nothing, and no exchange-rate key is written.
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

			// The raw percentage is recorded here. The formula string and the fee use the value
			// after roundPercentageTravel.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");

			percentageTravel = this.roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			double fee = 0.0;
			int unladenWeight = vehicle.getUnladenWeight();
			// Non-BS vehicles are rated on getWgt(unladen weight, axle count). BS vehicles are
			// rated on the raw unladen weight.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int maximumRegisteredAxle = vehicle.getCombinedAxels();
				// An axle count of zero is replaced by 6 before it reaches both the key string and
				// getFeeRate.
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
				// A readable formula for the hand calculation that uses the rounded percentage.
				// The exchange-rate factor appears only when conversion is on.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + fee + " *" + percentageTravel + "/" + 100 + ") *" + exchangeRate);
			}
			else
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + fee + " *" + percentageTravel + "/" + 100 + ")");
			}

			double newFees = 0.0;

			// The prorated amount is rounded by roundToFive before the exchange rate is applied.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				newFees = this.roundToFive(fee * percentageTravel / 100) * exchangeRate;
			}
			else
			{
				//Compute Registration Fees
				newFees = this.roundToFive(fee * percentageTravel / 100) * exchangeRate;
			}

			// The converted amount is rounded again. Example: fee 210 at 40% gives 84, which
			// roundToFive keeps. Then 84 × 0.8 = 67.2, and 67.2 / 0.25 = 268.8 rounds to 269,
			// giving 67.25.
			newFees = this.roundToFive(newFees);

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Computes the credit for the old registration in the same way, using the old travel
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

			// When months is zero or negative, none of the lookup is done. oldFees stays 0, and
			// only CREDIT_FEE_BEFORE_ROUND is written, as 0.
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
				// The old travel percentage is recorded before rounding. Only the rounded value
				// feeds the fee.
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

					// This key has the same structure as the one in getNewFees, so the old and new
					// lookups can be compared side by side.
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

			// This runs on both paths. A skipped credit of 0 falls in the band below 10 and stays
			// 0.
			oldFees = this.roundToFive(oldFees);
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");

			logger.Debug("oldFees = " + oldFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

}

}
