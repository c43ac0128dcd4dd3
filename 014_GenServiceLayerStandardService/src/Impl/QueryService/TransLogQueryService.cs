/*
 * Reads transaction-log and service-transaction data by delegating to two injected DAOs:
 * ServiceTransDao answers the old and max service transaction id lookups for a session, and
 * TransLogDao answers everything else. Each method logs entry and exit at debug level, makes one
 * DAO call inside a try, and on failure logs at fatal level and throws a new Exception. The two
 * paged methods pick a DAO query from the flag on the incoming TransactionLogDto and forward sort,
 * index, count and the ref total count straight through. The DAOs are the only instance state, and
 * no method depends on another having been called first.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class TransLogQueryService : ITransLogQueryService
    {
        /// <summary>
        /// Static and shared by all instances; messages carry the TransLogServiceImpl or
        /// TransactionLogServiceImpl prefixes, not this class's name.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(TransLogQueryService));
        private readonly ServiceTransDao _ServiceTransDao;
        private readonly TransLogDao _TransLogDao;
        /// <summary>
        /// Parameter order is TransLogDao then ServiceTransDao, the reverse of the field
        /// declarations; neither is null-checked, so a missing DAO appears only as a wrapped
        /// exception from the method that uses it.
        /// </summary>
        public TransLogQueryService(TransLogDao transLogDao, ServiceTransDao serviceTransDao)
        {
            _ServiceTransDao = serviceTransDao;
            _TransLogDao = transLogDao;
        }

        /// <summary>
        /// Returns ServiceTransDao's old service transaction id for the session; the initial 0 is
        /// never returned on failure because the catch always throws.
        /// </summary>
        public int getOldServiceTransId(int sessionNbr)
        {
            logger.debug("Entering in  TransLogServiceImpl.getOldServiceTransId()");

            int oldTransId = 0;
            try
            {
                oldTransId = _ServiceTransDao.getOldServiceTransId(sessionNbr);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TransLogServiceImpl().getOldServiceTransId() from database." + e.Message, e);
                // The new message appends e.Message directly after the method name with no
                // separator, and the original is kept as InnerException.
                throw new Exception("TransLogServiceImpl.getOldServiceTransId" + e.Message, e);
            }
            logger.debug("Ending TransLogServiceImpl.getOldServiceTransId()");
            return oldTransId;
        }

        /// <summary>
        /// Returns the DataSet of one of three TransLogDao queries; currentindex, sortExpression,
        /// SortDirection and count are forwarded unchanged, and totalCount is passed by ref so
        /// whatever the DAO stores reaches the caller.
        /// </summary>
        public DataSet fetchTransactionLog(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering in  TransactionLogServiceImpl.fetchTransactionLog()");
            DataSet transLog = null;
            try
            {
                // C# string equality is ordinal and case-sensitive: "R" selects
                // fetchIrpTransactionLog, "P" fetchIrpPermitTransactionLog and "O"
                // fetchOOPermitTransactionLog. Any other value, including null or lowercase "r",
                // calls no DAO, returns null and leaves totalCount as the caller passed it; a null
                // DTO throws inside the try and is wrapped.
                if (transactionLogDto.getFlag() == "R")
                {
                    transLog = _TransLogDao.fetchIrpTransactionLog(transactionLogDto, currentindex, sortExpression, SortDirection, count, ref totalCount);
                }
                else if (transactionLogDto.getFlag() == "P")
                {
                    transLog = _TransLogDao.fetchIrpPermitTransactionLog(transactionLogDto, currentindex, sortExpression, SortDirection, count, ref totalCount);
                }
                else if (transactionLogDto.getFlag() == "O")
                {
                    transLog = _TransLogDao.fetchOOPermitTransactionLog(transactionLogDto, currentindex, sortExpression, SortDirection, count, ref totalCount);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TransactionLogServiceImpl().fetchTransactionLog() from database." + e.Message, e);
                // Only the fatal log entry keeps the original error; the thrown exception carries
                // a fixed message and no InnerException.
                throw new Exception("Exception while fetching TransactionLogServiceImpl.fetchTransactionLog() from database.");
            }
            logger.debug("Ending TransactionLogServiceImpl.fetchTransactionLog()");
            return transLog;
        }

        /// <summary>
        /// Dispatches on the flag exactly as fetchTransactionLog does, with the same three DAO
        /// queries and the same null result for any other flag; only its log and exception texts
        /// differ.
        /// </summary>
        public DataSet fetchTransactionLogForAllApplication(TransactionLogDto transactionLogDto, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering in  TransactionLogServiceImpl.fetchTransactionLogForAllApplication()");
            DataSet transLog = null;
            try
            {
                if (transactionLogDto.getFlag() == "R")
                {
                    transLog = _TransLogDao.fetchIrpTransactionLog(transactionLogDto, currentindex, sortExpression, SortDirection, count, ref totalCount);
                }
                else if (transactionLogDto.getFlag() == "P")
                {
                    transLog = _TransLogDao.fetchIrpPermitTransactionLog(transactionLogDto, currentindex, sortExpression, SortDirection, count, ref totalCount);
                }
                else if (transactionLogDto.getFlag() == "O")
                {
                    transLog = _TransLogDao.fetchOOPermitTransactionLog(transactionLogDto, currentindex, sortExpression, SortDirection, count, ref totalCount);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TransactionLogServiceImpl().fetchTransactionLogForAllApplication() from database." + e.Message, e);
                throw new Exception("Exception while fetching TransactionLogServiceImpl.fetchTransactionLogForAllApplication() from database.");
            }
            logger.debug("Ending TransactionLogServiceImpl.fetchTransactionLogForAllApplication()");
            return transLog;
        }

        /// <summary>
        /// Counterpart of getOldServiceTransId: returns ServiceTransDao's maximum service
        /// transaction id for the session, wrapped the same way on failure.
        /// </summary>
        public int getMaxServiceTransId(int sessionNbr)
        {
            logger.debug("Entering in  TransLogServiceImpl.getMaxServiceTransId()");

            int maxTransId = 0;
            try
            {
                maxTransId = _ServiceTransDao.getMaxServiceTransId(sessionNbr);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TransLogServiceImpl().getMaxServiceTransId() from database." + e.Message, e);
                throw new Exception("TransLogServiceImpl.getMaxServiceTransId" + e.Message, e);
            }
            logger.debug("Ending TransLogServiceImpl.getMaxServiceTransId()");
            return maxTransId;
        }

        /// <summary>
        /// Returns the application string for TransID and reports the session number through
        /// SessionNbr.
        /// </summary>
        public string getApplicationAndSessionNbrForTransId(int TransID, out int SessionNbr)
        {
            logger.debug("Entering in  TransLogServiceImpl.getApplicationAndSessionNbrForTransId()");

            // The empty string is never returned; the result is always the DAO's value, since
            // failures throw.
            string Application = string.Empty;
            try
            {
                // The DAO writes into this local, which is copied to SessionNbr only after the
                // call returns; if the DAO throws, the method throws too, so callers never see
                // SessionNbr unassigned.
                int sessionNbr;
                Application = _TransLogDao.getApplicationAndSessionNbrForTransId(TransID, out sessionNbr);
                SessionNbr = sessionNbr;

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TransLogServiceImpl().getApplicationAndSessionNbrForTransId() from database." + e.Message, e);
                throw new Exception("TransLogServiceImpl.getApplicationAndSessionNbrForTransId" + e.Message, e);
            }
            logger.debug("Ending TransLogServiceImpl.getApplicationAndSessionNbrForTransId()");
            return Application;
        }

        /// <summary>
        /// Passes transId as a string together with translogUID and tableName, and returns the
        /// DAO's TransactionLogDto array as is; on failure it throws a fixed message without
        /// InnerException, like the paged methods.
        /// </summary>
        public TransactionLogDto[] fetchTransRowImage(string transId, int translogUID, string tableName)
        {
            logger.debug("Entering in  TransactionLogServiceImpl.fetchTransRowImage()");
            TransactionLogDto[] transactionLogDto = null;
            try
            {
                transactionLogDto = _TransLogDao.fetchTransRowImage(transId, translogUID, tableName);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching TransactionLogServiceImpl().fetchTransRowImage() from database." + e.Message, e);
                throw new Exception("Exception while fetching TransactionLogServiceImpl.fetchTransRowImage() from database.");
            }
            logger.debug("Ending TransactionLogServiceImpl.fetchTransRowImage()");
            return transactionLogDto;
        }

        /// <summary>
        /// Fetches one TransLogDto by transaction log UID and transaction id through the DAO's
        /// getTanslogDtobyUID.
        /// </summary>
        public TransLogDto getTanslogDto(long transUid, int transactionId)
        {
            logger.debug("Entering TransLogServiceImpl.getTanslogDto()");
            TransLogDto transLogDto = null;
            try
            {
                transLogDto = _TransLogDao.getTanslogDtobyUID(transUid, transactionId);
            }
            catch (Exception e)
            {
                // Concatenating e uses Exception.ToString, so the fatal entry includes the
                // exception type and stack trace rather than only the message.
                logger.fatal("Exception in TransLogServiceImpl.getTanslogDto():" + e);
                throw new Exception("Exception in TransLogServiceImpl.getTanslogDto():" + e.Message, e);
            }
            logger.debug("Exiting TransLogServiceImpl.getTanslogDto()");
            return transLogDto;
        }

        /// <summary>
        /// Despite the plural name it returns a single TransLogDto, the one the DAO's
        /// getDtobySessionNbrLastUID picks for the session.
        /// </summary>
        public TransLogDto gettranslogDtosbySessionNbr(long sessionNbr)
        {
            logger.debug("Entering TransLogServiceImpl.gettranslogDtosbySessionNbr()");
            TransLogDto transLogDto = null;
            try
            {
                transLogDto = _TransLogDao.getDtobySessionNbrLastUID(sessionNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogServiceImpl.gettranslogDtosbySessionNbr():" + e);
                throw new Exception("Exception in TransLogServiceImpl.gettranslogDtosbySessionNbr():" + e.Message, e);
            }
            logger.debug("Exiting TransLogServiceImpl.gettranslogDtosbySessionNbr()");
            return transLogDto;
        }

        /// <summary>
        /// Returns the TransLogDto array for a session and service transaction id pair; both keys
        /// are long here, while the service transaction id lookups above return int.
        /// </summary>
        public TransLogDto[] fetchTransLog(long sessionNbr, long serviceTransId)
        {
            logger.debug("Entering TransLogServiceImpl.fetchTransLog()");
            TransLogDto[] transLogDtos = null;
            try
            {
                transLogDtos = _TransLogDao.fetchTransLog(sessionNbr, serviceTransId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogServiceImpl.fetchTransLog():" + e);
                throw new Exception("Exception in TransLogServiceImpl.fetchTransLog():" + e.Message, e);
            }
            logger.debug("Exiting TransLogServiceImpl.fetchTransLog()");
            return transLogDtos;
        }

        public TransactionLogDto getTransactionLogDtoForPRMT(int sessionNbr)
        {
            logger.debug("Entering TransLogServiceImpl.getTransactionLogDtoForPRMT()");
            // The new instance is replaced by the DAO result on success and discarded when the
            // catch throws, so callers never receive it.
            TransactionLogDto transactionLogDto = new TransactionLogDto();
            try
            {
                transactionLogDto = _TransLogDao.getTransactionLogDtoForPRMT(sessionNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogServiceImpl.getTransactionLogDtoForPRMT():" + e);
                throw new Exception("Exception in TransLogServiceImpl.getTransactionLogDtoForPRMT():" + e.Message, e);
            }
            logger.debug("Exiting TransLogServiceImpl.getTransactionLogDtoForPRMT()");
            return transactionLogDto;
        }

        /// <summary>
        /// Same shape as the PRMT lookup, but forwards taxReturn to the DAO along with the session
        /// number.
        /// </summary>
        public TransactionLogDto getTransactionLogDtoForIFTA(int sessionNbr, bool taxReturn)
        {
            logger.debug("Entering TransLogServiceImpl.getTransactionLogDtoForIFTA()");
            TransactionLogDto transactionLogDto = new TransactionLogDto();
            try
            {
                transactionLogDto = _TransLogDao.getTransactionLogDtoForIFTA(sessionNbr, taxReturn);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogServiceImpl.getTransactionLogDtoForIFTA():" + e);
                throw new Exception("Exception in TransLogServiceImpl.getTransactionLogDtoForIFTA():" + e.Message, e);
            }
            logger.debug("Exiting TransLogServiceImpl.getTransactionLogDtoForIFTA()");
            return transactionLogDto;
        }

        /// <summary>
        /// Differs from the PRMT and FTAX lookups only in the DAO method it calls.
        /// </summary>
        public TransactionLogDto getTransactionLogDtoForIRP(int sessionNbr)
        {
            logger.debug("Entering TransLogServiceImpl.getTransactionLogDtoForIRP()");
            TransactionLogDto transactionLogDto = new TransactionLogDto();
            try
            {
                transactionLogDto = _TransLogDao.getTransactionLogDtoForIRP(sessionNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogServiceImpl.getTransactionLogDtoForIRP():" + e);
                throw new Exception("Exception in TransLogServiceImpl.getTransactionLogDtoForIRP():" + e.Message, e);
            }
            logger.debug("Exiting TransLogServiceImpl.getTransactionLogDtoForIRP()");
            return transactionLogDto;
        }

        /// <summary>
        /// As in the other three per-session lookups, the preset empty DTO is overwritten by the
        /// DAO result or abandoned when the catch throws.
        /// </summary>
        public TransactionLogDto getTransactionLogDtoForFTAX(int sessionNbr)
        {
            logger.debug("Entering TransLogServiceImpl.getTransactionLogDtoForFTAX()");
            TransactionLogDto transactionLogDto = new TransactionLogDto();
            try
            {
                transactionLogDto = _TransLogDao.getTransactionLogDtoForFTAX(sessionNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogServiceImpl.getTransactionLogDtoForFTAX():" + e);
                throw new Exception("Exception in TransLogServiceImpl.getTransactionLogDtoForFTAX():" + e.Message, e);
            }
            logger.debug("Exiting TransLogServiceImpl.getTransactionLogDtoForFTAX()");
            return transactionLogDto;
        }

    }
}
