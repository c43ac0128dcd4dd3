/*
 * Computes Prince Edward Island registration fees for a vehicle entering a fleet (getNewFees) and
 * the credit for a vehicle leaving it (getCreditFees), replacing both methods of the 04012013
 * calculator. The two methods take the same path: resolve a gross weight, look up a weight fee
 * rate with the inherited getFeeRate, scale it by the jurisdiction's rounded travel percentage,
 * optionally convert it by the query's exchange rate, and round down to whole dollars last. Each
 * intermediate value is written into the VehicleFeeResponse under a HandCalcKeys entry so the
 * calculation can be shown by hand. The result lands in NEW_FEE_BEFORE_ROUND or
 * CREDIT_FEE_BEFORE_ROUND.
 */
namespace com.welvidex.feecalc.juris.pe
{

	using com.welvidex.feecalc.busobj;

	using com.welvidex.feecalc.constants;
	using com.welvidex.feecalc.dto;
	using com.welvidex.feecalc.util;

	/// <summary>
	/// Only the two fee methods are overridden; debugKey, getYrs, roundPercentageTravel,
	/// getFeeType, getVehicleType and getFeeRate are called unqualified and so come from the
	/// inherited chain.
	/// </summary>
	public class PrinceEdwardIslandFeeCalculator05012013 : PrinceEdwardIslandFeeCalculator04012013
	{

		private static readonly ILog logger = LogFactory.GetLogger(typeof(PrinceEdwardIslandFeeCalculator04012013));


		/// <summary>
		/// Fills the NEW_* keys of the response and stores the final fee as NEW_FEE_BEFORE_ROUND;
		/// nothing is returned, so callers read the result from the response.
		/// </summary>
		public override void getNewFees(com.welvidex.feecalc.busobj.Query query, FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string logKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + logKey);
			logger.Debug("Query = " + query + logKey);
			logger.Debug("FleetBase = " + fleet + logKey);
			logger.Debug("Jurisdiction = " + jurisdiction + logKey);
			logger.Debug("WeightGroup = " + weightGroup + logKey);
			logger.Debug("VehicleBase = " + vehicle + logKey);

			// NOTE: PEI's rule is that fees shall be rounded "down" to the whole dollar amount.
			//
			// For example, if the total fee is $2,500.83, the amount due the province would be $2,500.00.

			int val = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			// For the BS vehicle type the weight-group value is replaced by a figure derived from
			// seats and unladen weight, e.g. 40 seats and 10000 unladen gives 40 * 141 + 10000 =
			// 15640.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				val = (vehicle.getSeats() * 141) + vehicle.getUnladenWeight();
			}

			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, val.ToString());
			logger.Debug("MaximumGrossWeight = " + val + logKey);

			// When this flag is off, exchangeRate stays 1, the later multiplication leaves the fee
			// unchanged, and NEW_EXCHANGE_RATE is never written.
			bool convertInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if (convertInUSD)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			decimal planPrice = (decimal) vehicle.getPurchasePriceCad();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, planPrice.ToString() ?? "");
			logger.Debug("purchase price - " + planPrice);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getYrs(vehicle, fleet, "new").ToString() ?? "");
			logger.Debug("yrs in service - " + getYrs(vehicle, fleet, "new"));
			double percentageTravel = (double)jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
			// The recorded key concatenates the same arguments, in the same order, that are passed
			// to getFeeRate on the next line, so any change to the lookup arguments must be made
			// in both places.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle, false) + (0).ToString() + (CarrierTypes.ALL) + (CommadityClasses.A) + (0).ToString() + vehicle.getFeeComputationDate() + val.ToString() + vehicle.getMonths().ToString() + (true).ToString());
			double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), val, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString() ?? "");
			// The rounded percentage is turned into a fraction before it scales the rate, e.g. 40
			// becomes 0.4.
			percentageTravel = (double) percentageTravel / 100;
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, weightFee.ToString() + " * " + percentageTravel.ToString());
			weightFee = (weightFee * percentageTravel);
			// Formatting to two decimals and then parsing back on the following lines fixes the
			// fee at cents before conversion; both steps use the current culture, so the round
			// trip holds only while that culture stays the same.
			string weightFeeString = string.Format("{0:0.00}", weightFee);
			if (convertInUSD)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, weightFeeString + " * " + exchangeRate.ToString());
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, weightFeeString + " ");
			}
			// Worked trace: a rate of 1000 at 40 percent gives 400.00; with an exchange rate of
			// 0.8123 this becomes 324.92, which is then taken down to 324.00.
			weightFee = double.Parse(weightFeeString);
			weightFee = (weightFee * exchangeRate);
			weightFeeString = string.Format("{0:0.00}", weightFee);
			weightFee = double.Parse(weightFeeString);
			// Rounding down comes after the conversion, so the whole-dollar cut is applied to the
			// converted amount and not to the Canadian figure.
			weightFee = PrinceEdwardIslandFeeCalculator.RoundDown(weightFee);
			weightFeeString = string.Format("{0:0.00}", weightFee);
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "rounded to nearest dollar  " + weightFeeString);
			logger.Debug("reg fee " + weightFee);

			int yrs = getYrs(vehicle, fleet, "new");

			if (yrs > 10)
			{
				yrs = 10;
			}

			// NEW_FEE_COMPUTE shows the fee in parentheses, while NEW_FEE_BEFORE_ROUND holds the
			// bare number that is carried forward.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + ")");
			double fees = weightFee;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, fees.ToString() ?? "");
			logger.Debug("newFees = " + fees + logKey);
			logger.Debug("VehicleFeeResponse = " + response + logKey);
			logger.Debug("EXIT" + logKey);
		}


		/// <summary>
		/// Mirrors getNewFees but reads the old travel percentage and writes OLD_* keys, storing
		/// the credit as CREDIT_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getCreditFees(com.welvidex.feecalc.busobj.Query query, FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			string logKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + logKey);
			logger.Debug("Query = " + query + logKey);
			logger.Debug("FleetBase = " + fleet + logKey);
			logger.Debug("Jurisdiction = " + jurisdiction + logKey);
			logger.Debug("WeightGroup = " + weightGroup + logKey);
			logger.Debug("VehicleBase = " + vehicle + logKey);
			double oldFees = 0;
			// When months is zero or negative the whole calculation is skipped, and only
			// CREDIT_FEE_BEFORE_ROUND is written, with the value 0.
			if (vehicle.getMonths() > 0) //indicates we're reporting on vehicle being removed from fleet
			{
				//require at least one month in service
				string huntType = query.getSupplementType();

				int val = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					val = (vehicle.getSeats() * 141) + vehicle.getUnladenWeight();
				}

				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, val.ToString());
				logger.Debug("MaximumGrossWeight = " + val + logKey);

				bool convertInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1;
				if (convertInUSD)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}
				decimal planPrice = (decimal) vehicle.getPurchasePriceCad();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, planPrice.ToString() ?? "");
				logger.Debug("purchase price - " + planPrice);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getYrs(vehicle, fleet, "old").ToString() ?? "");
				logger.Debug("yrs in service - " + getYrs(vehicle, fleet, "old"));
				double percentageTravel = (double)jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle, false) + (0).ToString() + (CarrierTypes.ALL) + (CommadityClasses.A) + (0).ToString() + vehicle.getFeeComputationDate() + val.ToString() + vehicle.getMonths().ToString() + (true).ToString());
				// The months value goes into the rate lookup, so the same weight can yield a
				// different rate for a different month count.
				double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), val, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString() ?? "");
				percentageTravel = (double) percentageTravel / 100;
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, weightFee.ToString() + " * " + percentageTravel.ToString());
				weightFee = (weightFee * percentageTravel);
				string weightFeeString = string.Format("{0:0.00}", weightFee);
				if (convertInUSD)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, weightFeeString + " * " + exchangeRate.ToString());
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, weightFeeString ?? "");
				}
				// The same two-decimal, convert, two-decimal, round-down order as in getNewFees is
				// kept, so a new fee and a credit for identical inputs come out equal.
				weightFee = double.Parse(weightFeeString);
				weightFee = (weightFee * exchangeRate);
				weightFeeString = string.Format("{0:0.00}", weightFee);
				weightFee = double.Parse(weightFeeString);
				weightFee = PrinceEdwardIslandFeeCalculator.RoundDown(weightFee);
				weightFeeString = string.Format("{0:0.00}", weightFee);
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "rounded to nearest dollar  " + weightFeeString);
				logger.Debug("reg fee " + weightFee);

				int yrs = getYrs(vehicle, fleet, "old");

				if (yrs > 10)
				{
					yrs = 10;
				}
				// Unlike NEW_FEE_COMPUTE, the credit value is written without parentheses.
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFee.ToString() ?? "");
				oldFees = weightFee;
			}
			// Written on both branches, so the key always exists, holding 0 when the month check
			// failed.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
			logger.Debug("oldFees = " + oldFees + logKey);
			logger.Debug("VehicleFeeResponse = " + response + logKey);
			logger.Debug("EXIT" + logKey);
		}
	}
}
