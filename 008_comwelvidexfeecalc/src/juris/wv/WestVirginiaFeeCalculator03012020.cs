/*
 * Decides which administrative fee types apply to one vehicle request, then looks up their amounts
 * and stores them on the response. calculateBaseJurisFee reads the supplement type, the vehicle
 * service type, and the query's fee computation type and EOD level. It adds each qualifying fee
 * type to a local list in a fixed order. Later blocks check what earlier ones added: sticker fee
 * is skipped when plate fee is present, and cab card is skipped when either is present, so the
 * blocks must keep their order. The amounts are fetched in one getAdminFees call keyed by the bill
 * receipt year-month.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.processor;
using com.welvidex.feecalc.util;
using static com.welvidex.feecalc.util.StringUtils;
using static com.welvidex.feecalc.util.DateTimeUtil;

namespace com.welvidex.feecalc.juris.wv
{
	/// <summary>
	/// Overrides only calculateBaseJurisFee; everything else comes from
	/// WestVirginiaFeeCalculator10012019.
	/// </summary>
	public class WestVirginiaFeeCalculator03012020 : WestVirginiaFeeCalculator10012019

    {
	    private static readonly ILog logger = LogFactory.GetLogger(typeof(WestVirginiaFeeCalculator03012020));

	    /// <summary>
	    /// Needs non-null vehicle fee, fleet fee and query objects on the request, and a non-null
	    /// new vehicle; the old vehicle is read only on the amend path of the registration block.
	    /// </summary>
	    public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
	    {
		    logger.Debug("ENTRY");

		    // Supplement type chooses most fees; service type refines the COMBINED and
		    // error-correction cases.
		    string supplementType = request.getSupplementType();
		    string serviceType = request.getVehicleFee().getServiceType();
		    logger.Debug("supplementType = " + supplementType);
		    logger.Debug("serviceType = " + serviceType);

		    VehicleBase newVeh = request.getVehicleFee().getNewVehicleBase();
		    VehicleBase oldVeh = request.getVehicleFee().getOldVehicleBase();
		    FleetBase newFleet = request.getFleetFee().getNewFleet();
		    List<string> adminFeeTypesList = new List<string>();
		    Query query = request.getQuery();
		    bool computeTearFee = request.getQuery().TearFlag;

		    //Litter/Safety Fee
		    if (equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT,
				    SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL) ||
			    (equalsIgnoreCase(supplementType,SupplementServiceTypes.COMBINED) &&
			     equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)) ||
			    (equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
			     equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
		    {
			    //EMT-68 if condition modified
			    if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
			        (!equalsIgnoreCase(query.getFeeComputationType(),
					    FeeComputationTypes.ERROR_CORRECTION) || !equalsIgnoreCase(query.getEodLevel(), "Distance")))
			    {
				    // Every "!ERROR_CORRECTION || EOD level not Distance" guard blocks a fee only
				    // when both hold: error correction with EOD level "Distance" adds nothing,
				    // while error correction with "Mileage" still adds it. The delete-vehicle
				    // check uses exact string comparison, so case matters there.
				    adminFeeTypesList.Add(AdminFeeTypesInFees.LitterFee);
			    }
		    }

		    //Insurance Fee
		    if (equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT,
				    SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL,
				    SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER,SupplementServiceTypes.DUPLICATE_PLATE) ||
			    (equalsIgnoreCase(supplementType,SupplementServiceTypes.COMBINED) &&
			     equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE,
				     SupplementServiceTypes.TRF))
			    || (equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
			        equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
		    {
			    //EMT-68 if condition modified
			    if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
			        (!equalsIgnoreCase(query.getFeeComputationType(),
					    FeeComputationTypes.ERROR_CORRECTION) || !equalsIgnoreCase(query.getEodLevel(), "Distance")))
			    {
				    if (!VehicleFeeProcessor.trailerOrNot(newVeh, query))
				    {
						// Insurance also covers transfers and duplicate plates, unlike litter, and
						// is added only when trailerOrNot returns false for the new vehicle.
						adminFeeTypesList.Add(AdminFeeTypesInFees.InsuranceFee);
				    }
			    }
		    }

		    //Plate Fee
		    if (newVeh.NewPlateF == "Y" && (equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE,
				    SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.DUPLICATE_PLATE)
				    || (equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED)
				        && equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))))
		    {
			    //EMT-68 if condition modified
			    if (!equalsIgnoreCase(query.getFeeComputationType(),
					    FeeComputationTypes.ERROR_CORRECTION) || !equalsIgnoreCase(query.getEodLevel(), "Distance"))
			    {
				    // Plate fee needs NewPlateF to be exactly "Y", and this block has no
				    // delete-vehicle check.
				    adminFeeTypesList.Add(AdminFeeTypesInFees.PlateFee);
			    }
		    }

		    //Sticker Fee
		    if ((newVeh.NewPlateF == "Y" || newVeh.NewStickerFlag == "Y") &&
		        equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_STICKER))
		    {
			    //check the "Plate Fee" is not included
			    if (!adminFeeTypesList.Contains(AdminFeeTypesInFees.PlateFee))
			    {
				    //if the vehicle sticker is not overridden
				    if (newVeh.OverrideStickerFee != "Y")
				    {
					    //EMT-68 if condition modified
					    if (!equalsIgnoreCase(query.getFeeComputationType(),
							    FeeComputationTypes.ERROR_CORRECTION) || !equalsIgnoreCase(query.getEodLevel(), "Distance"))
					    {
						    // Applies only to DUPLICATE_STICKER with a new plate or sticker flag.
						    // It is skipped when plate fee is already listed or when the sticker
						    // fee is overridden with "Y".
						    adminFeeTypesList.Add(AdminFeeTypesInFees.StickerFee);
					    }
				    }
			    }
		    }

		    //Cab Card Fee
		    if (equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE,
				    SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.DUPLICATE_CAB_CARD,
				    SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE,
				    SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER)
			    || (equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
			        equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.TRF))
			    || (equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION)
			        && equalsIgnoreCaseOr(response.getQuery().getEodLevel(), "Mileage", "Fleet")))
		    {
			    //EMT-68 if condition modified
			    if (serviceType != SupplementServiceTypes.DELETE_VEHICLE)
			    {
				    // Error correction can bring cab card in through the EOD level on the
				    // response's query ("Mileage" or "Fleet"), while the guard below reads the
				    // request's query. Cab card is left out whenever plate or sticker fee was
				    // already listed.
				    if (!adminFeeTypesList.Contains(AdminFeeTypesInFees.PlateFee)
				        && !adminFeeTypesList.Contains(AdminFeeTypesInFees.StickerFee) && (!equalsIgnoreCase(query.getFeeComputationType(),
						    FeeComputationTypes.ERROR_CORRECTION) || !equalsIgnoreCase(query.getEodLevel(), "Distance")))
				    {
					    adminFeeTypesList.Add(AdminFeeTypesInFees.CabCard);
				    }
			    }
		    }

		    //Temporary Authority Fee
		    //query.getTearFlag() from the input file
		    if (newVeh.TearInd == "Y" || request.getQuery().TearFlag)
		    {
			    //if the vehicle Temporary Authority fee is not overridden
			    if (serviceType != SupplementServiceTypes.DELETE_VEHICLE)
			    {
				    // TA fee is triggered by the vehicle's TearInd "Y" or the query's TearFlag,
				    // unless OverrideTAFee is "Y".
				    if (newVeh.OverrideTAFee != "Y")
				    {
					    //EMT-68 if condition modified
					    if (!equalsIgnoreCase(query.getFeeComputationType(),
							    FeeComputationTypes.ERROR_CORRECTION) || !equalsIgnoreCase(query.getEodLevel(), "Distance"))
					    {
						    adminFeeTypesList.Add(AdminFeeTypesInFees.TAFees);
					    }
				    }
			    }
		    }

		    //Registration Fee Electric
		    if (equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL,
				    SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE,SupplementServiceTypes.RENEWAL, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.COMBINED)
			    || (equalsIgnoreCase(query.getFeeComputationType(),FeeComputationTypes.ERROR_CORRECTION) &&
			        equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER)))
		    {
			    //EMT-68 if condition modified
			    if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
			        (!equalsIgnoreCase(query.getFeeComputationType(),
					    FeeComputationTypes.ERROR_CORRECTION) || !equalsIgnoreCase(query.getEodLevel(), "Distance")))
			    {
				    // COMBINED qualifies here regardless of service type, apart from
				    // delete-vehicle, and trailers never get a registration fee.
				    if (!VehicleFeeProcessor.trailerOrNot(newVeh, query))
				    {
					    // An amendment that keeps the same fuel type (compared ignoring case) adds
					    // no registration fee. For example, an amend whose old and new fuel types
					    // match adds nothing, while an amend that changes the fuel to electric
					    // adds RegFeeElectric.
					    bool computeRegFees = true;
					    //EMT-420
					    if ((equalsIgnoreCase(supplementType, SupplementServiceTypes.AMEND_VEHICLE)
					         || (equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && equalsIgnoreCase(serviceType, SupplementServiceTypes.AMEND_VEHICLE))) 
					        && equalsIgnoreCase(newVeh.getFuelType(), oldVeh.getFuelType()))
					    {
						    //EMT-165
						    computeRegFees = false;
					    }
					    if (computeRegFees)
					    {
						    // At most one registration fee type is added, and fuel types outside
						    // these four add none.
						    if (equalsIgnoreCase(newVeh.getFuelType(), FuelTypes.ELECTRIC))
						    {
								adminFeeTypesList.Add(AdminFeeTypesInFees.RegFeeElectric);
						    }
						    //24750.25  EMT-512
						    else if (equalsIgnoreCase(newVeh.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE))
						    {
							    adminFeeTypesList.Add(AdminFeeTypesInFees.RegFeeElectricPetrochemical);
						    }
						    else if (equalsIgnoreCaseOr(newVeh.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.NATURAL_GAS))
						    {
							    adminFeeTypesList.Add(AdminFeeTypesInFees.RegFeeHydrogenNatural);
						    }
					    }
				    }
			    }
		    }
		    //End EMT-384

		    if (adminFeeTypesList != null && !adminFeeTypesList.Equals("") && adminFeeTypesList.Count != 0)
		    {
			    // The lookup runs only when at least one fee type was collected; otherwise the
			    // response's admin fee map is left untouched. Rates are selected by the year-month
			    // of the bill receipt date.
			    var feeMap = getAdminFees(adminFeeTypesList,
				    Jurisdictions.PELLAVEL, getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
			    logger.Debug("AdminFeeMap = " + feeMap);

			    // Replaces any admin fee map already on the response with the map for the fee
			    // types collected here.
			    response.setAdminFeeMap(feeMap);
		    }
	    }
    }
}
