/*
 * Builds a string from an LcsVehicleDto and a SessionContext named irpContext, and reads a string
 * with AppErrors back into an LcsVehicleDto.
 */
using System.Xml.XPath;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserPlateVehicleTransferUpdate
    {
        string ConvertToXmlVRSX01PLATEVEHICLETRANSFERUPDATE(LcsVehicleDto lcsVehicleInfo, SessionContext irpContext);
        LcsVehicleDto ConvertXmlToVRSX01PLATEVEHICLETRANSFERUPDATE(string xml, AppErrors appErrors);
    }
}
