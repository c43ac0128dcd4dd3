/*
 * Computes per-vehicle new fees and credit fees for the va jurisdiction by extending
 * VirginiaFeeCalculator08012019 and overriding getNewFees and getCreditFees. Both methods look up
 * a base rate through the inherited getFeeRate. For vehicle type BS the lookup is keyed on unladen
 * weight plus a seat-based value; for other types it uses the maximum gross weight from the weight
 * group. The rate is then prorated by the jurisdiction's travel percentage after
 * roundPercentageTravel. Every intermediate value and lookup key is written into the response
 * under HandCalcKeys, and getCareerType supplies the carrier code used in each lookup.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.va
{
    public class VirginiaFeeCalculator06012020
        : VirginiaFeeCalculator08012019
    {
        #region Data Members
        private static readonly ILog logger = LogFactory.GetLogger(typeof(VirginiaFeeCalculator06012020));
        #endregion

        #region Methods

        #region Constructor



        #endregion
		/// <summary>
		/// Returns nothing; the result is left in the response, as a double under NEW_FEE_COMPUTE
		/// and as a string under NEW_FEE_BEFORE_ROUND, alongside the weight, rate key, rate and
		/// percentage that produced it.
		/// </summary>
		public override void getNewFees(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
		{
			string dbgKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + dbgKey);
			logger.Debug("Query = " + query + dbgKey);
			logger.Debug("FleetBase = " + fleet + dbgKey);
			logger.Debug("Jurisdiction = " + jurisdiction + dbgKey);
			logger.Debug("WeightGroup = " + weightGroup + dbgKey);
			logger.Debug("VehicleBase = " + vehicle + dbgKey);
			double feeRate = 0;
			double newFees;
			double percentTravel;
	
		if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		{
			int seats = 0;
			int unladenWeight = vehicle.getUnladenWeight();
			seats = vehicle.getSeats();
			int unleadenWeightFee = 0;
			response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, Convert.ToString(unladenWeight));
			logger.Debug("unladen weight = " + unladenWeight);
			// The fourth lookup argument is 10 only for a BS vehicle with fewer than 11 seats
			// whose carrier code is "P". For example, 10 seats with a PRIVATE fleet gives 10,
			// while 11 seats, or any other carrier, gives 0.
			if (seats < 11 && StringUtils.equalsIgnoreCase(getCareerType(fleet, vehicle), "P"))
			{
				unleadenWeightFee = 10;
			}
			// The key is built from the same values, in the same order, as the getFeeRate call
			// below, so the displayed key matches the lookup; in this branch both pass
			// VehicleTypes.AA instead of getVehicleType(vehicle).
			response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + Convert.ToString(unleadenWeightFee) + getCareerType(fleet, vehicle) + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(unladenWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
			feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, unleadenWeightFee, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
		} else
		{
			// For non-BS vehicles the weight comes from the weight group, selected by the
			// vehicle's weight group number within this jurisdiction.
			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maxGrossWeight));
			logger.Debug("MaximumGrossWeight = " + maxGrossWeight + dbgKey);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + Convert.ToString(0) + getCareerType(fleet, vehicle) + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maxGrossWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
			feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
		}
		response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, Convert.ToString(feeRate));
		logger.Debug("feeRate = " + feeRate + dbgKey);

		// The raw percentage is recorded before rounding, so the response shows both the given and
		// the rounded value.
		percentTravel = jurisdiction.getPercentTravelNew();
		response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() + "");
		percentTravel = roundPercentageTravel(percentTravel);
		logger.Debug("After rounding Mileage Percentage = " + percentTravel);
		response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, feeRate.ToString() + "*(" + percentTravel.ToString() + "/" + Convert.ToString(100) + ")");
		// Prorates the annual rate; for example, a rate of 120 with a rounded percentage of 50
		// gives 120 * 50 / 100 = 60.
		feeRate = (feeRate * percentTravel) / 100.0;
		response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate);

		// No rounding of the fee happens here; the value is stored as the before-round amount.
		newFees =  feeRate;
		response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,newFees.ToString() + "");

		logger.Debug("newFees = " + newFees + dbgKey);
		logger.Debug("VehicleFeeResponse = " + response + dbgKey);
		logger.Debug("EXIT" + dbgKey);
	}
		
		/// <summary>
		/// Computes the credit for the vehicle's current registration and leaves it in the response
		/// under CREDIT_FEE_COMPUTE and CREDIT_FEE_BEFORE_ROUND. The credit stays 0 unless the
		/// weight does not drop, the class is unchanged and months remain.
		/// </summary>
		public override void getCreditFees(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
		{
			string dbgKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + dbgKey);
			logger.Debug("Query = " + query + dbgKey);
			logger.Debug("FleetBase = " + fleet + dbgKey);
			logger.Debug("Jurisdiction = " + jurisdiction + dbgKey);
			logger.Debug("WeightGroup = " + weightGroup + dbgKey);
			logger.Debug("VehicleBase = " + vehicle + dbgKey);
			double feeRate = 0;
			// Stays 0 unless every credit condition below passes, so a skipped credit is still
			// reported as 0.
			double oldFees = 0;
			bool isHigherWeight = false;
			bool isSameClass = true;
			bool isPlateTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
			// For transfers, plate transfers and vehicle amendments, the class counts as changed
			// only when exactly one of the old and new vehicles is type BS; both BS or neither BS
			// keeps isSameClass true.
			if ((((StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER)) | isPlateTransfer) || (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE)) ) || ((StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)) && (StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))))
			{
				VehicleBase newVehicle = response.getNewVehicle();
				VehicleBase oldVehicle = vehicle;
	
				if (StringUtils.equalsIgnoreCase(VehicleTypes.BS, newVehicle.getVehicleType()) && StringUtils.equalsIgnoreCase(VehicleTypes.BS, oldVehicle.getVehicleType()))
				{
					isSameClass = true;
				}
				else if ((!StringUtils.equalsIgnoreCase(VehicleTypes.BS, newVehicle.getVehicleType())) && (!StringUtils.equalsIgnoreCase(VehicleTypes.BS, oldVehicle.getVehicleType())))
				{
					isSameClass = true;
				}
				else
				{
					isSameClass = false;
				}
			}
			// For a carrier type change, the PRIVATE carrier status is compared only when both old
			// and new vehicles are type BS. Otherwise isSameClass keeps the value it already had.
			if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.CHANGE_CARRIER_TYPE))
			{
				VehicleBase newVehicle = response.getNewVehicle();
				VehicleBase oldVehicle = vehicle;
				FleetBase newFleet = response.getNewFleet();
				FleetBase oldFleet = fleet;
				if (StringUtils.equalsIgnoreCase(VehicleTypes.BS, newVehicle.getVehicleType()) && StringUtils.equalsIgnoreCase(VehicleTypes.BS, oldVehicle.getVehicleType()) )
				{
					if (StringUtils.equalsIgnoreCase(CarrierTypes.PRIVATE, newFleet.getCarrierType()) && StringUtils.equalsIgnoreCase(CarrierTypes.PRIVATE, oldFleet.getCarrierType()))
					{
						isSameClass = true;
					}
					else if ((!StringUtils.equalsIgnoreCase(CarrierTypes.PRIVATE, newFleet.getCarrierType())) && (!StringUtils.equalsIgnoreCase(CarrierTypes.PRIVATE, oldFleet.getCarrierType())))
					{
						isSameClass = true;
					}
					else
					{
						isSameClass = false;
					}
				}
			}
	
			// For amendments and weight changes, this block compares the old and requested
			// weights. For example, an old 30000 against a requested 26000 sets isHigherWeight,
			// and no credit is given.
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.WEIGHT_CHANGE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				int reqMaxWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				int oldMaxWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				// Only the new vehicle's type is checked here; when it is BS, both sides switch to
				// unladen weight, replacing the weight group values read above.
				if (StringUtils.equalsIgnoreCase(VehicleTypes.BS, response.getNewVehicle().getVehicleType()))
				{
					reqMaxWeight = response.getNewVehicle().getUnladenWeight();
					oldMaxWeight = vehicle.getUnladenWeight();
				}
				if (oldMaxWeight > reqMaxWeight)
				{
					isHigherWeight = true;
				}
			}
			if(!isHigherWeight && isSameClass)
			{
				// Zero months means no credit computation, and oldFees remains 0.
				if (vehicle.getMonths() > 0)
				{
					// Mirrors the new-fee BS branch, but passes getVehicleType(vehicle) where the
					// new-fee branch passes VehicleTypes.AA, in both the key and the getFeeRate
					// call.
					if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
					{
						int seats = 0;
						seats = vehicle.getSeats();
						int unleadenWeightFee = 0;
						int unladenWeight = vehicle.getUnladenWeight();
						response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, Convert.ToString(unladenWeight));
						logger.Debug("unladen weight = " + unladenWeight);
						if (seats < 11 && StringUtils.equalsIgnoreCase(getCareerType(fleet, vehicle), "P"))
						{
							unleadenWeightFee = 10;
						}
						response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + Convert.ToString(unleadenWeightFee) + getCareerType(fleet, vehicle) + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(unladenWeight) + Convert.ToString(vehicle.getMonths()) +Convert.ToString(true));
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), unleadenWeightFee, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
					}
					else
					{
						int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
						response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,Convert.ToString(maxGrossWeight));
						logger.Debug("MaximumGrossWeight = " + maxGrossWeight + dbgKey);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + Convert.ToString(0) + getCareerType(fleet, vehicle) + CommadityClasses.A + Convert.ToString(0) + vehicle.getFeeComputationDate() + Convert.ToString(maxGrossWeight) + Convert.ToString(vehicle.getMonths()) + Convert.ToString(true));
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, Convert.ToString(feeRate));
					logger.Debug("feeRate = " + feeRate + dbgKey);

					// Uses the old travel percentage rather than the new one, with the same
					// rounding and proration as getNewFees.
					double percentTravel = jurisdiction.getPercentTravelOld();
					response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() + "");
					percentTravel = roundPercentageTravel(percentTravel);
					logger.Debug("After rounding Mileage Percentage = " + percentTravel);
					response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, feeRate.ToString() + "*(" + percentTravel.ToString() + "/" + Convert.ToString(100) + ")");
					feeRate = (feeRate * percentTravel) / 100.0;
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate);
					oldFees =  feeRate;
				}
			}
			// Written on every path, so the response always carries a credit value even when no
			// credit was computed.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,oldFees.ToString() + "");
			logger.Debug("oldFees = " + oldFees + dbgKey);
			logger.Debug("VehicleFeeResponse = " + response + dbgKey);
			logger.Debug("EXIT" + dbgKey);
		}
		
        #endregion
		
		/// <summary>
		/// Returns the carrier code used as a lookup argument and in the seat rule. It gives "P"
		/// for a BS vehicle in a PRIVATE fleet, "H" for a BS vehicle in any other fleet, and "A"
		/// for every non-BS vehicle. Both comparisons use case-sensitive Equals.
		/// </summary>
		public string getCareerType(FleetBase fleet, VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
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
            else
            {
                return "A";
            }
        }
    }
}
