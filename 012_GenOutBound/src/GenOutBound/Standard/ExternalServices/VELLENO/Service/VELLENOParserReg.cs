/*
 * Builds a string from an int rin and a dl string, and reads a string with AppErrors into an
 * LcsRegDto.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserReg
    {
        LcsRegDto ConvertXmlToLcsRegDto(string xml, AppErrors appErrors);
        string ConvertToXmlVRSX50REGENQUIRY(int rin, string dl);
    }
}
