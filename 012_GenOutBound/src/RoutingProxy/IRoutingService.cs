using System;
using System.ServiceModel;
using System.Threading.Tasks;

using Utility.Standard.Util;


namespace RoutingProxy
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [ServiceContractAttribute(ConfigurationName="RoutingProxy.IRoutingService")]
    public interface IRoutingService
    {

        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/dowork", ReplyAction="http://tempuri.org/IRoutingService/doworkResponse")]
        System.Threading.Tasks.Task doworkAsync(int intval);

        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/GenerateRoutingDirectionandRestrictionReport", ReplyAction="http://tempuri.org/IRoutingService/GenerateRoutingDirectionandRestrictionReportRespo" +
            "nse")]
        System.Threading.Tasks.Task<GenerateRoutingDirectionandRestrictionReportResponse> GenerateRoutingDirectionandRestrictionReportAsync(GenerateRoutingDirectionandRestrictionReportRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/GetUpcomingRestrictionsExpiration", ReplyAction="http://tempuri.org/IRoutingService/GetUpcomingRestrictionsExpirationResponse")]
        System.Threading.Tasks.Task<TemporaryRestriconsVo[]> GetUpcomingRestrictionsExpirationAsync(System.DateTime processDate);

        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/getPermanantRestrictionDtoForRestrictionType", ReplyAction="http://tempuri.org/IRoutingService/getPermanantRestrictionDtoForRestrictionType" +
            "Response")]
        System.Threading.Tasks.Task<PermanantRestrictionDto[]> getPermanantRestrictionDtoForRestrictionTypeAsync(int routeUID, string restrictionType);

        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/getMcsPermitSeasonalRestrictionsDto", ReplyAction="http://tempuri.org/IRoutingService/getMcsPermitSeasonalRestrictionsDtoResponse")]
        System.Threading.Tasks.Task<McsPermitSeasonalRestrictionsDto[]> getMcsPermitSeasonalRestrictionsDtoAsync(int routeUID, int routeSeqNbr);

        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/isSeasonalRestrictionsExists", ReplyAction="http://tempuri.org/IRoutingService/isSeasonalRestrictionsExistsResponse")]
        System.Threading.Tasks.Task<bool> isSeasonalRestrictionsExistsAsync(int routeUID, string seasonalRestrictionType, int routeSeqNbr);

        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/UpdateRestrictionExpiredStatus", ReplyAction="http://tempuri.org/IRoutingService/UpdateRestrictionExpiredStatusResponse")]
        System.Threading.Tasks.Task<BatchResponse> UpdateRestrictionExpiredStatusAsync(SessionContext context, string operationCode, string processMode, System.DateTime processDate, BatchResponse batchResponse);

        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/IsManualReviewRestrictionExists", ReplyAction="http://tempuri.org/IRoutingService/IsManualReviewRestrictionExistsResponse")]
        System.Threading.Tasks.Task<bool> IsManualReviewRestrictionExistsAsync(int routeUID, int routeSeqNbr);

        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/GetLineRestrictionDtos", ReplyAction="http://tempuri.org/IRoutingService/GetLineRestrictionDtosResponse")]
        System.Threading.Tasks.Task<McsPermitLineRestrictionsDto[]> GetLineRestrictionDtosAsync(int routeUid, int routeSeqNbr);

        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/GetPointRestrictionDtos", ReplyAction="http://tempuri.org/IRoutingService/GetPointRestrictionDtosResponse")]
        System.Threading.Tasks.Task<McsPermitPointRestrictionsDto[]> GetPointRestrictionDtosAsync(int routeUid, int routeSeqNbr);

        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/GetPolyRestrictonDtos", ReplyAction="http://tempuri.org/IRoutingService/GetPolyRestrictonDtosResponse")]
        System.Threading.Tasks.Task<McsPermitPolyRestrictionsDto[]> GetPolyRestrictonDtosAsync(int routeUid, int routeSeqNbr);

        [OperationContractAttribute(Action="http://tempuri.org/IRoutingService/GetBridgeDetailsByStructure", ReplyAction="http://tempuri.org/IRoutingService/GetBridgeDetailsByStructureResponse")]
        System.Threading.Tasks.Task<StructureBridgeVO[]> GetBridgeDetailsByStructureAsync(StructureVo structureVo);
    }
}
