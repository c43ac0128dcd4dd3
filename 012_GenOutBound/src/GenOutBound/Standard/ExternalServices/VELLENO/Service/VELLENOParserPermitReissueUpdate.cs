/*
 * Builds a string from an LcsVehicleDto, a print option, a reprint flag and a SessionContext, and
 * reads a string into an LcsResponse, also given AppErrors and a PhxRegFailDto.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserPermitReissueUpdate
    {
        string ConvertToXmlVRSX01PERMITREISSUEUPDATE(LcsVehicleDto vehicleDto, string printOption, bool isReprint, SessionContext context);
        LcsResponse ConvertXmlToVRSX01PERMITREISSUEUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto);
    }
}
