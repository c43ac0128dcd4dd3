/*
 * Builds a string from a plate, an int systemVin, a vin and searchCriteria, and reads a string
 * with AppErrors into an LcsVehicleDto. The plate, systemVin and vin inputs match the PLATE,
 * SYSVIN and VIN members of ItemChoiceType in the imported request namespace.
 */
using System.Xml.Serialization;
using System.Xml.XPath;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50VEHHISTORYENQUIRYREQUEST.request;
using GenOutbound.Standard.ExternalServices.VELLENO.Objects.VRSX50VEHHISTORYENQUIRYREQUEST.response;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserVehicleHistoryEnquiry
    {
        string ConvertToXmlVRSX50VEHICLEHISTORYENQUIRY(string plate, int systemVin, string vin, string searchCriteria);
        LcsVehicleDto ConvertXmlToVRSX50VEHICLEHISTORYENQUIRY(string xml, AppErrors appErrors);
    }
}
