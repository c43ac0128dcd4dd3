namespace PermitUICOutbound.PaymentService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PaymentService.IPaymentService")]
    public interface IPaymentService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPaymentService/getMaxAvailableProcessedCustCrEscrowDto" +
            "List", ReplyAction="http://tempuri.org/IPaymentService/getMaxAvailableProcessedCustCrEscrowDtoListRespo" +
            "nse")]
        System.Collections.Generic.List<GenUtil.Dto.Enterprise.MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, System.Collections.Generic.List<string> programArea, System.Collections.Generic.List<int> sessionId, System.Collections.Generic.List<string> paymentList, string escrowPaymentStatus, bool considerCurAmtF);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPaymentService/updateWebPay", ReplyAction="http://tempuri.org/IPaymentService/updateWebPayResponse")]
        void updateWebPay(int can, GenUtil.Dto.Enterprise.MvWebPayDto mvWebPayDto, string posPadResponse);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPaymentService/updateEscrowDetails", ReplyAction="http://tempuri.org/IPaymentService/updateEscrowDetailsResponse")]
        void updateEscrowDetails(int can, GenUtil.Dto.Enterprise.MvWebPayDto mvWebPayDto, string posPadResponse);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPaymentService/fetchWebPay", ReplyAction="http://tempuri.org/IPaymentService/fetchWebPayResponse")]
        GenUtil.Dto.Enterprise.MvWebPayDto fetchWebPay(string WebPayUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPaymentService/getMvWebPayDtoList", ReplyAction="http://tempuri.org/IPaymentService/getMvWebPayDtoListResponse")]
        System.Collections.Generic.List<GenUtil.Dto.Enterprise.MvWebPayDto> getMvWebPayDtoList(int payRefId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPaymentService/getMvFinPayDtos", ReplyAction="http://tempuri.org/IPaymentService/getMvFinPayDtosResponse")]
        System.Collections.Generic.List<GenUtil.Dto.Enterprise.MvFinPayMethodDto> getMvFinPayDtos(int finTranId);
    }
}

namespace PermitUICOutbound.RouteService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="RouteService.IRoutingService")]
    public interface IRoutingService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoutingService/dowork", ReplyAction="http://tempuri.org/IRoutingService/doworkResponse")]
        void dowork(int intval);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoutingService/GenerateRoutingDirectionandRestrictionRepor" +
            "t", ReplyAction="http://tempuri.org/IRoutingService/GenerateRoutingDirectionandRestrictionReportResp" +
            "onse")]
        string GenerateRoutingDirectionandRestrictionReport(int routeUid, GenUtil.Dto.Routing.VO.RouteLoadInofVO routeLoadInofVO, System.Collections.Generic.List<GenUtil.Dto.Routing.VO.RouteDirectionsVo> routeDirectionsVos, bool showVoidVoid, ref int totalNoOfPages, int routeSeqNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoutingService/GetUpcomingRestrictionsExpiration", ReplyAction="http://tempuri.org/IRoutingService/GetUpcomingRestrictionsExpirationResponse")]
        System.Collections.Generic.List<GenUtil.Dto.Routing.VO.TemporaryRestriconsVo> GetUpcomingRestrictionsExpiration(System.DateTime processDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoutingService/getPermanantRestrictionDtoForRestrictionType" +
            "", ReplyAction="http://tempuri.org/IRoutingService/getPermanantRestrictionDtoForRestrictionTypeRespo" +
            "nse")]
        System.Collections.Generic.List<GenUtil.Dto.Routing.PermanantRestrictionDto> getPermanantRestrictionDtoForRestrictionType(int routeUID, string restrictionType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoutingService/getMcsPermitSeasonalRestrictionsDto", ReplyAction="http://tempuri.org/IRoutingService/getMcsPermitSeasonalRestrictionsDtoResponse")]
        System.Collections.Generic.List<GenUtil.Dto.Routing.McsPermitSeasonalRestrictionsDto> getMcsPermitSeasonalRestrictionsDto(int routeUID, int routeSeqNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IRoutingService/isSeasonalRestrictionsExists", ReplyAction="http://tempuri.org/IRoutingService/isSeasonalRestrictionsExistsResponse")]
        bool isSeasonalRestrictionsExists(int routeUID, string seasonalRestrictionType, int routeSeqNbr);
    }
}
