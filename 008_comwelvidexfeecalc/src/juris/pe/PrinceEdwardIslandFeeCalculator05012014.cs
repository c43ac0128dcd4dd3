/*
 * Second revision of the Prince Edward Island calculator, which overrides the same two fee methods
 * of the 05012013 class and keeps its weight, rate and travel-percentage steps. The rounding is
 * different: the Canadian product of rate and travel share is passed through
 * roundFeeToNearestInteger before any conversion, and RoundDown is never called. The exchange rate
 * is then applied to that whole-dollar amount, and the converted fee is kept at two decimals. Both
 * methods still report each step in the VehicleFeeResponse and leave their result in
 * NEW_FEE_BEFORE_ROUND or CREDIT_FEE_BEFORE_ROUND.
 */
namespace com.welvidex.feecalc.juris.pe
{

	using com.welvidex.feecalc.busobj;

	using com.welvidex.feecalc.constants;
	using com.welvidex.feecalc.dto;
	using com.welvidex.feecalc.util;

	/// <summary>
	/// Callers pick this class over its parent to get round-then-convert instead of
	/// convert-then-round-down; it adds no fields beyond its own logger.
	/// </summary>
	public class PrinceEdwardIslandFeeCalculator05012014 : PrinceEdwardIslandFeeCalculator05012013
	{

		public PrinceEdwardIslandFeeCalculator05012014(): base() {}
																	//the fee calc round is the methodology in place of always rounding down.

		private static readonly ILog logger = LogFactory.GetLogger(typeof(PrinceEdwardIslandFeeCalculator05012014));

		/// <summary>
		/// Fills the NEW_* keys just as the parent does, but it rounds before converting, so the
		/// stored fee can carry cents when a rate other than 1 is used.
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

			int val = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				val = (vehicle.getSeats() * 141) + vehicle.getUnladenWeight();
			}

			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, val.ToString());
			logger.Debug("MaximumGrossWeight = " + val + logKey);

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
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle, false) + (0).ToString() + (CarrierTypes.ALL) + (CommadityClasses.A) + (0).ToString() + vehicle.getFeeComputationDate() + val.ToString() + vehicle.getMonths().ToString() + (true).ToString());
			double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), val, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString() ?? "");
			percentageTravel = (double) percentageTravel / 100;
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, weightFee.ToString() + " * " + percentageTravel.ToString());
			// The whole-dollar rounding happens here, on the unconverted product; the value
			// formatted next is therefore already a whole number shown with .00.
			weightFee = roundFeeToNearestInteger((weightFee * percentageTravel));
			string weightFeeString = string.Format("{0:0.00}", weightFee);
			if (convertInUSD)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, weightFeeString + " * " + exchangeRate.ToString());
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, weightFeeString + " ");
			}
			// The parse and format steps here run before any conversion and do not change the
			// rounded value; the conversion that follows works on this whole-dollar amount.
			weightFee = double.Parse(weightFeeString);
			weightFeeString = string.Format("{0:0.00}", weightFee);
			weightFee = double.Parse(weightFeeString);
			// Conversion is applied to the already whole-dollar amount, e.g. 375 * 0.7650 =
			// 286.875 -> shown as 286.88. The fee value itself is taken at the same two decimals.
			weightFee = (weightFee * exchangeRate);
			weightFeeString = string.Format("{0:0.00}", weightFee);
			weightFee = double.Parse(weightFeeString);
			// The registration fee text has a leading space and no rounding label, unlike the
			// parent's "rounded to nearest dollar" prefix.
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, " " + weightFeeString);
			logger.Debug("reg fee " + weightFee);

			int yrs = getYrs(vehicle, fleet, "new");

			if (yrs > 10)
			{
				yrs = 10;
			}

			// The fee carried forward is the converted value at two decimals, matching the
			// report figure.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + ")");
			double fees = weightFee;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, fees.ToString() ?? "");
			logger.Debug("newFees = " + fees + logKey);
			logger.Debug("VehicleFeeResponse = " + response + logKey);
			logger.Debug("EXIT" + logKey);
		}


		/// <summary>
		/// Credit counterpart of getNewFees in this class: it is gated on months above zero, uses
		/// the old travel percentage and OLD_* keys, and rounds before converting.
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
			// With no months the credit stays 0 and none of the OLD_* keys are set.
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
				double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), val, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString() ?? "");
				percentageTravel = (double) percentageTravel / 100;
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, weightFee.ToString() + " * " + percentageTravel.ToString());
				// A rate of 800 at 50 percent gives 400 here; with an exchange rate of 0.8123 the
				// steps below give 324.92, which is kept as the credit and not taken down to a
				// whole dollar.
				weightFee = roundFeeToNearestInteger((weightFee * percentageTravel));
				string weightFeeString = string.Format("{0:0.00}", weightFee);
				if (convertInUSD)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, weightFeeString + " * " + exchangeRate.ToString());
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, weightFeeString ?? "");
				}
				weightFee = double.Parse(weightFeeString);
				weightFee = (weightFee * exchangeRate);
				weightFeeString = string.Format("{0:0.00}", weightFee);
				// In the credit path the fee is re-parsed after conversion, so the credit carries
				// the two-decimal value. getNewFees of this class does the same.
				weightFee = double.Parse(weightFeeString);
				weightFeeString = string.Format("{0:0.00}", weightFee);
				// The same leading-space format is used as in getNewFees, so the new and old
				// registration fee lines line up in the report.
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, " " + weightFeeString);
				logger.Debug("reg fee " + weightFee);

				int yrs = getYrs(vehicle, fleet, "old");

				if (yrs > 10)
				{
					yrs = 10;
				}
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFee.ToString() ?? "");
				oldFees = weightFee;
			}
			// CREDIT_FEE_BEFORE_ROUND is written whether or not the month check passed, so readers
			// of the response can rely on it being present.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
			logger.Debug("oldFees = " + oldFees + logKey);
			logger.Debug("VehicleFeeResponse = " + response + logKey);
			logger.Debug("EXIT" + logKey);
		}


	}

}
