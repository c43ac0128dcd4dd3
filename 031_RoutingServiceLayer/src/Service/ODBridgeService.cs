/*
 * Declares ODBridgeDto list lookups by source ids or by bridge ids, each passed as one string.
 */
using GenUtil.Dto.OO;
using System.Collections.Generic;

namespace RoutingServiceLayer.Service
{
    public interface ODBridgeService
    {
        List<ODBridgeDto> getTeleBridgeDetails(string SourceOids);
        List<ODBridgeDto> getTeleBridgeDetailsByBridgeID(string bridgeIds);
    }
}
