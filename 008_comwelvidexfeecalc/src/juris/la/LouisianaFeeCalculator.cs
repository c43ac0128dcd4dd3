/*
 * Supplies the Louisiana rules that its subclasses share: fee-type and vehicle-type mapping,
 * two-place rounding, fixed false answers to the credit and fleet-transfer questions, and the
 * new-fee and credit-fee computations. getNewFees and getCreditFees follow the same path. Each
 * reads the maximum gross weight from the weight group, reads and rounds the jurisdiction's travel
 * percentage, looks up a rate through getFeeRate and scales that rate by the percentage. Vehicles
 * whose type equals VehicleTypes.BS are charged rate times seats before scaling, and every other
 * vehicle is charged the rate alone. Each step writes its inputs, lookup key, formula text and
 * unrounded result into the response under HandCalcKeys entries, so the computation can be shown
 * by hand.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.la
{

	public abstract class LouisianaFeeCalculator : VehicleFeeCalculator
	{
		/// <summary>
		/// One logger is shared by all instances, and most debug lines carry the debugKey suffix so
		/// that the entries for one vehicle and jurisdiction can be picked out.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(LouisianaFeeCalculator));

		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}

        /// 
        /// <summary>
        /// Formats fee value to a two place decimal value.
        /// </summary>
        /// <param name="r"> </param>
        /// <returns> double </returns>
        public override double roundFee(double r)
		{
            int decimals = 2;

            // The double is converted to decimal first so that MidpointRounding.AwayFromZero acts
            // on a decimal value. For example, 0.125 becomes 0.13 and -0.125 becomes -0.13, where
            // banker's rounding would give 0.12. A double that is NaN or outside decimal's range
            // makes the cast throw OverflowException.
            decimal number = decimal.Round((decimal)r, decimals, MidpointRounding.AwayFromZero);

            return (double) ((double)number);
        }
		public string getFeeType(VehicleBase vehicle)
		{
			// Only a vehicle type equal to VehicleTypes.BS selects FeeTypes.BF, and every other
			// type selects FeeTypes.CF. Equals is called on the constant, so the vehicle itself
			// must be non-null.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return FeeTypes.BF;
			}
			else
			{
				return FeeTypes.CF;
			}
		}
		public string getVehicleType(VehicleBase vehicle)
		{
			// Every vehicle type other than VehicleTypes.BS collapses to VehicleTypes.AA, so rate
			// lookups see only these two vehicle types.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return VehicleTypes.BS;
			}
			else
			{
				return VehicleTypes.AA;
			}
		}

		/// <summary>
		/// These three policy answers are fixed at false for Louisiana, and subclasses inherit them
		/// unless they override them.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			return false;
		}
		public override bool isFleetToFleetTransferAllowed()
		{
			return false;
		}
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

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

			// The key is computed once and appended to the log lines so that one vehicle's entries
			// can be followed.
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			// get max weight
			int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			// The weight is found by the vehicle's weight group number and the jurisdiction code.
			// It is recorded for the hand calculation and also passed to the rate lookup below.
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumGrossWeight.ToString() + debugKey);

			// get mileage percentage
			double mileagePercentage = jurisdiction.getPercentTravelNew();
			// The percentage is stored before rounding, so the response shows the raw value while
			// the fee is computed with the rounded one.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
			// Issue 10454 - round the mileage
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

			// lookup fee
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// The key concatenates, with no separators, the same arguments that the next
				// statement passes to getFeeRate. If the lookup arguments change, this string must
				// change with them or the hand calculation will no longer match the rate used.
				response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
				// Example: a rate of 200 and a percentage of 25 give 200 * 25 / 100 = 50, which is
				// left unrounded under NEW_FEE_BEFORE_ROUND.
				double newFees = feeRate * mileagePercentage / 100.0;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
				logger.Debug("newFees = " + newFees.ToString() + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
				logger.Debug("EXIT" + debugKey);
			}
			else // Special fees vehicle
			{
				// The seat count is held as a double, so rate times seats is computed in floating
				// point.
				double numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats.ToString() + debugKey);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
				logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeRate.ToString() + "*" + numberOfSeats.ToString());
				// Example: a rate of 2.5 with 40 seats gives a seat fee of 100, and a percentage
				// of 30 then gives 100 * 0.30 = 30 before rounding.
				double seatFee = feeRate * numberOfSeats;
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, seatFee.ToString());
				logger.Debug("seatFee = " + seatFee.ToString());
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, seatFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
				double newFees = seatFee * (mileagePercentage / 100.0);
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
				logger.Debug("newFees = " + newFees.ToString() + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
				logger.Debug("EXIT" + debugKey);
			}
		}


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
				// The credit path mirrors getNewFees but uses the OLD_ and CREDIT_ keys and
				// getPercentTravelOld. When the month count is zero or negative, nothing is
				// written and the response carries no credit entries.
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
				logger.Debug("maximumRegisteredWeight = " + maximumGrossWeight.ToString() + debugKey);

				// get mileage percentage
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
				// Issue 10454 - round the mileage
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

				// The branch rule is the same as in getNewFees: only VehicleTypes.BS takes the
				// seat-based path.
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					// lookup fee
					response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

					double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

					response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString());
					logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
					// Example: a rate of 200 and an old percentage of 40 give a credit of 80
					// before rounding.
					double oldFees = feeRate * mileagePercentage / 100.0;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
					logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
				else // Special fees vehicle
				{
					double numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats.ToString() + debugKey);
					// The seat lookup key goes under OLD_VEHICLE_SEAT_FEE_KEY, but the rate is
					// stored under CREDIT_FEE_RATE, the same key the non-seat branch uses.
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

					double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

					response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString());
					logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeRate.ToString() + "*" + numberOfSeats.ToString());
					double seatFee = feeRate * numberOfSeats;
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, seatFee.ToString());
					logger.Debug("seatFee = " + seatFee.ToString());
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, seatFee.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
					// Example: a rate of 3 with 20 seats gives a seat fee of 60, and a percentage
					// of 50 then gives a credit of 30.
					double oldFees = seatFee * (mileagePercentage / 100.0);
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
					logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
			}
		}
	}

}
