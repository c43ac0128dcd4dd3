/*
 * Computes Pennsylvania per-vehicle fees for new registration and for credit, and writes each
 * intermediate value into the response as hand-calculation text. getNewFees and getCreditFees
 * follow the same path. They read the jurisdiction's travel percentage and round it, then pick a
 * weight-based or seat-based rate depending on whether the vehicle type is BS, and multiply the
 * rate by the percentage over 100. getFeeType and getVehicleType supply lookup arguments, and the
 * key string stored for display is built from the same values passed to getFeeRate. The class is
 * abstract, so a subclass provides the concrete calculator.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;




namespace com.welvidex.feecalc.juris.pa

{


	public abstract class PennsylvaniaFeeCalculator:VehicleFeeCalculator
	{
		/// <summary>
		/// Private, so subclasses cannot use it and must declare their own logger to log from their
		/// overrides.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(PennsylvaniaFeeCalculator));

		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			  
		}

		/// <summary>
		/// Converts to decimal before rounding, so two-place midpoints round on their decimal
		/// digits and away from zero: 2.675 gives 2.68 and -2.675 gives -2.68. NaN, infinity or
		/// magnitudes beyond decimal range make the cast throw OverflowException.
		/// </summary>
		public override double roundFee(double r)
		{
			int decimals = 2; 
			var d = Math.Round((decimal)r, decimals, MidpointRounding.AwayFromZero);
			return (double)d;
		}
		/// <summary>
		/// get Fee Type
		/// </summary>
		public string getFeeType(VehicleBase vehicle)
		{
			// A null vehicle selects S2 instead of throwing; the 04012019 calculator relies on
			// this by passing null to look up its bridge fee rate.
			if (vehicle == null)
			{
			  return FeeTypes.S2;
			}

			// Only vehicle type BS maps to BF; any other value maps to CF.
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
		/// get Vehicle Type - Truck, Bus etc
		/// </summary>
		public string getVehicleType(VehicleBase vehicle)
		{
			//Will be using AA for Penna 
			return VehicleTypes.AA;
		}

        /// <summary>
        /// deleteCrdit is allowed or not
        /// </summary>
        public override bool isCreditAllowedOnDelete()
		{
			// Fixed answers for every vehicle: no credit when a vehicle is deleted, while
			// fleet-to-fleet transfers are allowed and carry credit.
			return false;
		}

		/// <summary>
		/// Fleet To Fleet Transfer is allowed or not
		/// </summary>
		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		/// <summary>
		/// Base Juris allows Credit On Fleet Transfer or not
		/// </summary>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		/// <summary>
		/// An unique craving for this method
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			// The key built from vehicle and jurisdiction is appended to each debug line so
			// entries from one calculation can be matched.
			String key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);


			double percentageTravel = jurisdiction.getPercentTravelNew();

			// Stored before rounding, so the hand calculation shows the raw percentage while the
			// fee uses the rounded one.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
			double feeRate = 0;
			// Non-BS vehicles are rated by the maximum gross weight of their weight group in this
			// jurisdiction, and BS vehicles by seat count; both branches call getFeeRate with the
			// same fixed arguments apart from that quantity.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + key);

				//To display the handcalculation
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				// The displayed key set just above concatenates these same arguments in order,
				// with the bool rendered as True; the two must change together or the hand
				// calculation shows a key that was not used.
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				//To display the handcalculation
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate + key);


			
			}
			else
			{
				 // For BS vehicles the seat count takes the place of the gross weight in the rate
				 // lookup.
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
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "" + feeRate + "*(" + percentageTravel + "/" + 100 + ")");
			// Example: a rate of 1200 and a rounded percentage of 25 give 1200 * 25 / 100 = 300.
			// The value is not rounded here and leaves the method only as text under
			// NEW_FEE_BEFORE_ROUND.
			double d = feeRate * percentageTravel / 100;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + d);
			 

 
			logger.Debug("newFees = " + d + key);
 
			logger.Debug("VehicleFeeResponse = " + response + key);

			logger.Debug("EXIT" + key);
		}

		/// <summary>
		/// An unique craving for this method
		/// </summary>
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
			// With zero or negative months this branch is skipped, no rate is looked up and the
			// credit recorded is 0.
			if (vehicle.getMonths() > 0)
			{

				// Uses the old travel percentage and the OLD_ response keys; otherwise the rating
				// mirrors getNewFees.
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				double feeRate = 0;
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
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "" + feeRate + "*(" + percentageTravel + "/" + 100 + ")");
				// Example: a seat rate of 800 and a rounded percentage of 50 give 400, recorded
				// under CREDIT_FEE_BEFORE_ROUND.
				oldFees = feeRate * percentageTravel / 100;
			}

			//To display the handcalculation, this is for 3rd page
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			 



			logger.Debug("oldFees = " + oldFees + key);

			logger.Debug("VehicleFeeResponse = " + response + key);

			logger.Debug("EXIT" + key);
		}
	}
}
