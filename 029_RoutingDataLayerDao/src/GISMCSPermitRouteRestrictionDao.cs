/*
 * Declares data access for permanent restriction records on a permit route: insert, update and
 * delete by object id, plus two lookups, one by route uid and sequence number, one by route uid
 * and restriction type.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace RoutingDataLayer.Dao
{
    public interface GISMCSPermitRouteRestrictionDao
    {
        void insertMcsPermanentRestrictionsDto(PermanantRestrictionDto mcsPermitRouteRestrictionsDto);
        List<PermanantRestrictionDto> getMcsPermitRouteRestrictionsDto(int routeUid, int routeSeqNbr);
        void updateMcsPermanentRestrictionsDto(PermanantRestrictionDto mcsPermitRouteRestrictionsDto);
        void deleteMcsPermanentRestrictionsDto(int objectid);
        List<PermanantRestrictionDto> getPermanantRestrictionDtoForRestrictionType(int routeUID, String restrictionType);
    }
}
