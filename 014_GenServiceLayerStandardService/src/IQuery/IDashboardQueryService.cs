/*
 * Declares the queries behind dashboard widgets. Counts and revenue come back as WidgetsVO lists,
 * and summary, delinquent, outstanding-balance, permit, license and audit grids as DataSets.
 * Totals come back as decimals and access checks as booleans. Most DataSet members share one
 * paging pattern: currentIndex, sortingText, SortDirection, Count and a ref int totalCount that
 * the caller passes in initialised. A few members return typed DTO arrays instead, for fleet,
 * quarter, fuel-type and tax-return data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IDashboardQueryService
    {
        List<WidgetsVO> getDailyInvtByOfficeId(string officeId);

        List<WidgetsVO> getTransactionPerfromPerUser(List<string> applicationTypes, string officeId, string loggedinUserId);

        DataSet getBatchProcessLogData(string officeId, string loggedinUserId);

        DataSet getPassBatchProcessLogData(string officeId, string loggedinUserId);

        /// <summary>
        /// Takes both the logged-in user id and an account number, placed before the shared paging
        /// arguments.
        /// </summary>
        DataSet getPendingTransationDetailsForUser(string loggedInUserId, int accountNbr, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        List<WidgetsVO> getRevenueForWeek(string officeId, string revenueperiod);

        DataSet getDailyActivityLogData(string officeId, string loggedinUserId);

        /// <summary>
        /// custInq is the only extra argument beyond the paging signature that getIFTASummaryInfo
        /// uses. getLicenseSummaryInfo takes the same flag.
        /// </summary>
        DataSet getIRPSummaryInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool custInq);

        DataSet getIFTASummaryInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        DataSet getFuelTaxSummaryInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        DataSet getPermitSummaryInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// srvcPrvdrId comes last here, after the paging arguments, whereas the summary queries
        /// take serviceProviderAccNo before them. Positional callers must follow each signature
        /// exactly.
        /// </summary>
        DataSet getIFTADelinquentInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId);

        DataSet getFTAXDelinquentInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// isOutstandingFlag is a boolean switch on this query. getIFTAOutstandingBalInfoAudit
        /// takes the same arguments without it.
        /// </summary>
        DataSet getIFTAOutstandingBalInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId, bool isOutstandingFlag);

        DataSet getFTAXOutstandingBalInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        DataSet getIFTAOutstandingBalInfoAudit(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId);

        DataSet getPermitApplicationInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool isPayableInfo);

        DataSet getInvoicedIRPSuppementInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        DataSet GetSupplementFeeDetail(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId);

        /// <summary>
        /// Returns a single decimal total rather than a DataSet. The FTAX version below takes no
        /// service provider id.
        /// </summary>
        decimal GetTotalOutstandingDueForIfta(int accountNo, int srvcPrvdrId);

        decimal GetTotalOutstandingDueForFTAX(int accountNo);

        DataSet getPermitInsuranceDets(int accountNo);

        DataSet getPermitVehicleDets(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        DataSet getActivePermitDets(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// This access check is keyed down to fleet number and expiry year. The Permit and IRP
        /// variants below take only the provider id and client number.
        /// </summary>
        bool serviceProviderHasAccess(int srvcPrvdrId, int can, int flNbr, int flExpCcyy);

        bool serviceProviderHasAccessPermit(int srvcPrvdrId, int can);

        bool serviceProviderHasAccessIRP(int srvcPrvdrId, int can);

        DataSet getOutStandingAuditInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// Paged by roleID and isInternalUser instead of by an account number.
        /// </summary>
        DataSet getDsForAnnouncementWidget(int roleID, bool isInternalUser, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        List<WidgetsVO> getPaymentRevenueForWeek(string officeId, string revenueperiod);

        List<WidgetsVO> getPemitStatusInfo(DateTime permitPeriod);

        /// <summary>
        /// Takes a CommentRelCommonDto as an extra filter object, together with isInternal and the
        /// shared paging arguments.
        /// </summary>
        DataSet getCommentDetailsForCommentWidgets(string loggedInUserId, int accountNbr, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, CommentRelCommonDto commentsRelDto, bool isInternal);

        List<WidgetsVO> getTotalPayTypeCount(string locId, DateTime date);

        WidgetsVO getOpenTransPerClerk(string userId, DateTime fromDate, DateTime toDate);

        List<WidgetsVO> getTodaysOpenAndInvoiceTransactions(DateTime fromDate, DateTime toDate, string locId);

        List<WidgetsVO> getPaymentDetailsPerUser(DateTime fromDate, string locId);

        DataSet getServiceProvidersDataWidget(int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// Returns arrays rather than lists or DataSets, so callers index the results by position
        /// and read Length.
        /// </summary>
        IfFleetDto[] searchFleetForDelinquent(int can);
        CdQuaterDto[] GetQuaters(int year);

        IfTaxReturnDto[] getTaxReturnForSummary(int can, int fleetNo, int returnYr);
        IfFuelTypesDto[] getIfAllFuelTypes(int can, int flNbr, int flExpYr);
        IfTaxReturnDto getTaxReturnDto(int can, int fleet, int returnyear, int returnqtr, string fueltype);
        /// <summary>
        /// Carries the full tax-return key plus amendno, invoiceno, status and an outstanding
        /// switch, and returns an array of matches.
        /// </summary>
        IfTaxReturnDto[] SelectTaxReturnInquiry(int can, int fleetno, int returnyear, int returnqtr, string fueltype, int amendno, int invoiceno, string status, bool outstanding);

        /// <summary>
        /// auditStatus is an array, so several statuses can be passed in one call.
        /// </summary>
        DataSet getAtAudScheduleDtos(int accountNbr, string[] auditStatus, string caseNbr, string appType, string auditorUserId, string supervisorUserId);

        DataSet getAtAudQuestDtos(string questType, string audId);

        DataSet getAtAudDocDtos(string moduleName, string audId);

        /// <summary>
        /// The ref counter is named allTablesCount rather than totalCount, but it sits in the same
        /// position after the paging arguments.
        /// </summary>
        DataSet getAuditTrackingTransationDetails(string loggedInUserId, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int allTablesCount);

        DataSet getLicenseSummaryInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool custInq);

        DataSet getInvoicedLicSuppementInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);
    }
}
