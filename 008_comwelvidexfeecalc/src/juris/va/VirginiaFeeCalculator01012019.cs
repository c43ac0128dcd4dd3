/*
 * Virginia fees for one vehicle are worked out here. A weight-based rate is looked up, then scaled
 * by the rounded travel percentage, and each intermediate value and lookup key is recorded in the
 * response as a hand-calculation trail. Vehicles of type BS are charged on unladen weight through
 * two rate lookups, and all other vehicles on the maximum gross weight of their weight group.
 * getNewFees and getCreditFees both store unrounded amounts and never call roundFee. The career,
 * fee and vehicle type helpers are redeclared here and are not virtual, so the fee methods in this
 * class bind to these versions, and getCareerType here returns P or H for every vehicle type.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
using System.Diagnostics;

namespace com.welvidex.feecalc.juris.va
{
    /// <summary>
	/// Concrete class for Virginia for accepting fleet 01/01/2019.
	/// </summary>
	public class VirginiaFeeCalculator01012019 : VirginiaFeeCalculator01012000 
	{
        /// <summary>
        /// The empty body leaves both the request and the response untouched.
        /// </summary>
        override public void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            // Base Jurisdiction fees are not calculated by this implementation
        }

		/// <summary>
		/// The result exists only in the response: NEW_FEE_BEFORE_ROUND holds the weight fee times
		/// the rounded new travel percentage over 100, unrounded. Every getFeeRate call passes 0 in
		/// both numeric slots, CommadityClasses.A and true, and differs only in vehicle type,
		/// career type, weight and months.
		/// </summary>
		override public void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// debugText identifies the vehicle and jurisdiction and is appended to every log line,
			// so the lines of one calculation can be matched up.
			string debugText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugText);

			logger.Debug("Query = " + query + debugText);
			logger.Debug("FleetBase = " + fleet + debugText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugText);
			logger.Debug("WeightGroup = " + weightGroup + debugText);
			logger.Debug("VehicleBase = " + vehicle + debugText);

			// The raw fee amount (prior to travel allowance (i.e. prorating) and rounding
			double feeBeforeRound = 0;

			// Type BS takes the unladen-weight path with up to two rate lookups; every other type
			// takes a single lookup on the gross weight of its weight group.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFee = 0;
				int unladenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
				logger.Debug("unladen weight - " + unladenWeight);
				response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + "0" + getCareerType(fleet, vehicle) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
				// The first lookup uses vehicle type AA and the full unladen weight, not a weight
				// capped at 35000.
				feeBeforeRound = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);

				// first 35,000 lbs has one rate and anything above 35,000 lbs has a different rate
				if (unladenWeight > 35000)
				{
					// Example: an unladen weight of 40000 gives a second lookup under type BS with
					// 5000. At exactly 35000 this branch is skipped and weightFee stays 0, so the
					// formula reads fee+0.
					int unladenWeightAbove35000 = unladenWeight - 35000;
					// This key is written under the same response key as the first lookup's key.
					response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.BS + "0" + getCareerType(fleet, vehicle) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + unladenWeightAbove35000 + vehicle.getMonths() + true);
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.BS, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeightAbove35000, vehicle.getMonths(), true);
				}
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeBeforeRound + "+" + weightFee);
				feeBeforeRound = feeBeforeRound + weightFee;
			}
			else
			{
				// The weight comes from the weight group table, selected by the vehicle's group
				// number and this jurisdiction.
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
			// The raw percentage was stored above, but the formula string and the product both use
			// the rounded value. For example, a fee of 200 and a rounded percentage of 37.5 give
			// 200*(37.5/100) = 75.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeBeforeRound + "*(" + mileagePercentage + "/" + (100) + ")");
			double newFees = feeBeforeRound * mileagePercentage / 100;

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees + debugText);

			logger.Debug("VehicleFeeResponse = " + response + debugText);
			logger.Debug("EXIT" + debugText);
		}

		/// <summary>
		/// This follows the same steps as getNewFees for the credit side, but writes to the OLD_
		/// and CREDIT_ keys and uses the old travel percentage.
		/// </summary>
		override public void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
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
            // With zero or negative months no rate is looked up, and the only value set is
            // CREDIT_FEE_BEFORE_ROUND, which is 0.
            if (vehicle.getMonths() > 0)
            {
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    double weightFee = 0;
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladen weight - " + unladenWeight);
                    // The integer 0 concatenates to the same "0" text that the new-fee keys
                    // insert, so credit and new keys share one format.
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

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
			logger.Debug("oldFees = " + oldFees + debugText);

			logger.Debug("VehicleFeeResponse = " + response + debugText);
			logger.Debug("EXIT" + debugText);
		}

	    /// <summary>
	    /// This hides the base getCareerType instead of overriding it. It ignores vehicle type, so
	    /// a BS vehicle also gets P or H here instead of CarrierTypes.ALL. Only calls compiled
	    /// inside this class, such as those in the fee methods above, reach this version.
	    /// </summary>
	    public string getCareerType(FleetBase fleet, VehicleBase vehicle)
		{
			if (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()))
			{
				return "P";
			}
			else
			{
				return "H";
			}			
		}
		
		/// <summary>
		/// This is the same mapping as the base version, redeclared so that calls from this class's
		/// fee methods bind here.
		/// </summary>
		public string getFeeType(VehicleBase vehicle)
		{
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
		/// The result is always AA, whatever the vehicle, so every non-BS lookup and key uses type
		/// AA.
		/// </summary>
		public string getVehicleType(VehicleBase vehicle)
		{
			return VehicleTypes.AA;
		}		

		/// <summary>
		/// RoundFee based on Virginia ELNENOR rules
		/// Round to 2-decimal places, round .005 & up to the next penny, round .004 & less down to the proper penny.
        /// C# by default does banker's rounding where midpoint is biased to the even number. Overriding this behavior to properly round 
        /// midpoint as the Virginia ELNENOR rules specify.
        /// E.g 9385.775 should round to 9385.78
        /// </summary>
		override public double roundFee(double r)
		{			
			const int decimalPlaces = 2;
			// Converting to decimal first keeps the midpoint exact. The double nearest 1.005 lies
			// slightly below it, but the decimal conversion gives 1.005, which then rounds to
			// 1.01. A NaN, infinite or out-of-range double makes the conversion throw
			// OverflowException.
			decimal d = System.Math.Round((decimal)r, decimalPlaces, MidpointRounding.AwayFromZero);
			return (double)d;
		}		

        /// <summary>
        /// This class needs its own logger because the base class logger is private and cannot be
        /// reached from here.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(VirginiaFeeCalculator01012019));

        /// <summary>
        /// Credit is not allowed when a vehicle is deleted
        /// </summary>
        override public bool isCreditAllowedOnDelete()
        {
            // These three flags return constants, so the answer never depends on the fleet,
            // vehicle or request.
            return false;
        }

        /// <summary>
        /// Returns true to allow fleet to fleet transfer for a Vehicle, this is a supported operation for Virginia 
        /// </summary>
        override public bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        /// <summary>
        /// Returns false since Virginia doesn't allow credit on fleet transfer operation 
        /// </summary>
        override public bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }
    }
}
