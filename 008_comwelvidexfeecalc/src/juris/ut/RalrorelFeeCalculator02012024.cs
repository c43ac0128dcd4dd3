/*
 * Computes a vehicle's fees in one jurisdiction in three steps that share state through the
 * response. getNewFees and getCreditFees each look up a weight rate, an electric or hybrid
 * surcharge rate and a tax rate with getFeeRate. Each scales those rates by a rounded travel
 * percent and records the lookup key, rate, formula text and total under HandCalcKeys, the first
 * under NEW_ keys and the second under OLD_ and CREDIT_ keys. roundFinalFees then reads the stored
 * rates back from the response, takes new minus old for each fee, scales and rounds each
 * difference, and sets the final fee and credit values. Because roundFinalFees reads its rates
 * only from the response, the other two must run first for those differences to be non-zero.
 */
using System;
using System.Collections.Generic;

using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris.ga;
using com.welvidex.feecalc.juris.il;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;

using com.welvidex.feecalc;

namespace com.welvidex.feecalc.juris.ut
{
	/// <summary>
	/// Ralrorel fee rules that apply from this calculator's effective date, built on the 2019
	/// calculator. Each method writes its intermediate values into the response under HandCalcKeys,
	/// so a hand calculation can be checked step by step.
	/// </summary>
	public class RalrorelFeeCalculator02012024: RalrorelFeeCalculator01012019
	{
		private static  readonly ILog logger = LogFactory.GetLogger(typeof(RalrorelFeeCalculator02012024));

		/// <summary>
		/// Fills the NEW_ hand-calculation keys, NEW_FEE_COMPUTE and NEW_FEE_BEFORE_ROUND for the
		/// vehicle; nothing is returned, so callers and roundFinalFees read the results from the
		/// response. Each fee is a table rate from getFeeRate, multiplied by the rounded travel
		/// percent and passed through roundFee. A fee counts toward the total only when its rate is
		/// positive.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// The debug key is appended to every log line so entries for one vehicle and
			// jurisdiction can be picked out.
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			// The comparison ignores case, as the vehicle type check does.
			if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "Y");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "N");
			}

			if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "Y");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "N");
			}

			double percentTravel = jurisdiction.getPercentTravelNew();

			// The raw percent is recorded before roundPercentageTravel is applied, while every
			// computation below uses the rounded value, so the hand calculation can show both.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString()??"");
			percentTravel = roundPercentageTravel(percentTravel);

			logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

			// Every fee starts at 0, so a skipped lookup or a non-positive rate adds nothing to
			// the total.
			double weightFee = 0.0;
			double electricFee = 0.0;
			double hybridFee = 0.0;
			double weightFeeCompute = 0.0;
			double electricFeeCompute = 0.0;
			double hybridFeeCompute = 0.0;

			// The weight group gives the maximum gross weight for this vehicle's group number in
			// this jurisdiction; it feeds the weight-fee lookup and the 12000 cutoffs below.
			int maxgrossweight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxgrossweight.ToString());
			logger.Debug("MaximumGrossWeight = " + maxgrossweight + debugKey);


			// The key concatenates the same arguments, in the same order, that the next line
			// passes to getFeeRate, so a change to one must be copied to the other. At a weight of
			// 12000 or less the months are capped at 12, e.g. 18 months becomes 12, while heavier
			// vehicles use the full count.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(maxgrossweight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0.ToString() + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + (maxgrossweight <= 12000 ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) : vehicle.getMonths()) + true.ToString());
			weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(maxgrossweight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, (maxgrossweight <= 12000 ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) : vehicle.getMonths()), true);

			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString()??"");
			if (weightFee > 0)
			{
				// Worked example: a rate of 300 with a rounded percent of 50 gives roundFee(300 *
				// 0.5) = roundFee(150).
				weightFeeCompute = roundFee(weightFee * (percentTravel / 100));
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, weightFee.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")=" + weightFeeCompute.ToString());
			}

			// A vehicle with the special-truck indicator gets no electric or hybrid surcharge;
			// both rates stay 0 but are still written below.
			if (!StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "Y"))
			{
				// Surcharge lookups use vehicle type AA and the vehicle's full month count,
				// without the 12-month cap applied to the weight fee.
				if (vehicle.getFuelType() == FuelTypes.ELECTRIC)
				{
					response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0.ToString() + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + vehicle.getMonths() + true.ToString());
					electricFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, vehicle.getMonths(), true);
				}
				// The base jurisdiction changes the surcharge mapping. A gasoline hybrid gets PF
				// only outside Elreria. With an Elreria base, gasoline-electric gets HF and butane
				// gets OF. If more than one branch matches, the later one overwrites the hybrid
				// fee and its key.
				if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE && !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
				{
					response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.PF + VehicleTypes.AA + 0.ToString() + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + vehicle.getMonths() + true.ToString());
					hybridFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.PF, VehicleTypes.AA, 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, vehicle.getMonths(), true);

				}
				if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE) || (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) && vehicle.getFuelType() == FuelTypes.GASOLINE_ELECTRIC))
				{
					response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA + 0.ToString() + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + vehicle.getMonths() + true.ToString());
					hybridFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.AA, 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, vehicle.getMonths(), true);

				}
				if (vehicle.getFuelType() == FuelTypes.OTHER || (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) && vehicle.getFuelType() == FuelTypes.BUTANE))
				{
					response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.OF + VehicleTypes.AA + 0.ToString() + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + vehicle.getMonths() + true.ToString());
					hybridFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.OF, VehicleTypes.AA, 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, vehicle.getMonths(), true);
				}
			}

			// Rates are written even when they are 0, so each has a value in the hand calculation;
			// the formula string is written only for a positive rate.
			response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricFee.ToString()??"");
			if (electricFee > 0)
			{
				electricFeeCompute = roundFee(electricFee * (percentTravel / 100));
				response.set(HandCalcKeys.NEW_ELECTRIC_FEE_COMPUTE, electricFee.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")=" + electricFeeCompute.ToString());
			}

			response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, hybridFee.ToString()??"");
			if (hybridFee > 0)
			{
				hybridFeeCompute = roundFee(hybridFee * (percentTravel / 100));
				response.set(HandCalcKeys.NEW_HYBRID_FEE_COMPUTE, hybridFee.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")=" + hybridFeeCompute.ToString());
			}

			double taxRateFeevar = 0.0;
			double taxRateFeevar_ = 0.0;
			bool amendCombinedWeightChange = false;

			// For an amend, or an amend inside a combined supplement, a weight change between the
			// response's old vehicle and this vehicle blocks the tax-rate fee in the same way that
			// a plain weight-change supplement does.
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

				if (oldWeight != maxgrossweight)
				{
					amendCombinedWeightChange = true;
				}
			}
			// The tax-rate fee is looked up only when the MCO flag is not set, the supplement is
			// not a weight change and no amend weight change was found.
			if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y") && !query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE) && !amendCombinedWeightChange)
			{
				// At a weight of 12000 or less the tax lookup is keyed by years in service with a
				// fixed 12 months; above that it is keyed by weight and the vehicle's months.
				// getVehicleType gets null instead of the special-truck indicator, so the tax
				// vehicle type ignores that flag.
				if (maxgrossweight <= 12000)
				{
					// Years in service are derived from the model year and the fleet's effective
					// date.
					int yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());

					logger.Debug("yrsInService = " + yearsInService);

					response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString()??"");

					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(maxgrossweight, true, null) + 0.ToString() + getCareerType(vehicle, true) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService + 12.ToString() + true.ToString());
					taxRateFeevar = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxgrossweight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(maxgrossweight, true, null) + 0.ToString() + getCareerType(vehicle, true) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + vehicle.getMonths() + true.ToString());
					taxRateFeevar = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxgrossweight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, vehicle.getMonths(), true);
				}
			}

			// The tax rate is written even when the lookup was skipped, so MCO and weight-change
			// cases show 0.
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRateFeevar.ToString()??"");
			if (taxRateFeevar > 0)
			{
				taxRateFeevar_ = roundFee(taxRateFeevar * (percentTravel / 100));
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_COMPUTE, taxRateFeevar.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")=" + taxRateFeevar_.ToString());
			}
			// Only positive computed fees are listed, in weight, electric, hybrid, tax order, to
			// build the displayed sum.
			List<String> stringNewFees = new List<string>();

			if (weightFeeCompute > 0d)
			{
				stringNewFees.Add(weightFeeCompute.ToString());
			}
			if (electricFeeCompute > 0d)
			{
				stringNewFees.Add(electricFeeCompute.ToString());
			}
			if (hybridFeeCompute > 0d)
			{
				stringNewFees.Add(hybridFeeCompute.ToString());
			}
			if (taxRateFeevar_ > 0d)
			{
				stringNewFees.Add(taxRateFeevar_.ToString());
			}
			var compute = string.Empty;
			if (stringNewFees.Count > 0)
			{
				compute = StringUtils.join(stringNewFees.ToArray(), "+");
			}

			double newFees = weightFeeCompute + electricFeeCompute + hybridFeeCompute + taxRateFeevar_;
			// With one fee the string is just the total, e.g. "150"; with several it is e.g.
			// "150+40=190"; with none the list is empty and the string is "=0".
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, (stringNewFees.Count == 1 ? newFees.ToString() : compute + "=" + newFees.ToString()));
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString()??"");
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Mirrors getNewFees for the old side. It writes OLD_ keys plus CREDIT_FEE_COMPUTE and
		/// CREDIT_FEE_BEFORE_ROUND, and it uses the old travel percent. When the vehicle has zero
		/// or fewer months, nothing is written.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			if (vehicle.getMonths() > 0)
			{
				if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_UT_SPECIAL_TRUCK, "Y");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_UT_SPECIAL_TRUCK, "N");
				}

				if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_MCO_PROVIDED, "Y");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_MCO_PROVIDED, "N");
				}

				// The old travel percent is used here, while roundFinalFees scales the
				// new-minus-old difference by the new percent.
				double percentTravel = jurisdiction.getPercentTravelOld();

				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString()??"");
				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

				double weightFee = 0.0;
				double electricFee = 0.0;
				double hybridFee = 0.0;
				double weightFeeCompute = 0.0;
				double electricFeeCompute = 0.0;
				double hybridFeeCompute = 0.0;
				int maxgrossweight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxgrossweight.ToString());
				logger.Debug("MaximumGrossWeight = " + maxgrossweight + debugKey);


				// Same lookup, key format and 12-month cap as the new-vehicle weight fee.
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(maxgrossweight, false, vehicle.getRalrorelSpecialTrackIndicator()) + 0.ToString() + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + (maxgrossweight <= 12000 ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) : vehicle.getMonths()) + true.ToString());
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(maxgrossweight, false, vehicle.getRalrorelSpecialTrackIndicator()), 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, (maxgrossweight <= 12000 ? (vehicle.getMonths() > 12 ? 12 : vehicle.getMonths()) : vehicle.getMonths()), true);

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString()??"");
				if (weightFee > 0)
				{
					weightFeeCompute = roundFee(weightFee * (percentTravel / 100));
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, weightFee.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")=" + weightFeeCompute.ToString());
				}

				// Same surcharge mapping as in getNewFees, including later branches overwriting
				// earlier ones; the PF and HF fee types are passed as string literals instead of
				// FeeTypes constants.
				if (!StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "Y"))
				{
					if (vehicle.getFuelType() == FuelTypes.ELECTRIC)
					{
						response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0.ToString() + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + vehicle.getMonths() + true.ToString());
						electricFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, vehicle.getMonths(), true);
					}
					if (vehicle.getFuelType() == FuelTypes.HYBRID_ELECTRIC_GASOLINE && !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
					{
						response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + "PF" + VehicleTypes.AA + 0.ToString() + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + vehicle.getMonths() + true.ToString());
						hybridFee = getFeeRate(jurisdiction.getJurisdiction(), "PF", VehicleTypes.AA, 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, vehicle.getMonths(), true);

					}
					if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE) || (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) && vehicle.getFuelType() == FuelTypes.GASOLINE_ELECTRIC))
					{
						response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + "HF" + VehicleTypes.AA + 0.ToString() + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + vehicle.getMonths() + true.ToString());
						hybridFee = getFeeRate(jurisdiction.getJurisdiction(), "HF", VehicleTypes.AA, 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, vehicle.getMonths(), true);

					}
					if (vehicle.getFuelType() == FuelTypes.OTHER || (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA) && vehicle.getFuelType() == FuelTypes.BUTANE))
					{
						response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.OF + VehicleTypes.AA + 0.ToString() + getCareerType(vehicle, false) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + vehicle.getMonths() + true.ToString());
						hybridFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.OF, VehicleTypes.AA, 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, vehicle.getMonths(), true);
					}
				}

				response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricFee.ToString()??"");
				if (electricFee > 0)
				{
					electricFeeCompute = roundFee(electricFee * (percentTravel / 100));
					response.set(HandCalcKeys.OLD_ELECTRIC_FEE_COMPUTE, electricFee.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")=" + electricFeeCompute.ToString());
				}

				response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, 0.ToString());
				response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, hybridFee.ToString()??"");
				if (hybridFee > 0)
				{
					hybridFeeCompute = roundFee(hybridFee * (percentTravel / 100));
					response.set(HandCalcKeys.OLD_HYBRID_FEE_COMPUTE, hybridFee.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")=" + hybridFeeCompute.ToString());
				}

				double taxRateFeevar = 0.0;
				double taxRateFeevar_ = 0.0;
				bool amendCombinedWeightChange = false;

				// Both weights are read from the response's new and old vehicles, rather than from
				// the vehicle whose credit is being computed.
				if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

					if (oldWeight != newWeight)
					{
						amendCombinedWeightChange = true;
					}
				}
				// A plate transfer inside a combined supplement and an add-with-transfer
				// supplement also block the tax-rate credit; the other blocking conditions match
				// getNewFees.
				bool isplatetransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
				if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y") && !query.getSupplementType().Equals(SupplementServiceTypes.WEIGHT_CHANGE) && !amendCombinedWeightChange && !query.getSupplementType().Equals(SupplementServiceTypes.ADD_WITH_TRANSFER)
					&& !isplatetransfer)
				{
					// OLD_VEHICLE_TAX_RATE is written only inside this branch, whereas the new
					// side writes its rate even when the lookup is skipped; roundFinalFees uses 0
					// when the stored value is empty.
					if (maxgrossweight <= 12000)
					{
						int yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());

						logger.Debug("yrsInService = " + yearsInService);

						response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString()??"");

						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(maxgrossweight, true, null) + 0.ToString() + getCareerType(vehicle, true) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsInService + 12.ToString() + true.ToString());
						taxRateFeevar = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxgrossweight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRateFeevar.ToString()??"");
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(maxgrossweight, true, null) + 0.ToString() + getCareerType(vehicle, true) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxgrossweight + vehicle.getMonths() + true.ToString());
						taxRateFeevar = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxgrossweight, true, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxgrossweight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRateFeevar.ToString()??"");
					}

					if (taxRateFeevar > 0)
					{
						taxRateFeevar_ = roundFee(taxRateFeevar * (percentTravel / 100));
						response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_COMPUTE, taxRateFeevar.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")=" + taxRateFeevar_.ToString());
					}
				}
				// The list and total follow the same rules as in getNewFees, e.g. a single credit
				// fee of 75 gives "75".
				var stringNewFees = new List<string>();
				if (weightFeeCompute > 0d)
				{
					stringNewFees.Add(weightFeeCompute.ToString());
				}
				if (electricFeeCompute > 0d)
				{
					stringNewFees.Add(electricFeeCompute.ToString());
				}
				if (hybridFeeCompute > 0d)
				{
					stringNewFees.Add(hybridFeeCompute.ToString());
				}
				if (taxRateFeevar_ > 0d)
				{
					stringNewFees.Add(taxRateFeevar_.ToString());
				}
				var compute = string.Empty;
				if (stringNewFees.Count > 0)
				{
					compute = StringUtils.join(stringNewFees.ToArray(), "+");
				}

				//Update the code matching with Hand calculator
				double oldFees = weightFeeCompute + electricFeeCompute + hybridFeeCompute + taxRateFeevar_;
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (stringNewFees.Count == 1 ? oldFees.ToString() : compute + "=" + oldFees.ToString()));
				response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString()??"");
				logger.Debug("oldFees = " + oldFees + debugKey);
			}
		}

		/// <summary>
		/// Derives the final charge from new-minus-old rate differences read back from the
		/// response; a stored value that is empty counts as 0. Each difference is scaled by the new
		/// travel percent and rounded on its own, and the three results are then added. Results are
		/// written with setExistingValue.
		/// </summary>
		override public void roundFinalFees(double newFees,
									double creditFees,
									double finalFees,
									double excessCreditFees,
									Jurisdiction jurisdiction,
									VehicleFeeResponse response,
									bool creditSupplement,
									VehicleFeeRequest request)
		{
			var StrWeightFee = response.get(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE);
			var StrElectricFee = response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE);
			var StrHybridFee = response.get(HandCalcKeys.NEW_HYBRID_FEE_RATE);
			var StrTaxRatefeeVar = response.get(HandCalcKeys.NEW_VEHICLE_TAX_RATE);

			var StrWeightFeeold = response.get(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE);
			var StrElectricFeeold = response.get(HandCalcKeys.OLD_ELECTRIC_FEE_RATE);
			var StrHybridFeeold = response.get(HandCalcKeys.OLD_HYBRID_FEE_RATE);
			var StrTaxRatefeeVarold = response.get(HandCalcKeys.OLD_VEHICLE_TAX_RATE);
			var StrCreditFee = response.get(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND);
			// Only the new travel percent is used, for both new and old rates, so each difference
			// is taken on unscaled table rates and scaled once.
			double Percentage_fee = jurisdiction.getPercentTravelNew();
			Percentage_fee = roundPercentageTravel(Percentage_fee);
			double weightfee = 0d, electricfee = 0d, Hybridfee = 0d,
				taxRatefeeVar = 0d, weightfeeold = 0d, electricfeeold = 0d,
				Hybridfeeold = 0d, taxRatefeeVarold = 0d, finalweightfee = 0d,
				finalelechybridfee = 0d, finaltaxRatefee = 0d, electricHybridfee = 0d, electricHybridfeeold = 0d;

			if (!StringUtils.isEmpty(StrWeightFee))
			{
				weightfee = StringUtils.ConvertToDouble(StrWeightFee);
			}
			if (!StringUtils.isEmpty(StrWeightFeeold))
			{
				weightfeeold = StringUtils.ConvertToDouble(StrWeightFeeold);
			}
			// Example: a new weight rate of 300, an old one of 200 and a percent of 50 give
			// roundFee(100 * 0.5) = roundFee(50); a lower new rate makes the result negative.
			finalweightfee = roundFee((weightfee - weightfeeold) * (Percentage_fee / 100));
			response.set(HandCalcKeys.FINAL_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightfee + "-" + weightfeeold + ")*(" + Percentage_fee + "/" + 100 + ")=" + displayFeeAmount(finalweightfee));

			if (!StringUtils.isEmpty(StrElectricFee))
			{
				electricfee = StringUtils.ConvertToDouble(StrElectricFee);
			}

			if (!StringUtils.isEmpty(StrElectricFeeold))
			{
				electricfeeold = StringUtils.ConvertToDouble(StrElectricFeeold);
			}
			if (!StringUtils.isEmpty(StrHybridFee))
			{
				Hybridfee = StringUtils.ConvertToDouble(StrHybridFee);
			}
			if (!StringUtils.isEmpty(StrHybridFeeold))
			{
				Hybridfeeold = StringUtils.ConvertToDouble(StrHybridFeeold);
			}
			// An electric rate wins over a hybrid rate: electric 0 with hybrid 40 gives 40, and
			// electric 25 with hybrid 40 gives 25. The old side picks the same way, and only the
			// chosen pair is differenced.
			if (electricfee > 0 || Hybridfee > 0)
			{

				electricHybridfee = electricfee > 0 ? electricfee : Hybridfee;

			}
			if (electricfeeold > 0 || Hybridfeeold > 0)
			{
				electricHybridfeeold = electricfeeold > 0 ? electricfeeold : Hybridfeeold;
			}
			finalelechybridfee = roundFee((electricHybridfee - electricHybridfeeold) * (Percentage_fee / 100));
			response.set(HandCalcKeys.FINAL_ELECTRIC_HYBRID_FEE_COMPUTE, "(" + electricHybridfee + "-" + electricHybridfeeold + ")*(" + Percentage_fee + "/" + 100.ToString() + ")=" + displayFeeAmount(finalelechybridfee));

			if (!StringUtils.isEmpty(StrTaxRatefeeVar))
			{
				taxRatefeeVar = StringUtils.ConvertToDouble(StrTaxRatefeeVar);
			}
			if (!StringUtils.isEmpty(StrTaxRatefeeVarold))
			{
				taxRatefeeVarold = StringUtils.ConvertToDouble(StrTaxRatefeeVarold);
			}
			finaltaxRatefee = roundFee((taxRatefeeVar - taxRatefeeVarold) * (Percentage_fee / 100));
			response.set(HandCalcKeys.FINAL_VEHICLE_TAX_RATE_COMPUTE, "(" + taxRatefeeVar + "-" + taxRatefeeVarold + ")*(" + Percentage_fee + "/" + 100 + ")=" + displayFeeAmount(finaltaxRatefee));
			double creditfee = 0.0;

			// When a stored credit total exists it replaces the credit argument. A credit above
			// the new fees is capped, and the surplus goes to excessCreditFees, e.g. credit 150
			// and new 100 give an excess of 50 and a credit of 100.
			if (!StringUtils.isEmpty(StrCreditFee))
			{
				creditfee = StringUtils.ConvertToDouble(StrCreditFee);
				creditFees = creditfee;

				//#IL-ST2-15-15, start ---- excessCredit Calculation
				if (creditFees > newFees)
				{
					excessCreditFees = creditFees - newFees;
					creditFees = newFees;//Defect - 4967: allow to calculate the credit even after excess credit.
				}
				//#IL-ST2-15-15, end ---- excessCredit Calculation
			}

			// For a delete-vehicle service the credit alone becomes the final fee and the credit
			// final fee is set to 0; the differences computed above are not used in this branch.
			if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
			{
				finalFees = creditFees;
				response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, 0.ToString()??""); // Item : 61745
				response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, finalFees.ToString()??"");

			}
			else
			{
				// A negative sum is clamped to 0 before rounding and the credit is set to the full
				// new fee, but FINAL_FEE_COMPUTE still shows the unclamped sum, e.g. "(-20)".
				finalFees = finalweightfee + finalelechybridfee + finaltaxRatefee;
				double finalfee_beforeround = finalFees;
				if (finalFees < 0)
				{
					finalFees = 0;
					creditFees = newFees;
				}
				response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, displayFeeAmount(finalweightfee) + "+" + displayFeeAmount(finalelechybridfee) + "+" + displayFeeAmount(finaltaxRatefee) + "=" + displayFeeAmount(finalfee_beforeround));
				response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalFees.ToString()??"");
				finalFees = roundFee(finalFees);

				response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, finalFees.ToString()??"");
				response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, finalFees.ToString()??"");

				// For a credit supplement the credit is what remains of the new fee after the
				// final fee: new 100 and final 30 give 70. If the final fee is larger, e.g. new 80
				// and final 100, the -20 is added back to the new fee, making it 100, and the
				// credit becomes 0.
				if (creditSupplement)
				{
					response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees.ToString()??"");
					creditFees = newFees - finalFees;
					if (creditFees < 0)
					{
						newFees-=creditFees;
						creditFees -= creditFees;
						response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees.ToString()??"");
					}
					response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, creditFees.ToString()??"");
					response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, displayFeeAmount(finalweightfee) + "+" + displayFeeAmount(finalelechybridfee) + "+" + displayFeeAmount(finaltaxRatefee) + "=" + displayFeeAmount(finalfee_beforeround));
				}
			}

		}
		/// <summary>
		/// Formats an amount for the formula strings; a negative value keeps its minus sign and is
		/// wrapped in parentheses, e.g. -12.5 becomes "(-12.5)", while zero and positive values are
		/// shown as ToString gives them.
		/// </summary>
		private string displayFeeAmount(double feeAmount)
		{
			String displayFeeAmount = feeAmount >= 0 ? feeAmount.ToString() : "(" + feeAmount.ToString() + ")";
			return displayFeeAmount;
		}
	}
}
