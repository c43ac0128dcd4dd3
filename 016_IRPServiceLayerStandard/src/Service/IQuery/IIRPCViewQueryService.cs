/*
 * Declares a contract for checking vehicles against Usdot data and for collecting the distinct
 * integer pairs that this check uses. Callers can gather pairs from supplement, fleet or
 * correction vehicle lists, and can count them. The counted dictionary has the exact type that
 * getUnsafeUsdotList takes. Error text can also be turned into an AppErrors for a given display
 * page.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IIRPCViewQueryService
    {
        AppErrors validateForUsdot(List<VehicleSupplementDto> vehicleSupplementDtos, String ModuleName, string appType, string officeId, SessionContext context);
        AppErrors validateForUsdot(List<FleetVehicleDto> fleetVehicleDtos, String ModuleName, string appType, string officeId, SessionContext context);
        /// <summary>
        /// The optional onlyCview flag defaults to false, so callers that leave it out pass false.
        /// </summary>
        List<KeyValuePair<int, int>> getDistinctUsdotandTinList(List<VehicleSupplementDto> vehiclesToValidate, bool onlyCview = false);
        Dictionary<KeyValuePair<int, int>, int> getDistinctUsdotWithCount(List<VehicleSupplementDto> vehiclesToValidate);
        /// <summary>
        /// The first parameter has the same type that getDistinctUsdotWithCount returns, so that
        /// result can be passed straight in. The result maps an int key to a bool.
        /// </summary>
        Dictionary<int, bool> getUnsafeUsdotList(Dictionary<KeyValuePair<int, int>, int> distinctUSDOTwithCount, string appType, string officeId,
            SessionContext context);
        List<KeyValuePair<int, int>> getDistinctUsdotandTinListForCorrection(List<CorrectionVehicleSupplementDto> corrVehiclesToValidate);

        List<KeyValuePair<int, int>> getDistinctUsdotandTinList(List<FleetVehicleDto> vehiclesToValidate);

        AppErrors getCviewErrorsFromRegDto(string errorMessages,
            ControllerConstants.DisplayPage DisplayPage, SessionContext context);
    }
}
