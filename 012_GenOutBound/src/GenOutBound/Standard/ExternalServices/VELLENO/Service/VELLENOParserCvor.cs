/*
 * Builds a request string from an int rin and a dl string, and turns a string plus AppErrors into
 * an LcsCvorDto.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserCvor
    {
        LcsCvorDto ConvertXmlToLcsCvorDto(string xml, AppErrors appErrors);
        string ConvertToXmlVRSX50CVORENQUIRY(int rin, string dl);
    }
}
