/*
 * Declares the reporting side of user activity logs. Query methods return ActivityLogDto arrays,
 * lists or DataSets filtered by date range and, depending on the method, by user, location,
 * application type, account or activity codes. Generate methods turn such data into report or
 * Excel output and return a String. The detail, payment-cancel, account-wise and admin-override
 * generators take an ActivityLogDto array, so a caller fetches the rows first and then passes them
 * in. The paging queries take a start index, sort expression and direction, and write the overall
 * row count back through a ref parameter.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using System.Data;
using System.Collections.Generic;



namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IActivityLogQueryService
    {
        ActivityLogDto[] getSummActivitiesForIntOrExtUser(DateTime fromDate, DateTime toDate, string locId, string appType, string flag);
        ActivityLogDto[] getSummActivitiesForUser(string userId, DateTime fromDate, DateTime toDate, string officeId, string appType);
        ActivityLogDto[] getDetailsOfUser(string userId, DateTime fromDt, DateTime toDt);
        /// <summary>
        /// Unlike getPaymentCancelDetails below, this takes no userId, so its only filter is the
        /// date range.
        /// </summary>
        ActivityLogDto[] getAllPaymentCancelDetails(DateTime fromDt, DateTime toDt);
        ActivityLogDto[] getPaymentCancelDetails(string userId, DateTime fromDt, DateTime toDt);
        /// <summary>
        /// This is the only cancellation query that also narrows by application type, location and
        /// an array of activity codes.
        /// </summary>
        ActivityLogDto[] getPaymentCancelAmtDetails(string userId, DateTime fromDt, DateTime toDt,
                                                 string appType, string locId, string[] activityCodes);
        /// <summary>
        /// Returns a DataSet rather than DTOs and takes only user and date range, with none of the
        /// extra filters of the overload above.
        /// </summary>
        System.Data.DataSet getPaymentCancelAmtDetailsCC(string userId, DateTime fromDt, DateTime toDt);
        ActivityLogDto[] getDetailsAccountWise(int AccountNo, DateTime fromDt, DateTime toDt);
        /// <summary>
        /// The summary generators take a single ActivityLogDto as the filter or header, while the
        /// detail generators take the fetched array.
        /// </summary>
        String generateActivityIntOrExtSummaryReportFile(DateTime fromDate, DateTime toDate, ActivityLogDto activityLogDto,
            bool toPrint, string printerName, string flag);
        String generateActivitySummaryReportFile(DateTime fromDate, DateTime toDate, ActivityLogDto activityLogDto,
            bool toPrint, string printerName);
        String generateActivityDailySummaryReportFile(DateTime fromDate, ActivityLogDto[] activityLogDto,
            bool toPrint, string printerName);
        String generateActivityDetailReportFile(string userId, DateTime fromDate, DateTime toDate,
            ActivityLogDto[] activityLogDtos, bool toPrint, string printerName);
        String generateAccountWiseReportFile(DateTime fromDate, DateTime toDate, ActivityLogDto[] activityLogDtos);
        String generateActivityPaymentCancelDetailReportFile(string userId, DateTime fromDate, DateTime toDate,
            ActivityLogDto[] activityLogDtos, bool toPrint, string printerName);
        String generateAdminOverrideReportFile(string userId, DateTime fromDate, DateTime toDate,
            ActivityLogDto[] activityLogDtos, bool toPrint, string printerName);
        /// <summary>
        /// totalCount is ref, so the caller must pass an assigned int and reads the full match
        /// count from it after the call returns one sorted page.
        /// </summary>
        DataSet getSummaryDetailsForPaging(string userId, DateTime fromDt, DateTime toDt, string appType, string locId,
                    int currentindex, string sortExpression, SortDirection SortDirection, ref int totalCount);
        DataSet getAccountDetailsForPaging(int accountNo, DateTime fromDate, DateTime toDate, string appType, string locId);
        /// <summary>
        /// Each Excel generator takes the same arguments as its report-file counterpart, so the
        /// same fetched data can be written in either form.
        /// </summary>
        String generateActivityIntOrExtSummaryExceltFile(DateTime fromDate, DateTime toDate, ActivityLogDto activityLogDto,
                    bool toPrint, string printerName, string flag);
        String generateActivitySummaryExcelFile(DateTime fromDate, DateTime toDate, ActivityLogDto activityLogDto,
                    bool toPrint, string printerName);
        String generateActivityDailySummaryExcelFile(DateTime fromDate, ActivityLogDto[] activityLogDto,
                    bool toPrint, string printerName);
        String generateActivityDetailExcelFile(string userId, DateTime fromDate, DateTime toDate,
                    ActivityLogDto[] activityLogDtos, bool toPrint, string printerName);
        String generateActivityPaymentCancelDetailExcelFile(string userId, DateTime fromDate, DateTime toDate,
                    ActivityLogDto[] activityLogDtos, bool toPrint, string printerName);
        String generateAccountWiseExcelFile(DateTime fromDate, DateTime toDate, ActivityLogDto[] activityLogDtos);
        String generateAdminOverrideReportExcelFile(string userId, DateTime fromDate, DateTime toDate,
                    ActivityLogDto[] activityLogDtos, bool toPrint, string printerName);
        ActivityLogDto[] getDetailsAdminOverride(string userId, DateTime fromDt, DateTime toDt);
        DataSet getSummaryAdminOverrideDetails(string userId, DateTime fromDt, DateTime toDt, string locId, string appType);
        /// <summary>
        /// Besides the index and sort, this paging query takes a count argument that
        /// getSummaryDetailsForPaging lacks; totalCount again returns through ref.
        /// </summary>
        DataSet getUserIdForGrid(DateTime fromDt, DateTime toDt, string appType, string locationId, int currentIndex,
          string sortExpression, Utility.Standard.Vo.Enterprise.SortDirection sortDirection, int count, ref int totalCount);
        /// <summary>
        /// Returns a List instead of an array, filtered to the activity codes passed in
        /// cviewActCodes.
        /// </summary>
        List<ActivityLogDto> getCancellationActForCview(DateTime fromDate, DateTime toDate, string[] cviewActCodes);
        long getUserActivityUid();
        /// <summary>
        /// Audit tracking is filtered by application and account number together with both an
        /// auditor id and a supervisor id.
        /// </summary>
        DataSet getActivityforAuditTracking(DateTime fromDate, DateTime toDate, int applicationNbr,
            int accountNbr, string auditorId, string supervisorId);
    }
}
