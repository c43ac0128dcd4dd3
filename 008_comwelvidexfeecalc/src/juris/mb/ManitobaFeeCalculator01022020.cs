/*
 * Computes Manitoba registration fees for one vehicle: the charge for a new service and the credit
 * for an existing one. It looks up rates through getFeeRate and writes each intermediate value,
 * lookup key and formula text into the response under HandCalcKeys entries, so the result can be
 * checked by hand. Both fee methods follow the same path: read the US-dollar and kilogram
 * settings, derive the day count, years since purchase, weight and rounded travel percentage, then
 * branch into a weight-based fee or, for buses, a seat-based fee, adding an optional
 * purchase-price tax. Nothing is returned; the response is filled in place, and the amend checks
 * read old and new vehicle and weight group data that must already be on it. The only shared state
 * is the static logger.
 */
using System;
using System.Globalization;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.mb
{
	/// <summary>
	/// Class for required calculations for the jurisdiction of Manitoba
	/// for effective date 02/01/2020.
	/// </summary>
	/// <remarks>
	/// Provides unit calculations and vehicle fees for Manitoba
	/// effective date for 02/01/2020.
	/// </remarks>
	public class ManitobaFeeCalculator01022020 : ManitobaFeeCalculator10012019
	{
		/// <summary>
		/// Static logger shared by every instance of the class; each message carries the debug key
		/// so the lines of one vehicle and jurisdiction can be grouped.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ManitobaFeeCalculator01022020));
		
		/*
		 * Calculates vehicle fees for a new service.
		 */
		public override void getNewFees(
			Query query, 
			FleetBase fleet, 
			Jurisdiction jurisdiction,
			WeightGroupBase weightGroup, 
			VehicleBase vehicle, 
			VehicleFeeResponse response)
		{
			// The key is appended to every entry, input and exit message of this calculation so
			// the log lines for one vehicle in one jurisdiction can be picked out together.
			String key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);

			// termRate is only logged; none of the fee arithmetic below reads it.
			double termRate = vehicle.getMonths() / 12;
			
			//Calculate number of days  
			int numberOfDays = getNumberOfDays(vehicle, fleet);
			
			logger.Debug("termRate = " + termRate);

			////////////////////////////////////////////////////////////////////////////////////
			// Build for banner rule:  exchangeRate 
			////////////////////////////////////////////////////////////////////////////////////
			var isCalculatedUSD = ConfigManager.getBooleanValue(
				ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			// The default of 1.0 turns the later multiply by exchangeRate into a no-op for
			// Canadian-dollar fees, although the extra roundFee call on that product still runs.
			double exchangeRate = 1.0;
			// In US-dollar mode the fee is scaled by the query's rate instead of being prorated by
			// days, so the response records the rate; otherwise it records the day count that the
			// proration uses.
			if (isCalculatedUSD)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			else
			{
				response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, numberOfDays.ToString() ?? "");
			}

			// Stays 0.0 when the tax step below is skipped, so the total then equals the weight or
			// seat fee alone.
			double newTaxFee = 0.0;

			double purchasePrice = vehicle.getPurchasePriceCad();
			logger.Debug("purchasePrice = " + purchasePrice);

			// The year count is measured to the fleet effective date and shifted by one, so a
			// result of 0 from getYearsSincePurchage looks up the tax rate for year 1.
			int yearsSincePurchage = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate())+1;
			logger.Debug("yrsSincePurchased + 1 = " + yearsSincePurchage);
		    
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");			
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchage.ToString() ?? "");

			int newWeight = 0;

			bool isWgtInKg = false;
			// With the kg setting on, the weight is read in kilograms and isWgtInKg passes that
			// unit to every getFeeRate call below, so the rate table is matched in the same unit;
			// the response gets either the kg key or the plain weight key, never both.
			if (ConfigManager.getBooleanValue(
				"feecalc-config", "canadian-wgt-in-kg")) {
				newWeight = weightGroup.getWeightInKg(
										vehicle.getWeightGroupNumber(), 
										jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, 
					newWeight.ToString());
				isWgtInKg = true;
			} else {
				newWeight = weightGroup.getWeight(
										vehicle.getWeightGroupNumber(), 
										jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, 
					newWeight.ToString());
			}
			logger.Debug("MaximumGrossWeight = " + (newWeight) + key);

			// The entered percentage is stored before rounding; the rounded value is the one used
			// in all arithmetic and shown in the formula strings.
			double newPercentTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, 
				newPercentTravel.ToString() ?? "");
			newPercentTravel = roundPercentageTravel(newPercentTravel);
			logger.Debug("After rounding Mileage Percentage = " 
				+ newPercentTravel);

			// Service type
			var serviceType = query.getSupplementType();

			// Is amend vehicle with weight change
			var isAmendVehicleWithNewWeight = false;
			// Because && binds tighter than ||, this reads as AMEND_VEHICLE, or COMBINED whose
			// current part on the response is AMEND_VEHICLE; only in those cases are the old and
			// new weights compared.
			if (StringUtils.equalsIgnoreCaseOr(serviceType, 
										SupplementServiceTypes.AMEND_VEHICLE)
			/* amend vehicle in combined service */
			|| StringUtils.equalsIgnoreCase(serviceType, 
										SupplementServiceTypes.COMBINED)
			   && StringUtils.equalsIgnoreCase(response.getServiceType(), 
										SupplementServiceTypes.AMEND_VEHICLE)) {
		
				// The old weight is read in the same unit as newWeight, so the comparison stays
				// in one unit whether or not the kg setting is on.
				var oldWeight = isWgtInKg
					? response.getOldWeightGroup().getWeightInKg(
										response.getOldVehicle().getWeightGroupNumber(), 
										jurisdiction.getJurisdiction())
					: response.getOldWeightGroup().getWeight(
										response.getOldVehicle().getWeightGroupNumber(), 
										jurisdiction.getJurisdiction());
				// Any difference in weight marks the amendment, which drops the purchase-price tax
				// further down.
				if (oldWeight != newWeight) {
					isAmendVehicleWithNewWeight = true;
				}
			}
			
			// Every vehicle type except BS takes the weight-based fee; BS goes to the seat-based
			// branch further down.
			if(!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double newWeightFee = 0.0;
				////////////////////////////////////////////////////////////////////////////////////
				// Build for banner rule:  exchangeRate 
				////////////////////////////////////////////////////////////////////////////////////
				if (isCalculatedUSD) {
					// The key string concatenates, without separators, the same arguments passed
					// to getFeeRate just after it, with "True" for the boolean; it is stored for
					// display only and must be kept in step if the call changes.
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
						(jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + "0"
						+ CarrierTypes.ALL + CommadityClasses.A +
						"0" + vehicle.getFeeComputationDate() + newWeight + vehicle.getMonths() + "True"));
					// US-dollar mode looks up the rate for the vehicle's actual months and applies
					// no day proration.
					newWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
						getFeeType(vehicle, false), getVehicleType(vehicle), 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						newWeight, vehicle.getMonths(), true, isWgtInKg);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, newWeightFee.ToString() ?? "");
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,
						"(" + newWeightFee + "*(" + newPercentTravel + "/" + 100 + ")*" + exchangeRate + ")");
				} else {
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
						(jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + "0"
						+ CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + newWeight + "12" + "True"));
					// Canadian mode looks up the 12-month rate and prorates it below by
					// numberOfDays/365; for example, a rate of 1000 over 182 days gives
					// 1000*182/365 = 498.63 before the travel percentage.
					newWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
						getFeeType(vehicle, false), getVehicleType(vehicle), 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						newWeight, 12, true, isWgtInKg);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, newWeightFee.ToString() ?? "");
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,
						"(" + newWeightFee + "*(" + numberOfDays + "/365)*(" + newPercentTravel + "/" + 100 + "))");
					newWeightFee = newWeightFee * numberOfDays / 365;
				}
				// Rounding happens in three steps: after the travel percentage, again after the
				// exchange rate, then to the nearest dollar; continuing the example at 50 percent,
				// 498.63*0.5 = 249.315 is what enters roundFee.
				double newWeightFeeAfterRound = roundFee(newWeightFee * (newPercentTravel / 100));
				//Fee is now rounded again when multipliyed with the exchange rate to 
				//match UAT worksheet.
				newWeightFeeAfterRound = roundFee(newWeightFeeAfterRound * exchangeRate);

				// The stored weight fee is this whole-dollar value, and it is this value, not the
				// unrounded fee, that enters the total.
				newWeightFeeAfterRound = roundToNearestDollar(newWeightFeeAfterRound);

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, 
					newWeightFeeAfterRound.ToString() ?? "");

				//For conv weight change or amend vehicle changes the tax component of fee does not apply
				if ( ! StringUtils.equalsIgnoreCaseOr(serviceType, 
										SupplementServiceTypes.WEIGHT_CHANGE)
				&& ! isAmendVehicleWithNewWeight) {
				
					// The tax key uses the tax fee type, the years-since-purchase count in the
					// weight position, a fixed 12 months and "False", mirroring the getFeeRate
					// call beneath it.
					response.set(
						HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY
						, (jurisdiction.getJurisdiction() + getFeeType(vehicle, true) 
							+ getVehicleType(vehicle) + "0" + CarrierTypes.ALL + 
								CommadityClasses.A + "0" + vehicle.getFeeComputationDate() +
								yearsSincePurchage + "12" + "False"));

					// The tax rate is looked up by vehicle age with a fixed 12-month term; the
					// vehicle's actual months are applied in the formula below.
					newTaxFee = getFeeRate(jurisdiction.getJurisdiction(),
							getFeeType(vehicle, true), getVehicleType(vehicle), 0,
							CarrierTypes.ALL, CommadityClasses.A, 
							0, vehicle.getFeeComputationDate(), 
							yearsSincePurchage, 12, false, isWgtInKg);

					response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, 
						newTaxFee.ToString() ?? "");
				
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, 
						"(" + purchasePrice + "*" + newTaxFee + "/1000*" + vehicle.getMonths() + ")/12*" + newPercentTravel + "/" + 100);

					// The rate is per thousand of purchase price, scaled by months/12 and the
					// travel percentage; the expression is evaluated left to right in doubles, so
					// months/12 is not truncated. Example: price 50000, rate 10, 6 months, 50
					// percent gives 50000*0.01*6/12*0.5 = 125. Neither the day proration nor the
					// exchange rate applies to the tax.
					newTaxFee = ((purchasePrice * (newTaxFee/1000) *  vehicle.getMonths()/12 ) * (newPercentTravel /100));
				
					// The unrounded tax is stored first and the rounded one after, so both appear
					// in the response.
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, 
						newTaxFee.ToString() ?? "");

					newTaxFee = roundFee(newTaxFee);
				
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, 
						newTaxFee.ToString() ?? "");
				}

				// The compute string shows the two rounded addends; newTaxFee reads 0 here when
				// the tax step was skipped.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, 
					newTaxFee.ToString() + "+" + newWeightFeeAfterRound.ToString());
				
				// Sum of the rounded tax and the whole-dollar weight fee; no further rounding
				// happens in this method before it is stored.
				double newFees = newTaxFee + newWeightFeeAfterRound;

				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, 
					newFees.ToString() ?? "");

				logger.Debug("newFees = " + newFees + key);
 				logger.Debug("VehicleFeeResponse = " + response + key);	
				logger.Debug("EXIT" + key);  				
			}
			else /* bus */
			{
				// Buses are priced by seat count, which takes the place of weight in the rate
				// lookup.
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);
				double newWeightFee = 0;
				////////////////////////////////////////////////////////////////////////////////////
				// Build for banner rule:  exchangeRate 
				////////////////////////////////////////////////////////////////////////////////////
				if (isCalculatedUSD) {
					// The seat fee lookup always passes VehicleTypes.AA as the vehicle type, while
					// the tax lookup below still uses getVehicleType(vehicle).
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
						(jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
							+ VehicleTypes.AA + "0"
							+ CarrierTypes.ALL + CommadityClasses.A +
							"0" + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + "True"));
					// As in the weight branch, US-dollar mode uses the vehicle's months with no
					// day proration.
					newWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
						getFeeType(vehicle, false), VehicleTypes.AA, 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						numberOfSeats, vehicle.getMonths(), true, isWgtInKg);
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, newWeightFee.ToString() ?? "");
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA,
						newWeightFee + "*(" + newPercentTravel + "/" + 100 + ")*" + exchangeRate );
				} else {
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
						(jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
							+ VehicleTypes.AA + "0"
							+ CarrierTypes.ALL + CommadityClasses.A +
							"0" + vehicle.getFeeComputationDate() + numberOfSeats + "12" + "True"));
					// Canadian mode uses the 12-month seat rate, prorated by numberOfDays/365 just
					// below.
					newWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
						getFeeType(vehicle, false), VehicleTypes.AA, 0,
						CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						numberOfSeats, 12, true, isWgtInKg);
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, newWeightFee.ToString() ?? "");
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA,
						newWeightFee + "*(" + numberOfDays + "/365)*(" + newPercentTravel + "/" + 100 + ")");
					newWeightFee = newWeightFee * numberOfDays / 365;
				}				

				// Same three-step rounding as the weight branch: travel percentage, exchange rate,
				// then nearest dollar.
				double newWeightFeeAfterRound = roundFee((newWeightFee * (newPercentTravel / 100)));
				//Fee is now rounded again when multipliyed with the exchange rate to 
				//match UAT worksheet.
				newWeightFeeAfterRound = roundFee(newWeightFeeAfterRound * exchangeRate );


				newWeightFeeAfterRound = roundToNearestDollar(newWeightFeeAfterRound);

				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, 
					newWeightFeeAfterRound.ToString() ?? "");

				// For conv weight change or amend vehicle the tax component of fee does not apply
				if ( ! StringUtils.equalsIgnoreCaseOr(serviceType, 
										SupplementServiceTypes.WEIGHT_CHANGE)
				&& ! isAmendVehicleWithNewWeight) {
				
					response.set(
						HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY
						, (jurisdiction.getJurisdiction() + getFeeType(vehicle, true) 
							+ getVehicleType(vehicle) + "0" + CarrierTypes.ALL + 
								CommadityClasses.A + "0" + vehicle.getFeeComputationDate() +
								yearsSincePurchage + "12" + "False"));

					newTaxFee = getFeeRate(jurisdiction.getJurisdiction(),
							getFeeType(vehicle, true), getVehicleType(vehicle), 0, 
							CarrierTypes.ALL, CommadityClasses.A, 0, 
							vehicle.getFeeComputationDate(), yearsSincePurchage, 
							12, false, isWgtInKg);

					response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, 
						newTaxFee.ToString() ?? "");
					
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, 
						"(" + purchasePrice + "*" + newTaxFee + "/1000*" + vehicle.getMonths() + ")/12*(" + newPercentTravel + "/" + 100 + ")");

					// Same per-thousand formula as the weight branch, using the bus's own months
					// and rounded travel percentage.
					newTaxFee = ((purchasePrice * (newTaxFee/1000) *  vehicle.getMonths()/12 ) * (newPercentTravel /100));
				
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, 
						newTaxFee.ToString() ?? "");

					newTaxFee = roundFee(newTaxFee);
				
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, 
						newTaxFee.ToString() ?? "");
				}

				response.set(HandCalcKeys.NEW_FEE_COMPUTE, 
					newTaxFee.ToString() + "+" + newWeightFeeAfterRound.ToString());
				
				// Total of the rounded tax, or 0, and the whole-dollar seat fee.
				double newFees = newTaxFee + newWeightFeeAfterRound;

				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

				logger.Debug("newFees = " + newFees + key);
 				logger.Debug("VehicleFeeResponse = " + response + key);		
				logger.Debug("EXIT" + key);  				
			}
		} // END getNewFees()
	
		
		/*
		 * Calculates a credit for an existing service.
		 */
		public override void getCreditFees(
			Query query, 
			FleetBase fleet, 
			Jurisdiction jurisdiction,
			WeightGroupBase weightGroup, 
			VehicleBase vehicle, 
			VehicleFeeResponse response)
		{
			String key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);

			// A credit is computed only when the vehicle has months remaining; at zero or fewer
			// months only the entry logging runs and the response is left untouched.
			if(vehicle.getMonths() > 0)
			{
				double termRate = vehicle.getMonths() / 12;
				
				// Calculate number of days  
				int numberOfDays = getNumberOfDays(vehicle, fleet);

				logger.Debug("termRate = " + termRate);

				// Service type
				var serviceType = query.getSupplementType();
				
				////////////////////////////////////////////////////////////////////////////////////
				// Build for banner rule:  exchangeRate 
				////////////////////////////////////////////////////////////////////////////////////
				var isCalculatedUSD = ConfigManager.getBooleanValue(
					ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1.0;
				// Same currency switch as for new fees, written to the OLD_ keys instead.
				if (isCalculatedUSD) {
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
					logger.Debug("exchangeRate = " + exchangeRate);
				} else {
					response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, numberOfDays.ToString() ?? "");
				}
				// Stays 0.0 when either tax gate below excludes the credit.
				double oldTaxFee = 0.0;

				double purchasePrice = vehicle.getPurchasePriceCad();
				logger.Debug("purchasePrice = " + purchasePrice);

				// Unlike new fees, the age is measured to the vehicle's fee computation date, then
				// shifted by one.
				int yearsSincePurchage = getYearsSincePurchage(vehicle.getPurchaseDate(), 
																vehicle.getFeeComputationDateAsDate()) + 1;
				logger.Debug("yrsSincePurchased + 1 = " + yearsSincePurchage);
		    
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, 
					purchasePrice.ToString() ?? "");			
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, 
					yearsSincePurchage.ToString() ?? "");

				int oldWeight = 0;

				bool isWgtInKg = false;
				// The kg setting chooses the unit here too, and isWgtInKg carries it into every
				// rate lookup of the credit.
				if (ConfigManager.getBooleanValue(
					"feecalc-config", "canadian-wgt-in-kg")) {
						
					oldWeight = weightGroup.getWeightInKg(
										vehicle.getWeightGroupNumber(), 
										jurisdiction.getJurisdiction());
				
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, 
						oldWeight.ToString());
					isWgtInKg = true;
				} else {
					oldWeight = weightGroup.getWeight(
										vehicle.getWeightGroupNumber(), 
										jurisdiction.getJurisdiction());

					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, 
						oldWeight.ToString());
				}

				logger.Debug("MaximumGrossWeight = " + (oldWeight) + key);

				// The credit uses the old travel percentage, stored raw and then rounded for the
				// arithmetic.
				double oldPercentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, 
					oldPercentTravel.ToString() ?? "");
				oldPercentTravel = roundPercentageTravel(oldPercentTravel);
				logger.Debug("After rounding Mileage Percentage = " 
					+ oldPercentTravel);

				// Is amend vehicle with weight change				
				var isAmendVehicleWithNewWeight = false;
				// Same precedence as in new fees: AMEND_VEHICLE, or COMBINED whose current part on
				// the response is AMEND_VEHICLE.
				if (StringUtils.equalsIgnoreCaseOr(serviceType, 
										SupplementServiceTypes.AMEND_VEHICLE)
				/* amend vehicle in combined service */
				|| StringUtils.equalsIgnoreCase(serviceType, 
										SupplementServiceTypes.COMBINED)
				   && StringUtils.equalsIgnoreCase(response.getServiceType(), 
										SupplementServiceTypes.AMEND_VEHICLE)) {
		
					// Both weights are read with getWeight regardless of the kg setting, from the
					// new and old vehicle and weight group held on the response, so those must be
					// set before this method runs.
					var newWeight = response.getWeightGroup().getWeight(
										response.getNewVehicle().getWeightGroupNumber(), 
										jurisdiction.getJurisdiction());
					var oldWeight2 = response.getOldWeightGroup().getWeight(
										response.getOldVehicle().getWeightGroupNumber(), 
										jurisdiction.getJurisdiction());
					
					// A changed weight marks the amendment, which the inner tax gate below uses to
					// drop the tax credit.
					if (oldWeight2 != newWeight) {
						isAmendVehicleWithNewWeight = true;
					}
				}
			
				if(! VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					double oldWeightFee = 0;
					////////////////////////////////////////////////////////////////////////////////////
					// Build for banner rule:  exchangeRate 
					////////////////////////////////////////////////////////////////////////////////////
					if (isCalculatedUSD) {

						// US-dollar mode uses the vehicle's months without day proration,
						// mirroring the new-fee branch.
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
							(jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + "0"
							+ CarrierTypes.ALL + CommadityClasses.A +
							"0" + vehicle.getFeeComputationDate() + oldWeight + vehicle.getMonths() + "True"));
						oldWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
							getFeeType(vehicle, false), getVehicleType(vehicle), 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
							oldWeight, vehicle.getMonths(), true, isWgtInKg);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, oldWeightFee.ToString() ?? "");
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,
							 "(" + oldWeightFee + "*(" + oldPercentTravel + "/" + 100 + "))*" + exchangeRate);
					} else {
						// Canadian mode uses the 12-month rate, prorated by numberOfDays/365 just
						// below.
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
							(jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + "0"
							+ CarrierTypes.ALL + CommadityClasses.A +
							"0" + vehicle.getFeeComputationDate() + oldWeight + "12" + "True"));
						oldWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
							getFeeType(vehicle, false), getVehicleType(vehicle), 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
							oldWeight, 12, true, isWgtInKg);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, oldWeightFee.ToString() ?? "");
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,
							 "(" + oldWeightFee + "*(" + numberOfDays + "/365)*(" + oldPercentTravel + "/" + 100 + "))");
						oldWeightFee = oldWeightFee * numberOfDays / 365;
					}
					// Same three-step rounding as for new fees, ending in a whole-dollar credit.
					double oldWeightFeeAfterRound = roundFee((oldWeightFee * (oldPercentTravel / 100)));
					//Fee is now rounded again when multipliyed with the exchange rate to 
					//match UAT worksheet.
					oldWeightFeeAfterRound = roundFee(oldWeightFeeAfterRound * exchangeRate);

					oldWeightFeeAfterRound = roundToNearestDollar(oldWeightFeeAfterRound);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldWeightFeeAfterRound.ToString() ?? "");

					// True only when the query is COMBINED and its business service is
					// PLATE_TRANSFER.
					bool isAmendVehicleInCombinedWithPlateTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
					&& StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

					// No tax/credit for conv weight change or amend vehicle with weight change
					if ( ! StringUtils.equalsIgnoreCaseOr(serviceType, 
											SupplementServiceTypes.ADD_WITH_TRANSFER
										,	SupplementServiceTypes.DELETE_VEHICLE
										,	SupplementServiceTypes.FLEET_TRANSFER
										,	SupplementServiceTypes.AMEND_VEHICLE)
					/* amend vehicle with transfer in combined service */
					&& ! (StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED)
					&& StringUtils.equalsIgnoreCaseOr(response.getServiceType(), 
											SupplementServiceTypes.DELETE_VEHICLE
											, SupplementServiceTypes.AMEND_VEHICLE))
					&& ! isAmendVehicleInCombinedWithPlateTransfer) {
						
						if (!StringUtils.equalsIgnoreCaseOr(serviceType, 
											SupplementServiceTypes.WEIGHT_CHANGE)
						&& ! isAmendVehicleWithNewWeight) {
						
							response.set(
								HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY
								, (jurisdiction.getJurisdiction() + getFeeType(vehicle, true) 
									+ getVehicleType(vehicle) + "0" + CarrierTypes.ALL + 
										CommadityClasses.A + "0" + vehicle.getFeeComputationDate() +
										yearsSincePurchage + "12" + "False"));

							oldTaxFee = getFeeRate(jurisdiction.getJurisdiction(),
									getFeeType(vehicle, true), getVehicleType(vehicle), 0, 
									CarrierTypes.ALL, CommadityClasses.A, 0, 
									vehicle.getFeeComputationDate(), yearsSincePurchage, 
									12, false, isWgtInKg);
						
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, 
								oldTaxFee.ToString() ?? "");
					
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, 
								"(" + purchasePrice + "*" + oldTaxFee + "/1000*" + vehicle.getMonths() + ")/12*" + oldPercentTravel + "/" + 100);

							// Same per-thousand tax formula as for new fees, using the old travel
							// percentage.
							oldTaxFee = ((purchasePrice * (oldTaxFee/1000) *  vehicle.getMonths()/12 ) * (oldPercentTravel /100));
					
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, 
								oldTaxFee.ToString() ?? "");
							oldTaxFee = roundFee(oldTaxFee);
					
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, 
								oldTaxFee.ToString() ?? "");
						}
					}
					// The compute string lists the rounded tax, or 0 when gated out, and the
					// whole-dollar weight credit.
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, 
						oldTaxFee.ToString() + "+" + oldWeightFeeAfterRound.ToString());
					
					double oldFees = oldTaxFee + oldWeightFeeAfterRound;

					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");

					logger.Debug("oldFees = " + oldFees + key);
 					logger.Debug("VehicleFeeResponse = " + response + key);		
					logger.Debug("EXIT" + key);  				
				}
				else /* bus */
				{
					// Bus credits are priced by seat count in place of weight, as for new fees.
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats );
					double oldWeightFee = 0;

					////////////////////////////////////////////////////////////////////////////////////
					// Build for banner rule:  exchangeRate 
					////////////////////////////////////////////////////////////////////////////////////
					if (isCalculatedUSD) {
						// The seat lookup passes VehicleTypes.AA as the vehicle type, while the
						// tax lookup below uses getVehicleType(vehicle).
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
							(jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
								+ VehicleTypes.AA + "0"
								+ CarrierTypes.ALL + CommadityClasses.A +
								"0" + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + "True"));
						oldWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
							getFeeType(vehicle, false), VehicleTypes.AA, 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
							numberOfSeats, vehicle.getMonths(), true, isWgtInKg);
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, 
							oldWeightFee.ToString() ?? "");
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, 
							 oldWeightFee + "*(" + oldPercentTravel + "/" + 100 + ")*" + exchangeRate );
					} else {
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
							(jurisdiction.getJurisdiction() + getFeeType(vehicle, false)
								+ VehicleTypes.AA + "0"
								+ CarrierTypes.ALL + CommadityClasses.A +
								"0" + vehicle.getFeeComputationDate() + numberOfSeats + "12" + "True"));
						oldWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
							getFeeType(vehicle, false), VehicleTypes.AA, 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
							numberOfSeats, 12, true, isWgtInKg);
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, 
							oldWeightFee.ToString() ?? "");
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, 
							 oldWeightFee + "*(" + numberOfDays + "/365)*(" + oldPercentTravel + "/" + 100 +")");
						oldWeightFee = oldWeightFee * numberOfDays/365;
					}
					// Same three-step rounding of the seat credit.
					double oldWeightFeeAfterRound = roundFee((oldWeightFee * (oldPercentTravel / 100)));
					//Fee is now rounded again when multipliyed with the exchange rate to 
					//match UAT worksheet.
					oldWeightFeeAfterRound = roundFee(oldWeightFeeAfterRound * exchangeRate );

					oldWeightFeeAfterRound = roundToNearestDollar(oldWeightFeeAfterRound);

					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, 
						oldWeightFeeAfterRound.ToString() ?? "");

					bool isAmendVehicleInCombinedWithPlateTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
					&& StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

					// No tax/credit for conv weight change or amend vehicle
					if ( ! StringUtils.equalsIgnoreCaseOr(serviceType, 
											SupplementServiceTypes.ADD_WITH_TRANSFER
										,	SupplementServiceTypes.DELETE_VEHICLE
										,	SupplementServiceTypes.FLEET_TRANSFER)
					&& ! isAmendVehicleInCombinedWithPlateTransfer) {
						
						if (!StringUtils.equalsIgnoreCaseOr(serviceType, 
											SupplementServiceTypes.WEIGHT_CHANGE)
						&& ! isAmendVehicleWithNewWeight) {
						
							response.set(
								HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY
								, (jurisdiction.getJurisdiction() + getFeeType(vehicle, true) 
									+ getVehicleType(vehicle) + "0" + CarrierTypes.ALL + 
										CommadityClasses.A + "0" + vehicle.getFeeComputationDate() +
										yearsSincePurchage + "12" + "False"));

							oldTaxFee = getFeeRate(jurisdiction.getJurisdiction(),
									getFeeType(vehicle, true), getVehicleType(vehicle), 0, 
									CarrierTypes.ALL, CommadityClasses.A, 0, 
									vehicle.getFeeComputationDate(), yearsSincePurchage, 
									12, false, isWgtInKg);
						
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, 
								oldTaxFee.ToString() ?? "");
								 
							response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, 
								"(" + purchasePrice + "*" + oldTaxFee + "/1000*" + vehicle.getMonths() + ")/12" + "*(" + oldPercentTravel + "/" + 100 + ")");

							// In this branch the stored and rounded tax values are set after both
							// gates rather than inside them.
							oldTaxFee = ((purchasePrice * (oldTaxFee/1000) *  vehicle.getMonths()/12 ) * (oldPercentTravel /100));
						}
					}
					// These two keys are written even when the tax was skipped, and then hold 0.
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE,
						oldTaxFee.ToString() ?? "");
					oldTaxFee = roundFee(oldTaxFee);
					
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, 
						oldTaxFee.ToString() ?? "");

					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, 
						oldTaxFee.ToString() + "+" + oldWeightFeeAfterRound.ToString());
				
					// Total of the rounded tax credit and the whole-dollar seat credit.
					double oldFees = oldTaxFee + oldWeightFeeAfterRound;

					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");

					logger.Debug("oldFees = " + oldFees + key);
 					logger.Debug("VehicleFeeResponse = " + response + key);	
					logger.Debug("EXIT" + key);  				
				}
			} // END if
		} // END getCreditFees

		protected int getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
		{
			// Starts as default(DateTime), year 1, and keeps that value if parsing fails.
			DateTime expiryDate = new DateTime();

			try
			{
				// Builds the last day of the fleet expiry month as month/day/year text and parses
				// it with the invariant culture, which reads that order; month 1 gives "1/31/"
				// followed by the year. Only FormatException is caught, so an out-of-range month
				// or year from DaysInMonth propagates.
				int daysInMonth = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
				String strDaysInMonth = daysInMonth.ToString();
				String strConv = fleet.getFleetExpiryMonth() + "/" + strDaysInMonth + "/" + fleet.getFleetExpiryYear();
				expiryDate = Convert.ToDateTime(strConv, CultureInfo.InvariantCulture);
				
			}
			catch (FormatException) {
				// After a parse failure expiryDate is still year 1, so the difference below comes
				// out negative.
				logger.Error("Error in SK");
			}

			DateTime FromDate = fleet.getEffectiveDate();

			DateTime ToDate = expiryDate;

			// TimeSpan.Days counts whole days only, so a time of day on the effective date drops
			// the partial day.
			TimeSpan ts = ToDate - FromDate;
			// Adding one counts both ends: from the first of a month in a leap year to the last
			// day of the previous month a year later spans 365 days, giving 366.
			int numberOfDays = ts.Days + 1;
			// A full leap-year term of 366 is capped at 365 so the /365 proration yields exactly
			// the annual rate; other counts, including any above 366, pass through unchanged.
			if (numberOfDays == 366)
			{
				return 365;
			}
			else
			{
				return numberOfDays;
			}
		} // END getNumberOfDays()
    } // END class ManitobaFeeCalculator01022020
}
