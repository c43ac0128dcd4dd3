/*
 * Serves dashboard widgets and summary grids by forwarding each request to one DashboardDao and
 * returning its DataSet, list, array, decimal or flag. Paging arguments pass straight through, and
 * totalCount travels by ref so the count the DAO writes reaches the caller's variable. Several
 * methods first build a date window that ends today from a day count in the injected dashboard
 * settings. A few reshape the DAO result before returning it: inventory widgets are sorted by two
 * fixed rank tables, zero-count or blank activity rows are dropped, batch application codes are
 * relabelled, and revenue rows are stamped with their date range. Every method catches any
 * exception, logs it as fatal and rethrows a plain Exception that carries the original as
 * InnerException.
 */
using GenDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Represents the dashboard service class.
    /// </summary>
    public class DashboardQueryService : GenServiceLayer.Standard.Service.IQuery.IDashboardQueryService
    {
        /// <summary>
        /// Supplies the dashboard day-count settings (PendingTransDayCount, InventoryDayCount,
        /// TransStatDayCount, ActivityLogDayCount) and BaseJuris. Each method reads them at call
        /// time, and this class caches none of them.
        /// </summary>
        private readonly Utility.Standard.Interface.IUtilSettings utilSettings;
        /// <summary>
        /// Used only by the two revenue methods, which ask it for the first day of the current week
        /// or month.
        /// </summary>
        private readonly IAppUtil appUtil;
        /// <summary>
        /// Rank table for the inventory sort's first key. Lookups use the dictionary's default
        /// ordinal, case-sensitive comparer, so "irp" misses and ranks 0, like any unknown type.
        /// Rank 0 sorts ahead of IRP's 1. Nothing in this class modifies the table after
        /// construction.
        /// </summary>
        private Dictionary<string, int> appTypesForWidgets = new Dictionary<string, int>() { { "IRP", 1 }, { "IFTA", 2 }, { "PRMT", 3 } };
        /// <summary>
        /// Rank table for the inventory sort's second key, consulted only when two items tie on
        /// application type. Unknown or differently cased product types rank 0 and so sort before
        /// "PA". Ties on rank fall back to an ordinary string comparison.
        /// </summary>
        private Dictionary<string, int> prodTypesForWidgetsList = new Dictionary<string, int>() { { "PA", 1 }, { "SA", 2 }, { "TA", 3 }, { "PERM", 4 }, { "STK1", 5 }, { "STK2", 6 }, { "STK3", 7 }, { "STK4", 8 } };

        /// <summary>
        /// The data members using variables and c# data types
        /// </summary>
        
        private readonly GenDataLayer.Standard.Dao.DashboardDao _DashboardDao;

        /// <summary>
        /// The Dashboard service impl is initialized with the dao instance handler.
        /// </summary>
        /// <param name="dashboardDao"></param>
        public DashboardQueryService(DashboardDao dashboardDao, Utility.Standard.Interface.IUtilSettings utilSettings, IAppUtil appUtil)
        {
            // No null checks are made here. A missing DAO or settings object first shows up as a
            // NullReferenceException inside a method's try block, which that method's catch then
            // wraps and rethrows.
            this._DashboardDao = dashboardDao;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
        }

        /// <summary>
        /// This method will get the data set containing the pending trasaction details
        /// information for the user
        /// </summary>
        /// <param name="loggedInUserId"></param>
        /// <param name="accountNbr"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Dataset PendingTransationDetails</returns>
        public DataSet getPendingTransationDetailsForUser(string loggedInUserId, int accountNbr, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // Entry and exit debug lines bracket only the success path. A failure logs fatal in
            // the catch and never reaches the exit line.
            Applogger.debug("Entering DashboardServiceImpl.getPendingTransationDetailsForUser()");
            DataSet ds = new DataSet();
            try
            {
                // The window length comes from configuration on every call. A setting of 30 gives
                // a window that starts 30 days before today. A negative value would put the start
                // after today, because AddDays receives its negation.
                int days = Utility.Standard.Util.StringUtil.ConvertToInt(this.utilSettings.Dashboard.PendingTransDayCount);
                DateTime fromDateValue;
                DateTime toDateValue;
                // DateTime.Today already has a zero time of day, so .Date changes nothing. Both
                // ends of the window are midnight values, which the DAO receives as they are.
                toDateValue = System.DateTime.Today.Date;
                // The start is derived from the end. With days = 7, fromDateValue is today minus 7
                // and toDateValue is today.
                fromDateValue = toDateValue.AddDays(-days);
                // toDateValue ends as today's date again, so the DAO receives the same end date
                // that the start was derived from.
                toDateValue = System.DateTime.Today.Date;
                // Every filter and paging argument goes to the DAO unchanged. totalCount is
                // forwarded by ref, so whatever the DAO writes lands directly in the caller's
                // variable. The result replaces the empty DataSet created above.
                ds = _DashboardDao.getPendingTransactionForWIP(loggedInUserId, accountNbr, fromDateValue, toDateValue, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                // ex?.ToString() writes the full exception text, including the stack trace and
                // inner exceptions, to the fatal log. The rethrow below keeps only the message in
                // its own text.
                Applogger.fatal("Exception in DashboardServiceImpl.getPendingTransationDetailsForUser():" + ex?.ToString());
                // Callers always receive a System.Exception here, whatever the original type was.
                // Code that needs to react to a specific database error must inspect
                // InnerException.
                throw new Exception("Exception in DashboardServiceImpl.getPendingTransationDetailsForUser():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getPendingTransationDetailsForUser()");
            // The DAO's DataSet is returned exactly as received. If the DAO returned null, the
            // caller gets null; the empty DataSet made at the start is never returned, because the
            // failure path throws.
            return ds;
        }

        /// <summary>
        /// Get the Pending Transaction for Audit Tracking
        /// </summary>
        /// <param name="loggedInUserId"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Dataset PendingTransationDetails</returns>
        public DataSet getAuditTrackingTransationDetails(string loggedInUserId, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // Same flow as the pending-transaction method, but with no account filter. Only the
            // user id and paging values narrow the audit-tracking query.
            Applogger.debug("Entering DashboardServiceImpl.getPendingTransationDetailsForUser()");
            DataSet ds = new DataSet();
            try
            {
                // Shares PendingTransDayCount with the pending-transaction method. Changing that
                // setting widens or narrows both widgets together.
                int days = Utility.Standard.Util.StringUtil.ConvertToInt(this.utilSettings.Dashboard.PendingTransDayCount);
                DateTime fromDateValue;
                DateTime toDateValue;
                toDateValue = System.DateTime.Today.Date;
                // The start is today minus the configured days. With a setting of 14 the DAO
                // receives a fourteen-day span ending today.
                fromDateValue = toDateValue.AddDays(-days);
                toDateValue = System.DateTime.Today.Date;
                // Forwards the user id, the computed window and the paging values. totalCount by
                // ref carries the DAO's total back to the caller.
                ds = _DashboardDao.getAuditTrackingPendingTransactionForWIP(loggedInUserId, fromDateValue, toDateValue, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                // Logs the full exception text, then wraps it so the original stays reachable
                // through InnerException.
                Applogger.fatal("Exception in DashboardServiceImpl.getPendingTransationDetailsForUser():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getPendingTransationDetailsForUser():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getPendingTransationDetailsForUser()");
            return ds;
        }

        /// <summary>
        /// This method retrieves data for Service Providers Widget
        /// </summary>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Dataset</returns>
        public DataSet getServiceProvidersDataWidget(int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // This widget takes no dates or ids. Its result depends only on the paging and sort
            // arguments handed through.
            Applogger.debug("Entering DashboardServiceImpl.getServiceProvidersDataWidget()");
            DataSet ds = new DataSet();

            try
            {
                // Pure pass-through. The ref totalCount lets the DAO report the unpaged row count
                // to the caller.
                ds = _DashboardDao.getServiceProvidersDataWidget(currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getServiceProvidersDataWidget():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getServiceProvidersDataWidget():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getServiceProvidersDataWidget()");
            return ds;
        }

        /// <summary>
        /// Get the daily inventory information for the specified office id
        /// </summary>
        /// <param name="officeId"></param>
        /// <returns>WidgetsVO list</returns>
        public List<WidgetsVO> getDailyInvtByOfficeId(string officeId)
        {
            // No matching exit debug line follows. Only the entry and any fatal failure appear in
            // the log for this method.
            Applogger.debug("Entering DashboardServiceImpl.getDailyInvtByOfficeId()");

            // Starts as null rather than an empty list. The value returned is whatever list the
            // DAO produced, after an in-place sort.
            List<WidgetsVO> dailyInvntInfo = null;
            try
            {
                // Uses its own setting, InventoryDayCount, separate from the pending and activity
                // windows. A value of 5 makes the query span the five days before today through
                // today.
                int dayCount = Utility.Standard.Util.StringUtil.ConvertToInt(this.utilSettings.Dashboard.InventoryDayCount);
                // The start is computed directly from today's midnight, so the window's two ends
                // differ by exactly dayCount days.
                DateTime fromDate = System.DateTime.Today.Date.AddDays(-dayCount);

                DateTime toDate = System.DateTime.Today.Date;

                // The sort below runs on this same list instance. A null from the DAO makes the
                // Sort call throw, and the catch wraps that exception.
                dailyInvntInfo = this._DashboardDao.getDailyInvtByOfficeId(fromDate, toDate, officeId);

                // Sorts in place by three keys: application-type rank, then product-type rank,
                // then the product-type string. For (IFTA,SA), (IRP,TA), (IRP,PA), (PRMT,PERM) the
                // order becomes IRP/PA, IRP/TA, IFTA/SA, PRMT/PERM. List.Sort is not stable, so
                // items equal on all three keys may swap relative order.
                dailyInvntInfo.Sort(delegate (WidgetsVO x, WidgetsVO y)
                {
                    /*sorting order: IRP, IFTA, Permits, then product type*/
                    int apptypeValueFromX = 0;
                    // ContainsKey guards the indexer so unknown types keep rank 0 instead of
                    // throwing KeyNotFoundException. A null AppType makes ContainsKey throw
                    // ArgumentNullException, which aborts the sort.
                    if (appTypesForWidgets.ContainsKey( x.AppType))
                    {
                          // Rank 1 to 3 from the table. The application type decides the major
                          // order before product type is consulted.
                          apptypeValueFromX = appTypesForWidgets[x.AppType];
                    }
                    int apptypeValueFromY = 0;
                    // Mirrors the lookup for the second item. Both ranks must come from the same
                    // table for the comparison below to be consistent.
                    if (appTypesForWidgets.ContainsKey( y.AppType))
                    {
                        apptypeValueFromY =appTypesForWidgets[y.AppType];
                    }
                    // Product types matter only inside one application-type group. Two IRP rows
                    // compare on product, while an IRP row against an IFTA row never does.
                    if (apptypeValueFromX == apptypeValueFromY)
                    {
                        int prodTypeIdForX = 0;
                        // A null ProdType would throw ArgumentNullException here, before the
                        // string comparison below could be reached.
                        if (prodTypesForWidgetsList.ContainsKey(x.ProdType))
                        {
                            prodTypeIdForX = prodTypesForWidgetsList[x.ProdType];
                        }
                        int prodTypeIdForY = 0;
                        // Unknown product types rank 0. Within a group, all unknown products
                        // therefore precede PA, and among themselves they fall back to string
                        // order.
                        if (prodTypesForWidgetsList.ContainsKey(y.ProdType))
                        {
                            prodTypeIdForY = prodTypesForWidgetsList[y.ProdType];
                        }
                        // Equal ranks mean either the same known product type or two unknown ones.
                        // Only the string comparison can separate the unknown ones.
                        if (prodTypeIdForX == prodTypeIdForY)
                        {
                            // Uses the culture-sensitive String.CompareTo. Two unranked types "ZZ"
                            // and "AB" both rank 0 and end up as "AB" before "ZZ". Identical
                            // strings return 0.
                            return x.ProdType.CompareTo(y.ProdType);
                        }
                        else {
                            // Different product ranks decide the order. For example, SA (2) sorts
                            // before STK1 (5) within the same application type.
                            return prodTypeIdForX.CompareTo(prodTypeIdForY);
                        }
                    }
                    else
                    {
                        // Different application ranks decide the order outright. Unknown types (0)
                        // come first, then IRP, IFTA and PRMT.
                        return apptypeValueFromX.CompareTo(apptypeValueFromY);
                    }                    
                });
            }
            catch (Exception ex)
            {
                // Uses the logger overload that takes the exception object, not the ToString form
                // used by most other methods.
                Applogger.fatal(" Exception in DashboardServiceImpl.getDailyInvtByOfficeId(): ", ex);
                throw new Exception("Exception in DashboardServiceImpl.getDailyInvtByOfficeId(): " + ex.Message, ex);
            }

            // Returns the DAO's own list instance, now reordered. The caller and the DAO share
            // that object.
            return dailyInvntInfo;
        }

        /// <summary>
        /// This method will get the permit status information
        /// </summary>     
        /// <param name="permitPeriod"></param> 
        /// <returns></returns>
        public List<WidgetsVO> getPemitStatusInfo(DateTime permitPeriod)
        {
            // The permit period is handed to the DAO as given. No settings-based window is
            // computed for this widget.
            Applogger.debug("Entering DashboardServiceImpl.getPemitStatusInfo()");
            List<WidgetsVO> permStatInfo = new List<WidgetsVO>();

            try
            {
                // The empty list created above is replaced by the DAO's list, so any filtering
                // below acts on the DAO's instance.
                permStatInfo = this._DashboardDao.getPemitStatusInfo(permitPeriod);
                // Drops entries whose Count is zero, in place, keeping the order of the rest.
                // Counts [3, 0, 5] become [3, 5], and a list of all zeros becomes empty.
                permStatInfo.RemoveAll(delegate (WidgetsVO vo) { return vo.Count == 0; });

            }
            catch (Exception ex)
            {
                Applogger.fatal(" Exception in DashboardServiceImpl.getPemitStatusInfo(): ", ex);
                throw new Exception("Exception in DashboardServiceImpl.getPemitStatusInfo(): " + ex.Message, ex);
            }
            Applogger.debug("exiting DashboardServiceImpl.getPemitStatusInfo()");

            // May be an empty list when every entry had a zero count, which callers should handle
            // as "nothing to chart".
            return permStatInfo;
        }

        /// <summary>
        /// This Method will get the transaction count for application types with respect to user   
        /// </summary>
        /// <param name="applicationTypes"></param>
        /// <param name="officeId"></param>
        /// <param name="loggedinUserId"></param>
        /// <returns>List<WidgetsVO></returns>
        public List<WidgetsVO> getTransactionPerfromPerUser(List<string> applicationTypes, string officeId, string loggedinUserId)
        {
            // Combines a settings-driven date window with caller-supplied application types,
            // office and user.
            Applogger.debug("Entering DashboardServiceImpl.getTransactionPerfromPerUser()");
            List<WidgetsVO> transPerUserDetails = new List<WidgetsVO>();

            try
            {
                // TransStatDayCount sets this widget's window independently of the other dashboard
                // day counts.
                int dayCount = StringUtil.ConvertToInt(this.utilSettings.Dashboard.TransStatDayCount);
                // With dayCount = 10, the DAO gets the ten days before today up to today's
                // midnight.
                DateTime fromDate = DateTime.Today.Date.AddDays(-dayCount);
                DateTime toDate = DateTime.Today.Date;

                // The applicationTypes list goes to the DAO by reference, unchanged. The filtering
                // meaning of an empty list is up to the DAO.
                transPerUserDetails = this._DashboardDao.getTransactionPerfromPerUser(fromDate, toDate, applicationTypes, officeId, loggedinUserId);
                // Zero-count rows are removed so the widget shows only users or types with
                // activity. The relative order of the remaining rows is preserved.
                transPerUserDetails.RemoveAll(delegate (WidgetsVO vo) { return vo.Count == 0; });
            }
            catch (Exception ex)
            {
                Applogger.fatal(" Exception in DashboardServiceImpl.getTransactionPerfromPerUser(): ", ex);
                throw new Exception("Exception in DashboardServiceImpl.getTransactionPerfromPerUser(): " + ex.Message, ex);
            }
            Applogger.debug("exiting DashboardServiceImpl.getTransactionPerfromPerUser()");
            return transPerUserDetails;
        }

        /// <summary>
        /// This method will get the revenue for a week/month/today   
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="revenueperiod"></param>
        /// <returns>List</returns>
        public List<WidgetsVO> getRevenueForWeek(string officeId, string revenueperiod)
        {
            // No exit debug line is written on success. Only entry and fatal failures reach the
            // log.
            Applogger.debug("Entering DashboardServiceImpl.getRevenueForWeek()");
            // Returned as-is when the period is blank, so callers get an empty list rather than
            // null in that case.
            List<WidgetsVO> revetune = new List<WidgetsVO>();
            try
            {

                // A null, empty or whitespace period skips the DAO entirely. No query runs and the
                // empty list is returned.
                if (StringUtil.isNotBlank(revenueperiod))
                {
                    // A placeholder only: every branch below assigns a real start date before the
                    // DAO call.
                    DateTime fromDate = DateTime.MinValue;
                    // The period is trimmed and matched case-insensitively against the localized
                    // weekly label, so " WEEKLY " style input still matches. The week start comes
                    // from appUtil with the calling thread's current culture, so the start day can
                    // differ between cultures.
                    if (StringUtil.equalsIgnoreCase(revenueperiod.Trim(), AppResources.lblWeekly))
                        fromDate = appUtil.GetFirstDayOfWeek(DateTime.Today.Date, System.Globalization.CultureInfo.CurrentCulture);
                    else if (StringUtil.equalsIgnoreCase(revenueperiod.Trim(), AppResources.lblMonthly))
                        fromDate = appUtil.FirstDayOfMonthFromDateTime(DateTime.Today.Date);
                    else
                        fromDate = DateTime.Today.Date;

                    // The end is always today, so a weekly window runs from the week's first day
                    // to today, and a monthly one from the month's first day to today.
                    DateTime toDate = DateTime.Today.Date;
                    // Any non-blank period that matches neither label falls through to a one-day
                    // window where from and to are both today.
                    revetune = _DashboardDao.getRevenueForWeek(fromDate, toDate, officeId);
                    // Every row gets the same label, because fromDate and toDate are fixed for the
                    // whole call.
                    foreach (WidgetsVO widgetsVO in revetune)
                    {
                        // Builds the text "<from> To <to>" using StringUtil.DateToString's format.
                        // For the fallback case both halves show today.
                        widgetsVO.WeekInfo = StringUtil.DateToString(fromDate) + " To " + StringUtil.DateToString(toDate);
                    }
                }

            }

            catch (Exception ex)
            {
                Applogger.fatal(" Exception in DashboardServiceImpl.getRevenueForWeek(): ", ex);
                throw new Exception("Exception in DashboardServiceImpl.getRevenueForWeek(): " + ex.Message, ex);
            }

            // Returns the DAO's list with WeekInfo filled in, or the initial empty list when the
            // period was blank.
            return revetune;
        }

        /// <summary>
        /// This method will get the revenue for a week/month/today   
        /// </summary>
        /// <param name="officeId"></param>
        /// <param name="revenueperiod"></param>
        /// <returns>List</returns>
        public List<WidgetsVO> getPaymentRevenueForWeek(string officeId, string revenueperiod)
        {
            // Same period handling as getRevenueForWeek, but the DAO filters revenue by payment
            // date instead.
            Applogger.debug("Entering DashboardServiceImpl.getPaymentRevenueForWeek()");
            List<WidgetsVO> revetune = new List<WidgetsVO>();
            try
            {

                // A blank period returns an empty list without touching the database.
                if (StringUtil.isNotBlank(revenueperiod))
                {
                    DateTime fromDate = DateTime.MinValue;
                    // Matching against the resource labels ignores case and surrounding spaces.
                    // Unmatched periods mean "today only".
                    if (StringUtil.equalsIgnoreCase(revenueperiod.Trim(), AppResources.lblWeekly))
                        fromDate = appUtil.GetFirstDayOfWeek(DateTime.Today.Date, System.Globalization.CultureInfo.CurrentCulture);
                    else if (StringUtil.equalsIgnoreCase(revenueperiod.Trim(), AppResources.lblMonthly))
                        fromDate = appUtil.FirstDayOfMonthFromDateTime(DateTime.Today.Date);
                    else
                        fromDate = DateTime.Today.Date;

                    // Both ends are midnight dates. Whether today's payments fall inside the range
                    // depends on how the DAO compares them.
                    DateTime toDate = DateTime.Today.Date;
                    // This is the only line that differs from the previous method: the
                    // payment-date query variant.
                    revetune = _DashboardDao.getRevenueForWeekByPaymentDate(fromDate, toDate, officeId);
                    foreach (WidgetsVO widgetsVO in revetune)
                    {
                        
                        // Rows share one label built from the computed range, in the same "<from>
                        // To <to>" shape.
                        widgetsVO.WeekInfo = StringUtil.DateToString(fromDate) + " To " + StringUtil.DateToString(toDate);
                    }
                }

            }

            catch (Exception ex)
            {
                Applogger.fatal(" Exception in DashboardServiceImpl.getPaymentRevenueForWeek(): ", ex);
                throw new Exception("Exception in DashboardServiceImpl.getPaymentRevenueForWeek(): " + ex.Message, ex);
            }

            // The empty initial list is returned only for a blank period. Otherwise the caller
            // gets the DAO's list.
            return revetune;
        }

        /// <summary>
        /// This method will get the daily activity log details information for the LoggedInUser       
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet getDailyActivityLogData(string officeId,string loggedinUserId)
        {
            // Fetches the activity log for a configured window, then strips rows with no
            // description or a zero count.
            Applogger.debug("Entering DashboardServiceImpl.getDailyActivityLogData()");
            DataSet ds = new DataSet();

            try
            {               
                // ActivityLogDayCount is shared with both batch-log methods below, so one setting
                // sizes all three windows.
                int days = Utility.Standard.Util.StringUtil.ConvertToInt(this.utilSettings.Dashboard.ActivityLogDayCount);
                DateTime fromDateValue;
                DateTime toDateValue;
                toDateValue = System.DateTime.Today.Date;
                // Start is today minus the configured days, so a setting of 3 yields a span
                // starting three days ago.
                fromDateValue = toDateValue.AddDays(-days);
                toDateValue = System.DateTime.Today.Date;               
                // The DataSet is expected to hold at least one table. A null or table-less result
                // makes the filtering below throw, and the catch wraps it.
                ds = _DashboardDao.getDailyActivityLogData(fromDateValue, toDateValue, officeId, loggedinUserId);

                // Select() returns an array of the rows, and ToList copies it. Removing rows from
                // the table therefore cannot disturb this enumeration, which iterating Rows
                // directly would.
                foreach (DataRow row in ds.Tables[0].Select().AsEnumerable().ToList())
                {
                    // Columns are addressed by position, so the DAO's column order is part of this
                    // rule. A non-string or DBNull value in column 1 becomes null through "as" and
                    // counts as blank. A row whose column 2 converts to 0 is also removed.
                    if (StringUtil.isBlank(row.ItemArray[1] as string) || Utility.Standard.Util.StringUtil.ConvertToInt(row.ItemArray[2].ToString().Trim()) == 0)
                        ds.Tables[0].Rows.Remove(row);
                }                
            }
            catch (Exception ex)
            {
                // Any failure, including a missing table or an unexpected column value, is logged
                // in full and rethrown wrapped.
                Applogger.fatal("Exception in DashboardServiceImpl.getDailyActivityLogData():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getDailyActivityLogData():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getDailyActivityLogData()");
            // Returns the same DataSet the DAO built, with the filtered rows removed from its
            // first table.
            return ds;
        }

        /// <summary>
        /// This method will get the daily batch process log details information for the LoggedInUser       
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet getBatchProcessLogData(string officeId, string loggedinUserId)
        {
            // Fetches batch-process log rows and rewrites their APP_TYPE codes into display
            // labels.
            Applogger.debug("Entering DashboardServiceImpl.getBatchProcessLogData()");
            DataSet ds = new DataSet();

            try
            {
                // Uses ActivityLogDayCount, the same window as the activity-log widget rather than
                // a batch-specific setting.
                int days = Utility.Standard.Util.StringUtil.ConvertToInt(this.utilSettings.Dashboard.ActivityLogDayCount);
                DateTime fromDateValue;
                DateTime toDateValue;
                toDateValue = System.DateTime.Today.Date;
                fromDateValue = toDateValue.AddDays(-days);
                toDateValue = System.DateTime.Today.Date;
                // The DAO receives the window plus office and user, and the relabelling below
                // edits its DataSet in place.
                ds = _DashboardDao.getBatchProcessLogData(fromDateValue, toDateValue, officeId, loggedinUserId);

                // Guards only against a null DataSet. A DataSet with no tables would still fail on
                // Tables[0].
                if (ds != null)
                {
                    // An index loop is enough here because rows are only edited, never removed.
                    // Rows.Count stays fixed for the whole loop.
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        /*Change the text 'BATCH', 'ENT' for ENT and 'IRP' when it is not ID state*/
                        if (StringUtil.equalsIgnoreCase(ds.Tables[0].Rows[i]["APP_TYPE"].ToString(), "ENTBATCH"))
                        {
                            // Each check reads the current cell value. No replacement label equals
                            // a later batch code, so every row is rewritten at most once.
                            ds.Tables[0].Rows[i]["APP_TYPE"] = "ENT";
                        }
                        // Matching ignores case, so "irpbatch" is relabelled too. DBNull turns
                        // into an empty string and matches nothing, so such a row is left alone.
                        if (StringUtil.equalsIgnoreCase(ds.Tables[0].Rows[i]["APP_TYPE"].ToString(), "IRPBATCH"))
                        {
                            // The label depends on configuration. When BaseJuris equals "ID" in
                            // any letter case the row shows "CRS", otherwise "IRP".
                            ds.Tables[0].Rows[i]["APP_TYPE"] = StringUtil.equalsIgnoreCase(this.utilSettings.BaseJuris, "ID") ? "CRS" : "IRP";
                        }
                        // Codes outside these five, including ones already in display form, pass
                        // through unchanged.
                        if (StringUtil.equalsIgnoreCase(ds.Tables[0].Rows[i]["APP_TYPE"].ToString(), "IFTABATCH"))
                        {
                            // Converts IFTABATCH to IFTA in the first table of the DAO's DataSet.
                            ds.Tables[0].Rows[i]["APP_TYPE"] = "IFTA";
                        }
                        if (StringUtil.equalsIgnoreCase(ds.Tables[0].Rows[i]["APP_TYPE"].ToString(), "OOBATCH"))
                        {
                            // The O/O label contains a slash, so any later code that splits
                            // APP_TYPE on "/" must allow for this value.
                            ds.Tables[0].Rows[i]["APP_TYPE"] = "O/O";
                        }
                        if (StringUtil.equalsIgnoreCase(ds.Tables[0].Rows[i]["APP_TYPE"].ToString(), "FTAXBATCH"))
                        {
                            // The last mapping. Afterwards the table holds display labels, not the
                            // raw batch codes.
                            ds.Tables[0].Rows[i]["APP_TYPE"] = "FTAX";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getBatchProcessLogData():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getBatchProcessLogData():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getBatchProcessLogData()");
            // Returns the DAO's DataSet with APP_TYPE labels rewritten, or null if the DAO
            // returned null.
            return ds;
        }

        /// <summary>
        /// This method will get the daily batch process details for pass process  for the LoggedInUser       
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet getPassBatchProcessLogData(string officeId, string loggedinUserId)
        {
            // Same flow and relabelling as getBatchProcessLogData, applied to the pass-process
            // batch query.
            Applogger.debug("Entering DashboardServiceImpl.getPassBatchProcessLogData()");
            DataSet ds = new DataSet();

            try
            {
                // Also sized by ActivityLogDayCount, so all three log widgets cover the same
                // number of days.
                int days = Utility.Standard.Util.StringUtil.ConvertToInt(this.utilSettings.Dashboard.ActivityLogDayCount);
                DateTime fromDateValue;
                DateTime toDateValue;
                toDateValue = System.DateTime.Today.Date;
                fromDateValue = toDateValue.AddDays(-days);
                toDateValue = System.DateTime.Today.Date;
                // Only the DAO call differs from the batch-log method. The code mapping below is
                // duplicated, so edits must be made in both places.
                ds = _DashboardDao.getPassBatchProcessLogData(fromDateValue, toDateValue, officeId, loggedinUserId);

                // A null DataSet skips relabelling and is returned as null.
                if (ds != null)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        /*Change the text 'BATCH', 'ENT' for ENT and 'IRP' when it is not ID state*/
                        if (StringUtil.equalsIgnoreCase(ds.Tables[0].Rows[i]["APP_TYPE"].ToString(), "ENTBATCH"))
                        {
                            // Sets ENT in place. Each check below sees the possibly updated value
                            // of the same cell.
                            ds.Tables[0].Rows[i]["APP_TYPE"] = "ENT";
                        }
                        if (StringUtil.equalsIgnoreCase(ds.Tables[0].Rows[i]["APP_TYPE"].ToString(), "IRPBATCH"))
                        {
                            // As in the batch log, a BaseJuris of "ID" in any case selects "CRS",
                            // otherwise "IRP".
                            ds.Tables[0].Rows[i]["APP_TYPE"] = StringUtil.equalsIgnoreCase(this.utilSettings.BaseJuris, "ID") ? "CRS" : "IRP";
                        }
                        if (StringUtil.equalsIgnoreCase(ds.Tables[0].Rows[i]["APP_TYPE"].ToString(), "IFTABATCH"))
                        {
                            // Converts IFTABATCH to IFTA.
                            ds.Tables[0].Rows[i]["APP_TYPE"] = "IFTA";
                        }
                        if (StringUtil.equalsIgnoreCase(ds.Tables[0].Rows[i]["APP_TYPE"].ToString(), "OOBATCH"))
                        {
                            // Converts OOBATCH to the slash-containing O/O label.
                            ds.Tables[0].Rows[i]["APP_TYPE"] = "O/O";
                        }
                        if (StringUtil.equalsIgnoreCase(ds.Tables[0].Rows[i]["APP_TYPE"].ToString(), "FTAXBATCH"))
                        {
                            // Converts FTAXBATCH to FTAX. Unmatched codes stay as the DAO returned
                            // them.
                            ds.Tables[0].Rows[i]["APP_TYPE"] = "FTAX";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getPassBatchProcessLogData():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getPassBatchProcessLogData():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getPassBatchProcessLogData()");
            // Returns the DAO's DataSet with labels rewritten in its first table.
            return ds;
        }

        /// <summary>
        /// This method will get dataset containing the irp status summary information for the 
        /// given account nbr
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Returns dataset containing irp status information</returns>
        public DataSet getIRPSummaryInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool custInq)
        {

            // A thin wrapper. All filtering, including custInq and the service-provider account,
            // happens in the DAO.
            Applogger.debug("Entering DashboardServiceImpl.getIRPSummaryInfo()");
            DataSet ds = new DataSet();

            try
            {

                // Both account numbers, the paging values and custInq go through unchanged.
                // totalCount is filled by the DAO through ref.
                ds = _DashboardDao.getIRPSummaryInfo(accountNo, serviceProviderAccNo, currentIndex, sortingText, sortDirection, Count, ref totalCount, custInq);
            }
            catch (Exception ex)
            {
                // Logs the full exception and rethrows it wrapped. No partial DataSet ever reaches
                // the caller.
                Applogger.fatal("Exception in DashboardServiceImpl.getIRPSummaryInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getIRPSummaryInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getIRPSummaryInfo()");
            return ds;
        }

        /// <summary>
        /// This method will get dataset containing the IFTA status summary information for the 
        /// given account nbr
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Returns dataset containing IFTA status information</returns>
        public DataSet getIFTASummaryInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {

            // Pass-through for the IFTA summary grid, mirroring the IRP summary but without the
            // custInq switch.
            Applogger.debug("Entering DashboardServiceImpl.getIFTASummaryInfo()");
            DataSet ds = new DataSet();

            try
            {

                // Arguments are forwarded in the same order. totalCount by ref reports the unpaged
                // total.
                ds = _DashboardDao.getIFTASummaryInfo(accountNo,serviceProviderAccNo, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getIFTASummaryInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getIFTASummaryInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getIFTASummaryInfo()");
            return ds;
        }

        /// <summary>
        /// This method will get dataset containing the Fuel Tax status summary information for the 
        /// given account nbr
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Returns dataset containing IFTA status information</returns>
        public DataSet getFuelTaxSummaryInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {

            // Unlike the IRP, IFTA and permit summaries, this query takes no service-provider
            // account.
            Applogger.debug("Entering DashboardServiceImpl.getFuelTaxSummaryInfo()");
            DataSet ds = new DataSet();

            try
            {

                // Pure forwarding. Paging and sorting are left entirely to the DAO.
                ds = _DashboardDao.getFuelTaxSummaryInfo(accountNo, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getFuelTaxSummaryInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getFuelTaxSummaryInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getFuelTaxSummaryInfo()");
            return ds;
        }

        /// <summary>
        /// This method will get dataset containing the Permit status summary information for the 
        /// given account nbr
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Returns dataset containing Permit status information</returns>
        public DataSet getPermitSummaryInfo(int accountNo, int serviceProviderAccNo , int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {

            // Pass-through for the permit summary grid, scoped by account and service-provider
            // account.
            Applogger.debug("Entering DashboardServiceImpl.getPermitSummaryInfo()");
            DataSet ds = new DataSet();

            try
            {

                // The DAO result is returned unchanged, and the caller's totalCount is updated by
                // ref.
                ds = _DashboardDao.getPermitSummaryInfo(accountNo, serviceProviderAccNo, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getPermitSummaryInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getPermitSummaryInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getPermitSummaryInfo()");
            return ds;
        }

        /// <summary>
        /// This method will get the dataset containing the IFTA Delinquent information for the IFTA client
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <param name="srvcPrvdrId"></param>
        /// <returns>Dataset containing IFTA Delinquent information</returns>
        public DataSet getIFTADelinquentInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId)
        {
            // srvcPrvdrId comes last here, after totalCount, and is forwarded in that same
            // position.
            Applogger.debug("Entering DashboardServiceImpl.getIFTADelinquentInfo()");
            DataSet ds = new DataSet();

            try
            {

                // No date window or post-processing: the DAO decides which records count as
                // delinquent.
                ds = _DashboardDao.getIFTADelinquentInfo(accountNo, currentIndex, sortingText, sortDirection, Count, ref totalCount,srvcPrvdrId);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getIFTADelinquentInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getIFTADelinquentInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getIFTADelinquentInfo()");
            return ds;
        }

        /// <summary>
        /// This method will get the dataset containing the FTax Delinquent information for the IRP client
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Dataset containing FTax Delinquent information</returns>
        public DataSet getFTAXDelinquentInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // FTAX counterpart of the delinquent query, with no service-provider id.
            Applogger.debug("Entering DashboardServiceImpl.getFTAXDelinquentInfo()");
            DataSet ds = new DataSet();

            try
            {

                // Forwards account and paging values and returns the DAO's DataSet unchanged.
                ds = _DashboardDao.getFTAXDelinquentInfo(accountNo, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getFTAXDelinquentInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getFTAXDelinquentInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getFTAXDelinquentInfo()");
            return ds;
        }

        /// <summary>
        /// This method will get the dataset containing the IFTA Outstanding information for the IFTA client
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <param name="srvcPrvdrId"></param>
        /// <returns>Dataset containing IFTA Outstanding information</returns>
        public DataSet getIFTAOutstandingBalInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId, bool isOutstandingFlag)
        {
            // isOutstandingFlag passes through to the DAO, which alone decides how it changes the
            // result.
            Applogger.debug("Entering DashboardServiceImpl.getIFTAOutstandingBalInfo()");
            DataSet ds = new DataSet();

            try
            {

                // Forwards every argument in declaration order, with totalCount by ref.
                ds = _DashboardDao.getIFTAOutstandingBalInfo(accountNo, currentIndex, sortingText, sortDirection, Count, ref totalCount, srvcPrvdrId, isOutstandingFlag);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getIFTAOutstandingBalInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getIFTAOutstandingBalInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getIFTAOutstandingBalInfo()");
            return ds;
        }


        /// <summary>
        /// This method will get the dataset containing the FTax Outstanding information for the IRP client
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Dataset containing FTax Outstanding information</returns>
        public DataSet getFTAXOutstandingBalInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // FTAX counterpart of the outstanding-balance grid, keyed only by account and paging
            // values.
            Applogger.debug("Entering DashboardServiceImpl.getFTAXOutstandingBalInfo()");
            DataSet ds = new DataSet();

            try
            {

                // Returns exactly what the DAO produced.
                ds = _DashboardDao.getFTAXOutstandingBalInfo(accountNo, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getFTAXOutstandingBalInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getFTAXOutstandingBalInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getFTAXOutstandingBalInfo()");
            return ds;
        }

        /// <summary>
        /// This method will get the dataset containing the IFTA Outstanding information for the IFTA client
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Dataset containing IFTA Outstanding information</returns>
        public DataSet getIFTAOutstandingBalInfoAudit(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId)
        {
            // The audit variant of the IFTA outstanding query, taking a service-provider id but no
            // outstanding flag.
            Applogger.debug("Entering DashboardServiceImpl.getIFTAOutstandingBalInfoAudit()");
            DataSet ds = new DataSet();

            try
            {

                // Pure forwarding, with totalCount filled by the DAO.
                ds = _DashboardDao.getIFTAOutstandingBalInfoAudit(accountNo, currentIndex, sortingText, sortDirection, Count, ref totalCount, srvcPrvdrId);
            }
            catch (Exception ex)
            {
                // String concatenation calls ex.ToString(), so the full exception text is logged
                // just as in the other methods.
                Applogger.fatal("Exception in DashboardServiceImpl.getIFTAOutstandingBalInfoAudit():" + ex);
                throw new Exception("Exception in DashboardServiceImpl.getIFTAOutstandingBalInfoAudit():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getIFTAOutstandingBalInfoAudit()");
            return ds;
        }


        /// <summary>
        /// This method will get the dataset containing the IFTA Outstanding information for the IFTA client
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Dataset containing IFTA Outstanding information</returns>
        public DataSet GetSupplementFeeDetail(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId)
        {
            // Supplement fee detail grid, scoped by account and service-provider id.
            Applogger.debug("Entering DashboardServiceImpl.GetSupplementFeeDetail()");
            DataSet ds = new DataSet();

            try
            {

                // The DAO result is returned unchanged. totalCount is written through ref.
                ds = _DashboardDao.GetSupplementFeeDetail(accountNo, currentIndex, sortingText, sortDirection, Count, ref totalCount, srvcPrvdrId);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.GetSupplementFeeDetail():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.GetSupplementFeeDetail():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.GetSupplementFeeDetail()");
            return ds;
        }
        /// <summary>
        /// This method will get the total outstanding information for the IFTA client
        /// </summary>
        /// <param name="accountNo"></param>
        /// 
        /// <param name="srvcPrvdrId"></param>
        /// <returns>Information for total outstanding for the client</returns>
        public decimal GetTotalOutstandingDueForIfta(int accountNo, int srvcPrvdrId)
        {
            // Returns a single decimal total instead of a DataSet, and the total is computed by
            // the DAO.
            Applogger.debug("Entering DashboardServiceImpl.GetTotalOutstandingDueForIfta()");
            // new decimal() is 0m, but the value is overwritten by the DAO call. On failure the
            // method throws instead of returning 0.
            decimal ds = new decimal();

            try
            {

                // Forwards account and service-provider id.
                ds = _DashboardDao.GetTotalOutstandingDueForIfta(accountNo,  srvcPrvdrId);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.GetTotalOutstandingDueForIfta():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.GetTotalOutstandingDueForIfta():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.GetTotalOutstandingDueForIfta()");
            return ds;
        }

        /// <summary>
        /// This method will get the total outstanding information for the FTAX client
        /// </summary>
        /// <param name="accountNo"></param>
        /// <returns>Information for total outstanding for the client</returns>
        public decimal GetTotalOutstandingDueForFTAX(int accountNo)
        {
            // FTAX counterpart of the total-outstanding lookup, keyed by account only.
            Applogger.debug("Entering DashboardServiceImpl.GetTotalOutstandingDueForFTAX()");
            decimal ds = new decimal();

            try
            {

                // The decimal from the DAO is returned as-is. The placeholder 0m is never
                // returned, because a failure throws.
                ds = _DashboardDao.GetTotalOutstandingDueForFTAX(accountNo);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.GetTotalOutstandingDueForFTAX():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.GetTotalOutstandingDueForFTAX():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.GetTotalOutstandingDueForFTAX()");
            return ds;
        }

        /// <summary>
        /// This method will get dataset containing the permit application information for the 
        /// given account nbr
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Returns dataset containing permit application</returns>
        public DataSet getPermitApplicationInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount,bool isPayableInfo)
        {
            // isPayableInfo is forwarded for the DAO to choose which permit applications to
            // return.
            Applogger.debug("Entering DashboardServiceImpl.getPermitApplicationInfo()");
            DataSet ds = new DataSet();

            try
            {
                // All arguments go through unchanged, and the ref total comes back from the DAO.
                ds = _DashboardDao.getPermitApplicationInfo(accountNo, currentIndex, sortingText, sortDirection, Count, ref totalCount, isPayableInfo);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getPermitApplicationInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getPermitApplicationInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getPermitApplicationInfo()");
            return ds;
        }

        /// <summary>
        /// This method will get dataset containing in IRP Info about supplement that are entered by jurisdiction but not invoices yet
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Returns dataset containing in IRP Info about supplement that are entered by jurisdiction but not invoices yet</returns>
        public DataSet getInvoicedIRPSuppementInfo(int accountNo, int serviceProviderAccNo,int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // Pass-through for supplement data scoped by account and service-provider account.
            Applogger.debug("Entering DashboardServiceImpl.getInvoicedIRPSuppementInfo()");
            DataSet ds = new DataSet();

            try
            {
                // Forwards paging and sort values and returns the DAO's DataSet.
                ds = _DashboardDao.getInvoicedIRPSuppementInfo(accountNo, serviceProviderAccNo, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getInvoicedIRPSuppementInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getInvoicedIRPSuppementInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getInvoicedIRPSuppementInfo()");
            return ds;
        }

        /// <summary>
        /// This method will get dataset containing Audit Tracking information that are entered as Audit Tracking source which have no invoice nbr
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Returns dataset containing Audit Tracking information that are entered as Audit Tracking source which have no invoice nbr</returns>
        public DataSet getOutStandingAuditInfo(int accountNo,  int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // Pass-through for outstanding audit records by account.
            Applogger.debug("Entering DashboardServiceImpl.getOutStandingAuditInfo()");
            DataSet ds = new DataSet();

            try
            {
                // The DAO applies the "no invoice number" rule, and this method only forwards and
                // wraps errors.
                ds = _DashboardDao.getOutStandingAuditInfo(accountNo,  currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getOutStandingAuditInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getOutStandingAuditInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getOutStandingAuditInfo()");
            return ds;
        }

        /// <summary>
        /// This method is used to get the dataset for the permit insurance details such as the insurance company,
        /// expiration date etc for a given account
        /// </summary>
        /// <param name="accountNo"></param>
        /// <returns></returns>
        public DataSet getPermitInsuranceDets(int accountNo)
        {
            // No paging: the full insurance result for the account comes back in one DataSet.
            Applogger.debug("Entering DashboardServiceImpl.getPermitInsuranceDets()");
            DataSet ds = new DataSet();

            try
            {

                // The account number is the only filter passed.
                ds = _DashboardDao.getPermitInsuranceDets(accountNo);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getPermitInsuranceDets():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getPermitInsuranceDets():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getPermitInsuranceDets()");
            return ds;
        }

        /// <summary>
        /// This method is used to get the  dataset for the a client permit vehicle status a 
        /// comparison between the permited fleet and the available fleet
        /// </summary>
        /// <param name="accountNo"></param>
        /// <returns>Returns the client permit summary dataset</returns>
        public DataSet getPermitVehicleDets(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // Paged pass-through for permit vehicle details.
            Applogger.debug("Entering DashboardServiceImpl.getPermitVehicleDets()");
            DataSet ds = new DataSet();

            try
            {

                // Forwards account and paging values, with totalCount updated by ref.
                ds = _DashboardDao.getPermitVehicleDets(accountNo, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getPermitVehicleDets():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getPermitVehicleDets():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getPermitVehicleDets()");
            return ds;
        }

        /// <summary>
        /// This method is used to get the active permit details for the given account
        /// </summary>
        /// <param name="accountNo"></param>
        /// <returns>Dataset</returns>
        public DataSet getActivePermitDets(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // Paged pass-through for active permits of one account.
            Applogger.debug("Entering DashboardServiceImpl.getActivePermitDets()");
            DataSet ds = new DataSet();

            try
            {

                // The DAO result is returned unchanged.
                ds = _DashboardDao.getActivePermitDets(accountNo, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getActivePermitDets():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getActivePermitDets():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getActivePermitDets()");
            return ds;
        }

        /// <summary>
        /// Answers an access check by asking the DAO, with no logic of its own. The initial false
        /// is never returned on failure, because the catch rethrows. A caller therefore sees either
        /// the DAO's answer or an exception, never a silent denial.
        /// </summary>
        public bool serviceProviderHasAccess(int srvcPrvdrId, int can, int flNbr, int flExpCcyy)
        {
            Applogger.debug("Entering in DashboardServiceImpl.serviceProviderHasAccess()");
            bool access = false;
            try
            {                
                // All four keys, including the fleet number and its expiry year, are forwarded as
                // given.
                access = _DashboardDao.serviceProviderHasAccess(srvcPrvdrId, can, flNbr, flExpCcyy);
            } catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.serviceProviderHasAccess(): ", ex);
                throw new Exception("Exception in DashboardServiceImpl.serviceProviderHasAccess(): " + ex.Message, ex);
            }
            Applogger.debug("Ending of DashboardServiceImpl.serviceProviderHasAccess()");
            return access;
        }

        /// <summary>
        /// Permit-level variant of the access check, keyed only by service provider and account.
        /// </summary>
        public bool serviceProviderHasAccessPermit(int srvcPrvdrId, int can)
        {
            Applogger.debug("Entering in DashboardServiceImpl.serviceProviderHasAccessPermit()");
            bool access = false;
            try
            {
                // Returns the DAO's flag directly. Errors are wrapped and rethrown, not turned
                // into false.
                access = _DashboardDao.serviceProviderHasAccessPermit(srvcPrvdrId, can);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.serviceProviderHasAccessPermit(): ", ex);
                throw new Exception("Exception in DashboardServiceImpl.serviceProviderHasAccessPermit(): " + ex.Message, ex);
            }
            Applogger.debug("Ending of DashboardServiceImpl.serviceProviderHasAccessPermit()");
            return access;
        }

        /// <summary>
        /// IRP-level variant of the access check, using the same two keys as the permit variant.
        /// </summary>
        public bool serviceProviderHasAccessIRP(int srvcPrvdrId, int can)
        {
            Applogger.debug("Entering in DashboardServiceImpl.serviceProviderHasAccessIRP()");
            bool access = false;
            try
            {
                // Forwards both ids and returns the DAO's answer.
                access = _DashboardDao.serviceProviderHasAccessIRP(srvcPrvdrId, can);
            } catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.serviceProviderHasAccessIRP(): ", ex);
                throw new Exception("Exception in DashboardServiceImpl.serviceProviderHasAccessIRP(): " + ex.Message, ex);
            }
            Applogger.debug("Ending of DashboardServiceImpl.serviceProviderHasAccessIRP()");
            return access;
        }

        /// <summary>
        /// The result starts as null, so if the DAO returns null the caller gets null rather than
        /// an empty DataSet.
        /// </summary>
        public DataSet getDsForAnnouncementWidget(int roleID, bool isInternalUser, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            Applogger.debug("Entering in DashboardServiceImpl.getDsForAnnouncementWidget()");
            DataSet ds = null;

            try
            {
                // Role and internal-user flags go through with the paging values. The DAO decides
                // which announcements a role sees.
                ds = _DashboardDao.getDsForAnnouncementWidget(roleID, isInternalUser, currentindex, sortExpression, sortDirection, count, ref totalCount);

            }
            catch (Exception e)
            {
                // The message is appended to the text and the exception is passed to the logger as
                // well, so the failure appears in both forms.
                Applogger.fatal("Exception in fetching DashboardServiceImpl.getDsForAnnouncementWidget() from database." + e.Message, e);
                throw new Exception("Exception while Fetching DashboardServiceImpl.getDsForAnnouncementWidget() from database." + e.Message, e);
            }
            Applogger.debug("Ending DashboardServiceImpl.getDsForAnnouncementWidget()");
            return ds;
        }
        /**
         * <summary>Created for getting CommentRel details for Comments widget</summary>
         * 
         * <param name="loggedinUserId"></param>
         * <param name="accountNbr"></param>
         * <param name="currentIndex"></param>
         * <param name="sortingText"></param>
         * <param name="sortDirection"></param>
         * <param name="Count"></param>
         * <param name="totalCount"></param>
         * <returns></returns> 
         */
        public DataSet getCommentDetailsForCommentWidgets(string loggedInUserId, int accountNbr, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount,CommentRelCommonDto commentsRelDto, bool isInternal)
        {
            // Pure pass-through. The comment filter DTO and isInternal flag reach the DAO
            // untouched.
            Applogger.debug("Entering DashboardServiceImpl.getCommentDetailsForCommentWidgets()");
            DataSet ds = new DataSet();

            try
            {                
                // Forwards all nine arguments in order, with totalCount by ref.
                ds = _DashboardDao.getCommentDetailsForCommentWidgets(loggedInUserId, accountNbr, currentIndex, sortingText, sortDirection, Count, ref totalCount,commentsRelDto, isInternal);                
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getCommentDetailsForCommentWidgets():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getCommentDetailsForCommentWidgets():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getCommentDetailsForCommentWidgets()");
            return ds;
        }

        /// <summary>
        /// Takes a single caller-supplied date instead of computing a window from settings.
        /// </summary>
        public List<WidgetsVO> getTotalPayTypeCount(string locId, DateTime date)
        {
            Applogger.debug("Entering DashboardServiceImpl.getTotalPayTypeCount()");
            List<WidgetsVO> ds = null;

            try
            {
                // Returns the DAO's list without filtering, so zero-count entries stay, unlike the
                // permit and per-user widgets.
                ds = _DashboardDao.getTotalPayTypeCount(locId, date);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getTotalPayTypeCount():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getTotalPayTypeCount():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getTotalPayTypeCount()");
            return ds;
        }

        /// <summary>
        /// Here the caller supplies both window ends. No settings are consulted.
        /// </summary>
        public WidgetsVO getOpenTransPerClerk(string userId, DateTime fromDate, DateTime toDate)
        {
            Applogger.debug("Entering DashboardServiceImpl.getOpenTransPerClerk()");
            WidgetsVO ds = new WidgetsVO();

            try
            {
                // The placeholder WidgetsVO is discarded, and whatever the DAO returns, including
                // null, is passed back.
                ds = _DashboardDao.getOpenTransPerClerk(userId, fromDate, toDate);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getOpenTransPerClerk():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getOpenTransPerClerk():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getOpenTransPerClerk()");
            return ds;
        }

        /// <summary>
        /// The caller provides the window and location, and the result comes back unsorted and
        /// unfiltered.
        /// </summary>
        public List<WidgetsVO> getTodaysOpenAndInvoiceTransactions(DateTime fromDate, DateTime toDate, string locId)
        {
            Applogger.debug("Entering DashboardServiceImpl.getTodaysOpenAndInvoiceTransactions()");
            List<WidgetsVO> ds = null;

            try
            {
                // Forwards the dates and location id.
                ds = _DashboardDao.getTodaysOpenAndInvoiceTransactions(fromDate, toDate, locId);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getTodaysOpenAndInvoiceTransactions():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getTodaysOpenAndInvoiceTransactions():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getTodaysOpenAndInvoiceTransactions()");
            return ds;
        }

        /// <summary>
        /// Takes only a start date and location. Any end bound is up to the DAO.
        /// </summary>
        public List<WidgetsVO> getPaymentDetailsPerUser(DateTime fromDate, string locId)
        {
            Applogger.debug("Entering DashboardServiceImpl.getPaymentDetailsPerUser()");
            List<WidgetsVO> ds = null;

            try
            {
                // The DAO's list is returned unchanged.
                ds = _DashboardDao.getPaymentDetailsPerUser(fromDate, locId);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getPaymentDetailsPerUser():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getPaymentDetailsPerUser():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getPaymentDetailsPerUser()");
            return ds;
        }

        /// <summary>
        /// Returns an array of fleet records for the account, exactly as the DAO built it.
        /// </summary>
        public IfFleetDto[] searchFleetForDelinquent(int can)
        {
            Applogger.debug("Entering DashboardServiceImpl.searchFleetForDelinquent()");
            IfFleetDto[] fleet = null;

            try
            {
                // The account number is the only key forwarded.
                fleet = _DashboardDao.searchFleetForDelinquent(can);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.searchFleetForDelinquent():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.searchFleetForDelinquent():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.searchFleetForDelinquent()");
            return fleet;
        }

        /// <summary>
        /// Fetches the quarter definitions for one year from the DAO.
        /// </summary>
        public CdQuaterDto[] GetQuaters(int year)
        {
            Applogger.debug("Entering DashboardServiceImpl.GetQuaters()");
            CdQuaterDto[] YRS = null;

            try
            {
                // The year goes through unchanged, and the array comes back as-is.
                YRS = _DashboardDao.GetQuaters( year);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.GetQuaters():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.GetQuaters():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.GetQuaters()");
            return YRS;
        }

        /// <summary>
        /// Looks up tax returns for one fleet and return year.
        /// </summary>
        public IfTaxReturnDto[] getTaxReturnForSummary(int can, int fleetNo, int returnYr)
        {
            Applogger.debug("Entering DashboardServiceImpl.getTaxReturnForSummary()");
            IfTaxReturnDto[] fleet = null;

            try
            {
                // Forwards account, fleet number and year in order.
                fleet = _DashboardDao.getTaxReturnForSummary(can, fleetNo, returnYr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getTaxReturnForSummary():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getTaxReturnForSummary():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getTaxReturnForSummary()");
            return fleet;
        }

        /// <summary>
        /// Fuel types for a fleet, keyed by account, fleet number and fleet expiry year.
        /// </summary>
        public IfFuelTypesDto[] getIfAllFuelTypes(int can, int flNbr, int flExpYr)
        {
            Applogger.debug("Entering DashboardServiceImpl.getIfAllFuelTypes()");
            IfFuelTypesDto[] fleet = null;

            try
            {
                // Returns the DAO's array directly.
                fleet = _DashboardDao.getIfAllFuelTypes(can, flNbr, flExpYr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getIfAllFuelTypes():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getIfAllFuelTypes():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getIfAllFuelTypes()");
            return fleet;
        }

        /// <summary>
        /// Fetches a single tax return identified by account, fleet, year, quarter and fuel type.
        /// </summary>
        public IfTaxReturnDto getTaxReturnDto(int can, int fleet, int returnyear, int returnqtr, string fueltype)
        {
            Applogger.debug("Entering DashboardServiceImpl.getTaxReturnDto()");
            IfTaxReturnDto fleet1 = null;

            try
            {
                // All five keys pass through. The result is null or an object, depending only on
                // the DAO.
                fleet1 = _DashboardDao.getTaxReturnDto(can, fleet, returnyear, returnqtr, fueltype);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getTaxReturnDto():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getTaxReturnDto():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getTaxReturnDto()");
            return fleet1;
        }

        /// <summary>
        /// Inquiry with nine filters, forwarded in declaration order. The DAO alone defines how
        /// zero or empty values are treated.
        /// </summary>
        public IfTaxReturnDto[] SelectTaxReturnInquiry(int can, int fleetno, int returnyear, int returnqtr, string fueltype, int amendno, int invoiceno, string status, bool outstanding)
        {
            Applogger.debug("Entering DashboardServiceImpl.SelectTaxReturnInquiry()");
            IfTaxReturnDto[] fleet1 = null;

            try
            {
                // Passes every filter through unchanged and returns the matching array.
                fleet1 = _DashboardDao.SelectTaxReturnInquiry( can,  fleetno,  returnyear,  returnqtr,  fueltype,  amendno,  invoiceno,  status,  outstanding);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.SelectTaxReturnInquiry():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.SelectTaxReturnInquiry():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.SelectTaxReturnInquiry()");
            return fleet1;
        }

        /// <summary>
        /// Audit schedule lookup. The auditStatus array and the other filters go to the DAO by
        /// value or reference as given.
        /// </summary>
        public DataSet getAtAudScheduleDtos(int accountNbr, string[] auditStatus, string caseNbr, string appType, string auditorUserId, string supervisorUserId)
        {
            Applogger.debug("Entering DashboardServiceImpl.getAtAudScheduleDtos()");
            DataSet ds = new DataSet();

            try
            {
                // The returned DataSet replaces the empty placeholder, and no post-processing is
                // applied.
                ds = _DashboardDao.getAtAudScheduleDtos(accountNbr, auditStatus,  caseNbr,  appType,  auditorUserId,  supervisorUserId);
                   
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getAtAudScheduleDtos():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getAtAudScheduleDtos():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getAtAudScheduleDtos()");
            return ds;
        }

        /// <summary>
        /// Audit question lookup keyed by question type and audit id, both strings.
        /// </summary>
        public DataSet getAtAudQuestDtos(string questType, string audId)
        {
            Applogger.debug("Entering DashboardServiceImpl.getAtAudQuestDtos()");
            DataSet ds = new DataSet();

            try
            {
                // Returns the DAO's DataSet unchanged.
                ds = _DashboardDao.getAtAudQuestDtos(questType, audId);

            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getAtAudQuestDtos():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getAtAudQuestDtos():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getAtAudQuestDtos()");
            return ds;
        }

        /// <summary>
        /// Audit document lookup keyed by module name and audit id.
        /// </summary>
        public DataSet getAtAudDocDtos(string moduleName, string audId)
        {
            Applogger.debug("Entering DashboardServiceImpl.getAtAudDocDtos()");
            DataSet ds = new DataSet();

            try
            {
                // Pure forwarding, wrapped in the class's common log-and-rethrow handling.
                ds = _DashboardDao.getAtAudDocDtos(moduleName, audId);

            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getAtAudDocDtos():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getAtAudDocDtos():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getAtAudDocDtos()");
            return ds;
        }

        /// <summary>
        /// This method will get dataset containing the license summary information for the 
        /// given account nbr
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Returns dataset containing license status information</returns>
        public DataSet getLicenseSummaryInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool custInq)
        {
            // License summary grid, with paging values and custInq forwarded.
            Applogger.debug("Entering DashboardServiceImpl.getLicenseSummaryInfo()");            
            DataSet ds = new DataSet();
            try
            {
                // totalCount is passed by ref so the DAO's total reaches the caller.
                ds = _DashboardDao.getLicenseSummaryInfo(accountNo, currentIndex, sortingText, sortDirection, Count, ref totalCount, custInq);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getLicenseSummaryInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getLicenseSummaryInfo():" + ex.Message, ex);
            }
            Applogger.debug("Exiting DashboardServiceImpl.getLicenseSummaryInfo()");
            return ds;
        }

        /// <summary>
        /// This method will get dataset containing in IRP Info about supplement that are entered by jurisdiction but not invoices yet
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="currentIndex"></param>
        /// <param name="sortingText"></param>
        /// <param name="sortDirection"></param>
        /// <param name="Count"></param>
        /// <param name="totalCount"></param>
        /// <returns>Returns dataset containing in LIC Info about supplement that are entered by jurisdiction but not invoices yet</returns>
        public DataSet getInvoicedLicSuppementInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // License-side counterpart of the IRP supplement query, scoped by account and
            // service-provider account.
            Applogger.debug("Entering DashboardServiceImpl.getInvoicedLicSuppementInfo()");
            DataSet ds = new DataSet();

            try
            {
                // Forwards all arguments and returns the DAO's DataSet as-is.
                ds = _DashboardDao.getInvoicedLicSuppementInfo(accountNo, serviceProviderAccNo, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in DashboardServiceImpl.getInvoicedLicSuppementInfo():" + ex?.ToString());
                throw new Exception("Exception in DashboardServiceImpl.getInvoicedLicSuppementInfo():" + ex.Message, ex);
            }

            Applogger.debug("Exiting DashboardServiceImpl.getInvoicedLicSuppementInfo()");
            return ds;
        }

        /// <summary>
        /// One static logger serves every instance. Static field initializers run before any
        /// instance is created, so placing this declaration at the end of the class still makes it
        /// available to every method.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(DashboardQueryService));
    }


}
