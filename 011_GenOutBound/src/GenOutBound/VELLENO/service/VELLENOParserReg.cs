/*
 * Converts a rin and dl into XML, and XML into an LcsRegDto.
 */
using GenUtil.Dto.LCS;
using GenUtil.Util;

namespace GenOutBound.VELLENO.service
{
    public interface VELLENOParserReg
    {
        LcsRegDto convertXmlToLcsRegDto(string xml, AppErrors appErrors);
        string convertToXmlVRSX50REGENQUIRY(int rin, string dl);
    }
}
