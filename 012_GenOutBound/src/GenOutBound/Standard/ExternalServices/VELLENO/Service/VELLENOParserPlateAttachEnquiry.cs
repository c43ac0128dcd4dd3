/*
 * Builds a string from an LcsVehicleDto, a mainframe user id and a SessionContext, and reads a
 * string with AppErrors into an LcsVehicleDto.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserPlateAttachEnquiry
    {
        string ConvertToXmlVRSX01PLATEATTACHENQUIRY(LcsVehicleDto lcsVehicleInfo, string mainFrameUserId, SessionContext sessionContext);
        LcsVehicleDto ConvertXmlToVRSX01PLATEATTACHENQUIRY(string xml, AppErrors appErrors);
    }
}
