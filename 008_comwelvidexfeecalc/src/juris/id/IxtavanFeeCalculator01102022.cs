/*
 * Builds the list of administrative fee codes that apply to one vehicle transaction in the Ixtavan
 * jurisdiction, then turns that list into amounts on the response. calculateBaseJurisFee overrides
 * the parent calculator. It reads the supplement type, service type, fleet, vehicle and
 * weight-group data from the request, then runs a series of independent checks, each of which may
 * append a fee code to a local list. The gross weight used by most weight thresholds comes from
 * the weight-group table for interstate fleets and from the vehicle's own gross weight for
 * intrastate fleets. When at least one code is collected, getAdminFees resolves the list for the
 * bill receipt month and the result is stored on the response. The cab card check reads tax rate
 * values from the response, so it expects those to be filled in before this method runs.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;
using System;
using System.Collections.Generic;

namespace com.welvidex.feecalc.juris.id
{

	/// <summary>
	/// Calculates base Ixtavan jurisdiction fee
	/// </summary>
	public class IxtavanFeeCalculator01102022 : IxtavanFeeCalculator06232020
	{

		private static readonly ILog logger = LogFactory.GetLogger(typeof(IxtavanFeeCalculator06232020));


		/// <summary>
		/// Method to Calculate Base Ixtavan Fee
		/// </summary>
		/// <param name="request"> </param>
		/// <param name="response"> </param>

		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{

			logger.Debug("ENTRY");

			// supplementType describes the whole transaction and serviceType the per-vehicle
			// action; most checks combine the two, so a COMBINED supplement counts as an add only
			// when serviceType is ADD_VEHICLE.
			string supplementType = request.getSupplementType();
			string serviceType = request.getVehicleFee().getServiceType();

			logger.Debug("supplementType = " + supplementType);
			logger.Debug("serviceType = " + serviceType);

			// The old vehicle is read only by the backing plate checks, which compare its gross
			// weight with the new one.
			VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
			VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
			FleetBase newFleet = request.getFleetFee().getNewFleet();
			WeightGroupBase wghtgroup = request.getWeightGroup().getNewWeightGroup();
			Jurisdiction jurisdiction = request.getJurisdiction();
			// Fee codes are appended here in the order the checks run; the same code can be added
			// by more than one check, and how repeats are treated is left to getAdminFees.
			System.Collections.Generic.List<string> adminFees = new System.Collections.Generic.List<string>();
			Query query = request.getQuery();

			bool operableTear = request.getQuery().TearFlag;

			FleetBase newCarrier = request.getFleetFee().getNewFleet();
			// Case-insensitive match of the fleet type against the intrastate constant; this flag
			// picks between full-fee and standard codes and decides where grossWeight comes from.
			bool isIntrastate = StringUtils.equalsIgnoreCase(newCarrier.CMVFleetType, FleeType.IntraState);
			// The weight-group value is looked up by group number and the request jurisdiction,
			// and intrastate fleets replace it with the vehicle's own gross weight; e.g. a lookup
			// of 80000 for an intrastate vehicle weighing 24000 leaves grossWeight at 24000.
			int grossWeight = wghtgroup.getWeight(newVehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			if (isIntrastate)
			{
				grossWeight = newVehicle.getGrossWeight();
			}



			// Admin fee gate: new registrant, NFL, add, renewal or add-with-transfer supplements,
			// or COMBINED or error-correction runs whose serviceType is ADD_VEHICLE; since &&
			// binds tighter than ||, each service type test pairs only with the test just before
			// it. The same gate recurs for the ProjectChoice, EMS and safety insurance checks.
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER) || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE) || StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
			{
				// No fee when the vehicle is being deleted, or when an error correction runs at
				// the "Distance" EOD level; both error-correction and Distance must hold for the
				// second case to skip.
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
				{
					if (isIntrastate)
					{
						// Intrastate fleets get the full-fee admin code only for the listed
						// carrier types and nothing otherwise, while every interstate fleet gets
						// the standard admin code.
						if (StringUtils.equalsIgnoreCaseOr(newCarrier.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET, IntrastateFleetTypes.FOREIGN_POWER_FLEET, IntrastateFleetTypes.FULL_FEE_POWER, IntrastateFleetTypes.ANNAUL_TRAILER_FLEET, IntrastateFleetTypes.PERMANENT_TRAILER_FLEET, IntrastateFleetTypes.LOGO_FLEET_TYPE, IntrastateFleetTypes.RENTAL_TRAILER_FLEET))
						{
							adminFees.Add(AdminFeeTypesInFees.AdminFeeFullFee);
						}
					}
					else
					{
						adminFees.Add(AdminFeeTypesInFees.AdminFee);
					}

				}
			}

			// Transfer fee applies to add-with-transfer supplements and to error corrections whose
			// service type is add-with-transfer.
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER) || StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER))
			{
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
				{
					if (isIntrastate)
					{
						// Intrastate trailer and logo fleets get no transfer fee, other intrastate
						// carriers get the full-fee transfer code, and interstate fleets get the
						// standard transfer code.
						if (StringUtils.equalsIgnoreCaseOr(newCarrier.getCarrierType(), IntrastateFleetTypes.RENTAL_TRAILER_FLEET, IntrastateFleetTypes.PERMANENT_TRAILER_FLEET, IntrastateFleetTypes.ANNAUL_TRAILER_FLEET, IntrastateFleetTypes.LOGO_FLEET_TYPE))
						{

						}
						else
						{
							adminFees.Add(AdminFeeTypesInFees.TransferFeeFullFee);
						}
					}
					else
					{
						adminFees.Add(AdminFeeTypesInFees.TransferFee);
					}
				}
			}



			// Cab card gate: duplicate cab card, plate or sticker or weight change supplements, or
			// amend, AME or VINCORT services outside a renewal, and in every case only while the
			// vehicle's cab card issue date is DateTime.MinValue.
			if ((StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_STICKER, SupplementServiceTypes.WEIGHT_CHANGE) || (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.VINCORT) || StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE)) && !StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.RENEWAL)) && newVehicle.getCabCardIssueDt() == DateTime.MinValue)
			{
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
				{
					// For amendments and weight changes the cab card fee is dropped when tax rate
					// fee minus tax rate credit exceeds 0.01; e.g. 120.00 and 100.00 give 20.00
					// and no cab card fee, while 100.00 and 100.00 give 0 and the fee is added.
					if ((StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE)) && response.getTaxRateFee() - response.getTaxRateCreditFee() > 0.01)
					{

					}
					else
					{
						adminFees.Add(AdminFeeTypesInFees.CabCard);
					}
				}
			}



			// Plate fee needs the new-plate flag to equal "Y" exactly (case-sensitive) and a
			// listed issuing supplement, or COMBINED with an add, amend or AME service.
			if (newVehicle.NewPlateF == "Y" && (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.ADD_WITH_TRANSFER) || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)))
			{
				// Unlike the admin, transfer and cab card checks, this one has no delete-vehicle
				// guard, only the error-correction Distance skip.
				if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
				{
					// Foreign power fleets get no plate code here; their plates are charged
					// through the backing fee block below.
					if (StringUtils.equalsIgnoreCaseOr(newCarrier.getCarrierType(), IntrastateFleetTypes.FOREIGN_POWER_FLEET))
					{

					}
					else
					{
						// The listed vehicle types are charged the double plate code, every other
						// type the single plate code.
						if (StringUtils.equalsIgnoreCaseOr(newVehicle.getVehicleType(), VehicleTypes.TK, VehicleTypes.TT, VehicleTypes.BS, VehicleTypes.MT, VehicleTypes.PC, VehicleTypes.WR))
						{
							adminFees.Add(AdminFeeTypesInFees.DoublePlateFee);
						}
						else
						{
							adminFees.Add(AdminFeeTypesInFees.PlateFee);
						}
					}

				}
			}

			// Backing plate fees are considered only for foreign power carriers, whatever
			// isIntrastate is; each inner check tests grossWeight against 26000 on its own and may
			// append PlateFeeBacking.
			if (StringUtils.equalsIgnoreCaseOr(newCarrier.getCarrierType(), IntrastateFleetTypes.FOREIGN_POWER_FLEET))
			{
				if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
				{
					//Backing Fee Calculation as part of PBI 5942
					if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE) || StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
					{
						// The limit is inclusive: a grossWeight of 26000 adds the backing fee,
						// 26001 does not.
						if (!(grossWeight > 26000))
						{
							adminFees.Add(AdminFeeTypesInFees.PlateFeeBacking);
						}
					}
					if (newVehicle.NewPlateF == "Y" && StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AME))
					{
						if (!(grossWeight > 26000))
						{
							adminFees.Add(AdminFeeTypesInFees.PlateFeeBacking);
						}
					}
					// For amend and add-with-transfer supplements, the fee applies when the weight
					// drops from above 26000 to at most 26000, or stays at or under 26000 with a
					// new plate; e.g. old 30000 and new 25000 meets the first test, old 20000 and
					// new 25000 with NewPlateF "Y" the second, and the two tests cannot both hold.
					if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER) || StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE))
					{
						if (grossWeight <= 26000 && oldVehicle.getGrossWeight() > 26000)
						{
							adminFees.Add(AdminFeeTypesInFees.PlateFeeBacking);
						}

						if (grossWeight <= 26000 && oldVehicle.getGrossWeight() <= 26000 && newVehicle.NewPlateF == "Y")
						{
							adminFees.Add(AdminFeeTypesInFees.PlateFeeBacking);
						}
					}

					// Renewal with an amended vehicle takes the previous weight from the prior
					// year's fleet, fetched by carrier account, fleet number, registration month
					// and year, then finds the vehicle by its numeric vehicle id.
					if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.AMEND_VEHICLE))
					{
						FleetBase prevYrFleet = fetchFleetDtoPreviousYear(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegMonth(), query.getRegYear());
						VehicleBase oldVehicleWeight = getOldVehicleWeight_RWC_CVF(query, prevYrFleet, StringUtils.ConvertToInt(newVehicle.getVehicleId()));
						// When no prior-year vehicle is found, this check adds nothing.
						if (oldVehicleWeight != null)
						{
							if (grossWeight <= 26000 && oldVehicleWeight.getGrossWeight() > 26000)
							{
								adminFees.Add(AdminFeeTypesInFees.PlateFeeBacking);
							}

							if (grossWeight <= 26000 && oldVehicleWeight.getGrossWeight() <= 26000 && newVehicle.NewPlateF == "Y")
							{
								adminFees.Add(AdminFeeTypesInFees.PlateFeeBacking);
							}
						}
					}

				}
			}

			// Sticker fees are considered only when a new plate or new sticker is flagged "Y" on a
			// duplicate plate or duplicate sticker supplement.
			if (newVehicle.NewPlateF == "Y" || newVehicle.NewStickerFlag == "Y")
			{
				if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_STICKER))
				{
					// Weight must be at most 26000: intrastate uses the vehicle's own gross
					// weight, interstate repeats the weight-group lookup but with the query's base
					// jurisdiction rather than the request jurisdiction used for grossWeight.
					if ((isIntrastate && newVehicle.getGrossWeight() <= 26000) || !isIntrastate && !(wghtgroup.getWeight(newVehicle.getWeightGroupNumber(), query.getBaseJurisdiction()) > 26000))
					{
						// OverrideStickerFee set to "Y" suppresses the sticker fee entirely.
						if (newVehicle.OverrideStickerFee != "Y")
						{
							if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance"))
							{
								// Intrastate trailer and logo fleets get no sticker fee.
								if (isIntrastate && StringUtils.equalsIgnoreCaseOr(newCarrier.getCarrierType(), IntrastateFleetTypes.PERMANENT_TRAILER_FLEET, IntrastateFleetTypes.LOGO_FLEET_TYPE, IntrastateFleetTypes.ANNAUL_TRAILER_FLEET, IntrastateFleetTypes.RENTAL_TRAILER_FLEET))
								{

								}
								else
								{
									// The listed vehicle types get the double sticker code unless
									// the carrier is a foreign power fleet, which always gets the
									// single sticker code.
									if (StringUtils.equalsIgnoreCaseOr(newVehicle.getVehicleType(), VehicleTypes.TK, VehicleTypes.TT, VehicleTypes.BS, VehicleTypes.MT, VehicleTypes.PC, VehicleTypes.WR) && !StringUtils.equalsIgnoreCaseOr(newCarrier.getCarrierType(), IntrastateFleetTypes.FOREIGN_POWER_FLEET))
									{
										adminFees.Add(AdminFeeTypesInFees.DoubleStickerFee);
									}
									else
									{
										adminFees.Add(AdminFeeTypesInFees.StickerFee);
									}
								}
							}
						}
					}
				}
			}

			//Project Choice Fee Calculation
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER) || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE) || StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
			{
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
				{
					// ProjectChoice applies to every interstate fleet and to intrastate full-fee,
					// foreign power and full-fee power carriers, and only when grossWeight is at
					// most 60000.
					if (!isIntrastate || StringUtils.equalsIgnoreCaseOr(newCarrier.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET, IntrastateFleetTypes.FOREIGN_POWER_FLEET, IntrastateFleetTypes.FULL_FEE_POWER))
					{
						if (!(grossWeight > 60000))
						{
							adminFees.Add(AdminFeeTypesInFees.ProjectChoice);
						}
					}
				}
			}

			//PBI 80273 - High Performance Vehicles: Fees calculation changes applicable for these vehicles : Apply TA fee to Operable Tear Vehicle 
			if (request.getQuery().IsInternal && (newVehicle.TearInd == "Y" || request.getQuery().TearFlag))
			{
				// TA fee is limited to internal requests where the vehicle's tear indicator is "Y"
				// or the query tear flag is set; OverrideTAFee "Y" and vehicle deletion also skip
				// it, and the carrier type rules match those of the admin fee.
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && newVehicle.OverrideTAFee != "Y" && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
				{
					if (isIntrastate)
					{
						if (StringUtils.equalsIgnoreCaseOr(newCarrier.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET, IntrastateFleetTypes.FOREIGN_POWER_FLEET, IntrastateFleetTypes.FULL_FEE_POWER, IntrastateFleetTypes.ANNAUL_TRAILER_FLEET, IntrastateFleetTypes.PERMANENT_TRAILER_FLEET, IntrastateFleetTypes.LOGO_FLEET_TYPE, IntrastateFleetTypes.RENTAL_TRAILER_FLEET))
						{
							adminFees.Add(AdminFeeTypesInFees.TAFees);
						}
					}
					else
					{
						adminFees.Add(AdminFeeTypesInFees.TAFees);
					}
				}
			}

			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER) || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE) || StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
			{
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
				{
					// EMS is charged only to intrastate full-fee, foreign power and full-fee power
					// carriers; interstate fleets never get it.
					if (isIntrastate)
					{
						if (StringUtils.equalsIgnoreCaseOr(newCarrier.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET, IntrastateFleetTypes.FOREIGN_POWER_FLEET, IntrastateFleetTypes.FULL_FEE_POWER))
						{
							adminFees.Add(AdminFeeTypesInFees.EMS);
						}
					}
				}
			}
			//Start EMS Fee Changes
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER) || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE) || StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
			{
				if (serviceType != SupplementServiceTypes.DELETE_VEHICLE && (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) || !StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
				{
					if (isIntrastate)
					{
						// Safety insurance needs the same carrier types as EMS plus an operation
						// type of haul-for-hire or private.
						if (StringUtils.equalsIgnoreCaseOr(newCarrier.getCarrierType(), IntrastateFleetTypes.FULL_FEE_FLEET, IntrastateFleetTypes.FOREIGN_POWER_FLEET, IntrastateFleetTypes.FULL_FEE_POWER) && StringUtils.equalsIgnoreCaseOr(newVehicle.VehOperationTypeInd, VehicleOperationTypes.Haul_For_Hire, VehicleOperationTypes.Private))
						{
							adminFees.Add(AdminFeeTypesInFees.SafetyInsuranceFee);
						}
					}
				}
			}
			//End EMS Fee Changes

			if (adminFees != null && !adminFees.Equals("") && adminFees.Count != 0)
			{
				// Codes are resolved for Ixtavan at the bill receipt month in YYYYMM form; when no
				// code was collected the response's admin fee map is never set by this method.
				var adminFeeMap = getAdminFees(adminFees, Jurisdictions.IXTAVAN, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));

				logger.Debug("AdminFeeMap = " + adminFeeMap);
				response.setAdminFeeMap(adminFeeMap);
			}
		}
	}

}
