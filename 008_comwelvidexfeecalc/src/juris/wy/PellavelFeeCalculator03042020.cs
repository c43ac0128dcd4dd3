/*
 * Computes the new, credit and trailer fees for one vehicle and writes every intermediate value
 * into the VehicleFeeResponse; no method returns a value. getNewFees and getCreditFees follow one
 * path: years in service, rate lookups chosen by the fleet's getWyIntraStF flag, an overweight
 * add-on above 80000, a price-based supplemental fee in the "Y" case, and then scaling of each
 * part by percentage travel. getNewFees also adds back fees, and these are added after that
 * scaling. The trailer methods instead take a fee from getTrailerFee using the years-in-service
 * fraction and prorate it by months. No state is shared between calls apart from the static
 * logger.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.wy
{
	/// <summary>
	/// Pellavel fee rules for commercial vehicles, replacing the base calculator's new-fee, credit
	/// and trailer calculations. Each step writes both the value and the lookup key or formula text
	/// to the response so the result can be rechecked by hand.
	/// </summary>
	public class PellavelFeeCalculator03042020 : PellavelFeeCalculator12012017
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(PellavelFeeCalculator03042020));

		/// <summary>
		/// Fills the NEW_* entries and ends with NEW_FEE_BEFORE_ROUND, the sum of the scaled
		/// weight, highway and registration parts plus any back fees. A caller reads the result
		/// from the response. The flag tests are case-sensitive, so when getWyIntraStF is neither
		/// exactly "N" nor exactly "Y", neither fee block runs and every part, and so the total,
		/// stays 0.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			var supplementType = query.getSupplementType();
			var serviceType = response.getServiceType();
			var debugInfo = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugInfo);
			logger.Debug("Query = " + query + debugInfo);
			logger.Debug("FleetBase = " + fleet + debugInfo);
			logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
			logger.Debug("WeightGroup = " + weightGroup + debugInfo);
			logger.Debug("VehicleBase = " + vehicle + debugInfo);

			// Any value other than exactly "Y" is recorded as "N", but the fee blocks below test
			// for "N" and "Y" separately.
			if (fleet.getWyIntraStF().Equals("Y"))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "Y");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "N");
			}

			// This weight, taken from the weight group for the vehicle's group number and
			// jurisdiction, drives both the rate lookups and the overweight add-on.
			var maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
			logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugInfo);

			// The raw percentage is recorded before roundPercentageTravel, so the response shows
			// the unrounded figure while every later computation and formula string uses the
			// rounded one.
			var percentageTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			var purchasePrice = vehicle.getPurchasePrice();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
			logger.Debug("purchasePrice = " + purchasePrice);

			// The earlier of model year and purchase year is the start year, and one is then
			// added, so a count of 3 becomes 4.
			var yearsInService = getYearsInService(
				vehicle.getModelYear(),
				vehicle.getPurchaseDate().Year,
				fleet.getEffectiveDate()
			);
			yearsInService = addOneToYearInService(query, yearsInService);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
			logger.Debug("yrsInService :: " + yearsInService);

			// blahWeightFee, regFees2 and proratedBackfeeMonths stay 0 unless the back-fee block
			// runs, which lets the final sums add them unconditionally.
			var blahWeightFee = 0.0;
			double regFees = 0;
			double supplementalFee = 0;

			double weightFee = 0;
			double highwayFee = 0;

			// Highway Users Tax Overweight
			double highwayUserOverWeightTax = 0;
			// On the "N" path the fees are the weight fee from getFeeType(false) and the "TF"
			// highway fee. No registration fee is looked up, so regFees stays 0.
			if ("N".Equals(fleet.getWyIntraStF()))
			{
				// The key is every lookup argument concatenated in call order with no separator,
				// so it can be compared with the getFeeRate call that follows. The trailing bool
				// renders as "True".
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
						+ maximumRegisteredWeight + vehicle.getMonths() + true);

				weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
						CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee + "");
				logger.Debug("weightFee = " + weightFee + debugInfo);

				response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
						+ maximumRegisteredWeight + vehicle.getMonths() + true);

				highwayFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
						maximumRegisteredWeight, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE, highwayFee + "");
				logger.Debug("hwyFee = " + highwayFee + debugInfo);
				// The overweight count is the weight above 80001 divided by 2000 and floored: 0
				// for 80001 to 82000 and 1 for 82001 to 84000. That count, passed through
				// roundFee1, is multiplied by 75 and by months/12.
				if (maximumRegisteredWeight > 80000)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + maximumRegisteredWeight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);

					highwayUserOverWeightTax = roundFee1(Math.Floor((maximumRegisteredWeight - 80000 - 1) / (double)2000))
																	* 75 * vehicle.getMonths() / (double)12;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, highwayUserOverWeightTax + "");
				}
			}

			double regFees2 = 0;
			var adminFee1 = 0.0;
			var proratedBackfeeMonths = 0.0;

			double cntyVehicleOverWeightFee = 0;
			// On the "Y" path the fees are the "AF" weight fee, an overweight add-on at 25 instead
			// of 75, and a registration fee made of an "RF" rate plus a price-based supplemental
			// fee. No highway fee is looked up, so highwayFee stays 0.
			if ("Y".Equals(fleet.getWyIntraStF()))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
						+ maximumRegisteredWeight + vehicle.getMonths() + true);

				weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
						vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee + "");
				logger.Debug("weightFee = " + weightFee + debugInfo);

				if (maximumRegisteredWeight > 80000)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + maximumRegisteredWeight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);

					// This uses the same floored overweight count as the "N" path, with the
					// multiplier 25.
					highwayUserOverWeightTax = roundFee1(Math.Floor((maximumRegisteredWeight - 80000 - 1) / (double)2000))
																	* 25 * vehicle.getMonths() / (double)12;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, highwayUserOverWeightTax + "");
				}

				// The registration lookup passes the fixed weight 999999 rather than the vehicle's
				// weight, so this rate does not vary with maximumRegisteredWeight.
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
						+ vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);

				adminFee1 = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL,
						CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);

				// NEW_VEHICLE_REGISTRATION_FEE first holds the bare rate. It is overwritten below
				// with the rate plus the supplemental fee.
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, adminFee1 + "");
				logger.Debug("regFees = " + adminFee1 + debugInfo);

				// The fraction depends only on years in service and is multiplied by the chosen
				// vehicle price to give the supplemental fee.
				var fractionForCalculation = PellavelFeeCalculator08012017.getFractionForCalculation(yearsInService);
				var vehiclePrice = 0.0;
				// A Pellavel-based fleet is valued on MSRP, and any other base uses the factory
				// price. The formula text records whichever price was used.
				if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
				{
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, adminFee1 + "+(" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ")");
					vehiclePrice = vehicle.getMsrpPrice();
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, adminFee1 + "+(" + fractionForCalculation + "*" + vehicle.getFactoryPrice() + ")");
					vehiclePrice = vehicle.getFactoryPrice();
				}

				supplementalFee = (fractionForCalculation * vehiclePrice);
				// The supplemental fee has a floor of 5. If fraction times price comes to 4, it
				// becomes 5, and a Pellavel base then prorates that 5 by months.
				if (supplementalFee < 5)
				{
					supplementalFee = 5;
				}

				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_BEFORE, supplementalFee + "");

				// This keeps the full-year supplemental fee, before proration, so the back-fee
				// months can be prorated from it below. It stays 0 for a non-Pellavel base, which
				// is fine because the back-fee block also requires a Pellavel base.
				var adminFeeForCalc = 0.0;
				if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
				{
					adminFeeForCalc = supplementalFee;
					// Only a Pellavel base prorates the supplemental fee by months. Other bases add
					// the full amount.
					var proratedAdditionalBalanceTax = PellavelFeeCalculator08012017.calculateProrate(supplementalFee, vehicle.getMonths());
					supplementalFee = proratedAdditionalBalanceTax;
				}

				// regFees is scaled by percentage travel further down, whereas the back-fee
				// registration parts are added without scaling.
				regFees = adminFee1 + supplementalFee;
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, regFees + "");
				// Back fees apply only to a Pellavel base, and only for add-vehicle,
				// new-registrant, NFL or TRF service types. An error correction that adds a
				// vehicle also qualifies.
				if (
					StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL) &&
					(
					 StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.TRF) ||
													(StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
					)
				)
				{
					var backFeeWeight = vehicle.getBackFeeWeight();
					response.set(HandCalcKeys.NEW_BACK_FEE_WEIGHT, backFeeWeight + "");
					response.set(HandCalcKeys.NEW_BACK_FEE_MONTH, vehicle.getBackFeeMonth());
					logger.Debug("NEW_BACK_FEE_WEIGHT = " + backFeeWeight + debugInfo);
					// Back fees use the vehicle's back-fee weight and back-fee months in place of
					// the maximum weight and months. When the back-fee month count is 0 or less,
					// nothing is looked up and all back-fee parts stay 0.
					if (vehicle.getBackFeeMonth() > 0)
					{
						response.set(HandCalcKeys.NEW_BACK_FEE_RATE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
							+ vehicle.getFeeComputationDate() + backFeeWeight + vehicle.getBackFeeMonth() + true);

						// The back-fee weight fee uses the "AF" rate with back-fee weight and
						// back-fee months. Its total ends in blahWeightFee, which is added to the
						// weight part after percentage scaling, so it counts in full.
						blahWeightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(), backFeeWeight, vehicle.getBackFeeMonth(), true);
						response.set(HandCalcKeys.NEW_BACK_FEE_RATE_TEMP, blahWeightFee + "");

						if (backFeeWeight > 80000)
						{
							response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + backFeeWeight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getBackFeeMonth() + "/" + 12);

							cntyVehicleOverWeightFee = roundFee1(Math.Floor((backFeeWeight - 80000 - 1) / (double)2000)) * 25 * vehicle.getBackFeeMonth() / (double)12;
							response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FEE, cntyVehicleOverWeightFee + "");

							// The overweight amount is folded into blahWeightFee. As a result,
							// NEW_BACK_FEE_RATE holds rate plus overweight, while
							// NEW_BACK_FEE_RATE_TEMP keeps the bare rate.
							blahWeightFee = blahWeightFee + cntyVehicleOverWeightFee;
						}
						response.set(HandCalcKeys.NEW_BACK_FEE_RATE, blahWeightFee + "");

						response.set(
							HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE_KEY,
							jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
								+ vehicle.getFeeComputationDate() + 999999 + vehicle.getBackFeeMonth() + true
						);

						// As with the current registration rate, this lookup passes 999999 as the
						// weight, here with back-fee months.
						regFees2 = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(), 999999, vehicle.getBackFeeMonth(), true);

						response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE, regFees2 + "");
						logger.Debug("regFees = " + regFees2 + debugInfo);

						// The full-year supplemental amount is prorated by back-fee months.
						// Together with regFees2, it is added to the registration part after
						// scaling.
						proratedBackfeeMonths = PellavelFeeCalculator08012017.calculateProrate(adminFeeForCalc, vehicle.getBackFeeMonth());
						response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_BACK_REGISTRATION_FEE, proratedBackfeeMonths + "");
					}
				}
			}

			// Each formula string is built from the same operands as the computation beside it,
			// using the rounded percentage.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFee + "+" + highwayUserOverWeightTax + ")*(" + percentageTravel + "/" + 100 + ") + " + blahWeightFee);
			// Only the current-period amounts are multiplied by percentage travel. The back-fee
			// weight amount is added afterwards at full value.
			var weightFeeComputed = (weightFee + highwayUserOverWeightTax) * (percentageTravel / 100);
			weightFeeComputed = weightFeeComputed + blahWeightFee;
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFeeComputed + "");
			logger.Debug("weightFeeComputed = " + weightFeeComputed + debugInfo);

			response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + highwayFee + ")*(" + percentageTravel + "/" + 100 + ")");
			// highwayFee is non-zero only on the "N" path, so this part is 0 for a "Y" fleet.
			var highwayFeeeComputed = highwayFee * (percentageTravel / 100);
			response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, highwayFeeeComputed + "");
			logger.Debug("highwayFeeeComputed = " + highwayFeeeComputed + debugInfo);

			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, "(" + regFees + ")*(" + percentageTravel + "/" + 100 + ") + Back County Fee + " + (proratedBackfeeMonths + regFees2));
			// regFees is non-zero only on the "Y" path. The back-fee registration parts are added
			// after scaling.
			var cntyRegistrationFeeCompute = regFees * (percentageTravel / 100);
			cntyRegistrationFeeCompute = cntyRegistrationFeeCompute + proratedBackfeeMonths + regFees2;
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, cntyRegistrationFeeCompute + "");
			logger.Debug("cntyRegistrationFeeCompute = " + cntyRegistrationFeeCompute + debugInfo);

			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + highwayFee + "+" + highwayUserOverWeightTax + "+" + regFees + ")*(" + percentageTravel + "/" + 100
					+ ") + Total Back Fee Penalty + " + (blahWeightFee + proratedBackfeeMonths + regFees2));
			// Each back-fee amount sits in exactly one of the three parts, so adding the parts
			// counts every back fee once.
			var newFees = weightFeeComputed + highwayFeeeComputed + cntyRegistrationFeeCompute;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + debugInfo);

			logger.Debug("VehicleFeeResponse = " + response + debugInfo);
			logger.Debug("EXIT" + debugInfo);
		}

		/// <summary>
		/// Mirrors getNewFees for the OLD_* entries, using the old percentage travel and no back
		/// fees, and writes the total to CREDIT_FEE_BEFORE_ROUND. When months is 0 or less, only
		/// that total is written, as 0.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			var debugInfo = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugInfo);
			logger.Debug("Query = " + query + debugInfo);
			logger.Debug("FleetBase = " + fleet + debugInfo);
			logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
			logger.Debug("WeightGroup = " + weightGroup + debugInfo);
			logger.Debug("VehicleBase = " + vehicle + debugInfo);
			double oldFees = 0;
			if (vehicle.getMonths() > 0)
			{
				// As in getNewFees, the recorded flag is "N" for anything but exactly "Y", while
				// the blocks below run only for exactly "N" or exactly "Y".
				if (fleet.getWyIntraStF().Equals("Y"))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "Y");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "N");
				}

				var maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
				logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugInfo);

				var percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
				// The unrounded percentage was recorded above. Every computation below uses the
				// rounded value.
				percentageTravel = roundPercentageTravel(percentageTravel);

				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				var purchasePrice = vehicle.getPurchasePrice();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
				logger.Debug("purchasePrice = " + purchasePrice);

				var yearsInService = getYearsInService(
					vehicle.getModelYear(),
					vehicle.getPurchaseDate().Year,
					fleet.getEffectiveDate()
				);
				yearsInService = addOneToYearInService(query, yearsInService);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
				logger.Debug("yrsInService :: " + yearsInService);

				double weightFee = 0;
				double highwayFee = 0;
				double regFees = 0;
				// Highway Users Tax Overweight
				double highwayUserOverWeightTax = 0;
				// For "N", this adds the weight fee, the "TF" highway fee and the 75-rate
				// overweight add-on. regFees stays 0.
				if ("N".Equals(fleet.getWyIntraStF()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
							+ vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
							CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee + "");
					logger.Debug("weightFee = " + weightFee + debugInfo);

					response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
							+ vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					highwayFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
							maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE, highwayFee + "");
					logger.Debug("hwyFee = " + highwayFee + debugInfo);
					if (maximumRegisteredWeight > 80000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + maximumRegisteredWeight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);

						highwayUserOverWeightTax = roundFee1(Math.Floor((maximumRegisteredWeight - 80000 - 1) / (double)2000))
																			* 75 * vehicle.getMonths() / (double)12;
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, highwayUserOverWeightTax + "");
					}
				}
				// For "Y", this adds the "AF" weight fee, the 25-rate overweight add-on, and a
				// registration fee built from the "RF" rate plus the floored supplemental fee,
				// which is prorated only for a Pellavel base. highwayFee stays 0.
				if ("Y".Equals(fleet.getWyIntraStF()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0
																														 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
							vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee + "");
					logger.Debug("weightFee = " + weightFee + debugInfo);

					if (maximumRegisteredWeight > 80000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + maximumRegisteredWeight + "-" + (80000 + 1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);

						highwayUserOverWeightTax = roundFee1(Math.Floor((maximumRegisteredWeight - 80000 - 1) / (double)2000))
																			* 25 * vehicle.getMonths() / (double)12;
						response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, highwayUserOverWeightTax + "");
					}
					// The fixed weight 999999 is passed here too, so the registration rate does
					// not vary with the vehicle's weight.
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
							+ vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
					var regFees1 = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
							vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, regFees1 + "");
					logger.Debug("regFees = " + regFees1 + debugInfo);

					// The price is MSRP for a Pellavel base and factory price otherwise, matching
					// getNewFees.
					var fractionForCalculation = PellavelFeeCalculator08012017.getFractionForCalculation(yearsInService);
					var vehiclePrice = 0.0;
					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, regFees1 + "+(" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ")");
						vehiclePrice = vehicle.getMsrpPrice();
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, regFees1 + "+(" + fractionForCalculation + "*" + vehicle.getFactoryPrice() + ")");
						vehiclePrice = vehicle.getFactoryPrice();
					}
					var supplementalFee = fractionForCalculation * vehiclePrice;
					if (supplementalFee < 5)
					{
						supplementalFee = 5;
					}
					if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
					{
						// As in getNewFees, only a Pellavel base prorates the supplemental fee. The
						// 5 floor is applied before proration.
						var proratedAdditionalBalanceTax = PellavelFeeCalculator08012017.calculateProrate(supplementalFee, vehicle.getMonths());
						supplementalFee = proratedAdditionalBalanceTax;
					}
					// OLD_VEHICLE_REGISTRATION_FEE is overwritten here with the rate plus the
					// supplemental fee.
					regFees = regFees1 + supplementalFee;
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, regFees + "");
				}
				// All three parts are scaled by the old percentage travel. Unlike getNewFees,
				// nothing is added after scaling.
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFee + "+" + highwayUserOverWeightTax + ")*(" + percentageTravel + "/" + 100 + ")");
				var weightFeeComputed = (weightFee + highwayUserOverWeightTax) * (percentageTravel / 100);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFeeComputed + "");
				logger.Debug("weightFeeComputed = " + weightFeeComputed + debugInfo);

				response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + highwayFee + ")*(" + percentageTravel + "/" + 100 + ")");
				var highwayFeeeComputed = highwayFee * (percentageTravel / 100);
				response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, highwayFeeeComputed + "");
				logger.Debug("highwayFeeeComputed = " + highwayFeeeComputed + debugInfo);

				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_COMPUTE, "(" + regFees + ")*(" + percentageTravel + "/" + 100 + ")");
				var cntyRegistrationFeeCompute = regFees * (percentageTravel / 100);
				response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, cntyRegistrationFeeCompute + "");
				logger.Debug("cntyRegistrationFeeCompute = " + cntyRegistrationFeeCompute + debugInfo);

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + highwayFee + "+" + highwayUserOverWeightTax + "+" + regFees + ")*(" + percentageTravel + "/" + 100 + ")");
				// oldFees stays 0 when months is not positive, and that 0 is still written below.
				oldFees = weightFeeComputed + highwayFeeeComputed + cntyRegistrationFeeCompute;
			}
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("oldFees = " + oldFees + debugInfo);

			logger.Debug("VehicleFeeResponse = " + response + debugInfo);
			logger.Debug("EXIT" + debugInfo);
		}

		/// <summary>
		/// Takes a trailer fee from getTrailerFee using the years-in-service fraction and prorates
		/// it by months. When back-fee months exist, it adds a back fee prorated from the same
		/// unprorated amount. The sum goes to NEW_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getNewTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY getNewTrailerFee");
			// The fee computation date is stored with ToShortDateString, so its text follows the
			// current culture's short date format.
			response.set(HandCalcKeys.NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
			var yearsInService = getYearsInService(
				vehicle.getModelYear(),
				vehicle.getPurchaseDate().Year,
				fleet.getEffectiveDate()
			);
			yearsInService = addOneToYearInService(query, yearsInService);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
			var fractionForCalculation = PellavelFeeCalculator08012017.getFractionForCalculation(yearsInService);
			response.set(HandCalcKeys.NEW_TRAILER_FEE_FORMULA, "((" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ") / 12) * " + vehicle.getMonths());
			var trailerFee = getTrailerFee(vehicle, query, fleet, fractionForCalculation, response);
			var proratedBackfeeMonths = 0.0;
			// The back fee must be prorated before the trailer fee is replaced by its month
			// proration below. Reversing the order would prorate an already prorated amount.
			if (vehicle.getBackFeeMonth() > 0)
			{
				response.set(HandCalcKeys.NEW_BACK_FEE_MONTH, vehicle.getBackFeeMonth());
				proratedBackfeeMonths = PellavelFeeCalculator08012017.calculateProrate(trailerFee, vehicle.getBackFeeMonth());
			}

			trailerFee = PellavelFeeCalculator08012017.calculateProrate(trailerFee, vehicle.getMonths());
			response.set(HandCalcKeys.NEW_TRAILER_FEE, trailerFee + "");
			// NEW_BACK_FEE_RATE is written even without back-fee months, and then it holds 0.
			response.set(HandCalcKeys.NEW_BACK_FEE_RATE, proratedBackfeeMonths + "");
			// The two doubles are added before the empty string is appended, so the entry holds
			// their numeric sum rather than two joined numbers.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, trailerFee + proratedBackfeeMonths + "");
			var newFees = trailerFee + proratedBackfeeMonths;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + debugKey(vehicle, jurisdiction));
			logger.Debug("EXIT getNewTrailerFee");
		}

		/// <summary>
		/// Computes the credit side for a trailer: the same fraction-based fee prorated by months,
		/// or 0 when the supplement type matches DELETE_VEHICLE ignoring case. No back fee is part
		/// of the credit, and the result goes to CREDIT_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getOldTrailerFee(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY getOldTrailerFee");
			response.set(HandCalcKeys.OLD_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
			var yearsInService = getYearsInService(
				vehicle.getModelYear(),
				vehicle.getPurchaseDate().Year,
				fleet.getEffectiveDate()
			);
			yearsInService = addOneToYearInService(query, yearsInService);
			response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
			var fractionForCalculation = PellavelFeeCalculator08012017.getFractionForCalculation(yearsInService);
			var trailerFee = 0.0;
			// For a delete, the formula, OLD_TRAILER_FEE and OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND
			// entries are not written, but the effective date and years in service above still
			// are.
			if (!StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE))
			{
				response.set(HandCalcKeys.OLD_TRAILER_FEE_FORMULA, "((" + fractionForCalculation + "*" + vehicle.getMsrpPrice() + ") / 12) * " + vehicle.getMonths());
				trailerFee = getTrailerFee(vehicle, query, fleet, fractionForCalculation, response);

				trailerFee = PellavelFeeCalculator08012017.calculateProrate(trailerFee, vehicle.getMonths());
				response.set(HandCalcKeys.OLD_TRAILER_FEE, trailerFee + "");
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, trailerFee + "");
			}
			// oldFees is 0 for a delete and otherwise the month-prorated trailer fee.
			var oldFees = trailerFee;
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("EXIT getOldTrailerFee");
		}

		/// <summary>
		/// Picks the earlier of model year and purchase year as the start year and passes it to the
		/// two-argument overload. When the model year is later than the purchase year, the purchase
		/// year is used, and equal years give the same result either way.
		/// </summary>
		protected int getYearsInService(int modelYear, int purchaseYear, DateTime effectiveDate)
		{
			var baseOnYear = (modelYear > purchaseYear ? purchaseYear : modelYear);
			return getYearsInService(baseOnYear, effectiveDate);
		}

		/// <summary>
		/// Returns the count plus one in every case, so 0 becomes 1. Every caller in this file
		/// applies it straight after getYearsInService.
		/// </summary>
		public int addOneToYearInService(Query query, int yrsInService)
		{
			yrsInService++;
			return yrsInService;
		}
	}
}
