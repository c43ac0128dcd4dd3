/*
 * Decides which South Carolina administrative fees apply to a vehicle supplement and stores their
 * amounts on the response. calculateBaseJurisFee reads the supplement type, the vehicle fee's
 * service type, the new vehicle and the new fleet, and collects fee names in a list. Two
 * near-identical rule blocks serve intrastate and other fleets; they differ only in handling
 * vehicle reinstatement versus a duplicate sticker. The inherited getAdminFees prices the
 * collected names for the bill receipt month, and the result is set as the response's admin fee
 * map.
 */
namespace com.welvidex.feecalc.juris.sc
{
    using DateTimeUtil = com.welvidex.feecalc.util.DateTimeUtil;
    using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
    using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
    using VehicleFeeRequest = com.welvidex.feecalc.dto.VehicleFeeRequest;
    using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
    using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
    using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
    using com.welvidex.feecalc.util;
    using AdminFeeTypesInFees = com.welvidex.feecalc.constants.AdminFeeTypesInFees;
    using FleeType = com.welvidex.feecalc.constants.FleeType;
    using System;
    using System.Collections.Generic;

    
	/// <summary>
	/// Overrides only the base jurisdiction fee step; every other step is inherited from
	/// SouthCarolinaFeeCalculator10012024.
	/// </summary>
	public class SouthCarolinaFeeCalculator11012024 : SouthCarolinaFeeCalculator10012024
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SouthCarolinaFeeCalculator11012024));

		/// <summary>
		/// Does nothing to the response unless the request is for the base jurisdiction and that
		/// jurisdiction equals South Carolina ignoring case, or when no fee name is collected.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			logger.Debug("ENTRY");
			if (request.isBaseJurisdiction() && StringUtils.equalsIgnoreCase(request.getQuery().getBaseJurisdiction(), com.welvidex.feecalc.constants.Jurisdictions.SOUTH_CAROLINA))
			{
				string supplementType = request.getSupplementType();

				string serviceType = request.getVehicleFee().getServiceType();

				logger.Debug("supplementType = " + supplementType);
				logger.Debug("serviceType = " + serviceType);

				VehicleBase veh = request.getVehicleFee().getNewVehicleBase();

				List<string> altAdminFeeNames = new List<string>();

				FleetBase fleet = request.getFleetFee().getNewFleet();

				// The fleet type is compared ignoring case, so any casing of the intrastate
				// constant selects the second block and any other value selects the first.
				bool isIntraStateFleet = StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.IntraState);

				if (!isIntraStateFleet)
				{
                    // This chain picks at most one fee, either a cab card, plate or reinstatement
                    // charge, and each needs the supplement type and service type to agree. For
                    // example, supplement DUPLICATE_PLATE with service DUPLICATE_PLATE adds
                    // ReplacePlate. An AME service type on its own passes both this test and the
                    // inner one.
                    if ((SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(supplementType) || SupplementServiceTypes.NAME_CHANGE.Equals(supplementType)) || SupplementServiceTypes.AME.Equals(serviceType))
					{
                    
                        if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(serviceType) || SupplementServiceTypes.NAME_CHANGE.Equals(serviceType) || SupplementServiceTypes.AME.Equals(serviceType))
						{
							// A vehicle whose admin flag is "Y" gets no replacement fee here.
							if (veh.getAdmFlag() != "Y")
							{
								altAdminFeeNames.Add(AdminFeeTypesInFees.ReplaceCabcard);
							}
                        }
                    }
					else if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(supplementType))
					{
						if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(serviceType))
						{
							if (veh.getAdmFlag() != "Y")
							{
								altAdminFeeNames.Add(AdminFeeTypesInFees.ReplacePlate);
							}
						}

					}
					//As Part of Support for MD5959 - [SC] OOS Vehicle Reinstatement Administrative - Duplicate Sticker Changes.
					else if (SupplementServiceTypes.VEHICLE_REINSTATEMENT.Equals(supplementType))
					{
						// Unlike the replacement fees, the reinstatement fee does not check the
						// admin flag.
						if (SupplementServiceTypes.VEHICLE_REINSTATEMENT.Equals(serviceType))
						{
							altAdminFeeNames.Add(AdminFeeTypesInFees.OutOfServiceVehicleReinstatement);
						}
					}
                    // This test is independent of the chain above, so an add-type supplement can
                    // add a late registration fee on top of any fee chosen there.
                    if (SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType) || SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType) || SupplementServiceTypes.NFL.Equals(supplementType) || SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
					{
						DateTime serviceDate;
                        // An out-of-state date equal to DateTime.MinValue counts as unset, and the
                        // purchase date is used instead.
                        if (veh.getOutOfStateDate()!=DateTime.MinValue)
                        {
                            serviceDate = veh.getOutOfStateDate()!=DateTime.MinValue ? veh.getOutOfStateDate() : veh.getPurchaseDate();
                        }
                        else
                        {
                            serviceDate = veh.getPurchaseDate();
                        }
                        // The list itself is passed, along with the chosen service date and the
                        // new fleet's effective date, so any fee the inherited method decides on
                        // lands in the same list.
                        setLateVehRegFee(altAdminFeeNames, serviceDate, request.getFleetFee().getNewFleet().getEffectiveDate());
					}

					// ADD_WITH_TRANSFER also matched the add-type test above, so one request can
					// collect a late fee, PlateTransfer and, when the vehicle's new plate flag is
					// "Y", ReplacePlate.
					if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
					{
						altAdminFeeNames.Add(AdminFeeTypesInFees.PlateTransfer);
						if (veh.NewPlateF == "Y")
						{
							altAdminFeeNames.Add(AdminFeeTypesInFees.ReplacePlate);
						}
					}
				}
				// Mirrors the first block for intrastate fleets, with a duplicate sticker fee in
				// place of vehicle reinstatement.
				if (isIntraStateFleet)
				{
					if ((SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(supplementType) || SupplementServiceTypes.NAME_CHANGE.Equals(supplementType)) || SupplementServiceTypes.AME.Equals(serviceType))
					{
						if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(serviceType) || SupplementServiceTypes.NAME_CHANGE.Equals(serviceType) || SupplementServiceTypes.AME.Equals(serviceType))
						{
							if (veh.getAdmFlag() != "Y")
							{
								altAdminFeeNames.Add(AdminFeeTypesInFees.ReplaceCabcard);
							}
						}
					}
					else if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(supplementType))
					{
						if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(serviceType))
						{
							if (veh.getAdmFlag() != "Y")
							{
								altAdminFeeNames.Add(AdminFeeTypesInFees.ReplacePlate);
							}
						}
					}
					else if (SupplementServiceTypes.DUPLICATE_STICKER.Equals(supplementType))
					{
						// DoubleStickerFee follows the same admin flag rule as the replacement
						// fees.
						if (SupplementServiceTypes.DUPLICATE_STICKER.Equals(serviceType))
						{
							if (veh.getAdmFlag() != "Y")
							{
								altAdminFeeNames.Add(AdminFeeTypesInFees.DoubleStickerFee);
							}
						}
					}
                    if (SupplementServiceTypes.ADD_VEHICLE.Equals(supplementType) || SupplementServiceTypes.NEW_REGISTRANT.Equals(supplementType) || SupplementServiceTypes.NFL.Equals(supplementType) || SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType) || SupplementServiceTypes.ADD_VEHICLE.Equals(serviceType))
					{
						DateTime serviceDate;
                        if (veh.getOutOfStateDate() != DateTime.MinValue)
                        {
                            serviceDate = veh.getOutOfStateDate() != DateTime.MinValue ? veh.getOutOfStateDate() : veh.getPurchaseDate();
                        }
                        else
                        {
                            serviceDate = veh.getPurchaseDate();
                        }
						setLateVehRegFee(altAdminFeeNames, serviceDate, request.getFleetFee().getNewFleet().getEffectiveDate());
					}
					if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType))
					{
						altAdminFeeNames.Add(AdminFeeTypesInFees.PlateTransfer);
						if (veh.NewPlateF == "Y")
						{
							altAdminFeeNames.Add(AdminFeeTypesInFees.ReplacePlate);
						}
					}

				}


				// Fees are looked up only when at least one name was collected, so an empty list
				// leaves any admin fee map already on the response as it was.
				if (altAdminFeeNames != null && !altAdminFeeNames.Equals("") && altAdminFeeNames.Count != 0)
				{
					// Rates are chosen by the year and month of the bill receipt date, as
					// formatted by DateTimeUtil.getDateAsYYYYMM, not by any of the vehicle's
					// dates.
					Dictionary<string, decimal> adminFeeMap = getAdminFees(altAdminFeeNames, Jurisdictions.SOUTH_CAROLINA, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
					logger.Debug("AdminFeeMap = " + adminFeeMap);
					response.setAdminFeeMap(adminFeeMap);
				}
			}
			logger.Debug("EXIT");
		}
	}

}
