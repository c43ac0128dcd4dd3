/*
 * Declares only two operations for seasonal restriction records: inserting one, and listing them
 * by route uid and sequence number.
 */
using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace RoutingDataLayer.Dao
{
    public interface GISMcsPermitSeasonalRestrictionsDao
    {
        void insertMcsPermitSeasonalRestrictionsDto(McsPermitSeasonalRestrictionsDto mcsPermitSeasonalRestrictionsDto);
        List<McsPermitSeasonalRestrictionsDto> getMcsPermitSeasonalRestrictionsDto(int routeUID, int routeSeqNbr);
    }
}
