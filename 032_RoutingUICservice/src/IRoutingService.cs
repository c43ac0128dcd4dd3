/*
 * Declares the WCF service contract for route restriction reporting and lookups; each operation is
 * exposed to clients, and the route UID plus route sequence number together select which route's
 * restriction data is read.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;


namespace RoutingUIC.service
{
    [ServiceContract]
	public interface IRoutingService
	{
        [OperationContract]
        void dowork(int intval);

        
        /// <summary>
        /// Builds the direction and restriction report and returns its path as a string;
        /// totalNoOfPages is passed by reference so the report builder can hand back the page
        /// count.
        /// </summary>
        [OperationContract]
        String GenerateRoutingDirectionandRestrictionReport(int routeUid, RouteLoadInofVO routeLoadInofVO, List<RouteDirectionsVo> routeDirectionsVos,  bool showVoidVoid, ref int totalNoOfPages,int routeSeqNbr);

        [OperationContract]
        List<TemporaryRestriconsVo> GetUpcomingRestrictionsExpiration(DateTime processDate);
        
        [OperationContract]
        List<PermanantRestrictionDto> getPermanantRestrictionDtoForRestrictionType(int routeUID,
            string restrictionType);

        [OperationContract]
        List<McsPermitSeasonalRestrictionsDto> getMcsPermitSeasonalRestrictionsDto(int routeUID,int routeSeqNbr);

        [OperationContract]
        bool isSeasonalRestrictionsExists(int routeUID,string seasonalRestrictionType, int routeSeqNbr);
    }
}
