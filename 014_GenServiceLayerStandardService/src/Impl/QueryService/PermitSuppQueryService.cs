/*
 * Forwards permit supplement queries to two data access objects and returns their results
 * unchanged. Every public method follows one pattern. It logs entry at debug level and calls a
 * single DAO method with the same arguments inside a try block. On any exception it logs at fatal
 * level and rethrows a plain Exception whose InnerException is the original. The exit message is
 * logged only when the DAO call returns normally, and the logger is one static instance shared by
 * every instance of the class.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Implements IPermitSuppQueryService but adds no filtering, caching or argument validation of
    /// its own, so empty results and input checks come entirely from the DAOs.
    /// </summary>
    public class PermitSuppQueryService : IPermitSuppQueryService

    {
        /// <summary>
        /// Backs every query in this class except the owner address lookup.
        /// </summary>
        private readonly PermitSuppDao _PermitSuppDao;
        /// <summary>
        /// Used only by getMcsPmtOwnerAddrDto.
        /// </summary>
        private readonly McsPmtOwnerAddrDao _McsPmtOwnerAddrDao;

        /// <summary>
        /// The DAOs are stored without null checks. A null argument therefore shows up only when a
        /// method first uses that DAO, as a NullReferenceException inside the try block, which is
        /// then wrapped and rethrown like any other failure.
        /// </summary>
        public PermitSuppQueryService(
           PermitSuppDao permitSuppDao,
           McsPmtOwnerAddrDao mcsPmtOwnerAddrDao
           )
        {
            _PermitSuppDao = permitSuppDao;
            _McsPmtOwnerAddrDao = mcsPmtOwnerAddrDao;
        }
        /// <summary>
        /// Gets the Dto for the Record in Permit Ssupp corresponding to the Give CAn,flExpCcyy and Supp#
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="suppNbr"></param>
        /// <returns>PermitSuppDto</returns>
        public PermitSuppDto getPermitSuppDto(int can, int fleetExpCcyy, int fleetNbr, int suppNbr)
        {
            // Starts as null and is returned only after the DAO call succeeds, because any failure
            // leaves the method through the throw below.
            PermitSuppDto permitSuppDto = null;
            Applogger.debug("Entering PermitSuppServiceImpl.getPermitSuppDto()");
            try
            {
                // Whatever the DAO returns, including null, goes back to the caller unchanged.
                permitSuppDto = _PermitSuppDao.getPermitSuppDto(can, fleetExpCcyy, fleetNbr, suppNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSuppServiceImpl.getPermitSuppDto():" + ex.Message, ex);
                // Wrapping turns every failure into a plain System.Exception. A caller that needs
                // to react to the original type, such as a data provider exception, must inspect
                // InnerException, which also keeps the original stack trace. The message is the
                // prefix text followed by the original message.
                throw new Exception("Expeption in PermitSuppServiceImpl.getPermitSuppDto():" + ex.Message, ex);
            }
            // Reached only after a successful DAO call, so an entry line without a matching exit
            // line in the log marks a call that threw.
            Applogger.debug("Exiting PermitSuppServiceImpl.getPermitSuppDto()");
            return permitSuppDto;
        }

        /// <summary>
        /// Get PermitSuppDto List for Inquiry
        /// </summary>
        /// <param name="can"></param>
        /// <param name="permitType"></param>
        /// <param name="permitNbr"></param>
        /// <param name="permitCcyy"></param>
        /// <returns></returns>
        public List<PermitSuppDto> getPermitDtoForInquiry(int can, string permitType, string permitNbr, int permitCcyy)
        {
            List<PermitSuppDto> permitSuppDtos = null;
            Applogger.debug("Entering PermitSuppServiceImpl.getPermitDtoForInquiry()");
            try
            {
                // permitType and permitNbr are forwarded exactly as given, null or empty included;
                // no trimming or case change happens at this layer.
                permitSuppDtos = _PermitSuppDao.getPermitDtoForInquiry(can, permitType, permitNbr, permitCcyy);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSuppServiceImpl.getPermitDtoForInquiry():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.getPermitDtoForInquiry():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSuppServiceImpl.getPermitDtoForInquiry()");
            return permitSuppDtos;
        }
        /// <summary>
        /// Get a page of permit records for Inquiry
        /// </summary>
        /// <param name="can"></param>
        /// <param name="permitType"></param>
        /// <param name="permitNbr"></param>
        /// <param name="permitCcyy"></param>
        /// <returns></returns>
        public DataSet getRecordsForPermitInquiry(int can, string permitType, string permitNbr, int permitCcyy, int currentindex, String sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            DataSet dsPermits = null;
            Applogger.debug("Entering PermitSuppServiceImpl.getRecordsForPermitInquiry()");
            try
            {
                // This is the paged, sorted form of the inquiry. currentindex, sortExpression,
                // SortDirection and count are forwarded untouched. totalCount travels by
                // reference, so any value the DAO assigns lands directly in the caller's variable.
                dsPermits = _PermitSuppDao.getRecordsForPermitInquiry(can, permitType, permitNbr, permitCcyy, currentindex, sortExpression, SortDirection, count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSuppServiceImpl.getRecordsForPermitInquiry():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.getRecordsForPermitInquiry():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSuppServiceImpl.getRecordsForPermitInquiry()");
            return dsPermits;
        }

        /// <summary>
        /// Fetches PermitSuppDtos based on can,Fleet Number,Fleet Year,Supp#(if exists) 
        /// and Supp Status Not in SupplementStatusDecsion
        /// </summary>
        /// <returns>List<PermitSuppDto></returns>
        public List<PermitSuppDto> fetchPermitSuppDtos(int can, short fltNbr, short fltExpYear, short? supNbr, string[] supStatus)
        {
            List<PermitSuppDto> permitSuppDtos = null;
            Applogger.debug("Entering PermitSuppServiceImpl.fetchPermitSuppDtos()");
            try
            {
                // supNbr is nullable and is forwarded unchanged, null included. supStatus is
                // passed as the same array reference, not a copy.
                permitSuppDtos = _PermitSuppDao.fetchPermitSuppDtos(can, fltNbr, fltExpYear, supNbr, supStatus);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSuppServiceImpl.fetchPermitSuppDtos():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.fetchPermitSuppDtos():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSuppServiceImpl.fetchPermitSuppDtos()");
            return permitSuppDtos;

        }
        /// <summary>
        /// Fetches a page of permit supplements based on can,Fleet Number,Fleet Year,Supp#
        /// and Supp Status
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet fetchPermitSuppDto
            (int can, short fltNbr, short fltExpYear, short supNbr, string[] supStatus, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            // Unlike fetchPermitSuppDtos, supNbr here is a non-nullable short and the result is a
            // DataSet rather than DTOs. The DAO result replaces this initial DataSet.
            var permitSuppDto = new DataSet();
            Applogger.debug("Entering PermitSuppServiceImpl.fetchPermitSuppDto()");
            try
            {
                // totalCount is passed by reference here as well, the same way
                // getRecordsForPermitInquiry passes it.
                permitSuppDto = _PermitSuppDao.fetchPermitSuppDto(can, fltNbr, fltExpYear, supNbr, supStatus, currentIndex, sortingText, sortDirection, Count, ref totalCount);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSuppServiceImpl.fetchPermitSuppDto():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.fetchPermitSuppDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSuppServiceImpl.fetchPermitSuppDto()");
            return permitSuppDto;

        }
        /// <summary>
        /// Fetches PermitSuppDtos for the Permit Ledger Report based on session and transaction
        /// </summary>
        /// <returns>List<PermitSuppDto></returns>
        public List<PermitSuppDto> getPermitDtosForPermitLedgerReport(string sessionno, string trasnid)
        {
            List<PermitSuppDto> permitSuppDtos = null;
            Applogger.debug("Entering PermitSuppServiceImpl.getPermitDtosForPermitLedgerReport()");
            try
            {
                // sessionno and trasnid are forwarded as given. The report rows come back as
                // PermitSuppDto objects rather than a DataSet.
                permitSuppDtos = _PermitSuppDao.getPermitDtosForPermitLedgerReport(sessionno, trasnid);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSuppServiceImpl.getPermitDtosForPermitLedgerReport():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.getPermitDtosForPermitLedgerReport():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSuppServiceImpl.getPermitDtosForPermitLedgerReport()");
            return permitSuppDtos;

        }
        /// <summary>
        /// Fetches the PermitSuppDto for the given invoice number
        /// </summary>
        /// <returns>PermitSuppDto</returns>
        public PermitSuppDto getPermitDto(int invoiceNbr)
        {
            var permitSuppDto = new PermitSuppDto();
            Applogger.debug("Entering PermitSuppServiceImpl.getPermitDto()");
            try
            {
                // The DAO result replaces the PermitSuppDto created above, so the caller receives
                // exactly the DAO's return value.
                permitSuppDto = _PermitSuppDao.getPermitDto(invoiceNbr);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSuppServiceImpl.getPermitDto():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.getPermitDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSuppServiceImpl.getPermitDto()");
            return permitSuppDto;

        }
        /// <summary>
        /// Gets the Supp Owner Address Information Based on Can,flExpCcyy,supNbr and addrType
        /// </summary>
        /// <param name="can"></param>
        /// <param name="flExpCcyy"></param>
        /// <param name="supNbr"></param>
        /// <param name="addrType"></param>
        /// <returns></returns>
        public McsPmtOwnerAddrDto getMcsPmtOwnerAddrDto(int can, short flExpCcyy, short supNbr, char addrType)
        {
            McsPmtOwnerAddrDto permitSuppOwnerAddrDto = null;
            Applogger.debug("Entering PermitSuppServiceImpl.getMcsPmtOwnerAddrDto()");
            try
            {
                // The only call routed through _McsPmtOwnerAddrDao. Unlike the other keyed
                // lookups, it takes no fleet number: only can, flExpCcyy, supNbr and the
                // single-character addrType.
                permitSuppOwnerAddrDto = _McsPmtOwnerAddrDao.getMcsPmtOwnerAddrDto(can, flExpCcyy, supNbr, addrType);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSuppServiceImpl.getMcsPmtOwnerAddrDto():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.getMcsPmtOwnerAddrDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSuppServiceImpl.getMcsPmtOwnerAddrDto()");
            return permitSuppOwnerAddrDto;
        }

        public List<PermitCountDto> getPermitCountListForUserActivityService(string userID, string badgeNumber, string portLocation, DateTime ActivityDate, DateTime FromDate, DateTime ToDate)
        {
            Applogger.debug("Entering PermitSuppServiceImpl.getPermitCountListForUserActivityService()");
            List<PermitCountDto> PermitCountResultSet = new List<PermitCountDto>();
            try
            {
                // The three strings and three DateTime values reach the DAO unchanged. No ordering
                // between FromDate and ToDate is checked here.
                PermitCountResultSet = _PermitSuppDao.getPermitCountListForUserActivityService(userID, badgeNumber, portLocation, ActivityDate, FromDate, ToDate);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSuppServiceImpl.getPermitCountListForUserActivityService():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.getPermitCountListForUserActivityService():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSuppServiceImpl.getPermitCountListForUserActivityService()");
            return PermitCountResultSet;
        }

        public List<PermitInfoServiceDto> getPermitDetailsForService(int can, string vin)
        {
            Applogger.debug("Entering PermitSuppServiceImpl.getPermitCountListForUserActivityService()");
            List<PermitInfoServiceDto> PermitDetailsforServiceSet = new List<PermitInfoServiceDto>();
            try
            {
                // can and vin are forwarded unchanged. The list created above is replaced by the
                // DAO's result.
                PermitDetailsforServiceSet = _PermitSuppDao.getPermitDetailsForService(can, vin);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in PermitSuppServiceImpl.getPermitCountListForUserActivityService():" + ex.Message, ex);
                throw new Exception("Expeption in PermitSuppServiceImpl.getPermitCountListForUserActivityService():" + ex.Message, ex);
            }
            Applogger.debug("Exiting PermitSuppServiceImpl.getPermitCountListForUserActivityService()");
            return PermitDetailsforServiceSet;
        }



        #region logging
        /// <summary>
        /// Instance of Applogger Class
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(PermitSuppQueryService));
        #endregion
    }
}
