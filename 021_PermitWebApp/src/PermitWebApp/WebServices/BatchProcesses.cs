/*
 * Exposes ASMX web methods that start server-side batch jobs and report batch state by passing
 * each request to services obtained from odowServiceLocator. Every execute method follows the same
 * path. It fills the SessionContext from UtilSettings with a fixed batch user id, the E language
 * preference, the batch office and workstation from ODOWSettings, and the caller's host address.
 * It then calls one batch service method with a new AppErrors and returns that method's
 * BatchResponse. Execute methods log failures and return a response with SuccessFlag false, while
 * the two lookup methods let exceptions reach the SOAP caller.
 */
using GenServiceLayer.service;
using GenUtil.Dto.Routing.VO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using Newtonsoft.Json;
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;

namespace PermitWebApp.WebServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class BatchProcesses : System.Web.Services.WebService
    {
        /// <summary>
        /// Static, so one logger is shared by every service instance; it is written to only from
        /// the catch blocks, at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(BatchProcesses));

        [WebMethod(EnableSession = true)]
        public string getSelectedBatchProcessStatus(string batchCd, string processStat)
        {
            // The empty string is only a starting value; it is replaced by whatever string the
            // batch service builds for the given batch code and processing status.
            string result = string.Empty;
            try
            {
                result = PermitServiceLayer.Service.odowServiceLocator.getBatchProcessService().getAllProcessingBatchProcessDtos(batchCd, processStat);

            }
            catch (Exception ex)
            {
                // Rethrows instead of returning the empty result, so the caller sees a SOAP fault
                // rather than a blank status.
                throw ex;
            }
            return result;
        }

        [WebMethod(EnableSession = true)]
        public BatchResponse executeExpiredPermitBatch(DateTime processDate, string operationCode)
        {
            // The context must be filled before the service call because it is passed in as the
            // identity the batch work runs under; the user id is the fixed value BATCHPROCESS
            // rather than a logged-in user.
            SessionContext sessionContext = UtilSettings.SessionContext;
            sessionContext.setUserId("BATCHPROCESS");
            sessionContext.setUserLanguagePref("E");
            sessionContext.setOfficeId(ODOWSettings.OOBatchOffceId);
            sessionContext.setWorkstationId(ODOWSettings.OOBatchWorkstationId);
            // HttpContext.Current is dereferenced directly, so this method must run inside an HTTP
            // request.
            sessionContext.setipAddress(HttpContext.Current.Request.UserHostAddress);
            // Created before the try so the catch block has an object to mark as failed; on
            // success it is replaced by the service's own response.
            BatchResponse response = new BatchResponse();
            try
            {

                // Each call gets its own new AppErrors instance; the processDate argument goes
                // last, after operationCode.
                response = PermitServiceLayer.Service.odowServiceLocator.getBatchProcessService().UpdatePermitExpiredStatus(sessionContext, new AppErrors(), operationCode, processDate);
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in BatchProcesses.executeExpiredPermitBatch()", ex);
                // Only the flag is set here, so the caller receives no exception detail; that
                // detail goes to the log instead.
                response.SuccessFlag = false;
            }
            return response;
        }

        [WebMethod(EnableSession = true)]
        public BatchResponse executeRenewalNoticeBatch(string operationCode, short month, short year, int accountNo)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            sessionContext.setUserId("BATCHPROCESS");
            sessionContext.setUserLanguagePref("E");
            sessionContext.setOfficeId(ODOWSettings.OOBatchOffceId);
            sessionContext.setWorkstationId(ODOWSettings.OOBatchWorkstationId);
            sessionContext.setipAddress(HttpContext.Current.Request.UserHostAddress);
            BatchResponse response = new BatchResponse();
            try
            {
                // Null is turned into an empty string so the service always gets a non-null URL;
                // with no configured value the call passes "".
                string externalApplicationUrl = UtilSettings.ExternalApplicationUrl == null ? string.Empty : UtilSettings.ExternalApplicationUrl;
                // Month and year are short in this method but int in
                // executeExpirationReminderNoticeBatch, so SOAP callers must keep them within the
                // short range (at most 32767) here.
                response = PermitServiceLayer.Service.odowServiceLocator.getBatchProcessService().UpdateRenewalBatchProcessStatus(sessionContext, new AppErrors(), operationCode, month, year, externalApplicationUrl, accountNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in BatchProcesses.executeRenewalNoticeBatch()", ex);
                response.SuccessFlag = false;

            }
            return response;
        }

        [WebMethod(EnableSession = true)]
        public BatchResponse executeExpirationReminderNoticeBatch(string operationCode, int month, int year, int accountNo)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            sessionContext.setUserId("BATCHPROCESS");
            sessionContext.setUserLanguagePref("E");
            sessionContext.setOfficeId(ODOWSettings.OOBatchOffceId);
            sessionContext.setWorkstationId(ODOWSettings.OOBatchWorkstationId);
            sessionContext.setipAddress(HttpContext.Current.Request.UserHostAddress);
            BatchResponse response = new BatchResponse();
            try
            {
                // Same null-to-empty rule as in the renewal batch, so the reminder service also
                // never receives a null URL.
                string externalApplicationUrl = UtilSettings.ExternalApplicationUrl == null ? string.Empty
                    : UtilSettings.ExternalApplicationUrl;
                response = PermitServiceLayer.Service.odowServiceLocator
                     .getBatchProcessService().ExecuteExpirationReminderNoticeBatchProcess(
                    sessionContext, new AppErrors(), operationCode, month, year, externalApplicationUrl, accountNo);
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in BatchProcesses.executeExpirationReminderNoticeBatch()", ex);
                response.SuccessFlag = false;
            }
            return response;
        }

        [WebMethod(EnableSession = true)]
        public BatchResponse executeStaleDatedPermitBatch(DateTime processDate, string operationCode)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            sessionContext.setUserId("BATCHPROCESS");
            sessionContext.setUserLanguagePref("E");
            sessionContext.setOfficeId(ODOWSettings.OOBatchOffceId);
            sessionContext.setWorkstationId(ODOWSettings.OOBatchWorkstationId);
            sessionContext.setipAddress(HttpContext.Current.Request.UserHostAddress);
            BatchResponse response = new BatchResponse();
            try
            {
                // Same shape as the expired-permit batch: context, new AppErrors, operationCode,
                // then the process date.
                response = PermitServiceLayer.Service.odowServiceLocator.getBatchProcessService().UpdateStaleDatedPermitApplicationStatus(sessionContext, new AppErrors(), operationCode, processDate);
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in BatchProcesses.executeStaleDatedPermitBatch()", ex);
                response.SuccessFlag = false;
            }
            return response;
        }

        [WebMethod(EnableSession = true)]
        public BatchResponse executeHoldQueueBatchProcess(DateTime validateDate, DateTime processDate, string operationCode)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            sessionContext.setUserId("BATCHPROCESS");
            sessionContext.setUserLanguagePref("E");
            sessionContext.setOfficeId(ODOWSettings.OOBatchOffceId);
            sessionContext.setWorkstationId(ODOWSettings.OOBatchWorkstationId);
            sessionContext.setipAddress(HttpContext.Current.Request.UserHostAddress);
            BatchResponse response = new BatchResponse();
            try
            {
                // The two dates are passed in the same order as the web method receives them,
                // validateDate before processDate, after operationCode.
                response = PermitServiceLayer.Service.odowServiceLocator.getBatchProcessService().ExecuteQueueHoldBatchJob(sessionContext, new AppErrors(), operationCode, validateDate, processDate);
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in BatchProcesses.executeHoldQueueBatchProcess()", ex);
                response.SuccessFlag = false;
            }
            return response;
        }

        [WebMethod(EnableSession = true)]
        public BatchResponse executeRestrictionNotificationBatch(DateTime ProcessDate, DateTime restrictionupdatedate, string operationCode, List<RestrictionNotificationVo> restrictionNotificationVos, int jobid)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            sessionContext.setUserId("BATCHPROCESS");
            sessionContext.setUserLanguagePref("E");
            sessionContext.setOfficeId(ODOWSettings.OOBatchOffceId);
            sessionContext.setWorkstationId(ODOWSettings.OOBatchWorkstationId);
            sessionContext.setipAddress(HttpContext.Current.Request.UserHostAddress);
            BatchResponse response = new BatchResponse();
            try
            {
                // The restriction list and jobid are passed through unchanged; this method does
                // not fetch a job id itself, so the caller must supply one, and
                // getRestrictionNotificationJobId in this class is the shown source of such an
                // int.
                response = PermitServiceLayer.Service.odowServiceLocator.getBatchProcessService().SendRestrictionNotifications(sessionContext, new AppErrors(), operationCode, ProcessDate, restrictionupdatedate, restrictionNotificationVos, jobid);
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in BatchProcesses.executeRestrictionNotificationBatch()", ex);
                response.SuccessFlag = false;
            }
            return response;
        }


        [WebMethod(EnableSession = true)]
        public BatchResponse ExecuteGPRestrictionNotificationTool(string operationCode, DateTime restrictionupdatedate)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            sessionContext.setUserId("BATCHPROCESS");
            sessionContext.setUserLanguagePref("E");
            sessionContext.setOfficeId(ODOWSettings.OOBatchOffceId);
            sessionContext.setWorkstationId(ODOWSettings.OOBatchWorkstationId);
            sessionContext.setipAddress(HttpContext.Current.Request.UserHostAddress);
            BatchResponse response = new BatchResponse();
            try
            {
                // Delegates to the service method of the same name with only the operation code
                // and the restriction update date.
                response = PermitServiceLayer.Service.odowServiceLocator.getBatchProcessService().ExecuteGPRestrictionNotificationTool(sessionContext, new AppErrors(), operationCode, restrictionupdatedate);
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in BatchProcesses.ExecuteGPRestrictionNotificationTool()", ex);
                response.SuccessFlag = false;
            }
            return response;
        }

        [WebMethod(EnableSession = true)]
        public BatchResponse executeURENotificationBatch(DateTime ProcessDate, string operationCode)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            sessionContext.setUserId("BATCHPROCESS");
            sessionContext.setUserLanguagePref("E");
            sessionContext.setOfficeId(ODOWSettings.OOBatchOffceId);
            sessionContext.setWorkstationId(ODOWSettings.OOBatchWorkstationId);
            sessionContext.setipAddress(HttpContext.Current.Request.UserHostAddress);
            BatchResponse response = new BatchResponse();
            try
            {
                // Delegates to ExecuteUpcomingRestrictionExpirations with the process date and
                // operation code.
                response = PermitServiceLayer.Service.odowServiceLocator.getBatchProcessService().ExecuteUpcomingRestrictionExpirations(sessionContext, new AppErrors(), operationCode, ProcessDate);
            }

            catch (Exception ex)
            {
                logger.fatal("Exception in BatchProcesses.executeURENotificationBatch()", ex);
                response.SuccessFlag = false;
            }
            return response;
        }

        [WebMethod(EnableSession = true)]
        public int getRestrictionNotificationJobId()
        {
            // Stays 0 only if the service call never completes, and in that case the catch below
            // throws instead of returning it.
            int JobId = 0;
            try
            {
                // Uses a different service from the locator than the batch methods above.
                JobId = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitRestrictionNotificationService().getRestrictionNotificationJobId();
            }
            catch (Exception ex)
            {
                // Prefixes the method name to the original message and keeps the original as
                // InnerException, so the SOAP caller gets a fault rather than a default 0.
                throw new Exception("Exception in BatchProcesses.getRestrictionNotificationJobId():" + ex.Message, ex);
            }
            return JobId;
        }

    }

}
