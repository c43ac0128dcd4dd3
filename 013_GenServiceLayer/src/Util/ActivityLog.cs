/*
 * Records user activity rows by filling an ActivityLogDto from the caller's arguments and passing
 * it on. The first overload and the batch overload pass it to the activity-log service; the others
 * write it straight through the DAO from GenDaoFactory. The short overloads fill missing vehicle
 * or permit fields with 0 or "" and forward to a fuller overload, so one call can pass through two
 * or three methods, each with its own try/catch. The overloads that write through the DAO share
 * one static last timestamp, guarded by a lock, to space user timestamps apart. Each method logs
 * its start and end at debug level, and on failure writes a fatal entry and throws a new
 * Exception.
 */
#region using

using System;
using System.Collections.Generic;
using GenDataLayer.Dao;
using GenDataLayer.Dao.Sql;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.service;

#endregion

namespace GenServiceLayer.Util
{
    /// <summary>
    /// Activity Log- Log the activities in the Database
    /// </summary>

    public class ActivityLog
    {
        #region Local Members

        /// <summary>
        /// Shared by every instance and overload; each message names the method that wrote it.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(ActivityLog));
        /// <summary>
        /// Last user timestamp handed out by any instance in this process; it starts at class load
        /// time and only the timestamp loops move it forward.
        /// </summary>
        private static DateTime lastUserTimeStamp = DateTime.Now;
        /// <summary>
        /// Dedicated lock object, so the read, compare and write of lastUserTimeStamp happen as one
        /// step across threads.
        /// </summary>
        private static readonly object lastUserTimeStampLock = new object();

        #endregion Local Members

        #region Methods


        /// <summary>
        /// adds activity to the log.
        /// </summary>
        public void addActivityToLog(Char logMode,
                                      String userId,
                                      String officeID,
                                      String workStationID,
                                      String remoteAddr,
                                      String activityCode,
                                      Int32 accountNumber,
                                      Int32 fleetNumber,
                                      Int32 fltExpCcYy,
                                      Int32 fltExpMm,
                                      Int32 supplementNumber,
                                      String fuelType,
                                      Int32 vehicleNumber,
                                      String activityDetail)
        {
            // This overload sets no user timestamp or last-update fields itself. It passes the DTO
            // and a SessionContext built from the arguments to
            // ActivityLogService.setActivityLogService. Rows that arrive here through the shorter
            // overloads carry an empty activityDetail.
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                ActivityLogDto activityLogDto = new ActivityLogDto();
                activityLogDto.setUserId(userId);
                activityLogDto.setIpAddress(remoteAddr);
                // logMode is stored in the DTO as a one-character app type string and is also
                // passed to the service as its own argument.
                activityLogDto.setAppType(Convert.ToString(logMode));
                activityLogDto.setActivityCode(activityCode);
                activityLogDto.setAccountNbr(accountNumber);
                activityLogDto.setFltNbr(fleetNumber);
                activityLogDto.setFltExpCcYy(fltExpCcYy);
                activityLogDto.setFltExpMm(fltExpMm);
                activityLogDto.setSuppNbr(supplementNumber);
                activityLogDto.setFuelType(fuelType);
                activityLogDto.setVehicleNbr(vehicleNumber);
                activityLogDto.setOfficeId(officeID);
                activityLogDto.setWorkStationId(workStationID);
                activityLogDto.ActivityDetails = activityDetail;
                // The web-user flag is "N" when Authenticator reports an internal user and "Y"
                // otherwise.
                if (Authenticator.IsInternal())
                {
                    activityLogDto.setWebUser("N");
                }
                else
                {
                    activityLogDto.setWebUser("Y");
                }

                ActivityLogService activityLogService = GenServiceFactory.getActivityLogService();
                // A new SessionContext is built from the arguments rather than taken from the
                // current session, so the service sees exactly the ids passed in.
                SessionContext context = new SessionContext();
                context.UserId = userId;
                context.WorkstationId = workStationID;
                context.OfficeId = officeID;
                // The casts to Int16 keep only the low 16 bits unless the build turns on overflow
                // checking, so a fleet or supplement number above 32767 would not reach the
                // context unchanged.
                context.setFleetNumber((Int16)fleetNumber);
                context.setFleetExpMm((Int16)fltExpMm);
                context.setFleetExpCcYy((Int16)fltExpCcYy);
                context.setSupplementNbr((Int16)supplementNumber);

                activityLogService.setActivityLogService(logMode, activityLogDto, context);

            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + ex.Message);
                // The original exception stays as InnerException and its message is copied into
                // the new one. A failure that passes through forwarding overloads therefore gets
                // the prefix once per level, e.g. three times for the six-argument overload, along
                // with three fatal log entries.
                throw new Exception("Error in ActivityLog.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }



        //This method will insert activity logs for batch process.
        public void addActivityToLogForBatchProcess(Char logMode,
                                      String userId,
                                      String officeID,
                                      String workStationID,
                                      String remoteAddr,
                                      String activityCode,
                                      Int32 accountNumber,
                                      Int32 fleetNumber,
                                      Int32 fltExpCcYy,
                                      Int32 fltExpMm,
                                      Int32 supplementNumber,
                                      String fuelType,
                                      Int32 vehicleNumber)
        {
            // Fills the DTO the same way as the first overload but without activity details, and
            // the service gets only logMode, the DTO and userId, with no SessionContext.
            Applogger.debug("Start of ActivityLog.addActivityToLogForBatchProcess()");
            try
            {
                ActivityLogDto activityLogDto = new ActivityLogDto();
                activityLogDto.setUserId(userId);
                activityLogDto.setIpAddress(remoteAddr);
                activityLogDto.setAppType(Convert.ToString(logMode));
                activityLogDto.setActivityCode(activityCode);
                activityLogDto.setAccountNbr(accountNumber);
                activityLogDto.setFltNbr(fleetNumber);
                activityLogDto.setFltExpCcYy(fltExpCcYy);
                activityLogDto.setFltExpMm(fltExpMm);
                activityLogDto.setSuppNbr(supplementNumber);
                activityLogDto.setFuelType(fuelType);
                activityLogDto.setVehicleNbr(vehicleNumber);
                activityLogDto.setOfficeId(officeID);
                activityLogDto.setWorkStationId(workStationID);

                // The batch user id is checked first, so batch rows are flagged "N" whatever
                // Authenticator.IsInternal returns.
                if (userId == ODOWConstants.UserId.BatchProcess)
                {
                    activityLogDto.setWebUser("N");
                }
                else if (Authenticator.IsInternal())
                {
                    activityLogDto.setWebUser("N");
                }
                else
                {
                    activityLogDto.setWebUser("Y");
                }

                ActivityLogService activityLogService = GenServiceFactory.getActivityLogService();

                activityLogService.setActivityLogServiceForBatchProcess(logMode, activityLogDto, userId);

            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLogForBatchProcess() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.addActivityToLogForBatchProcess():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLogForBatchProcess()");
        }



        /// <summary>
        /// adds activity to the log.
        /// </summary>
        public void addActivityToLog(Char logMode,
                                     String userId,
                                     String officeID,
                                     String workStationID,
                                     String remoteAddr,
                                     String activityCode,
                                     Int32 accountNumber,
                                     Int32 fleetNumber,
                                     Int32 fltExpCcYy,
                                     Int32 fltExpMm,
                                     Int32 supplementNumber,
                                     String fuelType,
                                     Int32 vehicleNumber,
                                     Boolean isInternal)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                ActivityLogDto activityLogDto = new ActivityLogDto();
                // Timestamp spacing: if now is within 4 ms of the last stamp, it is pushed forward
                // in 4 ms steps until it lies more than 4 ms past it. Example: last stamp 12.000 s
                // and now 12.002 s; 12.002 is not past 12.004, so it becomes 12.006, which is, and
                // 12.006 is stored as the new last stamp.
                DateTime currentTime = DateTime.Now;
                lock (lastUserTimeStampLock)
                {
                    while (currentTime <= lastUserTimeStamp.AddMilliseconds(4))
                    {
                        currentTime = currentTime.AddMilliseconds(4);
                    }
                    // The shared static field is read and updated under a lock, so two concurrent
                    // requests cannot produce equal stamps.
                    lastUserTimeStamp = currentTime;
                }
                activityLogDto.setUserId(userId);
                activityLogDto.setIpAddress(remoteAddr);
                activityLogDto.setAppType(Convert.ToString(logMode));
                activityLogDto.setActivityCode(activityCode);
                activityLogDto.setAccountNbr(accountNumber);
                activityLogDto.setFltNbr(fleetNumber);
                activityLogDto.setFltExpCcYy(fltExpCcYy);
                activityLogDto.setFltExpMm(fltExpMm);
                activityLogDto.setSuppNbr(supplementNumber);
                activityLogDto.setFuelType(fuelType);
                activityLogDto.setVehicleNbr(vehicleNumber);
                activityLogDto.setLastUpdUserId(userId);
                // FromDate, ToDate and LastUpdTs each read the clock again, so they can differ
                // slightly from each other and from the spaced currentTime.
                activityLogDto.setFromDate(DateTime.Now);
                activityLogDto.setToDate(DateTime.Now);
                activityLogDto.setLastUpdTs(DateTime.Now);
                // Only the user timestamp gets the spaced value, so within this process it is the
                // field that lies more than 4 ms after the previous stamp.
                activityLogDto.setUserTimeStamp(currentTime);
                activityLogDto.setOfficeId(officeID);
                activityLogDto.setWorkStationId(workStationID);

                // Unlike the first overload, this one takes the internal flag from the caller, not
                // from Authenticator.
                if (isInternal)
                {
                    activityLogDto.setWebUser("N");
                }
                else
                {
                    activityLogDto.setWebUser("Y");
                }

                // This path writes straight through the DAO and does not go through
                // ActivityLogService.
                ActivityLogDao activityLogDao = GenDaoFactory.getActivityLogDao();
                activityLogDao.addActivityToLog(logMode, activityLogDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }

        //overloaded methods to create an activity, these methods don't have all the parameters,those can be called when you are creating an 
        //activity for non-vehicle module screens like settings etc.

        public void addActivityToLog(Char logMode,
                                     String userId,
                                     String officeID,
                                     String workStationID,
                                     String remoteAddr,
                                     String activityCode)
        {
            // Form for screens without vehicle data: account, fleet, supplement and vehicle
            // numbers go in as 0 and fuel type as "", through the thirteen-argument overload.
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode,
                                    userId,
                                    officeID,
                                    workStationID,
                                    remoteAddr,
                                    activityCode,
                                    0, //account no.
                                    0, //fleet no
                                    0, //fleet Exp ccyy
                                    0, //fleet Exp mm
                                    0, //supplement no
                                    "", //fuelType
                                    0); //vehicle no
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }

        /// <summary>
        /// Thirteen-argument form. It appends "" as activityDetail, so the call binds to the
        /// overload taking a String detail and goes through ActivityLogService, not to the one
        /// taking Boolean isInternal.
        /// </summary>
        public void addActivityToLog(Char logMode,
                                     String userId,
                                     String officeID,
                                     String workStationID,
                                     String remoteAddr,
                                     String activityCode,
                                     Int32 accountNumber,
                                     Int32 fleetNumber,
                                     Int32 fltExpCcYy,
                                     Int32 fltExpMm,
                                     Int32 supplementNumber,
                                     String fuelType,
                                     Int32 vehicleNumber)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode,
                                    userId,
                                    officeID,
                                    workStationID,
                                    remoteAddr,
                                    activityCode,
                                    accountNumber,
                                    fleetNumber,
                                    fltExpCcYy,
                                    fltExpMm,
                                    supplementNumber,
                                    fuelType,
                                    vehicleNumber,"");
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }

        /// <summary>
        /// Account-only form; every fleet and vehicle field is given a zero value before the call
        /// goes to the thirteen-argument overload.
        /// </summary>
        public void addActivityToLog(Char logMode,
                                     String userId,
                                     String officeID,
                                     String workStationID,
                                     String remoteAddr,
                                     String activityCode,
                                     Int32 accountNumber)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode,
                                    userId,
                                    officeID,
                                    workStationID,
                                    remoteAddr,
                                    activityCode,
                                    accountNumber,
                                    0, //fleet no
                                    0, //fleet Exp ccyy
                                    0, //fleet Exp mm
                                    0, //supplement no
                                    "", //fuelType
                                    0); //vehicle no
                
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }

        /// <summary>
        /// Account and fleet form; supplement and vehicle numbers become 0 and fuel type "".
        /// </summary>
        public void addActivityToLog(Char logMode,
                                    String userId,
                                    String officeID,
                                    String workStationID,
                                    String remoteAddr,
                                    String activityCode,
                                    Int32 accountNumber,
                                    Int32 fleetNumber,
                                    Int32 fltExpCcYy,
                                    Int32 fltExpMm)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode,
                                    userId,
                                    officeID,
                                    workStationID,
                                    remoteAddr,
                                    activityCode,
                                    accountNumber,
                                    fleetNumber,
                                    fltExpCcYy,
                                    fltExpMm,
                                    0, //supplement no
                                    "", //fuelType
                                    0); //vehicle no
                
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }

        /// <summary>
        /// Keeps the supplement number as well; only fuel type and vehicle number are defaulted
        /// before the thirteen-argument overload is called.
        /// </summary>
        public void addActivityToLog(Char logMode,
                                    String userId,
                                    String officeID,
                                    String workStationID,
                                    String remoteAddr,
                                    String activityCode,
                                    Int32 accountNumber,
                                    Int32 fleetNumber,
                                    Int32 fltExpCcYy,
                                    Int32 fltExpMm,
                                    Int32 supplementNumber)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode,
                                    userId,
                                    officeID,
                                    workStationID,
                                    remoteAddr,
                                    activityCode,
                                    accountNumber,
                                    fleetNumber,
                                    fltExpCcYy,
                                    fltExpMm,
                                    supplementNumber,
                                    "", //fuelType
                                    0); //vehicle no
                
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }

        /// <summary>
        /// Permit form without keys or a financial transaction: it forwards to the twenty-argument
        /// overload with financialTrans 0 and an empty key name and key index.
        /// </summary>
        public void addActivityToLog(Char logMode,
                                    String userId,
                                    String officeID,
                                    String workStationID,
                                    String remoteAddr,
                                    String activityCode,
                                    Int32 accountNumber,
                                    Int32 supplementNumber,
                                    String permitcode,
                                    Int16 permitYear,
                                    Int32 permitSequenceNbr,
                                    Int32 sequenceNbr,
                                    Int32 applicationNbr,
                                    String permitNbr,
                                    String permitcatagery,
                                    String activityDetails,
                                    Int16 permitMm)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode,
                        userId,
                        officeID,
                        workStationID,
                        remoteAddr,
                        activityCode,
                        accountNumber,
                        supplementNumber,
                        permitcode,
                        permitYear,
                        permitSequenceNbr,
                        sequenceNbr,
                        applicationNbr,
                        permitNbr,
                        permitcatagery,
                        activityDetails,
                        permitMm,
                        0,"","");                
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }

        /// <summary>
        /// Permit form with keys: financialTrans is fixed at 0 and keyValue is passed on as the key
        /// name.
        /// </summary>
        public void addActivityToLog(Char logMode,
                                     String userId,
                                     String officeID,
                                     String workStationID,
                                     String remoteAddr,
                                     String activityCode,
                                     Int32 accountNumber,
                                     Int32 supplementNumber,
                                     String permitcode,
                                     Int16 permitYear,
                                     Int32 permitSequenceNbr,
                                     Int32 sequenceNbr,
                                     Int32 applicationNbr,
                                     String permitNbr,
                                     String permitcatagery,
                                     String activityDetails,
                                     Int16 permitMm,
                                     String keyValue,
                                     String keyIndex)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode,
                        userId,
                        officeID,
                        workStationID,
                        remoteAddr,
                        activityCode,
                        accountNumber,
                        supplementNumber,
                        permitcode,
                        permitYear,
                        permitSequenceNbr,
                        sequenceNbr,
                        applicationNbr,
                        permitNbr,
                        permitcatagery,
                        activityDetails,
                        permitMm,
                        0, keyValue, keyIndex);
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }

        public void addActivityToLog(Char logMode,
                                    String userId,
                                    String officeID,
                                    String workStationID,
                                    String remoteAddr,
                                    String activityCode,
                                    Int32 accountNumber,
                                    Int32 supplementNumber,
                                    String permitcode,
                                    Int16 permitYear,
                                    Int32 permitSequenceNbr,
                                    Int32 sequenceNbr,
                                    Int32 applicationNbr,
                                    String permitNbr,
                                    String permitcatagery,
                                    String activityDetails,
                                    Int16 permitMm,
                                    Int32 financialTrans)
        {
            // Unlike the other forwarding overloads, this one has no try/catch or debug logging of
            // its own. Failures surface with the single prefix added by the twenty-argument
            // overload.
            addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, supplementNumber, permitcode, permitYear, permitSequenceNbr, sequenceNbr, applicationNbr, permitNbr, permitcatagery, activityDetails, permitMm, financialTrans, "", "");
        }

        /// <summary>
        /// Writes permit activities. The fleet fields, fuel type and vehicle number get fixed empty
        /// values, and the permit fields and keys come from the arguments. A user-activity uid is
        /// fetched before the row is written through the DAO.
        /// </summary>
        public void addActivityToLog(Char logMode,
                                     String userId,
                                     String officeID,
                                     String workStationID,
                                     String remoteAddr,
                                     String activityCode,
                                     Int32 accountNumber,
                                     Int32 supplementNumber,
                                     String permitcode,
                                     Int16 permitYear,
                                     Int32 permitSequenceNbr,
                                     Int32 sequenceNbr,
                                     Int32 applicationNbr,
                                     String permitNbr,
                                     String permitcatagery,
                                     String activityDetails,
                                     Int16 permitMm,
                                     Int32 financialTrans,
                                     String keyName,
                                     String keyIndex)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                ActivityLogDto activityLogDto = new ActivityLogDto();
                DateTime currentTime = DateTime.Now;
                // Created directly rather than through GenDaoFactory, and used only to get the
                // next user-activity uid.
                ActivityLogDaoSql activityLogDaoObject = new ActivityLogDaoSql();
                // Uses the same shared last stamp as the vehicle overloads, so permit rows and
                // vehicle rows are spaced against each other.
                lock (lastUserTimeStampLock)
                {
                    while (currentTime <= lastUserTimeStamp.AddMilliseconds(4))
                    {
                        currentTime = currentTime.AddMilliseconds(4);
                    }
                    lastUserTimeStamp = currentTime;
                }
                activityLogDto.setUserId(userId);
                activityLogDto.setIpAddress(remoteAddr);
                activityLogDto.setAppType(Convert.ToString(logMode));
                activityLogDto.setActivityCode(activityCode);
                activityLogDto.setAccountNbr(accountNumber);
                // No parameter feeds the fleet, fuel or vehicle setters; FromDate and ToDate are
                // not set on this path.
                activityLogDto.setFltNbr(0);
                activityLogDto.setFltExpCcYy(0);
                activityLogDto.setFltExpMm(0);
                activityLogDto.setSuppNbr(supplementNumber);
                activityLogDto.setFuelType("");
                activityLogDto.setVehicleNbr(0);
                activityLogDto.setLastUpdUserId(userId);
                activityLogDto.setLastUpdTs(DateTime.Now);
                activityLogDto.setUserTimeStamp(currentTime);
                activityLogDto.setOfficeId(officeID);
                activityLogDto.setWorkStationId(workStationID);
                activityLogDto.PermitCode = permitcode;
                activityLogDto.PermitYear = permitYear;
                activityLogDto.SequenceNbr = sequenceNbr;
                activityLogDto.PermitSequenceNbr = permitSequenceNbr;
                activityLogDto.ApplicationNbr = applicationNbr;
                activityLogDto.PermitNbr = permitNbr;
                activityLogDto.PermitCatagery = permitcatagery;
                activityLogDto.ActivityDetails = activityDetails;
                activityLogDto.PermitMm = permitMm;
                // The VehicleNbr property is given financialTrans, so the financial transaction
                // number travels in the DTO's vehicle-number field.
                activityLogDto.VehicleNbr = financialTrans;
                activityLogDto.KeyName = keyName;
                activityLogDto.KeyIndex = keyIndex;
                // The uid lookup runs inside the try, so if it fails nothing is inserted and the
                // error is wrapped like any other.
                activityLogDto.UserActivityUid = activityLogDaoObject.getUserActivityUid();

                // Here the web-user flag again comes from Authenticator, not from a parameter.
                if (Authenticator.IsInternal())
                {
                    activityLogDto.setWebUser("N");
                }
                else
                {
                    activityLogDto.setWebUser("Y");
                }

                ActivityLogDao activityLogDao = GenDaoFactory.getActivityLogDao();
                activityLogDao.addActivityToLog(logMode, activityLogDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }
        /// <summary>
        /// Passes the caller's DTO unchanged to the DAO update, so which row changes depends
        /// entirely on the fields the caller has set.
        /// </summary>
        public void updateMcsUserActivity(ActivityLogDto activityLogDto)
        {
            Applogger.debug("Start of ActivityLog.updateMcsUserActivity()");
            try
            {
                ActivityLogDao activityLogDao = GenDaoFactory.getActivityLogDao();
                activityLogDao.updateMcsUserActivity(activityLogDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.updateMcsUserActivity() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.updateMcsUserActivity():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.updateMcsUserActivity()");
        }

        /// <summary>
        /// The query filters go straight to the DAO, and the result is whatever list the DAO
        /// returns.
        /// </summary>
        public List<ActivityLogDto> getMcsUserActivity(int accountNumber, string appNbr, string activityCode, int invId, int payRefId)
        {
            Applogger.debug("Start of ActivityLog.getMcsUserActivity()");
            // The DAO result replaces this empty list on success, and the list is never returned
            // on failure because the catch rethrows.
            List<ActivityLogDto> activityList=new List<ActivityLogDto>();
            try
            {
                activityList = GenDaoFactory.getActivityLogDao().getMcsUserActivity(accountNumber, appNbr, activityCode, invId, payRefId);
                 
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.getMcsUserActivity() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.getMcsUserActivity():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.getMcsUserActivity()");
            return activityList;
        }
        /// <summary>
        /// adds activity to the log.
        /// </summary>
        public void addActivityToLog(Char logMode,
                                     String userId,
                                     String remoteAddr,
                                     String activityCode,
                                     Int32 accountNumber,
                                     Int32 fleetNumber,
                                     Int32 fltExpCcYy,
                                     Int32 fltExpMm,
                                     Int32 supplementNumber,
                                     String fuelType,
                                     Int32 vehicleNumber,
                                     Boolean isInternal,
                                     SessionContext context)
        {
            // Context form: it reads office and workstation ids from the supplied SessionContext
            // instead of separate arguments, takes the internal flag from the caller, and writes
            // through the DAO.
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                ActivityLogDto activityLogDto = new ActivityLogDto();
                DateTime currentTime = DateTime.Now;
                // Same 4 ms spacing as the other overloads, on the shared last stamp.
                lock (lastUserTimeStampLock)
                {
                    while (currentTime <= lastUserTimeStamp.AddMilliseconds(4))
                    {
                        currentTime = currentTime.AddMilliseconds(4);
                    }
                    lastUserTimeStamp = currentTime;
                }
                activityLogDto.setUserId(userId);
                // A null context fails here, and the catch below logs and wraps the error.
                activityLogDto.setOfficeId(context.OfficeId);
                activityLogDto.setWorkStationId(context.WorkstationId);
                activityLogDto.setIpAddress(remoteAddr);
                activityLogDto.setAppType(Convert.ToString(logMode));
                activityLogDto.setActivityCode(activityCode);
                activityLogDto.setAccountNbr(accountNumber);
                activityLogDto.setFltNbr(fleetNumber);
                activityLogDto.setFltExpCcYy(fltExpCcYy);
                activityLogDto.setFltExpMm(fltExpMm);
                activityLogDto.setSuppNbr(supplementNumber);
                activityLogDto.setFuelType(fuelType);
                activityLogDto.setVehicleNbr(vehicleNumber);
                activityLogDto.setLastUpdUserId(userId);
                activityLogDto.setFromDate(DateTime.Now);
                activityLogDto.setToDate(DateTime.Now);
                activityLogDto.setLastUpdTs(DateTime.Now);
                activityLogDto.setUserTimeStamp(currentTime);
                if (isInternal)
                {
                    activityLogDto.setWebUser("N");
                }
                else
                {
                    activityLogDto.setWebUser("Y");
                }
                ActivityLogDao activityLogDao = GenDaoFactory.getActivityLogDao();
                activityLogDao.addActivityToLog(logMode, activityLogDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + ex.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + ex.Message, ex);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }

        #endregion Methods

    }
}
