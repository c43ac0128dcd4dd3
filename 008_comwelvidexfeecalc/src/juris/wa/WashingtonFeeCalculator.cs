/*
 * Computes Washington new-fee and credit-fee amounts for one vehicle. Every input, lookup key and
 * intermediate value is written into the response as strings under HandCalcKeys entries.
 * getNewFees and getCreditFees both read a travel percentage from the jurisdiction and round it.
 * Both then pick a lookup weight: the weight-group weight, or a seat-based total for type BS. They
 * pass getFeeType and getVehicleType results to the inherited getFeeRate. Both stop at the
 * prorated amount before rounding; roundFee provides two-decimal rounding as a separate step.
 */
using System;

using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.juris.wa
{
    /// <summary>
    /// Abstract with no instance state beyond the static logger, so concrete dated subclasses can
    /// inherit all of this unchanged.
    /// </summary>
    public 
        abstract class WashingtonFeeCalculator : VehicleFeeCalculator
	{
        
		/// <summary>
        /// Logger
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(WashingtonFeeCalculator));

		/// <summary>
		/// Left empty, so the base-jurisdiction step writes nothing to the response for this
		/// calculator.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{            
		}                

		/// <summary>
		/// Converting to decimal before rounding lets midpoints round away from zero as written,
		/// e.g. 2.345 gives 2.35 and -2.345 gives -2.35. The decimal cast throws OverflowException
		/// for NaN, infinity or magnitudes beyond decimal's range.
		/// </summary>
		public override double roundFee(double r)
		{
            int fix = 2;
			decimal d = Math.Round((decimal)(r), fix, MidpointRounding.AwayFromZero);
			return (double)(d);
		}

		/// <summary>
		/// Only registration fees use FeeTypes.RF; the weight and seat lookups in both fee paths
		/// pass false and so use FeeTypes.CF.
		/// </summary>
		public string getFeeType(bool isRegistrationFee)
		{
			if(isRegistrationFee)
			{
				return FeeTypes.RF;
			}
			else
			{
				return FeeTypes.CF;
			}
		}

		/// <summary>
		/// Types TT and TR map to TT only for non-registration fees; registration fees and every
		/// other vehicle type use AA.
		/// </summary>
		public string getVehicleType(VehicleBase vehicle, bool isRegistrationFee)
		{
			if((VehicleTypes.TT.Equals(vehicle.getVehicleType())||VehicleTypes.TR.Equals(vehicle.getVehicleType())) && !isRegistrationFee)
			{
				return VehicleTypes.TT;
			}
			else
			{
				return VehicleTypes.AA;
			}
		}

		/// <summary>
		/// Fixed flags: no credit when a vehicle is deleted, while fleet-to-fleet transfers and
		/// base-jurisdiction credit on them are both enabled.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			return false;
		}

		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, 
			WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
            string debugkey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY"+debugkey);
            logger.Debug("Query = " + query + debugkey);
            logger.Debug("FleetBase = " + fleet + debugkey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugkey);
            logger.Debug("WeightGroup = " + weightGroup + debugkey);
            logger.Debug("VehicleBase = " + vehicle + debugkey);
			double mileagePercentage = jurisdiction.getPercentTravelNew();
			// The unrounded percentage is recorded here; only the rounded value enters the fee
			// formula below.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,mileagePercentage+"");
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
			double feeRate=0.0;
			// Type BS is priced by a weight derived from seats and unladen weight; all other types
			// use the weight group's maximum gross weight.
			if(!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,maximumGrossWeight+"");
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugkey);
                // The key is the getFeeRate arguments concatenated without separators, including
                // the literal 0s and true, so it records exactly what was looked up.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				feeRate=getFeeRate(jurisdiction.getJurisdiction(),getFeeType(false),getVehicleType(vehicle, false),0,CarrierTypes.ALL,CommadityClasses.A, 
					0,vehicle.getFeeComputationDate(),maximumGrossWeight,vehicle.getMonths(),/*Charge credit fees ?*/true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE,feeRate+"");
				logger.Debug("weightFeeRate = " + feeRate + debugkey);
				double registrationFeeRate=0;
                // A registration fee is added only for an original filing (supplement number 0) or
                // an add-vehicle or add-with-transfer supplement. Otherwise it stays 0 and only
                // the weight fee is prorated.
                if ((SupplementServiceTypes.ADD_VEHICLE.Equals(query.getSupplementType()) || SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType())) || query.getSupplementNumber() == 0)
				{
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle, true) + 0 + CarrierTypes.ALL
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
					registrationFeeRate=getFeeRate(jurisdiction.getJurisdiction(),
						getFeeType(true),getVehicleType(vehicle, true),0,CarrierTypes.ALL,CommadityClasses.A,
						0,vehicle.getFeeComputationDate(),maximumGrossWeight,vehicle.getMonths(),/*Charge credit fees ?*/true);
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE,registrationFeeRate+"");
					logger.Debug("regisFeeRate = " + registrationFeeRate + debugkey);
				}
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + registrationFeeRate + ")*("+mileagePercentage+"/"+100+")");
				// Both rates are summed before prorating. For example, (300 + 50) * 40 / 100 gives
				// 140.
				double newFees=(((feeRate+registrationFeeRate)*mileagePercentage)/100);
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees+"");
				logger.Debug("newFees = " + newFees + debugkey);
				logger.Debug("VehicleFeeResponse = " + response + debugkey);
				logger.Debug("EXIT"+debugkey);
			}
			else
			{
				// The seat count is increased by one before weighting. For example, 40 seats and
				// 20000 unladen gives 41 * 150 + 20000 = 26150 as the lookup weight.
				int numberOfSeats = vehicle.getSeats() + 1;
				logger.Debug("numberOfSeats+1 = " + numberOfSeats);
				int unladenWeight = vehicle.getUnladenWeight();
				logger.Debug("unladenWeight = " + unladenWeight);
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT,unladenWeight+"");
				int totalWeight = numberOfSeats * 150 + unladenWeight;
				logger.Debug("totalWeight = " + totalWeight);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL
                  + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + vehicle.getMonths() + true);
				feeRate=getFeeRate(jurisdiction.getJurisdiction(),
					getFeeType(false), getVehicleType(vehicle, false), 0,CarrierTypes.ALL,CommadityClasses.A,
					0,vehicle.getFeeComputationDate(),totalWeight,vehicle.getMonths(),/*Charge credit fees ?*/true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE,feeRate+"");
			    logger.Debug("seatFeeRate = " + feeRate + debugkey);
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*("+mileagePercentage+"/"+100+")");
				double newFees=(feeRate*mileagePercentage)/100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees+"");
				logger.Debug("newFees = " + newFees + debugkey);
				logger.Debug("VehicleFeeResponse = " + response + debugkey);
			    logger.Debug("EXIT"+debugkey);
			}            
		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
            string debugkey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugkey);
            logger.Debug("Query = " + query + debugkey);
            logger.Debug("FleetBase = " + fleet + debugkey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugkey);
            logger.Debug("WeightGroup = " + weightGroup + debugkey);
            logger.Debug("VehicleBase = " + vehicle + debugkey);

			// With zero or negative months, nothing is computed and no credit entries are written
			// to the response.
			if(vehicle.getMonths() > 0)
			{
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,mileagePercentage+"");
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
				double feeRate =0;
				int months = vehicle.getMonths();
				string supType = query.getSupplementType();
				// Transfers and deletions credit one month fewer than the vehicle's months. The
				// adjusted value feeds both the key and the lookup.
				if(SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supType) || SupplementServiceTypes.DELETE_VEHICLE.Equals(supType))
				{
					months--;
				}
               
				if(!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{					
					int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,maximumGrossWeight+"");
					logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugkey);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true);
					// A single month reduced to 0 by the step above yields a zero rate without
					// calling getFeeRate.
					if(months == 0)
					{
						feeRate=0;
					}
					else
					{
						feeRate=getFeeRate(jurisdiction.getJurisdiction(),getFeeType(false),getVehicleType(vehicle, false),0,
							CarrierTypes.ALL,CommadityClasses.A,0,
							vehicle.getFeeComputationDate(), maximumGrossWeight, months,/*Charge credit fees ?*/true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE,feeRate+"");
					logger.Debug("weightFeeRate = " + feeRate + debugkey);
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + ")*(" + mileagePercentage+"/"+100+")");
					// Credit covers only the weight fee; no registration fee is credited. For
					// example, a 300 rate at 40 percent gives 120.
					double oldFees=(feeRate*mileagePercentage)/100;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees+"");
					logger.Debug("oldFees = " + oldFees + debugkey);
					logger.Debug("VehicleFeeResponse = " + response + debugkey);
					logger.Debug("EXIT"+debugkey);
				}
				else
				{
					int numberOfSeats = vehicle.getSeats() + 1;
					logger.Debug("numberOfSeats+1 = " + numberOfSeats);
					int unladenWeight = vehicle.getUnladenWeight();
					logger.Debug("unladenWeight = " + unladenWeight);
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT,unladenWeight+"");
					// Same seat-based weight as in getNewFees, but the lookup uses the adjusted
					// months.
					int totalWeight = numberOfSeats * 150 + unladenWeight;
					logger.Debug("totalWeight = " + totalWeight);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + totalWeight + months + true);
					if(months == 0)
					{
						feeRate=0;
					}
					else
					{
						feeRate=getFeeRate(jurisdiction.getJurisdiction(),getFeeType(false),getVehicleType(vehicle, false),0,
							CarrierTypes.ALL,CommadityClasses.A,0,
							vehicle.getFeeComputationDate(), totalWeight,months,/*Charge credit fees ?*/true);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE,feeRate+"");
					logger.Debug("seatFeeRate = " + feeRate + debugkey);
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*("+mileagePercentage+"/"+100+")");
					double oldFees=(feeRate*mileagePercentage)/100;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees+"");
					logger.Debug("oldFees = " + oldFees + debugkey);
					logger.Debug("VehicleFeeResponse = " + response + debugkey);
					logger.Debug("EXIT"+debugkey);
				}
			}
		}
	}
}
