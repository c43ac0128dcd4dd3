/*
 * Builds a string from a RegistrantDto, a VehicleSupplementDto, an LcsVehicleDto and a
 * SessionContext, and turns a string, AppErrors and a PhxRegFailDto into an LcsVehicleDto rather
 * than an LcsResponse.
 */
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserVehicleTransferUpdate
    {
        string ConvertToXmlVRSX01VEHICLETRANSFERUPDATE(RegistrantDto vehRegInfo, VehicleSupplementDto vehSuppInfo, LcsVehicleDto lcsVehDto, SessionContext context);
        LcsVehicleDto ConvertXmlToVRSX01VEHICLETRANSFERUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto);
    }
}
