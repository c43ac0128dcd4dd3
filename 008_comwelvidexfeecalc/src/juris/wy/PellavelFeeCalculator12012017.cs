/*
 * Computes the new-fee and credit-fee amounts for one vehicle in the Pellavel jurisdiction,
 * overriding two entry points of the 08012017 calculator. Both methods read the fleet's intrastate
 * flag, the maximum weight, the travel percentage and the years in service, then look up rate
 * amounts through the inherited getFeeRate and scale them by the rounded travel percentage. The
 * intrastate flag picks the fee mix: "N" gives a weight fee, a highway fee and a 75-per-step
 * overweight charge, while "Y" gives a weight fee, a 25-per-step overweight charge and a fixed
 * plus value-based registration fee. Every lookup key, formula text and intermediate amount is
 * written into the VehicleFeeResponse, and back fees, added unscaled by travel percentage, appear
 * only in getNewFees.
 */
namespace com.welvidex.feecalc.juris.wy
{
	using com.welvidex.feecalc.busobj;
	using com.welvidex.feecalc.constants;
	using com.welvidex.feecalc.dto;
	using com.welvidex.feecalc.util;
	
	/// <summary>
	/// Calculates Fees for Jurisdiction - Pellavel
	/// </summary>
	public class PellavelFeeCalculator12012017 : PellavelFeeCalculator08012017
	{
		
		/// <summary>
		/// Shared by both methods; every debug line ends with the key from debugKey so entries for
		/// different vehicles and jurisdictions can be told apart.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(PellavelFeeCalculator12012017));
		
		/// <summary>
		/// Computes the new fees with the new travel percentage, plus any back fees for
		/// Pellavel-based additions. Each rate key, formula and intermediate amount is written to
		/// the response for checking by hand.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string serviceType = query.getSupplementType();
			// The service type is read from the response, not the query, and it is what decides
			// whether back fees are computed further down.
			string svcType = response.getServiceType();
			
			
			string dbgKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + dbgKey);
			logger.Debug("Query = " + query + dbgKey);
			logger.Debug("FleetBase = " + fleet + dbgKey);
			logger.Debug("Jurisdiction = " + jurisdiction + dbgKey);
			logger.Debug("WeightGroup = " + weightGroup + dbgKey);
			logger.Debug("VehicleBase = " + vehicle + dbgKey);
			
			// Any flag value other than "Y" is recorded as N here, but the fee branches below test
			// for "Y" and "N" exactly, so any other value leaves every fee part at zero.
			if (fleet.getWyIntraStF().Equals("Y"))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "Y");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "N");
			}
			
			// The weight comes from the vehicle's weight group number within this jurisdiction and
			// feeds both the rate lookups and the overweight step count.
			int maxWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxWeight.ToString());
			logger.Debug("MaximumRegisteredWeight = " + maxWeight + dbgKey);
			
			double prctTravel = jurisdiction.getPercentTravelNew();
			// The raw percentage is recorded before rounding so a hand check shows both; only the
			// rounded value scales the components below.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + prctTravel);
			prctTravel = roundPercentageTravel(prctTravel);
			logger.Debug("After rounding Mileage Percentage = " + prctTravel);
			
			double purchasePrice = vehicle.getPurchasePrice();
			// The purchase price is only recorded and logged; the value-based registration fee
			// uses the MSRP or the factory price instead.
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
			logger.Debug("purchasePrice = " + purchasePrice);
			
			// Years in service run from the model year to the fleet effective date, possibly
			// raised by one depending on the query, and they select the fraction used by the
			// value-based registration fee.
			int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
			yrsInService = addOneToYearInService(query, yrsInService);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);
			logger.Debug("yrsInService :: " + yrsInService);
			
			// All parts start at zero so the totals below are defined whichever branch runs:
			// hwyFee is set only on the "N" path and regFees only on the "Y" path, so each adds
			// zero on the other.
			double overWeightFee = 0;
			double weightFee = 0;
			double regFees = 0;
			double regFee = 0;
			double regFeeCalc = 0;
			double hwyFee = 0;
			double baseRegistrationFeeforProrate = 0;
			
			if ("N".Equals(fleet.getWyIntraStF()))
			{
				// The key string joins the same arguments passed to getFeeRate on the next line,
				// in the same order, so a hand checker can find the rate row that was used.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWeight + vehicle.getMonths() + true);
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
				logger.Debug("weightFee = " + weightFee + dbgKey);
				
				// The highway fee uses the fixed fee type "TF" and exists only on this
				// non-intrastate path.
				response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWeight + vehicle.getMonths() + true);
				hwyFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE, "" + hwyFee);
				logger.Debug("hwyFee = " + hwyFee + dbgKey);
				
				// Weights up to 80,000 skip the charge. For 84,000, (84000-80001)/2000 is 1.9995,
				// floored to 1 step; 82,001 gives exactly 1 and 82,000 gives 0. The step count
				// then goes through roundFee1 and is multiplied by 75 and by months/12, so a
				// 6-month registration pays half the yearly amount.
				if (maxWeight > 80000)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + maxWeight + "-" + 80001 + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
					// The subtraction is integer arithmetic; dividing by 2000d makes the division
					// floating so Math.Floor sees the fraction, and the months/12 step is also
					// done in floating point.
					overWeightFee = roundFee1(System.Math.Floor((maxWeight - 80000 - 1) / 2000d)) * 75 * vehicle.getMonths() / 12;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
				}
			}
			
			double backResult = 0;
			double regFeeBack = 0;
			double cntyBackRegFees = 0;
			double backOverWeightFee = 0;
			double weightFeeComputed = 0;
			double highwayFeeeComputed = 0;
			double cntyRegistrationFeeCompute = 0;
			// The intrastate path replaces getFeeType(false) with "AF" for the weight fee, looks
			// up no highway fee, and adds a registration fee.
			if ("Y".Equals(fleet.getWyIntraStF()))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWeight + vehicle.getMonths() + true);
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
				logger.Debug("weightFee = " + weightFee + dbgKey);
				
				if (maxWeight > 80000)
				{
					// Same step rule as the non-intrastate path, at 25 per step instead of 75.
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + maxWeight + "-" + 80001 + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
					overWeightFee = roundFee1(System.Math.Floor((maxWeight - 80000 - 1) / 2000d)) * 25 * vehicle.getMonths() / 12;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
				}
				
				// The registration lookup passes 999999 in the weight position instead of
				// maxWeight, with the vehicle's months; the recorded key mirrors that call.
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
				regFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + regFee);
				logger.Debug("regFees = " + regFee + dbgKey);
				
				// The fraction chosen by years in service is multiplied by the price picked below
				// to give the value-based part of the registration fee.
				double fractionForCalculation = getFractionForCalculation(yrsInService);
				double regFeeCalcOn = 0;
				// Pellavel-based queries price the value-based fee on MSRP; all others use the
				// factory price. The formula string records whichever price was used.
				if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
				{
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, regFee + "+(" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ")");
					regFeeCalcOn = vehicle.getMsrpPrice();
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, regFee + "+(" + fractionForCalculation + "*" + vehicle.getFactoryPrice() + ")");
					regFeeCalcOn = vehicle.getFactoryPrice();
				}
				
				// Worked example: a fraction of 0.01 on a price of 300 gives 3, which the minimum
				// raises to 5. The minimum applies before any proration, so a Pellavel-based query
				// prorates from 5.
				regFeeCalc = fractionForCalculation * regFeeCalcOn;
				if (regFeeCalc < 5)
				{
					regFeeCalc = 5;
				}
				
				// The recorded amount is after the minimum but before proration.
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_BEFORE, "" + regFeeCalc);
				
				if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
				{
					// Keeps the unprorated value-based amount so the county back fee can be
					// prorated over the back-fee months from the same base; the back-fee block
					// also requires a Pellavel base, so this value is always set when it is used
					// there.
					baseRegistrationFeeforProrate = regFeeCalc;
					// Only a Pellavel-based query prorates the value-based part by months; other
					// base jurisdictions keep the full amount, priced on the factory price instead
					// of the MSRP.
					double finalRegFeeCalc = calculateProrate(regFeeCalc, vehicle.getMonths());
					regFeeCalc = finalRegFeeCalc;
				}
				
				// The fixed RF rate plus the value-based part; the same registration-fee key
				// written after the lookup now receives this combined amount.
				regFees = regFee + regFeeCalc;
				
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + regFees);
				
				// RFC 2036
				if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL) && (StringUtils.equalsIgnoreCaseOr(svcType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.TRF) || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && (StringUtils.equalsIgnoreCaseOr(svcType, SupplementServiceTypes.ADD_VEHICLE)))))
				{
					// Back fees use the vehicle's back-fee weight and back-fee months in place of
					// maxWeight and the current months.
					int backFeeWeight = vehicle.getBackFeeWeight();
					response.set(HandCalcKeys.NEW_BACK_FEE_WEIGHT, "" + backFeeWeight);
					response.set(HandCalcKeys.NEW_BACK_FEE_MONTH, vehicle.getBackFeeMonth());
					logger.Debug("NEW_BACK_FEE_WEIGHT = " + backFeeWeight + dbgKey);
					
					// With zero back-fee months nothing is looked up and backResult, regFeeBack
					// and cntyBackRegFees stay zero, so the totals reduce to the scaled current
					// fees.
					if (vehicle.getBackFeeMonth() > 0)
					{
						response.set(HandCalcKeys.NEW_BACK_FEE_RATE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + backFeeWeight + vehicle.getBackFeeMonth() + true);
						// The back weight fee uses the "AF" rate, as the current intrastate weight
						// fee does, at the back-fee weight and months.
						backResult = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), backFeeWeight, vehicle.getBackFeeMonth(), true);
						response.set(HandCalcKeys.NEW_BACK_FEE_RATE_TEMP, "" + backResult);
						// The same 25-per-step overweight rule runs on the back-fee weight and
						// months, and its amount is folded into backResult so NEW_BACK_FEE_RATE
						// shows the combined back weight amount.
						if (backFeeWeight > 80000)
						{
							response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + backFeeWeight + "-" + 80001 + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getBackFeeMonth() + "/" + 12);
							backOverWeightFee = roundFee1(System.Math.Floor((backFeeWeight - 80000 - 1) / 2000d)) * 25 * vehicle.getBackFeeMonth() / 12;
							response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FEE, "" + backOverWeightFee);
							backResult += backOverWeightFee;
						}
						
						response.set(HandCalcKeys.NEW_BACK_FEE_RATE, "" + backResult);
						
						// we send back registration fee also.. since it eventually go in back fee re
						response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getBackFeeMonth() + true);
						// The fixed back registration part is looked up like regFee, with 999999
						// in the weight position, but over the back-fee months.
						regFeeBack = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getBackFeeMonth(), true);
						response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE, "" + regFeeBack);
						logger.Debug("regFees = " + regFeeBack + dbgKey);
						
						// The county back fee prorates the saved unprorated value-based amount
						// over the back-fee months.
						cntyBackRegFees = calculateProrate(baseRegistrationFeeforProrate, vehicle.getBackFeeMonth());
						response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_BACK_REGISTRATION_FEE, "" + cntyBackRegFees);
					}
				}
			}
			
			// Calculate Total Fee
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFee + "+" + overWeightFee + ")*(" + prctTravel + "/" + 100 + ") + " + backResult);
			// Weight and overweight fees are scaled by travel percentage, and backResult is added
			// after scaling so the back fee is charged in full. Example: 400 plus 75 at 40 percent
			// gives 475 * 0.4 = 190, plus backResult.
			weightFeeComputed = (weightFee + overWeightFee) * (prctTravel / 100);
			weightFeeComputed += backResult;
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFeeComputed);
			logger.Debug("weightFeeComputed = " + weightFeeComputed + dbgKey);
			
			response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + hwyFee + ")*(" + prctTravel + "/" + 100 + ")");
			// Scaled the same way as the weight fee; this stays zero for intrastate fleets because
			// hwyFee is never looked up there.
			highwayFeeeComputed = hwyFee * (prctTravel / 100);
			response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, "" + highwayFeeeComputed);
			logger.Debug("highwayFeeeComputed = " + highwayFeeeComputed + dbgKey);
			
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, "(" + regFees + ")*(" + prctTravel + "/" + 100 + ") + Back County Fee + " + (cntyBackRegFees + regFeeBack));
			// The registration total is scaled by travel percentage, then both back registration
			// parts are added unscaled.
			cntyRegistrationFeeCompute = regFees * (prctTravel / 100);
			cntyRegistrationFeeCompute = cntyRegistrationFeeCompute + cntyBackRegFees + regFeeBack;
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + cntyRegistrationFeeCompute);
			logger.Debug("cntyRegistrationFeeCompute = " + cntyRegistrationFeeCompute + dbgKey);
			
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + hwyFee + "+" + overWeightFee + "+" + regFees + ")*(" + prctTravel + "/" + 100 + ") + Total Back Fee Penalty + " + (backResult + cntyBackRegFees + regFeeBack));
			// The unrounded sum of the three computed parts, matching the formula text just
			// recorded; it is stored under NEW_FEE_BEFORE_ROUND.
			double newFees = weightFeeComputed + highwayFeeeComputed + cntyRegistrationFeeCompute;
			
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			logger.Debug("newFees = " + newFees + dbgKey);
			
			logger.Debug("VehicleFeeResponse = " + response + dbgKey);
			logger.Debug("EXIT" + dbgKey);
		}
		
		/// <summary>
		/// Mirrors getNewFees for the amounts previously charged, using the old travel percentage
		/// and the OLD_ response keys, but adds no back fees and records no before-proration
		/// registration amount.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string dbgKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + dbgKey);
			logger.Debug("Query = " + query + dbgKey);
			logger.Debug("FleetBase = " + fleet + dbgKey);
			logger.Debug("Jurisdiction = " + jurisdiction + dbgKey);
			logger.Debug("WeightGroup = " + weightGroup + dbgKey);
			logger.Debug("VehicleBase = " + vehicle + dbgKey);
			
			// Stays zero when the vehicle has no months, in which case only
			// CREDIT_FEE_BEFORE_ROUND and the log lines are written.
			double oldFees = 0;
			
			if (vehicle.getMonths() > 0)
			{
				if (fleet.getWyIntraStF().Equals("Y"))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "Y");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "N");
				}
				
				int maxWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maxWeight);
				logger.Debug("MaximumRegisteredWeight = " + maxWeight + dbgKey);
				
				// The old travel percentage is used here, so credit and new fees can differ even
				// for the same vehicle and rates.
				double prctTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + prctTravel);
				prctTravel = roundPercentageTravel(prctTravel);
				logger.Debug("After rounding Mileage Percentage = " + prctTravel);
				
				double purchasePrice = vehicle.getPurchasePrice();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
				logger.Debug("purchasePrice = " + purchasePrice);
				
				int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
				yrsInService = addOneToYearInService(query, yrsInService);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsInService);
				logger.Debug("yrsInService :: " + yrsInService);
				
				double overWeightFee = 0;
				double weightFee = 0;
				double regFees = 0;
				double regFee = 0;
				double regFeeCalc = 0;
				double hwyFee = 0;
				
				// Same non-intrastate mix as the new-fee path: weight fee, "TF" highway fee and
				// the 75-per-step overweight charge.
				if ("N".Equals(fleet.getWyIntraStF()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWeight + vehicle.getMonths() + true);
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
					logger.Debug("weightFee = " + weightFee + dbgKey);
					
					response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWeight + vehicle.getMonths() + true);
					hwyFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE, "" + hwyFee);
					logger.Debug("hwyFee = " + hwyFee + dbgKey);
					
					if (maxWeight > 80000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + maxWeight + "-" + 80001 + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
						overWeightFee = roundFee1(System.Math.Floor((maxWeight - 80000 - 1) / 2000d)) * 75 * vehicle.getMonths() / 12;
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
					}
				}
				
				// Same intrastate mix as the new-fee path: "AF" weight fee, the 25-per-step
				// overweight charge and a registration fee with no highway fee.
				if ("Y".Equals(fleet.getWyIntraStF()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWeight + vehicle.getMonths() + true);
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
					logger.Debug("weightFee = " + weightFee + dbgKey);
					
					if (maxWeight > 80000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + maxWeight + "-" + 80001 + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
						overWeightFee = roundFee1(System.Math.Floor((maxWeight - 80000 - 1) / 2000d)) * 25 * vehicle.getMonths() / 12;
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
					}
					
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
					regFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + regFee);
					logger.Debug("regFees = " + regFee + dbgKey);
					
					double fractionForCalculation = getFractionForCalculation(yrsInService);
					double regFeeCalcOn = 0;
					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, regFee + "+(" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ")");
						regFeeCalcOn = vehicle.getMsrpPrice();
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, regFee + "+(" + fractionForCalculation + "*" + vehicle.getFactoryPrice() + ")");
						regFeeCalcOn = vehicle.getFactoryPrice();
					}
					
					regFeeCalc = fractionForCalculation * regFeeCalcOn;
					// As in the new-fee path, the minimum of 5 is applied to the unprorated
					// value-based amount.
					if (regFeeCalc < 5)
					{
						regFeeCalc = 5;
					}
					
					// As for new fees, proration applies only when the base jurisdiction is
					// Pellavel.
					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
					{
						double finalRegFeeCalc = calculateProrate(regFeeCalc, vehicle.getMonths());
						regFeeCalc = finalRegFeeCalc;
					}
					
					regFees = regFee + regFeeCalc;
					
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + regFees);
				}
				
				// Calculate Total Fee
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFee + "+" + overWeightFee + ")*(" + prctTravel + "/" + 100 + ")");
				// No back amounts are added on the credit side, so each component is only the
				// travel-scaled rate.
				double weightFeeComputed = (weightFee + overWeightFee) * (prctTravel / 100);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + weightFeeComputed);
				logger.Debug("weightFeeComputed = " + weightFeeComputed + dbgKey);
				
				response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + hwyFee + ")*(" + prctTravel + "/" + 100 + ")");
				double highwayFeeeComputed = hwyFee * (prctTravel / 100);
				response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, "" + highwayFeeeComputed);
				logger.Debug("highwayFeeeComputed = " + highwayFeeeComputed + dbgKey);
				
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_COMPUTE, "(" + regFees + ")*(" + prctTravel + "/" + 100 + ")");
				// Zero for non-intrastate fleets, since regFees is only built on the "Y" path.
				double cntyRegistrationFeeCompute = regFees * (prctTravel / 100);
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, "" + cntyRegistrationFeeCompute);
				logger.Debug("cntyRegistrationFeeCompute = " + cntyRegistrationFeeCompute + dbgKey);
				
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + hwyFee + "+" + overWeightFee + "+" + regFees + ")*(" + prctTravel + "/" + 100 + ")");
				// The unrounded credit total, matching the CREDIT_FEE_COMPUTE formula text.
				oldFees = weightFeeComputed + highwayFeeeComputed + cntyRegistrationFeeCompute;
			}
			
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			logger.Debug("oldFees = " + oldFees + dbgKey);
			
			logger.Debug("VehicleFeeResponse = " + response + dbgKey);
			logger.Debug("EXIT" + dbgKey);
		}
	}
}
