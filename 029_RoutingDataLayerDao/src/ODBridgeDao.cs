/*
 * Declares two bridge detail lookups, one by source oids and one by bridge ids, each passed as a
 * single string.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace RoutingDataLayer.Dao
{
    public interface ODBridgeDao
    {
        List<ODBridgeDto> getTeleBridgeDetails(String SourceOids);
        List<ODBridgeDto> getTeleBridgeDetailsByBridgeID(String bridgeIds);
    }
}
