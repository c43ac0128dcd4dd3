/*
 * Declares route rows keyed by routeUid and seqNbr, with a route uid query, a max sequence number
 * query for a route, and DTO reads named for the max by route or by QueueId.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using System;

namespace PermitDataLayer.Dao
{
    public interface McsPermitRouteDao
    {
        void insertMcsPermitRouteDto(McsPermitRouteDto mcsPermitRouteDto);
        McsPermitRouteDto getMcsPermitRouteDto(int routeUid, int seqNbr);
        void updateMcsPermitRouteDto(McsPermitRouteDto mcsPermitRouteDto);
        void deleteMcsPermitRouteDto(int routeUid, int seqNbr);
        int getRouteUID();
        int getMaxRouteSeqNbr(int routeUid);
        McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid);
        /// <summary>
        /// Takes an Int32 QueueId instead of routeUid.
        /// </summary>
        McsPermitRouteDto GetMaxMcsPermitRouteDtoByQueueId(Int32 QueueId);
    }
}
