/*
 * Builds a string from an LcsVehicleDto, a mainframe user id, a supp type and a SessionContext,
 * and the reader returns an LcsResponse and also receives AppErrors and a PhxRegFailDto.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserPlateAttachUpdate
    {
        string ConvertToXmlVRSX01PLATEATTACHUPDATE(LcsVehicleDto vehicleInfo, string mainFrameUserId, string suppType, SessionContext context);
        LcsResponse ConvertXmlToVRSX01PLATEATTACHUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto);
    }
}
