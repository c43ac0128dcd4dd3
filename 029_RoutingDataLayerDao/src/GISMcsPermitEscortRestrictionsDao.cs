/*
 * Declares storing of escort restriction records and a lookup by route uid and sequence number
 * that returns them as plain strings rather than DTOs.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.Routing;

namespace RoutingDataLayer.Dao
{
    public interface GISMcsPermitEscortRestrictionsDao
    {
        void insertMcsPermitEscortRestrictionsDto(McsPermitEscortRestrictionsDto mcsPermitEscortRestrictionsDto);
        List<String> getMcsPermitEscortRestrictionsDto(int routeUID, int routeSeqNbr);
    }
}
