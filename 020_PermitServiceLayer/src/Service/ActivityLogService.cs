/*
 * Declares the contract for writing and querying permit activity log entries. One method records a
 * PermitActivityLogDto under a single char mode. The other methods return log entries filtered by
 * date range, user id or a flag, as PermitActivityLogDto arrays, a list, or a System.Data.DataSet
 * page. Each paged DataSet query has a Count method that takes the same filter arguments without
 * the paging, sorting, qType, isTimeOut, totalCount and isFirstTime arguments.
 */
using GenUtil.Dto.OO;
using System;
namespace PermitServiceLayer.Service
{
    public interface ActivityLogService
    {
        /// <summary>
        /// Returns void, so a caller gets no status back from the write.
        /// </summary>
        void setActivityLogService(char logMode, PermitActivityLogDto activityLogDto);

        PermitActivityLogDto[] getTotNoOfActivities(DateTime fromDate, DateTime toDate);

        PermitActivityLogDto[] getDetailsOfUser(String userId, DateTime fromDate, DateTime toDate);

        PermitActivityLogDto[] getSummActivitiesForIntOrExtUser(DateTime fromDate, DateTime toDate, String flag);

        PermitActivityLogDto[] getSummActivitiesForUser(String userId, DateTime fromDate, DateTime toDate);

        PermitActivityLogDto[] getPaymentCancelDetails(String userId, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Takes an array of log entries and returns an array of the same type, so the result of
        /// any array query here can be passed straight in.
        /// </summary>
        PermitActivityLogDto[] GetPaymentCancelRecords(PermitActivityLogDto[] activityLogDtos);

        PermitActivityLogDto[] getAllPaymentCancelDetails(DateTime fromDate, DateTime toDate);
        /// <summary>
        /// isTimeOut is an out parameter, so every implementation must assign it before returning.
        /// totalCount is passed by ref, so the implementation can read the caller's current value
        /// and replace it. The arguments after direction, except qType, match those of
        /// getDetailsOfUserDSCount.
        /// </summary>
        System.Data.DataSet getDetailsOfUserDS(int pageindex, int pagesize, string sortexpression,
            System.Web.UI.WebControls.SortDirection direction,int can,int tin,int usdot,string accname,short suppno,string dba,string Vinid,string platenbr,string titlenbr,string qType,string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime, bool viewallrecordinQueue, System.Collections.Generic.List<string> availableQTypes, short permtiMm);
        /// <summary>
        /// Overload chosen by a String and two DateTime arguments; it returns an array instead of a
        /// DataSet page and has no out or ref arguments.
        /// </summary>
        PermitActivityLogDto[] getDetailsOfUserDS(String userId, DateTime fromdate, DateTime todate);
        int getDetailsOfUserDSCount(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, System.Collections.Generic.List<string> availableQTypes, short permitMm);

        /// <summary>
        /// Same out and ref rules as the paged getDetailsOfUserDS: isTimeOut must be set by the
        /// implementation, and totalCount can be read and overwritten.
        /// </summary>
        System.Data.DataSet getDetailsOfPaymentCancellationDS(int pageindex, int pagesize, string sortexpression,
            System.Web.UI.WebControls.SortDirection direction,int can,int tin,int usdot,string accname,short suppno,string dba,string Vinid,string platenbr,string titlenbr,string qType,string vehstatus,int invoiceno,
            out bool isTimeOut, ref int totalCount, bool isFirstTime, bool viewallrecordinQueue, System.Collections.Generic.List<string> availableQTypes, short permtiMm);
        int getDetailsOfPaymentCancellationDSCount(int can, int tin, int usdot, string accname, short suppno, string dba, string Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, System.Collections.Generic.List<string> availableQTypes, short permitMm);
        /// <summary>
        /// The array overload and the Count overload below take the same user id and date range, so
        /// a count taken with the same arguments can be compared with this method's result.
        /// </summary>
        PermitActivityLogDto[] getDetailsOfPaymentCancellationDS(String userId, DateTime fromdate, DateTime todate);
        int getDetailsOfPaymentCancellationDSCount(String userId, DateTime fromdate, DateTime todate);
        PermitActivityLogDto[] getDetailsAdminOverride(string userId, DateTime fromDt, DateTime toDt);
        System.Collections.Generic.List<PermitActivityLogDto> getActivityLogDtoForPermitDefinition(string activityCode, DateTime fromDate, DateTime ToDate);
    }
}
