/*
 * Combines vehicle, registrant, plate and fleet DTOs, an address list and a SessionContext into
 * one string, and turns a string, AppErrors and a PhxRegFailDto into an LcsResponse.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserVehicleDataLicensingUpdate
    {
        string ConvertToXmlVRSX01DATALICENSINGUPDATE(LcsVehicleDto vehicleInfo, LcsRegDto registrantInfo, LcsPlateDto plateInfo, FleetDto fleetInfo, List<AddressDto> addressInfo, SessionContext context);
        LcsResponse ConvertXmlToVRSX01DATALICENSINGUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto);
    }
}
