namespace RoutingUICOutbound.OOService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="OOService.IOOService")]
    public interface IOOService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/isCanExist", ReplyAction="http://tempuri.org/IOOService/isCanExistResponse")]
        bool isCanExist(int accountNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getAccount", ReplyAction="http://tempuri.org/IOOService/getAccountResponse")]
        GenUtil.Dto.OO.ODAccountDto getAccount(int accountNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/saveAccount", ReplyAction="http://tempuri.org/IOOService/saveAccountResponse")]
        void saveAccount(GenUtil.Dto.OO.ODAccountDto accountDto, GenUtil.Util.SessionContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getTransBackOut", ReplyAction="http://tempuri.org/IOOService/getTransBackOutResponse")]
        GenUtil.Util.AppErrors getTransBackOut(int TransId, string ProgInd, GenUtil.Util.SessionContext context, string path, System.Collections.Generic.Dictionary<object, object> hashTable, int invoiceNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/RouteTransBackOut", ReplyAction="http://tempuri.org/IOOService/RouteTransBackOutResponse")]
        GenUtil.Util.AppErrors RouteTransBackOut(int transId, string programGrpId, GenUtil.Util.SessionContext context, string path, string baseJuris, System.Collections.Generic.Dictionary<object, object> addlParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getSupplement", ReplyAction="http://tempuri.org/IOOService/getSupplementResponse")]
        GenUtil.Dto.OO.ODSupplementDto getSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbrm, short permitMm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPrevsupplement", ReplyAction="http://tempuri.org/IOOService/getPrevsupplementResponse")]
        GenUtil.Dto.OO.ODSupplementDto getPrevsupplement(int accountNbr, string permitcd, short permityear, int seqno, short permitMm, short supNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getMcsPermitAxleWgtDtos", ReplyAction="http://tempuri.org/IOOService/getMcsPermitAxleWgtDtosResponse")]
        System.Collections.Generic.List<GenUtil.Dto.OO.Vo.PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/fetchLoadDimensionRecord", ReplyAction="http://tempuri.org/IOOService/fetchLoadDimensionRecordResponse")]
        GenUtil.Dto.OO.McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int LoadUId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getCdPermitTypesDto", ReplyAction="http://tempuri.org/IOOService/getCdPermitTypesDtoResponse")]
        CdPermitTypesDto getCdPermitTypesDto(string baseJuris, string permitCd, int permitSequenceno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/insertRoute", ReplyAction="http://tempuri.org/IOOService/insertRouteResponse")]
        GenUtil.Dto.Routing.VO.RouteRequestResponseVO insertRoute(GenUtil.Dto.Routing.McsPermitRouteDto mcsPermitRouteDto, GenUtil.Dto.Routing.VO.RouteRequestResponseVO routeRequestResponseVO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/InsertRoute", ReplyAction="http://tempuri.org/IOOService/InsertRouteResponse")]
        RoutingUICOutbound.OOService.InsertRouteResponse InsertRoute1(RoutingUICOutbound.OOService.InsertRouteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getMaxMcsPermitRouteDto", ReplyAction="http://tempuri.org/IOOService/getMaxMcsPermitRouteDtoResponse")]
        GenUtil.Dto.Routing.McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPermitDto", ReplyAction="http://tempuri.org/IOOService/getPermitDtoResponse")]
        GenUtil.Dto.OO.ODPermitDto getPermitDto(int accountNo, string permitCode, int year, int seqNo, short permitMm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPermitDtoListByPermitAccountNbr", ReplyAction="http://tempuri.org/IOOService/getPermitDtoListByPermitAccountNbrResponse")]
        System.Collections.Generic.List<GenUtil.Dto.OO.ODPermitDto> getPermitDtoListByPermitAccountNbr(int accountNo, int from, int to, ref int totalCount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getNewSeqNbr", ReplyAction="http://tempuri.org/IOOService/getNewSeqNbrResponse")]
        int getNewSeqNbr(int accountNo, string PermitCd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPermitHistDtos", ReplyAction="http://tempuri.org/IOOService/getPermitHistDtosResponse")]
        GenUtil.Dto.OO.ODPermitHistDto getPermitHistDtos(int accountNo, string permitCode, short year, int seqNo, short permitMm, short supNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/cancelPaymentFromWebService", ReplyAction="http://tempuri.org/IOOService/cancelPaymentFromWebServiceResponse")]
        GenUtil.Dto.vo.CancelPaymentResponseDto cancelPaymentFromWebService(GenUtil.Dto.vo.CancelPaymentRequestDto request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/validateForcancelPayment", ReplyAction="http://tempuri.org/IOOService/validateForcancelPaymentResponse")]
        string validateForcancelPayment(System.Collections.Generic.List<GenUtil.Dto.Phoenix.EntInvoiceDto> invoiceDtos, int cartId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getAllPermitLoadChartVos", ReplyAction="http://tempuri.org/IOOService/getAllPermitLoadChartVosResponse")]
        System.Collections.Generic.List<GenUtil.Dto.OO.Vo.PermitLoadChartValDtoVo> getAllPermitLoadChartVos(int accountNo, string permitCode, int year, int seqNo, string baseJur, int loadChartUid, string UserlangPref);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPrevPermitDtoMaxEffDT", ReplyAction="http://tempuri.org/IOOService/getPrevPermitDtoMaxEffDTResponse")]
        GenUtil.Dto.OO.ODPermitDto getPrevPermitDtoMaxEffDT(int accountNo, string permitcd, int seqno, short supNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getSupplementByInvoiceNo", ReplyAction="http://tempuri.org/IOOService/getSupplementByInvoiceNoResponse")]
        GenUtil.Dto.OO.ODSupplementDto getSupplementByInvoiceNo(int invoiceNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getCdPermitFeeTypeDto", ReplyAction="http://tempuri.org/IOOService/getCdPermitFeeTypeDtoResponse")]
        GenUtil.Dto.OO.CdPermitFeeTypeDto getCdPermitFeeTypeDto(string permitFeeType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPermitTypes", ReplyAction="http://tempuri.org/IOOService/getPermitTypesResponse")]
        System.Collections.Generic.List<CdPermitTypesDto> getPermitTypes(string baseJuris);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getCustomerByUserId", ReplyAction="http://tempuri.org/IOOService/getCustomerByUserIdResponse")]
        System.Collections.Generic.List<string> getCustomerByUserId(string UserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/SeasonalValidation", ReplyAction="http://tempuri.org/IOOService/SeasonalValidationResponse")]
        System.Collections.Generic.List<System.Collections.Generic.List<string>> SeasonalValidation(GenUtil.Dto.Routing.VO.RouteRequestResponseVO routeRequestResponseVO, bool ReducedLoadRestriction, bool LoadRestrictedHighway);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/batchProcessStartTask", ReplyAction="http://tempuri.org/IOOService/batchProcessStartTaskResponse")]
        GenUtil.Dto.OnlineBatchProcessDto batchProcessStartTask(GenUtil.Util.SessionContext context, string batchProcessCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/batchProcessEndTask", ReplyAction="http://tempuri.org/IOOService/batchProcessEndTaskResponse")]
        void batchProcessEndTask(GenUtil.Util.SessionContext context, bool successFlag, string batchProcessCode, int batchId, GenUtil.Dto.vo.BatchLogger batchLogger);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/insertBatchProcessDetail", ReplyAction="http://tempuri.org/IOOService/insertBatchProcessDetailResponse")]
        void insertBatchProcessDetail(GenUtil.Dto.OnlineBatchProcessDto batchProcessDto, string activity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getMcsPermitSrvcProviderDtosByAccountNbr", ReplyAction="http://tempuri.org/IOOService/getMcsPermitSrvcProviderDtosByAccountNbrResponse")]
        System.Collections.Generic.List<GenUtil.Dto.OO.McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getNoOfIdenticalPermit", ReplyAction="http://tempuri.org/IOOService/getNoOfIdenticalPermitResponse")]
        System.Collections.Generic.Dictionary<int, int> getNoOfIdenticalPermit(System.Collections.Generic.List<int> invoiceNos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getSupplementDtosByFinancialTrans", ReplyAction="http://tempuri.org/IOOService/getSupplementDtosByFinancialTransResponse")]
        System.Collections.Generic.List<GenUtil.Dto.OO.ODSupplementDto> getSupplementDtosByFinancialTrans(int financialTransId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getMcsPermitContactsDtoByAccountUid", ReplyAction="http://tempuri.org/IOOService/getMcsPermitContactsDtoByAccountUidResponse")]
        System.Collections.Generic.List<GenUtil.Dto.OO.McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int clientId, int clientUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/insertMcsPermitContactsDtoList", ReplyAction="http://tempuri.org/IOOService/insertMcsPermitContactsDtoListResponse")]
        void insertMcsPermitContactsDtoList(System.Collections.Generic.List<GenUtil.Dto.OO.McsPermitContactsDto> mcsPermitContactsDtoList, GenUtil.Dto.Enterprise.EntClientDto entClientDto, GenUtil.Util.SessionContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getInvoiceNosByServiceProvider", ReplyAction="http://tempuri.org/IOOService/getInvoiceNosByServiceProviderResponse")]
        System.Collections.Generic.Dictionary<int, bool> getInvoiceNosByServiceProvider(System.Collections.Generic.List<int> invoiceNos, int srvcProviderCan);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getCdPermitDefinitionDto", ReplyAction="http://tempuri.org/IOOService/getCdPermitDefinitionDtoResponse")]
        CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCode, int propId, int PermitSeqNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/GetSingleTripRestrictionDates", ReplyAction="http://tempuri.org/IOOService/GetSingleTripRestrictionDatesResponse")]
        GenUtil.Dto.Routing.VO.RestrictionRangeDatesVo GetSingleTripRestrictionDates(System.DateTime startdate, GenUtil.Dto.Routing.McsPermitRouteDto mcsPermitRouteDto, int ldUid, string userid, string userLanguagePrefrance, string officeid, string PermitCd, int PermitSeqNbr, int PermitAccountNo, short PermitCcYy, short PermitMm, short SupplementNbr, int PermitSupSeqNo);
    }
}
