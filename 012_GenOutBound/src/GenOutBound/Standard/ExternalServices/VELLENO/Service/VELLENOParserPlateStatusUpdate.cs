/*
 * Builds a string from an LcsPlateDto and a SessionContext, and reads a string, given AppErrors
 * and a PhxRegFailDto, into an LcsResponse.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserPlateStatusUpdate
    {
        string ConvertToXmlVRSX01PLTSTATUSUPDATE(LcsPlateDto plateDto, SessionContext context);
        LcsResponse ConvertXmlToVRSX01PLTSTATUSUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto);
    }
}
