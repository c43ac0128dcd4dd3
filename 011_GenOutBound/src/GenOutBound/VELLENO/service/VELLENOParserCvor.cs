/*
 * Converts a rin and dl into XML, and XML into an LcsCvorDto.
 */
using GenUtil.Dto.LCS;
using GenUtil.Util;

namespace GenOutBound.VELLENO.service
{
    public interface VELLENOParserCvor
    {
        LcsCvorDto convertXmlToLcsCvorDto(string xml, AppErrors appErrors);
        string convertToXmlVRSX50CVORENQUIRY(int rin, string dl);
    }
}
