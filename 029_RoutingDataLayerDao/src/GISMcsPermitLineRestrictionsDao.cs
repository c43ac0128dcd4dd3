/*
 * Declares insert, update and lookup of line restriction records for a route, with lookups keyed
 * by route uid and sequence number; the delete method takes no argument.
 */
using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace RoutingDataLayer.Dao
{
    public interface GISMcsPermitLineRestrictionsDao
    {
        void insertMcsPermitLineRestrictionsDto(McsPermitLineRestrictionsDto mcsPermitLineRestrictionsDto);
        List<McsPermitLineRestrictionsDto> getMcsPermitLineRestrictionsDto(int routeUId, int routeSeqNbr);
        void updateMcsPermitLineRestrictionsDto(McsPermitLineRestrictionsDto mcsPermitLineRestrictionsDto);
        void deleteMcsPermitLineRestrictionsDto();
    }
}
