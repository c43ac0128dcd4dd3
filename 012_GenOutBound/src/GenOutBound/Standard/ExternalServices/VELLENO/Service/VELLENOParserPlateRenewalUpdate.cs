/*
 * Builds a string from an LcsVehicleDto, the bPassWeight and bPassPermit flags and a
 * SessionContext, and reads a string with AppErrors and a PhxRegFailDto into an LcsResponse.
 */
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserPlateRenewalUpdate
    {
        string ConvertToXmlVRSX01PLATERENEWALUPDATE(LcsVehicleDto vehicleInfo, bool bPassWeight, bool bPassPermit, SessionContext context);
        LcsResponse ConvertXmlToVRSX01PLATERENEWALUPDATE(string xml, AppErrors appErrors, PhxRegFailDto phxRegFailDto);
    }
}
