namespace PermitProxy {
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.2")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PermitProxy.IOOService")]
    public interface IOOService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/isCanExist", ReplyAction="http://tempuri.org/IOOService/isCanExistResponse")]
        System.Threading.Tasks.Task<bool> isCanExistAsync(int accountNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getAccount", ReplyAction="http://tempuri.org/IOOService/getAccountResponse")]
        System.Threading.Tasks.Task<ODAccountDto> getAccountAsync(int accountNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/saveAccount", ReplyAction="http://tempuri.org/IOOService/saveAccountResponse")]
        System.Threading.Tasks.Task saveAccountAsync(ODAccountDto accountDto, SessionContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getTransBackOut", ReplyAction="http://tempuri.org/IOOService/getTransBackOutResponse")]
        System.Threading.Tasks.Task<AppErrors> getTransBackOutAsync(int TransId, string ProgInd, SessionContext context, string path, System.Collections.Generic.Dictionary<object, object> hashTable, int invoiceNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/RouteTransBackOut", ReplyAction="http://tempuri.org/IOOService/RouteTransBackOutResponse")]
        System.Threading.Tasks.Task<AppErrors> RouteTransBackOutAsync(int transId, string programGrpId, SessionContext context, string path, string baseJuris, System.Collections.Generic.Dictionary<object, object> addlParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getSupplement", ReplyAction="http://tempuri.org/IOOService/getSupplementResponse")]
        System.Threading.Tasks.Task<ODSupplementDto> getSupplementAsync(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbrm, short permitMm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPrevsupplement", ReplyAction="http://tempuri.org/IOOService/getPrevsupplementResponse")]
        System.Threading.Tasks.Task<ODSupplementDto> getPrevsupplementAsync(int accountNbr, string permitcd, short permityear, int seqno, short permitMm, short supNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getMcsPermitAxleWgtDtos", ReplyAction="http://tempuri.org/IOOService/getMcsPermitAxleWgtDtosResponse")]
        System.Threading.Tasks.Task<PermitAxleWgtDtoVo[]> getMcsPermitAxleWgtDtosAsync(int axleUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/fetchLoadDimensionRecord", ReplyAction="http://tempuri.org/IOOService/fetchLoadDimensionRecordResponse")]
        System.Threading.Tasks.Task<McsPermitOdowLoadDimDto> fetchLoadDimensionRecordAsync(int LoadUId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getCdPermitTypesDto", ReplyAction="http://tempuri.org/IOOService/getCdPermitTypesDtoResponse")]
        System.Threading.Tasks.Task<CdPermitTypesDto> getCdPermitTypesDtoAsync(string baseJuris, string permitCd, int permitSequenceno);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/insertRoute", ReplyAction="http://tempuri.org/IOOService/insertRouteResponse")]
        System.Threading.Tasks.Task<RouteRequestResponseVO> insertRouteAsync(McsPermitRouteDto mcsPermitRouteDto, RouteRequestResponseVO routeRequestResponseVO);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/InsertRoute", ReplyAction="http://tempuri.org/IOOService/InsertRouteResponse")]
        System.Threading.Tasks.Task<RouteRequestResponseVO> InsertRouteAsync(McsPermitRouteDto mcsPermitRouteDto, RouteRequestResponseVO routeRequestResponseVO, RestrictionRangeDatesVo restrictionRangeDatesVo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getMaxMcsPermitRouteDto", ReplyAction="http://tempuri.org/IOOService/getMaxMcsPermitRouteDtoResponse")]
        System.Threading.Tasks.Task<McsPermitRouteDto> getMaxMcsPermitRouteDtoAsync(int routeUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPermitDto", ReplyAction="http://tempuri.org/IOOService/getPermitDtoResponse")]
        System.Threading.Tasks.Task<ODPermitDto> getPermitDtoAsync(int accountNo, string permitCode, int year, int seqNo, short permitMm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPermitDtoListByPermitAccountNbr", ReplyAction="http://tempuri.org/IOOService/getPermitDtoListByPermitAccountNbrResponse")]
        System.Threading.Tasks.Task<getPermitDtoListByPermitAccountNbrResponse> getPermitDtoListByPermitAccountNbrAsync(getPermitDtoListByPermitAccountNbrRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getNewSeqNbr", ReplyAction="http://tempuri.org/IOOService/getNewSeqNbrResponse")]
        System.Threading.Tasks.Task<int> getNewSeqNbrAsync(int accountNo, string PermitCd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPermitHistDtos", ReplyAction="http://tempuri.org/IOOService/getPermitHistDtosResponse")]
        System.Threading.Tasks.Task<ODPermitHistDto> getPermitHistDtosAsync(int accountNo, string permitCode, short year, int seqNo, short permitMm, short supNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/cancelPaymentFromWebService", ReplyAction="http://tempuri.org/IOOService/cancelPaymentFromWebServiceResponse")]
        System.Threading.Tasks.Task<CancelPaymentResponseDto> cancelPaymentFromWebServiceAsync(CancelPaymentRequestDto request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/validateForcancelPayment", ReplyAction="http://tempuri.org/IOOService/validateForcancelPaymentResponse")]
        System.Threading.Tasks.Task<string> validateForcancelPaymentAsync(EntInvoiceDto[] invoiceDtos, int cartId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getAllPermitLoadChartVos", ReplyAction="http://tempuri.org/IOOService/getAllPermitLoadChartVosResponse")]
        System.Threading.Tasks.Task<PermitLoadChartValDtoVo[]> getAllPermitLoadChartVosAsync(int accountNo, string permitCode, int year, int seqNo, string baseJur, int loadChartUid, string UserlangPref);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPrevPermitDtoMaxEffDT", ReplyAction="http://tempuri.org/IOOService/getPrevPermitDtoMaxEffDTResponse")]
        System.Threading.Tasks.Task<ODPermitDto> getPrevPermitDtoMaxEffDTAsync(int accountNo, string permitcd, int seqno, short supNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getSupplementByInvoiceNo", ReplyAction="http://tempuri.org/IOOService/getSupplementByInvoiceNoResponse")]
        System.Threading.Tasks.Task<ODSupplementDto> getSupplementByInvoiceNoAsync(int invoiceNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getCdPermitFeeTypeDto", ReplyAction="http://tempuri.org/IOOService/getCdPermitFeeTypeDtoResponse")]
        System.Threading.Tasks.Task<CdPermitFeeTypeDto> getCdPermitFeeTypeDtoAsync(string permitFeeType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getPermitTypes", ReplyAction="http://tempuri.org/IOOService/getPermitTypesResponse")]
        System.Threading.Tasks.Task<CdPermitTypesDto[]> getPermitTypesAsync(string baseJuris);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getCustomerByUserId", ReplyAction="http://tempuri.org/IOOService/getCustomerByUserIdResponse")]
        System.Threading.Tasks.Task<string[]> getCustomerByUserIdAsync(string UserId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/SeasonalValidation", ReplyAction="http://tempuri.org/IOOService/SeasonalValidationResponse")]
        System.Threading.Tasks.Task<string[][]> SeasonalValidationAsync(RouteRequestResponseVO routeRequestResponseVO, bool ReducedLoadRestriction, bool LoadRestrictedHighway);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/batchProcessStartTask", ReplyAction="http://tempuri.org/IOOService/batchProcessStartTaskResponse")]
        System.Threading.Tasks.Task<OnlineBatchProcessDto> batchProcessStartTaskAsync(SessionContext context, string batchProcessCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/batchProcessEndTask", ReplyAction="http://tempuri.org/IOOService/batchProcessEndTaskResponse")]
        System.Threading.Tasks.Task batchProcessEndTaskAsync(SessionContext context, bool successFlag, string batchProcessCode, int batchId, BatchLogger batchLogger);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/insertBatchProcessDetail", ReplyAction="http://tempuri.org/IOOService/insertBatchProcessDetailResponse")]
        System.Threading.Tasks.Task insertBatchProcessDetailAsync(OnlineBatchProcessDto batchProcessDto, string activity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getMcsPermitSrvcProviderDtosByAccountNbr", ReplyAction="http://tempuri.org/IOOService/getMcsPermitSrvcProviderDtosByAccountNbrResponse")]
        System.Threading.Tasks.Task<McsPermitSrvcProviderDto[]> getMcsPermitSrvcProviderDtosByAccountNbrAsync(int accountNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getNoOfIdenticalPermit", ReplyAction="http://tempuri.org/IOOService/getNoOfIdenticalPermitResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, int>> getNoOfIdenticalPermitAsync(int[] invoiceNos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getSupplementDtosByFinancialTrans", ReplyAction="http://tempuri.org/IOOService/getSupplementDtosByFinancialTransResponse")]
        System.Threading.Tasks.Task<ODSupplementDto[]> getSupplementDtosByFinancialTransAsync(int financialTransId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getMcsPermitContactsDtoByAccountUid", ReplyAction="http://tempuri.org/IOOService/getMcsPermitContactsDtoByAccountUidResponse")]
        System.Threading.Tasks.Task<McsPermitContactsDto[]> getMcsPermitContactsDtoByAccountUidAsync(int clientId, int clientUid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/insertMcsPermitContactsDtoList", ReplyAction="http://tempuri.org/IOOService/insertMcsPermitContactsDtoListResponse")]
        System.Threading.Tasks.Task insertMcsPermitContactsDtoListAsync(McsPermitContactsDto[] mcsPermitContactsDtoList, EntClientDto entClientDto, SessionContext context);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getInvoiceNosByServiceProvider", ReplyAction="http://tempuri.org/IOOService/getInvoiceNosByServiceProviderResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<int, bool>> getInvoiceNosByServiceProviderAsync(int[] invoiceNos, int srvcProviderCan);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getCdPermitDefinitionDto", ReplyAction="http://tempuri.org/IOOService/getCdPermitDefinitionDtoResponse")]
        System.Threading.Tasks.Task<CdPermitDefinitionDto> getCdPermitDefinitionDtoAsync(string baseJuris, string permitCode, int propId, int PermitSeqNbr);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/GetSingleTripRestrictionDates", ReplyAction="http://tempuri.org/IOOService/GetSingleTripRestrictionDatesResponse")]
        System.Threading.Tasks.Task<RestrictionRangeDatesVo> GetSingleTripRestrictionDatesAsync(System.DateTime startdate, McsPermitRouteDto mcsPermitRouteDto, int ldUid, string userid, string userLanguagePrefrance, string officeid, string PermitCd, int PermitSeqNbr, int PermitAccountNo, short PermitCcYy, short PermitMm, short SupplementNbr, int PermitSupSeqNo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getMaxSupplement", ReplyAction="http://tempuri.org/IOOService/getMaxSupplementResponse")]
        System.Threading.Tasks.Task<ODSupplementDto> getMaxSupplementAsync(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short permitMm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/getMcsPermitWebProcessDto", ReplyAction="http://tempuri.org/IOOService/getMcsPermitWebProcessDtoResponse")]
        System.Threading.Tasks.Task<PermitWebProcessDto> getMcsPermitWebProcessDtoAsync(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/UpdatePermitAccountDetails", ReplyAction="http://tempuri.org/IOOService/UpdatePermitAccountDetailsResponse")]
        System.Threading.Tasks.Task UpdatePermitAccountDetailsAsync(SessionContext context, ODAccountDto oDAccountDto, McsPermitSrvcProviderDto[] srvcProviderDtos, McsPermitAddrDto[] addressDtos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOOService/isOpenSupplementExist", ReplyAction="http://tempuri.org/IOOService/isOpenSupplementExistResponse")]
        System.Threading.Tasks.Task<bool> isOpenSupplementExistAsync(int accountNo);
    }
}
