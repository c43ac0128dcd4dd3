using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
using System.Diagnostics;

namespace com.welvidex.feecalc.juris.va
{
    /// <summary>
	/// The base class for all the Virginia jurisdiction fee calculators. This class has implementations for some of the methods in
	/// VehicleFeeCalculator interface. Others are left abstract to allow the concrete classes to customize those methods.
	/// If one does not want any customizations, one can directly extend this class or create their own jurisdiction fee calculator.
	/// </summary>
	public abstract class VirginiaFeeCalculator : VehicleFeeCalculator
	{
		/// <summary> Reference to the logger </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(VirginiaFeeCalculator));

        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            // Base Jurisdiction fees are not calculated by this implementation
        }

		/// <summary>
		/// Rounds a fee to whole cents, taking exact half-cent values away from zero, so 12.345
		/// becomes 12.35 and -12.345 becomes -12.35.
		/// </summary>
		public override double roundFee(double r)
		{
			const int decimalPlaces = 2;
			// Decimal holds the value exactly enough that a midpoint such as 9385.775 rounds up to
			// 9385.78. Rounding the double directly, or with the default banker's rounding, could
			// give 9385.77.
			decimal d = System.Math.Round((decimal)r, decimalPlaces, MidpointRounding.AwayFromZero);
			return (double)d;
		}

		/// <summary>
		/// Find out what the career type should be based off of the Vehicle
		/// </summary>
		/// <param name="fleet"> The Fleet</param>
		/// <param name="vehicle"> The Vehicle</param>
		/// <returns>The career type based off the passed in fleet and vehicle</returns>
		public string getCareerType(FleetBase fleet, VehicleBase vehicle)
		{
			// The result depends on the vehicle type first. A vehicle of type BS always gets
			// CarrierTypes.ALL whatever the fleet's carrier type is. Any other vehicle gets "P" or
			// "H" from the fleet.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				if (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()))
				{
					return "P";
				}
				else
				{
					// Any carrier type other than PRIVATE, including null, maps to "H".
					return "H";
				}
			}
			else
			{
				return CarrierTypes.ALL;
			}
		}

		/// <summary>
		/// Find out what the fee type should be based off of the Vehicle
		/// </summary>
		/// <param name="vehicle"> The Vehicle</param>
		/// <returns>The fee type based off the passed in vehicle</returns>
		public string getFeeType(VehicleBase vehicle)
		{
			// The fee type and the carrier lookup both key off type BS, so a BS vehicle is priced
			// from the BF table and everything else from the CF table.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return FeeTypes.BF;
			}
			else
			{
				return FeeTypes.CF;
			}
		}

		/// <summary>
		/// Get the vehicle type
		/// </summary>
		/// <param name="vehicle"> The Vehicle</param>
		/// <returns>The vehicle type</returns>
		public string getVehicleType(VehicleBase vehicle)
		{
			// Every vehicle is looked up as type AA, whatever its own type is. The BS split in
			// getNewFees passes BS directly and does not use this method.
			return VehicleTypes.AA;
		}

        /// <summary>
        /// Credit is not allowed when a vehicle is deleted
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            return false;
        }

        /// <summary>
        /// Returns true to allow fleet to fleet transfer for a Vehicle, this is a supported operation for Virginia 
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        /// <summary>
        /// Returns false since Virginia doesn't allow credit on fleet transfer operation 
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

		/// <summary>
		/// Works out the new fee before rounding and stores each intermediate value on the response
		/// so the result can be rechecked by hand. The final cent rounding is left to the caller.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugText);

			logger.Debug("Query = " + query + debugText);
			logger.Debug("FleetBase = " + fleet + debugText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugText);
			logger.Debug("WeightGroup = " + weightGroup + debugText);
			logger.Debug("VehicleBase = " + vehicle + debugText);

			// The raw fee amount (prior to travel allowance (i.e. prorating) and rounding
			double feeBeforeRound = 0;

			// A BS vehicle is priced on unladen weight in two tiers. Any other vehicle is priced
			// on the maximum gross weight of its weight group.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFee = 0;
				int unladenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
				logger.Debug("unladen weight - " + unladenWeight);
				// The hand-calc key is the lookup arguments joined into one string in the same
				// order they are passed to getFeeRate, so it shows exactly which rate row was
				// used.
				response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + "0" + getCareerType(fleet, vehicle) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
				// The first tier is always looked up with the full unladen weight under type AA.
				// Only the excess above 35,000 is added on separately.
				feeBeforeRound = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);

				// first 35,000 lbs has one rate and anything above 35,000 lbs has a different rate
				if (unladenWeight > 35000)
				{
					// Only the weight over 35,000 is priced at the second rate. For example,
					// 40,000 lbs gives 5,000 lbs looked up under type BS. At exactly 35,000 lbs no
					// second lookup is made and weightFee stays 0.
					int unladenWeightAbove35000 = unladenWeight - 35000;
					// This overwrites the fee key set for the first tier, so only the key for the
					// excess lookup is kept on the response.
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.BS + "0" + getCareerType(fleet, vehicle) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + unladenWeightAbove35000 + vehicle.getMonths() + true);
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.BS, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeightAbove35000, vehicle.getMonths(), true);
				}
				// This records the two tiers as "base+excess" before they are added. For example,
				// if the tiers are 300 and 50 it records "300+50" and the weight fee becomes 350.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeBeforeRound + "+" + weightFee);
				feeBeforeRound = feeBeforeRound + weightFee;
			}
			else
			{
				int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
				logger.Debug("MaximumGrossWeight = " + weight + debugText);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + "0" + getCareerType(fleet, vehicle) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
				feeBeforeRound = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
			}

			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeBeforeRound.ToString());
			logger.Debug("feeRate = " + feeBeforeRound + debugText);

			double mileagePercentage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
			// REQ#175 : Round the percentage traveled								
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeBeforeRound + "*(" + mileagePercentage + "/" + (100) + ")");
			// This prorates by share of travel. For example, 350 × 42.5 / 100 = 148.75. A 0
			// percent gives 0, and 100 percent gives the full weight fee.
			double newFees = feeBeforeRound * mileagePercentage / 100;

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees + debugText);

			logger.Debug("VehicleFeeResponse = " + response + debugText);
			logger.Debug("EXIT" + debugText);
		}

		/// <summary>
		/// Same calculation as getNewFees, but it uses the old percent of travel and writes the
		/// OLD_ and CREDIT_ keys.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugText);

			logger.Debug("Query = " + query + debugText);
			logger.Debug("FleetBase = " + fleet + debugText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugText);
			logger.Debug("WeightGroup = " + weightGroup + debugText);
			logger.Debug("VehicleBase = " + vehicle + debugText);

            double feeBeforeRound = 0;
            double oldFees = 0;
            // With zero or negative months no rate is looked up and the credit is recorded as 0.
            if (vehicle.getMonths() > 0)
            {
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    double weightFee = 0;
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladen weight - " + unladenWeight);
                    // Here 0 is added as a number rather than "0". Both produce the same text in
                    // the key.
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                    feeBeforeRound = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);

                    // first 35,000 lbs has one rate and anything above 35,000 lbs has a different rate
                    if (unladenWeight > 35000)
                    {
                        int unladenWeightAbove35000 = unladenWeight - 35000;
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.BS + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeightAbove35000 + vehicle.getMonths() + true);
                        weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.BS, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeightAbove35000, vehicle.getMonths(), true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeBeforeRound + "+" + weightFee);
                    feeBeforeRound = feeBeforeRound + weightFee;
                }
                else
                {
                    int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
                    logger.Debug("MaximumGrossWeight = " + weight + debugText);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
                    feeBeforeRound = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
                }

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeBeforeRound.ToString());
                logger.Debug("feeRate = " + feeBeforeRound + debugText);

                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
                // REQ#175 : Round the percentage traveled								
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeBeforeRound + "*(" + mileagePercentage + "/" + (100) + ")");
                oldFees = feeBeforeRound * mileagePercentage / 100;
            }

            // This is always written, so the response carries a credit value even when the months
            // check skipped the calculation.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
			logger.Debug("oldFees = " + oldFees + debugText);

			logger.Debug("VehicleFeeResponse = " + response + debugText);
			logger.Debug("EXIT" + debugText);
		}

	}
}
