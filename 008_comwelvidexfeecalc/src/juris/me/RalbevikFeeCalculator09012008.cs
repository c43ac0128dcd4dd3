/*
 * Overrides the new-fee and credit-fee calculations of RalbevikFeeCalculator09012007 for Ralbevik
 * vehicles. The flow is the same chain of weight or registration fee, age-based tax and percent of
 * travel, recorded step by step in the response. There are three changes: the recorded percent of
 * travel is the rounded value, BS vehicles get their registration fee from the rate table by
 * months rather than a flat amount, and years in service come from getyrs and getOldYrs.
 * getCreditFees records a zero credit and skips every other step when the vehicle has no months.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.me
{
	public class RalbevikFeeCalculator09012008 : RalbevikFeeCalculator09012007
		{
			
			/// <summary>
			/// The base class's logger is private, so this class declares its own, tagged with this
			/// type.
			/// </summary>
			private static readonly ILog logger = LogFactory.GetLogger(typeof(RalbevikFeeCalculator09012008));
			 
			/// <summary>
			/// The result is left in NEW_FEE_BEFORE_ROUND. Example for a BS vehicle: if the table
			/// returns 30 for its months, that 30 is used as is. With a tax of 200 and 50 percent
			/// travel the result is (30 + 200) * 50 / 100 = 115.
			/// </summary>
			override public void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
				WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
			{

				string debugKey = this.debugKey(vehicle, jurisdiction);
            
				logger.Debug("ENTRY" + debugKey);
			
				logger.Debug("Query = " + query + debugKey);  
				logger.Debug("FleetBase = " + fleet + debugKey); 
				logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
				logger.Debug("WeightGroup = " + weightGroup + debugKey); 
				logger.Debug("VehicleBase = " + vehicle + debugKey);
				double feeRate = 0.0F; 
		
			
				double percentageTravel = jurisdiction.getPercentTravelNew();

				percentageTravel = roundPercentageTravel(percentageTravel);
			
				// Recorded after rounding, so the percent in the hand calculation matches the one
				// used in NEW_FEE_COMPUTE.
				response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);

				// Get the fees for the vehicle

				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				if(!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), 
						jurisdiction.getJurisdiction());
					
					response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight)); 
	
					logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
						+ getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle)
						+ CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);
												
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), 
						getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, 
						vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);

					
					//based on the number of months
					feeRate = (feeRate * vehicle.getMonths())/12;
										
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);

					logger.Debug("feeRate = " + feeRate + debugKey);
				}
				else
				{
					// For BS vehicles the lookup passes 0 for the weight and the vehicle's months
					// where the weight branch passes 12, with true as the last flag. The key
					// string mirrors those arguments in the same order.
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
						+ getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle)
						+ CommadityClasses.A + 0 + vehicle.getFeeComputationDate()+ 0 + vehicle.getMonths() +true ); 

					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), 
						getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, 
						vehicle.getFeeComputationDate(), 0 , vehicle.getMonths(), true);

					// The table value is recorded as it comes back; unlike the weight fee it is
					// not prorated by months, since the months already select the row.
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + feeRate);

					logger.Debug("feeRate = " + feeRate + debugKey);
				}
			
				// The price is held as decimal, so the recorded price and formula text use decimal
				// formatting; it is cast back to double for the tax arithmetic.
				decimal purchasePrice = (decimal)vehicle.getPurchasePrice();
				logger.Debug("purchasePrice = " + purchasePrice);
				// The + 1 still shifts the tax-table row by one year beyond what getyrs returns.
				int yrsSincePurchased = getyrs(vehicle, fleet) + 1 ;
				logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
			
			
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
			
			
				response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + yrsSincePurchased);
    
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, "" + jurisdiction.getJurisdiction()
					+ FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
					vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);

				double taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, 
					CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
						
				
				//based on the number of months
				taxRate = (taxRate * vehicle.getMonths())/12;

				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxRate);	
				
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxRate + "/" + 1000 + " *" + purchasePrice);
    						
				// Per-thousand scaling: a prorated rate of 12 on a price of 30000 gives 360.
				taxRate = (taxRate/1000) * (double)purchasePrice;

				response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, "" + taxRate);	
                
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + taxRate + ")*(" + 
					percentageTravel + "/" + 100 + ")");

				// No rounding here; the travel percent applies to fee and tax together.
				double newFees = ((feeRate + taxRate) * percentageTravel)/100;

				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
				
				logger.Debug("newFees = " + newFees + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
  			
				logger.Debug("EXIT" + debugKey);
				
			}


			/// <summary>
			/// Fills the OLD_* and CREDIT_* entries; CREDIT_FEE_BEFORE_ROUND is set even when the
			/// month guard skips the rest.
			/// </summary>
			override public void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
				WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
			{

				string debugKey = this.debugKey(vehicle, jurisdiction);
            
				logger.Debug("ENTRY" + debugKey);
			
				logger.Debug("Query = " + query + debugKey);  
				logger.Debug("FleetBase = " + fleet + debugKey); 
				logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
				logger.Debug("WeightGroup = " + weightGroup + debugKey); 
				logger.Debug("VehicleBase = " + vehicle + debugKey);
				double feeRate = 0.0F; 
				// Starts at zero, so a vehicle with no months yields a zero credit.
				double oldFees = 0.0F; 
				
				// With 0 or fewer months nothing is looked up, and no percent, fee, price or tax
				// entry is written, only the zero credit below. This also keeps a non-positive
				// month count out of the BS table lookup.
				if (vehicle.getMonths() > 0 )
				{
					
					string supplementType = query.getSupplementType();
					double percentageTravel = jurisdiction.getPercentTravelOld();
					
					percentageTravel = roundPercentageTravel(percentageTravel);

					response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);	

					logger.Debug("After rounding Mileage Percentage = " + percentageTravel);


					if(!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
					{
						int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), 
							jurisdiction.getJurisdiction());
					
						response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight)); 
					
						logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
							+ getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle)
							+ CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);					

						feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), 
							getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, 
							vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);

						//based on the number of months previously charged
						feeRate = (feeRate * vehicle.getMonths())/12;
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);  		

						logger.Debug("feeRate = " + feeRate + debugKey);
					}
					else
					{  
						// Same BS lookup as in getNewFees: months are part of the key and the fee
						// is not prorated afterwards.
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
							+ getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle)
							+ CommadityClasses.A + 0 + vehicle.getFeeComputationDate()+ 0 + vehicle.getMonths() +true ); 

						feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), 
							getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, 
							vehicle.getFeeComputationDate(), 0 , vehicle.getMonths(), true);

						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + feeRate);  

						logger.Debug("feeRate = " + feeRate + debugKey);				
					}
			
					decimal purchasePrice = (decimal)vehicle.getPurchasePrice();
					logger.Debug("purchasePrice = " + purchasePrice);
				
					// getOldYrs takes the place of getyrs for the credit side; both receive the
					// vehicle and the fleet, and the + 1 shifts the row the same way.
					int yrsSincePurchased = getOldYrs(vehicle, fleet) + 1;
					logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
			
					response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);

					response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsSincePurchased);
    
					double taxRate = 0.0F;
			
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, "" + jurisdiction.getJurisdiction()
						+ FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
						vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);

					taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, 
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
						
				
					//based on the number of months

					taxRate = (taxRate * vehicle.getMonths())/12;
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxRate);	
				
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxRate + "/" + 1000 + " *" + purchasePrice);
    					
					// Scaled per thousand of the decimal price cast back to double.
					taxRate = (taxRate/1000) * (double)purchasePrice;

					response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, "" + taxRate);	
                
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + taxRate + ")*(" + 
						percentageTravel + "/" + 100 + ")");

					// Example: a fee of 60, a tax of 360 and 40 percent travel give (60 + 360) *
					// 40 / 100 = 168.
					oldFees = ((feeRate + taxRate) * percentageTravel)/100;
				}
			
				// Written outside the guard so callers always find a credit value, which is 0 when
				// months were not positive.
				response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);

				logger.Debug("oldFees = " + oldFees + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
  			
				logger.Debug("EXIT" + debugKey);
			}

	}

}
