/*
 * Builds a string from an LcsPlateDto, a bPassWeight flag and a SessionContext, and reads a string
 * with AppErrors into an LcsVehicleDto.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserPlateRenewalInquiry
    {
        public string ConvertToXmlVRSX01PLATERENEWALENQUIRY(LcsPlateDto plateRequest, bool bPassWeight, SessionContext context);
        LcsVehicleDto ConvertXmlToVRSX01PLATERENEWALENQUIRY(string xml, AppErrors appErrors);
    }
}
