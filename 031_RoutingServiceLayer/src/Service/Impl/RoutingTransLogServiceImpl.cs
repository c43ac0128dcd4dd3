/*
 * Implements RoutingTransLogService by wrapping DAO calls with logging and error translation: any
 * exception is logged as fatal with the call's parameters and rethrown as a BusinessException. The
 * two service-trans id lookups delegate to a ServiceTransDao obtained once in the constructor.
 * backOutOdow opens a TransactionScope and first runs odowBackOutEdit to check that trans-log rows
 * exist. Only when that check returns no errors does it perform the back-out through
 * RoutingTransLog, add a success message and complete the scope.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GenUtil;
using GenUtil.Util;
using System.Transactions;
using RoutingServiceLayer.Util;
using GenUtil.Util.OO;
using RoutingGenUtil.Dto;
using GenDataLayer.Dao;
using RoutingDataLayer.Dao;

namespace RoutingServiceLayer.Service.Impl
{
    public class RoutingTransLogServiceImpl : RoutingTransLogService
    {
        private static readonly AppLogger logger = new AppLogger(typeof(RoutingTransLogServiceImpl));
        /// <summary>
        /// Assigned once in the constructor and shared by getOldServiceTransId and
        /// getMaxServiceTransId.
        /// </summary>
        private ServiceTransDao stDao;


        public RoutingTransLogServiceImpl()
        {

            stDao = GenDaoFactory.getServiceTransDao();
        }

        public long getOldServiceTransId(long sessionNbr)
        {
            logger.debug("Entering in  TransLogServiceImpl.getOldServiceTransId()");
            // Used only to build the parameter text of the fatal log entry.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("sessionNbr", sessionNbr);

            long serviceTransId = 0;

            try
            {

                // The DAO takes an int, so the long session number is narrowed. In C#'s default
                // unchecked context, a value above Int32.MaxValue wraps instead of throwing.
                serviceTransId = this.stDao.getOldServiceTransId((int)sessionNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TransLogServiceImpl().getOldServiceTransId() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                // The original exception is kept as the inner exception, and the message is
                // prefixed with the method name.
                throw new BusinessException("TransLogServiceImpl.getOldServiceTransId" + e.Message, e);
            }

            logger.debug("Ending TransLogServiceImpl.getOldServiceTransId()");
            return serviceTransId;
        }

        /// <summary>
        /// To backout the transactions
        /// </summary>
        /// <param name="sessionContext"></param>
        /// <param name="transId"></param>
        /// <param name="programGrpId"></param>
        /// <param name="path"></param>
        /// <returns>ErrorS</returns>
        public AppErrors backOutOdow(int transId, string programGrpId, SessionContext sessionContext, string path, string baseJuris, Hashtable addlParameters)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("transId", transId);
            data.Add("programGrpId", programGrpId);
            data.Add("path", path);
            data.Add("baseJuris", baseJuris);

            RoutingTransLog routingTransLog = new RoutingServiceLayer.Util.RoutingTransLog();
            AppErrors serviceError = new AppErrors();

            TransactionOptions tranOptions = new TransactionOptions();
            tranOptions.IsolationLevel = IsolationLevel.ReadUncommitted;
            // TimeSpan(hours, minutes, seconds), so the setting is read as minutes; for example, 5
            // gives a five-minute timeout.
            tranOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            try
            {
                // Required joins an ambient transaction if one exists and otherwise starts a new
                // one. Disposal commits only if Complete was called.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, tranOptions))


                {



                    // Validation runs inside the scope. The early return below skips Complete, so
                    // disposing the scope rolls back instead of committing.
                    serviceError = odowBackOutEdit(transId, programGrpId, sessionContext, path, baseJuris, addlParameters);
                    if (serviceError != null && serviceError.size() > 0)
                    {
                        return serviceError;
                    }
                    else
                    {
                        // Both branches make the same transLogBackOutOdow call and add the same
                        // message, so the outcome does not depend on this test. The test is
                        // case-insensitive, unlike the group checks in odowBackOutEdit.
                        if (programGrpId != null && StringUtil.equalsIgnoreCaseOr(programGrpId, "INV", RoutingTransLog.MICRO_PAYMENT_PROCESS))
                        {

                            routingTransLog.transLogBackOutOdow(sessionContext.getSessionNbr(), transId, programGrpId, sessionContext);
                            // Success is reported as an entry in the returned AppErrors. Callers
                            // therefore get a non-empty collection both on success and on
                            // validation failure, and must inspect the entries.
                            AppError appError = new AppError("global", "global.error.msg", "Cancellation successfully completed.", "", false, null);
                            serviceError.addAppError(appError);

                        }
                        else
                        {
                            routingTransLog.transLogBackOutOdow(sessionContext.getSessionNbr(), transId, programGrpId, sessionContext);
                            AppError appError = new AppError("global", "global.error.msg", "Cancellation successfully completed.", "", false, null);
                            serviceError.addAppError(appError);

                        }

                        // Reached only after the back-out call returns. An exception before this
                        // line leaves the scope uncompleted, so its work is rolled back.
                        transactionScope.Complete();

                    }
                }
            }
            catch (Exception e)
            {
                // Also catches exceptions raised while the scope commits on disposal, such as the
                // transaction timing out.
                logger.fatal("Exception at TransLogServiceImpl.backOutOdow()-Data[" + StringUtil.GiveStringOfParas(data) + "," + StringUtil.InvokeMethods(sessionContext) + "," + StringUtil.InvokeMethods(addlParameters) + "]" + e.Message, e);
                throw new BusinessException("Cancellation not completed ......" + e.Message, e);
            }
            return serviceError;
        }

        /// <summary>
        /// Validation step: returns an AppErrors holding the GEN4112 message when no trans-log rows
        /// are found for the session, and an empty one otherwise.
        /// </summary>
        public AppErrors odowBackOutEdit(int transId, string programGrpId, SessionContext irpSessionContext, string path, string baseJuris, Hashtable addlParameters)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("transId", transId);
            data.Add("programGrpId", programGrpId);
            data.Add("path", path);
            data.Add("baseJuris", baseJuris);

            AppErrors serviceErrors = new AppErrors();


            RoutingTransLogDto[] routingTransLogDto = null;

            RoutingTransLogDao routingTransLogDao = RoutingDaoFactory.getTransLogDao();
            // Runs outside the try block, so a null session context throws a
            // NullReferenceException without the BusinessException wrapping.
            long SessionNbr = irpSessionContext.getSessionNbr();
            try
            {
                // Equals is case-sensitive and throws on a null programGrpId; inside the try, that
                // becomes a BusinessException. Listed group ids are looked up by session and group
                // id, and anything else by session and transId. For example, "ILD" calls
                // fetchTransLog(SessionNbr, "ILD"), while "inv" or "XYZ" calls
                // fetchTransLog(SessionNbr, transId).
                if (programGrpId.Equals("PIV"))
                {
                    routingTransLogDto = routingTransLogDao.fetchTransLog(SessionNbr, programGrpId);

                }
                else if (programGrpId.Equals("ILD"))
                {
                    routingTransLogDto = routingTransLogDao.fetchTransLog(SessionNbr, programGrpId);
                }
                else if (programGrpId.Equals("IRT"))
                {
                    routingTransLogDto = routingTransLogDao.fetchTransLog(SessionNbr, programGrpId);
                }
                else if (programGrpId.Equals("INV"))
                {
                    routingTransLogDto = routingTransLogDao.fetchTransLog(SessionNbr, programGrpId);
                }
                else if (programGrpId.Equals(RoutingTransLog.MICRO_PAYMENT_PROCESS))
                {
                    routingTransLogDto = routingTransLogDao.fetchTransLog(SessionNbr, RoutingTransLog.MICRO_PAYMENT_PROCESS);
                }
                else
                {
                    // Uses the transId overload of fetchTransLog rather than the group-id
                    // overload.
                    routingTransLogDto = routingTransLogDao.fetchTransLog(SessionNbr, transId);
                }

                // A null result and an empty array are treated the same way.
                if ((routingTransLogDto == null || routingTransLogDto.Length == 0))
                {
                    // The message text is looked up from IrpSettings by code, not built here.
                    serviceErrors.addAppError(IrpSettings.ApplicationMessages("GEN4112"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception at TransLogServiceImpl.odowBackOutEdit()-Data[" + StringUtil.GiveStringOfParas(data) + "," + StringUtil.InvokeMethods(irpSessionContext) + "," + StringUtil.InvokeMethods(addlParameters) + "]" + e.Message, e);
                throw new BusinessException("Cancellation not completed ......" + e.Message, e);
            }

            return serviceErrors;

        }


        /// <summary>
        /// Fetches the max id of service_trans
        /// associated with the given sessionNbr
        /// </summary>
        /// <param name="sessionNbr"></param>
        /// <returns></returns>
        public long getMaxServiceTransId(long sessionNbr)
        {
            logger.debug("Entering in  TransLogServiceImpl.getMaxServiceTransId()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("sessionNbr", sessionNbr);

            long serviceTransId = 0;

            try
            {

                // Same int narrowing and error handling as getOldServiceTransId, but calls the
                // DAO's max-id query.
                serviceTransId = this.stDao.getMaxServiceTransId((int)sessionNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TransLogServiceImpl().getMaxServiceTransId()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new BusinessException("TransLogServiceImpl.getMaxServiceTransId" + e.Message, e);
            }

            logger.debug("Ending TransLogServiceImpl.getMaxServiceTransId()");
            return serviceTransId;
        }

        
    }


}
