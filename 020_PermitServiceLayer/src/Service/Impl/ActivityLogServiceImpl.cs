/*
 * Records and reads activity-log entries for the permitting system through one activity-log DAO,
 * which each instance takes from the DAO factory when it is built. The write path,
 * setActivityLogService, stamps an entry with times, the session user and a web-user flag. It also
 * draws a strictly increasing user timestamp from static, lock-guarded state shared by every
 * instance in the process. Most read methods hand their arguments to a same-named DAO method, log
 * the arguments if it fails and rethrow the error wrapped. The paged DataSet and count methods
 * also turn DAO timeouts into a flag or a -1 count. Two helpers post-process returned DTOs,
 * mapping application-type codes to descriptions and adding payment totals fetched through the
 * payment service.
 */
using GenServiceLayer.Util;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using GenUtil;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil;
using GenUtil.Dto.OO;
using PermitServiceLayer.Util;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Implements ActivityLogService. The only per-instance state is the DAO reference; the
    /// timestamp guard below is static, so every instance of this class in the process competes for
    /// the same lock and sees the same last value.
    /// </summary>
    public class ActivityLogServiceImpl : ActivityLogService
    {
        /// <summary>
        /// Assigned once in the constructor and used by every public method; it is not reassigned
        /// afterwards, so each instance talks to the DAO instance the factory gave it at
        /// construction.
        /// </summary>
        private ActivityLogDao activityLogDao;
        /// <summary>
        /// One static logger for the type; all debug and fatal messages below go through it, and
        /// fatal messages carry the call's arguments built by StringUtil.GiveStringOfParas.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ActivityLogServiceImpl));
        /// <summary>
        /// Last user timestamp handed out by setActivityLogService, shared across all instances and
        /// threads. It starts at the moment the type is first initialised, so the first entry
        /// written is pushed past that moment plus the 4 ms margin.
        /// </summary>
        private static DateTime lastUserTimeStamp = System.DateTime.Now;
        /// <summary>
        /// Guards every read and write of lastUserTimeStamp; without it two threads could read the
        /// same last value and both produce equal timestamps.
        /// </summary>
        private static readonly object lastUserTimeStampLock = new object();

        /// <summary>
        /// Constructor to initialize the DAO objects
        /// </summary>
        public ActivityLogServiceImpl()
        {
            // Runs before any method can be called, so the DAO is non-null for the life of the
            // instance unless the factory itself returns null.
            activityLogDao = odowDaoFactory.getActivityLogDao();
        }

        /// <summary>
        /// This method will call the DAO method to store the log details to the activity log table.
        /// </summary>
        /// <param name="logMode">mode of the ativity log e.g. P for peritting system ,W for weighing system.</param>
        /// <param name="activityLogDto">Object of the PermitActivityLogDto class</param>
        public void setActivityLogService(char logMode, PermitActivityLogDto activityLogDto)
        {
            // Entry and exit debug lines bracket the call; the exit line is only reached when no
            // exception was thrown.
            logger.debug("Entering in ActivityLogServiceImpl : setActivityLogService()");
            // The dictionary exists only to describe the call's arguments in the fatal log message
            // if something fails; it is not passed to the DAO.
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("logMode", logMode);
            try
            {
                // Starts from the current clock and is then pushed forward so that it is more than
                // 4 ms after the last timestamp given out.
                DateTime Time = DateTime.Now;
                // Holding the lock across both the comparison loop and the store makes the
                // read-modify-write of the shared timestamp atomic across threads.
                lock (lastUserTimeStampLock)
                {
                    // Steps forward in 4 ms increments until the candidate is past last + 4 ms.
                    // Example: last = 10:00:00.000 and now = 10:00:00.002; 0.002 ≤ 0.004 so it
                    // becomes 0.006, which is > 0.004, so 10:00:00.006 is used. If now is already
                    // well past, the loop body never runs.
                    while (Time <= lastUserTimeStamp.AddMilliseconds(4))
                        Time = Time.AddMilliseconds(4);
                    // Stores the value just chosen so the next caller measures its margin from it;
                    // since the stored value only ever increases, successive entries within this
                    // process get strictly increasing user timestamps.
                    lastUserTimeStamp = Time;
                }
                // From, to and last-update dates each read the clock separately, so they may
                // differ by a few ticks from each other and from the adjusted user timestamp set
                // on the following lines.
                activityLogDto.setFromDate(System.DateTime.Now);
                activityLogDto.setToDate(System.DateTime.Now);
                // Only this field carries the adjusted, collision-avoiding time; the other date
                // fields use the raw clock.
                activityLogDto.setUserTs(Time);
                activityLogDto.setLastUpdTs(System.DateTime.Now);
                // The last-update user comes from the current session context, not from the user
                // id already on the DTO, so the two may differ.
                activityLogDto.setLastUpdUserid(GenUtil.Util.OO.ODOWSettings.SessionContext.getUserId());

                // Web-user flag is the inverse of internal status: an internal user id gives the N
                // value and any other gives the Y value.
                activityLogDto.setWebUser(Authenticator.IsInternal(activityLogDto.getUserId()) ? ODOWConstants.STRING_VALUE_N : ODOWConstants.STRING_VALUE_Y);
                // Fetches a new activity uid from the DAO before the insert, so the insert below
                // receives a DTO whose uid is already set.
                activityLogDto.UserActivityUid = activityLogDao.getUserActivityUid();
                // The mode character is passed through unchanged; the DTO now carries every
                // stamped field set above.
                activityLogDao.addActivityToLog(logMode, activityLogDto);
            }
            catch (Exception e)
            {
                // On any failure the log records the mode plus every getter value of the DTO via
                // StringUtil.InvokeMethods, then the error is rethrown as a plain Exception with
                // the original kept as InnerException.
                logger.fatal("Error in ActivityLogServiceImpl : setActivityLogService()" +
                              "-Data[" + StringUtil.GiveStringOfParas(logParameters) + ", " + StringUtil.InvokeMethods(activityLogDto) + "]" +
                              e.Message, e);
                // Because this is a bare Exception, callers cannot tell DAO failures apart by type
                // here, unlike the BusinessException thrown by the paged methods below.
                throw new Exception("Error in ActivityLogServiceImpl : setActivityLogService() " + e.Message, e);
            }
            logger.debug("Ending of ActivityLogServiceImpl : setActivityLogService()");
        }

        /// <summary>
        /// This method will return the array of PermitActivityLogDto objects
        /// </summary>
        /// <returns>array of PermitActivityLogDto objects</returns>
        public PermitActivityLogDto[] getTotNoOfActivities(DateTime fromDt, DateTime toDt)
        {
            // Pure pass-through: the date range goes straight to the DAO and its array is returned
            // as is, including null or empty if that is what the DAO returns.
            logger.debug("Entering ActivityLogServiceImpl : getTotNoOfActivities()");
            PermitActivityLogDto[] activityLogDtos = null;
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("fromDt", fromDt);
            logParameters.Add("toDt", toDt);
            try
            {
                // Any exception from the DAO lands in the catch below; nothing is returned to the
                // caller in that case.
                activityLogDtos = activityLogDao.getTotNoOfActivities(fromDt, toDt);
            }
            catch (Exception e)
            {
                // Logs both dates, then rethrows wrapped in Exception with the DAO error as
                // InnerException.
                logger.fatal("Entering ActivityLogServiceImpl : getTotNoOfActivities()" +
                              "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                              e.Message, e);
                throw new Exception("Error in ActivityLogServiceImpl:getTotNoOfActivities() " + e.Message, e);
            }
            logger.debug("Entering ActivityLogServiceImpl : getTotNoOfActivities()");
            return activityLogDtos;
        }

        /// <summary>
        /// This method will return the array of PermitActivityLogDto objects
        /// </summary>
        /// <returns>array of PermitActivityLogDto objects</returns>
        public PermitActivityLogDto[] getDetailsOfUser(string userId, DateTime fromDt, DateTime toDt)
        {
            // Pass-through to the DAO for one user over a date range; the DAO's array, null or
            // empty, is returned unchanged.
            logger.debug("Entering ActivityLogServiceImpl : getDetailsOfUser()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("userId", userId);
            logParameters.Add("fromDt", fromDt);
            logParameters.Add("toDt", toDt);
            PermitActivityLogDto[] activityLogDtos = null;
            try
            {
                activityLogDtos = activityLogDao.getDetailsOfUser(userId, fromDt, toDt);
            }
            catch (Exception e)
            {
                // Logs user id and both dates before rethrowing the failure wrapped in Exception.
                logger.fatal("Entering ActivityLogServiceImpl : getDetailsOfUser()" +
                              "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                              e.Message, e);
                throw new Exception("Error in ActivityLogServiceImpl:getDetailsOfUser() " + e.Message, e);
            }
            logger.debug("Entering ActivityLogServiceImpl : getDetailsOfUser()");
            return activityLogDtos;
        }

        /// <summary>
        /// This method will return the array of PermitActivityLogDto objects
        /// </summary>
        /// <returns>array of PermitActivityLogDto objects</returns>
        public PermitActivityLogDto[] getSummActivitiesForUser(string userId, DateTime fromDate, DateTime toDate)
        {
            // Pass-through to the DAO summary query for one user and date range; no
            // post-processing of the returned DTOs.
            logger.debug("Entering ActivityLogServiceImpl : getSummActivitiesForUser()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("userId", userId);
            logParameters.Add("fromDate", fromDate);
            logParameters.Add("toDate", toDate);
            PermitActivityLogDto[] activityLogDtos = null;
            try
            {
                activityLogDtos = activityLogDao.getSummActivitiesForUser(userId, fromDate, toDate);
            }
            catch (Exception e)
            {
                // Logs user id and both dates before rethrowing the failure wrapped in Exception.
                logger.fatal("Entering ActivityLogServiceImpl : getSummActivitiesForUser()" +
                              "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                              e.Message, e);
                throw new Exception("Error in ActivityLogServiceImpl:getSummActivitiesForUser() " + e.Message, e);
            }
            logger.debug("Entering ActivityLogServiceImpl : getSummActivitiesForUser()");
            return activityLogDtos;
        }

        /// <summary>
        /// This method will return the array of PermitActivityLogDto objects for internal or external user
        /// </summary>
        /// <returns>array of PermitActivityLogDto objects</returns>
        public PermitActivityLogDto[] getSummActivitiesForIntOrExtUser(DateTime fromDate, DateTime toDate, string flag)
        {
            // Pass-through to the DAO summary query; the flag string goes unchanged to the DAO,
            // which alone decides how it selects internal or external users.
            logger.debug("Entering ActivityLogServiceImpl : getSummActivitiesForIntOrExtUser()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("fromDate", fromDate);
            logParameters.Add("toDate", toDate);
            logParameters.Add("flag", flag);
            PermitActivityLogDto[] activityLogDtos = null;
            try
            {
                // The array returned is whatever the DAO built; this layer adds no filtering by
                // the flag.
                activityLogDtos = activityLogDao.getSummActivitiesForIntOrExtUser(fromDate, toDate, flag);
            }
            catch (Exception e)
            {
                // Logs both dates and the flag before rethrowing the failure wrapped in Exception.
                logger.fatal("Entering ActivityLogServiceImpl : getSummActivitiesForIntOrExtUser()" +
                              "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                              e.Message, e);
                throw new Exception("Error in ActivityLogServiceImpl:getSummActivitiesForIntOrExtUser() " + e.Message, e);
            }
            logger.debug("Entering ActivityLogServiceImpl : getSummActivitiesForIntOrExtUser()");
            return activityLogDtos;
        }

        /// <summary>
        /// This method gets list of all the payment cancellations for that user those
        /// have happened within the specified from date and to date.
        /// </summary>
        /// <param name="userId">userId</param>
        /// <param name="fromDt">fromDt</param>
        /// <param name="toDt">toDt</param>
        /// <returns>array of PermitActivityLogDto objects</returns>
        public PermitActivityLogDto[] getPaymentCancelDetails(string userId, DateTime fromDt, DateTime toDt)
        {
            // Pass-through for one user's payment cancellations over a date range; unlike
            // getDetailsOfPaymentCancellationDS below, no payment totals or type descriptions are
            // filled in here.
            logger.debug("Entering ActivityLogServiceImpl : getPaymentCancelDetails()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("userId", userId);
            logParameters.Add("fromDt", fromDt);
            logParameters.Add("toDt", toDt);
            PermitActivityLogDto[] activityLogDtos = null;
            try
            {
                // The DAO result is returned unchanged; it can be fed to GetPaymentCancelRecords
                // for totals.
                activityLogDtos = activityLogDao.getPaymentCancelDetails(userId, fromDt, toDt);
            }
            catch (Exception e)
            {
                // Logs user id and both dates before rethrowing the failure wrapped in Exception.
                logger.fatal("Entering ActivityLogServiceImpl : getPaymentCancelDetails()" +
                              "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                              e.Message, e);
                throw new Exception("Error in ActivityLogServiceImpl:getPaymentCancelDetails() " + e.Message, e);
            }
            logger.debug("Entering ActivityLogServiceImpl : getPaymentCancelDetails()");
            return activityLogDtos;
        }

        /// <summary>
        /// To fetch the payment cancel records from the activity log table and get the
        /// application type of the activity log dtos for displaying the details in the
        /// pdf format
        /// </summary>
        /// <param name="activityLogDtos">activityLogDtos</param>
        /// <returns>activityLogDtos</returns>
        public PermitActivityLogDto[] GetPaymentCancelRecords(PermitActivityLogDto[] activityLogDtos)
        {
            // Builds a new array instead of changing the input: each input entry with a matching
            // payment yields a fresh DTO, and entries without a payment are dropped. Example:
            // three inputs where only the second has a payment give a one-element result. An empty
            // input gives an empty array; a null input throws on Length.
            List<PermitActivityLogDto> list = new List<PermitActivityLogDto>();
            // There is no try/catch here, so an error from the payment service or the conversion
            // propagates straight to the caller.
            for (int i = 0; i < activityLogDtos.Length; i++)
            {
                // The entry's vehicle id, converted to int, is used as the key for the payment
                // lookup; one service call is made per entry.
                PaymentDto paymentDto = odowServiceLocator.getODPaymentService().getPayment(Convert.ToInt32(activityLogDtos[i].getVehId()));
                // A null payment means the entry is skipped entirely rather than copied with a
                // zero total.
                if (paymentDto != null)
                {
                    // Only the fields copied below are carried over; any other field of the source
                    // entry is left at the new DTO's default.
                    PermitActivityLogDto activityLogDto = new PermitActivityLogDto();
                    activityLogDto.setUserId(activityLogDtos[i].getUserId());
                    activityLogDto.setUserTs(activityLogDtos[i].getUserTs());
                    activityLogDto.setActivityCode(activityLogDtos[i].getActivityCode());
                    activityLogDto.setCan(activityLogDtos[i].getCan());
                    activityLogDto.setPermitCcyy(activityLogDtos[i].getPermitCcyy());
                    activityLogDto.setSupNbr(activityLogDtos[i].getSupNbr());
                    activityLogDto.setIpAddr(activityLogDtos[i].getIpAddr());
                    // Only the F, I, E and W codes are mapped to descriptions via AppTypeCodeDesc;
                    // for any other code setApplicationType is never called, so the new DTO keeps
                    // its default application type rather than the source code.
                    if (activityLogDtos[i].getApplicationType() == ODOWConstants.STRING_VALUE_F)
                    {
                        activityLogDto.setApplicationType(ODOWConstants.AppTypeCodeDesc[activityLogDtos[i].getApplicationType()]);
                    }
                    else if (activityLogDtos[i].getApplicationType() == ODOWConstants.STRING_VALUE_I)
                    {
                        activityLogDto.setApplicationType(ODOWConstants.AppTypeCodeDesc[activityLogDtos[i].getApplicationType()]);
                    }
                    else if (activityLogDtos[i].getApplicationType() == ODOWConstants.STRING_VALUE_E)
                    {
                        activityLogDto.setApplicationType(ODOWConstants.AppTypeCodeDesc[activityLogDtos[i].getApplicationType()]);
                    }
                    else if (activityLogDtos[i].getApplicationType() == ODOWConstants.STRING_VALUE_W)
                    {
                        activityLogDto.setApplicationType(ODOWConstants.AppTypeCodeDesc[activityLogDtos[i].getApplicationType()]);
                    }
                    // Total is the sum of six payment components: cash, check, credit card, wire
                    // transfer, escrow and prepay. Example: cash 10 plus credit card 25 with the
                    // rest zero gives 35.
                    activityLogDto.setTotalAmounts(paymentDto.getPayCashM() + paymentDto.getPayCheckM() + paymentDto.getPayCreditCardM() + paymentDto.getPayWireTfrM() + paymentDto.getPayEscrowM() + paymentDto.getPrepayM());
                    // Web-user flag and last-update fields are copied from the source so the new
                    // record keeps the audit data of the original log entry.
                    activityLogDto.setWebUser(activityLogDtos[i].getWebUser());
                    activityLogDto.setLastUpdTs(activityLogDtos[i].getLastUpdTs());
                    activityLogDto.setLastUpdUserid(activityLogDtos[i].getLastUpdUserid());
                    list.Add(activityLogDto);
                }
            }
            // Order of the result follows the input order, minus the skipped entries.
            return list.ToArray();
        }

        /// <summary>
        /// Update the application type as per the infomration received from the Activity Log table.
        /// </summary>
        /// <param name="activityLogDtos">activityLogDtos</param>
        /// <returns>activityLogDtos</returns>
        public PermitActivityLogDto[] setActivityLogDtos(PermitActivityLogDto[] activityLogDtos)
        {
            // Unlike GetPaymentCancelRecords this changes the given array in place and returns the
            // same reference; a null array throws on Length and an empty one is returned
            // unchanged.
            for (int i = 0; i < activityLogDtos.Length; i++)
            {
                // Each entry is checked against four AppType values in turn; the first match
                // replaces the code with its display name.
                if (activityLogDtos[i].ApplicationType == AppType.IRP)
                {
                    activityLogDtos[i].ApplicationType = "IRP";
                }
                else if (activityLogDtos[i].ApplicationType == AppType.IFTA)
                {
                    activityLogDtos[i].ApplicationType = "IFTA";
                }
                else if (activityLogDtos[i].ApplicationType == AppType.ENTERPRISE)
                {
                    activityLogDtos[i].ApplicationType = "ENTERPRISE";
                }
                else if (activityLogDtos[i].ApplicationType == AppType.OO)
                {
                    // The OO code is shown as the text ODOW rather than OO.
                    activityLogDtos[i].ApplicationType = "ODOW";
                }
            }
            // Entries whose type matched none of the four values keep their original
            // ApplicationType.
            return activityLogDtos;
        }

        /// <summary>
        /// This method gets list of all the payment cancellations
        /// </summary>
        /// <param name="fromDt">fromDt</param>
        /// <param name="toDt">toDt</param>
        /// <returns>array of PermitActivityLogDto objects</returns>
        public PermitActivityLogDto[] getAllPaymentCancelDetails(DateTime fromDt, DateTime toDt)
        {
            // Pass-through for payment cancellations of all users over a date range; the result is
            // not post-processed.
            logger.debug("Entering in ActivityLogServiceImpl.getAllPaymentCancelDetails()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("fromDt", fromDt);
            logParameters.Add("toDt", toDt);
            PermitActivityLogDto[] activityLogDtos = null;
            try
            {
                // Any DAO exception is caught below, logged with both dates and rethrown.
                activityLogDtos = activityLogDao.getAllPaymentCancelDetails(fromDt, toDt);
            }
            catch (Exception e)
            {
                // Rethrows wrapped in Exception with the DAO error as InnerException.
                logger.fatal("Exception in ActivityLogServiceImpl.getAllPaymentCancelDetails()" +
                              "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                              e.Message, e);
                throw new Exception("Exception in ActivityLogServiceImpl.getAllPaymentCancelDetails()" + e.Message, e);
            }
            logger.debug("Ending of ActivityLogServiceImpl.getAllPaymentCancelDetails()");
            return activityLogDtos;
        }

        /// <summary>
        /// This method will return the array of PermitActivityLogDto objects
        /// </summary>
        /// <returns>array of PermitActivityLogDto objects</returns>
        public PermitActivityLogDto[] getDetailsAdminOverride(string userId, DateTime fromDt, DateTime toDt)
        {
            // Fetches a user's override activities in a date range; the filter values are fixed
            // here rather than supplied by the caller.
            logger.debug("Entering ActivityLogServiceImpl : getDetailsAdminOverride()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("userId", userId);
            logParameters.Add("fromDt", fromDt);
            logParameters.Add("toDt", toDt);
            PermitActivityLogDto[] activityLogDtos = null;
            try
            {
                // The three activity strings are passed to the DAO as the set of override
                // activities to match; changing the wording here changes which log rows are
                // returned.
                activityLogDtos = activityLogDao.getDetailsAdminOverride(userId, fromDt, toDt, new string[] { "CVIEW/PRISM OVERRIDE", "AMMEND OVERRIDE", "DIMENTION/WEIGHT OVERRIDE" });
            }
            catch (Exception e)
            {
                // Logs user id and both dates, but not the fixed activity list, before rethrowing
                // wrapped in Exception.
                logger.fatal("Entering ActivityLogServiceImpl : getDetailsAdminOverride()" +
                              "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                              e.Message, e);
                throw new Exception("Error in ActivityLogServiceImpl:getDetailsAdminOverride() " + e.Message, e);
            }
            logger.debug("Entering ActivityLogServiceImpl : getDetailsAdminOverride()");
            return activityLogDtos;
        }

        /// <summary>
        /// This method returns the activitys done by the user inside the DataSet depending on the selection
        /// of the viewall record chk box
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="sortexpression"></param>
        /// <param name="direction"></param>
        /// <param name="can"></param>
        /// <param name="tin"></param>
        /// <param name="usdot"></param>
        /// <param name="accname"></param>
        /// <param name="suppno"></param>
        /// <param name="dba"></param>
        /// <param name="Vinid"></param>
        /// <param name="platenbr"></param>
        /// <param name="titlenbr"></param>
        /// <param name="qType"></param>
        /// <param name="vehstatus"></param>
        /// <param name="invoiceno"></param>
        /// <param name="isTimeOut"></param>
        /// <param name="totalCount"></param>
        /// <param name="isFirstTime"></param>
        /// <param name="viewallrecordinQueue"></param>
        /// <returns></returns>
        public DataSet getDetailsOfUserDS(int pageindex, int pagesize, string sortexpression, System.Web.UI.WebControls.SortDirection direction, int can, int tin, int usdot, string accname, short suppno, string dba, String Vinid, string platenbr, string titlenbr, string qType, String vehstatus, int invoiceno, out Boolean isTimeOut, ref int totalCount, Boolean isFirstTime, bool viewallrecordinQueue, List<string> availableQTypes, short permtiMm)
        {
            // Paged query that returns one page of activity rows as a DataSet and, on the first
            // call, the total row count through totalCount.
            logger.debug("Entering in ActivityLogServiceImpl.getDetailsOfUserDS()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("pageindex", pageindex);
            logParameters.Add("pagesize", pagesize);
            logParameters.Add("sortexpression", sortexpression);
            logParameters.Add("direction", direction);
            logParameters.Add("can", can);
            logParameters.Add("tin", tin);
            logParameters.Add("usdot", usdot);
            logParameters.Add("accname", accname);
            logParameters.Add("suppno", suppno);
            logParameters.Add("dba", dba);
            logParameters.Add("Vinid", Vinid);
            logParameters.Add("platenbr", platenbr);
            logParameters.Add("titlenbr", titlenbr);
            logParameters.Add("qType", qType);
            logParameters.Add("vehstatus", vehstatus);
            logParameters.Add("invoiceno", invoiceno);
            logParameters.Add("totalCount", totalCount);
            logParameters.Add("isFirstTime", isFirstTime);
            logParameters.Add("viewallrecordinQueue", viewallrecordinQueue);
            // The full argument list is only used to describe the call in the fatal log messages
            // below.
            logParameters.Add("availableQTypes", availableQTypes);

            // Stays null on a timeout, so a caller that sees isTimeOut true receives a null
            // DataSet.
            DataSet dsPaymentCancel = null;
            // Must be set before the try because an out parameter has to be assigned on every path
            // that returns; the timeout catch then overrides it to true.
            isTimeOut = false;
            try
            {
                // The count query runs only when the caller passes 0; a caller that keeps passing
                // back the count from the first page skips it on later pages. A value of -1 from a
                // timed-out count call is non-zero, so it would not trigger a recount.
                if (totalCount == 0)
                {
                    // The DAO receives accname and the dba and Vinid strings converted to
                    // DateTime; the other filter arguments appear only in the log.
                    totalCount = activityLogDao.getDetailsOfUserDSCount(accname, StringUtil.ConvertToDateTime(dba), StringUtil.ConvertToDateTime(Vinid));
                }
                // Sorting and paging go to the DAO; if the count succeeded and this call times
                // out, totalCount keeps the new count while the DataSet stays null.
                dsPaymentCancel = activityLogDao.getDetailsOfUserDS(accname, StringUtil.ConvertToDateTime(dba), StringUtil.ConvertToDateTime(Vinid), sortexpression, direction, pagesize, pageindex);
            }
            catch (DaoException e)
            {
                // A timeout is absorbed: it is logged, isTimeOut is set and the method returns
                // null instead of throwing.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at ActivityLogServiceImpl.getDetailsOfUserDS() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at ActivityLogServiceImpl.getDetailsOfUserDS()" +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    // Other DAO errors become BusinessException; it is not re-caught by the
                    // general catch below, since catch clauses of one try do not handle exceptions
                    // thrown from each other.
                    throw new BusinessException("Exception at ActivityLogServiceImpl.getDetailsOfUserDS() from database : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                // Any non-DAO error, such as a failed date conversion, is also logged and turned
                // into BusinessException, with the base exception's text added to the message.
                logger.fatal("Exception while fetching ActivityLogServiceImpl.getDetailsOfUserDS() " +
                            "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                            e.Message, e);
                throw new BusinessException("Exception while fetching ActivityLogServiceImpl.getDetailsOfUserDS() from database." + e.GetBaseException() + "".ToString(), e);
            }
            logger.debug("Ending of ActivityLogServiceImpl.getDetailsOfUserDS()");
            return dsPaymentCancel;
        }

        /// <summary>
        /// This method returns the activitys done by the user inside the array
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <returns></returns>
        public PermitActivityLogDto[] getDetailsOfUserDS(string userid, DateTime fromdate, DateTime todate)
        {
            // Non-paged overload: fetches all matching activities of one user as DTOs rather than
            // a DataSet.
            logger.debug("Entering in ActivityLogServiceImpl.getDetailsOfUserDS()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("userid", userid);
            logParameters.Add("fromdate", fromdate);
            logParameters.Add("todate", todate);

            // Returned as null if either DAO call times out, since the timeout branch logs without
            // throwing.
            PermitActivityLogDto[] activityLogDto = null;
            try
            {
                // The count query runs first, so its failure or timeout stops the fetch on the
                // next line.
                int totalCount = activityLogDao.getDetailsOfUserDSCount(userid, StringUtil.ConvertToDateTime(fromdate), StringUtil.ConvertToDateTime(todate));
                activityLogDto = activityLogDao.getDetailsOfUserDS(userid, StringUtil.ConvertToDateTime(fromdate), StringUtil.ConvertToDateTime(todate));
            }
            catch (DaoException e)
            {
                // Unlike the paged overload there is no flag to report a timeout; the caller only
                // sees a null result.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at ActivityLogServiceImpl.getDetailsOfUserDS() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                }
                else
                {
                    logger.fatal("Exception at ActivityLogServiceImpl.getDetailsOfUserDS()" +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    // Non-timeout DAO errors become BusinessException; the general catch below
                    // does not see it.
                    throw new BusinessException("Exception at ActivityLogServiceImpl.getDetailsOfUserDS() from database : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                // Any other error is logged and rethrown as BusinessException carrying the base
                // exception's text.
                logger.fatal("Exception while fetching ActivityLogServiceImpl.getDetailsOfUserDS() " +
                            "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                            e.Message, e);
                throw new BusinessException("Exception while fetching ActivityLogServiceImpl.getDetailsOfUserDS() from database." + e.GetBaseException() + "".ToString(), e);
            }
            logger.debug("Ending of ActivityLogServiceImpl.getDetailsOfUserDS()");
            return activityLogDto;
        }


        /// <summary>
        /// This method returns the total Count of activitys done by a user
        /// </summary>
        /// <param name="can"></param>
        /// <param name="tin"></param>
        /// <param name="usdot"></param>
        /// <param name="accname"></param>
        /// <param name="suppno"></param>
        /// <param name="dba"></param>
        /// <param name="Vinid"></param>
        /// <param name="platenbr"></param>
        /// <param name="titlenbr"></param>
        /// <param name="vehstatus"></param>
        /// <param name="invoiceno"></param>
        /// <returns></returns>
        public int getDetailsOfUserDSCount(int can, int tin, int usdot, string accname, short suppno, string dba, String Vinid, string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes, short permtiMm)
        {
            // Returns the row count of the paged activity query, using the same DAO filters as the
            // paged getDetailsOfUserDS so the two stay consistent.
            logger.debug("Entering in ActivityLogServiceImpl.getDetailsOfUserDSCount()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("can", can);
            logParameters.Add("tin", tin);
            logParameters.Add("usdot", usdot);
            logParameters.Add("accname", accname);
            logParameters.Add("suppno", suppno);
            logParameters.Add("dba", dba);
            logParameters.Add("Vinid", Vinid);
            logParameters.Add("platenbr", platenbr);
            logParameters.Add("titlenbr", titlenbr);
            logParameters.Add("vehstatus", vehstatus);
            logParameters.Add("invoiceno", invoiceno);
            logParameters.Add("viewallrecordinQueue", viewallrecordinQueue);
            // The argument list here feeds only the log text.
            logParameters.Add("availableQTypes", availableQTypes);
            // Starts at 0 but is overwritten by the DAO result or by -1 on timeout; every other
            // failure throws, so 0 is only returned when the DAO reports it.
            int iCount = 0;
            try
            {
                // Same three values as the paged query: accname plus dba and Vinid converted to
                // DateTime.
                iCount = activityLogDao.getDetailsOfUserDSCount(accname, StringUtil.ConvertToDateTime(dba), StringUtil.ConvertToDateTime(Vinid));
            }
            catch (DaoException e)
            {
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at ActivityLogServiceImpl.getDetailsOfUserDSCount() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    // -1 marks a timeout so callers can tell it apart from a genuine count of
                    // zero.
                    iCount = -1;
                }
                else
                {
                    logger.fatal("Exception at ActivityLogServiceImpl.getDetailsOfUserDSCount() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    // Non-timeout DAO errors become BusinessException and skip the general catch
                    // below.
                    throw new BusinessException("Exception at ActivityLogServiceImpl.getDetailsOfUserDSCount() : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                // Any other error, such as a failed date conversion, is logged and rethrown as
                // BusinessException.
                logger.fatal("Exception while fetching ActivityLogServiceImpl.getDetailsOfUserDSCount() " +
                            "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                            e.Message, e);
                throw new BusinessException("Exception while fetching ActivityLogServiceImpl.getDetailsOfUserDSCount() from database." + e.GetBaseException() + "".ToString(), e);
            }
            logger.debug("Ending of ActivityLogServiceImpl.getDetailsOfUserDSCount()");
            return iCount;
        }

        /// <summary>
        /// This method returns the activitys done by the user inside the DataSet depending on the selection
        /// of the viewall record chk box
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="sortexpression"></param>
        /// <param name="direction"></param>
        /// <param name="can"></param>
        /// <param name="tin"></param>
        /// <param name="usdot"></param>
        /// <param name="accname"></param>
        /// <param name="suppno"></param>
        /// <param name="dba"></param>
        /// <param name="Vinid"></param>
        /// <param name="platenbr"></param>
        /// <param name="titlenbr"></param>
        /// <param name="qType"></param>
        /// <param name="vehstatus"></param>
        /// <param name="invoiceno"></param>
        /// <param name="isTimeOut"></param>
        /// <param name="totalCount"></param>
        /// <param name="isFirstTime"></param>
        /// <param name="viewallrecordinQueue"></param>
        /// <returns></returns>
        public DataSet getDetailsOfPaymentCancellationDS(int pageindex, int pagesize, string sortexpression,
            System.Web.UI.WebControls.SortDirection direction, int can, int tin, int usdot, string accname, short suppno, string dba,
            String Vinid, string platenbr, string titlenbr, string qType, String vehstatus, int invoiceno, out Boolean isTimeOut, ref int totalCount, Boolean isFirstTime, bool viewallrecordinQueue, List<string> availableQTypes, short permtiMm)
        {
            // Paged payment-cancellation query with the same shape and rules as the paged
            // getDetailsOfUserDS, but calling the payment-cancellation DAO methods.
            logger.debug("Entering in ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("pageindex", pageindex);
            logParameters.Add("pagesize", pagesize);
            logParameters.Add("sortexpression", sortexpression);
            logParameters.Add("direction", direction);
            logParameters.Add("can", can);
            logParameters.Add("tin", tin);
            logParameters.Add("usdot", usdot);
            logParameters.Add("accname", accname);
            logParameters.Add("suppno", suppno);
            logParameters.Add("dba", dba);
            logParameters.Add("Vinid", Vinid);
            logParameters.Add("platenbr", platenbr);
            logParameters.Add("titlenbr", titlenbr);
            logParameters.Add("qType", qType);
            logParameters.Add("vehstatus", vehstatus);
            logParameters.Add("invoiceno", invoiceno);
            logParameters.Add("totalCount", totalCount);
            logParameters.Add("isFirstTime", isFirstTime);
            logParameters.Add("viewallrecordinQueue", viewallrecordinQueue);
            logParameters.Add("availableQTypes", availableQTypes);
            // Stays null on a timeout, which the caller detects through isTimeOut.
            DataSet dsPaymentCancel = null;
            // Assigned before the try so the out parameter is set on every return path.
            isTimeOut = false;
            try
            {
                // The count is fetched only when the caller passes 0; on later pages the passed-in
                // count is kept. A -1 from a timed-out count call does not trigger a recount.
                if (totalCount == 0)
                {
                    // accname and the dba and Vinid values converted to DateTime are the filters
                    // the DAO receives, matching the count method below.
                    totalCount = activityLogDao.getDetailsOfPaymentCancellationDSCount(accname, StringUtil.ConvertToDateTime(dba), StringUtil.ConvertToDateTime(Vinid));
                }
                // If this call times out after the count succeeded, totalCount holds the new count
                // while the returned DataSet is null.
                dsPaymentCancel = activityLogDao.getDetailsOfPaymentCancellationDS(accname, StringUtil.ConvertToDateTime(dba), StringUtil.ConvertToDateTime(Vinid), sortexpression, direction, pagesize, pageindex);
            }
            catch (DaoException e)
            {
                // A timeout is logged and reported through isTimeOut instead of being thrown.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    // Other DAO errors are wrapped in BusinessException; the general catch below
                    // does not catch this rethrow.
                    throw new BusinessException("Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS() from database : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                // Non-DAO errors are logged and rethrown as BusinessException with the base
                // exception's text.
                logger.fatal("Exception while fetching ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS() " +
                            "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                            e.Message, e);
                throw new BusinessException("Exception while fetching ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS() from database." + e.GetBaseException() + "".ToString(), e);
            }
            logger.debug("Ending of ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS()");
            return dsPaymentCancel;
        }

        /// <summary>
        /// This method returns the total Count of Payment cancellations done by a user
        /// </summary>
        /// <param name="can"></param>
        /// <param name="tin"></param>
        /// <param name="usdot"></param>
        /// <param name="accname"></param>
        /// <param name="suppno"></param>
        /// <param name="dba"></param>
        /// <param name="Vinid"></param>
        /// <param name="platenbr"></param>
        /// <param name="titlenbr"></param>
        /// <param name="vehstatus"></param>
        /// <param name="invoiceno"></param>
        /// <returns></returns>
        public int getDetailsOfPaymentCancellationDSCount(int can, int tin, int usdot, string accname, short suppno, string dba, String Vinid, string platenbr,
                     string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes, short permitMm)
        {
            // Count for the paged payment-cancellation query, using the same three DAO filters so
            // the page count agrees with the pages.
            logger.debug("Entering in ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("can", can);
            logParameters.Add("tin", tin);
            logParameters.Add("usdot", usdot);
            logParameters.Add("accname", accname);
            logParameters.Add("suppno", suppno);
            logParameters.Add("dba", dba);
            logParameters.Add("Vinid", Vinid);
            logParameters.Add("platenbr", platenbr);
            logParameters.Add("titlenbr", titlenbr);
            logParameters.Add("vehstatus", vehstatus);
            logParameters.Add("invoiceno", invoiceno);
            logParameters.Add("viewallrecordinQueue", viewallrecordinQueue);
            logParameters.Add("availableQTypes", availableQTypes);
            // Overwritten by the DAO result or by -1 on timeout; other failures throw.
            int iCount = 0;
            try
            {
                // accname plus dba and Vinid converted to DateTime, exactly as in
                // getDetailsOfPaymentCancellationDS.
                iCount = activityLogDao.getDetailsOfPaymentCancellationDSCount(accname, StringUtil.ConvertToDateTime(dba), StringUtil.ConvertToDateTime(Vinid));
            }
            catch (DaoException e)
            {
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    // -1 separates a timeout from a real zero count.
                    iCount = -1;
                }
                else
                {
                    logger.fatal("Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    // Non-timeout DAO errors become BusinessException and are not re-caught below.
                    throw new BusinessException("Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount() : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                // Any other error is logged and rethrown as BusinessException.
                logger.fatal("Exception while fetching ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount() " +
                            "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                            e.Message, e);
                throw new BusinessException("Exception while fetching ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount() from database." + e.GetBaseException() + "".ToString(), e);
            }
            logger.debug("Ending of ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount()");
            return iCount;
        }

        /// <summary>
        /// This method gets list of all the payment cancellations for that user those
        /// have happened within the specified from date and to date.
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <returns></returns>
        public PermitActivityLogDto[] getDetailsOfPaymentCancellationDS(string userid, DateTime fromdate, DateTime todate)
        {
            // Non-paged payment-cancellation fetch for one user that also fills in payment totals
            // and type descriptions on the returned DTOs.
            logger.debug("Entering in ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("userid", userid);
            logParameters.Add("fromdate", fromdate);
            logParameters.Add("todate", todate);

            // Null is returned if either DAO call times out, since that branch logs without
            // throwing.
            PermitActivityLogDto[] activityLogDto = null;
            try
            {
                // Count query runs first; a timeout here skips the fetch and the payment step.
                int totalCount = activityLogDao.getDetailsOfPaymentCancellationDSCount(userid, StringUtil.ConvertToDateTime(fromdate), StringUtil.ConvertToDateTime(todate));
                // The array is then enriched in place by setPaymentAmount; if the DAO returned
                // null, Length inside setPaymentAmount throws and the general catch wraps that in
                // BusinessException.
                activityLogDto = activityLogDao.getDetailsOfPaymentCancellationDS(userid, StringUtil.ConvertToDateTime(fromdate), StringUtil.ConvertToDateTime(todate));
                // If there is no matching payment created in PAYMENT table, skip to populate that for payment cancellation report.
                setPaymentAmount(activityLogDto);
            }
            catch (DaoException e)
            {
                // A timeout from either DAO call is logged only; the caller sees a null result and
                // no exception.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                }
                else
                {
                    logger.fatal("Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    // Non-timeout DAO errors become BusinessException; the general catch does not
                    // handle this rethrow.
                    throw new BusinessException("Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS() from database : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                // Errors from the payment service during setPaymentAmount also reach this catch
                // and become BusinessException.
                logger.fatal("Exception while fetching ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS() " +
                            "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                            e.Message, e);
                throw new BusinessException("Exception while fetching ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS() from database." + e.GetBaseException() + "".ToString(), e);
            }
            logger.debug("Ending of ActivityLogServiceImpl.getDetailsOfPaymentCancellationDS()");
            return activityLogDto;
        }

        /// <summary>
        /// Enriches the given array in place: entries with a payment get a type description and a
        /// total, and entries without one are left untouched rather than removed, unlike
        /// GetPaymentCancelRecords.
        /// </summary>
        private void setPaymentAmount(PermitActivityLogDto[] activityLogDtos)
        {
            for (int i = 0; i < activityLogDtos.Length; i++)
            {
                // One payment-service call per entry, keyed by the entry's vehicle id converted to
                // int.
                PaymentDto paymentDto = odowServiceLocator.getODPaymentService().getPayment(Convert.ToInt32(activityLogDtos[i].getVehId()));
                if (paymentDto != null)
                {
                    // The code is checked case-insensitively against F, I, W and E; only then is
                    // it replaced by its description, so any other code stays as stored.
                    if (StringUtil.equalsIgnoreCaseOr(activityLogDtos[i].getApplicationType(), ODOWConstants.STRING_VALUE_F, ODOWConstants.STRING_VALUE_I, ODOWConstants.STRING_VALUE_W, ODOWConstants.STRING_VALUE_E))
                    {
                        // The lookup uses the entry's current value as the key, so this step
                        // replaces the code with its description text.
                        activityLogDtos[i].setApplicationType(ODOWConstants.AppTypeCodeDesc[activityLogDtos[i].getApplicationType()]);
                    }
                    // Total is the sum of the six payment components: cash, check, credit card,
                    // wire transfer, escrow and prepay.
                    activityLogDtos[i].setTotalAmounts(paymentDto.getPayCashM() + paymentDto.getPayCheckM() + paymentDto.getPayCreditCardM() + paymentDto.getPayWireTfrM() + paymentDto.getPayEscrowM() + paymentDto.getPrepayM());
                }
            }
        }

        /// <summary>
        /// This method returns the total Count of Payment cancellations done by a user
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <returns></returns>
        public int getDetailsOfPaymentCancellationDSCount(string userid, DateTime fromdate, DateTime todate)
        {
            // Count of one user's payment cancellations in a date range, using the same DAO count
            // as the non-paged fetch above.
            logger.debug("Entering in ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("userid", userid);
            logParameters.Add("fromdate", fromdate);
            logParameters.Add("todate", todate);
            // Overwritten by the DAO result or by -1 on timeout; other failures throw.
            int iCount = 0;
            try
            {
                // Both dates pass through StringUtil.ConvertToDateTime before reaching the DAO, as
                // in the matching fetch.
                iCount = activityLogDao.getDetailsOfPaymentCancellationDSCount(userid, StringUtil.ConvertToDateTime(fromdate), StringUtil.ConvertToDateTime(todate));
            }
            catch (DaoException e)
            {
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    // -1 marks a timeout so it is not mistaken for zero cancellations.
                    iCount = -1;
                }
                else
                {
                    logger.fatal("Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount() " +
                               "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                               e.Message, e);
                    // Non-timeout DAO errors become BusinessException and skip the general catch.
                    throw new BusinessException("Exception at ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount() : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                // Any other error is logged and rethrown as BusinessException with the base
                // exception's text.
                logger.fatal("Exception while fetching ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount() " +
                            "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                            e.Message, e);
                throw new BusinessException("Exception while fetching ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount() from database." + e.GetBaseException() + "".ToString(), e);
            }
            logger.debug("Ending of ActivityLogServiceImpl.getDetailsOfPaymentCancellationDSCount()");
            return iCount;
        }

        /// <summary>
        /// This method gets list of all the Activities for permit/sticker definition
        /// </summary>
        /// <param name="activityCode">activityCode</param>
        /// <param name="fromDate">fromDate</param>
        /// <param name="ToDate">ToDate</param>
        /// <returns></returns>
        public List<PermitActivityLogDto> getActivityLogDtoForPermitDefinition(string activityCode, DateTime fromDate, DateTime ToDate)
        {

            // Pass-through returning the activities for one activity code in a date range as a
            // list rather than an array.
            logger.debug("Entering in ActivityLogServiceImpl.getActivityLogDtoForPermitDefinition()");
            Dictionary<String, Object> logParameters = new Dictionary<String, Object>();
            logParameters.Add("activityCode", activityCode);
            logParameters.Add("fromDate", fromDate);
            logParameters.Add("ToDate", ToDate);

            // The empty list is replaced by the DAO's result; since every failure throws, this
            // empty list is never what the caller receives.
            List<PermitActivityLogDto> activityLogDtos = new List<PermitActivityLogDto>();

            try
            {
                // Whatever the DAO returns, including null, is handed back unchanged.
                activityLogDtos = activityLogDao.getActivityLogDtoForPermitDefinition(activityCode, fromDate, ToDate);

            }
            catch (Exception e)
            {
                // There is no separate DaoException branch, so timeouts here are thrown as
                // BusinessException like any other error.
                logger.fatal("Exception while fetching ActivityLogServiceImpl.getActivityLogDtoForPermitDefinition() " +
                            "-Data[" + StringUtil.GiveStringOfParas(logParameters) + "]" +
                            e.Message, e);
                throw new BusinessException("Exception while fetching ActivityLogServiceImpl.getActivityLogDtoForPermitDefinition() from database." + e.GetBaseException() + "".ToString(), e);
            }
            logger.debug("Ending of ActivityLogServiceImpl.getActivityLogDtoForPermitDefinition()");
            return activityLogDtos;
        }

    }
}
