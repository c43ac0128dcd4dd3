/*
 * Computes, for one vehicle in one jurisdiction, the fee for the new registration and the credit
 * for the previous one, and writes each intermediate value into the response under
 * hand-calculation keys so the arithmetic can be shown step by step. Both methods first find a
 * maximum gross weight. Bus-type vehicles get it from seats and unladen weight, and all other
 * vehicles get it from the weight-group table. The methods then look up a fee rate from that
 * weight and the months, and prorate the rate by the rounded travel percentage. The rate lookup,
 * fee type, vehicle type and rounding are inherited, so a subclass that overrides getVehicleType
 * changes the rate row without touching these methods.
 */
namespace com.welvidex.feecalc.juris.or
{
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
	using TnRVehicleTypes = com.welvidex.feecalc.constants.TnRVehicleTypes;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using Query = com.welvidex.feecalc.busobj.Query;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using ILogger = com.welvidex.feecalc.util.ILog;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;
    using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
    using WeightGroup = com.welvidex.feecalc.busobj.WeightGroup;

	public class OregonFeeCalculator01012015 : OregonFeeCalculator01012012
	{

		/// <summary>
		/// A logger for each class, so that debug lines name this subclass rather than the parent.
		/// </summary>
		private static readonly ILogger logger = LogFactory.GetLogger(typeof(OregonFeeCalculator01012015));

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// This suffix is built from the vehicle and jurisdiction and is appended to every
			// debug line, so that interleaved calculations can be told apart.
			string strKey = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + strKey);
			logger.Debug("Query = " + query + strKey);
			logger.Debug("FleetBase = " + fleet + strKey);
			logger.Debug("Jurisdiction = " + jurisdiction + strKey);
			logger.Debug("WeightGroup = " + weightGroup + strKey);
			logger.Debug("VehicleBase = " + vehicle + strKey);

			int maximumGVW = 0;
			int seats = 0;
			int unladenWeight = 0;

			if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
			{

				// This is the per-seat allowance. It stays at this value when LuggageRack is null.
				int weightPerSeat = 170;

				seats = vehicle.getSeats();
				response.set(HandCalcKeys.NEW_VEHICLE_SEATS, seats);

				unladenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight);

				if (vehicle.LuggageRack != null)
				{
					// The comparison is exact and case-sensitive, so any non-null value other than
					// "Y", including "y", selects 150.
					if (vehicle.LuggageRack == "Y")
					{
						weightPerSeat = 170;
					}
					else
					{
						weightPerSeat = 150;
					}
				}
				// Example: 40 seats, LuggageRack "N" and an unladen weight of 20000 give
				// 40*150+20000 = 26000, and the recorded formula is "((40*150)+20000)".
				maximumGVW = seats * weightPerSeat + unladenWeight;
				response.set(HandCalcKeys.NEW_VEHICLE_MGW_FORMULA, "((" + seats + "*" + weightPerSeat + ")+" + unladenWeight + ")");
			}
			else
			{
				// Non-bus vehicles take the weight stored for their weight group in this
				// jurisdiction. Seats and unladen weight are not recorded for them.
				maximumGVW = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			}

			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGVW.ToString());
			logger.Debug("MaximumGrossWeight = " + maximumGVW.ToString() + strKey);

			// The key string concatenates, in order, the same arguments passed to getFeeRate on
			// the next line, so the two must be changed together.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle,query) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGVW + vehicle.getMonths() + true);
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle,query), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGVW, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
			logger.Debug("feeRate = " + feeRate.ToString() + strKey);

			double itinPercent = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, itinPercent + "");
			// The raw percentage is stored in the response first, and only the rounded value
			// enters the fee.
			itinPercent = roundPercentageTravel(itinPercent);
			logger.Debug("After rounding Mileage Percentage = " + itinPercent.ToString());


			response.set(HandCalcKeys.NEW_FEE_COMPUTE, (feeRate + "*(" + itinPercent + "/" + 100 + ")"));

			// Example: a rate of 600 and a rounded percentage of 25 give 600*25/100 = 150. The
			// value is stored as it is, with no rounding in this method.
			double newFees = feeRate * itinPercent / 100;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees.ToString() + strKey);

			logger.Debug("VehicleFeeResponse = " + response + strKey);
			logger.Debug("EXIT" + strKey);
		}

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string strKey = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + strKey);
			logger.Debug("FleetBase = " + fleet + strKey);
			logger.Debug("Jurisdiction = " + jurisdiction + strKey);
			logger.Debug("WeightGroup = " + weightGroup + strKey);
			logger.Debug("VehicleBase = " + vehicle + strKey);
			double creditFees = 0;

			// When months are zero or negative, no weight or rate is looked up and the credit
			// recorded is 0.
			if (vehicle.getMonths() > 0)
			{
				int maximumGVW = 0;
				int seats = 0;
				int unladenWeight = 0;

				// The weight is derived the same way as in getNewFees, but it is written under the
				// OLD_ keys so that both sides appear side by side in the response.
				if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
				{

					int weightPerSeat = 170;

					seats = vehicle.getSeats();
					response.set(HandCalcKeys.OLD_VEHICLE_SEATS, seats);

					unladenWeight = vehicle.getUnladenWeight();
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight);


					if (vehicle.LuggageRack != null)
					{
						if (vehicle.LuggageRack == "Y")
						{
							weightPerSeat = 170;
						}
						else
						{
							weightPerSeat = 150;
						}
					}
					maximumGVW = seats * weightPerSeat + unladenWeight;
					response.set(HandCalcKeys.OLD_VEHICLE_MGW_FORMULA, "((" + seats + "*" + weightPerSeat + ")+" + unladenWeight + ")");
				}
				else
				{
					maximumGVW = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				}
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGVW.ToString());
				logger.Debug("MaximumGrossWeight = " + maximumGVW.ToString() + strKey);

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle,query) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGVW + vehicle.getMonths() + true);
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle,query), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGVW, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
				logger.Debug("Credit Fee Rate = " + feeRate.ToString() + strKey);

				// The credit uses the travel percentage of the old registration, not the new one.
				double itinPercentOld = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, itinPercentOld + "");
				itinPercentOld = roundPercentageTravel(itinPercentOld);
				logger.Debug("After rounding Mileage Percentage = " + itinPercentOld.ToString());

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (feeRate + "*(" + itinPercentOld + "/" + 100 + ")"));

				creditFees = feeRate * itinPercentOld / 100;
			}
			// This is set on both paths, so the key is always present even when no credit applies.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees + "");

			logger.Debug("creditFees = " + creditFees.ToString() + strKey);

			logger.Debug("VehicleFeeResponse = " + response + strKey);
			logger.Debug("EXIT" + strKey);
		}

	}
}
