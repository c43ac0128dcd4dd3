/*
 * Works out a vehicle's new-registration fee and its credit fee, each as a base fee plus an ad
 * valorem fee, and writes every intermediate rate, lookup key and formula into the response for
 * hand checking. Both methods follow the same path: take a travel percentage from the
 * jurisdiction, look up a base rate by gross weight (or by seat count on the bus branch), scale it
 * by the percentage, then look up an ad valorem rate by years since purchase and apply it to the
 * purchase price. The new fee measures years up to the fleet effective date. The credit fee
 * measures them up to the vehicle's fee computation date and is computed only when the vehicle has
 * months.
 */
namespace com.welvidex.feecalc.juris.ky
{
	
	using com.welvidex.feecalc.busobj;
	using com.welvidex.feecalc.constants;
	using com.welvidex.feecalc.dto;
	using com.welvidex.feecalc.util;

	/// <summary>
	/// Zentefen fee calculation effective from the date in its name; overrides the new and credit
	/// fee steps of the earlier calculator and records every intermediate value in the response for
	/// hand checking.
	/// </summary>
	public class ZentefenFeeCalculator10012014 : ZentefenFeeCalculator05012014
	{
		/// <summary>
		/// Shared static logger; each message is suffixed with the per-call debug text so lines for
		/// one vehicle and jurisdiction can be picked out.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ZentefenFeeCalculator10012014));

		/// <summary>
		/// Sums the base and ad valorem parts into newFees and records it under
		/// NEW_FEE_BEFORE_ROUND. Nothing is returned, so callers read every result from the
		/// response.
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

			double percentageTravel = jurisdiction.getPercentTravelNew();
			// Only the unrounded percentage goes into the response; the rounded value used in
			// every formula below is only logged.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
			
			// Logic to work with Integer percentage.
			percentageTravel = roundPercentageTravel (percentageTravel);
			logger.Debug ("After rounding Mileage Percentage = " + percentageTravel);
			
			// Years are counted from the purchase date to the fleet effective date. The same call
			// is repeated for the log and for the ad valorem key and lookup, so all four must keep
			// identical arguments.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + getYearsSincePurchage (vehicle.getPurchaseDate (), fleet.getEffectiveDate ()));
			logger.Debug ("yrs in service - " + getYearsSincePurchage (vehicle.getPurchaseDate (), fleet.getEffectiveDate ()));
			
            double feeRate = 0;
            if (!(VehicleTypes.BS.Equals(vehicle.getVehicleType()))) // other than bus
            {
            	// The maximum gross weight becomes the lookup value for the rate table, in the
            	// same argument slot the bus branch fills with the seat count.
            	int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            	response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGrossWeight);
				
                logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugText);
                
                // The recorded key concatenates, with no separators, exactly the arguments passed
                // to getFeeRate on the next statement, in the same order; C# renders the trailing
                // bool as "True". Any change to one call must be mirrored in the other or the
                // hand-check key will not match the lookup.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, "" + (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true));
                
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, "" + feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "" + feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                
 				// Scales the table rate by the travel percentage, for example a rate of 400 at 50
 				// percent gives 400 * 50 / 100 = 200. On this branch the result is not passed
 				// through roundFee.
 				feeRate = (feeRate * percentageTravel) / 100;
 				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
 				
            	logger.Debug("feeRate = " + feeRate + debugText);
            }
            else
            {
            	// The bus branch uses the seat count as the rate-table lookup value instead of a
            	// weight.
            	int numberOfSeats = vehicle.getSeats();
            	logger.Debug("numberOfSeats = " + numberOfSeats);
				
            	response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, "" + (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true));
            	
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, "" + feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, "" + feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                feeRate = (feeRate * percentageTravel) / 100;
                
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + feeRate);
                
                //to round fee for special circumstances
                feeRate = roundFee(feeRate);
                // Both the scaled and the rounded seat fee are recorded so a hand check can see
                // the effect of roundFee.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, "" + feeRate);
                
                logger.Debug("feeRate = " + feeRate + debugText);
            }
            //ad valorem
            double feeRate1 = 0;
            double feeRate2 = 0;
            
            // The ad valorem lookup always uses the fixed FeeTypes.TR and VehicleTypes.AA codes
            // whatever the vehicle's own types, with years since purchase as the lookup value.
            response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, "" + (jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + vehicle.getMonths() + true));
			
            feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()), vehicle.getMonths(), true);
            
            // The table value is treated as a per-thousand rate, so a table value of 5 becomes
            // 0.005 per unit of purchase price.
            feeRate1 = feeRate1 / 1000;
            response.set(HandCalcKeys.NEW_ADVALOREM_FEE, "" + feeRate1);
            
            logger.Debug("feeRate1 = " + feeRate1 + debugText);
			
			// The flag is read on every call. When it is true, the plain purchase price is used
			// unchanged and the exchange rate stays 0.
			bool useUsdurisconfig = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 0d;
			double purchasePrice = vehicle.getPurchasePrice();
			
			if (!useUsdurisconfig)  
			{
				exchangeRate = query.getExchangeRate();
				logger.Debug("exchangeRate = " + exchangeRate);
				
				// When the flag is false, the CAD purchase price is converted with the query's
				// exchange rate, for example 20000 * 0.9 = 18000.
				purchasePrice = vehicle.getPurchasePriceCad();
				purchasePrice *= exchangeRate;
			} 

            response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, "(" + feeRate1 + "*" + purchasePrice + "*(" + percentageTravel + "/" + 100 + "))");
            
            // Continuing the examples, 0.005 * 18000 * 50 / 100 = 45. This value is stored as a
            // number rather than a string, unlike most entries.
            feeRate2 = (feeRate1 * purchasePrice * percentageTravel) / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, feeRate2);
            
            // The ad valorem part is rounded before it is added to the base fee, so the sum
            // combines an already rounded ad valorem figure.
            feeRate2 = roundFee(feeRate2);
            response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, feeRate2);
            
            logger.Debug("feeRate2 = " + feeRate2 + debugText);
            
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + feeRate2 + ")");
            // With the examples above, 200 + 45 gives newFees = 245. It is recorded as the
            // before-round value, and no rounding of the total happens in this method.
            double newFees = (feeRate + feeRate2);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            
            logger.Debug("newFees = " + newFees + debugText);
            logger.Debug(("VehicleFeeResponse = " + response) + debugText);
            logger.Debug("EXIT" + debugText);
		}
		
		/// <summary>
		/// Mirrors getNewFees using the old travel percentage and the OLD_ and CREDIT_ keys. The
		/// credit total is recorded under CREDIT_FEE_BEFORE_ROUND.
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
            
            double oldFees = 0; //credit fee
            // With zero or negative months, no lookups run and the credit fee stays 0. Only the
            // before-round total and the log lines are written in that case.
            if (vehicle.getMonths() > 0)
            {
				// The credit side takes the old travel percentage, so new and credit fees can be
				// scaled differently for the same jurisdiction.
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
				
				// Logic to work with Integer percentage.
				percentageTravel = roundPercentageTravel (percentageTravel);
				logger.Debug ("After rounding Mileage Percentage = " + percentageTravel);
				
				// Unlike the new fee, years here run from the purchase date to the vehicle's fee
				// computation date. That changes which ad valorem row the lookup hits.
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + getYearsSincePurchage (vehicle.getPurchaseDate (), vehicle.getFeeComputationDateAsDate ()));
				logger.Debug ("yrs in service - " + getYearsSincePurchage (vehicle.getPurchaseDate (), vehicle.getFeeComputationDateAsDate ()));
				
				double feeRate = 0;
                if (!(VehicleTypes.BS.Equals(vehicle.getVehicleType()))) // other than bus
                {
                	int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGrossWeight);
                    
                    logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugText);
                    
                    // The key must again mirror the getFeeRate arguments that follow. The months
                    // value in both can only be positive here because of the guard above.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, "" + (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true));
                    
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                    
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, "" + feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "" + feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                    
     				// As on the new side, the weight-based credit fee is scaled but not rounded,
     				// for example 400 * 50 / 100 = 200.
     				feeRate = (feeRate * percentageTravel) / 100;
     				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
                    
                    logger.Debug("feeRate = " + feeRate + debugText);
                }
                else
                {
                	int numberOfSeats = vehicle.getSeats();
                    logger.Debug("numberOfSeats = " + numberOfSeats);
                    
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, "" + (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true));
                    
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, "" + feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, "" + feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                    feeRate = (feeRate * percentageTravel) / 100;
                    
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + feeRate);
                    
                    //to round fee for special circumstances
                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, "" + feeRate);
                    
                    logger.Debug("feeRate = " + feeRate + debugText);
                }
                //ad valorem
                double feeRate1 = 0;
                double feeRate2 = 0;
				// The currency choice repeats the new-fee rule, so both sides use the same price
				// basis for a given configuration.
				bool useUsdurisconfig = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 0d;
				double purchasePrice = vehicle.getPurchasePrice();
				
				if (!useUsdurisconfig)  
				{
					exchangeRate = query.getExchangeRate();
					logger.Debug("exchangeRate = " + exchangeRate);
					
					purchasePrice = vehicle.getPurchasePriceCad();
					purchasePrice *= exchangeRate;
				} 
                
                // This key and the lookup below both use years counted to the fee computation
                // date, matching the value recorded for the credit side.
                response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, "" + (jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + vehicle.getMonths() + true));
                feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()), vehicle.getMonths(), true);
                // Same per-thousand scaling as the new fee.
                feeRate1 = feeRate1 / 1000;
                response.set(HandCalcKeys.OLD_ADVALOREM_FEE, "" + feeRate1);
                logger.Debug("feeRate1 = " + feeRate1 + debugText);
                
                response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, "(" + feeRate1 + "*" + purchasePrice + "*(" + percentageTravel + "/" + 100 + "))");
                
                feeRate2 = (feeRate1 * purchasePrice * percentageTravel) / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, feeRate2);
                
                // As on the new side, the ad valorem credit is rounded before it is added to the
                // base fee.
                feeRate2 = roundFee(feeRate2);
                response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, feeRate2);
                logger.Debug("feeRate2 = " + feeRate2 + debugText);
                
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + feeRate2 + ")");
                // oldFees is assigned only inside the guard; outside it keeps its initial 0.
                oldFees = (feeRate + feeRate2);
            }
            
            // Written on both paths, so the response always carries a credit value even when no
            // credit lookups ran.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			
            logger.Debug("oldFees = " + oldFees + debugText);
            logger.Debug(("VehicleFeeResponse = " + response) + debugText);
            logger.Debug("EXIT" + debugText);
		}
	}
}
