/*
 * Turns an LcsVehicleDto into a string, and turns a string plus AppErrors back into an
 * LcsVehicleDto.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserOrigRegEnquiry
    {
        string ConvertToXmlVRSX01ORIGINALREGISTRATIONENQUIRY(LcsVehicleDto lcsVehicleInfo);
        LcsVehicleDto ConvertXmlToVRSX01ORIGINALREGISTRATIONENQUIRY(string xml, AppErrors appErrors);
    }
}
