/*
 * Declares the queries behind dashboard widgets and account views: lists of WidgetsVO, paged
 * DataSets, decimal totals, boolean service-provider access checks, and typed dtos for the auditor
 * views. Every paged method takes a start index, a sort text, a SortDirection, a page size and a
 * ref int named totalCount. The IFTA, IRP and permit variants often add a service provider
 * argument that the FTAX variants do not take.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao {

    /// <summary>
    /// For each paged method, the caller must assign totalCount before the call, because C#
    /// requires a ref argument to be definitely assigned; the implementation can then overwrite it.
    /// </summary>
    public interface DashboardDao {

        /// <summary>
        /// Obtains the widgetvo list for the daily inventory information
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        List<WidgetsVO> getDailyInvtByOfficeId(DateTime fromDate, DateTime toDate, string officeId);

        /// <summary>
        /// Widget Transaction Performed Per User
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="appType"></param>
        /// <returns></returns>
        List<WidgetsVO> getTransactionPerfromPerUser(DateTime fromDate, DateTime toDate, List<string> appType, string officeId, string loggedinUserId);

        /// <summary>
        /// Widget: WIP Detail - Transaction
        /// </summary>
        /// <returns></returns>
        DataSet getPendingTransactionForWIP(string loggedInUserId, int accountNbr, DateTime startDate, DateTime endDate, int currentIndex
                   , string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// Widget: Revenue For Today
        /// </summary>
        /// <returns></returns>
        List<WidgetsVO> getRevenueForWeek(DateTime fromDate, DateTime toDate, string officeId);

        /// <summary>
        /// Widget: Daily Activity Log
        /// </summary>
        /// <returns></returns>
        DataSet getDailyActivityLogData(DateTime startDate, DateTime endDate, string officeId, string loggedinUserId);

        /// <summary>
        /// Widget:Batch Process Log
        /// </summary>
        /// <returns></returns>
        DataSet getBatchProcessLogData(DateTime startDate, DateTime endDate, string officeId, string loggedinUserId);

        /// <summary>
        /// Widget:Pass Batch Process Log
        /// </summary>
        DataSet getPassBatchProcessLogData(DateTime startDate, DateTime endDate, string officeId, string loggedinUserId);

        #region "Account Section Related Dto section"
        /// <summary>
        /// Takes both the account number and a service provider account number; custInq is an extra
        /// flag that the IFTA and permit summaries do not have.
        /// </summary>
        DataSet getIRPSummaryInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText
                         , SortDirection sortDirection, int Count, ref int totalCount, bool custInq);

        /// <summary>
        /// Same paging shape as the IRP summary, without the custInq flag.
        /// </summary>
        DataSet getIFTASummaryInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText
                       , SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// Unlike the IRP, IFTA and permit summaries, this one has no service provider argument.
        /// </summary>
        DataSet getFuelTaxSummaryInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        DataSet getPermitSummaryInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText
                       , SortDirection sortDirection, int Count, ref int totalCount);
        #endregion

        #region "Account Delinquent Section Related Dto section"
        /// <summary>
        /// The IFTA delinquency and balance queries take srvcPrvdrId after totalCount, while the
        /// FTAX versions do not take it at all.
        /// </summary>
        DataSet getIFTADelinquentInfo(int accountNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId);

        DataSet getFTAXDelinquentInfo(int accountNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount);


        /// <summary>
        /// isOutstandingFlag is the only extra switch among the balance queries; the audit variant
        /// below leaves it out.
        /// </summary>
        DataSet getIFTAOutstandingBalInfo(int accountNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId, bool isOutstandingFlag);

        DataSet getFTAXOutstandingBalInfo(int accountNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// Same arguments as the IFTA balance query above, minus isOutstandingFlag.
        /// </summary>
        DataSet getIFTAOutstandingBalInfoAudit(int accountNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId);

        /// <summary>
        /// Widget: Permit Queue
        /// </summary>
        /// <returns></returns>
        List<WidgetsVO> getPemitQueueInfo();
        #endregion

        /// <summary>
        /// Widget: Permit Appliction state
        /// </summary>
        /// <returns></returns>
        DataSet getPermitApplicationInfo(int accountNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount, bool isPayableInfo);

        /// <summary>
        /// Takes a service provider account number before the paging arguments, as the IRP summary
        /// does.
        /// </summary>
        DataSet getInvoicedIRPSuppementInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// srvcPrvdrId comes after totalCount, matching the IFTA balance queries.
        /// </summary>
        DataSet GetSupplementFeeDetail(int accountNo, int currentIndex, string sortingText
                  , SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId);

        /// <summary>
        /// Gets The total OutStanding Due For IFTA.
        /// </summary>
        /// <returns></returns>
        decimal GetTotalOutstandingDueForIfta(int accountNo, int srvcPrvdrId);

        /// <summary>
        /// Gets The total OutStanding Due For FTAX.
        /// </summary>
        /// <returns></returns>
        decimal GetTotalOutstandingDueForFTAX(int accountNo);


        /// <summary>
        /// The only permit DataSet query here without paging arguments; it takes just the account
        /// number.
        /// </summary>
        DataSet getPermitInsuranceDets(int accountNo);

        /// <summary>
        /// Vehicle and active-permit details are paged by account number only, with no service
        /// provider argument.
        /// </summary>
        DataSet getPermitVehicleDets(int accountNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount);

        DataSet getActivePermitDets(int accountNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// This access check also narrows by flNbr and flExpCcyy, while the permit and IRP checks
        /// below take only the provider and the CAN.
        /// </summary>
        bool serviceProviderHasAccess(int srvcPrvdrId, int can, int flNbr, int flExpCcyy);

        bool serviceProviderHasAccessPermit(int srvcPrvdrId, int can);

        bool serviceProviderHasAccessIRP(int srvcPrvdrId, int can);

        /// <summary>
        /// Paged by account with no provider argument, unlike the IFTA audit balance query above,
        /// which adds srvcPrvdrId.
        /// </summary>
        DataSet getOutStandingAuditInfo(int accountNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// Filters by role id and by whether the user is internal, not by account.
        /// </summary>
        DataSet getDsForAnnouncementWidget(int roleID, bool isInternalUser, int currentindex
                , string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        /// <summary>
        /// Widget: Revenue For Today
        /// </summary>
        /// <returns></returns>
        List<WidgetsVO> getRevenueForWeekByPaymentDate(DateTime fromDate, DateTime toDate, string officeId);

        /// <summary>
        /// Widget : Permit statistics 
        /// </summary>
        /// <param name="permitPeriod"></param>
        /// <returns></returns>
        List<WidgetsVO> getPemitStatusInfo(DateTime permitPeriod);

        /// <summary>
        /// Combines the usual paging with a CommentRelCommonDto filter and an isInternal flag.
        /// </summary>
        DataSet getCommentDetailsForCommentWidgets(string loggedInUserId, int accountNbr, int currentIndex
                   , string sortingText, SortDirection sortDirection, int Count, ref int totalCount, CommentRelCommonDto commentsRelDto, bool isInternal);

        /// <summary>
        /// Takes a location id and one date rather than a date range.
        /// </summary>
        List<WidgetsVO> getTotalPayTypeCount(string locId, DateTime date);

        /// <summary>
        /// Paged with no account, user or office filter.
        /// </summary>
        DataSet getServiceProvidersDataWidget(int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount);

        //Clerk Dash Board widgets

        WidgetsVO getOpenTransPerClerk(string userId, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Takes a date range and a location id; getPaymentDetailsPerUser below takes a single
        /// start date instead.
        /// </summary>
        List<WidgetsVO> getTodaysOpenAndInvoiceTransactions(DateTime fromDate, DateTime toDate, string locId);

        List<WidgetsVO> getPaymentDetailsPerUser(DateTime fromDate, string locId);

        #region "Auditor Dash Board whid Get CAN For Agency / Delinquent"

        /// <summary>
        /// The auditor methods in this region return typed dtos, as arrays or single objects,
        /// except the three audit queries at its end, which return DataSets.
        /// </summary>
        IfFleetDto[] searchFleetForDelinquent(int can);
        /// <summary>
        /// Takes only a year.
        /// </summary>
        CdQuaterDto[] GetQuaters(int year);

        /// <summary>
        /// Keyed by CAN, fleet number and return year; the queries below narrow further by quarter
        /// and fuel type.
        /// </summary>
        IfTaxReturnDto[] getTaxReturnForSummary(int can, int fleetNo, int returnYr);

        IfFuelTypesDto[] getIfAllFuelTypes(int can, int flNbr, int flExpYr);

        /// <summary>
        /// Single-row form keyed by CAN, fleet, return year, quarter and fuel type;
        /// SelectTaxReturnInquiry below adds amendno, invoiceno, status and an outstanding flag.
        /// </summary>
        IfTaxReturnDto getTaxReturnDto(int can, int fleet, int returnyear, int returnqtr, string fueltype);

        IfTaxReturnDto[] SelectTaxReturnInquiry(int can, int fleetno, int returnyear, int returnqtr, string fueltype, int amendno, int invoiceno, string status, bool outstanding);

        /// <summary>
        /// auditStatus is a string array, so several statuses can be passed in one call.
        /// </summary>
        DataSet getAtAudScheduleDtos(int accountNbr, string[] auditStatus, string caseNbr, string appType, string auditorUserId, string supervisorUserId);

        /// <summary>
        /// Both this query and the next take the audit id as a string, together with a question
        /// type or a module name.
        /// </summary>
        DataSet getAtAudQuestDtos(string questType, string audId);

        DataSet getAtAudDocDtos(string moduleName, string audId);

        #endregion

        /// <summary>
        /// Same shape as getPendingTransactionForWIP above, without the account number.
        /// </summary>
        DataSet getAuditTrackingPendingTransactionForWIP(string loggedInUserId, DateTime startDate, DateTime endDate, int currentIndex
                 , string sortingText, SortDirection sortDirection, int Count, ref int totalCount);

        /// <summary>
        /// Carries the custInq flag, like the IRP summary.
        /// </summary>
        DataSet getLicenseSummaryInfo(int accountNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount, bool custInq);

        /// <summary>
        /// Takes the same account, provider and paging arguments as getInvoicedIRPSuppementInfo.
        /// </summary>
        DataSet getInvoicedLicSuppementInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText
                   , SortDirection sortDirection, int Count, ref int totalCount);
    }
}
