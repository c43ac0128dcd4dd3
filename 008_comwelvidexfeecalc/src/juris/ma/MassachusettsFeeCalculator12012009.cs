/*
 * Replaces the Massachusetts new-fee and credit-fee computations of its base calculator with two
 * paths chosen by vehicle type. A vehicle whose type is not VehicleTypes.BS gets a rate looked up
 * under FeeTypes.CF at its maximum gross weight, scaled by the rounded travel percentage. A
 * VehicleTypes.BS vehicle gets a seat rate looked up with weight 0; that rate is multiplied by the
 * seat count, raised to at least 80 and then scaled by the percentage. Both methods record
 * weights, percentages, lookup keys, formula strings and unrounded results in the response for the
 * hand calculation. getCreditFees does this only for a positive month count and writes under the
 * OLD_ and CREDIT_ keys.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris.ma;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ma
{
	/// <summary>
	/// getFeeRate, roundPercentageTravel, debugKey and getVehicleType are inherited, and only the
	/// two fee computations and a fee-type overload are defined in this class.
	/// </summary>
	public class MassachusettsFeeCalculator12012009 : MassachusettsFeeCalculator01012000
	{

		// Issue 10372 and 10373 - Mass. calculation

		private static readonly ILog logger = LogFactory.GetLogger(typeof(MassachusettsFeeCalculator12012009));

		/// <summary>
		/// Trailers are charged the cab fees (cf), buses are charged special fees (bf)
		/// @param vehicle VehicleBase
		/// @return FeeType CF or BF
		/// </summary>
		public string getFeeType(VehicleBase vehicle, int maxGrossWt)
		{
			// Every vehicle type except VehicleTypes.BS gets FeeTypes.CF, and VehicleTypes.BS gets
			// FeeTypes.BF.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return FeeTypes.CF;
			}
			else
			{
				return FeeTypes.BF;
			}
		}
		/// 
		/// <summary>
		/// @param query
		/// @param fleet
		/// @param jurisdiction
		/// @param weightGroup
		/// @param vehicle
		/// @param response
		/// @throws InvalidAttributeException </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			// get max weight
			int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			// The weight is recorded for the hand calculation but used only by the non-seat path;
			// the seat path passes 0 in its place.
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);

			// get mileage percentage
			double mileagePercentage = jurisdiction.getPercentTravelNew();
			// The raw percentage is stored before rounding, so the response shows it alongside a
			// fee computed with the rounded value.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
			// Issue 10454 - round the mileage
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

			// lookup fee
			// feeRates must be initialized to zero, some may not be found in database
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFeeRate = 0.0;
				double trailerFeeRate = 0.0;
				double newFees = 0.0;

				// the following needs to be left in, it is used for the hand calc
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

				// The weight rate is looked up under FeeTypes.CF directly rather than through
				// getFeeType and is keyed by the real maximum gross weight. The key stored just
				// above uses the same arguments and must be kept in step with this call.
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());
				logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + debugKey);

				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeRate.ToString() + "+" + trailerFeeRate.ToString() + ")*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

				// Example: a weight rate of 120 and a percentage of 50 give 120 * 50 / 100 = 60
				// before rounding.
				newFees = (weightFeeRate + trailerFeeRate) * mileagePercentage / 100.0;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
				logger.Debug("newFees = " + newFees.ToString() + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
			}
			else // Special fees vehicle
			{
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats.ToString());
				// Weight 0 is used both in the key and in the lookup, so the seat rate is found
				// without reference to the vehicle's gross weight.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + vehicle.getMonths().ToString() + true.ToString());

				double seatFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);

				logger.Debug("seatFeeRate = " + seatFeeRate.ToString() + debugKey);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatFeeRate.ToString() + "*" + numberOfSeats.ToString());
				double seatFees = seatFeeRate * numberOfSeats;
				// Seat fees below 80 are raised to 80 before the percentage is applied, so the
				// floor is scaled as well. A rate of 1.5 with 40 seats gives 60, which is raised
				// to 80, and a percentage of 50 then yields 40. With 60 seats the fee is 90 and is
				// kept.
				if (seatFees < 80)
				{
					seatFees = 80;
				}
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, seatFees.ToString());
				logger.Debug("seatFees = " + seatFees.ToString());
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, seatFees.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
				double newFees = seatFees * mileagePercentage / 100.0;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
				logger.Debug("newFees = " + newFees.ToString() + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
			}
			// EXIT is logged once, after whichever branch ran.
			logger.Debug("EXIT" + debugKey);
		}
		/// 
		/// <summary>
		/// @param query
		/// @param fleet
		/// @param jurisdiction
		/// @param weightGroup
		/// @param vehicle
		/// @param response
		/// @throws InvalidAttributeException </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			// Skip if credit months = 0 (determined by Deletion Date)
			if (vehicle.getMonths() > 0)
			{
				// get max weight
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				// Credit entries are written only when the month count is positive. Otherwise the
				// method returns with nothing added to the response and logs no EXIT line.
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);

				// get mileage percentage
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
				// Issue 10454 - round the mileage
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

				// lookup fee
				// feeRates must be initialized to zero, not all fees found
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					double weightFeeRate = 0.0;
					double trailerFeeRate = 0.0;
					double oldFees = 0.0;

					// the following needs to be left in, it is used for the hand calc
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

					// This is the same lookup as in getNewFees, but the results go under the
					// OLD_VEHICLE_ and CREDIT_ keys and the percentage comes from
					// getPercentTravelOld.
					weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

					// The rate is recorded under its own key, separate from the lookup key above.
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());
					logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + debugKey);

					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFeeRate.ToString() + "+" + trailerFeeRate.ToString() + ")*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

					// Example: a weight rate of 120 and an old percentage of 25 give a credit of
					// 30 before rounding.
					oldFees = (weightFeeRate + trailerFeeRate) * mileagePercentage / 100.0;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
					logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
				else // Special fees vehicle
				{
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats.ToString());
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + vehicle.getMonths().ToString() + true.ToString());

					// As in getNewFees, weight 0 is passed, so the seat rate does not vary with
					// gross weight.
					double seatFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);

					logger.Debug("seatFeeRate = " + seatFeeRate.ToString() + debugKey);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, StringUtils.join(new object[]{seatFeeRate.ToString(), numberOfSeats.ToString()}, "*"));
					double seatFees = seatFeeRate * numberOfSeats;
					// The same floor of 80 applies to credits. A rate of 2 with 30 seats gives 60,
					// which is raised to 80, and a percentage of 25 then yields a credit of 20.
					if (seatFees < 80)
					{
						seatFees = 80;
					}
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, seatFees.ToString());
					logger.Debug("seatFees = " + seatFees.ToString());
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, seatFees.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
					double oldFees = seatFees * mileagePercentage / 100.0;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
					logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
			}
		}
	}

}
