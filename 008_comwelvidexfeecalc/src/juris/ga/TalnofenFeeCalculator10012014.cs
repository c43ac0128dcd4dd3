/*
 * Computes the prorated new-registration fee and the credit fee for one vehicle in one
 * jurisdiction, writing each intermediate value to the response under HandCalcKeys so that the
 * calculation can be traced step by step. Both methods follow the same path. They look up the
 * maximum registered weight and round the jurisdiction's percent of travel. They look up a weight
 * fee rate and an ad valorem rate through getFeeRate, scale each rate by percent/100 and round it.
 * Finally they add the two rounded parts and store that sum under a before-round key. Bus (BS)
 * vehicles take a separate branch with a different weight-rate lookup and no restricted-fleet
 * path. getCreditFees also derives its own month count and skips everything when that count is not
 * positive.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.juris.ga
{
	/// <summary>
	/// The base calculator class for Talnofen.
	/// </summary>
	public class TalnofenFeeCalculator10012014 : TalnofenFeeCalculator01012014
	{
		/// <summary>
		/// Shared by every instance; debug output is suffixed with the vehicle/jurisdiction key
		/// from debugKey, so entries from different vehicles can be told apart.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(TalnofenFeeCalculator10012014));

		/// <summary>
		/// Calculates the new fees.
		/// </summary>
		/// <param name="query">The query.</param>
		/// <param name="fleet">The fleet.</param>
		/// <param name="jurisdiction">The jurisdiction.</param>
		/// <param name="weightGroup">The weight group.</param>
		/// <param name="vehicle">The vehicle.</param>
		/// <param name="response">The response.</param>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);

			logger.Debug("Query = " + query?.ToString() + key);
			logger.Debug("FleetBase = " + fleet?.ToString() + key);
			logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + key);
			logger.Debug("WeightGroup = " + weightGroup?.ToString() + key);
			logger.Debug("VehicleBase = " + vehicle?.ToString() + key);

			// The weight comes from the vehicle's weight group number for this jurisdiction and
			// feeds both rate lookups below as well as their recorded keys.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + key);

			double percentageMiles = jurisdiction.getPercentTravelNew();
			// The raw percent is recorded before rounding, while the rounded value is the one used
			// in every fee computation and compute string below.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageMiles.ToString() ?? "");
			percentageMiles = roundPercentageTravel(percentageMiles);
			logger.Debug("After rounding Mileage Percentage = " + percentageMiles.ToString());

			// Non-bus vehicles pass the fleet's carrier type and true to the weight-rate lookup
			// and may use the restricted-fleet fee.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// finalWeightFee stays 0 when neither weight-fee condition below applies, so only
				// the ad valorem part contributes to the total.
				double weightFee = 0.0;
				double advaloremFee = 0.0;
				double finalWeightFee = 0.0;

				// A weight fee is prorated here for any non-base jurisdiction, or for the base
				// jurisdiction when the fleet's CMV type is "I".
				if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction() || (StringUtils.isNotBlank(fleet.CMVFleetType) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I")))
				{
					// The recorded key concatenates the same arguments, in the same order, as the
					// getFeeRate call on the next line. Any change to the lookup arguments has to
					// be mirrored here, or the hand-calc trail no longer matches the rate used.
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + getCareerType(fleet) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString() ?? "");
					logger.Debug("feeRate = " + weightFee.ToString() + key);
					response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, weightFee.ToString() + "*(" + percentageMiles.ToString() + "/" + 100.ToString() + ")");
					// Example: a rate of 500 with a rounded percent of 40 gives 500 * 40 / 100 =
					// 200 before rounding.
					finalWeightFee = (weightFee * percentageMiles) / 100;

				}

				// For the base jurisdiction with fleet type exactly "R", the "I" test above fails,
				// so for TK and TR vehicles the restricted fee is the only weight fee. Other
				// vehicle types in that case keep a weight fee of 0.
				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && fleet.CMVFleetType == "R")
				{
					if (vehicle.getVehicleType() == VehicleTypes.TK || vehicle.getVehicleType() == VehicleTypes.TR)
					{
						finalWeightFee = getNewRestrictedFee(query, fleet, jurisdiction, weightGroup, vehicle, response);
					}
				}
				// The unrounded value is stored first, so the trail shows both the value before
				// and after roundFee.
				response.set(HandCalcKeys.NEW_WGT_FEE, finalWeightFee.ToString() ?? "");
				finalWeightFee = roundFee(finalWeightFee);
				response.set(HandCalcKeys.NEW_WGT_FEE_AFTER_ROUND, finalWeightFee.ToString() ?? "");

				//Advalor fee
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				advaloremFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, advaloremFee.ToString() ?? "");
				logger.Debug("feeRate = " + advaloremFee.ToString() + key);

				response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, advaloremFee.ToString() + "*(" + percentageMiles.ToString() + "/" + 100.ToString() + ")");
				double finalAdvaloremFee = (advaloremFee * percentageMiles) / 100;
				response.set(HandCalcKeys.NEW_ADVALOREM_FEE, finalAdvaloremFee.ToString() ?? "");
				finalAdvaloremFee = roundFee(finalAdvaloremFee);
				response.set(HandCalcKeys.NEW_ADVALOREM_FEE_AFTER_ROUND, finalAdvaloremFee.ToString() ?? "");

				// The total adds the already-rounded parts. For example, 200.00 + 35.00 gives
				// 235.00, which is stored under the before-round key without being rounded here.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, finalWeightFee.ToString() + "+" + finalAdvaloremFee.ToString());
				double newFees = finalWeightFee + finalAdvaloremFee;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
				logger.Debug("newFees = " + newFees.ToString() + key);
				logger.Debug("VehicleFeeResponse = " + response?.ToString() + key);
				logger.Debug("EXIT" + key);
			}
			else
			{
				// Bus branch: there is no restricted-fleet check, so at the base jurisdiction with
				// a fleet type other than "I" the weight fee stays 0.
				double weightFee = 0.0;
				double advaloremFee = 0.0;
				double finalWeightFee = 0.0;


				// Bus weight rates are looked up with carrier ALL and flag false. Proration and
				// rounding happen inside this block, so the three NEW_WGT_FEE keys are written
				// only when it runs.
				if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction() || (StringUtils.isNotBlank(fleet.CMVFleetType) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I")))
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + false.ToString());
					weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), false);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString() ?? "");
					logger.Debug("feeRate = " + weightFee.ToString() + key);

					double finalFee = weightFee;
					logger.Debug("weightFee = " + finalFee.ToString());
					response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, finalFee.ToString() + "*(" + percentageMiles.ToString() + "/" + 100.ToString() + ")");
					finalWeightFee = (finalFee * percentageMiles) / 100;
					response.set(HandCalcKeys.NEW_WGT_FEE, finalWeightFee.ToString() ?? "");
					finalWeightFee = roundFee(finalWeightFee);
					response.set(HandCalcKeys.NEW_WGT_FEE_AFTER_ROUND, finalWeightFee.ToString() ?? "");
				}
				// The ad valorem lookup is identical to the non-bus branch, flag true included, so
				// only the weight fee differs between buses and other vehicles.
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				advaloremFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, advaloremFee.ToString() ?? "");
				logger.Debug("feeRate = " + advaloremFee.ToString() + key);
				response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, advaloremFee.ToString() + "*(" + percentageMiles.ToString() + "/" + 100.ToString() + ")");
				double finalAdvaloremFee = (advaloremFee * percentageMiles) / 100;
				response.set(HandCalcKeys.NEW_ADVALOREM_FEE, finalAdvaloremFee.ToString() ?? "");
				finalAdvaloremFee = roundFee(finalAdvaloremFee);
				response.set(HandCalcKeys.NEW_ADVALOREM_FEE_AFTER_ROUND, finalAdvaloremFee.ToString() ?? "");

				// When the block above was skipped, the compute string reads "0+" followed by the
				// rounded ad valorem fee.
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, finalWeightFee.ToString() + "+" + finalAdvaloremFee.ToString());
				double newFees = finalWeightFee + finalAdvaloremFee;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
				logger.Debug("newFees = " + newFees.ToString() + key);
				logger.Debug("VehicleFeeResponse = " + response?.ToString() + key);
				logger.Debug("EXIT" + key);
			}
		}

		/// <summary>
		/// Gets the credit fee.
		/// </summary>
		/// <param name="query">The query.</param>
		/// <param name="fleet">The fleet.</param>
		/// <param name="jurisdiction">The jurisdiction.</param>
		/// <param name="weightGroup">The weight group.</param>
		/// <param name="vehicle">The vehicle.</param>
		/// <param name="response">The response.</param>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Mirrors getNewFees, but uses the old percent of travel, writes OLD_ keys and prices
			// a month count worked out here instead of the vehicle's own.
			string key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);

			logger.Debug("Query = " + query?.ToString() + key);
			logger.Debug("FleetBase = " + fleet?.ToString() + key);
			logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + key);
			logger.Debug("WeightGroup = " + weightGroup?.ToString() + key);
			logger.Debug("VehicleBase = " + vehicle?.ToString() + key);

			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + key);

			// The old-side percent is used, so the credit is prorated by the previous travel share
			// rather than the new one.
			double percentageMiles = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageMiles.ToString() ?? "");
			percentageMiles = roundPercentageTravel(percentageMiles);
			logger.Debug("After rounding Mileage Percentage = " + percentageMiles.ToString());

			// For a deleted vehicle, months run from the fee computation month to the fleet expiry
			// month. Example: expiry in month 6 of the year after a computation month of 10 gives
			// (Y+1)*12+6 − (Y*12+10) = 8. Every other service type uses vehicle.getMonths().
			int months = 0;
			if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), new string[] { SupplementServiceTypes.DELETE_VEHICLE }))
			{
				months = fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth() - (vehicle.getFeeComputationDateAsDate().Year * 12 + vehicle.getFeeComputationDateAsDate().Month);
			}
			else
			{
				months = vehicle.getMonths();
			}
			// With zero or negative months, nothing beyond the weight and percent entries is
			// written, so no credit keys are set on the response.
			if (months > 0)
			{
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{

					double weightFee = 0.0;
					double advaloremFee = 0.0;
					double finalWeightFee = 0.0;

					if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction() || (StringUtils.isNotBlank(fleet.CMVFleetType) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I")))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + getCareerType(fleet) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + months.ToString() + true.ToString());
						// The derived months replace vehicle.getMonths() in both the lookup and
						// its recorded key, so a deletion is priced on the months left to expiry.
						weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString() ?? "");

						logger.Debug("feeRate = " + weightFee.ToString() + key);
						response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, weightFee.ToString() + "*(" + percentageMiles.ToString() + "/" + 100.ToString() + ")");
						finalWeightFee = (weightFee * percentageMiles) / 100;
					}

					// This check reads the supplement type from the query with an exact Equals,
					// while the month rule above reads the response's service type. On a deletion
					// the restricted credit is skipped, so a base-jurisdiction "R" TK/TR vehicle
					// gets a weight credit of 0.
					if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && fleet.CMVFleetType == "R" && !query.getSupplementType().Equals(SupplementServiceTypes.DELETE_VEHICLE))
					{
						if (vehicle.getVehicleType() == VehicleTypes.TK || vehicle.getVehicleType() == VehicleTypes.TR)
						{
							finalWeightFee = getOldRestrictedFee(query, fleet, jurisdiction, weightGroup, vehicle, response);
						}
					}
					// Stored unrounded, then rounded, matching the new-fee trail, so old and new
					// entries can be compared step for step.
					response.set(HandCalcKeys.OLD_WGT_FEE, finalWeightFee.ToString() ?? "");
					finalWeightFee = roundFee(finalWeightFee);
					response.set(HandCalcKeys.OLD_WGT_FEE_AFTER_ROUND, finalWeightFee.ToString() ?? "");

					// As in getNewFees, ad valorem credit uses the fixed AF/AA/ALL lookup, here
					// with the derived month count.
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + months.ToString() + true.ToString());
					advaloremFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, advaloremFee.ToString() ?? "");
					logger.Debug("feeRate = " + advaloremFee.ToString() + key);

					response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, advaloremFee.ToString() + "*(" + percentageMiles.ToString() + "/" + 100.ToString() + ")");
					double finalAdvaloremFee = (advaloremFee * percentageMiles) / 100;
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE, finalAdvaloremFee.ToString() ?? "");
					finalAdvaloremFee = roundFee(finalAdvaloremFee);
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE_AFTER_ROUND, finalAdvaloremFee.ToString() ?? "");


					response.set(HandCalcKeys.OLD_FEE_COMPUTE, finalWeightFee.ToString() + "+" + finalAdvaloremFee.ToString());
					// The sum of the rounded weight and ad valorem credits is stored under
					// CREDIT_FEE_BEFORE_ROUND, not under a NEW_ key, despite the local variable's
					// name.
					double newFees = finalWeightFee + finalAdvaloremFee;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
					logger.Debug("newFees = " + newFees.ToString() + key);
					logger.Debug("VehicleFeeResponse = " + response?.ToString() + key);
					logger.Debug("EXIT" + key);
				}
				else
				{
					// Bus credit branch: like the new-fee bus branch, it has no restricted path
					// and uses carrier ALL with flag false for the weight rate.
					double weightFee = 0.0;
					double advaloremFee = 0.0;
					double finalWeightFee = 0.0;

					if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction() || (StringUtils.isNotBlank(fleet.CMVFleetType) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "I")))
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + months.ToString() + false.ToString());
						weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString() ?? "");
						logger.Debug("feeRate = " + weightFee.ToString() + key);

						double finalFee = weightFee;
						logger.Debug("weightFee = " + finalFee.ToString());
						response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, finalFee.ToString() + "*(" + percentageMiles.ToString() + "/" + 100.ToString() + ")");
						finalWeightFee = (finalFee * percentageMiles) / 100;
						response.set(HandCalcKeys.OLD_WGT_FEE, finalWeightFee.ToString() ?? "");
						finalWeightFee = roundFee(finalWeightFee);
						response.set(HandCalcKeys.OLD_WGT_FEE_AFTER_ROUND, finalWeightFee.ToString() ?? "");
					}
					// The ad valorem credit is always computed for buses whenever months are
					// positive, even when the weight credit block was skipped.
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + months.ToString() + true.ToString());
					advaloremFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
					response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, advaloremFee.ToString() ?? "");
					logger.Debug("feeRate = " + advaloremFee.ToString() + key);
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, advaloremFee.ToString() + "*(" + percentageMiles.ToString() + "/" + 100.ToString() + ")");
					double finalAdvaloremFee = (advaloremFee * percentageMiles) / 100;
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE, finalAdvaloremFee.ToString() ?? "");
					finalAdvaloremFee = roundFee(finalAdvaloremFee);
					response.set(HandCalcKeys.OLD_ADVALOREM_FEE_AFTER_ROUND, finalAdvaloremFee.ToString() ?? "");

					// The total is stored under CREDIT_FEE_BEFORE_ROUND, as in the non-bus branch,
					// so callers read the credit from one key whatever the vehicle type.
					response.set(HandCalcKeys.OLD_FEE_COMPUTE, finalWeightFee.ToString() + "+" + finalAdvaloremFee.ToString());
					double newFees = finalWeightFee + finalAdvaloremFee;
					response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
					logger.Debug("newFees = " + newFees.ToString() + key);
					logger.Debug("VehicleFeeResponse = " + response?.ToString() + key);
					logger.Debug("EXIT" + key);
				}
			}
		}
	}
}
