/*
 * Passes cancel-payment report queries and invoice payment-cancel reads and inserts through to
 * CancelPaymentFeeDao. Each public method logs its entry and exit at debug level and calls the
 * data-access object exactly once. Any exception is logged as fatal and rethrown wrapped in a new
 * Exception whose message adds a fixed prefix to the original message, with the original kept as
 * the inner exception.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class CancelPaymentFeeCodeDistribution : ICancelPaymentFeeCodeDistribution
    {
        readonly CancelPaymentFeeDao _CancelPaymentFeeDao;
        readonly SessionNbrDao _SessionNbrDao;
        readonly McsSessionActivityDao _McsSessionActivityDao;
        private readonly IUtilSettings utilSettings;
        public CancelPaymentFeeCodeDistribution(CancelPaymentFeeDao cancelPaymentFeeDao, 
                                                SessionNbrDao sessionNbrDao, 
                                                McsSessionActivityDao mcsSessionActivityDao,
                                                IUtilSettings utilSettings)
        {
            this._CancelPaymentFeeDao = cancelPaymentFeeDao;
            this._SessionNbrDao = sessionNbrDao;
            this._McsSessionActivityDao = mcsSessionActivityDao;
            this.utilSettings = utilSettings;
        }

        /// <summary>
        /// Returns whatever DataSet the data-access object builds for the date range, location,
        /// user and application type. If the call returns null, null is passed on.
        /// </summary>
        public DataSet getCancelPaymentFeeCodeDtoForReport(DateTime startDate, DateTime endDate, string locId, string userID, string appType)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.getCancelPaymentFeeCodeDtoForReport()");
            DataSet cancelPaymentFeeDtos = null;
            try
            {
                cancelPaymentFeeDtos = _CancelPaymentFeeDao.getCancelPaymentDtoForReport(startDate, endDate, locId, userID, appType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().getCancelPaymentFeeCodeDtoForReport() from database." + e.Message, e);
                throw new Exception("Exception while fetching EntInvoiceServiceImpl.getCancelPaymentFeeCodeDtoForReport() from database." + e.Message, e);
            }
            logger.debug("Ending EntInvoiceServiceImpl.getCancelPaymentFeeCodeDtoForReport()");
            return cancelPaymentFeeDtos;
        }


        /// <summary>
        /// This report filters on a transaction id where the report above filters on a location id;
        /// the other arguments and the error handling are the same.
        /// </summary>
        public DataSet getSrvcTransFeeDtoForReport(DateTime startDate, DateTime endDate, string transId, string userID, string appType)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.getSrvcTransFeeDtoForReport()");
            DataSet cancelPaymentFeeDtos = null;
            try
            {
                cancelPaymentFeeDtos = _CancelPaymentFeeDao.getSrvcTransFeeDtoForReport(startDate, endDate, transId, userID, appType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().getSrvcTransFeeDtoForReport() from database." + e.Message, e);
                throw new Exception("Exception while fetching EntInvoiceServiceImpl.getSrvcTransFeeDtoForReport() from database." + e.Message, e);
            }
            logger.debug("Ending EntInvoiceServiceImpl.getSrvcTransFeeDtoForReport()");
            return cancelPaymentFeeDtos;
        }

        public MvInvoicePayCancelDto getMvSrvcTransDistInvId(string sessionIds)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.getMvSrvcTransDistInvId()");
            // The new object is only a placeholder: it is replaced by the data-access object's
            // result, and on failure the method throws instead of returning it.
            MvInvoicePayCancelDto cancelPaymentFeeDtos = new MvInvoicePayCancelDto();
            try
            {
                cancelPaymentFeeDtos = _CancelPaymentFeeDao.getMvSrvcTransDistInvId(sessionIds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().getMvSrvcTransDistInvId() from database." + e.Message, e);
                throw new Exception("Exception while fetching EntInvoiceServiceImpl.getMvSrvcTransDistInvId() from database." + e.Message, e);
            }
            logger.debug("Ending EntInvoiceServiceImpl.getMvSrvcTransDistInvId()");
            return cancelPaymentFeeDtos;
        }

        /// <summary>
        /// This overload looks up by a single integer invoice id instead of a session-id string,
        /// and otherwise behaves like the overload above.
        /// </summary>
        public MvInvoicePayCancelDto getMvSrvcTransDistInvId(int invId)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.getMvSrvcTransDistInvId()");
            MvInvoicePayCancelDto cancelPaymentFeeDtos = new MvInvoicePayCancelDto();
            try
            {
                cancelPaymentFeeDtos = _CancelPaymentFeeDao.getMvSrvcTransDistInvId(invId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().getMvSrvcTransDistInvId() from database." + e.Message, e);
                throw new Exception("Exception while fetching EntInvoiceServiceImpl.getMvSrvcTransDistInvId() from database." + e.Message, e);
            }
            logger.debug("Ending EntInvoiceServiceImpl.getMvSrvcTransDistInvId()");
            return cancelPaymentFeeDtos;
        }


        /// <summary>
        /// No result is returned; a failed insert reaches the caller only as the wrapped exception.
        /// </summary>
        public void insertMvInvoicePayCancelDto(MvInvoicePayCancelDto mvTransFeeDistDto)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.insertMvInvoicePayCancelDto()");
            try
            {
                _CancelPaymentFeeDao.insertMvInvoicePayCancelDto(mvTransFeeDistDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching EntInvoiceServiceImpl().insertMvInvoicePayCancelDto() from database." + e.Message, e);
                throw new Exception("Exception while fetching EntInvoiceServiceImpl.insertMvInvoicePayCancelDto() from database." + e.Message, e);
            }
            logger.debug("Ending EntInvoiceServiceImpl.insertMvInvoicePayCancelDto()");
        }

        /// <summary>
        /// This logger is static, so one instance is shared by every service object of this class.
        /// </summary>
        static AppLogger logger = new AppLogger(typeof(CancelPaymentFeeCodeDistribution));
    }
}
