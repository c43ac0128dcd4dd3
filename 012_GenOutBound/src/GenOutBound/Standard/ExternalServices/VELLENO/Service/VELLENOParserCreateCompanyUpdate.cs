/*
 * Pairs a method that builds a string from an LcsRegDto and a SessionContext with a void method
 * that takes a string and AppErrors.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserCreateCompanyUpdate
    {
        string ConvertToXmlVRSX01CREATEREGUPDATE(LcsRegDto registrantDto, SessionContext context);
        void ConvertXmlToVRSX01CREATEREGUPDATE(string xml, AppErrors appErrors);
    }
}
