/*
 * Computes a vehicle's new fees and credit fees for a supplement and writes every intermediate
 * value and formula into the response under HandCalcKeys, so the calculation can be shown by hand.
 * Both methods follow the same path: they round the percent of travel, get a purchase price
 * (converted from the Canadian price when the config flag is off), count years since purchase plus
 * one, and pick a weight. They then look up a weight fee, add a tax from a rate scaled by 1/100000
 * of the purchase price unless the supplement changes weight, and prorate the sum by mileage
 * percentage. The prorated result is stored unrounded.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.wv
{
    /// <summary>
    /// Calls helpers not declared here (getFeeRate, getFeeType, getVehicleType, roundFee,
    /// roundPercentageTravel, getYearsSincePurchage, debugKey), so they come from
    /// WestVirginiaFeeCalculator01012014 or its bases.
    /// </summary>
    public class WestVirginiaFeeCalculator05012014 : WestVirginiaFeeCalculator01012014
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(WestVirginiaFeeCalculator05012014));
    
        /// <summary>
	    /// New Fees.
	    /// </summary>	
    	public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
				WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The suffix from debugKey is appended to most log lines so entries from one vehicle
            // and jurisdiction can be grouped.
            string debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);
            
            
			// ---------------------------------------- MILEAGE PERCENTAGE ----------------------------------------------
			double mileagePercentage = jurisdiction.getPercentTravelNew();
			// The raw percent of travel is recorded before rounding, so the hand calculation shows
			// the unrounded input while the fee formula below uses the rounded value.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

			// ---------------------------------------- TO CALCULATE PURCHASE PRICE --------------------------------------
			bool isCalcFeeInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			// The exchange rate stays 0 when fees are calculated in US dollars; it is only read
			// from the query in the Canadian branch.
			double exchangeRate = 0;

			double purchasePrice = vehicle.getPurchasePrice();
			// When the flag is off, the US purchase price read above is discarded and replaced by
			// the Canadian price times the query's exchange rate. For example, 30000 at a rate of
			// 0.8 gives 24000. A zero rate yields a zero price and so a zero tax.
			if (!isCalcFeeInUSD)
			{
				exchangeRate = query.getExchangeRate();
				logger.Debug("exchangeRate = " + exchangeRate);
				purchasePrice = vehicle.getPurchasePriceCad();
				purchasePrice = purchasePrice * exchangeRate;
			}
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
			logger.Debug("purchasePrice = " + purchasePrice);

			// To calculate Years Since Purchase.
			int yearInService = (getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate())) + 1;
			// yearInService is the getYearsSincePurchage count between the purchase date and the
			// fleet's effective date, plus one. A result of 0 therefore becomes year 1. This
			// value, not the weight, is the lookup value for the tax rate.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearInService + "");
			logger.Debug("YearsInService :: " + yearInService);
			
			// To calculate Weight Fees and Newly Added Tax Fee.
			double newlyAddedTax = 0;
			// The new weight comes from the weight group passed in, for the vehicle's weight group
			// number in this jurisdiction. It is also used to detect a weight change for amended
			// vehicles.
			int newWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			// When true, the tax part is skipped in both branches below, so only the weight fee is
			// prorated.
			bool isSupplementChanged = false; //For calculating the new tax fee, State Fee Design Rule.
			// In combined suppl type the vehicle tax fees should not be calculated if vehicle amend exists.
			
			// if vehicle amend or combined and amend case
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),new string[]{SupplementServiceTypes.AMEND_VEHICLE})
					|| (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) 
						&& StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				// Reached only for an AMEND_VEHICLE supplement, or a COMBINED supplement whose
				// response service type is AMEND_VEHICLE. The old weight is read from the
				// response's old weight group and old vehicle, so those must be set on the
				// response before this method runs in these cases.
				int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (oldWeight != newWeight)
				{
					isSupplementChanged = true;
				}
			}
			// To calculate Weight Fees and Newly Added Tax Fee.
			string supplementType = query.getSupplementType();

			// Assigned in both branches; bus types (VehicleTypes.BS) derive the weight from seats,
			// and all other types use the weight group weight.
			double weightFee1;
			// THIS METHOD IS WRITTEN FOR PASSING ARGUMENTS TO DISPLAY THE HAND CALCULATION
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + newWeight);
				logger.Debug("MaximumRegisteredWeight = " + newWeight + debugText);

				// The key is the same arguments passed to getFeeRate on the next statement,
				// concatenated without separators, so the hand calculation can show which rate row
				// was used.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
						vehicle.getFeeComputationDate() + newWeight + vehicle.getMonths() + true);
				// getFeeType(false) selects the weight fee table with the weight as lookup value.
				// The tax lookup further down differs only in getFeeType(true) and in using
				// yearInService as lookup value.
				weightFee1 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
								CommadityClasses.A, 0, vehicle.getFeeComputationDate(), newWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee1);
				logger.Debug("weightFee = " + weightFee1 + debugText);
				
				// To calculate newly added tax fees
				double newAddedTaxFees = 0;
				// The tax is added only when the supplement is not WEIGHT_CHANGE and no amended
				// weight change was found above. Otherwise newAddedTaxFees stays 0 and the formula
				// string shows +0.
				if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[]{SupplementServiceTypes.WEIGHT_CHANGE})
						&& !isSupplementChanged)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
							vehicle.getFeeComputationDate() + yearInService + vehicle.getMonths() + true);
					newlyAddedTax = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL,
									CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearInService,vehicle.getMonths(), true);
					
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, newlyAddedTax + "");
					// The looked-up rate is divided by 100000 before it multiplies the price. For
					// example, a rate of 500 becomes 0.005, and with a price of 20000 the tax is
					// 100.
					newlyAddedTax = newlyAddedTax / 100000d;
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, newlyAddedTax + "/100000*" + purchasePrice);
					logger.Debug("taxRate = " + newlyAddedTax + "*" + purchasePrice);
					
					// TO ADD TWO DECIMAL IN taxFees
					newAddedTaxFees = roundFee(newlyAddedTax * purchasePrice);
					// Only the tax is rounded, by roundFee, before it is added. The combined,
					// prorated fee below is stored unrounded.
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, newAddedTaxFees + "");
					logger.Debug("taxFees = " + newAddedTaxFees);
					
				}
				
				// TO CALCULATE OVERALL FEE
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee1 + "+" + newAddedTaxFees + ")*(" + mileagePercentage + "/" + "100" + ")");
				// Example: a weight fee of 300, a tax of 100 and a rounded mileage percentage of
				// 50 give (300 + 100) * 0.5 = 200.
				double newMileageFeesBeforeRounding = (weightFee1 + newAddedTaxFees) * (mileagePercentage / 100);
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newMileageFeesBeforeRounding + "");
				logger.Debug("newFees = " + newMileageFeesBeforeRounding + debugText);
				logger.Debug("VehicleFeeResponse = " + response + debugText);
				logger.Debug("EXIT" + debugText);
			}
			else
			{
				// The bus branch repeats the same fee, tax and proration steps as the branch
				// above; only the weight used for the weight fee lookup differs.
				int noOfSeats = vehicle.getSeats();
				logger.Debug("noOfSeats = " + noOfSeats);
				int unladenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
				logger.Debug("unladenWeight = " + unladenWeight);
				// Example: 40 seats and an unladen weight of 20000 give (40 + 1) * 150 + 20000 =
				// 26150. The expression is also stored as a string for the hand calculation.
				int weight = (noOfSeats + 1) * 150 + unladenWeight;
				response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);
				logger.Debug("weight = " + weight);

				// Note that newWeight from the weight group is still what the amend check
				// compared, even though this branch looks up the fee by the seat-based weight.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
						vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
				weightFee1 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
								CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee1);
				logger.Debug("weightFee = " + weightFee1 + debugText);
				
				// To calculate newly added tax fees
				double newAddedTaxFees = 0;
				// The same rule as the non-bus branch applies: a WEIGHT_CHANGE supplement or a
				// detected amended weight change leaves the tax at 0.
				if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[]{SupplementServiceTypes.WEIGHT_CHANGE})
						&& !isSupplementChanged)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
							vehicle.getFeeComputationDate() + yearInService + vehicle.getMonths() + true);
					newlyAddedTax = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL,
									CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearInService,vehicle.getMonths(), true);
					
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, newlyAddedTax + "");
					newlyAddedTax = newlyAddedTax / 100000d;
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, newlyAddedTax + "/100000*" + purchasePrice);
					logger.Debug("taxRate = " + newlyAddedTax + "*" + purchasePrice);
					
					// TO ADD TWO DECIMAL IN taxFees
					newAddedTaxFees = roundFee(newlyAddedTax * purchasePrice);
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, newAddedTaxFees + "");
					logger.Debug("taxFees = " + newAddedTaxFees);
					
				}
				
				// TO CALCULATE OVERALL FEE
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee1 + "+" + newAddedTaxFees + ")*(" + mileagePercentage + "/" + "100" + ")");
				// Stored unrounded under NEW_FEE_BEFORE_ROUND, like the non-bus branch.
				double newMileageFeesBeforeRounding = (weightFee1 + newAddedTaxFees) * (mileagePercentage / 100);
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newMileageFeesBeforeRounding + "");
				logger.Debug("newFees = " + newMileageFeesBeforeRounding + debugText);
				logger.Debug("VehicleFeeResponse = " + response + debugText);
				logger.Debug("EXIT" + debugText);
			}
        }
    
        /// <summary>
	    /// Credit Fees
	    /// </summary>
    	public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
				WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
            string debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);
            
            
			// With zero or negative months nothing is computed and the response is left without
			// any credit keys.
			if (vehicle.getMonths() > 0)
			{
                // ---------------------------------------- MILEAGE PERCENTAGE ----------------------------------------------
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                // Credit uses the old percent of travel and OLD_ keys throughout, mirroring
                // getNewFees.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                
                
                // ---------------------------------------- TO CALCULATE PURCHASE PRICE ------------------------------------
                bool isCalcFeeInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                
                double purchasePrice = vehicle.getPurchasePrice();
                // The same currency rule as getNewFees applies: the Canadian price times the
                // query's exchange rate replaces the US price when the flag is off.
                if (!isCalcFeeInUSD)
                {
	                exchangeRate = query.getExchangeRate();
	                logger.Debug("exchangeRate = " + exchangeRate);
	                purchasePrice = vehicle.getPurchasePriceCad();
	                purchasePrice = purchasePrice * exchangeRate;
                }
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
	            logger.Debug("purchasePrice = " + purchasePrice);

                // To calculate Years Since Purchase.
                int yearsSincePurchase = (getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate())) + 1;
                // Unlike getNewFees, the years here run from the purchase date to the vehicle's
                // fee computation date, not the fleet effective date, again plus one.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + yearsSincePurchase);
                logger.Debug("YearsInService :: " + yearsSincePurchase);

				// To calculate Weight Fees and Newly Added Tax Fee.
				double newlyAddedTax = 0;
				string supplementType = query.getSupplementType();
				bool isSupplementChanged = false; //For calculating the new tax fee, State Fee Design Rule.
				// For credit, the weight passed in and the vehicle given are treated as the old
				// registration; this oldWeight drives the fee lookup.
				int oldWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				
				// Changes for combined case
				// In combined suppl type the vehicle tax fees should not be calculated if vehicle amend exists.
				
				// if vehicle amend or combined and amend case					
				if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),new string[]{SupplementServiceTypes.AMEND_VEHICLE})
						|| (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) 
							&& StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					// The change check reads both weights from the response's own new and old
					// weight groups and vehicles, not from the weightGroup parameter, so those
					// response fields must be populated for amend cases.
					int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int oldWeight1 = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (oldWeight1 != newWeight)
					{
						isSupplementChanged = true;
					}
				}
				
				// To calculate Weight Fees and Newly Added Tax Fee.
				// THIS METHOD IS WRITTEN FOR PASSING ARGUMENTS TO DISPLAY THE HAND CALCULATION
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					// Non-bus vehicles take the fee from the weight group weight; buses use the
					// seat-based weight in the else branch.
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + oldWeight);
					logger.Debug("MaximumRegisteredWeight = " + oldWeight + debugText);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
							vehicle.getFeeComputationDate() + oldWeight + vehicle.getMonths() + true);
					// The arguments match those recorded in OLD_VEHICLE_WEIGHT_FEE_KEY above, with
					// getFeeType(false) selecting the weight fee.
					double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, 
									CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), oldWeight, 
									vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
					logger.Debug("weightFee = " + weightFee + debugText);
					
					// To calculate newly added tax fees
					double oldTaxFeeBeforeRounding = 0;
					// The tax is skipped for a WEIGHT_CHANGE supplement or an amended weight
					// change, leaving oldTaxFeeBeforeRounding at 0.
					if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[]{SupplementServiceTypes.WEIGHT_CHANGE})
							&& !isSupplementChanged)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
								vehicle.getFeeComputationDate() + yearsSincePurchase + vehicle.getMonths() + true);
						newlyAddedTax = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL,
										CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchase,vehicle.getMonths(), true);
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, newlyAddedTax + "");
						newlyAddedTax = newlyAddedTax / 100000d;
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, newlyAddedTax + "/100000*" + purchasePrice);
						logger.Debug("taxRate = " + newlyAddedTax + "*" + purchasePrice);
						
						// TO ADD TWO DECIMAL IN taxFees
						oldTaxFeeBeforeRounding = roundFee(newlyAddedTax * purchasePrice);
						// Despite its name, oldTaxFeeBeforeRounding holds the tax after roundFee,
						// so the credit adds an already rounded tax to the weight fee.
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, oldTaxFeeBeforeRounding + "");
						logger.Debug("taxFees = " + oldTaxFeeBeforeRounding);
						
					}
					
					// TO CALCULATE OVERALL FEE
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + oldTaxFeeBeforeRounding + ")*(" + mileagePercentage + "/" + "100" + ")");
					// The credit is prorated the same way as the new fee, for example (300 + 100)
					// * (50 / 100) = 200, and is stored unrounded.
					double oldFeesBeforeRounding = (weightFee + oldTaxFeeBeforeRounding) * (mileagePercentage / 100);
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFeesBeforeRounding + "");
					logger.Debug("newFees = " + oldFeesBeforeRounding + debugText);
					logger.Debug("VehicleFeeResponse = " + response + debugText);
					logger.Debug("EXIT" + debugText);
				}
				else
				{
					int noOfSeats = vehicle.getSeats();
					logger.Debug("noOfSeats = " + noOfSeats);
					int unladenWeight = vehicle.getUnladenWeight();
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
					logger.Debug("unladenWeight = " + unladenWeight);
					// This uses the same seat-based formula as the new fee: (seats + 1) * 150 plus
					// the unladen weight.
					int weight = (noOfSeats + 1) * 150 + unladenWeight;
					response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);
					logger.Debug("weight = " + weight);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
							vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
					double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, 
									CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 
									vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
					logger.Debug("weightFee = " + weightFee + debugText);
					
					// To calculate newly added tax fees
					double oldTaxFeeBeforeRounding = 0;
					if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[]{SupplementServiceTypes.WEIGHT_CHANGE})
							&& !isSupplementChanged)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
								vehicle.getFeeComputationDate() + yearsSincePurchase + vehicle.getMonths() + true);
						newlyAddedTax = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL,
										CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchase,vehicle.getMonths(), true);
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, newlyAddedTax + "");
						newlyAddedTax = newlyAddedTax / 100000d;
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, newlyAddedTax + "/100000*" + purchasePrice);
						logger.Debug("taxRate = " + newlyAddedTax + "*" + purchasePrice);
						
						// TO ADD TWO DECIMAL IN taxFees
						oldTaxFeeBeforeRounding = roundFee(newlyAddedTax * purchasePrice);
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, oldTaxFeeBeforeRounding + "");
						logger.Debug("taxFees = " + oldTaxFeeBeforeRounding);
						
					}
					
					// TO CALCULATE OVERALL FEE
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + oldTaxFeeBeforeRounding + ")*(" + mileagePercentage + "/" + "100" + ")");
					// This is the bus credit result, prorated by the rounded old mileage
					// percentage and left unrounded under CREDIT_FEE_BEFORE_ROUND.
					double oldFeesBeforeRounding = (weightFee + oldTaxFeeBeforeRounding) * (mileagePercentage / 100);
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFeesBeforeRounding + "");
					logger.Debug("oldFees = " + oldFeesBeforeRounding + debugText);
					logger.Debug("VehicleFeeResponse = " + response + debugText);
					logger.Debug("EXIT" + debugText);
				}
			}
		}
    }
}
