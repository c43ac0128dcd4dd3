/*
 * Exposes read-only lookups on the close-account queue by forwarding each call to the injected
 * McsCloseAccountQueueDao and returning its result unchanged. Each method follows the same shape:
 * a debug entry log, one DAO call inside a try, a debug exit log, then the return. On any
 * exception the method writes a fatal log and throws a new plain Exception whose message joins a
 * method label with the original message, keeping the original as InnerException. The two inquiry
 * methods return DataSets and pass a ref total count through to the DAO, while the other two
 * return typed DTOs. The only state is the DAO reference and a static logger shared across
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;



namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsCloseAccountQueueQueryService : IMcsCloseAccountQueueQueryService
    {
        /// <summary>
        /// Static, so one logger instance is shared by every McsCloseAccountQueueQueryService
        /// object.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(McsCloseAccountQueueQueryService));

        #region Private Variables

        /// <summary>
        /// Assigned once in the constructor and used by every method; the constructor stores the
        /// argument as given, so a null DAO only shows up as a NullReferenceException on first use,
        /// which that method's catch then wraps.
        /// </summary>
        private readonly McsCloseAccountQueueDao _McsCloseAccountQueueDao;
        #endregion

        #region Constructor
        public McsCloseAccountQueueQueryService(McsCloseAccountQueueDao mcsCloseAccountQueueDao)
        {
            this._McsCloseAccountQueueDao = mcsCloseAccountQueueDao;
        }

        #endregion
        #region Interface implementation methods
        /// <summary>
        /// Looks up a single queue entry by the seven key values and returns the DAO result as is;
        /// the service does no checks of its own on the keys.
        /// </summary>
        public McsCloseAccountQueueDto getMcsCloseAccountQueueDto(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear, string appTypeInd)
        {
            Applogger.debug("Entering McsCloseAccountQueueServiceImpl.getMcsCloseAccountQueueDto()");
            McsCloseAccountQueueDto mcsCloseAccountQueueEntity = null;
            try
            {
                mcsCloseAccountQueueEntity = _McsCloseAccountQueueDao.getMcsCloseAccountQueueDto(accountNbr, amendmentNbr, flNbr, fuelType, returnQtr, returnYear, appTypeInd);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in McsCloseAccountQueueServiceImpl.getMcsCloseAccountQueueDto():" + exception);
                // Throwing a new Exception keeps the DAO failure as InnerException but changes the
                // exception type, so callers that want a specific type such as SqlException must
                // look at InnerException.
                throw new Exception("Exception in McsCloseAccountQueueServiceImpl.getMcsCloseAccountQueueDto():" + exception.Message, exception);
            }
            Applogger.debug("Exiting McsCloseAccountQueueServiceImpl.getMcsCloseAccountQueueDto()");
            return mcsCloseAccountQueueEntity;
        }

        /// <summary>
        /// Takes the same key fields as the single lookup plus queue status, user id and creation
        /// timestamp, all forwarded to the DAO in the order they are declared.
        /// </summary>
        public List<McsCloseAccountQueueDto> getMcsCloseAccountQueueDtos(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear, string QueueStatus, string appType, string userid, DateTime createTs)
        {
            Applogger.debug("Entering McsCloseAccountQueueServiceImpl.getMcsCloseAccountQueueDtos()");
            // This empty list is replaced by the DAO's result, so callers receive whatever the DAO
            // returns rather than this instance.
            List<McsCloseAccountQueueDto> mcsCloseAccountQueueEntities = new List<McsCloseAccountQueueDto>();
            try
            {
                mcsCloseAccountQueueEntities = _McsCloseAccountQueueDao.getMcsCloseAccountQueueDtos(accountNbr, amendmentNbr, flNbr, fuelType, returnQtr, returnYear, QueueStatus, appType, userid, createTs);
            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception in McsCloseAccountQueueServiceImpl.getMcsCloseAccountQueueDtos():" + exception);
                throw new Exception("Exception in McsCloseAccountQueueServiceImpl.getMcsCloseAccountQueueDtos():" + exception.Message, exception);
            }
            Applogger.debug("Exiting McsCloseAccountQueueServiceImpl.getMcsCloseAccountQueueDtos()");
            return mcsCloseAccountQueueEntities;
        }

        /// <summary>
        /// Account, status, date range, sort and index arguments go to the DAO unchanged; the
        /// service applies no filtering, sorting or paging itself.
        /// </summary>
        public DataSet SelectCloseAccountQueueInquiry(int accountNbr, string queueStatus, DateTime fromDate, DateTime toDate, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            Applogger.debug("Entering McsCloseAccountQueueServiceImpl.SelectCloseAccountQueueInquiry()");
            DataSet mcsCloseAccountQueueEntities = null;
            try
            {
                // totalCount is passed by ref, so any value the DAO writes into it reaches the
                // caller alongside the returned DataSet.
                mcsCloseAccountQueueEntities = _McsCloseAccountQueueDao.SelectCloseAccountQueueInquiry(accountNbr, queueStatus, fromDate, toDate, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception exception)
            {

                Applogger.fatal("Exception in McsCloseAccountQueueServiceImpl.SelectCloseAccountQueueInquiry():" + exception);
                throw new Exception("Exception in McsCloseAccountQueueServiceImpl.SelectCloseAccountQueueInquiry():" + exception.Message, exception);
            }
            Applogger.debug("Exiting McsCloseAccountQueueServiceImpl.SelectCloseAccountQueueInquiry()");
            return mcsCloseAccountQueueEntities;
        }

        /// <summary>
        /// Same arguments and error handling as SelectCloseAccountQueueInquiry; only the DAO method
        /// called differs.
        /// </summary>
        public DataSet SelectCloseAccountQueueInquiryForFTAX(int accountNbr, string queueStatus, DateTime fromDate, DateTime toDate, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            Applogger.debug("Entering McsCloseAccountQueueServiceImpl.SelectCloseAccountQueueInquiryForFTAX()");
            DataSet mcsCloseAccountQueueEntities = null;
            try
            {
                mcsCloseAccountQueueEntities = _McsCloseAccountQueueDao.SelectCloseAccountQueueInquiryForFTAX(accountNbr, queueStatus, fromDate, toDate, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception exception)
            {

                Applogger.fatal("Exception in McsCloseAccountQueueServiceImpl.SelectCloseAccountQueueInquiryForFTAX():" + exception);
                throw new Exception("Exception in McsCloseAccountQueueServiceImpl.SelectCloseAccountQueueInquiryForFTAX():" + exception.Message, exception);
            }
            Applogger.debug("Exiting McsCloseAccountQueueServiceImpl.SelectCloseAccountQueueInquiryForFTAX()");
            return mcsCloseAccountQueueEntities;
        }
        #endregion
    }
}
