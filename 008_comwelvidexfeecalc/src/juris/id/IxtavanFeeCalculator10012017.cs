/*
 * Computes Ixtavan registration fees for one vehicle as two parts: a rate chosen by fee type and a
 * second S2 rate. Each part is scaled by the rounded travel percentage, rounded, and then the two
 * are added, with every intermediate value and rate lookup key written into the VehicleFeeResponse
 * as a hand-calculation trail. getNewFees and getCreditFees use the same branch structure for the
 * new and old sides, and choose the rate lookup by passenger-car status, base jurisdiction and
 * weight above 60000. For intrastate fleets they replace the tier, travel percentage and weight.
 * calculateBaseJurisFee collects admin fee type names from supplement types, service types and
 * vehicle flags, then fetches all their amounts in one call. The two consume-credit methods read a
 * stored county credit balance and the vehicle's total fees through the FeeDriver and record the
 * smaller of the two as consumed.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;
using static com.welvidex.feecalc.constants.Jurisdictions;

namespace com.welvidex.feecalc.juris.id
{
	/// <summary>  
	/// Un modified Ixtavan  non IRP fee calculator for New,Renew,...etc transactions.
	/// </summary>
	public class IxtavanFeeCalculator10012017 : IxtavanFeeCalculator07012015
	{

		/// <summary>
		/// Shared by every method here; most messages carry the per-vehicle debugKey suffix, so one
		/// vehicle's entries can be picked out of the log.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(IxtavanFeeCalculator10012017));

		/// <summary>
		/// Writes its results only into response under NEW_* keys and returns nothing; the final
		/// figure, NEW_FEE_BEFORE_ROUND, is the sum of the two separately rounded parts.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup , VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			// Intrastate handling here applies only when the base jurisdiction is Ixtavan. The
			// credit side tests only the fleet type.
			bool isIntraState = query.getBaseJurisdiction().Equals(IXTAVAN) && fleet.CMVFleetType.equalsIgnoreCase(FleeType.IntraState);
			double percentageTravel = jurisdiction.getPercentTravelNew();
			// Default weight comes from the weight group table for this vehicle's group number and
			// jurisdiction; the intrastate branch below replaces it with the vehicle's own gross
			// weight.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			int tierSize;
			if (isIntraState)
			{
				// Intrastate vehicles take their tier from their own distance instead of the fleet
				// tier size, and travel is forced to 100 so the full rate applies; for example, a
				// Distance of 18000 gives tier 2.
				tierSize = getTierValue((decimal)vehicle.Distance);
				percentageTravel = 100d;
				maximumRegisteredWeight = vehicle.getGrossWeight();
			}
			else
			{
				tierSize = fleet.TierSize;
			}
			// Recorded before the rate branches, some of which set the same key again with the
			// same value.
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

			// Whole calendar years only; for example, a fee computation date in 2020 and model
			// year 2015 give 5, whatever the months. Only the passenger-car lookup uses this
			// value.
			int yearsInService = vehicle.getFeeComputationDateAsDate().Year - vehicle.getModelYear();
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService);
			double feeRate = 0;
            // For the base jurisdiction with a base fee computation date set (MinValue means
            // none), months becomes an inclusive count up to the registration month; for example,
            // base date March 2023 and registration February 2024 give 12*1 + (2-3) + 1 = 12.
            int months = vehicle.getMonths();
            if (query.getBaseJurisdiction() == jurisdiction.getJurisdiction())
            {
                if (query.BaseJurFeeComputationDt != DateTime.MinValue)
                {
                    months = 12 * (query.getRegYear() - query.BaseJurFeeComputationDt.Year) + (query.getRegMonth() - query.BaseJurFeeComputationDt.Month) + 1;
                }
            }

			// Only base-jurisdiction passenger cars take this path; they pass yearsInService where
			// the other lookups pass weight, and a tier of 0. Passenger cars from other
			// jurisdictions fall to the weight-based branches.
			if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getVehicleType().equalsIgnoreCase(VehicleTypes.PC))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
				// The key is the same lookup arguments concatenated in order without separators,
				// so the hand calc shows which rate row was requested; it has to be kept in step
				// with the getFeeRate call that follows.
				response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.PC + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + months + true);
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.PC, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, months, true);
            }
            else
			{
				// The tier size enters the lookup only for base-jurisdiction vehicles strictly
				// over 60000; a weight of exactly 60000 goes to the else branch with tier 0.
				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && maximumRegisteredWeight > 60000)
				{
					response.set(HandCalcKeys.NEW_TIER_SIZE, tierSize.ToString());
					response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + tierSize + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, tierSize, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
				}
				else
				{
					response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                }
			}
			response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
			logger.Debug("feeRate = " + feeRate + debugKey);

			// The second rate always uses fee type S2, tier 0 and weight, whichever branch chose
			// the first rate, so even a passenger car is looked up here by weight rather than
			// years in service.
			response.set(HandCalcKeys.NEW_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
            double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
            response.set(HandCalcKeys.NEW_FEE_RATE2, feeRate2.ToString());
			logger.Debug("feeRate2 = " + feeRate2 + debugKey);

			// The unrounded percentage is recorded first; the rounded value is what the formula
			// strings and the arithmetic below use.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			// These strings mirror the arithmetic on the next lines for display only; they must
			// change together with it.
			response.set(HandCalcKeys.NEW_FEE1_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
			response.set(HandCalcKeys.NEW_FEE2_COMPUTE, feeRate2 + "*(" + percentageTravel + "/" + 100 + ")");

			// Each part is rounded on its own before the two are added, so the total can differ
			// from rounding the sum. For example, a rate of 1000 at 40 percent gives 400 before
			// roundFee.
			double taxRateAfterRound = roundFee(feeRate * percentageTravel / 100d);
			double weightFeeAfterRound = roundFee(feeRate2 * percentageTravel / 100d);

			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxRateAfterRound.ToString());
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFeeAfterRound.ToString());

			response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxRateAfterRound + "+" + weightFeeAfterRound);
			// From here the variable holds the sum of both rounded parts, not the tax part alone.
			taxRateAfterRound += weightFeeAfterRound;

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, taxRateAfterRound.ToString());
			logger.Debug("newFees = " + taxRateAfterRound + debugKey);

			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Mirrors getNewFees for the old side with OLD_/CREDIT_ keys. It differs in using the old
		/// travel percentage and the vehicle's months with no base-date adjustment, and it skips
		/// all lookups when months is not positive.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup , VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			// As a result, an intrastate fleet gets the 100 percent, gross weight and distance
			// tier treatment here even when the base jurisdiction is not Ixtavan.
			bool isIntraState = fleet.CMVFleetType.equalsIgnoreCase(FleeType.IntraState);
			double percentageTravel = jurisdiction.getPercentTravelOld();
			double creditFee1 = 0, creditFee2 = 0;
			// Zero or negative months means no credit, and 0 is recorded further down as the
			// credit total.
			if (vehicle.getMonths() > 0)
			{
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				// Unlike the new side, this key is written before the intrastate override, so for
				// intrastate fleets it shows the table weight while the lookups below use the
				// gross weight.
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

				int tierSize;
				if (isIntraState)
				{
					tierSize = getTierValue((decimal)vehicle.Distance);
					percentageTravel = 100d;
					maximumRegisteredWeight = vehicle.getGrossWeight();
				}
				else
				{
					tierSize = fleet.TierSize;
				}

				int yearsInService = vehicle.getFeeComputationDateAsDate().Year - vehicle.getModelYear();
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService);
				double creditFeeRate = 0;

				if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getVehicleType().equalsIgnoreCase(VehicleTypes.PC))
				{
					response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.PC + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + vehicle.getMonths() + true);
					creditFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.PC, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);
				}
				else
				{
					// Same 60000 rule as the new side: the tier size is used only when strictly
					// above it and only in the base jurisdiction.
					if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && maximumRegisteredWeight > 60000)
					{
						response.set(HandCalcKeys.OLD_TIER_SIZE, tierSize.ToString());
						response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + tierSize + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
						creditFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, tierSize, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					}
					else
					{
						response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
						creditFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
					}
				}
				response.set(HandCalcKeys.CREDIT_FEE_RATE, creditFeeRate.ToString());
				logger.Debug("Credit Fee Rate = " + creditFeeRate + debugKey);

				// The S2 credit rate is looked up by weight with tier 0, as on the new side, using
				// the vehicle's months.
				response.set(HandCalcKeys.OLD_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
				double creditFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_FEE_RATE2, creditFeeRate2.ToString());
				logger.Debug("Credit Fee Rate2 = " + creditFeeRate2 + debugKey);

				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				response.set(HandCalcKeys.CREDIT_FEE1_COMPUTE, creditFeeRate + "*(" + percentageTravel + "/" + 100 + ")");
				response.set(HandCalcKeys.CREDIT_FEE2_COMPUTE, creditFeeRate2 + "*(" + percentageTravel + "/" + 100 + ")");

				// Each credit part is rounded separately before the two are summed, matching
				// getNewFees.
				creditFee1 = roundFee(creditFeeRate * percentageTravel / 100d);
				creditFee2 = roundFee(creditFeeRate2 * percentageTravel / 100d);

				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, creditFee1.ToString());
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, creditFee2.ToString());

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, creditFee1 + "+" + creditFee2);
				creditFee1 += creditFee2;
			}

			// Written on every call, outside the months check, so a vehicle with no months still
			// records a credit of 0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFee1.ToString());
			logger.Debug("creditFees = " + creditFee1 + debugKey);

			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Builds a list of admin fee type names and, if any were added, fetches their amounts into
		/// the response. Most rules are suppressed for a DELETE_VEHICLE service and for error
		/// correction at the Distance EOD level.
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

			WeightGroupBase newWeightGroup = request.getWeightGroup().getNewWeightGroup();
			Jurisdiction jurisdiction = request.getJurisdiction();

			// Each matching rule below appends one name; the finished list is passed as a whole to
			// getAdminFees.
			List<string> adminFeeTypes = new List<string>();
			Query query = request.getQuery();
			bool isAmendError = request.getQuery().TearFlag;

			// Because && binds tighter than ||, this matches any listed supplement type, a
			// COMBINED supplement with an add-vehicle service, or an error correction with an
			// add-vehicle service.
			if (supplementType.equalsIgnoreCaseOr(SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL,SupplementServiceTypes.ADD_WITH_TRANSFER)
					|| supplementType.equalsIgnoreCase(SupplementServiceTypes.COMBINED) && serviceType.equalsIgnoreCaseOr(SupplementServiceTypes.ADD_VEHICLE) || query.getFeeComputationType().equalsIgnoreCase(FeeComputationTypes.ERROR_CORRECTION) && serviceType.equalsIgnoreCaseOr(SupplementServiceTypes.ADD_VEHICLE))
			{
				// The delete check is a case-sensitive ordinal comparison, unlike the
				// equalsIgnoreCase tests around it.
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && !(query.getFeeComputationType().equalsIgnoreCase(FeeComputationTypes.ERROR_CORRECTION) && query.getEodLevel().equalsIgnoreCase("Distance")))
				{
					adminFeeTypes.Add(AdminFeeTypesInFees.AdminFee);
				}
			}

			// transfer fee
			if (supplementType.equalsIgnoreCaseOr(SupplementServiceTypes.ADD_WITH_TRANSFER) || (query.getFeeComputationType().equalsIgnoreCase(FeeComputationTypes.ERROR_CORRECTION) && serviceType.equalsIgnoreCaseOr(SupplementServiceTypes.ADD_WITH_TRANSFER)))
			{
				// Same delete and error-correction guard as the admin fee; the transfer fee is
				// added on top of it, so an add-with-transfer gets both.
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && !(query.getFeeComputationType().equalsIgnoreCase(FeeComputationTypes.ERROR_CORRECTION) && query.getEodLevel().equalsIgnoreCase("Distance")))
				{
					adminFeeTypes.Add(AdminFeeTypesInFees.TransferFee);
				}
			}

			// cab card fee
			if (supplementType.equalsIgnoreCaseOr(SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_STICKER, SupplementServiceTypes.WEIGHT_CHANGE)
					|| (newVehicle.getCabCardIssueDt() == DateTime.MinValue && (serviceType.equalsIgnoreCaseOr(SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.VINCORT) || serviceType.equalsIgnoreCaseOr(SupplementServiceTypes.AMEND_VEHICLE)) && (!supplementType.equalsIgnoreCaseOr(SupplementServiceTypes.RENEWAL))))
			{
				// Reached for duplicate or weight-change supplements, or for amend-type services
				// outside renewal when the vehicle has no cab card issue date yet (MinValue).
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && !(query.getFeeComputationType().equalsIgnoreCase(FeeComputationTypes.ERROR_CORRECTION) && query.getEodLevel().equalsIgnoreCase("Distance")))
				{
					adminFeeTypes.Add(AdminFeeTypesInFees.CabCard);
				}
			}

			// plate fee or double plate fee
			if (newVehicle.NewPlateF == "Y" && (supplementType.equalsIgnoreCaseOr(SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.ADD_WITH_TRANSFER) || (supplementType.equalsIgnoreCase(SupplementServiceTypes.COMBINED) && serviceType.equalsIgnoreCaseOr(SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))))
			{
				// Only an exact "Y" in NewPlateF reaches here. Unlike the other rules there is no
				// delete-service check, only the error-correction guard, and TR vehicles get a
				// single plate fee while every other type gets the double fee.
				if (!(query.getFeeComputationType().equalsIgnoreCase(FeeComputationTypes.ERROR_CORRECTION) && query.getEodLevel().equalsIgnoreCase("Distance")))
				{
					if (newVehicle.getVehicleType().equalsIgnoreCaseOr(VehicleTypes.TR))
					{
						adminFeeTypes.Add(AdminFeeTypesInFees.PlateFee);
					}
					else
					{
						adminFeeTypes.Add(AdminFeeTypesInFees.DoublePlateFee);
					}
				}
			}

			// sticker fee or double sticker fee
			if ((newVehicle.NewPlateF == "Y" || newVehicle.NewStickerFlag == "Y") && (supplementType.equalsIgnoreCaseOr(SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_STICKER)))
			{
				// Applies only to duplicate plate or sticker supplements and is skipped when the
				// sticker fee is overridden with "Y"; as with plates, TR gets the single fee and
				// all others the double fee.
				if (newVehicle.OverrideStickerFee != "Y")
				{
					if (!(query.getFeeComputationType().equalsIgnoreCase(FeeComputationTypes.ERROR_CORRECTION) && query.getEodLevel().equalsIgnoreCase("Distance")))
					{
						if (newVehicle.getVehicleType().equalsIgnoreCaseOr(VehicleTypes.TR))
						{
							adminFeeTypes.Add(AdminFeeTypesInFees.StickerFee);
						}
						else
						{
							adminFeeTypes.Add(AdminFeeTypesInFees.DoubleStickerFee);
						}
					}
				}
			}

			// project choice fee
			if (supplementType.equalsIgnoreCaseOr(SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL,SupplementServiceTypes.ADD_WITH_TRANSFER) || (supplementType.equalsIgnoreCase(SupplementServiceTypes.COMBINED) && serviceType.equalsIgnoreCaseOr(SupplementServiceTypes.ADD_VEHICLE) || query.getFeeComputationType().equalsIgnoreCase(FeeComputationTypes.ERROR_CORRECTION) && serviceType.equalsIgnoreCaseOr(SupplementServiceTypes.ADD_VEHICLE)))
			{
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && !(query.getFeeComputationType().equalsIgnoreCase(FeeComputationTypes.ERROR_CORRECTION) && query.getEodLevel().equalsIgnoreCase("Distance")))
				{
					// Uses the new weight group table weight, not the gross weight, so intrastate
					// status does not change this test; 60000 qualifies, 60001 does not.
					int maximumRegisteredWeight = newWeightGroup.getWeight(newVehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (maximumRegisteredWeight <= 60000)
					{ // Heavy voids out project choice
						adminFeeTypes.Add(AdminFeeTypesInFees.ProjectChoice);
					}
				}
			}

			// TA fee
			if (newVehicle.TearInd == "Y" || request.getQuery().TearFlag)
			{
				// Triggered by the vehicle's TearInd or the query's TearFlag, and suppressed by an
				// OverrideTAFee of "Y", a delete service or an error correction at the Distance
				// EOD level.
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && newVehicle.OverrideTAFee != "Y" && !(query.getFeeComputationType().equalsIgnoreCase(FeeComputationTypes.ERROR_CORRECTION) && query.getEodLevel().equalsIgnoreCase("Distance")))
				{
					adminFeeTypes.Add(AdminFeeTypesInFees.TAFees);
				}
			}

			// When no rule matched, setAdminFeeMap is not called and the response keeps whatever
			// admin map it already had.
			if (adminFeeTypes != null && !adminFeeTypes.Equals("") && adminFeeTypes.Count != 0)
			{
				// All amounts come from one call keyed by fee type name, for jurisdiction PELLAVEL
				// and the bill receipt date as year and month.
				Dictionary<string, decimal> adminFeeAmountsMap = getAdminFees(adminFeeTypes, PELLAVEL, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
				logger.Debug("AdminFeeMap = " + adminFeeAmountsMap);
				response.setAdminFeeMap(adminFeeAmountsMap);
			}
		}

		/// <summary>
		/// Credit on delete is allowed when the configured base jurisdiction is Ixtavan or when
		/// foreign stored credit is enabled.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			if (Settings.BaseJur.equalsIgnoreCase(IXTAVAN) || Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}

			return false;
		}


		/// <summary>
		/// Records as consumed the smaller of the vehicle's county credit balance and its total
		/// fees. For example, a balance of 150 against fees of 90 consumes 90, and a balance of 50
		/// consumes 50. The supplement and service types are only logged.
		/// </summary>
		public override void consumeCreditFee(VehicleFeeRequest request)
		{
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);

			decimal consumeCreditFee = 0;

			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();

			FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
			// Both reads use the same key of carrier account, fleet, registration year and month,
			// supplement number and vehicle id.
			decimal balCountyCreditFee = feeDriver.getCountyCreditVehSup(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()));
			decimal totalFees = feeDriver.getTotalVehFees(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()));
			// With no positive balance nothing is written back.
			if (balCountyCreditFee > 0)
			{
				// Capping at totalFees keeps the consumed amount from exceeding what the vehicle
				// owes; the second amount passed to the update is always zero.
				consumeCreditFee = totalFees >= balCountyCreditFee ? balCountyCreditFee : totalFees;
				feeDriver.updateVehSuppForExternalCredit(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
						request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()), consumeCreditFee, decimal.Zero);
			}
			logger.Debug("EXIT");
		}


		/// <summary>
		/// Same calculation as consumeCreditFee, but each read and the update use the
		/// error-correction variants with the correction id added to the key.
		/// </summary>
		public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request)
		{
			logger.Debug("ENTRY");
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();
			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);

			decimal consumeCreditFee = 0;

			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();

			FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();

			decimal balCountyCreditFee = feeDriver.getCountyCreditVehSupForErrorCorrection(request.getQuery().getCarrierAccountNumber(),
				request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(),
				request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()),request.getQuery().getCorUid());

			decimal totalFees = feeDriver.getTotalVehFeesForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(),
				request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(),
				Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid());
			if (balCountyCreditFee > 0)
			{
				// Same minimum rule: for a balance of 200 and fees of 120, 120 is consumed.
				consumeCreditFee = totalFees >= balCountyCreditFee ? balCountyCreditFee : totalFees;
				feeDriver.updateVehSuppForExternalCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(),
						request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid(),
						consumeCreditFee, decimal.Zero);
			}
			logger.Debug("EXIT");
		}

		/// <summary>
		/// Upper-inclusive bands: up to 7500 gives 1, up to 20000 gives 2, up to 35000 gives 3, up
		/// to 50000 gives 4, and above that 5. Zero or negative distance stays 0, so 7500 gives 1
		/// and 7500.01 gives 2.
		/// </summary>
		protected int getTierValue(decimal mlg)
		{
			int tierValue = 0;
			if (mlg > decimal.Zero && mlg <= new decimal(7500))
			{
				tierValue = 1;
			}
			else if (mlg > new decimal(7500) && mlg <= new decimal(20000))
			{
				tierValue = 2;
			}
			else if (mlg > new decimal(20000) && mlg <= new decimal(35000))
			{
				tierValue = 3;
			}
			else if (mlg > new decimal(35000) && mlg <= new decimal(50000))
			{
				tierValue = 4;
			}
			else if (mlg > new decimal(50000))
			{
				tierValue = 5;
			}
			return tierValue;
		}
	}

}
