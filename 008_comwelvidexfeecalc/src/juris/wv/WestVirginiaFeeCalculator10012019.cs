/*
 * Decides which West Virginia admin fees apply to a vehicle transaction and loads their amounts
 * into the response. calculateBaseJurisFee tests the request's supplement type, service type, fee
 * computation type and EOD level, together with plate, sticker, tear and fuel flags on the new
 * vehicle, and adds fee type names to a list in a fixed order. The cab card check reads the plate
 * and sticker entries added earlier, so the blocks cannot be reordered freely. If any names were
 * collected, their amounts are fetched for the bill receipt month and set as the response's admin
 * fee map.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.processor;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.wv
{

    public class WestVirginiaFeeCalculator10012019 : WestVirginiaFeeCalculator08012017
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(WestVirginiaFeeCalculator10012019));

        

        /// <summary>
        /// Each fee type can be added by at most one block, so the list never holds duplicates. The
        /// base class version of this method is not called.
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

            System.Collections.Generic.List<string> adminFeeTypes = new System.Collections.Generic.List<string>();
            Query query = request.getQuery();

            // This is the query-level tear flag; either it or the vehicle's TearInd triggers the
            // TA fee below.
            bool Tear = request.getQuery().TearFlag;

            // Litter fee applies to new registrant, NFL, add vehicle or renewal supplements, or to
            // an add-vehicle service inside a combined supplement or an error correction.
            if ((StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE,
                                    SupplementServiceTypes.RENEWAL)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
                    || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
            {
                // Exclusion shared by most blocks: no fee for a delete-vehicle service, compared
                // here with exact case-sensitive equality, and none for an error correction at the
                // Distance EOD level.
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    !(StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                        FeeComputationTypes.ERROR_CORRECTION) &&
                    StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    adminFeeTypes.Add(AdminFeeTypesInFees.LitterFee);
                }

            }

            // Insurance fee uses the litter list widened with add-with-transfer, fleet transfer
            // and duplicate plate.
            if ((StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT,
                    SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE,
                     SupplementServiceTypes.RENEWAL,
                    SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.FLEET_TRANSFER,
                    SupplementServiceTypes.DUPLICATE_PLATE)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
                    || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    !(StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                        FeeComputationTypes.ERROR_CORRECTION) &&
                    StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                {
                    // Added only when trailerOrNot returns false for the new vehicle under this
                    // query.
                    if (!VehicleFeeProcessor.trailerOrNot(newVehicle, query))
                    {

                        adminFeeTypes.Add(AdminFeeTypesInFees.InsuranceFee);
                    }
                }
            }

            // Plate fee needs NewPlateF to be exactly "Y", compared case-sensitively. It also
            // needs an amend, AME, carrier-type change or duplicate plate supplement, or a
            // combined supplement with an amend or AME service.
            if ((newVehicle.NewPlateF == "Y") && (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE,
                    SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE,
                    SupplementServiceTypes.DUPLICATE_PLATE)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                     StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME))))
            {
                // Written as not-A or not-B, this is the same error-correction-at-Distance
                // exclusion used elsewhere. This block has no delete-vehicle check.
                if (!StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) ||
                    StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance") == false)
                {
                    adminFeeTypes.Add(AdminFeeTypesInFees.PlateFee);
                }
            }

            // Sticker fee applies to a duplicate sticker supplement when the new plate flag or the
            // new sticker flag is "Y".
            if (((newVehicle.NewPlateF == "Y") || (newVehicle.NewStickerFlag == "Y")) && (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_STICKER)))

            {
                // Skipped when a plate fee is already listed or the vehicle's OverrideStickerFee
                // is "Y".
                if(adminFeeTypes.Contains(AdminFeeTypesInFees.PlateFee) == false && (newVehicle.OverrideStickerFee != "Y") )
                {
                    if (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) == false ||
                        StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")== false)
                    {
                        adminFeeTypes.Add(AdminFeeTypesInFees.StickerFee);
                    }
                }
            }

            // Cab card applies to amend-type, carrier, duplicate cab card, weight, VINCOR, name
            // and transfer supplements, or to a combined amend. It also applies to any error
            // correction whose EOD level is Mileage or Fleet; that level is read here through
            // response.getQuery().
            if ((StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE,
                    SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE,
                    SupplementServiceTypes.DUPLICATE_CAB_CARD,  SupplementServiceTypes.WEIGHT_CHANGE,
                    SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE,
                    SupplementServiceTypes.ADD_WITH_TRANSFER,SupplementServiceTypes.FLEET_TRANSFER)
                    || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)))
                    || (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                    StringUtils.equalsIgnoreCaseOr(response.getQuery().getEodLevel(), "Mileage", "Fleet")))
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE)
                {
                    // A listed plate or sticker fee suppresses the cab card, so this depends on
                    // those blocks having run first. For example, an amend with NewPlateF "Y" gets
                    // PlateFee but no CabCard.
                    if (adminFeeTypes.Contains(AdminFeeTypesInFees.PlateFee) == false &&
                        adminFeeTypes.Contains(AdminFeeTypesInFees.StickerFee) == false &&
                    !(StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                        FeeComputationTypes.ERROR_CORRECTION) &&
                    StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")))
                    {
                            adminFeeTypes.Add(AdminFeeTypesInFees.CabCard);
                    }
                }

            }


            // TA fee is added when either tear flag is set, unless the service is delete-vehicle,
            // OverrideTAFee is "Y", or the request is an error correction at the Distance level.
            // Supplement type plays no part in this check.
            if ((newVehicle.TearInd == "Y") || (Tear))
            {

                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE)
                {
                    if (newVehicle.OverrideTAFee != "Y")
                    {
                        if (StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                            FeeComputationTypes.ERROR_CORRECTION) ==
                            false || StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance") == false)
                        {
                            adminFeeTypes.Add(AdminFeeTypesInFees.TAFees);
                        }
                    }
                }
            }

            // Fuel-based registration fee: any COMBINED supplement qualifies whatever its service
            // type, and error corrections qualify for add-vehicle or add-with-transfer services.
            // Trailers are excluded as above.
            if ((StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT,
                     SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE,
                    SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.RENEWAL,
                    SupplementServiceTypes.ADD_WITH_TRANSFER,
                    SupplementServiceTypes.COMBINED)) || 
                (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER)))
            {
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE &&
                    !(StringUtils.equalsIgnoreCase(query.getFeeComputationType(),
                        FeeComputationTypes.ERROR_CORRECTION) &&
                    StringUtils.equalsIgnoreCase(query.getEodLevel(), "Distance")) )
                {
                    if (!VehicleFeeProcessor.trailerOrNot(newVehicle, query))
                    {

                        // For a plain amend, or a combined supplement with an amend service, the
                        // fee is charged only when the fuel type changed, compared
                        // case-insensitively. For example, an amend keeping an electric fuel type
                        // adds nothing, while one switching to electric adds RegFeeElectric.
                        bool bCheckFuelTypeDiff = true;

                        //SMD-3800: If its a Regular Amend, check if in-coming Fuel Type is different than existing Fuel Type
                        if ((StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.AMEND_VEHICLE) 
                            || (
                            StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.AMEND_VEHICLE)
                            )) && StringUtils.equalsIgnoreCase(newVehicle.getFuelType(), oldVehicle.getFuelType()))
                        {
                            bCheckFuelTypeDiff = false;
                        }
                        if (bCheckFuelTypeDiff)
                        {
                            // Fuel types other than the four checked here add no registration fee.
                            if (StringUtils.equalsIgnoreCase(newVehicle.getFuelType(), FuelTypes.ELECTRIC))
                            {
                                adminFeeTypes.Add(AdminFeeTypesInFees.RegFeeElectric);
                            }
                            else if (StringUtils.equalsIgnoreCase(newVehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                            {
                                adminFeeTypes.Add(AdminFeeTypesInFees.RegFeeElectricPetrochemical);
                            }
                            else if (StringUtils.equalsIgnoreCaseOr(newVehicle.getFuelType(),
                                FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.NATURAL_GAS))
                            {
                                adminFeeTypes.Add(AdminFeeTypesInFees.RegFeeHydrogenNatural);
                            }
                        }
                    }
                }
            }

            // When no fee type was collected, getAdminFees is not called and the response's admin
            // fee map is left as it was.
            if (adminFeeTypes != null && adminFeeTypes.Equals("") == false && adminFeeTypes.Count != 0)
            {
                // Amounts are looked up for the PELLAVEL jurisdiction constant and for the bill
                // receipt date reduced to year and month by getDateAsYYYYMM.
                var getAdminFeesMap = getAdminFees(adminFeeTypes, Jurisdictions.PELLAVEL, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));

                logger.Debug("AdminFeeMap = " + getAdminFeesMap?.ToString());
                response.setAdminFeeMap(getAdminFeesMap);
            }

        }

        
    }
}
