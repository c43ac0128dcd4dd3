/*
 * Pennsylvania calculator that adds a bridge fee to the weight-based rating of non-BS vehicles,
 * for both new fees and credit fees. Each override repeats the base class flow and then makes a
 * second getFeeRate call with the same arguments except the fee type. That fee type comes from
 * getFeeType(null) and is therefore S2. The bridge rate is added to the weight rate before the
 * rounded travel percentage is applied. BS vehicles get no bridge rate, so their result matches
 * the base class, and all other behaviour is inherited unchanged.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;




namespace com.welvidex.feecalc.juris.pa

{


	public class PennsylvaniaFeeCalculator04012019 : PennsylvaniaFeeCalculator01012000
	{
		/// <summary>
		/// A separate logger so these overrides log under this class's name, since the base logger
		/// is private.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(PennsylvaniaFeeCalculator04012019));

		  

		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			String key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);


			double percentageTravel = jurisdiction.getPercentTravelNew();

			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
			double feeRate = 0;
			// Stays 0 on the BS branch, so the sum below reduces to the seat rate alone.
			double bridgeFeeRate = 0;
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + key);

				//To display the handcalculation
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				// The weight rate uses the vehicle's own fee type from getFeeType(vehicle), unlike
				// the bridge lookup below.
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				//To display the handcalculation
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate + key);

			 
 
				// Passing null to getFeeType yields S2 whatever the vehicle, which selects the
				// bridge rate while every other lookup argument matches the weight-fee call.
				response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(null) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				bridgeFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(null), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				//To display the handcalculation
				response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, "" + bridgeFeeRate);
				logger.Debug("BRfeeRate = " + bridgeFeeRate + key);
			}
			else
			{
				 // BS vehicles are rated by seats only, and no bridge lookup is made.
				 int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);

				//To display the handcalculation
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
				 feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
				//To display the handcalculation
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate + key);

			}
			//To display the handcalculation, feeRate * percentageTravel
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "" + (feeRate + bridgeFeeRate) + "*(" + percentageTravel + "/" + 100 + ")");
			// Example: a weight rate of 1000, a bridge rate of 200 and a rounded percentage of 40
			// give (1000 + 200) * 40 / 100 = 480, which is left unrounded and stored as text.
			double d = (feeRate + bridgeFeeRate) * percentageTravel / 100;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + d);
 
			logger.Debug("newFees = " + d + key);
 
			logger.Debug("VehicleFeeResponse = " + response + key);

			logger.Debug("EXIT" + key);
		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			String key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);
			
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);


			double oldFees = 0;
			// Zero or negative months skip both lookups and record a credit of 0, as in the base
			// class.
			if (vehicle.getMonths() > 0)
			{

				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				double feeRate = 0;
				// Reset on each call and left at 0 for BS vehicles, which have no bridge
				// component.
				double bridgeFeeRate = 0;
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					//To display the handcalculation
					int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
					logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + key);

					//To display the handcalculation
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
					//To display the handcalculation
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
					logger.Debug("feeRate = " + feeRate + key);
		 

					response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(null) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
					// Same S2 lookup as in getNewFees, using the maximum gross weight found on the
					// credit path.
					bridgeFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(null), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
					//To display the handcalculation
					response.set(HandCalcKeys.OLD_NEW_VEHICLE_BRIDGE_FEE, "" + bridgeFeeRate);
					logger.Debug("BRfeeRate = " + bridgeFeeRate + key);

				}
				else
				{
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);

					//To display the handcalculation, this is for 2nd page
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + feeRate);
					logger.Debug("feeRate = " + feeRate + key);

				}
				//To display the handcalculation, this is for 3rd page
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "" + (feeRate + bridgeFeeRate) + "*(" + percentageTravel + "/" + 100 + ")");
				// Example: a seat rate of 600, a bridge rate of 0 and a rounded percentage of 75
				// give 450; for a non-BS vehicle the bridge rate joins the sum before the
				// multiplication.
				oldFees = (feeRate + bridgeFeeRate) * percentageTravel / 100;
			}

			//To display the handcalculation, this is for 3rd page
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
 


			logger.Debug("oldFees = " + oldFees + key);

			logger.Debug("VehicleFeeResponse = " + response + key);

			logger.Debug("EXIT" + key);
		}
	}
}
