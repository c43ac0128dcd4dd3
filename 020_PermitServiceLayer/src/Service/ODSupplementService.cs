/*
 * Declares the supplement members an implementing class must supply: lookups by account, permit
 * code, year, sequence, supplement number and month, or by application, invoice, queue or VCE
 * number; paged DataSet searches for WIP, inquiry, cancellation and reports that hand back totals
 * through ref and an isTimeOut flag through out; screen entry inserts and updates built around a
 * previous supplement; and count and percentage checks on Int16 inputs. Several signatures use
 * System.Web types, so every implementer depends on that assembly.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Transactions;
using System.Web.UI.WebControls;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Dto.vo;
using GenUtil.Util;
using PermitGenUtil.Util;

namespace PermitServiceLayer.Service
{
    public interface ODSupplementService
    {
        /// <summary>
        /// Overloaded with getSupplement(Int32 ApplNbr): a single Int32 argument binds to that one
        /// and the six-part key binds here.
        /// </summary>
        ODSupplementDto getSupplement(Int32 accountNumber, String permitCd, Int16 permitCcyy, int seqNbr, Int16 supNbr, Int16 permitMm);
        ODSupplementDto getSupplement(Int32 ApplNbr);
        /// <summary>
        /// Takes the same key as getSupplement without supNbr.
        /// </summary>
        ODSupplementDto getMaxSupplement(Int32 accountNumber, String permitCd, Int16 permitCcyy, int seqNbr, Int16 permitMm);



        /// <summary>
        /// permitcode and permitCode are distinct parameters because C# names are case sensitive;
        /// the SortDirection parameter named Descending accepts either enum value; totalCount is
        /// ref.
        /// </summary>
        DataSet getSupDsForWIP(Int32 accountno, Int16 permityear, String permitNbr, String permitcode, String regName, String userId, Int32 applNbr, Int16 permitMm, Int32 queueid, Int32 srvcProviderCan, int CurrentIndex, String SortExpression, ref Int32 totalCount, String permitCode, Int32 count, System.Web.UI.WebControls.SortDirection Descending);
        /// <summary>
        /// Receives every WIP filter as a string rather than the typed values getSupDsForWIP takes,
        /// so any parsing of them falls to the implementation.
        /// </summary>
        DataSet SearchWIP(string accountNbrStr, string permitCCYYStr, string permitNbrStr, string permitCodeStr, string regNameStr, string applicationNbrStr, string queueIdStr, string userIdString, string PermitMMStr, Int32 SrvcProviderCan, int CurrentIndex, String SortExpression, ref Int32 totalCount, String permitCode, Int32 count, System.Web.UI.WebControls.SortDirection Descending);


        /// <summary>
        /// Takes a CustomValidator web control and an AppErrors object and returns void, which ties
        /// this service contract to System.Web.UI.WebControls.
        /// </summary>
        void WIPRedirect(AppErrors appErrors, System.Web.UI.WebControls.CustomValidator customvaliacc, SessionContext context, Int32 accountno, Int16 suppno, Int16 permityear, string permitcode, int SeqNo, string permitno, string supplementDesc, Int16 permitMm, string status);
        DataSet getSupDsForWIPForWebProcess(Int32 accountno, Int16 permityear, String permitNbr, String permitcode, String regName, String userId, Int32 applNbr, Int16 permitMm);
        void newSupplementInsert(SessionContext irpSessionContext, ODSupplementDto odSupplementDto, ODPermitDto odPermitDto);
        /// <summary>
        /// getSupplementDsForCount repeats these filters without paging, sorting, qType,
        /// isFirstTime and the out and ref arguments.
        /// </summary>
        DataSet getSupplementDs(Int32 pageindex, Int32 pagesize, string sortexpression, System.Web.UI.WebControls.SortDirection direction, Int32 can, Int32 tin, Int32 usdot, string accname, Int16 suppno, string dba, string Vinid, string platenbr, string titlenbr, string qType, string vehstatus, Int32 invoiceno, out bool isTimeOut, ref Int32 totalCount, bool isFirstTime, bool viewallrecordinQueue, List<String> availableQTypes, Int16 permitMm);
        int getSupplementDsForCount(Int32 can, Int32 tin, Int32 usdot, string accname, Int16 suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, Int32 invoiceno, bool viewallrecordinQueue, List<String> availableQTypes, Int16 permitMm);
        ODSupplementDto getSupplemetDetails(Int32 invoiceNbr);
        ODSupplementDto[] getSupplementForMonthlyBill(int accountno);
        ODSupplementDto[] getSupplementForMonthlyBillInquiry(int accountno);
        ODSupplementDto[] getSuppDtoforDocCollection(Int32 accountNumber, String permitCd, Int16 permitCcyy, Int16 supNbr, String regName, Int16 permitMm);
        ODSupplementDto getSupplemetDetailsByQueueId(Int32 accountNbr, Int32 queueId);
        void updatePermitSup(ODSupplementDto supplementDto);
        /// <summary>
        /// totalCount is ref and comes before the paging arguments CurrentIndex and blockSize.
        /// </summary>
        DataSet getSupplementsForCancelPayment(int accountNbr, Int16 permitYear, string permitNbr, string permitType, Int16 permitMm, ref int totalCount, int CurrentIndex, string SortExpression, System.Web.UI.WebControls.SortDirection sortDirection, int blockSize, string languagePreferences, string baseJur);
        DataSet getSupplementsForCancelBill(int accountNbr, Int16 permitYear, string permitNbr, string permitType, Int32 seqno, Int16 supNbr, Int16 permitMm);
        /// <summary>
        /// Dictionary keys are unique, so each user id string appears at most once in the result.
        /// </summary>
        Dictionary<String, Int32> getCountByUserId(DateTime fromDate, DateTime toDate);
        Dictionary<String, Int32> getOpenTrans();
        List<ODSupplementDto> getODSupCount(Int16 permityear, String permitNbr, String permitcode, Int32 seqno, String supTypeInd, Int16 permitMm);
        void insertReplacePermitDetails(SessionContext irpSessionContext, List<CommentDtoVO> commentList, ODPermitVehDto[] vehDtos, ODPermitDto odPermitDto, string permitSts);
        string getPermitDescforPayInfo(string PermitCD);
        bool checkExistingAnnualPermitNbr(string PermitNbr);
        ODSupplementDto getPermitDtoByPermitNbr(string permitNbr);
        ODSupplementDto getIssuedVCEDtoByVCENbr(string permitNbr);
        DataSet getDataForBulkSupplimentSelectionByApplicationNbr(int applNbr);
        /// <summary>
        /// isTimeOut is the final parameter and, being out, must be assigned by every
        /// implementation before a normal return.
        /// </summary>
        DataSet getSupplementData(Int32 accountno, Int16 permityear, String permitNbr, String permitcode, String regName, String userId, Int32 applNbr, DateTime expiryFrom, DateTime Expiryto, Int16 permitMm, int CurrentIndex, String SortExpression, System.Web.UI.WebControls.SortDirection sortDirection, int blockSize, ref int totalCount, string languagePreferences, string currentAction,out bool isTimeOut);
        List<ODSupplementDto> getTotalsupplementsbysuppType(Int32 accountNbr, String permitcd, Int16 permityear, Int32 seqno, String SuppType, Int16 permitMm);

        /// <summary>
        /// Here permitMm comes before supNbr while getSupplement puts supNbr first; both are Int16,
        /// so a positional swap compiles silently. getNextYearRenewalSupplement uses this same
        /// order.
        /// </summary>
        ODSupplementDto getPrevsupplement(Int32 accountNbr, String permitcd, Int16 permityear, Int32 seqno, Int16 permitMm, Int16 supNbr);
        ODSupplementDto getSupplementDtoByVCENbr(string VCENbr);
        DataSet getDataforEscortType(DateTime fromTravelDate, DateTime toTravelDate, string legalName, string origin, string destination, string escortType);

        ODSupplementDto getSupplementByInvoiceNo(int inovoiceNo);
        List<LedgerReportVO> getAllsupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, String UserID, String officeID, bool isSuperRole, bool isSummary, String reportType);

        DataSet getDataforMonitoringWorkflow(DateTime issueFrmDate, DateTime issueToDate, DateTime lastUpdDate, string srvcLocId, string permitType, string assignedWorkgroup, string assignedUser, out bool isTimeOut, string reportType);

        List<int> getListOfCartId(int accountNumber, string srvsProvider, DateTime PaymentStartDt, DateTime PaymentEndDt, string permitType, string issuedLocation);

        ODSupplementDto getNextYearRenewalSupplement(Int32 accountno, String permitcode, Int16 permityear, Int32 seqno, Int16 permitMm, Int16 supNbr);
        string getPermitCodeListPermitWise(string juris, string permitType, bool allPermitExceptSVC);
        /// <summary>
        /// Takes the key in exactly the order getSupplement uses, with supNbr before permitMm.
        /// </summary>
        int getAmendmentCount(Int32 accountNumber, String permitCd, Int16 permitCcyy, int seqNbr, Int16 supNbr, Int16 permitMm);

        List<ODSupplementDto> getSupplementDataByAssignUserId(String AssignedUserId);
        List<ODSupplementDto> getSupplementDtosByFinancialTrans(int financialTransId);
        /// <summary>
        /// Keyed by invoice number, so a value repeated in invoiceNos can appear only once in the
        /// result.
        /// </summary>
        Dictionary<int, bool> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan);
    



        /// <summary>
        /// doUpdateGeneralScreenEntry and doInsertGeneralScreenEntry take no SessionContext, while
        /// the load dimension, conditions, SVC and route entries do; doRouteScreenEntry alone takes
        /// no remote address.
        /// </summary>
        void doUpdateGeneralScreenEntry(ODSupplementDto supplementDto);
        void doInsertLoadDimensionScreenEntry(ODSupplementDto prevOdSupplementDto, SessionContext context, String remoteAddr);
        void doInsertConditionsScreenEntry(ODSupplementDto prevOdSupplementDto, SessionContext context, String remoteAddress);
        void doInsertSVCScreenEntry(ODSupplementDto prevOdSupplementDto, SessionContext context, String remoteAddress);
        void doRouteScreenEntry(ODSupplementDto prevOdSupplementDto, SessionContext context);
        void doInsertGeneralScreenEntry(ODSupplementDto prevSupplementDto,String remoteAddress);
        bool validateExamptionCode(String exemptionCode);
        /// <summary>
        /// Receives three separate AppErrors arguments; isBilingual and WeekendTravelF are strings
        /// here, whereas WeekendTravelF is a bool on getSinglePermitDurationDates in
        /// ODPermitService.
        /// </summary>
        void validateEditsForGeneralPage(AppErrors appErrorsHardStop, AppErrors appErrorsWarning, AppErrors appErrorsOverridable, SessionContext context, List<PermitRuleParamVo> permitRuleParamVoListForSpcField, string isBilingual, string WeekendTravelF, string permitName, DateTime startDate, bool isFromVerificationPage);
        /// <summary>
        /// Takes both previous and current supplements plus the current permit;
        /// doInsertGeneralPageForRenewal takes the same dtos and list but no context and no
        /// isGeneralPage.
        /// </summary>
        void doInsertForRenewal(ODSupplementDto prevOdSupplementDto, ODSupplementDto currOdSupplementDto, ODPermitDto currOdPermitDto, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, SessionContext context, String remoteAddress,bool isGeneralPage);
        void doInsertGeneralPageForRenewal(ODSupplementDto prevSupplementDto, ODSupplementDto supplementDto, ODPermitDto currOdPermitDto, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, String remoteAddress);
        /// <summary>
        /// All five inputs are Int16, so callers holding int counts must cast each one, and
        /// swapping any two still compiles.
        /// </summary>
        bool CheckPermitCountVariance(Int16 prevNbrOfPermitPurchased, Int16 noOfIdenticalpermits, Int16 percentageValue, Int16 minNoOfPermits, Int16 nbrOfActivePermitsCreated);
        /// <summary>
        /// Shares its first and last inputs with CheckPermitCountVariance; a double returned here
        /// fits that method's Int16 percentageValue only through an explicit narrowing cast.
        /// </summary>
        double GetPercentageValue(Int16 prevNbrOfPermitPurchased, Int16 noOfPermits,Int16 nbrOfActivePermitsCreated);
        bool isOpenSupplementExist(Int32 accountNo);
        String getPrevsupplementType(Int32 accountNbr, String permitcd, Int16 permityear, Int32 seqno, Int16 permitMm, Int16 supNbr);
        List<ODSupplementDto> getSupplementDtosByApplicationNbr(Int32 applNbr);
    }
}
