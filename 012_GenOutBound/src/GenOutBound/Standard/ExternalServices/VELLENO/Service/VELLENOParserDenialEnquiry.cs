/*
 * Builds a string from a parent rin and a reposition key, and turns a string into LcsDenialInfo,
 * which the implementation can also hand back through the ref parameter.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserDenialEnquiry
    {
        string ConvertToXmlVRSX17PLATEDENIALENQUIRY(int parentRin, string repositionKey);
        LcsDenialInfo ConvertXmlToVRSX17PLATEDENIALENQUIRY(string xml, AppErrors appErrors, ref LcsDenialInfo lcsDenialInfo, SessionContext context);
    }
}
