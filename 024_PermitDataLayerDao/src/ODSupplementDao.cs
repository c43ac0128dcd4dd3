/*
 * Declares the contract for supplement rows. They are addressed by account, permit code, year,
 * sequence, supplement number and permit month, and also by application, invoice, queue,
 * financial-transaction and VCE numbers. Results come as ODSupplementDto objects, arrays, lists
 * and counts, or as DataSet pages and report sets. Several paged methods pass the total back
 * through a ref int, while getSupplementDs pairs with a separate count method instead. The
 * interface also exposes permit description and code-list lookups and an application-number
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using PermitGenUtil.Util;
using SortDirection = System.Web.UI.WebControls.SortDirection;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the Supplement table. This interface
/// defines the contract that has to be implemented for managing the Supplement table. The
/// data managed by this table is encapsulated in the ODSupplementDto class.
public interface ODSupplementDao {

  ODSupplementDto getSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
  /// <summary>
  /// This overload finds a supplement by application number alone, instead of by the six-part key
  /// of the first overload.
  /// </summary>
  ODSupplementDto getSupplement(int ApplNbr);
  /// <summary>
  /// Takes the supplement key without a supplement number, so it chooses among all supplements of
  /// one permit sequence and month.
  /// </summary>
  ODSupplementDto getMaxSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNb, short permitMmr);
  void insertPermitSup(ODSupplementDto supplementDto);
  /// <summary>
  /// This is one of three update methods that take a whole ODSupplementDto, the others being
  /// updatePermitSup and updateSupplementDto. updateQIdinSupplementDto also takes one.
  /// </summary>
  void updatePermitODOWSup(ODSupplementDto odSuppDto);

  /// <summary>
  /// Takes both permitcode and permitCode, two distinct parameters that differ only in case, so
  /// positional callers must keep them apart. CurrentIndex, count, SortExpression and direction
  /// page the result, and totalCount receives the full match count.
  /// </summary>
  DataSet getSupDsForWIP(int accountno, short permityear, string permitNbr, string permitcode, string regName, string userId, int applNbr, short permitMm, int queueid, bool isInternal, int srvcProviderCan, int CurrentIndex, string SortExpression, ref int totalCount, string permitCode, int count, SortDirection direction);

  /// <summary>
  /// Takes the first eight filters of getSupDsForWIP, with no paging, queue or service-provider
  /// arguments.
  /// </summary>
  DataSet getSupDsForWIPForWebProcess(int accountno, short permityear, string permitNbr, string permitcode, string regName, string userId, int applNbr, short permitMm);
  /// <summary>
  /// The argument order is account, year, seqno, code, supplement number, month, which differs from
  /// the order used by getSupplement.
  /// </summary>
  void deleteSupplement(int accountNumber, short permityear, int seqno, string permitcode, short suppNo, short permitMm);
  void updatePermitSup(ODSupplementDto odSuppDto);

  DataSet getSupplementDs(int accountno, string permitcode, short suppno, int invoiceno, int tin, int usdotno, string regName, string sortexpression, SortDirection direction, int pagesize, int pageindex, string vehStatus);
  /// <summary>
  /// Takes the same filters as getSupplementDs, without the sorting and paging arguments.
  /// </summary>
  int getSupplementDsForCount(int accountno, string permitcode, short suppno, int invoiceno, int tin, int usdotno, string regName, string vehStatus);
  ODSupplementDto[] getSupplementForMonthlyBill(int accountno);
  ODSupplementDto[] getSupplementForMonthlyBillInquiry(int accountno);
  ODSupplementDto getSupplemetDetails(int invoiceNbr);
  ODSupplementDto[] getSuppDtoforDocCollection(int accountNumber, string permitCd, short permitCcyy, short supNbr, string regName, short permitMm);
  ODSupplementDto getSupplemetDetailsByQueueId(int accountNbr, int queueID);

  /// <summary>
  /// CurrentIndex, blockSize, SortExpression and sortDirection page the result, and totalCount
  /// receives the total. languagePreferences and baseJur are extra filters with no counterpart in
  /// getSupplementsForCancelBill.
  /// </summary>
  DataSet getSupplementsForCancelPayment(int accountNbr, short permitYear, string permitNbr, string permitType, short permitMm, ref int totalCount, int CurrentIndex, string SortExpression,
       SortDirection sortDirection, int blockSize, string languagePreferences, string baseJur);

  DataSet getSupplementsForCancelBill(int accountNbr, short permitYear, string permitNbr, string permitType, int seqno, short supNbr, short permitMm);

  ODSupplementDto getSupplementDtoForFinancialTrans(int financialTransId);
  /// <summary>
  /// Returns a list of UserStatVo rather than a single number, and takes an array of supplement
  /// statuses together with createTs and userId.
  /// </summary>
  List<UserStatVo> getSupplementsCount(int accountno, short permityear, string permitNbr, string permitcode, string regName, string[] suppStatuses, DateTime createTs, string userId, short permitMm);
  Dictionary<string, int> getCountByUserId(DateTime fromDate, DateTime toDate);
  Dictionary<string, int> getOpenTrans();
  List<ODSupplementDto> getODSupCount(short permityear, string permitNbr, string permitcode, int seqno, string supTypeInd, short permitMm);
  void updateSupplementDto(ODSupplementDto supplementDto);
  string getPermitDescforPayInfo(string PermitCD);
  int getApplicationNbrSequence();
  void updateQIdinSupplementDto(ODSupplementDto supplementDto);

  Boolean checkExistingAnnualPermitNbr(string PermitNbr);
  ODSupplementDto getSupplementDtoByVCENbr(string VCENbr);
  ODSupplementDto getPermitDtoByPermitNbr(string permitNbr);
  ODSupplementDto getIssuedVCEDtoByVCENbr(string VCENbr);
  List<ODSupplementDto> getSupplementDtosByApplicationNbr(int applNbr);
  DataSet getDataForBulkSupplimentSelectionByApplicationNbr(int applNbr);
  /// <summary>
  /// One row per supplement of the given applications (the latest supplement first), with the
  /// permit's dates and statuses, for the application-status API.
  /// </summary>
  DataSet GetSupplimentByApplicationNbrs(List<int> applicationNbrs);
  /// <summary>
  /// Filters by an expiry range from expiryFrom to Expiryto and takes CurrentAction and
  /// languagePreferences. It pages through CurrentIndex, blockSize and the sort arguments, and
  /// reports the total through totalCount.
  /// </summary>
  DataSet getSupplementData(int accountno, short permityear, string permitNbr, string permitcode, string regName, string userId, int applNbr, DateTime expiryFrom, DateTime Expiryto, short permitMm, int CurrentIndex, string SortExpression, SortDirection sortDirection, int blockSize, ref int totalCount, string CurrentAction, string languagePreferences);
  List<ODSupplementDto> getTotalsupplementsbysuppType(int accountNbr, string permitcd, short permityear, int seqno, string SuppType, short permitMm);
  /// <summary>
  /// getPrevsupplementType takes these same six arguments but returns only a string.
  /// </summary>
  ODSupplementDto getPrevsupplement(int accountNbr, string permitcd, short permityear, int seqno, short permitMm, short supNbr);
  DataSet getDataforEscortType(DateTime fromTravelDate, DateTime toTravelDate, string legalName, string origin, string destination, string escortType);
  List<LedgerReportVO> getAllsupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate, string UserID, string officeID, bool isSuperRole, bool isSummary, string reportType);
  DataSet getDataforMonitoringWorkflow(DateTime issueFrmDate, DateTime issueToDate, DateTime lastUpdDate, string srvcLocId, string permitType, string assignedWorkgroup, string assignedUser, string reportType);
  ODSupplementDto getNextYearRenewalSupplement(int accountno, string permitcode, short permityear, int seqno, short permitMm, short supNbr);
  List<int> getListOfCartId(int accountNumber, string srvsProvider, DateTime PaymentStartDt, DateTime PaymentEndDt, string permitType, string issuedLocation);
  /// <summary>
  /// Returns a single string. The revenue methods below take their permit filter as a string named
  /// permitLists.
  /// </summary>
  string getPermitCodeListPermitWise(string juris, string permitType, bool allPermitsExceptVCE);
  DataSet getGroupyDataByYear(string permitLists, string officeId, int year, DateTime fromDate, DateTime toDate, string transactionType);
  DataSet getDataforRevenue(string permitLists, string officeId, int year, DateTime fromDate, DateTime toDate, string transactionType);
  decimal getIndFeeSumtillSupNBR(int accountno, string permitcode, short permityear, int seqno, short supNbr, short permitMm);
  DataSet getDataforDailyProdRevenue(string permitLists, string officeId, DateTime paymentDate, string region, string issuer);
  List<PermitVo> getPermitVosByQueueId(List<int> queueID);
  List<int> getAllCartIdsForLedgerWebSummary(DateTime fromDate, DateTime toDate, string officeId, string userId, DateTime paymentDate, string webReportType);
  int getAmendmentCount(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
  List<ODSupplementDto> getSupplementDataByAssignUserId(string AssignedUserId);
  List<ODSupplementDto> getSupplementDtosByFinancialTrans(int financialTransId);
  List<ODSupplementDto> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan);
  Boolean isOpenSupplementExist(int accountNo);
  DataSet getDataforProductionRevenue_Summary(string permitType, string transactionType, string officeId, string workGroup, string user, DateTime fromDate, DateTime toDate,
      string reportType);
  /// <summary>
  /// The sort direction is a string here, and paging uses pageindex and pageSize. The total comes
  /// back in totalCount.
  /// </summary>
  DataSet getDataforProductionDetail(int pageindex, int pageSize, string sortDirection, string sortExpression, ref int totalCount, string permitType, string transactionType, string officeId, string workGroup, string user, DateTime fromDate, DateTime toDate);
  string getPrevsupplementType(int accountNbr, string permitcd, short permityear, int seqno, short permitMm, short supNbr);
}
}
