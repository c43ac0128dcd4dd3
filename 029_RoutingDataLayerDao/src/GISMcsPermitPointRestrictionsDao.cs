/*
 * Declares insert, update and lookup of point restriction records for a route, with lookups keyed
 * by route uid and sequence number; the delete method takes no argument.
 */
using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace RoutingDataLayer.Dao
{
    public interface GISMcsPermitPointRestrictionsDao
    {
        void insertMcsPermitPointRestrictionsDto(McsPermitPointRestrictionsDto mcsPermitPointRestrictionsDto);
        List<McsPermitPointRestrictionsDto> getMcsPermitPointRestrictionsDto(int routeUId, int routeSeqNbr);
        void updateMcsPermitPointRestrictionsDto(McsPermitPointRestrictionsDto mcsPermitPointRestrictionsDto);
        void deleteMcsPermitPointRestrictionsDto();
    }
}
