/*
 * Builds a string from an LcsPlateDto and a SessionContext, and the reader turns a string,
 * AppErrors and a PhxRegFailDto into an LcsResponse.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserPlateTransferUpdate
    {
        string ConvertToXmlVRSX01PLATETRANSFERUPDATE(LcsPlateDto plateDto, SessionContext context);
        LcsResponse ConvertXmlToVRSX01PLATETRANSFERUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto);
    }
}
