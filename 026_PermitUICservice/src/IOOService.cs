/*
 * Declares the WCF contract that clients call for account, permit, supplement, route, fee,
 * contact, batch-process and payment-cancellation operations. Most operations exchange DTOs from
 * the GenUtil namespaces. Many take keys such as accountNbr, permitCd, permitCcyy, seqNbr,
 * permitMm and supNbr, though not always in the same order. Several also take a SessionContext for
 * the calling user. The interface holds no state, and each operation stands on its own as a
 * request and reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using GenUtil.Dto.vo;
using GenUtil.Util;

namespace PermitUIC.service
{
    [ServiceContract]
    public interface IOOService
    {
        [OperationContract]
        bool isCanExist(int accountNbr);
        [OperationContract]
        ODAccountDto getAccount(int accountNbr);
        [OperationContract]
        void saveAccount(ODAccountDto accountDto, SessionContext context);
        /// <summary>
        /// Returns the outcome as an AppErrors value. RouteTransBackOut below is a separate
        /// operation: it takes a program group id, a base jurisdiction and extra parameters in a
        /// Hashtable instead of an invoice number.
        /// </summary>
        [OperationContract]
        AppErrors getTransBackOut(int TransId, string ProgInd, SessionContext context, string path, Hashtable hashTable, int invoiceNo);
        [OperationContract]
        AppErrors RouteTransBackOut(int transId, string programGrpId, SessionContext context, string path, string baseJuris, 
            Hashtable addlParameters);
        /// <summary>
        /// The key order here is supNbrm then permitMm, while getPrevsupplement below takes
        /// permitMm before supNbr. Both are shorts, so swapped arguments compile without any error
        /// and silently query different keys.
        /// </summary>
        [OperationContract]
        ODSupplementDto getSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbrm, short permitMm);
        [OperationContract]
        ODSupplementDto getPrevsupplement(int accountNbr, string permitcd, short permityear, int seqno, short permitMm, short supNbr);
        [OperationContract]
        List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid);
        [OperationContract]
        McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int LoadUId);
        [OperationContract]
        CdPermitTypesDto getCdPermitTypesDto(string baseJuris, string permitCd, int permitSequenceno);
        [OperationContract]
        RouteRequestResponseVO insertRoute(McsPermitRouteDto mcsPermitRouteDto, RouteRequestResponseVO routeRequestResponseVO);
        /// <summary>
        /// Differs from insertRoute above only in the case of its name and the extra
        /// RestrictionRangeDatesVo argument; the contract declares them as two separate operations.
        /// </summary>
        [OperationContract]
        RouteRequestResponseVO InsertRoute(McsPermitRouteDto mcsPermitRouteDto, RouteRequestResponseVO routeRequestResponseVO, RestrictionRangeDatesVo restrictionRangeDatesVo);
        [OperationContract]
        McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid);
        [OperationContract]
        ODPermitDto getPermitDto(int accountNo, string permitCode, int year, int seqNo, short permitMm);
        /// <summary>
        /// totalCount is a ref parameter, so the reply carries a count back to the caller alongside
        /// the returned list.
        /// </summary>
        [OperationContract]
        List<ODPermitDto> getPermitDtoListByPermitAccountNbr(int accountNo, int from, int to, ref int totalCount);
        [OperationContract]
        int getNewSeqNbr(int accountNo, string PermitCd);
        [OperationContract]
        ODPermitHistDto getPermitHistDtos(int accountNo, string permitCode, short year, int seqNo, short permitMm, short supNbr);
        [OperationContract]
        CancelPaymentResponseDto cancelPaymentFromWebService(CancelPaymentRequestDto request);
        [OperationContract]
        string validateForcancelPayment(List<EntInvoiceDto> invoiceDtos, int cartId);
        [OperationContract]
        List<PermitLoadChartValDtoVo> getAllPermitLoadChartVos(int accountNo, string permitCode, int year, int seqNo, string baseJur, 
            int loadChartUid, string UserlangPref);
        [OperationContract]
        ODPermitDto getPrevPermitDtoMaxEffDT(int accountNo, string permitcd, int seqno, short supNo);
        [OperationContract]
        ODSupplementDto getSupplementByInvoiceNo(int invoiceNo);
        [OperationContract]
        CdPermitFeeTypeDto getCdPermitFeeTypeDto(string permitFeeType);
        [OperationContract]
        List<CdPermitTypesDto> getPermitTypes(string baseJuris);
        [OperationContract]
        List<string> getCustomerByUserId(string UserId);
        [OperationContract]
        List<List<string>> SeasonalValidation(RouteRequestResponseVO routeRequestResponseVO, bool ReducedLoadRestriction, bool LoadRestrictedHighway);
        /// <summary>
        /// The start operation returns an OnlineBatchProcessDto, which insertBatchProcessDetail
        /// takes. The end operation takes a batch id, a success flag and a BatchLogger, so these
        /// three are declared to work as a set.
        /// </summary>
        [OperationContract]
        OnlineBatchProcessDto batchProcessStartTask(SessionContext context, string batchProcessCode);
        [OperationContract]
        void batchProcessEndTask(SessionContext context, bool successFlag, string batchProcessCode, int batchId, BatchLogger batchLogger);
        [OperationContract]
        void insertBatchProcessDetail(OnlineBatchProcessDto batchProcessDto, string activity);
        [OperationContract]
        List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr);
        /// <summary>
        /// Takes a list of invoice numbers and returns a map keyed by int.
        /// getInvoiceNosByServiceProvider below likewise returns an int-keyed map, but with bool
        /// values, and also takes a service-provider number.
        /// </summary>
        [OperationContract]
        Dictionary<int, int> getNoOfIdenticalPermit(List<int> invoiceNos);
        [OperationContract]
        List<ODSupplementDto> getSupplementDtosByFinancialTrans(int financialTransId);
        [OperationContract]
        List<McsPermitContactsDto> getMcsPermitContactsDtoByAccountUid(int clientId, int clientUid);
        [OperationContract]
        void insertMcsPermitContactsDtoList(List<McsPermitContactsDto> mcsPermitContactsDtoList, EntClientDto entClientDto, SessionContext context);
        [OperationContract]
        Dictionary<int, bool> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan);
        [OperationContract]
        CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCode, int propId, int PermitSeqNbr);
        /// <summary>
        /// Takes the start date, the route, the load id, the user, language and office, and then
        /// the whole permit and supplement key as separate arguments. The callers must keep this
        /// order exactly.
        /// </summary>
        [OperationContract]
        RestrictionRangeDatesVo GetSingleTripRestrictionDates(DateTime startdate, McsPermitRouteDto mcsPermitRouteDto, int ldUid, string userid, string userLanguagePrefrance, string officeid, string PermitCd, int PermitSeqNbr, int PermitAccountNo, short PermitCcYy, short PermitMm, short SupplementNbr, int PermitSupSeqNo);
        [OperationContract]
        ODSupplementDto getMaxSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short permitMm);
        [OperationContract]
        PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
        /// <summary>
        /// Updates the account, its service-provider list and its address list in one call, using
        /// the caller's SessionContext.
        /// </summary>
        [OperationContract]
        void UpdatePermitAccountDetails(SessionContext context, ODAccountDto oDAccountDto, List<McsPermitSrvcProviderDto> srvcProviderDtos, List<McsPermitAddrDto> addressDtos);
        [OperationContract]
        bool isOpenSupplementExist(int accountNo);
    }
}
