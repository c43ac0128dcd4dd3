/*
 * Exposes invoice and MvSrvcTransFee lookups as a thin layer over two DAOs supplied through the
 * constructor. Every public method logs a debug line on entry, makes one DAO call whose result it
 * returns unchanged, and logs a debug line on exit. Two lookups skip the DAO call when the invoice
 * number is not positive. Any exception from the DAO is logged as fatal and rethrown as a new
 * Exception. That exception's message puts the method name before the original message, and its
 * inner exception is the original, so callers get one exception type for all data failures.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Holds no per-call state, so one instance can serve repeated lookups; only the injected DAOs
    /// and a static logger live between calls.
    /// </summary>
    public class EntInvoiceQueryService : IEntInvoiceQueryService
    {
        /// <summary>
        /// Backs every method except getMvSrvcTransFeeDtoByInvId. It is assigned once and not
        /// null-checked, so a null here shows up as a wrapped exception on first use, because each
        /// DAO call sits inside a try block.
        /// </summary>
        private readonly EntInvoiceDao _EntInvoiceDao;
        /// <summary>
        /// Used only by getMvSrvcTransFeeDtoByInvId.
        /// </summary>
        private readonly MvSrvcTransFeeDao _MvSrvcTransFeeDao;

        public EntInvoiceQueryService(EntInvoiceDao entInvoiceDao, MvSrvcTransFeeDao mvSrvcTransFeeDao)
        {
            _EntInvoiceDao = entInvoiceDao;
            _MvSrvcTransFeeDao = mvSrvcTransFeeDao;
        }

        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger Applogger =
            new AppLogger(typeof(EntInvoiceQueryService));

        /// <summary>
        /// Returns whatever number the DAO reports. The initial 0 never reaches a caller on
        /// failure, because a DAO error throws instead of returning.
        /// </summary>
        public int getInvNo()
        {
            Applogger.debug("Entering in EntInvoiceServiceImpl.getInvNo()");
            var invNo = 0;

            try
            {
                invNo = _EntInvoiceDao.getInvNo();
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching EntInvoiceServiceImpl().getInvNo() from database." + Ex.Message, Ex);
                // Wrapping keeps the original as InnerException, so callers still have the
                // database failure's type and stack trace.
                throw new Exception(
                    "Exception in fetching EntInvoiceServiceImpl().getInvNo() from database." + Ex.Message, Ex);
            }
            Applogger.debug("Ending EntInvoiceServiceImpl.getInvNo()");
            return invNo;
        }

        /// <summary>
        /// A zero or negative invNo returns null without touching the database. For example,
        /// fetchInvDtls(0) yields null, while fetchInvDtls(42) yields whatever the DAO returns.
        /// </summary>
        public EntInvoiceDto fetchInvDtls(int invNo)
        {
            Applogger.debug("Entering in  EntInvoiceServiceImpl.fetchInvDtls()");
            EntInvoiceDto entInvoiceDto = null;
            try
            {
                // This guard is the only validation here. The DAO's second argument is fixed in
                // this method and is not exposed to callers.
                if (invNo > 0)
                    entInvoiceDto = _EntInvoiceDao.fetchInvDtls(invNo, "");
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching EntInvoiceServiceImpl().fetchInvDtls() from database." + Ex.Message, Ex);
                throw new Exception(
                    "Exception while fetching EntInvoiceServiceImpl.fetchInvDtls() from database." + Ex.Message, Ex);
            }
            Applogger.debug("Ending EntInvoiceServiceImpl.fetchInvDtls()");
            return entInvoiceDto;
        }

        /// <summary>
        /// Uses the same guard as fetchInvDtls: a non-positive invNo returns null with no DAO call.
        /// </summary>
        public EntInvoiceDto fetchInvForMiscellaneousSearch(int invNo)
        {
            Applogger.debug("Entering in  EntInvoiceServiceImpl.fetchInvForMiscellaneousSearch()");
            EntInvoiceDto entInvoiceDto = null;
            try
            {
                if (invNo > 0)
                    entInvoiceDto = _EntInvoiceDao.fetchInvForMiscellaneousSearch(invNo);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching EntInvoiceServiceImpl().fetchInvForMiscellaneousSearch() from database." + Ex.Message, Ex);
                throw new Exception(
                    "Exception while fetching EntInvoiceServiceImpl.fetchInvForMiscellaneousSearch() from database." + Ex.Message, Ex);
            }
            Applogger.debug("Ending EntInvoiceServiceImpl.fetchInvDtls()");
            return entInvoiceDto;
        }

        /// <summary>
        /// Unlike the invoice-number lookups, can reaches the DAO without a range check, so 0 or
        /// negative values are queried as given.
        /// </summary>
        public EntInvoiceDto[] fetchEntInventoryDtos(int can)
        {
            Applogger.debug("Entering in EntInvoiceServiceImpl.fetchEntInventoryDtos()");
            EntInvoiceDto[] entInvoiceDtos = null;
            try
            {
                entInvoiceDtos = _EntInvoiceDao.fetchEntInventoryDtos(can);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching EntInvoiceServiceImpl().fetchEntInventoryDtos() from database." +
                    Ex.Message, Ex);
                throw new Exception(
                    "Exception while fetching EntInvoiceServiceImpl.fetchEntInventoryDtos() from database." +
                    Ex.Message, Ex);
            }
            Applogger.debug("Ending EntInvoiceServiceImpl.fetchEntInventoryDtos()");
            return entInvoiceDtos;
        }

        /// <summary>
        /// A paged, sorted query: currentIndex and count select the page, and the DAO writes the
        /// total through the ref parameter. Because ref aliases the caller's variable, any value
        /// the DAO wrote before failing stays visible to the caller after the exception.
        /// </summary>
        public System.Data.DataSet fetchEntInvoiceforMiscellaneousfee(int can, DateTime invoicedate, DateTime fromdate,
            DateTime todate, string sortExpression, SortDirection sortDirection, int currentIndex, int count,
            ref int totalCount)
        {
            Applogger.debug("Entering at EntInvoiceServiceImpl.fetchEntInvoiceforMiscellaneousfee()");
            System.Data.DataSet entInvoiceDtoDatalist = null;

            try
            {
                entInvoiceDtoDatalist = _EntInvoiceDao.fetchEntInvoiceforMiscellaneousfee(can, invoicedate, fromdate,
                    todate, sortExpression, sortDirection, currentIndex, count, ref totalCount);
            }
            catch (Exception ex)
            {
                // This fatal entry leaves ex.Message out of the text and relies on the exception
                // argument for details.
                Applogger.fatal(
                    "Exception while fetching EntInvoiceServiceImpl.fetchEntInvoiceforMiscellaneousfee() from database.",
                    ex);
                throw new Exception(
                    "Exception while fetching EntInvoiceServiceImpl.fetchEntInvoiceforMiscellaneousfee() from database." +
                    ex.Message, ex);
            }
            Applogger.debug("Exiting EntInvoiceServiceImpl.fetchEntInvoiceforMiscellaneousfee()");
            return entInvoiceDtoDatalist;
        }

        /// <summary>
        /// Returns the DAO's list for the given date as it is; a null from the DAO reaches the
        /// caller as null.
        /// </summary>
        public List<EntInvoiceDto> fetchInvforLeeway(DateTime date)
        {
            Applogger.debug("Entering in  EntInvoiceServiceImpl.fetchInvforLeeway()");
            List<EntInvoiceDto> invoiceDtos = null;
            try
            {
                invoiceDtos = _EntInvoiceDao.fetchInvforLeeway(date);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching EntInvoiceServiceImpl().fetchInvforLeeway() from database." + Ex.Message, Ex);
                throw new Exception(
                    "Exception while fetching EntInvoiceServiceImpl.fetchInvforLeeway() from database." + Ex.Message, Ex);
            }
            Applogger.debug("Ending EntInvoiceServiceImpl.fetchInvforLeeway()");
            return invoiceDtos;
        }

        /// <summary>
        /// The empty list created first is discarded once the DAO returns. The caller therefore
        /// gets the DAO's own list, or null if the DAO returns null, never this placeholder.
        /// </summary>
        public List<MvSrvcTransFeeDto> getMvSrvcTransFeeDtoByInvId(int invId)
        {
            Applogger.debug("Entering EntInvoiceServiceImpl.getMvSrvcTransFeeDtoByInvId()");
            List<MvSrvcTransFeeDto> listOfMvSrvcTransFeeDto =
                new List<MvSrvcTransFeeDto>();
            try
            {
                listOfMvSrvcTransFeeDto = _MvSrvcTransFeeDao.getMvSrvcTransFeeDtoByInvId(invId);
            }
            catch (Exception ex)
            {
                // Concatenating ex writes its full ToString, stack trace included, into the log
                // text, since no separate exception argument is passed here.
                Applogger.fatal("Exception in EntInvoiceServiceImpl.getMvSrvcTransFeeDtoByInvId():" + ex);
                throw new Exception("Exception in EntInvoiceServiceImpl.getMvSrvcTransFeeDtoByInvId():" + ex.Message, ex);
            }
            Applogger.debug("Exiting EntInvoiceServiceImpl.getMvSrvcTransFeeDtoByInvId()");
            return listOfMvSrvcTransFeeDto;
        }

        /// <summary>
        /// The array goes to the DAO untouched; there is no null or empty check at this layer.
        /// </summary>
        public List<EntInvoiceDto> getInvoiceDtos(int[] invoiceNbrs)
        {
            Applogger.debug("Entering in  EntInvoiceServiceImpl.getInvoiceDtos()");
            List<EntInvoiceDto> invoiceDtos = null;
            try
            {
                invoiceDtos = _EntInvoiceDao.getInvoiceDtos(invoiceNbrs);
            }
            catch (Exception Ex)
            {
                Applogger.fatal(
                    "Exception in fetching EntInvoiceServiceImpl().getInvoiceDtos() from database." + Ex.Message, Ex);
                throw new Exception(
                    "Exception while fetching EntInvoiceServiceImpl.getInvoiceDtos() from database." + Ex.Message, Ex);
            }
            Applogger.debug("Ending EntInvoiceServiceImpl.getInvoiceDtos()");
            return invoiceDtos;
        }
    }
}
