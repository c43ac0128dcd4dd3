/*
 * Computes South Carolina new-vehicle fees and credit fees as a rate-table weight fee scaled by
 * the jurisdiction's travel percentage. Non-bus vehicles are priced by their weight group's
 * maximum registered weight. Buses are priced by a gross weight of unladen weight plus 150 per
 * seat, with 3 added for each started 500 above 42000. Each step writes its inputs, the lookup key
 * and the arithmetic as text into the response for hand-calculation display, and the fee is stored
 * unrounded under the before-round key. The new and credit paths match except for the travel
 * percentage and the response keys they use.
 */
using com.welvidex.feecalc.busobj;
using com;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
namespace com.welvidex.feecalc.juris.sc
{
	public abstract class SouthCarolinaFeeCalculator : VehicleFeeCalculator
	{
		/// <summary>
		/// Left empty, so this step computes no base jurisdiction fee and writes nothing to the
		/// response.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}

		public override double roundFee(double r)
		{
			int scale = 2;
			// Going through decimal makes the midpoint exact, so 12.345 becomes 12.35. Casting
			// NaN, infinity or an out-of-range double to decimal throws OverflowException.
			decimal d = decimal.Round((decimal) r, scale, MidpointRounding.AwayFromZero);
			double rd = (double) d;
			return rd;
		}

		public double roundToCeiling(double r)
		{
			// Rounds up to a whole number, so 2.4 gives 3 while 2.0 stays 2.
			decimal d = decimal.Ceiling((decimal) r);
			return Convert.ToDouble(d);
		}

		/// <summary>
		/// This flag and the two below return true unconditionally.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			return true;
		}

		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		/// <summary>
		/// Fills the NEW_ response entries and NEW_FEE_BEFORE_ROUND. The branch is chosen only by
		/// whether the vehicle type equals the bus type.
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
			double percentageTravel = jurisdiction.getPercentTravelNew();
			// The raw percentage is recorded before rounding, so the hand calculation shows the
			// value as received.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) //South Carolina Change computation
			{
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
				logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + key);

				// The displayed key concatenates the same arguments passed to getFeeRate on the
				// next line, so changes to one must be mirrored in the other.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
				double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
				logger.Debug("weightFee = " + weightFee + key);
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFee + "*" + percentageTravel + "/" + 100);
				// Percentage is a double, so the division is not integer division: weightFee 1000
				// at 25 percent gives 250.
				double newFee = weightFee * (percentageTravel / 100);
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFee);
				logger.Debug("newFees = " + newFee + key);
				logger.Debug("VehicleFeeResponse = " + response + key);
				logger.Debug("EXIT" + key);

			}
			else // Bus
			{
				int unladenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
				logger.Debug("unladenWeight = " + unladenWeight);
				int noOfSeat = vehicle.getSeats();
				logger.Debug("noOfSeat = " + noOfSeat);
				// Integer arithmetic: unladen 30000 with 50 seats gives 37500.
				int grossWeight = unladenWeight + noOfSeat * 150;
				response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, unladenWeight + "+ (" + noOfSeat + "*" + 150 + ")");
				logger.Debug("grossWeight = " + grossWeight);
				double overWtFactor = 0;
				double temp;
				// Strictly greater, so exactly 42000 adds no surcharge.
				if (grossWeight > 42000)
				{
					// Example: gross 43200 gives 1200/500 = 2.4, which rounds up to 3 and adds 9
					// to the fee.
					temp = ((double) (grossWeight - 42000))/((double) 500);
					overWtFactor = roundToCeiling(temp);
					logger.Debug("overWtFactor = " + overWtFactor);
				}
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.BS + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossWeight + vehicle.getMonths() + true);
				// Bus lookup uses the GF fee type, the bus vehicle type and the derived gross
				// weight rather than a weight group.
				double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
				logger.Debug("weightFee = " + weightFee + key);
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+ (" + overWtFactor + "*" + 3 + ") ) *" + percentageTravel + "/" + 100);
				// Example: weightFee 500, factor 3, 50 percent gives (500 + 9) * 0.5 = 254.5.
				double newFee = (weightFee + (overWtFactor * 3)) * (percentageTravel / 100);
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFee);
				logger.Debug("newFees = " + newFee + key);
				logger.Debug("VehicleFeeResponse = " + response + key);
				logger.Debug("EXIT" + key);
			}
		}

		/// <summary>
		/// Mirrors getNewFees using the old travel percentage and writes OLD_ and CREDIT_ response
		/// entries instead.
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
			// With zero or negative months no credit is computed and the response is left
			// untouched.
			if (vehicle.getMonths() > 0)
			{
				double percent_travel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percent_travel);
				percent_travel = roundPercentageTravel(percent_travel);
				logger.Debug("After rounding Mileage Percentage = " + percent_travel);
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) //South Carolina Change computation
				{
					int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
					logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + key);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
					logger.Debug("weightFee = " + weightFee + key);
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFee + "*" + percent_travel + "/" + 100);
					double oldFees = weightFee * (percent_travel / 100);
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
					logger.Debug("oldFees = " + oldFees + key);

					logger.Debug("VehicleFeeResponse = " + response + key);
					logger.Debug("EXIT" + key);

				}
				else // Bus
				{
					int unladenWeight = vehicle.getUnladenWeight();
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
					logger.Debug("unladenWeight = " + unladenWeight);
					int noOfSeat = vehicle.getSeats();
					logger.Debug("noOfSeat = " + noOfSeat);
					// Same derivation as for new fees: 150 added per seat to the unladen weight.
					int grossWeight = unladenWeight + noOfSeat * 150;
					response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, unladenWeight + "+ (" + noOfSeat + "*" + 150 + ")");
					logger.Debug("grossWeight = " + grossWeight);
					double overWtFactor = 0;
					double temp;
					if (grossWeight > 42000)
					{
						temp = ((double)(grossWeight - 42000)) / ((double) 500);
						overWtFactor = roundToCeiling(temp);
						logger.Debug("overWtFactor = " + overWtFactor);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.BS + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossWeight + vehicle.getMonths() + true);
					double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.BS, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
					logger.Debug("weightFee = " + weightFee + key);

					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+ (" + overWtFactor + "*" + 3 + ") ) *" + percent_travel + "/" + 100);
					// The credit uses the same surcharge of 3 per started 500 above 42000 as the
					// new fee.
					double oldFees = (weightFee + (overWtFactor * 3)) * (percent_travel / 100);
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
					logger.Debug("oldFees = " + oldFees + key);
					logger.Debug("VehicleFeeResponse = " + response + key);
					logger.Debug("EXIT" + key);

				}
			}
		}
		/// <summary>
		/// Static logger shared by every instance and subclass.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SouthCarolinaFeeCalculator));
	}
}
