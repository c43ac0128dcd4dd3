/*
 * Computes Nevada registration fees for one vehicle, for both the new charge and the credit, and
 * records each intermediate value in the response under a HandCalcKeys entry so the calculation
 * can be followed by hand. Both methods run the same pipeline: look up the gross weight and years
 * in service, turn a weight-fee rate into a mileage-scaled weight fee, then build an age fee from
 * a vehicle price and a tax rate. The age fee is then prorated, given a floor, mileage-scaled and
 * added to the weight fee. Rate lookups, rounding and proration come from the inherited
 * calculator; these methods only order the steps and choose their inputs.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
namespace com.welvidex.feecalc.juris.nv
{
	/// <summary>
	/// Overrides the two fee entry points of NevedaFeeCalculator05012014; every lookup and rounding
	/// helper called here is inherited from it.
	/// </summary>
	public class NevedaFeeCalculator10012014 : NevedaFeeCalculator05012014 {

		/// <summary>
		/// Shared by all instances; every step below writes its values to it at debug level, tagged
		/// with the per-vehicle debugKey.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NevedaFeeCalculator10012014));

		override public void getNewFees(Query query, FleetBase fleet,
				Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
				VehicleFeeResponse response) 
		{
			// The key identifies this vehicle and jurisdiction, so the debug lines from concurrent
			// calculations can be told apart.
			string debugKey = this.debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKey);


			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			//Setup other conditions
			int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,
					(maximumGrossWeight).ToString());
			
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

			// Years in service are measured up to the fee computation date, not today, so
			// recomputing an old query gives the same age. The value is the age dimension of the
			// tax-rate lookup.
			int yearsInService = getYearsInService(vehicle, vehicle
					.getFeeComputationDateAsDate());

			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE,
					(yearsInService).ToString());
			
			logger.Debug("YearsInService :: "
					+ yearsInService);

			// The new-fee side uses the jurisdiction's new travel percentage; getCreditFees uses
			// the old one.
			double mileagePercentageApplicable = jurisdiction
					.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,
				 (mileagePercentageApplicable.ToString()));
			
			logger.Debug("After rounding Mileage Percentage = "
					+ mileagePercentageApplicable);

			// Built from the same values, in the same order, as the arguments of the getFeeRate
			// call below. If one is changed, the other must change too, or the recorded key will
			// not match the lookup.
			string weightFeeKey = jurisdiction.getJurisdiction() + FeeTypes.RF	
					+ VehicleTypes.AA + 
					(0).ToString() + CarrierTypes.ALL /*CarrierType*/
					+ CommadityClasses.A + (0).ToString() + /*Commodity*/
					vehicle.getFeeComputationDate()
					+ (maximumGrossWeight).ToString()
					+ (vehicle.getMonths()).ToString() + (false).ToString();
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, weightFeeKey);
						
			//Weight Fee
			double weightFee = getFeeRate(jurisdiction.getJurisdiction(),
					FeeTypes.RF, VehicleTypes.AA,0,CarrierTypes.ALL, CommadityClasses.A,
					0, vehicle.getFeeComputationDate(),
					maximumGrossWeight, vehicle.getMonths(), false);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE,
					(weightFee.ToString()));
			
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, 
					 (weightFee.ToString())
					+ "*(" + 
					(mileagePercentageApplicable).ToString() + "/" 
					+ (100).ToString() + ")");
			// Scales the full rate by the share of miles travelled. Example: a rate of 1000 at 40
			// percent gives 1000*40/100 = 400 before roundFee.
			weightFee = weightFee * mileagePercentageApplicable / 100.0;
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE,
					(weightFee.ToString()));
			weightFee = roundFee(weightFee);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND,
					(weightFee.ToString()));
			
			logger.Debug("weightFee = "
					+ weightFee);

			double taxRate = 0.0;

			//Tax Rate
			string taxRateKey = jurisdiction.getJurisdiction()
					+ getFeeType(maximumGrossWeight)
					+ getTaxFeeVehicleType(
							maximumGrossWeight,
							getFeeType(maximumGrossWeight)) + (0).ToString()
					+ CarrierTypes.ALL + CommadityClasses.A + (0).ToString()
					+ vehicle.getFeeComputationDate() + (yearsInService).ToString()
					+ (12).ToString() + (false).ToString();
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, taxRateKey);
			
			// The fee type and vehicle type both come from the gross weight. The rate is per
			// thousand of vehicle price, as the division by 1000 in the age fee shows.
			taxRate = getFeeRate(jurisdiction.getJurisdiction(),
					getFeeType(maximumGrossWeight), getTaxFeeVehicleType(
							maximumGrossWeight, 
							getFeeType(maximumGrossWeight))
					, 0
					, CarrierTypes.ALL, CommadityClasses.A,
					0, vehicle.getFeeComputationDate(), yearsInService,
					12,
					false);
			
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE,
					(taxRate.ToString()));
			
			logger.Debug("taxRate = "
					+ taxRate);

			double vehiclePrice = 0;
			// Vehicles at or under 26000 are priced from their purchase price. Heavier ones are
			// priced from their factory price and compared with a published minimum.
			if(maximumGrossWeight < 26001) {
			
				vehiclePrice = vehicle.getPurchasePrice();
				
				// When this flag is false, the price is taken in its Canadian form and multiplied
				// by the query's exchange rate. When it is true, the stored price is used
				// unconverted.
				bool useCanadianDollars = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 0.0;

				if (useCanadianDollars == false) {
					exchangeRate = query.getExchangeRate();
					logger.Debug("exchangeRate = "
							+ exchangeRate);
					
					// Replaces the purchase price read above, so in this case only the Canadian
					// amount times the exchange rate is used.
					vehiclePrice = vehicle.getPurchasePriceCad();
					
					vehiclePrice = vehiclePrice * exchangeRate;
				}
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE,
						(vehiclePrice.ToString()));
			}
			else {
			
				vehiclePrice = vehicle.getFactoryPrice();
				
				bool useCanadianDollars = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 0.0;
				//1. get exchange rate
				//2. apply on factory price to convert in US dollar
				//3. update vehiclePrice
				if (useCanadianDollars == false) {
					exchangeRate = query.getExchangeRate();
					logger.Debug("exchangeRate = "
							+ exchangeRate);
					
					// Unlike the lighter branch, the same factory price is multiplied in place; no
					// separate Canadian field is read.
					vehiclePrice = vehiclePrice * exchangeRate;
				}
				
				FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();


				double facPriceCO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
				double facPriceNV = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
				// The price can never fall below the looked-up Nevada factory price. Example: a
				// factory price of 80000 against 90000 becomes 90000, and the tax rate from the
				// earlier lookup stays.
				if(vehiclePrice <= facPriceNV) {
					vehiclePrice = facPriceNV;
				}
				else {
					// Only when the price is above that amount is the tax rate looked up again
					// with fee type "UR", keeping every other argument. The new rate replaces both
					// the earlier value and its recorded response entry.
					taxRate = getFeeRate(jurisdiction.getJurisdiction(),
							"UR", getTaxFeeVehicleType(
									maximumGrossWeight, 
									getFeeType(maximumGrossWeight))
							, 0
							, CarrierTypes.ALL, CommadityClasses.A,
							0, vehicle.getFeeComputationDate(), yearsInService,
							12,
							false);
					
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE,
							(taxRate.ToString()));
					
					logger.Debug("taxRate = "
							+ taxRate);
				}			
				response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE,
						(vehiclePrice.ToString()));
				
			}
			logger.Debug("vehiclePrice = "
					+ vehiclePrice);

			//age fee formula
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" 
					+ (vehiclePrice).ToString() + "*" + (taxRate/1000.0).ToString() + ")");			

			// Example: a price of 50000 at a rate of 35 gives 50000*35/1000 = 1750, which is then
			// rounded to a whole dollar.
			double ageFee = vehiclePrice * taxRate
					/ 1000;
			ageFee = roundToNearestDollar(ageFee);
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (ageFee.ToString()));
			// getProrationFactor is called three times with the same month count: once to record
			// it, once for the formula text and once in the multiplication, so all three agree.
			response.set(HandCalcKeys.NEW_VEHICLE_PRORATION_FACTOR, (getProrationFactor(vehicle.getMonths()).ToString()));
			
			// Written again under the same key as the earlier formula, now showing the rounded age
			// fee times the proration factor.
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, 
					ageFee.ToString() + "*"
					+ getProrationFactor(vehicle.getMonths()).ToString());
			ageFee =  ageFee * getProrationFactor(vehicle.getMonths());
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (ageFee.ToString()));

			logger.Debug("ageFee = " + ageFee);

			// The 6.0 floor is applied after proration but before the mileage percentage. The
			// final age fee can therefore still be below 6, for example 6.0*40/100 = 2.40.
			if (ageFee < 6.0) {
				ageFee = 6.0;
			}
			
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA_MLG_PER, 
					(ageFee.ToString()) + "*"
					+ "(" + (mileagePercentageApplicable).ToString() + "/" + (100).ToString() + ")");
			ageFee = (ageFee * mileagePercentageApplicable / 100.0);
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (ageFee.ToString()));
			// roundFee is used here rather than roundToNearestDollar, so the final age fee keeps
			// whatever precision roundFee leaves.
			ageFee = roundFee(ageFee);
			
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, (ageFee.ToString()));
			//do not roundToNearestDollar;
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, (ageFee.ToString()));
			
			//Sum up the fees
			double newFees = (weightFee + ageFee);

			logger.Debug("New Fees = ("
					+ weightFee + "+" + ageFee + ")="
					+ newFees);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE,"(" + weightFee + "+" + ageFee + ")");
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,(newFees.ToString()));
			logger.Debug("newFees = "
					+ newFees);
			logger.Debug("VehicleFeeResponse = " + response);

			//Log exit criteria
			logger.Debug("EXIT");			
		}

		/// <summary>
		/// Computes the credit for the vehicle's old registration using the same steps as
		/// getNewFees. Inputs come from the old travel percentage, and every value is stored under
		/// the OLD_ keys.
		/// </summary>
		override public void getCreditFees(Query query, FleetBase fleet,
				Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
				VehicleFeeResponse response) 
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKey);

			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction
					+ debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			// Stays 0 when the vehicle has no months, so CREDIT_FEE_BEFORE_ROUND is still written,
			// as "0".
			double oldFees = 0;
			// A month count of zero or less skips the whole calculation. No weight, tax or price
			// entries are written for the old vehicle in that case.
			if (vehicle.getMonths() > 0) {
				//Setup other conditions
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

				response.set(
						HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, (maximumGrossWeight).ToString());
		
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

				int yearsInService = getYearsInService(vehicle, vehicle
						.getFeeComputationDateAsDate());

				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE,
						(yearsInService).ToString());
		
				logger.Debug("YearsInService :: "
						+ yearsInService);
				
				// This is the old travel percentage, unlike getNewFees. It scales both the weight
				// fee and the age fee below.
				double mileagePercentageApplicable = jurisdiction
						.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,
						(mileagePercentageApplicable.ToString()));
				logger.Debug("After rounding Mileage Percentage = "
						+ mileagePercentageApplicable);

				// Mirrors the arguments of the getFeeRate call that follows, including the month
				// count, just as in getNewFees.
				string weightFeeKey = jurisdiction.getJurisdiction() + FeeTypes.RF	
						+ VehicleTypes.AA + (0).ToString() + CarrierTypes.ALL /*CarrierType*/
						+ CommadityClasses.A + (0).ToString() + /*Commodity*/
						vehicle.getFeeComputationDate()
						+ (maximumGrossWeight).ToString()
						+ (vehicle.getMonths()).ToString() + (false).ToString();
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, weightFeeKey);
							
				//Weight Fee
				double weightFee = getFeeRate(jurisdiction.getJurisdiction(),
						FeeTypes.RF, 
						VehicleTypes.AA,0,CarrierTypes.ALL, CommadityClasses.A,
						0, vehicle.getFeeComputationDate(),
						maximumGrossWeight, vehicle.getMonths(), false);
				response.set(
						HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (weightFee.ToString()));
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, 
					(weightFee.ToString())
					+ "*("
					+ (mileagePercentageApplicable).ToString() + "/" +
					 (100).ToString() + ")");
				weightFee = weightFee * mileagePercentageApplicable / 100.0;
				response.set(
						HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE,(weightFee.ToString()));
				weightFee = roundFee(weightFee);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND,
						(weightFee.ToString()));
				
				logger.Debug("weightFee = "
						+ weightFee);

				double taxRate = 0.0;

				//Tax Rate
				string taxRateKey = jurisdiction.getJurisdiction()
						+ getFeeType(maximumGrossWeight)
						+ getTaxFeeVehicleType(
								maximumGrossWeight,
								getFeeType(maximumGrossWeight)) + (0).ToString()
						+ CarrierTypes.ALL + CommadityClasses.A + (0).ToString()
						+ vehicle.getFeeComputationDate() + (yearsInService).ToString()
						+ (12).ToString() + (false).ToString();			
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, taxRateKey);
				
				taxRate = getFeeRate(jurisdiction.getJurisdiction(),
						getFeeType(maximumGrossWeight), getTaxFeeVehicleType(
								maximumGrossWeight, 
								getFeeType(maximumGrossWeight))
						, 0
						, CarrierTypes.ALL, CommadityClasses.A,
						0, vehicle.getFeeComputationDate(), yearsInService,
						12,
						false);
		
				response.set(
						HandCalcKeys.OLD_VEHICLE_TAX_RATE, (taxRate.ToString()));
				logger.Debug("taxRate = "
						+ taxRate);

				double vehiclePrice = 0;
				// The same 26001 boundary and pricing rules as getNewFees. A change to one
				// method's pricing should be made in both.
				if(maximumGrossWeight < 26001) {
					
					vehiclePrice = vehicle.getPurchasePrice();
					
					bool useCanadianDollars = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
					double exchangeRate = 0.0;
	
					if (useCanadianDollars == false) {
						exchangeRate = query.getExchangeRate();
						logger.Debug("exchangeRate = "
								+ exchangeRate);
						vehiclePrice = vehicle.getPurchasePriceCad();
						
						vehiclePrice = vehiclePrice * exchangeRate;
					}
					response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE,
							(vehiclePrice.ToString()));
				}
				else {
					vehiclePrice = vehicle.getFactoryPrice();
					
					bool useCanadianDollars = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
					double exchangeRate = 0.0;
					//1. get exchange rate
					//2. apply on factory price to convert in US dollar
					//3. update vehiclePrice
					if (useCanadianDollars == false) {
						exchangeRate = query.getExchangeRate();
						logger.Debug("exchangeRate = "
								+ exchangeRate);
						
						vehiclePrice = vehiclePrice * exchangeRate;
					}
					FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();


					double facPriceCO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
					double facPriceNV = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
					// Raises the price to the Nevada factory price minimum, or else switches the
					// tax rate to the "UR" lookup, exactly as in getNewFees.
					if(vehiclePrice <= facPriceNV) {
						vehiclePrice = facPriceNV;
					}
					else {
						taxRate = getFeeRate(jurisdiction.getJurisdiction(),
								"UR", getTaxFeeVehicleType(
										maximumGrossWeight, 
										getFeeType(maximumGrossWeight))
								, 0
								, CarrierTypes.ALL, CommadityClasses.A,
								0, vehicle.getFeeComputationDate(), yearsInService,
								12,
								false);
						
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE,
								(taxRate.ToString()));
						
						logger.Debug("taxRate = "
								+ taxRate);
					}
					response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE,
							(vehiclePrice.ToString()));
				}

				logger.Debug("vehiclePrice = "
						+ vehiclePrice);

				//age fee formula
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar("
						+ (vehiclePrice).ToString() + "*" + (taxRate/1000.0).ToString() + ")");			
				
				double ageFee = vehiclePrice * taxRate
						/ 1000;
				ageFee = roundToNearestDollar(ageFee);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (ageFee.ToString()));
				
				response.set(HandCalcKeys.OLD_VEHICLE_PRORATION_FACTOR, (getProrationFactor(vehicle.getMonths()).ToString()));
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA,
						 ageFee.ToString() + "*"
						+ getProrationFactor(vehicle.getMonths()).ToString());
				// Prorated by the vehicle's month count before the 6.0 floor, as on the new-fee
				// side.
				ageFee =  ageFee
						* getProrationFactor(vehicle.getMonths());
				response.set(
						HandCalcKeys.OLD_VEHICLE_AGE_FEE, (ageFee.ToString()));
				
				logger.Debug("ageFee = " + ageFee);

				if (ageFee < 6.0) {
					ageFee = 6.0;
				}
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA_MLG_PER, 
						(ageFee.ToString()) + "*"
						+ "(" + (mileagePercentageApplicable).ToString() + "/" + (100).ToString() + ")");
				ageFee = (ageFee * mileagePercentageApplicable / 100.0);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (ageFee.ToString()));
				ageFee = roundFee(ageFee);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND,
						(ageFee.ToString()));
				//do not roundToNearestDollar;
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, (ageFee.ToString()));
				

				//Sum up the fees
				 oldFees = weightFee + ageFee; 
				logger.Debug("New Fees = ("
						+ weightFee + "+" + ageFee + ")="
						+ oldFees);
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,"(" + weightFee + "+" + ageFee + ")");
			}
			// Written on both paths, so the response always carries a credit value, either the
			// computed sum or 0.
			response.set(
					HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString()));
			logger.Debug("oldFees = "
					+ oldFees);

			logger.Debug("VehicleFeeResponse = " + response);

			//Log exit criteria
			logger.Debug("EXIT");
		}
	}
}
