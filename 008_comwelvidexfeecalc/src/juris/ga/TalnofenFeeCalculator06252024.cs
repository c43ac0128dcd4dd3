/*
 * Decides which base-jurisdiction admin fees apply to a vehicle request and stores their amounts
 * on the response. The request's supplement type, the vehicle fee's service type and the new
 * vehicle's plate flag select up to three fee types: replace plate, transfer and cab card. The
 * selected types are then priced in one getAdminFees call for Talnofen, and the returned map is
 * set on the response as its admin fee map.
 */
using System;
using System.Collections.Generic;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.juris.ga 
{
    /// <summary>
    /// Talnofen calculator that overrides only the base-jurisdiction admin fees; prorated weight and
    /// ad valorem fees come from the inherited calculators.
    /// </summary>
    public class TalnofenFeeCalculator06252024 : TalnofenFeeCalculator01012015
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(TalnofenFeeCalculator06252024));

        /// <summary>
        /// Overrides the inherited base-jurisdiction step so that it only builds and prices the
        /// admin fee list; the response's admin fee map is set only when at least one fee type is
        /// selected.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);
            VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
            FleetBase fleet = request.getFleetFee().getNewFleet();
            List<string> adminFeeTypes = new List<string>();
            Query query = request.getQuery();

            // The plate flag must be exactly "Y". When it is, replace plate applies if any of
            // these holds: the supplement is RENEWAL with service AMEND_VEHICLE or RENEWAL; the
            // supplement is COMBINED with service AMEND_VEHICLE; the supplement is
            // ADD_WITH_TRANSFER; or the supplement is AMEND_VEHICLE, AME, DUPLICATE_PLATE or
            // CHANGE_CARRIER_TYPE. For example, RENEWAL with service RENEWAL and flag "Y" gets
            // ReplacePlate.
            if (newVehicle.NewPlateF == "Y" && (!((!StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.RENEWAL }) || !StringUtils.equalsIgnoreCaseOr(serviceType, new string[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.RENEWAL })) && (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.COMBINED }) || !StringUtils.equalsIgnoreCaseOr(serviceType, new string[] { SupplementServiceTypes.AMEND_VEHICLE })) && !StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.ADD_WITH_TRANSFER })) || StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.CHANGE_CARRIER_TYPE })))
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.ReplacePlate);
            }

            // This fires only without a new plate, so for ADD_WITH_TRANSFER exactly one of
            // ReplacePlate (flag "Y") or TransferFee (any other flag) is added.
            if (newVehicle.NewPlateF != "Y" && StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.ADD_WITH_TRANSFER }))
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.TransferFee);
            }
            // Cab card depends only on the two type strings, not on the plate flag. For example,
            // ADD_WITH_TRANSFER with no new plate ends with TransferFee and CabCard.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.DUPLICATE_CAB_CARD, SupplementServiceTypes.ADD_JURISDICTION, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE, SupplementServiceTypes.FLEET_TRANSFER }) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.AMEND_VEHICLE)))
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.CabCard);
            }
            

            // With no types selected, the response's admin fee map is left untouched. For example,
            // RENEWAL with service RENEWAL and a flag other than "Y" selects no types.
            if (adminFeeTypes != null && !adminFeeTypes.Equals("") && adminFeeTypes.Count != 0)
            {
                // Rates are chosen by the YYYYMM month of the query's bill receipt date, and all
                // selected types are priced in this single call.
                Dictionary<string, decimal> AdminFeeMap = getAdminFees(adminFeeTypes, Jurisdictions.TALNOFEN, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                logger.Debug("AdminFeeMap = " + AdminFeeMap?.ToString());
                response.setAdminFeeMap(AdminFeeMap);
            }
        }

    }

}
