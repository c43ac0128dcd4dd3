namespace RoutingUICOutbound.OOService {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertRouteResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class InsertRouteResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public GenUtil.Dto.Routing.VO.RouteRequestResponseVO InsertRouteResult;
        
        public InsertRouteResponse() {
        }
        
        public InsertRouteResponse(GenUtil.Dto.Routing.VO.RouteRequestResponseVO InsertRouteResult) {
            this.InsertRouteResult = InsertRouteResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class OOServiceClient : System.ServiceModel.ClientBase<IOOService>, IOOService {
        
        public OOServiceClient() {
        }
        
        public OOServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OOServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OOServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OOServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool isCanExist(int accountNbr) {
            return base.Channel.isCanExist(accountNbr);
        }
        
        public GenUtil.Dto.OO.ODAccountDto getAccount(int accountNbr) {
            return base.Channel.getAccount(accountNbr);
        }
        
        public void saveAccount(GenUtil.Dto.OO.ODAccountDto accountDto, GenUtil.Util.SessionContext context) {
            base.Channel.saveAccount(accountDto, context);
        }
        
        public GenUtil.Util.AppErrors getTransBackOut(int TransId, string ProgInd, GenUtil.Util.SessionContext context, string path, System.Collections.Generic.Dictionary<object, object> hashTable, int invoiceNo) {
            return base.Channel.getTransBackOut(TransId, ProgInd, context, path, hashTable, invoiceNo);
        }
        
        public GenUtil.Util.AppErrors RouteTransBackOut(int transId, string programGrpId, GenUtil.Util.SessionContext context, string path, string baseJuris, System.Collections.Generic.Dictionary<object, object> addlParameters) {
            return base.Channel.RouteTransBackOut(transId, programGrpId, context, path, baseJuris, addlParameters);
        }
        
        public GenUtil.Dto.OO.ODSupplementDto getSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbrm, short permitMm) {
            return base.Channel.getSupplement(accountNumber, permitCd, permitCcyy, seqNbr, supNbrm, permitMm);
        }
        
        public GenUtil.Dto.OO.ODSupplementDto getPrevsupplement(int accountNbr, string permitcd, short permityear, int seqno, short permitMm, short supNbr) {
            return base.Channel.getPrevsupplement(accountNbr, permitcd, permityear, seqno, permitMm, supNbr);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.OO.Vo.PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid) {
            return base.Channel.getMcsPermitAxleWgtDtos(axleUid);
        }
        
        public GenUtil.Dto.OO.McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int LoadUId) {
            return base.Channel.fetchLoadDimensionRecord(LoadUId);
        }
        
        public CdPermitTypesDto getCdPermitTypesDto(string baseJuris, string permitCd, int permitSequenceno) {
            return base.Channel.getCdPermitTypesDto(baseJuris, permitCd, permitSequenceno);
        }
        
        public GenUtil.Dto.Routing.VO.RouteRequestResponseVO insertRoute(GenUtil.Dto.Routing.McsPermitRouteDto mcsPermitRouteDto, GenUtil.Dto.Routing.VO.RouteRequestResponseVO routeRequestResponseVO) {
            return base.Channel.insertRoute(mcsPermitRouteDto, routeRequestResponseVO);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RoutingUICOutbound.OOService.InsertRouteResponse RoutingUICOutbound.OOService.IOOService.InsertRoute1(RoutingUICOutbound.OOService.InsertRouteRequest request) {
            return base.Channel.InsertRoute1(request);
        }
        
        public GenUtil.Dto.Routing.VO.RouteRequestResponseVO InsertRoute1(GenUtil.Dto.Routing.McsPermitRouteDto mcsPermitRouteDto, GenUtil.Dto.Routing.VO.RouteRequestResponseVO routeRequestResponseVO, GenUtil.Dto.Routing.VO.RestrictionRangeDatesVo restrictionRangeDatesVo) {
            RoutingUICOutbound.OOService.InsertRouteRequest inValue = new RoutingUICOutbound.OOService.InsertRouteRequest();
            inValue.mcsPermitRouteDto = mcsPermitRouteDto;
            inValue.routeRequestResponseVO = routeRequestResponseVO;
            inValue.restrictionRangeDatesVo = restrictionRangeDatesVo;
            RoutingUICOutbound.OOService.InsertRouteResponse retVal = ((RoutingUICOutbound.OOService.IOOService)(this)).InsertRoute1(inValue);
            return retVal.InsertRouteResult;
        }
        
        public GenUtil.Dto.Routing.McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid) {
            return base.Channel.getMaxMcsPermitRouteDto(routeUid);
        }
        
        public GenUtil.Dto.OO.ODPermitDto getPermitDto(int accountNo, string permitCode, int year, int seqNo, short permitMm) {
            return base.Channel.getPermitDto(accountNo, permitCode, year, seqNo, permitMm);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.OO.ODPermitDto> getPermitDtoListByPermitAccountNbr(int accountNo, int from, int to, ref int totalCount) {
            return base.Channel.getPermitDtoListByPermitAccountNbr(accountNo, from, to, ref totalCount);
        }
        
        public int getNewSeqNbr(int accountNo, string PermitCd) {
            return base.Channel.getNewSeqNbr(accountNo, PermitCd);
        }
        
        public GenUtil.Dto.OO.ODPermitHistDto getPermitHistDtos(int accountNo, string permitCode, short year, int seqNo, short permitMm, short supNbr) {
            return base.Channel.getPermitHistDtos(accountNo, permitCode, year, seqNo, permitMm, supNbr);
        }
        
        public GenUtil.Dto.vo.CancelPaymentResponseDto cancelPaymentFromWebService(GenUtil.Dto.vo.CancelPaymentRequestDto request) {
            return base.Channel.cancelPaymentFromWebService(request);
        }
        
        public string validateForcancelPayment(System.Collections.Generic.List<GenUtil.Dto.Phoenix.EntInvoiceDto> invoiceDtos, int cartId) {
            return base.Channel.validateForcancelPayment(invoiceDtos, cartId);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.OO.Vo.PermitLoadChartValDtoVo> getAllPermitLoadChartVos(int accountNo, string permitCode, int year, int seqNo, string baseJur, int loadChartUid, string UserlangPref) {
            return base.Channel.getAllPermitLoadChartVos(accountNo, permitCode, year, seqNo, baseJur, loadChartUid, UserlangPref);
        }
        
        public GenUtil.Dto.OO.ODPermitDto getPrevPermitDtoMaxEffDT(int accountNo, string permitcd, int seqno, short supNo) {
            return base.Channel.getPrevPermitDtoMaxEffDT(accountNo, permitcd, seqno, supNo);
        }
        
        public GenUtil.Dto.OO.ODSupplementDto getSupplementByInvoiceNo(int invoiceNo) {
            return base.Channel.getSupplementByInvoiceNo(invoiceNo);
        }
        
        public GenUtil.Dto.OO.CdPermitFeeTypeDto getCdPermitFeeTypeDto(string permitFeeType) {
            return base.Channel.getCdPermitFeeTypeDto(permitFeeType);
        }
        
        public System.Collections.Generic.List<CdPermitTypesDto> getPermitTypes(string baseJuris) {
            return base.Channel.getPermitTypes(baseJuris);
        }
        
        public System.Collections.Generic.List<string> getCustomerByUserId(string UserId) {
            return base.Channel.getCustomerByUserId(UserId);
        }
        
        public System.Collections.Generic.List<System.Collections.Generic.List<string>> SeasonalValidation(GenUtil.Dto.Routing.VO.RouteRequestResponseVO routeRequestResponseVO, bool ReducedLoadRestriction, bool LoadRestrictedHighway) {
            return base.Channel.SeasonalValidation(routeRequestResponseVO, ReducedLoadRestriction, LoadRestrictedHighway);
        }
        
        public GenUtil.Dto.OnlineBatchProcessDto batchProcessStartTask(GenUtil.Util.SessionContext context, string batchProcessCode) {
            return base.Channel.batchProcessStartTask(context, batchProcessCode);
        }
        
        public void batchProcessEndTask(GenUtil.Util.SessionContext context, bool successFlag, string batchProcessCode, int batchId, GenUtil.Dto.vo.BatchLogger batchLogger) {
            base.Channel.batchProcessEndTask(context, successFlag, batchProcessCode, batchId, batchLogger);
        }
        
        public void insertBatchProcessDetail(GenUtil.Dto.OnlineBatchProcessDto batchProcessDto, string activity) {
            base.Channel.insertBatchProcessDetail(batchProcessDto, activity);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.OO.McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr) {
            return base.Channel.getMcsPermitSrvcProviderDtosByAccountNbr(accountNbr);
        }
        
        public System.Collections.Generic.Dictionary<int, int> getNoOfIdenticalPermit(System.Collections.Generic.List<int> invoiceNos) {
            return base.Channel.getNoOfIdenticalPermit(invoiceNos);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.OO.ODSupplementDto> getSupplementDtosByFinancialTrans(int financialTransId) {
            return base.Channel.getSupplementDtosByFinancialTrans(financialTransId);
        }
        
        public System.Collections.Generic.List<GenUtil.Dto.OO.McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int clientId, int clientUid) {
            return base.Channel.getMcsPermitContactsDtoByAccountUid(clientId, clientUid);
        }
        
        public void insertMcsPermitContactsDtoList(System.Collections.Generic.List<GenUtil.Dto.OO.McsPermitContactsDto> mcsPermitContactsDtoList, GenUtil.Dto.Enterprise.EntClientDto entClientDto, GenUtil.Util.SessionContext context) {
            base.Channel.insertMcsPermitContactsDtoList(mcsPermitContactsDtoList, entClientDto, context);
        }

        public System.Collections.Generic.Dictionary<int, bool> getInvoiceNosByServiceProvider(System.Collections.Generic.List<int> invoiceNos, int srvcProviderCan) {
            return base.Channel.getInvoiceNosByServiceProvider(invoiceNos, srvcProviderCan);
        }
        public CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCode, int propId, int PermitSeqNbr)
        {
            return base.Channel.getCdPermitDefinitionDto(baseJuris, permitCode, propId, PermitSeqNbr);
        }
        public GenUtil.Dto.Routing.VO.RestrictionRangeDatesVo GetSingleTripRestrictionDates(System.DateTime startdate, GenUtil.Dto.Routing.McsPermitRouteDto mcsPermitRouteDto, int ldUid, string userid, string userLanguagePrefrance, string officeid, string PermitCd, int PermitSeqNbr, int PermitAccountNo, short PermitCcYy, short PermitMm, short SupplementNbr, int PermitSupSeqNo) {
            return base.Channel.GetSingleTripRestrictionDates(startdate, mcsPermitRouteDto, ldUid, userid, userLanguagePrefrance, officeid, PermitCd, PermitSeqNbr, PermitAccountNo, PermitCcYy, PermitMm, SupplementNbr, PermitSupSeqNo);
        }
    }
   
}
