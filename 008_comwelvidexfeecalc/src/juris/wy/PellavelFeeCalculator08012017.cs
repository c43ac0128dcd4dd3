/*
 * Computes one vehicle's fee figures and adds jurisdiction-specific rules on top of
 * PellavelFeeCalculator07012017. getNewFees takes the maximum weight, percent of travel and years
 * in service, looks up weight, highway and registration rates according to the fleet's WY
 * intrastate flag, adds an overweight part above 80000, and scales each part by percent of travel.
 * getCreditFees repeats that path for the old vehicle, using OLD_ and CREDIT_ keys, the old
 * percent of travel and a months guard. The trailer methods instead use a depreciated fraction of
 * MSRP prorated by months. The fee methods write their inputs, formula text and results onto the
 * shared VehicleFeeResponse. calculateBaseJurisFee picks admin fee codes, and the two consume
 * methods apply stored credits through FeeDriver.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System.Collections.Generic;

namespace com.welvidex.feecalc.juris.wy
{

	/// <summary>
	/// Helpers such as debugKey, getFeeRate, getFeeType, getVehicleType, roundPercentageTravel,
	/// roundFee1, getYearsInService and getAdminFees are called unqualified and are not declared
	/// here, so they come from the base class; the static getFractionForCalculation and
	/// calculateProrate declared here serve both the motor vehicle and trailer paths.
	/// </summary>
	public class PellavelFeeCalculator08012017 : PellavelFeeCalculator07012017
	{
		/// <summary>
		/// One static logger serves every instance; the motor vehicle fee methods append the
		/// debugKey string to each message so that lines for one vehicle and jurisdiction can be
		/// grouped.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(PellavelFeeCalculator08012017));

		/// <summary>
		/// Fills the NEW_ side of the response for a motor vehicle; nothing is returned, and the
		/// result is left in NEW_FEE_BEFORE_ROUND, with every intermediate amount and formula
		/// string stored next to it.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Computed once and appended to every log line below so that entries for this vehicle
			// and jurisdiction can be matched.
			string feeCajunKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + feeCajunKey);

			logger.Debug("Query = " + query + feeCajunKey);
			logger.Debug("FleetBase = " + fleet + feeCajunKey);
			logger.Debug("Jurisdiction = " + jurisdiction + feeCajunKey);
			logger.Debug("WeightGroup = " + weightGroup + feeCajunKey);
			logger.Debug("VehicleBase = " + vehicle + feeCajunKey);

			// Any flag value other than Y is reported here as N, but only an exact Y or N selects
			// a fee branch below; any other value leaves every fee part at 0.
			if (fleet.getWyIntraStF().Equals("Y"))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "Y");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "N");
			}

			// The maximum registered weight of the vehicle's weight group in this jurisdiction
			// drives the weight and highway rate lookups and the overweight surcharge above 80000.
			int maximumRegWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegWeight.ToString());
			logger.Debug("MaximumRegisteredWeight = " + maximumRegWeight + feeCajunKey);

			// The raw percent of travel goes on the response before rounding; the rounded value is
			// the one used in every multiplication and shown in the COMPUTE formula strings.
			double percentTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());

			//round the percentTravel
			percentTravel = roundPercentageTravel(percentTravel);

			logger.Debug("After rounding Mileage Percentage = " + percentTravel);

			double purchasePrice = vehicle.getPurchasePrice();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
			logger.Debug("purchasePrice = " + purchasePrice);

			// Years in service come from the model year and the fleet effective date, then gain
			// one for Pellavel-based queries; in the Y branch the result picks the depreciation
			// fraction.
			int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());

			yrsInService = addOneToYearInService(query, yrsInService);

			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
			logger.Debug("yrsInService :: " + yrsInService);

			// Every part starts at 0 so the final sums stay correct when a branch leaves a part
			// unset: the N branch never sets the registration parts, and the Y branch never sets
			// highwayFee.
			double overweightFee = 0;
			double registrationFee = 0;
			double cntyRegistrationFee = 0.0;
			double highwayFee = 0.0;
			double weightFee = 0.0;

			double stPrFee = 0;

			double weightFeeComputed = 0.0;
			double highwayFeeComputed = 0.0;
			double registrationFeeCompute = 0.0;
			double newFees = 0.0;

			// In the N branch the weight rate type comes from getFeeType(false), a TF highway fee
			// is added, and no registration fee is looked up.
			if ("N".Equals(fleet.getWyIntraStF()))
			{
				// Each *_KEY entry joins the same arguments that the next line passes to
				// getFeeRate, so the response shows exactly which rate row was requested; when one
				// changes, change the other with it.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegWeight + vehicle.getMonths() + true);
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
				logger.Debug("weightFee = " + weightFee + feeCajunKey);

				response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegWeight + vehicle.getMonths() + true);
				highwayFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE, highwayFee.ToString());
				logger.Debug("hwyFee = " + highwayFee + feeCajunKey);

				// The excess over 80000 is an int, so dividing by 2000 truncates before roundFee1
				// is called: 86000 gives 3 and 85000 gives 2. The result is multiplied by 75 and
				// by months/12.0, so 3 with 6 months becomes roundFee1(3)*75*6/12.
				if (maximumRegWeight > 80000)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maximumRegWeight + "-" + "80000" + ")/" + "2000" + "*" + "75" + "*" + vehicle.getMonths() + "/" + "12");
					overweightFee = roundFee1((maximumRegWeight - 80000) / 2000) * 75 * vehicle.getMonths() / 12.0;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, overweightFee.ToString());
				}
			}

			// The Y branch takes the weight fee from the AF rate, uses 25 per overweight step
			// instead of 75, looks up no highway fee, and adds a value-based part to the
			// registration fee.
			if ("Y".Equals(fleet.getWyIntraStF()))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegWeight + vehicle.getMonths() + true);
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
				logger.Debug("weightFee = " + weightFee + feeCajunKey);

				if (maximumRegWeight > 80000)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maximumRegWeight + "-" + "80000" + ")/" + "2000" + "*" + "25" + "*" + vehicle.getMonths() + "/" + "12");
					overweightFee = roundFee1((maximumRegWeight - 80000) / 2000) * 25 * vehicle.getMonths() / 12.0;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, overweightFee.ToString());
				}

				// The registration rate lookup puts the fixed 999999 in the weight position
				// instead of maximumRegWeight, and the key string records the same value.
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
				registrationFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
				// This first write holds only the table rate; at the end of the branch the same
				// key is overwritten with the rate plus the value-based part.
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());
				logger.Debug("regFees = " + registrationFee + feeCajunKey);
				// The fraction relies on yrsInService already being bumped by
				// addOneToYearInService for Pellavel-based queries.
				double fractionForCalculation = getFractionForCalculation(yrsInService);

				double lAmt = 0.0;

				if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
				{
					// The formula text names the same price, MSRP or factory, that goes into lAmt
					// on the next line, so the recorded formula matches the amount computed.
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "+(" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ")");
					lAmt = vehicle.getMsrpPrice();
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "+(" + fractionForCalculation + "*" + vehicle.getFactoryPrice() + ")");
					lAmt = vehicle.getFactoryPrice();
				}

				// Base for the value part of the registration fee is the MSRP price when the
				// query's base jurisdiction is Pellavel, otherwise the factory price.
				stPrFee = fractionForCalculation * lAmt;

				// A floor of 5 is applied before proration, so a Pellavel-based vehicle with few
				// months can still end up under 5 after prorating.
				if (stPrFee < 5)
				{
					stPrFee = 5;
				}
				// Only Pellavel-based queries prorate the value part by months; for other bases the
				// full annual amount is added to the registration fee.
				if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
				{
					double proratedStFee = calculateProrate(stPrFee, vehicle.getMonths());
					stPrFee = proratedStFee;
				}

				// Example with a Pellavel base: rate 30, MSRP 30000, yrsInService 3 and 6 months
				// give 0.012*30000=360, which is above the floor and is prorated to 180, so
				// cntyRegistrationFee is 210.
				cntyRegistrationFee = registrationFee + stPrFee;

				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, cntyRegistrationFee.ToString());
			}

			// The overweight fee is folded into the weight part before scaling. Example: weightFee
			// 1000, overweightFee 150 and percentTravel 40 give 1150*0.4=460.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFee + "+" + overweightFee + ")*(" + percentTravel + "/" + "100" + ")");
			weightFeeComputed = (weightFee + overweightFee) * (percentTravel / 100);

			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFeeComputed.ToString());
			logger.Debug("weightFeeComputed = " + weightFeeComputed + feeCajunKey);

			response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + highwayFee + ")*(" + percentTravel + "/" + "100" + ")");
			// In the Y branch highwayFee is still 0, so this part is 0 there; in the N branch the
			// registration part below is 0 for the same reason.
			highwayFeeComputed = highwayFee * (percentTravel / 100);

			response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, highwayFeeComputed.ToString());
			logger.Debug("highwayFeeeComputed = " + highwayFeeComputed + feeCajunKey);


			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, "(" + cntyRegistrationFee + ")*(" + percentTravel + "/" + "100" + ")");
			registrationFeeCompute = cntyRegistrationFee * (percentTravel / 100);

			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, registrationFeeCompute.ToString());
			logger.Debug("cntyRegistrationFeeCompute = " + registrationFeeCompute + feeCajunKey);

			// The formula string sums all four parts before scaling, which gives the same value as
			// adding the three scaled parts on the next line.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + highwayFee + "+" + overweightFee + "+" + cntyRegistrationFee + ")*(" + percentTravel + "/" + "100" + ")");
			newFees = weightFeeComputed + highwayFeeComputed + registrationFeeCompute;

			// The total is stored unrounded; this method does no rounding of the fee amounts.
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees + feeCajunKey);

			logger.Debug("VehicleFeeResponse = " + response + feeCajunKey);

			logger.Debug("EXIT" + feeCajunKey);
		}

		/// <summary>
		/// Runs the same rate lookups, multipliers and floor as getNewFees for the old vehicle,
		/// using getPercentTravelOld, OLD_ keys and the CREDIT_ totals.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string feeCajunKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + feeCajunKey);

			logger.Debug("Query = " + query + feeCajunKey);
			logger.Debug("FleetBase = " + fleet + feeCajunKey);
			logger.Debug("Jurisdiction = " + jurisdiction + feeCajunKey);
			logger.Debug("WeightGroup = " + weightGroup + feeCajunKey);
			logger.Debug("VehicleBase = " + vehicle + feeCajunKey);

			double oldFees = 0.0;

			// With zero or negative months the whole computation is skipped and oldFees stays 0,
			// so no credit is given.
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

				int maximumRegWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegWeight.ToString());
				logger.Debug("MaximumRegisteredWeight = " + maximumRegWeight + feeCajunKey);

				// The old percent of travel is used here, so a change in travel share between the
				// old and new vehicle shows up as a difference between the credit and the new fee.
				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());

				//round the percentTravel
				percentTravel = roundPercentageTravel(percentTravel);

				logger.Debug("After rounding Mileage Percentage = " + percentTravel);

				double purchasePrice = vehicle.getPurchasePrice();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
				logger.Debug("purchasePrice = " + purchasePrice);

				int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());

				yrsInService = addOneToYearInService(query, yrsInService);

				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
				logger.Debug("yrsInService :: " + yrsInService);

				double overweightFee = 0;
				double registrationFee = 0;
				double cntyRegistrationFee = 0.0;
				double highwayFee = 0.0;
				double weightFee = 0.0;

                double stPrFee = 0;

				double weightFeeComputed = 0.0;
				double highwayFeeComputed = 0.0;
				double registrationFeeCompute = 0.0;

				// The flag branches match getNewFees; a change there to rate types, the 80000
				// threshold or the 75 and 25 multipliers has to be made here as well, or credits
				// and charges will be computed differently.
				if ("N".Equals(fleet.getWyIntraStF()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegWeight + vehicle.getMonths() + true);
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
					logger.Debug("weightFee = " + weightFee + feeCajunKey);

					response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegWeight + vehicle.getMonths() + true);
					highwayFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE, highwayFee.ToString());
					logger.Debug("hwyFee = " + highwayFee + feeCajunKey);

					if (maximumRegWeight > 80000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maximumRegWeight + "-" + "80000" + ")/" + "2000" + "*" + "75" + "*" + vehicle.getMonths() + "/" + "12");
						overweightFee = roundFee1((maximumRegWeight - 80000) / 2000) * 75 * vehicle.getMonths() / 12.0;
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, overweightFee.ToString());
					}
				}

				if ("Y".Equals(fleet.getWyIntraStF()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegWeight + vehicle.getMonths() + true);
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
					logger.Debug("weightFee = " + weightFee + feeCajunKey);

					if (maximumRegWeight > 80000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maximumRegWeight + "-" + "80000" + ")/" + "2000" + "*" + "25" + "*" + vehicle.getMonths() + "/" + "12");
						overweightFee = roundFee1((maximumRegWeight - 80000) / 2000) * 25 * vehicle.getMonths() / 12.0;
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, overweightFee.ToString());
					}

					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
					registrationFee = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());
					logger.Debug("regFees = " + registrationFee + feeCajunKey);
					double fractionForCalculation = getFractionForCalculation(yrsInService);

					double lAmt = 0.0;

					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "+(" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ")");
						lAmt = vehicle.getMsrpPrice();
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "+(" + fractionForCalculation + "*" + vehicle.getFactoryPrice() + ")");
						lAmt = vehicle.getFactoryPrice();
					}
					// The floor of 5 applies here too. Example with a non-Pellavel base: a
					// fraction of 0.0045 on a 1000 factory price gives 4.5, which is raised to 5
					// and stays 5 because there is no proration.
					stPrFee = fractionForCalculation * lAmt;

					if (stPrFee < 5)
					{
						stPrFee = 5;
					}
					// Prorating only for a Pellavel base must match getNewFees, or credits and
					// charges would be prorated differently.
					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
					{
						double proratedStFee = calculateProrate(stPrFee, vehicle.getMonths());
						stPrFee = proratedStFee;
					}

					cntyRegistrationFee = registrationFee + stPrFee;
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, cntyRegistrationFee.ToString());
				}

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFee + "+" + overweightFee + ")*(" + percentTravel + "/" + "100" + ")");
				weightFeeComputed = (weightFee + overweightFee) * (percentTravel / 100);

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFeeComputed.ToString());
				logger.Debug("weightFeeComputed = " + weightFeeComputed + feeCajunKey);

				response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + highwayFee + ")*(" + percentTravel + "/" + "100" + ")");
				highwayFeeComputed = highwayFee * (percentTravel / 100);

				response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, highwayFeeComputed.ToString());
				logger.Debug("highwayFeeeComputed = " + highwayFeeComputed + feeCajunKey);


				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_COMPUTE, "(" + cntyRegistrationFee + ")*(" + percentTravel + "/" + "100" + ")");
				registrationFeeCompute = cntyRegistrationFee * (percentTravel / 100);

				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, registrationFeeCompute.ToString());
				logger.Debug("cntyRegistrationFeeCompute = " + registrationFeeCompute + feeCajunKey);

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + highwayFee + "+" + overweightFee + "+" + cntyRegistrationFee + ")*(" + percentTravel + "/" + "100" + ")");
				oldFees = weightFeeComputed + highwayFeeComputed + registrationFeeCompute;

			}
			// This line runs even when months is 0, so the credit total key is set on the response
			// on every call that completes.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
			logger.Debug("oldFees = " + oldFees + feeCajunKey);

			logger.Debug("VehicleFeeResponse = " + response + feeCajunKey);

			logger.Debug("EXIT" + feeCajunKey);
		}
		/// <summary>
		/// Trailers skip the weight and rate tables: the fee is the depreciation fraction times
		/// MSRP, prorated by months, plus an optional back fee for earlier months.
		/// </summary>
		public override void getNewTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY getNewTrailerFee");
			// The supplement effective date is recorded in short date form, taken from the
			// vehicle's fee computation date.
			response.set(HandCalcKeys.NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
			int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
			yrsInService = addOneToYearInService(query, yrsInService);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
			double fractionForCalculation = getFractionForCalculation(yrsInService);

			response.set(HandCalcKeys.NEW_TRAILER_FEE_FORMULA, "((" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ") / 12) * " + vehicle.getMonths());
			// getTrailerFee returns the annual amount; both prorations below start from it.
			double trailerFee = getTrailerFee(vehicle, query, fleet, fractionForCalculation, response);

			// The back fee is prorated from the annual amount before trailerFee is overwritten by
			// its own proration, and reversing these steps would prorate the back fee twice.
			// Example: MSRP 12000 and yrsInService 1 give 0.018*12000=216 a year; 3 back months
			// give 54, 6 months give 108, and the total is 162.
			double backFee = 0;
			if (vehicle.getBackFeeMonth() > 0)
			{
				response.set(HandCalcKeys.NEW_BACK_FEE_MONTH, vehicle.getBackFeeMonth());
				backFee = calculateProrate(trailerFee, vehicle.getBackFeeMonth());
			}

			trailerFee = calculateProrate(trailerFee, vehicle.getMonths());

			response.set(HandCalcKeys.NEW_TRAILER_FEE, trailerFee.ToString());
			response.set(HandCalcKeys.NEW_BACK_FEE_RATE, backFee.ToString());

			// The trailer total also goes into the weight-fee-after-round key, the key the motor
			// vehicle path uses for its scaled weight fee.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (trailerFee+backFee).ToString());
      double newFee = trailerFee + backFee;
      response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFee.ToString());
			logger.Debug("newFees = " + newFee + debugKey(vehicle, jurisdiction));
			logger.Debug("EXIT getNewTrailerFee");
		}

		/// <summary>
		/// Computes the annual trailer amount before proration as the fraction times MSRP; for
		/// example, 0.012 * 20000 = 240.
		/// </summary>
		protected double getTrailerFee(VehicleBase vehicle, Query query, FleetBase fleet, double fraction, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY getTrailerFee");
			double trailerFee = fraction * vehicle.getMsrpPrice();
			logger.Debug("EXIT getTrailerFee");
			return trailerFee;
		}

		/// <summary>
		/// Computes the trailer credit as the same annual amount prorated by months, with no back
		/// fee; a delete-vehicle supplement yields a credit of 0, and no trailer fee keys are
		/// written for it.
		/// </summary>
		public override void getOldTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY getOldTrailerFee");
			response.set(HandCalcKeys.OLD_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
			int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
			yrsInService = addOneToYearInService(query, yrsInService);
			response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
			double fractionForCalculation = getFractionForCalculation(yrsInService);
			double trailerFee = 0.0;

			// For a DELETE_VEHICLE supplement this block is skipped, trailerFee stays 0, and only
			// the zero credit total is recorded.
			if (!StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE))
			{
				response.set(HandCalcKeys.OLD_TRAILER_FEE_FORMULA, "((" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ") / 12) * " + vehicle.getMonths()	);
				trailerFee = getTrailerFee(vehicle, query, fleet, fractionForCalculation, response);
				trailerFee = calculateProrate(trailerFee, vehicle.getMonths());
				
				response.set(HandCalcKeys.OLD_TRAILER_FEE, trailerFee.ToString());
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, trailerFee.ToString());
			}

			// oldFee is either the prorated trailer amount or 0; with zero or negative months
			// calculateProrate also returns 0.
			double oldFee = trailerFee;
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFee.ToString());
			
			logger.Debug("EXIT getOldTrailerFee");
		}

		/// <summary>
		/// Multiplies a base rate of 0.03 by a factor chosen by years in service: 0.018 under 2
		/// years, 0.015 at 2, 0.012 at 3, 0.009 at 4, 0.006 at 5 and 0.0045 from 6 on. Zero or
		/// negative years fall into the first case, and because Pellavel-based queries add a year
		/// first, a 1-year-old vehicle there gets 0.015.
		/// </summary>
		protected static double getFractionForCalculation(int yrsInService)
		{
			double fraction = 0.03;
			if (yrsInService < 2)
			{
				fraction *= 0.6;
			}
			else if (yrsInService == 2)
			{
				fraction *= 0.5;
			}
			else if (yrsInService == 3)
			{
				fraction *= 0.4;
			}
			else if (yrsInService == 4)
			{
				fraction *= 0.3;
			}
			else if (yrsInService == 5)
			{
				fraction *= 0.2;
			}
			else
			{
				fraction *= 0.15;
			}
			return fraction;
		}

		/// <summary>
		/// Divides an annual fee by 12 and then multiplies by months; zero or negative months give
		/// 0 instead of a negative amount. Months are not capped, so 15 months gives 1.25 times the
		/// fee. Example: 360 for 6 months gives 180.
		/// </summary>
		protected static double calculateProrate(double fee, int months)
		{
		   int MONTHS_PER_YEAR = 12;
			double proratedFee = 0;
			if (months > 0)
			{
				proratedFee = (fee / MONTHS_PER_YEAR) * months;
			}
			
			return proratedFee;
		}

		/// <summary>
		/// Chooses the admin fees from the supplement type, the vehicle's service type and its new
		/// plate and sticker flags, then prices the chosen codes for the month of the bill receipt
		/// date (YYYYMM) and puts the resulting map on the response.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();

			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);

			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
			VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
			FleetBase newFleet = request.getFleetFee().getNewFleet();
			List<string> adminFeeCodes = new List<string>();
			Query query = request.getQuery();

			bool tearFlag = request.getQuery().TearFlag;
			bool isRenewalInTear = false;

			// A renewal counts as in the tear when the query's renewal plate year equals its
			// registration year; this flag changes the admin, cab card, plate and sticker choices
			// below.
			if (StringUtils.equalsIgnoreCase(supplementType,SupplementServiceTypes.RENEWAL))
			{
				if (query.RenewalPlateCCYY == request.getQuery().getRegYear())
				{
					isRenewalInTear = true;
				}
			}

			// Read through De Morgan, the admin fee is added when any of these holds: an in-tear
			// renewal with a new plate, a renewal whose service is add, renewal or amend, a new
			// registrant, NFL or add-vehicle supplement, a combined supplement adding a vehicle, a
			// fleet transfer or add-with-transfer (compared case-sensitively), or an error
			// correction adding a vehicle. Delete-vehicle service never gets it.
			if (!(!(isRenewalInTear && newVehicle.NewPlateF == "Y") && (!(StringUtils.equalsIgnoreCase(supplementType,SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE))) && (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE)) && !(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)) && !(supplementType == SupplementServiceTypes.FLEET_TRANSFER || supplementType == SupplementServiceTypes.ADD_WITH_TRANSFER) && !(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))))
			{
				if (!StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE))
				{
					adminFeeCodes.Add(AdminFeeTypesInFees.AdminFee);
				}
			}

			// The cab card fee applies for amend, AME, carrier type change, duplicate plate or cab
			// card, weight change, VINCOR, name change or fleet transfer supplements, for a
			// combined supplement that amends, or for a renewal that renews or amends with a new
			// plate outside the tear; delete-vehicle service, checked by exact comparison, is
			// excluded.
			if (!(!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE, SupplementServiceTypes.FLEET_TRANSFER) && !(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)) && !(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE) && newVehicle.NewPlateF == "Y" && !isRenewalInTear)))
			{
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE)
				{
					adminFeeCodes.Add(AdminFeeTypesInFees.CabCard);
				}
			}
			// The plate fee requires the new plate flag plus one of these: a duplicate plate,
			// add-with-transfer, amend or AME supplement, a combined supplement that amends, an
			// error correction with TRF service, or a renewal that renews or amends outside the
			// tear.
			if ((newVehicle.NewPlateF == "Y") && !(!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME) && !(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)) && !(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && serviceType == SupplementServiceTypes.TRF) && !(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE) && !isRenewalInTear)))
			{
				adminFeeCodes.Add(AdminFeeTypesInFees.PlateFee);
			}
			// The sticker fee accepts a new plate or a new sticker and adds duplicate sticker and
			// duplicate cab card supplements to the plate list; its error-correction and renewal
			// cases still need a new plate, so a sticker-only change qualifies only through the
			// listed supplement types or a combined amend.
			if ((newVehicle.NewPlateF == "Y" || newVehicle.NewStickerFlag == "Y") && !(!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.DUPLICATE_STICKER, SupplementServiceTypes.DUPLICATE_CAB_CARD) && !(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)) && !(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && newVehicle.NewPlateF == "Y" && serviceType == SupplementServiceTypes.TRF) && !(StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE) && newVehicle.NewPlateF == "Y" && !isRenewalInTear)))
			{
				adminFeeCodes.Add(AdminFeeTypesInFees.StickerFee);
			}

			// Admin fee amounts are fetched only when at least one code was chosen; when none was,
			// this method leaves the response's admin fee map unset.
			if (!(adminFeeCodes == null || adminFeeCodes.Equals("") || adminFeeCodes.Count == 0))
			{
				// The lookup always asks for Pellavel amounts, whatever the query's base
				// jurisdiction.
				Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeCodes, Jurisdictions.PELLAVEL, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
				logger.Debug("AdminFeeMap = " + adminFeeMap);
				response.setAdminFeeMap(adminFeeMap);
			}
		}

		/// <summary>
		/// The result depends only on the global Settings values, not on any request.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			// Credit on delete is allowed when the configured base jurisdiction is Pellavel, or
			// when foreign-jurisdiction stored credit is turned on.
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.PELLAVEL) || Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}
			else
			{	
				return false;
			}
		}
			
		/// <summary>
		/// Applies the vehicle's stored county and state plate credits against its fee totals for
		/// the same carrier, fleet, registration year and month, supplement and vehicle, and writes
		/// the amounts used back through FeeDriver. Nothing is written unless the two fee totals
		/// sum to more than 0; supplementType and serviceType are only logged.
		/// </summary>
		public override void consumeCreditFee(VehicleFeeRequest request)
		{
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);

			decimal tmpCounty = 0;

			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();

			// The driver comes from the service locator on each call, and every read and write
			// below uses the same six identifiers taken from the query and the new vehicle.
			FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();

			//Buckets to debit
			decimal BTC2COUNTY = driver.getCountyCreditVehSup(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()));

			//Buckets to debit
			decimal BTC2RENEWMANUAL = driver.getTotalVehFees(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()));

			//Plate Credit Amount
			decimal tmpPlate = 0;

			decimal PLATECREDIT = driver.getStatePlateCreditVehSup(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()));

			decimal BTC2 = driver.getTotalVehFeesStatePlate(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()));

			//merge Bucket 2 with Bucket 3
			if ((BTC2RENEWMANUAL + BTC2) > 0)
			{
				// When one total is negative and the other positive, the negative one is netted
				// into the positive one, which stays above 0 because their sum is positive.
				// Example: 100 and -30 become 70 and -30; the negative total stays negative, so
				// the credit tied to it is skipped below.
				if (BTC2RENEWMANUAL > 0 && BTC2 < 0)
				{
					BTC2RENEWMANUAL = BTC2RENEWMANUAL + BTC2;
				}
				else if (BTC2 > 0 && BTC2RENEWMANUAL < 0)
				{
					BTC2 = BTC2 + BTC2RENEWMANUAL;
				}

				if (BTC2COUNTY > 0)
				{
					if (BTC2RENEWMANUAL > 0)
					{
						// The county credit used is the smaller of the credit and the netted
						// total; for example, a credit of 90 against 70 uses 70, and a credit of
						// 40 against 70 uses 40.
						tmpCounty = (BTC2RENEWMANUAL >= BTC2COUNTY) ? BTC2COUNTY:BTC2RENEWMANUAL;
						driver.updateVehSuppForExternalCredit(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()), tmpCounty, 0);

					}
				}

				if (PLATECREDIT > 0)
				{
					if (BTC2 > 0)
					{
						// The plate credit is capped at BTC2 in the same way; for example, a
						// credit of 20 against 50 uses 20, and a credit of 80 against 50 uses 50.
						tmpPlate = (BTC2 >= PLATECREDIT) ? PLATECREDIT:BTC2;

						driver.updateVehSuppForStatePlateCredit(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()), tmpPlate);
					}
				}

			}

			logger.Debug("EXIT");
		}

		/// <summary>
		/// Uses the same netting and capping as consumeCreditFee, but calls the ForErrorCorrection
		/// driver methods and passes the query's getCorUid value on every read and write.
		/// </summary>
		public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request)
		{
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);

			decimal tmpCounty = 0;

			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();

			FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();

			//Buckets to debit
			decimal BTC2COUNTY = driver.getCountyCreditVehSupForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid());

			//Buckets to debit
			decimal BTC2RENEWMANUAL = driver.getTotalVehFeesForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid());

			//Plate Credit Amount
			decimal tmpPlate = 0;

			decimal PLATECREDIT = driver.getStatePlateCreditVehSupForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid());

			decimal BTC2 = driver.getTotalVehFeesForErrorCorrectionStatePlate(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid());

			//merge Bucket 2 with Bucket 3
			if ((BTC2RENEWMANUAL + BTC2) > 0)
			{

				// The netting rule is the same as in consumeCreditFee, so a corrected supplement
				// consumes its county and plate credits in the same order and with the same caps.
				if (BTC2RENEWMANUAL > 0 && BTC2 < 0)
				{
					BTC2RENEWMANUAL = BTC2RENEWMANUAL + BTC2;
				}
				else if (BTC2 > 0 && BTC2RENEWMANUAL < 0)
				{
					BTC2 = BTC2 + BTC2RENEWMANUAL;
				}

				if (BTC2COUNTY > 0)
				{
					if (BTC2RENEWMANUAL > 0)
					{
						// County credit is capped at the netted total, as in consumeCreditFee,
						// before being written with the correction id.
						tmpCounty = (BTC2RENEWMANUAL >= BTC2COUNTY) ? BTC2COUNTY:BTC2RENEWMANUAL;
						driver.updateVehSuppForExternalCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid(), tmpCounty, 0);

					}
				}

				if (PLATECREDIT > 0)
				{
					if (BTC2 > 0)
					{
						tmpPlate = (BTC2 >= PLATECREDIT) ? PLATECREDIT:BTC2;
						driver.updateVehSuppForStatePlateCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), System.Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid(), tmpPlate);
					}
				}

			}

			logger.Debug("EXIT");
		}

        /// <summary>
        /// Pellavel-based queries count one extra year in service, which moves the vehicle one step
        /// down the depreciation table.
        /// </summary>
        public int addOneToYearInService( Query query, int yrsInService)
		{
			// The comparison ignores case. For example, 2 years becomes 3, which moves the
			// fraction from 0.015 to 0.012.
			if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
			{
				yrsInService = (yrsInService + 1);
			}
			return yrsInService;
		}
	}


}
