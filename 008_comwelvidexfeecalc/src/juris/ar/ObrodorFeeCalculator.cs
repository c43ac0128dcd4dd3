/*
 * Computes Obrodor vehicle fees as a fee rate scaled by percent of travel, both for the new
 * registration and for the credit on the old one. getNewFees and getCreditFees each look up the
 * maximum weight of the vehicle's weight group and fetch a rate through getFeeRate with fee type
 * CF and vehicle type AA. They record each intermediate value on the response under HandCalcKeys,
 * then multiply by the rounded travel percentage. The base-jurisdiction hook does nothing, and the
 * three permission checks all return false. Neither fee method rounds its result; it is stored
 * only as the before-round value.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ar
{
	/// <summary>
	/// Shared Obrodor rules: fee type CF and vehicle type AA for every vehicle, no credit on
	/// delete and no fleet-to-fleet transfers.
	/// </summary>
	public abstract class ObrodorFeeCalculator : VehicleFeeCalculator
    {
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ObrodorFeeCalculator));

		/// <summary>
		/// Left empty, so a request for the base jurisdiction adds nothing to the response from
		/// this class.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			// nothing to do here for BASE Jurisdiction
		}

		/// <summary>
		/// Rounds to two decimal places with midpoints away from zero, e.g. 2.345 becomes 2.35
		/// where banker's rounding would give 2.34; a NaN, infinite or out-of-range double makes
		/// the decimal cast throw OverflowException.
		/// </summary>
		public override double roundFee(double r)
		{
			int scale = 2;
			decimal roundedValue = decimal.Round((decimal)r, scale, System.MidpointRounding.AwayFromZero);
			return (double)roundedValue;
		}

		/// <summary>
		/// Neither this nor getVehicleType is virtual, and both ignore the vehicle, so the lookups
		/// in this class always use CF and AA.
		/// </summary>
		public string getFeeType(VehicleBase vehicle)
		{
			return FeeTypes.CF;
		}

		public string getVehicleType(VehicleBase vehicle)
		{
			return VehicleTypes.AA;
		}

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

		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
				WeightGroupBase weightGroup,VehicleBase vehicle, VehicleFeeResponse response)
		{
			string DEBUG_KEY = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + DEBUG_KEY);
			logger.Debug("Query = " + query + DEBUG_KEY);
			logger.Debug("FleetBase = " + fleet + DEBUG_KEY);
			logger.Debug("Jurisdiction = " + jurisdiction + DEBUG_KEY);
			logger.Debug("WeightGroup = " + weightGroup + DEBUG_KEY);
			logger.Debug("VehicleBase = " + vehicle + DEBUG_KEY);

			// The weight passed to the rate lookup comes from the vehicle's weight group for this
			// jurisdiction and is recorded as the maximum gross weight.
			int maximumWeightInWeightGroup = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumWeightInWeightGroup.ToString());
			logger.Debug("MaximumGrossWeight = " + maximumWeightInWeightGroup.ToString() + DEBUG_KEY);
			// The key is the getFeeRate arguments joined without separators in the same order,
			// with years in service fixed at 0, so key and call must be changed together.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) +
					getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
					vehicle.getFeeComputationDate() + maximumWeightInWeightGroup.ToString() + vehicle.getMonths().ToString() + true.ToString());
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
					0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumWeightInWeightGroup, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, (feeRate.ToString()) ?? "");
			logger.Debug("feeRate = " + feeRate.ToString() + DEBUG_KEY);

			// The raw new-travel percentage is recorded before roundPercentageTravel adjusts it;
			// only the adjusted value enters the formula.
			double mileagePercentage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (mileagePercentage.ToString())??"");
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")" );
			// Example: a rate of 500 at 40 percent travel gives 500 * 40 / 100 = 200; the value is
			// left unrounded here.
			double totalNewFee = feeRate * mileagePercentage / 100;  
			
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (totalNewFee.ToString())??"");
			logger.Debug("newFees = " + totalNewFee.ToString() + DEBUG_KEY);
			logger.Debug("VehicleFeeResponse = " + response + DEBUG_KEY);
			logger.Debug("EXIT" + DEBUG_KEY);
		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction
			, WeightGroupBase weightGroup,VehicleBase vehicle, VehicleFeeResponse response)
		{
			string DEBUG_KEY = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + DEBUG_KEY);
			logger.Debug("Query = " + query + DEBUG_KEY);
			logger.Debug("FleetBase = " + fleet + DEBUG_KEY);
			logger.Debug("Jurisdiction = " + jurisdiction + DEBUG_KEY);
			logger.Debug("WeightGroup = " + weightGroup + DEBUG_KEY);
			logger.Debug("VehicleBase = " + vehicle + DEBUG_KEY);

			// Stays 0 when the vehicle has no months, so that case skips the rate lookup and only
			// records a zero before-round credit.
			double vehicleWeightFee = 0;
			if (vehicle.getMonths() > 0)
			{
				int maximumWeightInWeightGroup = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumWeightInWeightGroup.ToString());
				logger.Debug("MaximumGrossWeight = " + maximumWeightInWeightGroup.ToString() + DEBUG_KEY);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) +
						getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
						vehicle.getFeeComputationDate() + maximumWeightInWeightGroup.ToString() + vehicle.getMonths().ToString() + true.ToString());
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
						0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumWeightInWeightGroup, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
				logger.Debug("feeRate = " + feeRate.ToString() + DEBUG_KEY);

				// The credit uses the old travel percentage but otherwise follows the same steps
				// as getNewFees, under the OLD_ and CREDIT_ keys.
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString()+")");
				vehicleWeightFee = feeRate * mileagePercentage / 100;
			}
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (vehicleWeightFee.ToString())??"");
			logger.Debug("oldFees = " + vehicleWeightFee.ToString() + DEBUG_KEY);
			logger.Debug("VehicleFeeResponse = " + response + DEBUG_KEY);
			logger.Debug("EXIT" + DEBUG_KEY);
		}
    }
}
