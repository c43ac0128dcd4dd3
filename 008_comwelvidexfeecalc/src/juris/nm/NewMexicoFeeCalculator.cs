/*
 * Holds the New Mexico fee rules shared by the concrete calculators: two-decimal
 * half-away-from-zero rounding, a fixed fee type and vehicle type, fixed answers to the credit and
 * fleet-transfer policy questions, and an empty base-jurisdiction step. getNewFees and
 * getCreditFees take the same path. Each reads the gross weight from the weight group, looks up a
 * rate keyed on that weight, the computation date and the months, then scales the rate by the
 * rounded travel percentage. Every intermediate value is written into the response under
 * hand-calculation keys.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.juris.nm
{
	public abstract class NewMexicoFeeCalculator : VehicleFeeCalculator
	{
		/// <summary>
		/// Private, so only the methods in this class log through it, and their lines are tagged
		/// with this type even when a subclass instance runs them.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NewMexicoFeeCalculator));

		/// <summary>
		/// Empty override, so calling it leaves the request and the response untouched.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response) {}

		// NM has different round logic
		// round
		public override double roundFee(double r)
		{
			// The value is converted to decimal before rounding, so a double stored just below
			// 2.345 becomes 2.345m and rounds to 2.35. Away from zero means -2.345 gives -2.35.
			int decimalPlaces = 2;
			decimal a = Math.Round((decimal)r, decimalPlaces, MidpointRounding.AwayFromZero);
			return (double)a;
		}

		/// <summary>
		/// Ignores the vehicle, so every rate lookup below uses the same fee type; the vehicle type
		/// works the same way.
		/// </summary>
		public string getFeeType(VehicleBase vehicle)
		{
			// This will always be CF
			return FeeTypes.CF;
		}

		public string getVehicleType(VehicleBase vehicle)
		{
			// This will always be AA
			return VehicleTypes.AA;
		}

		// 2017
		// This function is used in New Mexico to determine whether credit should be issued on delete
		public override bool isCreditAllowedOnDelete()
		{
			return false;
		}

		// 2017
		// This function is used in New Mexico to determine whether fleet to fleet transfer is allowed
		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		// 2017
		// This function is used in New Mexico to determine whether credit should be issued on fleet transfer
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Appended to each log line so that lines for one vehicle and jurisdiction can be told
			// apart.
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);


			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
			logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);

			// Records the lookup arguments joined as text so a hand calculation can reproduce the
			// rate. These must stay in step with the getFeeRate call below, or the recorded key
			// stops matching the rate that was used.
			response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_FEE_RATE, feeRate + "");
			logger.Debug("feeRate = " + feeRate + debugKey);
			// The raw percentage is recorded before rounding; the compute string then shows the
			// rounded value that is actually used.
			double mileagePercentage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
			// Example: a rate of 1200 and a rounded percentage of 25 give 1200 * 25 / 100 = 300.
			// No rounding is applied here.
			double newFees = feeRate * mileagePercentage / 100;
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
			// Only a positive month count earns credit. Otherwise creditFees stays 0.0, no rate is
			// looked up, and only the before-round credit of 0 is recorded.
			if (vehicle.getMonths() > 0)
			{
				int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
				logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);
				response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate + "");
				logger.Debug("Credit Fee Rate = " + feeRate + debugKey);
				// Credit uses the old travel percentage, where new fees use the new one.
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
				creditFees = feeRate * mileagePercentage / 100;
			}
			// Set on both paths, so the response always carries a credit amount.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees + "");
			logger.Debug("creditFees = " + creditFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}
	}
}
