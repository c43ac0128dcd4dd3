/*
 * Builds ActivityLogDto records that describe a user or batch action and passes each one to one of
 * two sinks: the injected command service or the ActivityLogDao. Most public overloads are thin
 * forwards that fill missing arguments with 0 or empty strings and lead into a few core methods.
 * The session-context overloads end in the core that calls setActivityLogService, and the batch
 * pair ends in setActivityLogServiceForBatchProcess. The isInternal and permit overloads write
 * through the DAO, and the audit method calls setActivityLogService directly. The DAO cores first
 * reserve a user timestamp under a shared lock, using the static
 * UserActivityTimeStamp.DateTimeStamp as the last value handed out. The logging overloads rethrow
 * failures wrapped in a new Exception with a method prefix, so a failure under a forwarding
 * overload arrives wrapped twice.
 */
using System;
using GenDataLayer.Standard.Dao;
using Unity;
using Utility.Standard.Util;
using Unity.Resolution;
using Utility.Standard.Interface;

namespace GenServiceLayer.Standard.Util
{
    /// <summary>
    /// Keeps no per-call state in fields, because each call builds its own DTO. The only state
    /// shared between calls is the static logger and the static last-timestamp value guarded by the
    /// lock.
    /// </summary>
    public class ActivityLog
    {
        /// <summary>
        /// Stores the injected DAO, command service and settings without checking them, so a null
        /// dependency only shows up, wrapped, when a method that uses it runs.
        /// </summary>
        public ActivityLog(ActivityLogDao activityLogDao, GenServiceLayer.Standard.Service.ICommand.IActivityLogCommandService activityLogCommandService, IUtilSettings utilSettings)
        {
            this._ActivityLogDao = activityLogDao;
            this._ActivityLogCommandService = activityLogCommandService;
            this.utilSettings = utilSettings;
        }
        /// <summary>
        /// Forwards with an empty key name and key index to the command-service core below, which
        /// receives this sessionContext and activityDetail unchanged.
        /// </summary>
        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int fleetNumber, int fltExpCcYy, int fltExpMm, int supplementNumber, string fuelType, int vehicleNumber, string activityDetail, SessionContext sessionContext)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLogForBatchProcess()");
            try
            {
                addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, fleetNumber, fltExpCcYy, fltExpMm, supplementNumber, fuelType, vehicleNumber, activityDetail, sessionContext, "", "");
            }
            catch (Exception e)
            {
                // The same failure is logged as fatal here and again in the core, so one error
                // produces two fatal log lines.
                Applogger.fatal("ActivityLog.addActivityToLogForBatchProcess() Exception:" + e.Message);
                // Wrapping keeps the original as InnerException and adds a prefix. A core failure
                // therefore reaches the caller with the message "Error in
                // ActivityLog.addActivityToLogForBatchProcess():Error in
                // ActivityLog.addActivityToLog():" followed by the original text, two levels deep.
                throw new Exception("Error in ActivityLog.addActivityToLogForBatchProcess():" + e.Message, e);
            }
            Applogger.debug("End of ActivityLog.addActivityToLogForBatchProcess()");
        }
        /// <summary>
        /// Core of the session-context overloads: copies the arguments into a new DTO and a newly
        /// built SessionContext and hands both to setActivityLogService. The caller's
        /// sessionContext is read only to choose the internal flag. No user timestamp is reserved
        /// on this path, unlike the DAO paths.
        /// </summary>
        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int fleetNumber, int fltExpCcYy, int fltExpMm, int supplementNumber, string fuelType, int vehicleNumber, string activityDetail, SessionContext sessionContext, string KeyValue, string KeyIndex)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                try
                {
                    Utility.Standard.Dto.Enterprise.ActivityLogDto activityLogDto = new Utility.Standard.Dto.Enterprise.ActivityLogDto();
                    // A null context, or one whose user id is null, counts as internal. A call
                    // passing null gets true, so WebUser becomes "N". A context with a user id and
                    // IsInternal false gives false, so WebUser becomes "Y".
                    bool IsInternalUserIndication = sessionContext != null && sessionContext.getUserId() != null ? sessionContext.IsInternal : true;
                    activityLogDto.setUserId(userId);
                    activityLogDto.setIpAddress(remoteAddr);
                    // The log mode char is stored as a one-character string and is also passed
                    // separately to the command service.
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
                    activityLogDto.KeyName = KeyValue;
                    activityLogDto.KeyIndex = KeyIndex;
                    activityLogDto.setWebUser(IsInternalUserIndication ? "N" : "Y");
                    // Builds a fresh session instead of reusing the caller's, so the service sees
                    // the user, office, workstation and fleet values from the explicit arguments.
                    var uiUserSessionDto = new Utility.Standard.Util.SessionContext();
                    // Whatever this ternary yields is replaced when UserId is set to userId
                    // further down, so the session's final UserId is the userId argument.
                    uiUserSessionDto.UserId = (uiUserSessionDto.UserId != null) ? uiUserSessionDto.UserId : userId;
                    uiUserSessionDto.WorkstationId = workStationID;
                    uiUserSessionDto.OfficeId = officeID;
                    // In an unchecked build these short casts keep only the low 16 bits, so fleet,
                    // expiry and supplement values must lie between -32768 and 32767. For example,
                    // 40000 would arrive as -25536.
                    uiUserSessionDto.setFleetNumber((short)fleetNumber);
                    uiUserSessionDto.setFleetExpMm((short)fltExpMm);
                    uiUserSessionDto.setFleetExpCcYy((short)fltExpCcYy);
                    uiUserSessionDto.SupplementNbr = (short)supplementNumber;
                    // The session gets the same flag that set WebUser above, so the DTO and the
                    // session agree on internal versus web user.
                    uiUserSessionDto.IsInternal = IsInternalUserIndication;
                    uiUserSessionDto.UserId = userId;
                    _ActivityLogCommandService.setActivityLogService(logMode, activityLogDto, uiUserSessionDto);
                }
                catch (Exception e)
                {
                    Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + e.Message);
                    throw new Exception("Error in ActivityLog.addActivityToLog():" + e.Message, e);
                }
            }
            finally
            {

            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }
        /// <summary>
        /// Short batch overload: forwards with empty key name, key index and activity detail.
        /// </summary>
        public void addActivityToLogForBatchProcess(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int fleetNumber, int fltExpCcYy, int fltExpMm, int supplementNumber, string fuelType, int vehicleNumber, Utility.Standard.Util.SessionContext context)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLogForBatchProcess()");
            try
            {
                addActivityToLogForBatchProcess(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, fleetNumber, fltExpCcYy, fltExpMm, supplementNumber, fuelType, vehicleNumber, context, "", "", "");

            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLogForBatchProcess() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLogForBatchProcess():" + e.Message, e);
            }
            Applogger.debug("End of ActivityLog.addActivityToLogForBatchProcess()");
        }

        /// <summary>
        /// Batch core: fills the DTO like the session-context core. It then passes the DTO, the raw
        /// userId and the caller's own context to setActivityLogServiceForBatchProcess instead of
        /// building a new session.
        /// </summary>
        public void addActivityToLogForBatchProcess(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int fleetNumber, int fltExpCcYy, int fltExpMm, int supplementNumber, string fuelType, int vehicleNumber, Utility.Standard.Util.SessionContext context, string keyName, string keyIndex, string actDetail)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLogForBatchProcess()");
            try
            {
                Utility.Standard.Dto.Enterprise.ActivityLogDto activityLogDto = new Utility.Standard.Dto.Enterprise.ActivityLogDto();
                // Same rule as the interactive path: no context, or no user id in it, means
                // internal.
                bool IsInternalUserIndication = context != null && context.getUserId() != null ? context.IsInternal : true;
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
                activityLogDto.KeyName = keyName;
                // Key name, key index and detail are copied as given; the short batch overload
                // passes empty strings for all three.
                activityLogDto.KeyIndex = keyIndex;                activityLogDto.ActivityDetails = actDetail;                //update for batch process 
                // The batch-process user id is logged as a non-web user whatever the context says.
                // Any other user falls back to the context flag, so a null context still yields
                // "N".
                if (userId == Utility.Standard.Util.Constants.UserId.BatchProcess)
                {
                    activityLogDto.setWebUser("N");
                }
                else
                {
                    activityLogDto.setWebUser(IsInternalUserIndication ? "N" : "Y");
                }
                _ActivityLogCommandService.setActivityLogServiceForBatchProcess(logMode, activityLogDto, userId, context);
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLogForBatchProcess() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLogForBatchProcess():" + e.Message, e);
            }
            Applogger.debug("End of ActivityLog.addActivityToLogForBatchProcess()");
        }
		/// <summary>
		/// DAO path for callers without a session context. The caller states whether the user is
		/// internal. The DTO gets a reserved user timestamp plus from, to and last-update times
		/// before it is written through ActivityLogDao.
		/// </summary>
		public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int fleetNumber, int fltExpCcYy, int fltExpMm, int supplementNumber, string fuelType, int vehicleNumber, string actDetail, bool isInternal)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                Utility.Standard.Dto.Enterprise.ActivityLogDto activityLogDto = new Utility.Standard.Dto.Enterprise.ActivityLogDto();
                System.DateTime serverDateTime = System.DateTime.Now;
                // Takes the lock object exposed by ActivityLogCommandService, so every caller
                // holding it reads and advances the shared static stamp one at a time.
                lock (GenServiceLayer.Standard.Service.Impl.CommandService.ActivityLogCommandService.TimeStampLock)
                {
                    // Steps forward in 4 ms increments until the value is more than 4 ms past the
                    // last reserved stamp. With a last stamp of 10:00:00.000 and a clock of
                    // 10:00:00.002, 0.002 is not past 0.004, so it steps to 0.006, which is, and
                    // 0.006 is used. If the clock is already more than 4 ms ahead, the current
                    // time is used as is.
                    while (serverDateTime <= UserActivityTimeStamp.DateTimeStamp.AddMilliseconds(4))
                    {
                        serverDateTime = serverDateTime.AddMilliseconds(4);
                    }
                    // Storing the value before the lock is released makes it the floor for the
                    // next caller. Each stamp reserved this way therefore lies more than 4 ms
                    // after the one before.
                    UserActivityTimeStamp.DateTimeStamp = serverDateTime;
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
                activityLogDto.ActivityDetails = actDetail;
                activityLogDto.setLastUpdUserId(userId);
                // From, to and last-update times each read the clock again, so they can differ
                // slightly from one another and from the user timestamp, which is the only value
                // adjusted.
                activityLogDto.setFromDate(System.DateTime.Now);
                activityLogDto.setToDate(System.DateTime.Now);
                activityLogDto.setLastUpdTs(System.DateTime.Now);
                activityLogDto.setUserTimeStamp(serverDateTime);
                activityLogDto.setOfficeId(officeID);
                activityLogDto.setWorkStationId(workStationID);
                // The webUser flag here comes only from the isInternal argument; no context is
                // consulted.
                if (isInternal)
                {
                    activityLogDto.setWebUser("N");
                }
                else
                {
                    activityLogDto.setWebUser("Y");
                }
                // The command service is not involved on this path; the DTO goes straight to the
                // DAO together with the log mode.
                _ActivityLogDao.addActivityToLog(logMode, activityLogDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + e.Message, e);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }
        /// <summary>
        /// Minimal overload with only an activity code. All numeric fields become 0 and fuel type,
        /// key name and key index become empty; it reaches the core through the keyed overload.
        /// </summary>
        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, Utility.Standard.Util.SessionContext context)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, 0, 0, 0, 0, 0, "", 0, context, "", "");
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + e.Message, e);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }
        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int fleetNumber, int fltExpCcYy, int fltExpMm, int supplementNumber, string fuelType, int vehicleNumber, Utility.Standard.Util.SessionContext context)
        {
            // Forwards without logging or wrapping of its own, so errors carry only the prefixes
            // added further in.
            addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, fleetNumber, fltExpCcYy, fltExpMm, supplementNumber, fuelType, vehicleNumber, context, "", "");
        }

        /// <summary>
        /// The fuel type passed in is forwarded; the entry is always logged with empty activity
        /// detail.
        /// </summary>
        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int fleetNumber, int fltExpCcYy, int fltExpMm, int supplementNumber, string fuelType, int vehicleNumber, Utility.Standard.Util.SessionContext context, string KeyValue, string KeyIndex)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                // The empty string placed before the context fills the activity-detail slot. That
                // makes this call resolve to the 17-argument core rather than back to this
                // overload.
                addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, fleetNumber, fltExpCcYy, fltExpMm, supplementNumber, fuelType, vehicleNumber, "", context, KeyValue, KeyIndex);
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + e.Message, e);
            }
            finally
            {

            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }

        /// <summary>
        /// Account-only overload: fleet, expiry, supplement and vehicle become 0 and fuel type
        /// becomes empty.
        /// </summary>
        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, Utility.Standard.Util.SessionContext context)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, 0, 0, 0, 0, "", 0, context, "", "");
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + e.Message, e);
            }
            finally
            {

            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }
        /// <summary>
        /// Fleet-level overload: supplement and vehicle become 0 and fuel type becomes empty.
        /// </summary>
        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int fleetNumber, int fltExpCcYy, int fltExpMm, Utility.Standard.Util.SessionContext context)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, fleetNumber, fltExpCcYy, fltExpMm, 0, "", 0, context, "", "");
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + e.Message, e);
            }
            finally
            {

            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }
        /// <summary>
        /// Takes a vehicle number and an activity detail but no fuel type, which is sent as an
        /// empty string to the core.
        /// </summary>
        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int fleetNumber, int fltExpCcYy, int fltExpMm, int supplementNumber, int vehNumber, string actDetail, Utility.Standard.Util.SessionContext context)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, fleetNumber, fltExpCcYy, fltExpMm, supplementNumber, "", vehNumber, actDetail, context, "", "");
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + e.Message, e);
            }
            finally
            {

            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }
		/// <summary>
		/// DAO overload without an activity detail: forwards an empty detail to the isInternal core
		/// above.
		/// </summary>
		public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int fleetNumber, int fltExpCcYy, int fltExpMm, int supplementNumber, string fuelType, int vehicleNumber, bool isInternal)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, fleetNumber, fltExpCcYy, fltExpMm, supplementNumber, fuelType, vehicleNumber, "", isInternal);
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + e.Message, e);
            }
            finally
            {

            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }
        // permit and fuel card
        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int supplementNumber, string permitcode, short permitYear, int permitSequenceNbr, int sequenceNbr, int applicationNbr, string permitNbr, string permitcatagery, string activityDetails, short permitMm, Utility.Standard.Util.SessionContext context)
        {
            // Adds an empty key name and key index; the financial transaction value becomes 0 one
            // step further in.
            addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, supplementNumber, permitcode, permitYear, permitSequenceNbr, sequenceNbr, applicationNbr, permitNbr, permitcatagery, activityDetails, permitMm, context, "", "");

        }

        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int supplementNumber, string permitcode, short permitYear, int permitSequenceNbr, int sequenceNbr, int applicationNbr, string permitNbr, string permitcatagery, string activityDetails, short permitMm, Utility.Standard.Util.SessionContext context, string keyValue, string keyIndex)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                // Supplies 0 as financialTrans, which selects the permit core below.
                addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, supplementNumber, permitcode, permitYear, permitSequenceNbr, sequenceNbr, applicationNbr, permitNbr, permitcatagery, activityDetails, permitMm, 0, context, keyValue, keyIndex);
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + e.Message, e);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }
        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int supplementNumber, string permitcode, short permitYear, int permitSequenceNbr, int sequenceNbr, int applicationNbr, string permitNbr, string permitcatagery, string activityDetails, short permitMm, int financialTrans, Utility.Standard.Util.SessionContext context)
        {
            // Forwards without logging or wrapping of its own, adding an empty key name and key
            // index.
            addActivityToLog(logMode, userId, officeID, workStationID, remoteAddr, activityCode, accountNumber, supplementNumber, permitcode, permitYear, permitSequenceNbr, sequenceNbr, applicationNbr, permitNbr, permitcatagery, activityDetails, permitMm, financialTrans, context, "", "");
        }
        /// <summary>
        /// Permit core: writes through the DAO like the isInternal overloads but takes the internal
        /// flag from the context. It clears all fleet and vehicle fields and fills the permit
        /// fields instead.
        /// </summary>
        public void addActivityToLog(char logMode, string userId, string officeID, string workStationID, string remoteAddr, string activityCode, int accountNumber, int supplementNumber, string permitcode, short permitYear, int permitSequenceNbr, int sequenceNbr, int applicationNbr, string permitNbr, string permitcatagery, string activityDetails, short permitMm, int financialTrans, Utility.Standard.Util.SessionContext context, string keyValue, string keyIndex)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                Utility.Standard.Dto.Enterprise.ActivityLogDto activityLogDto = new Utility.Standard.Dto.Enterprise.ActivityLogDto();
                // Same rule as the session path: a null context, or a null user id in it, means
                // internal and gives WebUser "N".
                bool IsInternalUserIndication = context != null && context.getUserId() != null ? context.IsInternal : true;
                System.DateTime serverDateTime = System.DateTime.Now;
                lock (GenServiceLayer.Standard.Service.Impl.CommandService.ActivityLogCommandService.TimeStampLock)
                {
                    while (serverDateTime <= UserActivityTimeStamp.DateTimeStamp.AddMilliseconds(4))
                    {
                        serverDateTime = serverDateTime.AddMilliseconds(4);
                    }
                    UserActivityTimeStamp.DateTimeStamp = serverDateTime;
                }
                activityLogDto.setUserId(userId);
                activityLogDto.setIpAddress(remoteAddr);
                activityLogDto.setAppType(Convert.ToString(logMode));
                activityLogDto.setActivityCode(activityCode);
                activityLogDto.setAccountNbr(accountNumber);
                // Fleet, expiry and fuel type are cleared here, because this family takes no fleet
                // arguments.
                activityLogDto.setFltNbr(0);
                activityLogDto.setFltExpCcYy(0);
                activityLogDto.setFltExpMm(0);
                activityLogDto.setSuppNbr(supplementNumber);
                activityLogDto.setFuelType("");
                activityLogDto.setVehicleNbr(0);
                activityLogDto.setLastUpdUserId(userId);
                // Unlike the other DAO paths, from and to dates are not set here; only last-update
                // time and the reserved user timestamp are.
                activityLogDto.setLastUpdTs(System.DateTime.Now);
                activityLogDto.setUserTimeStamp(serverDateTime);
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
                activityLogDto.KeyName = keyValue;
                activityLogDto.KeyIndex = keyIndex;
                // The financial transaction number is written to the VehicleNbr property. The
                // overloads without that argument pass 0, so their entries carry 0 there.
                activityLogDto.VehicleNbr = financialTrans;
                activityLogDto.setWebUser(IsInternalUserIndication ? "N" : "Y");
                _ActivityLogDao.addActivityToLog(logMode, activityLogDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + e.Message, e);
            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }
        /// <summary>
        /// DAO overload that takes office and workstation from the context rather than from
        /// arguments. The context must not be null: reading OfficeId on a null context throws, and
        /// the error is wrapped and rethrown like any other.
        /// </summary>
        public void addActivityToLog(char logMode, string userId, string remoteAddr, string activityCode, int accountNumber, int fleetNumber, int fltExpCcYy, int fltExpMm, int supplementNumber, string fuelType, int vehicleNumber, bool isInternal, Utility.Standard.Util.SessionContext context)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLog()");
            try
            {
                Utility.Standard.Dto.Enterprise.ActivityLogDto activityLogDto = new Utility.Standard.Dto.Enterprise.ActivityLogDto();
                System.DateTime serverDateTime = System.DateTime.Now;
                lock (GenServiceLayer.Standard.Service.Impl.CommandService.ActivityLogCommandService.TimeStampLock)
                {
                    while (serverDateTime <= UserActivityTimeStamp.DateTimeStamp.AddMilliseconds(4))
                    {
                        serverDateTime = serverDateTime.AddMilliseconds(4);
                    }
                    UserActivityTimeStamp.DateTimeStamp = serverDateTime;
                }
                activityLogDto.setUserId(userId);
                // The context is read only after the timestamp is reserved, so a null context
                // still uses up a stamp before the call fails.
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
                // As in the other isInternal overload, these three times come from separate clock
                // reads and are not adjusted.
                activityLogDto.setFromDate(System.DateTime.Now);
                activityLogDto.setToDate(System.DateTime.Now);
                activityLogDto.setLastUpdTs(System.DateTime.Now);
                activityLogDto.setUserTimeStamp(serverDateTime);
                activityLogDto.WorkStationId = context.WorkstationId;
                if (isInternal)
                {
                    activityLogDto.setWebUser("N");
                }
                else
                {
                    activityLogDto.setWebUser("Y");
                }
                _ActivityLogDao.addActivityToLog(logMode, activityLogDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLog() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLog():" + e.Message, e);
            }
            finally
            {

            }
            Applogger.debug("End of ActivityLog.addActivityToLog()");
        }

        /// <summary>
        /// Audit entry: copies account, fleet and expiry from the schedule DTO and stores the audit
        /// id in ApplicationNbr. The DTO is sent with the caller's context unchanged. User id, IP
        /// address, office, workstation and WebUser are not set, and sequenceNbr defaults to 0. A
        /// null schedule DTO throws and is wrapped.
        /// </summary>
        public void addActivityToLogAudit(char logMode, string activityDetail, Utility.Standard.Dto.Audit.AtAudScheduleDto atAudScheduleDto, Utility.Standard.Util.SessionContext context, int sequenceNbr = 0)
        {
            Applogger.debug("Start of ActivityLog.addActivityToLogAudit()");
            try
            {
                Utility.Standard.Dto.Enterprise.ActivityLogDto activitylogdto = new Utility.Standard.Dto.Enterprise.ActivityLogDto();
                activitylogdto.setAppType(Convert.ToString(logMode));
                activitylogdto.setAccountNbr(atAudScheduleDto.AccountNbr);
                activitylogdto.setFltNbr(atAudScheduleDto.FlNbr);
                activitylogdto.setFltExpCcYy(atAudScheduleDto.FlExpCcyy);
                activitylogdto.setFltExpMm(atAudScheduleDto.FlExpMm);
                activitylogdto.SequenceNbr = sequenceNbr;
                activitylogdto.ApplicationNbr = atAudScheduleDto.AudId;
                // The activity detail text is stored in the ActivityCode field; this path sets no
                // separate details field.
                activitylogdto.ActivityCode = activityDetail;
                _ActivityLogCommandService.setActivityLogService(logMode, activitylogdto, context);
            }
            catch (Exception e)
            {
                Applogger.fatal("ActivityLog.addActivityToLogAudit() Exception:" + e.Message);
                throw new Exception("Error in ActivityLog.addActivityToLogAudit():" + e.Message, e);
            }
            Applogger.debug("End of ActivityLog.addActivityToLogAudit()");
        }
        /// <summary>
        /// Static, so one logger serves every instance.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(ActivityLog));
        /// <summary>
        /// Used only by the DAO paths: the two isInternal cores, the permit core and the
        /// context-office overload.
        /// </summary>
        private readonly ActivityLogDao _ActivityLogDao;
        /// <summary>
        /// Used by the session-context core, the batch core and the audit method.
        /// </summary>
        private readonly GenServiceLayer.Standard.Service.ICommand.IActivityLogCommandService _ActivityLogCommandService;
        private readonly IUtilSettings utilSettings;
    }
}
