/*
 * Computes the new fee and the credit for a vehicle under New Jersey rules, replacing the two fee
 * methods inherited from NewJerseyFeeCalculator01012000. Both methods follow the same path: look
 * up the vehicle's max gross weight, read and round the percent of travel, fetch one rate with
 * getFeeRate, then prorate that rate by the percent of travel. A vehicle whose getVehicleType()
 * equals VehicleTypes.BS is rated by its seat count instead of by weight. Each step writes its
 * inputs and result into the response under HandCalcKeys entries, so the response carries a
 * hand-calculation trail that ends at the unrounded fee.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.nj
{
	public class NewJerseyFeeCalculator05012019 : NewJerseyFeeCalculator01012000
	{
		/// <summary>
		/// Logger created for this type, so its debug output is attributed to
		/// NewJerseyFeeCalculator05012019.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NewJerseyFeeCalculator05012019));

		/// <summary>
		/// Get the NEW fee for this vehicle
		/// </summary>
		/// <param name="query"> - includes the query OrigStateFees and the state passed if it was a CROrigStateLookup </param>
		/// <param name="fleet"> - fleet </param>
		/// <param name="jurisdiction"> - jurisdiction </param>
		/// <param name="weightGroup"> - weight group </param>
		/// <param name="vehicle"> - vehicle </param>
		/// <param name="response"> - </param>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// The key from debugKey is appended to every log line, so entries for one vehicle and
			// jurisdiction can be grouped.
			string debugKeyStr = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyStr);
			logger.Debug("Query = " + query + debugKeyStr);
			logger.Debug("FleetBase = " + fleet + debugKeyStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyStr);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyStr);
			logger.Debug("VehicleBase = " + vehicle + debugKeyStr);

			// The weight is found from the vehicle's weight group number within this jurisdiction,
			// and it is recorded even when the vehicle is later rated by seats.
			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());

			logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString() + debugKeyStr);
			double percentTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentTravel.ToString() == null ? "" : percentTravel.ToString()));

			// The raw percent is stored in the response before rounding, so the trail shows both
			// the input value and the rounded value used in the math.
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

			double weightFeeRate = 0.0;
			double seatFeeRate = 0.0;

			// Any vehicle type other than BS takes the weight branch, and the comparison is an
			// exact, case-sensitive string Equals.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// The recorded key concatenates the same eleven arguments passed to getFeeRate on
				// the next line, so the trail can be matched to the rate lookup. Keep both in step
				// when changing either one.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());
				logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + debugKeyStr);
			}
			else
			{
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats.ToString());
				// Here the seat count takes the slot that maxGrossWeight holds in the weight
				// branch, both in the recorded key and in the getFeeRate call. The result is
				// stored in weightFeeRate but under the seat-fee response keys.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + numberOfSeats.ToString() + vehicle.getMonths().ToString() + true.ToString());
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, weightFeeRate.ToString());
				logger.Debug("seatFeeRate = " + weightFeeRate.ToString() + debugKeyStr);
			}
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeRate.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")");
			// The rate is prorated by the rounded percent of travel. For example, a rate of 200.0
			// with a percent of 25 gives 200.0 * 25 / 100.0 = 50.0.
			double newFees = ((weightFeeRate + seatFeeRate) * percentTravel / 100.0);

			// The fee is left unrounded here, and only the before-round value is stored.
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() == null ? "" : newFees.ToString()));
			logger.Debug("newFees = " + newFees.ToString() + debugKeyStr);
			logger.Debug("VehicleFeeResponse = " + response + debugKeyStr);
			logger.Debug("EXIT" + debugKeyStr);
		}

		/// <summary>
		/// Get the credit fee for this vehicle.
		/// </summary>
		/// <param name="query"> - includes the query OrigStateFees and the state passed if it was a CROrigStateLookup </param>
		/// <param name="fleet"> - fleet </param>
		/// <param name="jurisdiction"> - jurisdiction </param>
		/// <param name="weightGroup"> - weight group </param>
		/// <param name="vehicle"> - vehicle </param>
		/// <param name="response"> - </param>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKeyStr = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKeyStr);
			logger.Debug("Query = " + query + debugKeyStr);
			logger.Debug("FleetBase = " + fleet + debugKeyStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyStr);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyStr);
			logger.Debug("VehicleBase = " + vehicle + debugKeyStr);

			// Starts at zero, so a vehicle with no months still gets a credit entry of 0 in the
			// response.
			double oldFees = 0.0;
			// Credit is computed only when months is positive. Zero or negative months skip all
			// lookups and leave the credit at 0.0.
			if (vehicle.getMonths() > 0)
			{
				int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
				double percentTravel = jurisdiction.getPercentTravelNew();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentTravel.ToString() == null ? "" : percentTravel.ToString()));

				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());


				double weightFeeRate = 0.0;
				double seatFeeRate = 0.0;

				// Same BS split as in getNewFees, but the results go to the OLD_VEHICLE weight or
				// seat keys instead of the NEW_VEHICLE ones.
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
					weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());
					logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + debugKeyStr);
				}
				else
				{
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats.ToString());
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + numberOfSeats.ToString() + vehicle.getMonths().ToString() + true.ToString());
					weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, weightFeeRate.ToString());
					logger.Debug("seatFeeRate = " + weightFeeRate.ToString() + debugKeyStr);
				}
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFeeRate.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")");
				// Same proration as the new fee. For example, a rate of 120.0 with a percent of 50
				// gives 60.0.
				oldFees = ((weightFeeRate + seatFeeRate) * percentTravel / 100.0);
			}
			// This is written outside the if, so CREDIT_FEE_BEFORE_ROUND is set on every call,
			// with 0.0 when months is not positive.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString() == null ? "" : oldFees.ToString()));
			logger.Debug("oldFees = " + oldFees.ToString() + debugKeyStr);
			logger.Debug("VehicleFeeResponse = " + response + debugKeyStr);
			logger.Debug("EXIT" + debugKeyStr);
		}
	}
}
