/*
 * Declares the permit members an implementing class must supply: sequence number issue, dto
 * lookups keyed by account, permit code, year, sequence number and month, conversions between
 * ODPermitDto and ODPermitHistDto in both directions, paged DataSet searches (several paired with
 * a count method), inserts and updates that carry comment and special field lists, and single trip
 * duration and weekend checks. Searches hand back totals through ref parameters and an isTimeOut
 * flag through out parameters. Every member is implicitly public, so changing a signature forces
 * each implementer and caller to change with it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using GenUtil.Dto.vo;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The interface class for the DataService
    /// </summary>
    public interface ODPermitService
    {
        /// <summary>
        /// Overloaded by getNewSeqNbr(Int32, String) further down: a two-argument call binds there
        /// and a three-argument call binds here.
        /// </summary>
        Int32 getNewSeqNbr(int accountNo, String permitCD, Int32 permitCCYY);
        /// <summary>
        /// permitMm is Int16, so a caller holding an int variable must cast it explicitly; the same
        /// applies to every Int16 parameter in this interface.
        /// </summary>
        ODPermitDto getPermitDto(Int32 accountNo, String permitCode, Int32 year, Int32 seqNo, Int16 permitMm);
        ODPermitDto getPermitDtoForAmend(Int32 accountNo, String permitCode, Int32 year, Int32 seqNo, Int32 supNbr);
        /// <summary>
        /// isTimeOut is out and must be assigned by every implementation before a normal return;
        /// totalCount is ref, so the caller initializes it and reads back whatever the
        /// implementation stores.
        /// </summary>
        DataSet getDsPermitDtosForInquiry(Int32 pageindex, Int32 pagesize, string sortexpression, System.Web.UI.WebControls.SortDirection direction, Int32 can, Int32 tin, Int32 usdot, string accname, Int16 suppno, string dba, string Vinid, string platenbr, string titlenbr, string unitNbr,string vehstatus, Int32 invoiceno, out bool isTimeOut, ref Int32 totalCount, bool isFirstTime, bool viewallrecordinQueue, List<String> availableQTypes, Int16 permtiMm);
        /// <summary>
        /// Its filters match getDsPermitDtosForInquiry minus paging, sorting, isFirstTime and the
        /// out and ref arguments, and it has no unitNbr parameter, so keeping the pair in step
        /// means editing both signatures.
        /// </summary>
        int getPermitDtosCountForInquiry(Int32 can, Int32 tin, Int32 usdot, string accname, Int16 suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, Int32 invoiceno, bool viewallrecordinQueue, List<String> availableQTypes, Int16 permtiMm);
        /// <summary>
        /// The return type is void, not a Task, so the signature itself does not make the call
        /// asynchronous and a failure can reach the caller only as an exception.
        /// </summary>
        void newPermitAsyncUpdate(SessionContext irpSessionContext, ODPermitDto permitDto, ODVehicleDto[] vehicleDto, ODClientAddrDto requestToAddrDto, string remoteAddr, List<McsPermitSpecialFieldValueDto> permitSPFieldsValueList);
        Int32[] searchUniquepPermitYears(Int32 accountNbr);
        /// <summary>
        /// year is Int16 here while getPermitDto takes an Int32 year, so one of the two calls may
        /// need a cast for the same value.
        /// </summary>
        ODPermitHistDto getPermitHistDto(Int32 accountNo, String permitCode, Int16 year, Int32 seqNo, DateTime permitts, Int16 permitMm);
        /// <summary>
        /// Overloaded with the six-argument form below; passing CurrentDate and regName selects
        /// that one, and both return List&lt;ODPermitDto&gt;.
        /// </summary>
        List<ODPermitDto> getDtoForAmendProcess(Int32 accountNo, Int32 permitYear, String permitNo, Int16 permitMm);
        List<ODPermitDto> getDtoForAmendProcess(Int32 accountNo, Int32 permitYear, String permitNo,DateTime CurrentDate, String regName, Int16 permitMm);
        /// <summary>
        /// totalCount is ref in the middle and isTimeOut is out at the end, an order unlike
        /// getDsPermitDtosForInquiry, so argument lists cannot be copied between them.
        /// </summary>
        DataSet getDSForReprintPermit(Int32 accountNo, Int16 permitYear, String permitVceType, String permitVceNo, Int32 supNbr, String legalName, DateTime issueDate, String original, Int32 navigateTo, String sortExp, System.Web.UI.WebControls.SortDirection sortDir,ref Int32 totalCount, Int16 permitMm, out bool isTimeOut);
        /// <summary>
        /// Its parameters are the inquiry filter set, identical to getPermitDtosCountForInquiry,
        /// not the arguments getDSForReprintPermit takes.
        /// </summary>
        int getDSForReprintPermitCount(Int32 can, Int32 tin, Int32 usdot, string accname, Int16 suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, Int32 invoiceno, bool viewallrecordinQueue, List<String> availableQTypes, Int16 permitMm);
        /// <summary>
        /// Takes no qType, which getDSForReprintBridgeAnalysis does take; the remaining filters
        /// line up with it.
        /// </summary>
        int getDSForReprintBridgeAnalysisCount(Int32 can, Int32 tin, Int32 usdot, string accname, Int16 suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, Int32 invoiceno, bool viewallrecordinQueue, List<String> availableQTypes, Int16 permitMm);
        DataSet getDSForReprintBridgeAnalysis(Int32 pageindex, Int32 pagesize, string sortexpression, System.Web.UI.WebControls.SortDirection direction, Int32 can, Int32 tin, Int32 usdot, string accname, Int16 suppno, string dba, string Vinid, string platenbr, string titlenbr, string qType, string vehstatus, Int32 invoiceno, out bool isTimeOut, ref Int32 totalCount, bool isFirstTime, bool viewallrecordinQueue, List<String> availableQTypes, Int16 permitMm);
        /// <summary>
        /// convertToPermitDto further down takes and returns the opposite types, so the two map
        /// between ODPermitDto and ODPermitHistDto in opposite directions.
        /// </summary>
        ODPermitHistDto convertToPermitHistDto(ODPermitDto oldOdPermitDto);
        ODPermitDto[] getDtoForMaxYear(Int32 accountNbr, Int16 permityear, String permittype, String regName, Int16 permitMm);
        ODPermitDto getPermitDtoForNewPermit(Int32 accountNo, String permitNo, Int32 year, Int32 seqNo, Int16 permitMm);
        ODPermitDto getPermitDtoByPermitNbr(Int32 accountNo, String permitNbr);
        ODPermitDto getRoutingDtoForRoutingUid(int routeUid);
        /// <summary>
        /// Takes the permit, comments, special field values, supplement and bulk transaction list
        /// in one call and returns void, so results are visible only through the passed objects or
        /// an exception.
        /// </summary>
        void updateMcsPermitOdowDto(ODPermitDto permitDto, List<CommentDtoVO> commentList, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, ODSupplementDto odSupplementDto, List<McsOdowBulkTransactionDto> mcsOdowBulkTransactionDtos);
        void updatePermitDto(Int32 accountNo, String permitCd, Int32 year, Int32 seqNo, ODPermitDto permitDto, Int16 permitMm);
        /// <summary>
        /// sortDirection is a string here rather than the SortDirection enum the other searches
        /// use, and totalNoRecords is ref.
        /// </summary>
        DataSet getPermitRevocationDS(string permitNo, int USDOT, string tagNo, string VIN, string sortExpression, string sortDirection, int pageIndex, int pageSize, ref int totalNoRecords);
        DataSet getDSForReprintPermitForWizard(Int32 accountno, Int16 permityear, string permitcode, string permitno, string regName, string sortexpression, System.Web.UI.WebControls.SortDirection direction, Int32 pageindex, Int32 pagesize, Int16 permitMm);
        List<ODPermitDto> getPermitDtosforRoutingReports(String permitNbr);
        ODPermitDto getPermitDtoByPermitDetails(Int32 accountNo, String permitNbr, String fromdate, String todate, String loadtype, String weight, String permitStatus, Int16 permitMm);
        List<ODPermitDto> getDtoForReplacePermitProcess(Int32 accountNo, Int32 permitYear, String permitNo, String regName, String permitType,Int16 permitMm);
        void insertPermitDetails(SessionContext irpSessionContext, ODPermitDto permitDto, string remoteAddress, List<CommentDtoVO> commentList, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, bool isFromPostPayment, string programGrpInd, ODSupplementDto odSupplementDto);
        List<ODPermitDto> getPemitDtosByRequestNo(int requestNo);
        int getpermitSeqnbr(Int32 accNbr, String permitCD);
        /// <summary>
        /// sortDirection comes last, after permitMm and count, so this argument order differs from
        /// getPermitDtoListForSearch even where the parameter names match.
        /// </summary>
        DataSet getPermitDsForAnnualOverDimension(Int32 accountNbr, String permitVCENbr, string legalName, Int32 currentIndex, string sortExpression, ref Int32 totalCount, string permitCode, Int16 permitMm, Int32 count, System.Web.UI.WebControls.SortDirection sortDirection);
        DataSet getPermitDsForVCEOverDimension(Int32 accountNbr, String VCENbr, string permitCode, string legalName, Int16 permitMm);
        List<ODPermitHistDto> getPermitHistDtos(Int32 accountNo, String permitCode, Int16 year, Int32 seqNo, Int16 permitMm, Int16 supNbr);
        /// <summary>
        /// Has a long list of positional arguments, many of them string, so a misplaced date or
        /// code string still compiles; named arguments at call sites make edits safer. totalCount
        /// is ref and isTimeOut is out, as in the other searches.
        /// </summary>
        DataSet getPermitDtoListForSearch(Int32 accountNbr, Int32 cvor, String nscNbr, String legalName, String permitCode, String permitCategory, bool useNotIn, string basejur, Int32 appNbr, string appStatus, string IssuedLocation, string PermitNbr, string PermitStatus, Int32 ExpiryYear, Int16 permitMm, string SupType, string startDate, string endDate, int CurrentIndex, string SortExpression, System.Web.UI.WebControls.SortDirection sortDirection, Int32 count, ref Int32 totalCount, string application, string issueFromDate, string issueToDate, int invoiceNbr, int srvcProviderCan, string distinctFields, string languagePreferences, out bool isTimeOut);
        List<ODPermitDto> getPermitDtoListByRequestNbr(int requestNbr);
        int getSinglePermitDuration(DateTime startdate, McsPermitRouteDto mcsPermitRouteDto);
        /// <summary>
        /// The result is keyed by DateTime, so each value appears at most once, and since DateTime
        /// equality compares ticks, two times on the same day are separate keys; Isvalid is out and
        /// must be assigned on every normal return.
        /// </summary>
        Dictionary<DateTime, bool> getSinglePermitDurationDates(DateTime startdate, McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, int duration, out bool Isvalid, bool checkForValid, AppErrors appErrors, string laneType, SessionContext context, bool WeekendTravelF);
        /// <summary>
        /// withinHTA is out, so implementations set it on every normal return;
        /// SingleTripWeekendEligibleCheck below takes the same four inputs without the out flag.
        /// </summary>
        bool SingleTripEligibleForWeekend(DateTime startdate, McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, string laneType, SessionContext context, out bool withinHTA);
        bool SingleTripWeekendEligibleCheck(DateTime startdate, McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, string laneType, SessionContext context);
        /// <summary>
        /// Both lists come back only through out parameters, which the implementation must assign
        /// even when permitdates is empty.
        /// </summary>
        void getSingleTripStartDateEndDateList(Dictionary<DateTime, bool> permitdates, out List<DateTime> startDateList, out List<DateTime> endDateList);
        int checkAnnualIssueTowTrucksPermit(Int32 accNbr);
        ODPermitDto getPermitDtoByAnnualPermitNbr(string AnnualPermitNbr, Int32 AccNbr);
        void insertPermitDetailsforAmendment(ODPermitDto permitDto, List<CommentDtoVO> commentList, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, ODSupplementDto odSupplementDto);
        DataSet getTowTruckCertificateSearchRecords(int AccountNbr, string LegalName, string CertificateNbr, int ApplicaionNbr, DateTime StartDt, DateTime EndDate, string RefsAnPermitNbr, string CertificateStatus, string UploadValidate, string certificateCode, ref int totalCount, int CurrentIndex, string SortExpression, System.Web.UI.WebControls.SortDirection sortDirection);
        void updatePermitStatusforUploadedCertificate(ODPermitDto odPermitDto, ODSupplementDto odSupplementDto, List<McsDocumentDto> mcsDocDtoList, List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList);
        ODPermitDto getPrevPermitDtoMaxEffDT(int accountNo, String permitCode, int seqNo, short supNo);
        /// <summary>
        /// Takes the same operationCode and processDate as selectPemitDtosExipred, plus a
        /// SessionContext, and returns an int instead of dtos.
        /// </summary>
        int updatePermitExpiredStatus(SessionContext context, string operationCode, DateTime processDate);
        List<ODPermitDto> selectPemitDtosExipred(string operationCode, DateTime processDate);
        DataSet getExpiredPermitDataSet(SessionContext context, DateTime processDate);
        DataSet getStaleDatedPermitDataSet(SessionContext context, DateTime processDate);
        DataSet getRenewalNoticeDataSet(SessionContext context, int month, int year, int accountNo);
        List<ODPermitDto> getPermitDtoListByPermitAccountNbr(Int32 AccNbr);
        int getNewSeqNbr(Int32 AccNbr, String PermitCd);
        void updatePermit(ODPermitDto permitDto, List<CommentDtoVO> commentList);
        List<RestrictionNotificationVo> GetRestrictionNotificationVo(DateTime restrictionEffDate, DateTime restrictionEndDate);
        ODPermitHistDto getPermitHistDtoForEnq(Int32 accountNo, String permitCode, Int16 year, Int32 seqNo, Int16 permitMm, Int32 supNbr);
        List<ODSupplementDto> getIssueDateByInvoiceNbr(Int32 invoiceNbr);
        ODPermitDto convertToPermitDto(ODPermitHistDto oldOdPermitDto);
        void insertPermitHistIfChanged(ODPermitDto permitDtoOld, ODPermitDto permitDto, string prgrmGroupInd, SessionContext Context);
        /// <summary>
        /// permitDtoOld defaults to null; C# copies default values into each call site at compile
        /// time, so changing the default affects only callers that are recompiled.
        /// </summary>
        void updatePermitDtoOnly(ODPermitDto permitDto, string PrgramGrpInd, ODPermitDto permitDtoOld = null);
        /// <summary>
        /// The result is a Dictionary, so an invoice number repeated in invoiceNos can appear only
        /// once as a key.
        /// </summary>
        Dictionary<Int32, Int32> getNoOfIdenticalPermit(List<int> invoiceNos);
        /// <summary>
        /// Both this and the next member return Int16, so a count above 32767 cannot be represented
        /// in the result.
        /// </summary>
        Int16 getPreviousNbrOfPermitPurchased(string permitCode, int accountNo, DateTime createdTs);
        Int16 getNbrOfActivePermitsCreatedInPrev12Months(string permitCode, int accountNo, DateTime createdTs);
        /// <summary>
        /// Returns an AppErrors object rather than receiving one, unlike
        /// getSinglePermitDurationDates, which is handed appErrors by the caller.
        /// </summary>
        AppErrors SVC9AxlePermitValidation(SessionContext context, int NoOfPermitReq, DateTime dateTime);
        void setSessionNbrAndTransectionIdInContext(SessionContext context, ODSupplementDto odsupplementDto);
        string GetPermitStatus(string supplementStatus, int accountNbr, int newApplicationNbr, int oldAapplicationNbr);
        string getPermitNbrByApplicationNbr(int applicationNbr, string permitNbrPara, bool showCount);
        List<ODSupplementDto> gtPermitDtoListBySpecialFieldValue(string PermitNbr, DateTime CurrentDate);
    }
}
