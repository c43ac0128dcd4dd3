/*
 * Converts in both directions for one enquiry: an LcsVehicleDto becomes a request string, and a
 * string with AppErrors becomes an LcsVehicleDto.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserEnquiryPlateVinbyDate
    {
        LcsVehicleDto ConvertXmlToVRSX50PLTORVEHENQUIRYBYSEARCHDATE(string xml, AppErrors appErrors);
        string ConvertToXmlVRSX50PLTORVEHENQUIRYBYSEARCHDATE(LcsVehicleDto vehicleInfo);
    }
}
