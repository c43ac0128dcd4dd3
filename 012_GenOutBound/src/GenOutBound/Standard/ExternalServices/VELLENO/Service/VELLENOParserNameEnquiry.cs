/*
 * Here the method that takes name, type, city, j1Type, sex and birthDate returns the string, and
 * the one that takes a string and AppErrors returns an LcsRegDto.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserNameEnquiry
    {
        string ConvertXmlToVRSX66NAMEENQUIRY(string name, string type, string city, string j1Type, string sex, string birthDate);
        LcsRegDto ConvertToXmlVRSX66NAMEENQUIRY(string xml, AppErrors appErrors);
    }
}
