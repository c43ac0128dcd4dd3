/*
 * Declares the contract for reading and writing permit records and their history rows. Most
 * lookups identify a permit by account number, permit code, year and sequence number, and many
 * also take a permit month. Single records come back as ODPermitDto or ODPermitHistDto, the amend,
 * replace and report flows get lists, and search screens get DataSet pages. Several of the page
 * methods pair with a count method that takes the same filters, while others return the total
 * through a ref int. Sequence and maximum-number methods are separate calls from the insert
 * methods.
 */
using System;
using System.Collections.Generic;

using System.Data;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing.VO;
using GenUtil.Util;
using SortDirection = System.Web.UI.WebControls.SortDirection;

namespace PermitDataLayer.Dao {
/// This interface acts as a Data Access Object (DAO) for the Permit table. This interface
/// defines the contract that has to be implemented for managing the Permit table. The
/// data managed by this table is encapsulated in the ODPermitDto class.
public interface ODPermitDao {

  void insertPermitODOW(ODPermitDto permitDto);
  /// <summary>
  /// Unlike getPermitDto, this takes no sequence or permit-month argument, so the number it returns
  /// depends only on account, permit code and year.
  /// </summary>
  int getNewSeqNbr(int accountNo, string permitCD, int permitCCYY);
  void updateMcsPermitOdowDto(ODPermitDto mcsPermitOdowDto);
  /// <summary>
  /// The key is account, code, year, sequence and permit month. getPermitDtoForAmend takes a
  /// supplement number in place of the month.
  /// </summary>
  ODPermitDto getPermitDto(int accountNo, string permitCode, int year, int seqNo, short permitMm);
  ODPermitDto getPermitDtoForAmend(int accountNo, string permitCode, int year, int seqNo, int supNbr);

  /// <summary>
  /// Returns one page of matches: sortexpression and direction order the rows, and pagesize and
  /// pageindex pick the page. Each comparator string travels with the numeric dimension of the same
  /// name: height, width, length, front overhang and rear overhang.
  /// </summary>
  DataSet getDsPermitDtosForInquiry(int can, int AccountNo, string permitno, string permitcd, int permityr, int usdot, string vin, string accname, string vehstatus, string regName, string sortexpression, SortDirection direction, int pagesize, int pageindex, string permitStartDt, string permitEndDt,
      string loadType, double Length, double Height, double Width, double GrossWeight, string heightComperator, string widthComperator, string lengthComperator, double frontOverHang, double rearOverHang,
       string frontOverHangComperator, string rearOverHangComperator, string VinId, string UnitNo, string PlateNbr, string From, string _To);

  /// <summary>
  /// Takes the same filters as getDsPermitDtosForInquiry, without the sorting and paging arguments.
  /// When a filter is added to one of the two, add it to the other as well, or the count and the
  /// pages can disagree.
  /// </summary>
  int getPermitDtosCountForInquiry(int can, int AccountNo, string permitno, string permitcd, int permityr, int usdot, string vin, string accname, string vehstatus, string regName,
      string permitStartDt, string permitEndDt, string loadType, double Length, double Height, double Width, double GrossWeight, string heightComperator, string widthComperator, string lengthComperator, double frontOverHang, double rearOverHang,
       string frontOverHangComperator, string rearOverHangComperator, string VinId, string UnitNo, string PlateNbr, string From, string _To);

  /// <summary>
  /// Takes the row's key parts separately from the DTO that carries the new values, and returns an
  /// int. updateMcsPermitOdowDto returns void instead, and UpdateForWorkflow has this same
  /// signature.
  /// </summary>
  int UpdateForAsyncUpdate(int accountno, string permitcode, short permityear,
     int seqno, ODPermitDto oDPermitDto, short permitMm);

  /// <summary>
  /// History rows add a DateTime permitts to the permit key, as getPermitHistDto and
  /// deletePermitOdowHist show, which lets one permit key carry several history rows.
  /// </summary>
  void insertPermitODOWHist(ODPermitHistDto oDPermitHistDto);
  int[] searchUniquepPermitYears(int accountNbr);
  /// <summary>
  /// The argument order here is account, year, seqno, code, month, and year is a short.
  /// getPermitDto orders its arguments account, code, year, seqNo, month and takes year as an int,
  /// so positional calls must not be copied between them.
  /// </summary>
  void deletePermitOdow(int accountNumber, short permityear, int seqno, string permitcode, short permitMm);
  ODPermitHistDto getPermitHistDto(int accountNo, string permitCode, short year, int seqNo, DateTime permitts, short permitMm);
  void deletePermitOdowHist(int accountNumber, short permityear, int seqno, string permitcode, DateTime permitts, short permitMm);
  void updatePermitODOWHist(ODPermitHistDto odPermitDto);
  int getMaxPermitNbr();

  List<ODPermitDto> getDtoForAmendProcess(int accountNo, int permitYear, string permitNo, short permitMm);
  /// <summary>
  /// This overload adds CurrentDate and regName to the filters of the first one.
  /// </summary>
  List<ODPermitDto> getDtoForAmendProcess(int accountNo, int permitYear, string permitNo, DateTime CurrentDate, string regName, short permitMm);
   /// <summary>
   /// Starts the page at CurIndex, orders it by sortExp and sortDir, and writes the full match
   /// count into totalCount. getDSForReprintPermitCount takes different filters, with no supNbr,
   /// legalName or issueDate.
   /// </summary>
   DataSet getDSForReprintPermit(int accountNo, short permitYear, string permitVceType, string permitVceNo, int supNbr, string legalName, DateTime issueDate, string original, int CurIndex, string sortExp, SortDirection sortDir, ref int totalCount, short permitMm);
   int getDSForReprintPermitCount(int accountno, short permityear, string permitcode, string permitno, string regName, string chkOriginalCopy, short permitMm);
   int getDSForReprintBridgeAnalysisCount(int accountno, short permityear, string permitno, short permitMm);
   /// <summary>
   /// getDSForReprintBridgeAnalysisCount takes the same four filters without the sorting and paging
   /// arguments.
   /// </summary>
   DataSet getDSForReprintBridgeAnalysis(int accountno, short permityear, string permitno, string sortexpression, SortDirection direction, int pagesize, int pageindex, short permitMm);

   ODPermitDto[] getDtoForMaxYear(int accountNbr, short permityear, string permittype, string regName, short permitMm);
   ODPermitDto getPermitDtoForNewPermit(int accountNo, string permitNo, int year, int seqNo, short permitMm);
   ODPermitDto getPermitDtoByPermitNbr(int accountNo, string permitNbr);
   ODPermitDto getRoutingDtoForRoutingUid(int routeUid);
   /// <summary>
   /// The sort direction is a plain string here, not the SortDirection enum used elsewhere in this
   /// interface. The total comes back in totalNoRecords, and getPermitRevocationDSCount takes the
   /// same four filters.
   /// </summary>
   DataSet getPermitRevocationDS(string permitNo, int USDOT, string tagNo, string VIN, string sortExpression, string sortDirection, int pageIndex, int pageSize, ref int totalNoRecords);
   int getPermitRevocationDSCount(string permitNo, int USDOT, string tagNo, string VIN);
  List<ODPermitDto> getPermitSummaryReportDtos(DateTime fromDate, DateTime toDate);
  List<ODPermitDto> getPermitDtosforRoutingReports(string permitnbr);
  ODPermitDto getPermitDtoByPermitDetails(int accountNo, string permitNbr, string fromdate, string todate, string loadtype, string weight, string permitStatus, short permitMm);
  List<ODPermitDto> getDtoForReplacePermitProcess(int accountNo, int permitYear, string permitNo, string regName, string permitType, short permitMm);
  int getMaxRequestNbr();
  /// <summary>
  /// currentIndex and count select the window, and totalCount receives the full number of matches.
  /// </summary>
  DataSet getPermitDsForSearchPage(int accountNbr, string permitNbr, string permitCode, string legalName, short permitMm, int currentIndex, string sortExpression, ref int totalCount, int count, SortDirection sortDirection);
  DataSet getPermitDsForVCEOverDimension(int accountNbr, string VCENbr, string permitCode, string legalName, short permitMm);
  List<ODPermitDto> getPermitDtoListByRequestNbr(int requestNbr);

  /// <summary>
  /// Related number methods differ only in their keys: getMaxPermitSeqNbr takes a permitCategory,
  /// getpermitSeqnbr an account and code, getMaxPermitSeqNumber a base jurisdiction and code, and
  /// getNewSeqNbr an account, code and year.
  /// </summary>
  int getMaxPermitSeqNbr(string permitCategory);

  int UpdateForWorkflow(int accountno, string permitcode,
       short permityear, int seqno, ODPermitDto oDPermitDto, short permitMm);

  int getpermitSeqnbr(int accNbr, string permitCD);
  /// <summary>
  /// Returns a DataSet even though the name says List. CurrentIndex, count, SortExpression and
  /// sortDirection page the result, and totalCount receives the full match count.
  /// </summary>
  DataSet getPermitDtoListForSearch(int accountNbr, int cvor, string nscNbr, string legalName, string permitCode, string permitCategory, bool useNotIn, string basejur, int appNbr, string appStatus, string IssuedLocation, string PermitNbr, string PermitStatus, int ExpiryYear, short permitMm, string SupType, string startDate, string endDate, int CurrentIndex, string SortExpression, SortDirection sortDirection, int count, ref int totalCount, string application, string issueFromDate, string issueToDate, int invoiceNbr, int srvcProviderCan, string distinctFields, string languagePreferences);
  List<ODPermitHistDto> getPermitHistDtos(int accountNo, string permitCode, short year, int seqNo, short permitMm, short supNbr);
  int checkAnnualIssueTowTrucksPermit(int accNbr);
  ODPermitDto getPermitDtoByAnnualPermitNbr(string AnnualPermitNbr, int AccNbr);
  DataSet getTowTruckCertificateSearchRecords(int AccountNbr, string LegalName, string CertificateNbr, int ApplicaionNbr, DateTime StartDt, DateTime EndDate, string RefsAnPermitNbr, string CertificateStatus, string UploadValidate, string certificateCode, ref int totalCount, int CurrentIndex, string SortExpression, SortDirection sortDirection, int blockSize);
  ODPermitDto getPrevPermitDtoMaxEffDT(int accountNo, string permitCode, int seqNo, short supNo);
  /// <summary>
  /// The expiry-related methods here and below each take a processDate, so one run can pass the
  /// same date to all of them. This one also takes a SessionContext and returns an int.
  /// </summary>
  int updatePermitExpiredStatus(DateTime processDate, SessionContext context);
  List<ODPermitDto> selectPemitDtosExipred(string operationCode, DateTime processDate);
  DataSet getExpiredPermitDataSet(SessionContext context, DateTime processDate);
  DataSet getStaleDatedPermitDataSet(SessionContext context, DateTime processDate);
  DataSet getRenewalNoticeDataSet(SessionContext context, int month, int year, string convertedUserId, int accountNo);
  List<ODPermitDto> getPermitDtoListByPermitAccountNbr(int AccNbr);
  List<RestrictionNotificationVo> GetRestrictionNotificationVo(DateTime restrictionEffDate, DateTime restrictionEndDate);
  ODPermitHistDto getPermitHistDtoForEnq(int accountNo, string permitCode, short year, int seqNo, short permitMm, int supNbr);
  List<ODSupplementDto> getIssueDateByInvoiceNbr(int invoiceNbr);
  Dictionary<int, int> getNoOfIdenticalPermit(List<int> invoiceNos);
  /// <summary>
  /// Takes the same four arguments as the next method and also returns a short, with
  /// mappingPermitCode passed alongside permitCode.
  /// </summary>
  short getPreviousNbrOfPermitPurchased(string permitCode, int accountNo, DateTime createdTs, string mappingPermitCode);
  short getNbrOfActivePermitsCreatedInPrev12Months(string permitCode, int accountNo, DateTime createdTs, string mappingPermitCode);
  int getMaxPermitSeqNumber(string baseJuris, string permitCode);
  DataSet getPermitDtoListByAccountNbrAndPermitCd(int AccNbr, string PermitCd);
  List<ODSupplementDto> gtPermitDtoListBySpecialFieldValue(string PermitNbr, DateTime CurrentDate);
}
}
