/*
 * Builds a string from a FleetDto, an address list, a parent rin, a user id and a SessionContext,
 * and reads a string into an LcsResponse, with fleetRin passed by ref.
 */
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using System.Collections.Generic;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.VELLENO.Service
{
    public interface VELLENOParserFleet
    {
        string ConvertToXmlVRSX01FLEETUPDATE(FleetDto fleetInfo, List<AddressDto> addressInfo, int parentRin, string mainFrameUserid, SessionContext sentContext);
        LcsResponse ConvertXmlToVRSX01FLEETUPDATE(string xml, AppErrors appErrors, ref int fleetRin);
    }
}
