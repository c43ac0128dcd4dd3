/*
 * Builds a string from an LcsVehicleDto and a SessionContext, and turns a string, AppErrors and a
 * PhxRegFailDto into an LcsResponse.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserValTagReissueUpdate
    {
        string ConvertToXmlVRSX01VALTAGREISSUEUPDATE(LcsVehicleDto vehicleInfo, SessionContext sessionContext);
        LcsResponse ConvertXmlToVRSX01VALTAGREISSUEUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto);
    }
}
