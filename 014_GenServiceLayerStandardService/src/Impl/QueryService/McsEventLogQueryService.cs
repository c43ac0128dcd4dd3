/*
 * Serves event-log queries through the injected McsEventLogDao. The override-details query
 * converts a one-letter application type into the code the DAO receives and always asks for the
 * override reason event. getMaxUid returns the DAO's highest uid unchanged. Any failure is logged
 * and rethrown as a plain Exception that keeps the original as InnerException.
 */
using System;
using System.Data;
using Utility.Standard.Util;
using Constants = Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service.IQuery;
using StringUtil = Utility.Standard.Util.StringUtil;
using GenDataLayer.Standard.Dao;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsEventLogQueryService : IMcsEventLogQueryService
    {
        #region Private Variables

        private static AppLogger Applogger = new AppLogger(typeof(McsEventLogQueryService));
        readonly McsEventLogDao _McsEventLogDao;

        #endregion

        #region Constructor

        public McsEventLogQueryService(McsEventLogDao mcsEventLogDao)
        {
            _McsEventLogDao = mcsEventLogDao;
        }

        #endregion

        #region Implementation methods

        /// <summary>
        /// To fetch administrative details for override
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="fromDt"></param>
        /// <param name="toDt"></param>
        /// <param name="locId"></param>
        /// <param name="appType"></param>
        /// <returns></returns>
        public DataSet getEventLogAdminOverrideDetails(string userId, DateTime fromDt, DateTime toDt,
            string locId, string appType)
        {
            Applogger.debug("Entering McsEventLogServiceImpl.getEventLogAdminOverrideDetails");
            DataSet ds = null;
            try
            {
                string newAppType = string.Empty;
                if (StringUtil.equalsIgnoreCase(appType, "E"))
                    newAppType = "ENT";
                else if (StringUtil.equalsIgnoreCase(appType, "H"))
                    newAppType = "PMT";
                else if (StringUtil.equalsIgnoreCase(appType, "I"))
                    newAppType = "IRP";
                else if (StringUtil.equalsIgnoreCase(appType, "C"))
                    newAppType = "CMV";
                else if (StringUtil.equalsIgnoreCase(appType, "F"))
                    newAppType = "IFTA";
                else if (StringUtil.equalsIgnoreCase(appType, "O"))
                    newAppType = "PRMT";
                else if (StringUtil.equalsIgnoreCase(appType, "T"))
                    newAppType = "FTAX";
                else
                    newAppType = "ALL";

                 // The event filter is a one-element array holding
                 // Constants.EventLog.OVERRIDE_REASON, so callers cannot choose other event types;
                 // userId, the dates and locId pass through unchanged.
                 ds = _McsEventLogDao.getEventLogAdminOverrideDetails(userId, fromDt, toDt, new string[] { Constants.EventLog.OVERRIDE_REASON }, locId, newAppType);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Entering McsEventLogServiceImpl.getEventLogAdminOverrideDetails" + exception.Message, exception);
                throw new Exception("Error in McsEventLogServiceImpl:getEventLogAdminOverrideDetails() " + exception.Message, exception);
            }
            Applogger.debug("Entering McsEventLogServiceImpl.getEventLogAdminOverrideDetails");
            return ds;
        }

        /// <summary>
        /// Returns whatever the DAO reports; the initial 0 is never returned on failure, because
        /// the catch always rethrows.
        /// </summary>
        public int getMaxUid()
        {
            Applogger.debug("Entering in McsEventLogServiceImpl.getMaxUid()");
            int maxId = 0;
            try
            {
                maxId = _McsEventLogDao.getMaxUid();
            }
            catch (Exception exception)
            {

                Applogger.fatal("Exception while Fetching McsEventLogServiceImpl.getMaxUid() from database.", exception);
                throw new Exception("Exception while Fetching McsEventLogServiceImpl.getMaxUid() from database." + exception.Message, exception);
            }
            Applogger.debug("Ending of McsEventLogServiceImpl.getMaxUid()");
            return maxId;
        }
        #endregion
    }
}
