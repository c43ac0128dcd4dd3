using System;
using System.Data;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsIrWebProcessingQueryService : IMcsIrWebProcessingQueryService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of this service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsIrWebProcessingQueryService));

        private readonly McsIrWebProcessDao _mcsIrWebProcessDao;
        private readonly McsIrWebProcessHistDao _mcsIrWebProcessHistDao;

        /// <summary>
        /// Neither DAO is checked for null here. A null DAO fails only at the first call, as a
        /// NullReferenceException wrapped by that method's catch block.
        /// </summary>
        public McsIrWebProcessingQueryService(McsIrWebProcessDao mcsIrWebProcessDao,
            McsIrWebProcessHistDao mcsIrWebProcessHistDao)
        {
            this._mcsIrWebProcessDao = mcsIrWebProcessDao;
            this._mcsIrWebProcessHistDao = mcsIrWebProcessHistDao;
        }

        /// <summary>
        /// To Get Maximum UID
        /// </summary>
        /// <returns>int return uid</returns>
        public int getMaxUid()
        {
            // Log and exception texts use the name McsIrWebProcessingServiceImpl, not this class
            // name, so search logs by that string.
            logger.debug("Entering in McsIrWebProcessingServiceImpl.getMaxUid()");
            int maxUid = 0;
            try
            {
                maxUid = this._mcsIrWebProcessDao.getMaxUid();
            }
            catch (Exception e)
            {
                // Only failures reach this fatal entry; the closing debug line below is written on
                // success only, so a missing "Ending" entry marks a failed call.
                logger.fatal("Exception while Fetching McsIrWebProcessingServiceImpl.getMaxUid() from database.", e);
                // The new exception keeps the original as InnerException and appends its message
                // directly after the context text. Callers that need the database exception type
                // must look at InnerException.
                throw new Exception("Exception while Fetching McsIrWebProcessingServiceImpl.getMaxUid() from database." + e.Message, e);
            }
            logger.debug("Ending of McsIrWebProcessingServiceImpl.getMaxUid()");
            return maxUid;
        }

        /// <summary>
        /// To Get Mcs Ir Process Dto
        /// </summary>
        /// <param name="accountNbr">int account number</param>
        /// <param name="flExpCcyy">short expiration year</param>
        /// <param name="flNbr">short fleet number</param>
        /// <param name="supNbr">short supplement number</param>
        /// <param name="webUserid">string web user id</param>
        /// <returns>McsIrWebProcessDto dto</returns>
        public McsIrWebProcessDto getMcsIrWebProcessDto(int accountNbr, short flExpCcyy, short flNbr, short supNbr, string webUserid)
        {
            McsIrWebProcessDto dto = null;
            logger.debug("Entering in McsIrWebProcessingServiceImpl.getMcsIrWebProcessDto()");
            try
            {
                // The DAO result is returned as is, with no null check, so callers handle the case
                // where no record matches.
                dto = this._mcsIrWebProcessDao.getMcsIrWebProcessDto(accountNbr, flExpCcyy, flNbr, supNbr, webUserid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessingServiceImpl.getMcsIrWebProcessDto() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessingServiceImpl.getMcsIrWebProcessDto() from database." + e.Message, e);
            }
            logger.debug("Ending of McsIrWebProcessingServiceImpl.getMcsIrWebProcessDto()");
            return dto;
        }

        /// <summary>
        /// To Get Mcs Ir Process Dto List
        /// </summary>
        /// <param name="CurrentIndex"> System.Int32</param>
        /// <param name="BlockSize"> System.Int32</param>
        /// <param name="SortExpression"> System.String</param>
        /// <param name="SortDirection"> SortDirection</param>
        /// <param name="accountNbr">int account number</param>
        /// <param name="fleetNbr">short fleet number</param>
        /// <param name="fleetCcyy">short fleet year</param>
        /// <param name="flExpMm">short expiration month</param>
        /// <param name="supNbr">short supplement  number</param>
        /// <param name="legalName">string legal Name</param>
        /// <param name="serviceProviderId">int service Provider Id</param>
        /// <param name="totalCount"> ref Int32</param>
        /// <returns>DataSet</returns>
        public DataSet getMcsIrWebProcessDtoList(int CurrentIndex, int BlockSize,
            String SortExpression, SortDirection SortDirection,
            int accountNbr, short fleetNbr, short fleetCcyy,
            short flExpMm, short supNbr, String legalName,
            int serviceProviderId, ref int totalCount)
        {
            DataSet dataset = new DataSet();
            logger.debug("Entering in McsIrWebProcessingServiceImpl.getMcsIrWebProcessDtoList()");
            try
            {
                dataset = this._mcsIrWebProcessDao.getMcsIrWebProcessDtoList(CurrentIndex,
                    BlockSize, SortExpression, SortDirection, accountNbr, fleetNbr,
                    fleetCcyy, flExpMm, supNbr, legalName, serviceProviderId, ref totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessingServiceImpl.getMcsIrWebProcessDtoList() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessingServiceImpl.getMcsIrWebProcessDtoList() from database." + e.Message, e);
            }
            logger.debug("Ending of McsIrWebProcessingServiceImpl.getMcsIrWebProcessDtoList()");
            return dataset;
        }

        /// <summary>
        /// To Get Grid for Pending
        /// </summary>
        /// <param name="accNo">int account number</param>
        /// <param name="suppType">string supplement type</param>
        /// <param name="status">string status</param>
        /// <param name="fromDate">date time from date</param>
        /// <param name="toDate">date time to date</param>
        /// <param name="servLoc">string service location</param>
        /// <param name="cmvFltType">string fleet type</param>
        /// <param name="legalName">string legal name</param>
        /// <param name="currentindex">int current index</param>
        /// <param name="sortExpression">string sort Expression</param>
        /// <param name="SortDirection">enum SortDirection </param>
        /// <param name="count">int count</param>
        /// <param name="totalCount">ref int count</param>
        /// <param name="isExcludeClosed">bool isExcludeClosed</param>
        /// <param name="SupplementStatus">string Supplement Status</param>
        /// <param name="AssignedUserId">string Assigned UserId</param>
        /// <returns>DataSet</returns>
        public DataSet getGridForPending(int accNo, string suppType, string status, DateTime fromDate, DateTime toDate, string servLoc, string cmvFltType, string legalName, int currentindex, string sortExpression,
            SortDirection SortDirection, int count, ref int totalCount, bool isExcludeClosed, string SupplementStatus, string AssignedUserId)
        {
            DataSet dataset = new DataSet();
            logger.debug("Entering in McsIrWebProcessingServiceImpl.getGridForPending()");
            try
            {
                // Many adjacent string and int arguments are passed by position, so a reordering
                // in the DAO signature compiles without error and mixes up filters.
                dataset = this._mcsIrWebProcessDao.getGridForPending(accNo, suppType, status, fromDate, toDate, servLoc, cmvFltType, legalName, currentindex, sortExpression,
            SortDirection, count, ref totalCount, isExcludeClosed, SupplementStatus, AssignedUserId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessingServiceImpl.getGridForPending() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessingServiceImpl.getGridForPending() from database." + e.Message, e);
            }
            logger.debug("Ending of McsIrWebProcessingServiceImpl.getGridForPending()");
            return dataset;
        }

        /// <summary>
        /// To Get Supplement for Pending
        /// </summary>
        /// <param name="accountNbr">int account number</param>
        /// <param name="fltExpYear">int Expiration year</param>
        /// <param name="flNbr">int fleet number</param>
        /// <param name="supNbr">int sup number</param>
        /// <returns>string id</returns>
        public string getSupplementForPending(int accountNbr, int fltExpYear, int flNbr, int supNbr)
        {
            string id = "";
            logger.debug("Entering in McsIrWebProcessingServiceImpl.getSupplementForPending()");
            try
            {
                // These keys are int here but short in getMcsIrWebProcessDto. Whatever narrowing
                // is needed happens in the DAO, not in this layer.
                id = this._mcsIrWebProcessDao.getSupplementForPending(accountNbr, fltExpYear, flNbr, supNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessingServiceImpl.getSupplementForPending() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessingServiceImpl.getSupplementForPending() from database." + e.Message, e);
            }
            logger.debug("Ending of McsIrWebProcessingServiceImpl.getSupplementForPending()");
            return id;
        }

        /// <summary>
        /// To Get Location Data
        /// </summary>
        /// <param name="accountNbr">int account number</param>
        /// <param name="flNbr">int fleet number</param>
        /// <param name="fltExpMonth">int Expiration month</param>
        /// <param name="fltExpYear">int Expiration year</param>
        /// <param name="supNbr">int supplement number</param>
        /// <returns>DataSet</returns>
        public DataSet getLocationData(int accountNbr, int flNbr, int fltExpMonth, int fltExpYear, int supNbr)
        {
            DataSet dataset = new DataSet();
            logger.debug("Entering in McsIrWebProcessingServiceImpl.getLocationData()");
            try
            {
                // flNbr comes before fltExpMonth and fltExpYear here, an order unlike
                // getMcsIrWebProcessDto. All five are int, so swapped arguments still compile and
                // silently query other keys.
                dataset = this._mcsIrWebProcessDao.getLocationData(accountNbr, flNbr, fltExpMonth, fltExpYear, supNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessingServiceImpl.getLocationData() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessingServiceImpl.getLocationData() from database." + e.Message, e);
            }
            logger.debug("Ending of McsIrWebProcessingServiceImpl.getLocationData()");
            return dataset;
        }

    }
}
