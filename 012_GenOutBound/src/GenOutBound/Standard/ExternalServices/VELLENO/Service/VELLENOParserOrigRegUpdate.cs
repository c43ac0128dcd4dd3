/*
 * Builds a string from an LcsVehicleDto and a SessionContext, and the reader takes a string and
 * AppErrors and returns nothing.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserOrigRegUpdate
    {
        string ConvertToXmlVRSX01ORIGINALREGISTRATIONUPDATE(LcsVehicleDto lcsVehicleInfo, SessionContext context);
        void ConvertXmlToVRSX01ORIGINALREGISTRATIONUPDATE(string xml, AppErrors appErrors); 
    }
}
