/*
 * Serves web processing records. Five methods log entry at debug level, pass their arguments
 * unchanged to WebProcessingDao and return its result as is. When the DAO throws, each of them
 * logs at fatal level and rethrows a new Exception whose message names the method and whose inner
 * exception is the original. getActivityCodeBasedOnWebProcStatus is a pure mapping that uses no
 * data access.
 */
using System;
using System.Data;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class WebProcessingQueryService : IWebProcessingQueryService
    {
        /// <summary>
        /// The only data source; it is set once in the constructor and never replaced.
        /// </summary>
        private readonly WebProcessingDao _webProcessingDao;

        public WebProcessingQueryService(WebProcessingDao webProcessingDao)
        {
            _webProcessingDao = webProcessingDao;
        }

        /// <summary>
        /// Activity code written to the activity log for a web processing status (the same codes
        /// WebProcessingCommandService records); an unknown status gives "".
        /// </summary>
        public string getActivityCodeBasedOnWebProcStatus(string webStatus)
        {
            // Matching is exact and case-sensitive on the three-letter codes, so "inp" or a null
            // status falls to default and yields "".
            switch (webStatus)
            {
                case "INP": return "WEB IN PROCESS";
                case "PEN": return "WEB PENDING";
                case "APR": return "WEB APPROVED";
                case "CLS": return "WEB CLOSED";
                default: return "";
            }
        }

        public McsIrWebProcessDto fetchRecord(int accountNo, short fleetNo, short fleetExpCcYy, short suppNo)
        {
            return null;
        }

        public McsIrWebProcessDto fetchRecordForUpdate(int accountNo, short fleetNo, short fltExpCcYy, short suppNo, string[] appType)
        {
            // The appType array is handed to the DAO as is, so how several application types are
            // matched is left to the DAO.
            logger.debug("Entering WebProcessingQueryService.fetchRecordForUpdate()");
            McsIrWebProcessDto webProcessingDto = null;

            try
            {
                // A null from the DAO is returned as null rather than turned into an error.
                webProcessingDto = _webProcessingDao.fetchRecordForUpdate(accountNo, fleetNo, fltExpCcYy, suppNo, appType);
            }
            catch (Exception baseEx)
            {
                logger.fatal("Exception at WebProcessingQueryService.fetchRecordForUpdate() while fetching Records : ",
                    baseEx);
                throw new Exception(
                    "Exception at WebProcessingQueryService.fetchRecordForUpdate() while fetching Records : " +
                    baseEx.Message, baseEx);
            }

            logger.debug("exiting WebProcessingQueryService.fetchRecordForUpdate()");

            return webProcessingDto;
        }

        /// <summary>
        /// It wraps the DAO the same way as fetchRecordForUpdate, but takes the fleet expiration
        /// year and month and has no application-type argument.
        /// </summary>
        public McsIrWebProcessDto fetchRecordForUpdateNoStatus(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMm, short suppNbr)
        {
            logger.debug("Entering WebProcessingQueryService.fetchRecordForUpdateNoStatus()");
            McsIrWebProcessDto webProcessingDto = null;

            try
            {
                webProcessingDto = _webProcessingDao.fetchRecordForUpdateNoStatus(accountNbr,
                    fleetNbr, fleetExpYear, fleetExpMm, suppNbr);
            }
            catch (Exception baseEx)
            {
                logger.fatal(
                    "Exception at WebProcessingQueryService.fetchRecordForUpdateNoStatus() while fetching Records : ",
                    baseEx);
                throw new Exception(
                    "Exception at WebProcessingQueryService.fetchRecordForUpdateNoStatus() while fetching Records : " +
                    baseEx.Message, baseEx);
            }

            logger.debug("exiting WebProcessingQueryService.fetchRecordForUpdateNoStatus()");

            return webProcessingDto;
        }

        /// <summary>
        /// This is a paged search over a date range. currentindex, sortExpression, SortDirection
        /// and count go straight to the DAO. totalCount is passed by ref, so the caller sees
        /// whatever the DAO writes into it.
        /// </summary>
        public DataSet searchWebInformation(short suppNo, int accountNo, DateTime fromDt, DateTime toDt, short fleetExpMM,
            string status, string appType, string suppTypeCode, int currentindex, string sortExpression,
            SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering at WebProcessingQueryService.searchWebInformation()");
            DataSet dataTableMaster = null;

            try
            {
                dataTableMaster = _webProcessingDao.searchWebInformation(suppNo, accountNo, fromDt, toDt, fleetExpMM, status, appType, 
                    suppTypeCode, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception baseEx)
            {
                // The search's logging and rethrow mirror the fetch methods; the DataSet stays
                // null only when an exception escapes.
                logger.fatal("Exception while fetching WebProcessingQueryService.searchWebInformation() from database.",
                    baseEx);
                throw new Exception(
                    "Exception while fetching WebProcessingQueryService.searchWebInformation() from database." +
                    baseEx.Message, baseEx);
            }

            logger.debug("Exiting WebProcessingQueryService.searchWebInformation()");

            return dataTableMaster;
        }

        /// <summary>
        /// This overload filters by fleet number and expiration, web user id and the tax-return
        /// fields (year, quarter, fuel type, amendment number and the taxReturn flag) instead of a
        /// date range. Paging and totalCount behave as in the first overload.
        /// </summary>
        public DataSet searchWebInformation(short suppNo, int accountNo, short fleetNo, short fleetExpCcYy, 
            short fleetExpMM, string status, string webUserId, string appType, int returnYear,
            int returnQtr, string fuelType, int amndNo,  bool taxReturn, int currentindex, string sortExpression,
            SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering at WebProcessingQueryService.searchWebInformation()");
            DataSet dataTableMaster = null;

            try
            {
                dataTableMaster = _webProcessingDao.searchWebInformation(suppNo, accountNo, fleetNo, fleetExpCcYy, fleetExpMM, status,
                    webUserId, appType, returnYear, returnQtr, fuelType, amndNo, taxReturn, currentindex, 
                    sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception baseEx)
            {
                logger.fatal("Exception while fetching WebProcessingQueryService.searchWebInformation() from database.",
                    baseEx);
                throw new Exception(
                    "Exception while fetching WebProcessingQueryService.searchWebInformation() from database." +
                    baseEx.Message, baseEx);
            }

            logger.debug("Exiting WebProcessingQueryService.searchWebInformation()");

            return dataTableMaster;
        }

        /// <summary>
        /// It looks a record up by its tax-return key (account, fleet, return year and quarter,
        /// fuel type and amendment number) plus a single application type.
        /// </summary>
        public McsIrWebProcessDto fetchTaxRetRecordForUpdate(int accountNo, short fleetNo,
            int returnYear, int returnQtr, string fuelType, int amndNbr, string appType)
        {
            logger.debug("Entering in WebProcessingQueryService.fetchTaxRetRecordForUpdate()");

            McsIrWebProcessDto mcsIrWebProcessDto = null;

            try
            {
                mcsIrWebProcessDto = _webProcessingDao.fetchTaxRetRecordForUpdate(accountNo, fleetNo, returnYear, returnQtr,
                    fuelType, amndNbr, appType);
            }
            catch (Exception ex)
            {
                // On failure it logs at fatal level and rethrows with the DAO's message appended
                // and the original exception kept as inner.
                logger.fatal("Exception in WebProcessingQueryService.fetchTaxRetRecordForUpdate(): ", ex);
                throw new Exception("Exception in WebProcessingQueryService.fetchTaxRetRecordForUpdate() : " + ex.Message, ex);
            }

            logger.debug("Ending of WebProcessingQueryService.fetchTaxRetRecordForUpdate()");

            return mcsIrWebProcessDto;
        }

        /// <summary>
        /// A single static logger serves every method and instance of this service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(WebProcessingQueryService));
    }
}
