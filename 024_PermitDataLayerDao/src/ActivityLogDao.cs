/*
 * Declares the data-access contract for permit activity log records. It has one write method that
 * takes a single-character mode plus a PermitActivityLogDto, one method that returns a long, and
 * read methods filtered by a from/to date range. The reads can also filter by user id, an activity
 * code array or an internal/external flag, and they return arrays, a list or ADO.NET DataSets. Two
 * queries come in threes: a DataSet form with sort expression, SortDirection, page size and page
 * index, an Int32 count form over the same user and dates, and an unpaged array overload.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;

using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface ActivityLogDao
    {
        void addActivityToLog(char logMode, PermitActivityLogDto activityLogDto);
        
        PermitActivityLogDto[] getTotNoOfActivities(DateTime fromDt, DateTime toDt);
        
        PermitActivityLogDto[] getDetailsOfUser(string userId, DateTime fromDt, DateTime toDt);
        
        PermitActivityLogDto[] getPaymentCancelDetails(string userId, DateTime fromDt, DateTime toDt);

        PermitActivityLogDto[] getAllPaymentCancelDetails(DateTime fromDt, DateTime toDt);
        
        PermitActivityLogDto[] getSummActivitiesForUser(string userId, DateTime fromDt, DateTime toDt);
        
        PermitActivityLogDto[] getSummActivitiesForIntOrExtUser(DateTime fromDt, DateTime toDt, string flag);

        /// <summary>
        /// Shares its name with the array-returning overload below; the two differ only in the sort
        /// and paging arguments and in the return type.
        /// </summary>
        DataSet getDetailsOfUserDS(String userID, DateTime fromDate, DateTime toDate, String sortexpression,
            SortDirection direction, Int32 pagesize, Int32 pageindex);

        PermitActivityLogDto[] getDetailsOfUserDS(String userID, DateTime fromDate, DateTime toDate);

        Int32 getDetailsOfUserDSCount(String userID, DateTime fromDate, DateTime toDate);

        DataSet getDetailsOfPaymentCancellationDS(String userID, DateTime fromDate, DateTime toDate, String sortexpression,
            SortDirection direction, Int32 pagesize, Int32 pageindex);

        Int32 getDetailsOfPaymentCancellationDSCount(String userID, DateTime fromDate, DateTime toDate);

        PermitActivityLogDto[] getDetailsOfPaymentCancellationDS(String userID, DateTime fromDate, DateTime toDate);

        PermitActivityLogDto[] getDetailsAdminOverride(string userId, DateTime fromDate, DateTime toDate, string[] activityCodes);

        List<PermitActivityLogDto> getActivityLogDtoForPermitDefinition(string activityCode, DateTime fromDate, DateTime ToDate);
        long getUserActivityUid();
    }
}
