namespace com.welvidex.feecalc.juris.ct
{
	using System;
	using System.Linq;

	using com.welvidex.feecalc.busobj;
	using com.welvidex.feecalc.constants;
	using com.welvidex.feecalc.dto;
	using com.welvidex.feecalc.util;

	/// <summary>
	/// Computes the new fee and the credit for the old fee, recording every input, rate and formula
	/// in the response so the result can be rechecked by hand.
	/// </summary>
	public class ConnecticutFeeCalculator07012011 : ConnecticutFeeCalculator01012000
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ConnecticutFeeCalculator07012011));

		/**
		 * This method will calculate the New Fee for the CT Jurisdiction
		 * 
		 * @param query Query object containing information about the calculation request
		 * @param fleet Fleet object containing information about the apportioned fleet
		 * @param jurisdiction Jurisdiction object containing information about the jurisdiction
		 * @param weightGroup WeightGroup object containing information about the Weight Group
		 * @param vehicle Vehicle object containing information about the vehicle being calculated
		 * @param response VehicleResponse object containing schedules, messages, fee value
		 * @return 
		 * @throws FeeCalculationException 
		 */
		// $codepro.audit.disable largeNumberOfParameters
		// $codepro.audit.disable methodLength
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKey = this.debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKey);

			// Each input is logged with the vehicle and jurisdiction key so the entries for one
			// vehicle can be traced through the log.
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			//Get the maximum allowed gross weight for the selected Axle Configuration
			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			//Set the counted vehicle maximum gross weight in the response
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());

			logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString() + debugKey);

			//Get the Percent Travel
			Double percentageTravel = jurisdiction.getPercentTravelNew();

			//Set the counted Mileage Percentage in the response
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());

			//Rounding off the distance ratio
			percentageTravel = roundPercentageTravel(percentageTravel);

			logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());

			//get the Weight fee if the vehicle type is not BOAT SEAT

			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFeeRate = 0;
				double overWeightFee = 0;
				double overWeightFeeRate = 0;

				//Set the counted value of fee key for WEIGHT_FEE in response
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "CF" + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());


				// Calculating the Weight Fee
				//Get the fee rate for weight
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), "CF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);

				//Set the counted value of weight fee rate in the response
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());

				logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + debugKey);
				// calculate Over weight fees for WEIGHT-FEE
				if (maxGrossWeight > 80000)
				{
					int excessWeight = maxGrossWeight - 80000;

					//Set the counted value of fee key for OVER_WEIGHT_FEE_RATE in response
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + (getFeeType(vehicle, maxGrossWeight, false)) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

					//Get the fee rate from database for over weight if the total weight is morethan the 80000 
					overWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, maxGrossWeight, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);

					//Set the counted Over weight fee rate in the response
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE, overWeightFeeRate.ToString());

					logger.Debug("overWeightFeeRate = " + overWeightFeeRate.ToString() + debugKey);

					//Set the counted excess factor formula in the response
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maxGrossWeight.ToString() + "-" + 80000.ToString() + ")/" + 1000.ToString());

					//Calculated excess weight/1000 for over weight fee
					double overWeightFeeFactor = (maxGrossWeight - 80000) / 1000.0;

					//Set the counted excess factor in the response
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR, overWeightFeeFactor.ToString());

					logger.Debug("overWeightFeeFactorBeforeRound = " + maxGrossWeight.ToString() + "-" + 80000.ToString() + "/" + 1000.ToString());

					//rounding off the excess weight
					overWeightFeeFactor = roundFee(overWeightFeeFactor);

					logger.Debug("overWeightFeeFactorAfterRound = " + overWeightFeeFactor.ToString());

					//Set the formula for over weight fee in the response
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_FORMULA, overWeightFeeRate.ToString() + "*" + overWeightFeeFactor.ToString());

					//Calculated overweight fees = overweightrate * factor 
					overWeightFee = overWeightFeeRate * overWeightFeeFactor;


					//Set the counted Overweight fees in the response
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, overWeightFee.ToString());

					logger.Debug("overWeightFee = " + overWeightFee.ToString());
				}

				// overWeightFee is still 0 when no surcharge applied, so the formula then reduces
				// to weightFeeRate * percent / 100.
				double newFees = 0.0;
				//Set the compute formula for new fee in the response as ((weightfee + overweightfee) * percentagetravel)/100
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeRate.ToString() + "+" + overWeightFee.ToString() + " )*(" + percentageTravel.ToString() + "/" + 100.ToString() + ")");

				//Calculated newfees 
				newFees = ((weightFeeRate + overWeightFee) * percentageTravel) / 100;

				//Set the counted new fees before round in the response
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());

				logger.Debug("newFees = " + newFees.ToString() + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
				logger.Debug("EXIT" + debugKey);
			}
			else
			{
				//Calculate the value of GrossWeight = ( seats * 150 + unladenweight ) / 100						   
				Double grossWeight = (vehicle.getSeats() * 150) + vehicle.getUnladenWeight();
				Double noOf100Lbs = grossWeight / 100;

				logger.Debug("noOf100Lbs before round " + noOf100Lbs.ToString());

				//rounding off gross weight;
				noOf100Lbs = roundForCeiling(noOf100Lbs);

				logger.Debug("noOf100Lbs after round " + noOf100Lbs.ToString());


				//Set the counted unladen weight in the response
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, vehicle.getUnladenWeight().ToString());

				//Set the counted gross weight formula in the response
				response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT_FORMULA, "((" + vehicle.getSeats().ToString() + "*" + 150.ToString() + ")+" + vehicle.getUnladenWeight().ToString() + ")/" + 100.ToString());

				//Set the counted gross weight in the response
				response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, noOf100Lbs);

				//SEAT FEE:
				//Set the counted value of fee key for SEAT_FEE in response
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0, false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				// Fee type with weight 0 and false selects the seat rate here; the same lookup
				// with true below selects the registration fee.
				double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);

				//Set the counted seat fee in the response
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, rateFee.ToString());

				logger.Debug("rateFee = " + rateFee.ToString() + debugKey);

				//Set the formula for weight fee in the response
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, noOf100Lbs.ToString() + "*" + rateFee.ToString());

				//Calculated weightFee = noOf100Lbs * rateFee
				double weightFee = noOf100Lbs * rateFee;

				//Set the counted weight fee in the response
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());

				logger.Debug("weightFee = " + weightFee.ToString());

				//REGISTRATION FEE:
				//Set the counted value of fee key for REGISTRATION_FEE in response
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0, true) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);

				//Set the counted registration fee in the response
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());

				logger.Debug("registrationFee = " + registrationFee.ToString() + debugKey);

				// Scales the bus fee to a half or full year of twelve months.
				int feekey = 0;

				// Only two time bands exist: more than 6 months counts as a full year, otherwise
				// half a year, including zero or negative months.
				if (vehicle.getMonths() > 6)
				{
					feekey = 12;
				}
				else
				{
					feekey = 6;
				}

				double newFees = 0.0;

				//Set the compute formula for new fee in the response as ((weightfee + registrationfee )* timedenom)/12 * (percentagetravel/100)
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + registrationFee.ToString() + " )*" + (feekey).ToString() + "/" + 12.ToString() + "*(" + percentageTravel.ToString() + "/" + 100.ToString() + ")");

				// Multiplying by feekey before dividing by 12 keeps the time share exact in
				// doubles; for example (400 + 50) * 6 / 12 * 75 / 100 = 168.75.
				newFees = ((weightFee + registrationFee) * feekey / 12) * percentageTravel / 100;

				//Set the counted new fees before round in the response
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());

				logger.Debug("newFees = " + newFees.ToString() + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
				logger.Debug("EXIT" + debugKey);
			}
		}

		/**
		* This method will calculate the Credit Fee for the CT Jurisdiction
		* 
		* @param query Query object containing information about the calculation request
		* @param fleet Fleet object containing information about the apportioned fleet
		* @param jurisdiction Jurisdiction object containing information about the jurisdiction
		* @param weightGroup WeightGroup object containing information about the Weight Group
		* @param vehicle Vehicle object containing information about the vehicle being calculated
		* @param response VehicleResponse object containing schedules, messages, fee value
		* @return 
		* @throws FeeCalculationException 
		*/
		// $codepro.audit.disable largeNumberOfParameters
		// $codepro.audit.disable methodLength
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKey = this.debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKey);

			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);


			// With no months there is no credit, and nothing, not even the weight or travel
			// figures, is written to the response.
			if (vehicle.getMonths() > 0)
			{
				//Get the maximum allowed gross weight for the selected Axle Configuration
				Int32 maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

				//Set the counted vehicle maximum gross weight in the response
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());

				logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString() + debugKey);

				//Get the Percent Travel
				Double percentageTravel = jurisdiction.getPercentTravelOld();

				//Set the counted Mileage Percentage in the response
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());

				//Rounding off the distance ratio
				percentageTravel = roundPercentageTravel(percentageTravel);

				logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());
				//get the Weight fee if the vehicle type is not BOAT SEAT

				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					//Set the counted value of fee key for WEIGHT_FEE in response
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "CF" + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

					double weightFeeRate = 0;
					double overWeightFee = 0;
					double overWeightFeeRate = 0;

					// Calculating the Weight Fee
					//Get the fee rate for weight
					weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), "CF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);

					//Set the counted value of weight fee rate in the response
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());

					logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + debugKey);

					// calculate Over weight fees for WEIGHT-FEE
					if (maxGrossWeight > 80000)
					{
						int excessWeight = maxGrossWeight - 80000;

						//Set the counted value of fee key for OVER_WEIGHT_FEE_RATE in response
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + (getFeeType(vehicle, maxGrossWeight, false)) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

						//Get the fee rate from database for over weight if the total weight is morethan the 80000  
						overWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, maxGrossWeight, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);

						//Set the counted Over weight fee rate in the response
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE, overWeightFeeRate.ToString());

						logger.Debug("overWeightFeeRate = " + overWeightFeeRate.ToString() + debugKey);

						//Set the counted excess factor formula in the response
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maxGrossWeight.ToString() + "-" + 80000.ToString() + ")/" + 1000.ToString());

						//Calculated excess weight/1000 for over weight fee
						double overWeightFeeFactor = (maxGrossWeight - 80000) / 1000.0;

						//Set the counted excess factor in the response
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR, overWeightFeeFactor.ToString());

						logger.Debug("overWeightFeeFactorBeforeRound = " + maxGrossWeight.ToString() + "-" + 80000.ToString() + "/" + 1000.ToString());

						//rounding off the excess weight
						overWeightFeeFactor = roundFee(overWeightFeeFactor);

						logger.Debug("overWeightFeeFactorAfterRound = " + overWeightFeeFactor.ToString());

						//Set the formula for over weight fee in the response
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_FORMULA, overWeightFeeRate.ToString() + "*" + overWeightFeeFactor.ToString());

						//Calculated overweight fees = overweightrate * factor 
						overWeightFee = overWeightFeeRate * overWeightFeeFactor;

						//Set the counted Overweight fees in the response
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, overWeightFee.ToString());

						logger.Debug("overWeightFee = " + overWeightFee.ToString());
					}

					double oldFees = 0.0;

					//Set the compute formula for credit fee in the response as ((weightfee + overweightfee) * percentagetravel)/100
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFeeRate.ToString() + "+" + overWeightFee.ToString() + " )*(" + percentageTravel.ToString() + "/" + 100.ToString() + ")");

					//Calculated oldfees = ((weightfee + overweightfee) * percentagetravel)/100
					oldFees = ((weightFeeRate + overWeightFee) * percentageTravel) / 100;

					//Set the counted credit fees before round in the response
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());

					logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
				else
				{
					//Calculate the value of GrossWeight = ( seats * 150 + unladenweight ) / 100						   
					Double grossWeight = Convert.ToDouble(vehicle.getSeats() * 150) + vehicle.getUnladenWeight();
					Double noOf100Lbs = grossWeight / 100;

					//rounding off gross weight.
					noOf100Lbs = roundForCeiling(noOf100Lbs);

					logger.Debug("grossWeight " + noOf100Lbs.ToString());

					//Set the counted unladen weight in the response
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, vehicle.getUnladenWeight().ToString());

					//Set the counted gross weight formula in the response
					response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT_FORMULA, "((" + vehicle.getSeats().ToString() + "*" + 150.ToString() + ")+" + vehicle.getUnladenWeight().ToString() + ")/" + 100.ToString());

					//Set the counted gross weight in the response
					response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, noOf100Lbs);

					//SEAT FEE:
					//Set the counted value of fee key for SEAT_FEE in response
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0, false) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

					Double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);

					//Set the counted seat fee in the response
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, rateFee.ToString());

					logger.Debug("rateFee = " + rateFee.ToString() + debugKey);

					//Set the formula for weight fee in the response
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, noOf100Lbs.ToString() + "*" + rateFee.ToString());

					//Calculated weightFee = noOf100Lbs * rateFee
					double weightFee = noOf100Lbs * rateFee;

					//Set the counted weight fee in the response
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());

					logger.Debug("weightFee = " + weightFee.ToString());

					//REGISTRATION FEE:
					//Set the counted value of fee key for REGISTRATION_FEE in response
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0, true) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

					double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);

					//Set the counted registration fee in the response
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());

					logger.Debug("registrationFee = " + registrationFee.ToString() + debugKey);
					int feekey = 0;

					if (vehicle.getMonths() > 6)
					{
						feekey = 12;
					}
					else
					{
						feekey = 6;
					}

					double oldFees = 0.0;
					//Set the compute formula for credit fee in the response as ((weightfee + registrationfee )* timedenom)/12 * (percentagetravel/100)
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + registrationFee.ToString() + " )*" + (feekey).ToString() + "/" + 12.ToString() + "*(" + percentageTravel.ToString() + "/" + 100.ToString() + ")");

					// Same proration as the new fee: 7 to 12 months bills the full year, 1 to 6
					// months bills half, whatever the exact month count.
					oldFees = ((weightFee + registrationFee) * feekey / 12) * percentageTravel / 100;

					//Set the counted credit fees before round in the response
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());

					logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
					logger.Debug("VehicleFeeResponse = " + response + debugKey);
					logger.Debug("EXIT" + debugKey);
				}
			}
		}
	}
}
