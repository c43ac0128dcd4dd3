/*
 * Fills a UICMasterDto log record for an outbound interface call from the request and the session,
 * and wraps the work in handlers that log and rethrow failures. realExecute copies the interface
 * name, operation, user name, workstation and office into the record held in the uicMaster field.
 * Its catch logs any exception as fatal and rethrows it wrapped with the method name, and its
 * finally attaches any collected errors or messages to the output. The two private helpers each
 * log one XML side of the record (response for updates, request for inserts), then pass the record
 * to the DAO.
 */
using System;
using System.Linq;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Interface;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.ExternalServices;

namespace GenOutBound.ExternalServices.ELNENORFirst.Service.Impl
{
    /// <summary>
    /// Serves two interfaces at once: the payment interface contract and the generic external
    /// service contract that realExecute fulfils.
    /// </summary>
    internal class ELNENORFirstPaymentInterfaceImpl : GenOutbound.Standard.ExternalServices.ELNENORFirstPaymentInterface, ExternalServiceInterface
    {
        private readonly UICMasterDao _UICMasterDao;
        private readonly IAppUtil appUtil;
        private static readonly AppLogger logger = new AppLogger(typeof(ELNENORFirstPaymentInterfaceImpl));

        /// <summary>
        /// Instance state that realExecute replaces with a fresh record on every call, so values
        /// never carry over between calls.
        /// </summary>
        private UICMasterDto uicMaster = new UICMasterDto();

        #region Constructor
        /// <summary>
        /// Both dependencies are injected: the DAO writes the log rows and appUtil pulls errors and
        /// messages out of an AppErrors collection.
        /// </summary>
        public ELNENORFirstPaymentInterfaceImpl(UICMasterDao uICMasterDao, IAppUtil appUtil)
        {
            _UICMasterDao = uICMasterDao;
            this.appUtil = appUtil;
        }
        #endregion Constructor

        /// <summary>
        /// Builds the log record first, so that the interface, operation, user and location are
        /// known before any other step runs.
        /// </summary>
        public UICOutput realExecute(UICInput input, SessionContext sentContext)
        {
            logger.debug("Entering ELNENORFirstPaymentInterfaceImpl.realExecute()");

            UICOutput uicOutput = null;
            SessionContext sessionContext = sentContext;
            // Collects errors during the call; the finally block checks it on both the normal and
            // the exception path.
            AppErrors appErrors = new AppErrors();

            try
            {

                // Initialized UICMaster Object
                uicMaster = new UICMasterDto()
                {
                    InterfaceType = input.InterfaceName,
                    Operation = input.OperationName,
                    RequestXml = string.Empty,
                    LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now),
                    LastUpdUser = input.UNAME,
                    WorkStation = sessionContext.WorkstationId,
                    OfficeId = sessionContext.OfficeId,
                };

                throw new Exception("Not implemented");

            }
            catch (Exception ex)
            {
                // The exception is logged with its stack and then rethrown wrapped, so callers
                // receive the original as InnerException.
                logger.fatal("Entering ELNENORFirstPaymentInterfaceImpl.realExecute():" + ex.Message, ex);
                throw new Exception("Entering ELNENORFirstPaymentInterfaceImpl.realExecute():" + ex.Message, ex);
            }
            finally
            {
                // The output is given appErrors only when appUtil finds at least one error or one
                // message in it.
                if (appUtil.extractErrors(appErrors) != null || appUtil.extractMessages(appErrors) != null)
                {
                    uicOutput.AppErrors = appErrors;
                }
            }
        }

        /// <summary>
        /// Logs the response XML with the interface type and operation, then updates the existing
        /// row. Any DAO failure is logged and rethrown wrapped with this method's name.
        /// </summary>
        private void UpdateUicMaster(UICMasterDto uicMaster)
        {
            logger.debug("Entering into ELNENORFirstPaymentInterfaceImpl.UpdateUicMaster().");

            try
            {
                logger.info("Response XML: " + uicMaster.InterfaceType + ": " + uicMaster.Operation + " :" + uicMaster.ResponseXml);
                _UICMasterDao.UpdateUICMaster(uicMaster);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ELNENORFirstPaymentInterfaceImpl.UpdateUicMaster():" + ex);
                throw new Exception("Exception in ELNENORFirstPaymentInterfaceImpl.UpdateUicMaster():" + ex.Message, ex);
            }

            logger.debug("Exiting from ELNENORFirstPaymentInterfaceImpl.UpdateUicMaster().");
        }

        /// <summary>
        /// Logs the request XML with the interface type and operation, then inserts the row. Any
        /// DAO failure is logged and rethrown wrapped with this method's name.
        /// </summary>
        private void InsertIntoUicMaster(UICMasterDto uicMaster)
        {
            logger.debug("Entering into ELNENORFirstPaymentInterfaceImpl.InsertIntoUicMaster().");

            try
            {
                logger.info("Request XML: " + uicMaster.InterfaceType + ": " + uicMaster.Operation + " :" + uicMaster.RequestXml);
                _UICMasterDao.InsertUICMaster(uicMaster);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ELNENORFirstPaymentInterfaceImpl.InsertIntoUicMaster():" + ex);
                throw new Exception("Exception in ELNENORFirstPaymentInterfaceImpl.InsertIntoUicMaster():" + ex.Message, ex);
            }

            logger.debug("Exiting from ELNENORFirstPaymentInterfaceImpl.InsertIntoUicMaster().");
        }
    }
}
