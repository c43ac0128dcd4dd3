/*
 * Works out Synevel registration charges for one vehicle supplement by overriding the fee steps of
 * the inherited calculator. Administrative fee types are chosen from the supplement type, the
 * service type and the vehicle's flags, then priced together in one lookup keyed by the bill
 * receipt month. New-vehicle and credit fees are each built from registration, age and weight
 * rates, scaled by the rounded percentage of travel and rounded one at a time. Trailers get a flat
 * fee instead. Every step writes its rates, lookup keys and formula strings into the response
 * under hand-calculation keys, and two methods apply stored credit to the vehicle's fees through
 * the fee driver.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.mt
{
	// State - Synevel Rates as per Rate Table as of 01/01/2015

	public class SynevelFeeCalculator01012015 : SynevelFeeCalculator07012006
	{
		/// <summary>
		/// One static logger shared by all instances, used only for entry, exit and value tracing.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SynevelFeeCalculator01012015));
		/// <summary>
		/// Chooses which Synevel administrative fees apply to the supplement and service type, then
		/// prices them by bill receipt month into the response.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");

			String supplementType = request.getSupplementType();
			String serviceType = request.getVehicleFee().getServiceType();

			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);

			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
			VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
			FleetBase fleet = request.getFleetFee().getNewFleet();
			List<String> adminFeeList = new List<String>();

			// The bill-level tear flag; the TA fee check further down also accepts the vehicle's
			// own TearInd.
			bool billTearInd = request.getQuery().TearFlag;

			// A cab card is considered for any listed supplement type, or for COMBINED only when
			// the service is an amend or add; all of these comparisons ignore case.
			if (StringUtils.equalsIgnoreCaseOr(supplementType,
					SupplementServiceTypes.NEW_REGISTRANT,
					SupplementServiceTypes.NFL,
				   SupplementServiceTypes.ADD_VEHICLE,
					SupplementServiceTypes.RENEWAL,
					SupplementServiceTypes.ADD_JURISDICTION,
					SupplementServiceTypes.ADD_WITH_TRANSFER,
					SupplementServiceTypes.AMEND_VEHICLE,
					SupplementServiceTypes.AMEND_VEHICLE,
					SupplementServiceTypes.AME,
					SupplementServiceTypes.CHANGE_CARRIER_TYPE,
					SupplementServiceTypes.DUPLICATE_PLATE,
					SupplementServiceTypes.DUPLICATE_CAB_CARD,
					SupplementServiceTypes.WEIGHT_CHANGE,
					SupplementServiceTypes.VINCOR,
					SupplementServiceTypes.NAME_CHANGE,
					SupplementServiceTypes.FLEET_TRANSFER,
					SupplementServiceTypes.DUPLICATE_STICKER,
					FeeComputationTypes.ERROR_CORRECTION,
					FeeComputationTypes.ERROR_CORRECTION_UNDO)
					 || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
					&& StringUtils.equalsIgnoreCaseOr(serviceType,
					SupplementServiceTypes.AMEND_VEHICLE,
					SupplementServiceTypes.AME,
					SupplementServiceTypes.ADD_VEHICLE)))
			{

				// Uses ordinal String.Equals, so this delete check is case-sensitive, and a null
				// service type does not match and goes on to the next check.
				if (!SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType))
				{
					// Renewal or amend pairs are charged a cab card only when none has been issued
					// yet, which DateTime.MinValue marks. For example, RENEWAL with RENEWAL and a
					// set issue date adds nothing, while the same pair with MinValue adds the cab
					// card.
					if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL,
						SupplementServiceTypes.AMEND_VEHICLE,
						SupplementServiceTypes.AME,
						SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType,
						SupplementServiceTypes.RENEWAL,
						SupplementServiceTypes.AMEND_VEHICLE,
						SupplementServiceTypes.AME))
						|| newVehicle.getCabCardIssueDt() == DateTime.MinValue)
					{
						adminFeeList.Add(AdminFeeTypesInFees.CabCard);
					}
				}
			}

			// Flags are compared to the exact string "Y", so "y" or null count as no new plate.
			if (newVehicle.NewPlateF == "Y")
			{
				// The plate fee applies to new registrations, duplicate plates and vehicle adds,
				// to renewal or COMBINED supplements whose service amends or adds a vehicle, and
				// to plain amend and error-correction supplements.
				if ((StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT,
					SupplementServiceTypes.NFL,
					SupplementServiceTypes.DUPLICATE_PLATE,
					SupplementServiceTypes.ADD_WITH_TRANSFER,
					SupplementServiceTypes.ADD_VEHICLE)
					|| (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL)
					&& StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE,
						SupplementServiceTypes.AME,
						SupplementServiceTypes.ADD_VEHICLE,
						SupplementServiceTypes.RENEWAL))
					|| (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED)
					&& StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE,
						SupplementServiceTypes.ADD_VEHICLE,
						SupplementServiceTypes.AME)))
					|| StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE,
						SupplementServiceTypes.AME,
						FeeComputationTypes.ERROR_CORRECTION))
				{
					adminFeeList.Add(AdminFeeTypesInFees.PlateFee);
				}
			}
			// A new plate alone is enough to consider the sticker fee, even when NewStickerFlag is
			// not "Y"; renewal, duplicate-sticker and fleet-transfer supplements qualify whatever
			// their service type.
			if ((newVehicle.NewPlateF == "Y" || newVehicle.NewStickerFlag == "Y")
				&& (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT,
					SupplementServiceTypes.NFL,
					SupplementServiceTypes.ADD_VEHICLE,
					SupplementServiceTypes.DUPLICATE_PLATE,
					SupplementServiceTypes.ADD_WITH_TRANSFER)
				|| ((StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED)
					 && (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE,
						SupplementServiceTypes.ADD_VEHICLE,
						SupplementServiceTypes.AME)))
					|| StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL,
						SupplementServiceTypes.DUPLICATE_STICKER,
						SupplementServiceTypes.FLEET_TRANSFER))
				|| StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE,
					SupplementServiceTypes.AME,
					FeeComputationTypes.ERROR_CORRECTION)))
			{

				//stickerOverridden

				if (!(newVehicle.OverrideStickerFee != null && StringUtils.equalsIgnoreCase(newVehicle.OverrideStickerFee, "Y")))
				{
					// Reached only when OverrideStickerFee is not "Y" in any case; a null override
					// counts as not overridden.
					adminFeeList.Add(AdminFeeTypesInFees.StickerFee);
				}
			}
			// Error correction and its undo never receive a TA fee, whatever the tear flags say.
			if (!StringUtils.equalsIgnoreCaseOr(supplementType, FeeComputationTypes.ERROR_CORRECTION,
				 FeeComputationTypes.ERROR_CORRECTION_UNDO))
			{
				if (billTearInd || newVehicle.TearInd == "Y")
				{
					// Renewals of ST or FT vehicles whose service is renewal or amend are exempt
					// from the TA fee.
					if (!(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL)
							&& StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL,
															 SupplementServiceTypes.AMEND_VEHICLE)
							&& StringUtils.equalsIgnoreCaseOr(newVehicle.getVehicleType(), VehicleTypes.ST, VehicleTypes.FT)))

					{
						// Deleting a vehicle never adds a TA fee.
						if (!(StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.DELETE_VEHICLE)))
						{
							//taOverridden
							if (!(newVehicle.OverrideTAFee != null && StringUtils.equalsIgnoreCase(newVehicle.OverrideTAFee, "Y")))
							{
								// Skipped when OverrideTAFee is "Y" in any case, the same way as
								// the sticker override.
								adminFeeList.Add(AdminFeeTypesInFees.TAFees);
							}
						}
					}
				}
			}

			// The TK, TR, BS or TT vehicle-type limit applies only to the renewal branch. New
			// registrant, NFL, add and transfer supplements, COMBINED amend or add services, and
			// amend or error-correction supplements qualify for any vehicle type.
			if (newVehicle.SpecialPermitFlag == "Y" && (
				(StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT,
					SupplementServiceTypes.NFL,
					SupplementServiceTypes.ADD_VEHICLE,
					SupplementServiceTypes.ADD_WITH_TRANSFER)
			|| (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL)
					 && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE,
					SupplementServiceTypes.AME,
					SupplementServiceTypes.ADD_VEHICLE,
					SupplementServiceTypes.RENEWAL)
					 && StringUtils.equalsIgnoreCaseOr(newVehicle.getVehicleType(), VehicleTypes.TK,
					VehicleTypes.TR,
					VehicleTypes.BS,
					VehicleTypes.TT)))
			|| (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED)
					 && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE,
					SupplementServiceTypes.ADD_VEHICLE,
					SupplementServiceTypes.AME))
			|| StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE,
					SupplementServiceTypes.AME,
					FeeComputationTypes.ERROR_CORRECTION)))
			{
				// The fee is added and then taken away again when the old vehicle already held a
				// special permit. Only one entry is ever added, so List.Remove leaves none, and
				// the fee is charged only when the permit is newly set.
				adminFeeList.Add(AdminFeeTypesInFees.SpecialPermitFee);
				if (oldVehicle != null && oldVehicle.SpecialPermitFlag == "Y")
				{
					adminFeeList.Remove(AdminFeeTypesInFees.SpecialPermitFee);
				}
			}

			// Admin fees are priced only when at least one type was chosen; an empty list leaves
			// the response's admin fee map untouched.
			if (adminFeeList != null && !adminFeeList.Equals("") && adminFeeList.Count != 0)
			{
				// Rates are looked up by the bill receipt month for Synevel.
				Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeList, Jurisdictions.SYNEVEL,
					DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
				logger.Debug("AdminFeeMap = " + adminFeeMap);
				// Replaces the response's admin fee map with the priced result for every chosen
				// type.
				response.setAdminFeeMap(adminFeeMap);
			}
		}
		/// <summary>
		/// Prices the new vehicle in three parts. The registration rate is looked up with weight 0,
		/// the age rate only at a registered weight of 2000 or more, and the weight rate with the
		/// real weight. Each rate is multiplied by the rounded travel percentage, divided by 100
		/// and rounded on its own. The three results are then summed. Each lookup key written to
		/// the response joins the same values passed to getFeeRate, so the rate can be traced.
		/// </summary>
		public override void getNewFees(Query query,
										FleetBase fleet,
										Jurisdiction jurisdiction,
										WeightGroupBase weightGroup,
										VehicleBase vehicle,
										VehicleFeeResponse response)
		{

			String strDebug = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + strDebug);

			logger.Debug("Query = " + query + strDebug);
			logger.Debug("FleetBase = " + fleet + strDebug);
			logger.Debug("Jurisdiction = " + jurisdiction + strDebug);
			logger.Debug("WeightGroup = " + weightGroup + strDebug);
			logger.Debug("VehicleBase = " + vehicle + strDebug);

			int maximumRegisteredWeight = 0;
			// The maximum registered weight for the vehicle's group in this jurisdiction; the 2000
			// threshold below splits light vehicles from the rest.
			maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + strDebug);

			double mileagePercentage = jurisdiction.getPercentTravelNew();
			// The raw percentage is recorded before rounding; only the rounded value is used in
			// the formula strings and the arithmetic.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
			mileagePercentage = roundPercentageTravel(mileagePercentage);

			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
			// The new side counts years in service up to the fleet effective date, while the
			// credit side counts them up to the fee computation date.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()) + "");
			logger.Debug("yrs in service - " + getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()));
			double weightFee = 0;
			double ageFee = 0;
			double registrationFee = 0;


			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(true, false) +
						getVehicleType(vehicle) + 0 + getCareerType(fleet) + CommadityClasses.A + getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "new") +
						vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + (true));
			// The years argument comes from getyrs with "reg" and "new", and weight 0 is passed,
			// so the registration rate does not vary by weight.
			registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true, false),
					getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "new"),
					vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, registrationFee + "");
			logger.Debug("registrationFee feeRate = " + registrationFee + strDebug);
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, (registrationFee + "*(" + mileagePercentage + "/" + 100 + ")"));
			// For example, a rate of 100 at 40 percent travel gives 100 * 40 / 100 = 40 before
			// roundFee.
			registrationFee = (registrationFee * mileagePercentage) / 100;
			registrationFee = roundFee(registrationFee);

			// Below 2000 the rounded registration fee is recorded under the light-fee key instead
			// of the after-round key, but it is still added to the total.
			if (maximumRegisteredWeight < 2000)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_LIGHT_FEE_M, registrationFee + "");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, registrationFee + "");
			}

			// Age fees apply only from 2000 upward; below that ageFee stays 0 in the sum.
			if (maximumRegisteredWeight >= 2000)
			{

				response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, true) +
						getVehicleType(vehicle) + 0 + getCareerType(fleet) + CommadityClasses.A + getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new") +
						vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + (true));

				ageFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, true),
								getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new"),
								vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
				logger.Debug("ageFee feeRate = " + ageFee + strDebug);
				response.set(HandCalcKeys.NEW_VEHICLE_AGE_COMPUTE, (ageFee + "*(" + mileagePercentage + "/" + 100 + ")"));
				ageFee = (ageFee * mileagePercentage) / 100;
				ageFee = roundFee(ageFee);

				response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee + "");
			}

			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, false) +
						getVehicleType(vehicle) + 0 + getCareerType(fleet) + CommadityClasses.A + 0 +
						vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + (true));

			// The weight lookup passes 0 in the years position and the real registered weight, the
			// reverse of the registration lookup.
			weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, false),
					getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0,
					vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee + "");
			logger.Debug("weightFee fee rate = " + weightFee + strDebug);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, weightFee + "*(" + mileagePercentage + "/" + 100 + ")");
			weightFee = (weightFee * mileagePercentage) / 100;
			weightFee = roundFee(weightFee);

			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee + "");

			// Sums the three parts after each was rounded; the total itself is not rounded here,
			// matching the "before round" key it is stored under.
			double newFees = weightFee + ageFee + registrationFee;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + strDebug);
			logger.Debug("VehicleFeeResponse = " + response + strDebug);
			logger.Debug("EXIT" + strDebug);
		}

		/// <summary>
		/// Works out the credit for the old vehicle the same way as getNewFees, using the old
		/// travel percentage and the remaining months. Registration and age parts can be left out
		/// depending on the supplement type. The credit is recorded even when no months remain.
		/// </summary>
		public override void getCreditFees(Query query,
										   FleetBase fleet,
										   Jurisdiction jurisdiction,
										   WeightGroupBase weightGroup,
										   VehicleBase vehicle,
										   VehicleFeeResponse response)
		{
			String strDebug = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + strDebug);
			logger.Debug("Query = " + query + strDebug);
			logger.Debug("FleetBase = " + fleet + strDebug);
			logger.Debug("Jurisdiction = " + jurisdiction + strDebug);
			logger.Debug("WeightGroup = " + weightGroup + strDebug);
			logger.Debug("VehicleBase = " + vehicle + strDebug);

			double oldFees = 0;
			double registrationFee = 0;
			double monthsRemaing = 0;

			if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
			{

				// For a deleted vehicle, the remaining months are counted from the fee computation
				// month to the fleet expiry month. For example, expiry in month 6 and computation
				// in month 2 of the same year gives 4 months.
				monthsRemaing = (fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth()) - ((vehicle.getFeeComputationDateAsDate().Year) * 12 + (vehicle.getFeeComputationDateAsDate().Month));
			}
			else
			{
				monthsRemaing = vehicle.getMonths();
			}
			// Zero or negative remaining months skip all lookups, so the credit recorded below
			// stays 0.
			if (monthsRemaing > 0)
			{
				int maximumRegisteredWeight = 0;

				String supplementType = query.getSupplementType();

				maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + strDebug);

				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");

				mileagePercentage = roundPercentageTravel(mileagePercentage);

				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getYearsInService(vehicle.getModelYear(),
						vehicle.getFeeComputationDateAsDate()) + "");
				logger.Debug("yrs in service - " + getYearsInService(vehicle.getModelYear(),
				vehicle.getFeeComputationDateAsDate()));
				double weightFee = 0;
				double ageFee = 0;

				// Ordinal comparisons. For ADD_WITH_TRANSFER or DELETE_VEHICLE supplements only
				// the weight part is credited, and registration and age stay 0.
				if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) &&
						   !SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(true, false) +
							getVehicleType(vehicle) + 0 + getCareerType(fleet) + CommadityClasses.A + getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "credit") +
							vehicle.getFeeComputationDate() + 0 + monthsRemaing + (true));

					// monthsRemaing holds a whole number in a double, so the cast to int loses
					// nothing. The key string above prints the double itself.
					registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true, false),
						getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "credit"),
						vehicle.getFeeComputationDate(), 0, (int)monthsRemaing, true);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, registrationFee + "");
					logger.Debug("registrationFee feeRate = " + registrationFee + strDebug);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, (registrationFee + "*(" + mileagePercentage + "/" + 100 + ")"));
					registrationFee = ((registrationFee * mileagePercentage) / 100);
					registrationFee = roundFee(registrationFee);

					// Light vehicles record the registration credit under the light-credit key,
					// the same split as on the new side.
					if (maximumRegisteredWeight < 2000)
					{
						response.set(HandCalcKeys.VEHICLE_LIGHT_CREDIT_M, registrationFee + "");
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, registrationFee + "");
					}

					if (maximumRegisteredWeight >= 2000)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, true) +
						getVehicleType(vehicle) + 0 + getCareerType(fleet) + CommadityClasses.A + getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit") +
						vehicle.getFeeComputationDate() + maximumRegisteredWeight + monthsRemaing + (true));
						ageFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, true),
										getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit"),
										vehicle.getFeeComputationDate(), maximumRegisteredWeight, (int)monthsRemaing, true);
						response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");
						logger.Debug("ageFee feerate = " + ageFee + strDebug);
						response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, (ageFee + "*(" + mileagePercentage + "/" + 100 + ")"));
						ageFee = ((ageFee * mileagePercentage) / 100);
						ageFee = roundFee(ageFee);

						response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee + "");
					}
				}

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false, false) +
					getVehicleType(vehicle) + 0 + getCareerType(fleet) + CommadityClasses.A + 0 +
						vehicle.getFeeComputationDate() + maximumRegisteredWeight + monthsRemaing + (true));

				weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false, false),
						getVehicleType(vehicle), 0, getCareerType(fleet), CommadityClasses.A, 0,
						vehicle.getFeeComputationDate(), maximumRegisteredWeight, (int)monthsRemaing, true);

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee + "");
				logger.Debug("weightFee = " + weightFee + strDebug);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, (weightFee + "*(" + mileagePercentage + "/" + 100 + ")"));
				// The weight credit is prorated by the rounded old travel percentage and rounded,
				// the same way as the new weight fee.
				weightFee = ((weightFee * mileagePercentage) / 100);
				weightFee = roundFee(weightFee);

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee + "");

				// Records the credit sum as a readable formula before adding the same three
				// rounded parts.
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, ("(" + weightFee + "+" + ageFee + "+" + registrationFee + ")"));
				oldFees = weightFee + ageFee + registrationFee;

			}
			// Written on every path, including when no months remain and the credit is 0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			logger.Debug("oldFees = " + oldFees + strDebug);
			logger.Debug("VehicleFeeResponse = " + response + strDebug);
			logger.Debug("EXIT" + strDebug);
		}

		/// <summary>
		/// Trailers are charged one flat admin fee with no travel proration or weight lookup. The
		/// same value is written as the trailer rate, the new fee total and the registration
		/// after-round amount, so later totals treat it as the whole new fee.
		/// </summary>
		public override void getNewTrailerFee(Query query,
											  FleetBase fleet,
											  Jurisdiction jurisdiction,
											  WeightGroupBase weightGroup,
											  VehicleBase vehicle,
											  VehicleFeeResponse response)
		{

			logger.Debug("ENTRY getNewTrailerFee");
			// ToShortDateString formats with the current culture.
			response.set(HandCalcKeys.NEW_VEHICLE_SUPPLEMENT_EFFECTIVE_DATE, vehicle.getFeeComputationDateAsDate().ToShortDateString());
			String flatFee = getTrailerFee(vehicle, query);

			response.set(HandCalcKeys.NEW_TRAILER_FEE_RATE, flatFee + "");
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, flatFee + "");
			response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, flatFee + "");

			logger.Debug("EXIT getNewTrailerFee");
		}

		/// <summary>
		/// Looks up the trailer flat fee through the admin fee table by bill receipt month, the
		/// same way calculateBaseJurisFee prices admin fees. Only ST and FT vehicle types map to
		/// the trailer flat fee type.
		/// </summary>
		private String getTrailerFee(VehicleBase vehicle, Query query)
		{
			List<String> adminFeeTypeList = new List<string>();
			String trailerFlatFeeType = String.Empty;

			if (StringUtils.equalsIgnoreCaseOr(vehicle.getVehicleType(), VehicleTypes.ST, VehicleTypes.FT))
			{
				trailerFlatFeeType = AdminFeeTypesInFees.TailerFlatFee;
			}

			adminFeeTypeList.Add(trailerFlatFeeType);
			Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeTypeList, Jurisdictions.SYNEVEL, DateTimeUtil.getDateAsYYYYMM(query.getBillReceiptDate()));
			// The dictionary indexer throws KeyNotFoundException when the lookup returns no rate
			// for the requested type.
			String flatFeeStr = adminFeeMap[trailerFlatFeeType].ToString();
			return flatFeeStr;
		}

		/// <summary>
		/// Charges a cab card every time, plus a TA fee when the bill is torn. Rates come from the
		/// given base jurisdiction instead of Synevel and are keyed by the vehicle's fee
		/// computation date as returned, not the bill receipt month used elsewhere in this class.
		/// </summary>
		public override Dictionary<string, decimal> calculateBaseJurisFeeForAddJurisdiction(VehicleBase newVehicle, String baseJur, bool billTearInd)
		{
			logger.Debug("ENTRY to calculateBaseJurisFeeForAddJurisdiction");
			List<String> adminFeeEntityList = new List<String>();

			adminFeeEntityList.Add(AdminFeeTypesInFees.CabCard);

			if (billTearInd)
			{
				adminFeeEntityList.Add(AdminFeeTypesInFees.TAFees);
			}

			Dictionary<string, decimal> adminFeeMap = null;

			adminFeeMap = getAdminFees(adminFeeEntityList, baseJur,
				  newVehicle.getFeeComputationDate());

			logger.Debug("EXIT from calculateBaseJurisFeeForAddJurisdiction");
			return adminFeeMap;
		}

		/// <summary>
		/// Credit on delete is allowed when Synevel is the base jurisdiction or foreign stored
		/// credit is switched on in settings.
		/// </summary>
		public override Boolean isCreditAllowedOnDelete()
		{

			// The configured base jurisdiction is compared without regard to case; either
			// condition alone allows credit.
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.SYNEVEL) || Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Applies stored county credit to one vehicle on this supplement, identified by account,
		/// fleet, registration year and month, supplement number and vehicle id. The credit used is
		/// the smaller of the outstanding credit and the vehicle's total fees. For example, 50
		/// outstanding against 30 in fees uses 30.
		/// </summary>
		public override void consumeCreditFee(VehicleFeeRequest request)
		{
			logger.Debug("ENTRY");

			String supplementType = request.getSupplementType();
			String serviceType = request.getVehicleFee().getServiceType();

			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);
			decimal creditUsed = 0;

			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();

			FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
			// Convert.ToInt32 turns the vehicle id into the int the driver expects; both balances
			// are read before anything is updated.
			decimal outstandingBalance = feeDriver.getCountyCreditVehSup(request.getQuery().getCarrierAccountNumber(),request.getQuery().getFleetNumber(),request.getQuery().getRegYear(),request.getQuery().getRegMonth(),request.getQuery().getSupplementNumber(),Convert.ToInt32( newVehicle.getVehicleId()));
			decimal invoiceBalance = feeDriver.getTotalVehFees(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()));

			// With no positive outstanding credit nothing is written back.
			if (outstandingBalance > 0)
			{
				// When the fees equal the credit, the whole outstanding amount is used.
				if (invoiceBalance >= outstandingBalance)
				{
					creditUsed = outstandingBalance;
				}
				else
				{
					creditUsed = invoiceBalance; //Must use smaller of the two
				}
				
				// Writes the credit used back for the same vehicle and supplement, passing 0 as
				// the final argument.
				feeDriver.updateVehSuppForExternalCredit(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()), creditUsed,0);
				
			}

			logger.Debug("EXIT");
		}

		/// <summary>
		/// Works the same way as consumeCreditFee, but passes the query's correction UID to every
		/// driver call, so the balances read and the update written belong to that error
		/// correction.
		/// </summary>
		public override void consumeCreditFeeForErrorCorrection(VehicleFeeRequest request)
		{
			logger.Debug("ENTRY");

			String supplementType = request.getSupplementType();
			String serviceType = request.getVehicleFee().getServiceType();

			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);
			decimal creditUsed = 0;

			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();

			FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
			decimal outstandingBalance = feeDriver.getCountyCreditVehSupForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid());
			decimal invoiceBalance = feeDriver.getTotalVehFeesForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid());


			// As in consumeCreditFee, zero or negative credit leaves the supplement unchanged, and
			// otherwise the smaller of the two balances is used.
			if (outstandingBalance > 0)
			{
				if (invoiceBalance >= outstandingBalance)
				{
					creditUsed = outstandingBalance;
				}
				else
				{
					creditUsed = invoiceBalance; //Must use smaller of the two
				}

				feeDriver.updateVehSuppForExternalCreditForErrorCorrection(request.getQuery().getCarrierAccountNumber(), request.getQuery().getFleetNumber(), request.getQuery().getRegYear(), request.getQuery().getRegMonth(), request.getQuery().getSupplementNumber(), Convert.ToInt32(newVehicle.getVehicleId()), request.getQuery().getCorUid(), creditUsed, 0);

			}

			logger.Debug("EXIT");
		}

	}
}
