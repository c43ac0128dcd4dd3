/*
 * Overrides the Oregon new-fee and credit-fee steps so that the weight used for the rate lookup
 * depends on the vehicle's own type. For a vehicle whose getVehicleType() equals VehicleTypes.BS,
 * the weight is computed from seats and unladen weight, and those inputs and the formula text are
 * recorded. Any other vehicle uses the weight-group lookup, as in OregonFeeCalculator. From there
 * both methods follow the inherited path: a rate lookup through getFeeRate, proration by the
 * rounded percent of travel, and a HandCalcKeys entry for each step. Credit is computed only when
 * months is positive.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.@or
{
	/// <summary>
	/// Inherits from Oregon Fee Calculator in 2012 for all
	/// 'bus' type vehicles.
	/// </summary>
	public class OregonFeeCalculator01012012 : OregonFeeCalculator01012000
	{
		/// <summary>
		/// A separate logger, so entries from these overrides are tagged with this type and not
		/// with OregonFeeCalculator.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(OregonFeeCalculator01012012));

		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			// These defaults stay 0 in the weight-group branch; seats and unladen weight are read
			// and recorded only in the BS case.
			int seats = 0;
			int unladenWeight = 0;
			int weight = 0;
			// This tests the vehicle's stored type, not getVehicleType(vehicle, query), which
			// still supplies the vehicle-type input of the rate key below.
			if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
			{
				seats = vehicle.getSeats();
				response.set(HandCalcKeys.NEW_VEHICLE_SEATS, seats);

				unladenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight);

				// Each seat adds 170 to the unladen weight: 40 seats and 20000 unladen give
				// 40*170+20000 = 26800.
				weight = (seats*170)+unladenWeight;
				// The formula text is written with the actual numbers, so the hand calculation
				// shows how the weight was reached.
				response.set(HandCalcKeys.NEW_VEHICLE_MGW_FORMULA, "((" + seats + "*170)+" + unladenWeight + ")");
			}
			else
			{
				weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			}
			// This is written for both branches, so for BS vehicles the recorded maximum gross
			// weight is the computed seat-based figure.
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
			logger.Debug("MaximumGrossWeight = " + weight + debugKey);

			// The key parts must stay in the same order as the getFeeRate arguments on the next
			// line.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, query) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, query), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
			logger.Debug("feeRate = " + feeRate + debugKey);

			double mileagePercentage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");

			// Same proration as in the base class: the rate times the rounded percentage over 100,
			// left unrounded, so 800 at 25 percent gives 200.
			double newFees = (feeRate*mileagePercentage)/100.00;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + debugKey);

			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double creditFees = 0.0;
			// When months is not above zero, no weight, seats or rate is read, and the credit
			// recorded is 0.
			if (vehicle.getMonths() > 0)
			{
				int seats = 0;
				int unladenWeight = 0;
				int weight = 0;
				if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
				{
					seats = vehicle.getSeats();
					response.set(HandCalcKeys.OLD_VEHICLE_SEATS, seats);

					unladenWeight = vehicle.getUnladenWeight();
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight);

					// Same seat formula as for new fees, but its inputs and result are recorded
					// under the OLD_ keys.
					weight = (seats*170)+unladenWeight;
					response.set(HandCalcKeys.OLD_VEHICLE_MGW_FORMULA, "((" + seats + "*170)+" + unladenWeight + ")");
				}
				else
				{
					weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				}
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
				logger.Debug("MaximumGrossWeight = " + weight + debugKey);

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, query) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, query), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
				logger.Debug("Credit Fee Rate = " + feeRate + debugKey);

				// The credit uses the old percent of travel, while new fees use
				// getPercentTravelNew.
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");

				creditFees = (feeRate*mileagePercentage)/100.00;
			}
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees + "");
			logger.Debug("creditFees = " + creditFees + debugKey);

			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}
	}
}
