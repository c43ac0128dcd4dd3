/*
 * Computes an Indiana new-registration fee and a credit fee for a vehicle by overriding two
 * methods of IndianaFeeCalculator07012014, and uses inherited helpers for rate lookup, fee and
 * vehicle type selection, and percentage rounding. Each method reads the vehicle's maximum gross
 * weight from a weight group and looks up a registration rate and, for most vehicle types, an
 * ownership tax rate. It then prorates their sum by the jurisdiction's percentage of travel. Every
 * input, lookup key, rate and formula is written into the shared VehicleFeeResponse under
 * HandCalcKeys entries, so the response carries a hand-calculation trail. Neither method returns a
 * value; the unrounded result is stored as the before-round entry.
 */
namespace com.welvidex.feecalc.juris.in1
{
	using Query = com.welvidex.feecalc.busobj.Query;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using FeeTypes = com.welvidex.feecalc.constants.FeeTypes;
	using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
	using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
	using TnRVehicleTypes = com.welvidex.feecalc.constants.TnRVehicleTypes;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;
	using ILog = com.welvidex.feecalc.util.ILog;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;
	using System;

	/// <summary>
	/// Only getNewFees and getCreditFees are defined here; getFeeRate, getFeeType, getVehicleType,
	/// roundPercentageTravel and debugKey are inherited.
	/// </summary>
	public class IndianaFeeCalculator11012015 : IndianaFeeCalculator07012014
	{
		/// <summary>
		/// Static logger shared by all instances; each debug line ends with the debugKey value so
		/// lines for one vehicle and jurisdiction can be grouped.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(IndianaFeeCalculator11012015));

		/// <summary>
		/// Fills the NEW_* entries of response and stores (feeRate + taxFeeRate) * percentTravelNew
		/// / 100 under NEW_FEE_BEFORE_ROUND. Unlike getCreditFees it does not test the vehicle's
		/// months first, so a vehicle with zero months still goes through the rate lookup.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string assetsKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + assetsKey);
			logger.Debug("Query = " + query + assetsKey);
			logger.Debug("FleetBase = " + fleet + assetsKey);
			logger.Debug("Jurisdiction = " + jurisdiction + assetsKey);
			logger.Debug("WeightGroup = " + weightGroup + assetsKey);
			logger.Debug("VehicleBase = " + vehicle + assetsKey);
			double feeRate = 0.0;
			double taxFeeRate = 0.0;

			// The weight is taken from the weight group by the vehicle's group number and this
			// jurisdiction, and the same value feeds every rate lookup and lookup key below.
			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());

			logger.Debug("maximumRegisteredWeight = " + maxGrossWeight + assetsKey);
			double percentageTravel = jurisdiction.getPercentTravelNew();
			// The raw percentage is recorded before roundPercentageTravel replaces it, so the
			// response holds both the entered value and, inside NEW_FEE_COMPUTE, the rounded value
			// actually used.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			//  Vehicle Weight Check for Change in VehicleWeight Group List JIRA 3150
			string supplementType = query.getSupplementType();
			// The flag is raised only when the supplement type is AMEND_VEHICLE, or is COMBINED
			// while this response's service type is AMEND_VEHICLE, and the old vehicle's weight
			// from the old weight group differs from the maximum gross weight just computed.
			bool isAmendVehicle = false;
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				int newVehicleWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(),jurisdiction.getJurisdiction());
				if (newVehicleWeight != maxGrossWeight)
				{
					isAmendVehicle = true;
				}
			}

			// FeeRate
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// For BS vehicles only the registration rate is looked up; taxFeeRate stays 0.0
				// and no ownership tax key or value is written. The key string is built from the
				// same arguments, in the same order, as the getFeeRate call, so the lookup can be
				// reproduced from the response; the trailing bool is appended through string
				// concatenation as "True".
				response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_FEE_RATE, feeRate + "");
				logger.Debug("feeRate = " + feeRate + assetsKey);
			}
			else
			{
				//defect 363 Tow 
				if ((query.getBaseJurisdiction() == Jurisdictions.NEW_YORK) && ((StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW)) || ((!string.IsNullOrEmpty(vehicle.SpecialUseField)) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W"))))
				{

					// Tow case: the base jurisdiction is Jurisdictions.NEW_YORK and either the
					// mainframe body style matches TnRVehicleTypes.TOW or the non-empty special
					// use field matches "W". The fee and vehicle types are then fixed, TF with WR
					// for the rate and CF with WR for the tax, instead of being derived from the
					// vehicle.
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE, feeRate + "");
					logger.Debug("feeRate = " + feeRate + assetsKey);

					//taxFeeRate
					response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
					taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, taxFeeRate + "");
					logger.Debug("taxFeeRate = " + taxFeeRate);
				}
				else
				{
					// FeeRate
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
					// Default case: getFeeType(vehicle, false) gives the registration fee type and
					// getFeeType(vehicle, true) the ownership tax fee type. The other lookup
					// arguments are the fixed zeros, CarrierTypes.ALL and CommadityClasses.A, plus
					// computation date, weight, months and true.
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_FEE_RATE, feeRate + "");
					logger.Debug("feeRate = " + feeRate + assetsKey);

					//taxFeeRate
					response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
					taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, taxFeeRate + "");
					logger.Debug("taxFeeRate = " + taxFeeRate);
				}
			}

			// The formula string uses the rounded percentage. For example, feeRate 120, taxFeeRate
			// 30 and percentage 40 give "(120+30)*(40/100)" and newFees = 150 * 40 / 100 = 60.
			// Dividing by 100d keeps the result a double, and no rounding is applied here.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + taxFeeRate + ")*(" + percentageTravel + "/" + 100 + ")");
			double newFees = (feeRate + taxFeeRate) * percentageTravel / 100d;

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + assetsKey);

			logger.Debug("VehicleFeeResponse = " + response + assetsKey);
			logger.Debug("EXIT" + assetsKey);
		}

		/// <summary>
		/// Credit-side counterpart of getNewFees: it writes the OLD_* and CREDIT_* entries and
		/// prorates by percentTravelOld. When the vehicle's months are zero or negative, the
		/// weight, rate and formula entries are not written and CREDIT_FEE_BEFORE_ROUND is set to
		/// 0.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{

			string assetsKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + assetsKey);
			logger.Debug("Query = " + query + assetsKey);
			logger.Debug("FleetBase = " + fleet + assetsKey);
			logger.Debug("Jurisdiction = " + jurisdiction + assetsKey);
			logger.Debug("WeightGroup = " + weightGroup + assetsKey);
			logger.Debug("VehicleBase = " + vehicle + assetsKey);
			double oldFees = 0.0;

			// A credit is computed only for a positive month count, so no rate lookup runs for
			// zero months.
			if (vehicle.getMonths() > 0)
			{
				double feeRate = 0.0;
				double taxFeeRate = 0.0;

				int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());

				logger.Debug("maximumRegisteredWeight = " + maxGrossWeight + assetsKey);

				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				//  Vehicle Weight Check for Change in VehicleWeight Group List JIRA 3150
				string supplementType = query.getSupplementType();
				bool isAmendVehicle = false;

				if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					// Here both weights come from the response: the new vehicle's weight from
					// getWeightGroup() and the old vehicle's from getOldWeightGroup(). This
					// method's weightGroup parameter is not used in this comparison.
					int newVehicleWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(),jurisdiction.getJurisdiction());
					int oldVehicleWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(),jurisdiction.getJurisdiction());
					if (oldVehicleWeight != newVehicleWeight)
					{
						isAmendVehicle = true;
					}
				}

				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{

					response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);

					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate + "");
					logger.Debug("feeRate = " + feeRate + assetsKey);

					// On this BS credit path OLD_OWNERSHIP_TAX_FEE is still written, as 0, while
					// OLD_OWNERSHIP_TAX_FEE_KEY is not. The new-fee BS path writes neither.
					response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate + "");
					logger.Debug("taxFeeRate = " + taxFeeRate);
				}
				else
				{
					//defect 363 Tow
					if ((query.getBaseJurisdiction() == Jurisdictions.NEW_YORK) && ((StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW)) || ((!string.IsNullOrEmpty(vehicle.SpecialUseField)) && StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W"))))
					{
						// Same tow test and fixed TF/WR and CF/WR types as in getNewFees, written
						// under the CREDIT_FEE_RATE and OLD_OWNERSHIP_TAX_FEE keys.
						response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate + "");
						logger.Debug("feeRate = " + feeRate + assetsKey);

						//taxFeeRate
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.WR + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
						taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate + "");
						logger.Debug("taxFeeRate = " + taxFeeRate);
					}
					else
					{
						// FeeRate
						response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
						feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate + "");
						logger.Debug("feeRate = " + feeRate + assetsKey);

						//taxFeeRate
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
						taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
						response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate + "");
						logger.Debug("taxFeeRate = " + taxFeeRate);
					}
				}

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + taxFeeRate + ")*(" + percentageTravel + "/" + 100 + ")");
				// Same proration as the new fee; for example, feeRate 80, taxFeeRate 20 and
				// percentage 25 give oldFees = 100 * 25 / 100 = 25.
				oldFees = (feeRate + taxFeeRate) * percentageTravel / 100d;
			}
			// Written outside the months check, so the credit before-round entry is present, as 0,
			// even when no credit was computed.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("oldFees = " + oldFees + assetsKey);
			logger.Debug("VehicleFeeResponse = " + response + assetsKey);
			logger.Debug("EXIT" + assetsKey);

		}

	}

}
