/*
 * Builds a string from an LcsVehicleDto and a SessionContext, and reads a string with AppErrors
 * into an LcsResponse.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserVehilceStatusUpdate
    {
        string ConvertToXmlVRSX01VEHICLESTATUSUPDATE(LcsVehicleDto vehicleInfo, SessionContext context);
        LcsResponse ConvertXmlToVRSX01VEHICLESTATUSUPDATE(string xml, AppErrors appErrors);
    }
}
