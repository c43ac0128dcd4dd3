/*
 * Builds a string from an LcsRegDto and a SessionContext, and reads a string with AppErrors
 * without returning anything.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserCreateIndividualUpdate
    {
        string ConvertToXmlVRSX01CREATEREGUPDATE(LcsRegDto registrantDto, SessionContext context);
        void ConvertXmlToVRSX01CREATEREGUPDATE(string xml, AppErrors appErrors);
    }
}
