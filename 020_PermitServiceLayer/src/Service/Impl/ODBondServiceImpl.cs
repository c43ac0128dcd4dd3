/*
 * Implements the bond service by handing each request to a bond data-access object (DAO) that the
 * factory supplies when the service is constructed. Every public method follows the same path. It
 * logs entry, calls the matching DAO method, and logs exit. Any failure is logged as fatal with
 * the call's inputs and rethrown as a BusinessException that wraps the original. The two inquiry
 * methods differ: a DAO timeout is turned into a flag or a sentinel value rather than an
 * exception, so a paged search can report a slow query without failing. Bond history records are
 * built here by copying fields from a current bond record.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;
using System.Data;
using GenUtil.Util;
using GenUtil;
using System.Web.UI.WebControls;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Holds no state of its own beyond the DAO, so one instance can serve successive calls; the
    /// logger is static and shared by all instances.
    /// </summary>
    public class ODBondServiceImpl : ODBondService
    {

        private static AppLogger logger = new AppLogger(typeof(ODBondServiceImpl));

        /// <summary>
        /// Set once in the constructor and used by every data method; the history copy in
        /// setBondHistoryDto is the only path that does not touch it.
        /// </summary>
        ODBondDao odBondDao;
        public ODBondServiceImpl()
        { 
                // The DAO is obtained at construction, so a factory failure surfaces here rather
                // than on the first data call.
                odBondDao = odowDaoFactory.getODBondDao();
        }

        public ODBondDto getBondDetails(int accno)
        {
            logger.debug("Entering in ODBondServiceImpl.getBondDetails()");
            // The dictionary is used only to render the account number into the fatal log line;
            // the DAO receives the plain int.
            Dictionary<String, Object> queryCriteria = new Dictionary<string, object>();
            queryCriteria.Add("accno", accno);

            ODBondDto odBondDto = null;

            try
            {
                odBondDto = odBondDao.getBondDetails(accno);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODBondServiceImpl.getBondDetails()-Data[" + StringUtil.GiveStringOfParas(queryCriteria) + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching ODBondServiceImpl.getBondDetails() from database." + e.Message, e);
            }
            logger.debug("Ending ODBondServiceImpl().getBondDetails()");


            return odBondDto;
        }

        public bool insertBondDetails(ODBondDto odBondDto)
        {
            logger.debug("Entering in ODBondServiceImpl.insertBondDetails()");
            bool retVal = false;
            try
            {
                // retVal starts false, but on the success path it always holds the DAO's answer,
                // because any exception leaves the method by the throw below instead of returning.
                retVal=odBondDao.insertBondDetails(odBondDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODBondServiceImpl().insertBondDetails()-Data[" + StringUtil.InvokeMethods(odBondDto) + "]" + e.Message, e);
                throw new BusinessException("Exception while ODBondServiceImpl.insertBondDetails() from database." + e.Message, e);
            }
            logger.debug("Ending ODBondServiceImpl().insertBondDetails()");
            return retVal;
        }

        /// <summary>
        /// Returns whatever number the DAO's sequence call produces; nothing is checked or logged
        /// about the value. Its failure log carries no input data because the method takes no
        /// arguments.
        /// </summary>
        public int ExecuteBondHistorySEQ()
        {
            logger.debug("Entering in OdBondServiceImpl.ExecuteBondHistorySEQ()");

            int odnumber  = 0;
            try
            {
                odnumber = odBondDao.ExecuteBondHistorySEQ();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODBondServiceImpl().ExecuteBondHistorySEQ() from database." + e.Message, e);
                throw new BusinessException("Exception while ODBondServiceImpl.ExecuteBondHistorySEQ() from database." + e.Message, e);
            }
            logger.debug("Ending IfBondServiceImpl().ExecuteBondHistorySEQ()");
            return odnumber;
        }

        public bool insertBondHistoryDetails(ODBondHistoryDto odBondHistoryDto)
        {
            logger.debug("Entering in ODBondServiceImpl.insertBondHistoryDetails()");
            bool retVal = false;
            try
            {
                retVal = odBondDao.insertBondHistoryDetails(odBondHistoryDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODBondServiceImpl.insertBondHistoryDetails() -Data[" + StringUtil.InvokeMethods(odBondHistoryDto) + "]" + e.Message, e);
                throw new BusinessException("Exception while ODBondServiceImpl.insertBondHistoryDetails() from database." + e.Message, e);
            }
            logger.debug("Ending ODBondServiceImpl().insertBondHistoryDetails()");
            return retVal;

            
        }

        /// <summary>
        /// Public wrapper around setBondHistoryDto. A failure inside the copy is logged there,
        /// wrapped in a BusinessException, then caught here, logged again and wrapped a second
        /// time. The caller therefore sees two layers of BusinessException around the original
        /// cause.
        /// </summary>
        public ODBondHistoryDto getBondHistoryDto(ODBondDto odBondDto)
        {
            logger.debug("Entering in odBondServiceImpl.getBondHistoryDto()");
            ODBondHistoryDto odBondHistoryDto = null;
            try
            {
                odBondHistoryDto = setBondHistoryDto(odBondDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODBondServiceImpl.getBondHistoryDto() -Data[" + StringUtil.InvokeMethods(odBondDto) + "]" + e.Message, e);
                throw new BusinessException("Exception while ODBondServiceImpl.getBondHistoryDto() from database." + e.Message, e);
            }
            logger.debug("Ending ODBondServiceImpl().getBondHistoryDto()");
            return odBondHistoryDto;
        }

        public bool updateBondDetails(ODBondDto odBondDto)
        {
            logger.debug("Entering in ODBondServiceImpl.updateBondDetails()");
            bool retVal = false;
            try
            {
                retVal = odBondDao.updateBondDetails(odBondDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODBondServiceImpl.updateBondDetails()-Data[" + StringUtil.InvokeMethods(odBondDto) + "]" + e.Message, e);
                throw new BusinessException("Exception while ODBondServiceImpl.updateBondDetails() from database." + e.Message, e);
            }
            logger.debug("Ending ODBondServiceImpl().updateBondDetails()");
            return retVal;
        }

        /// <summary>
        /// Builds a new history record field by field from the current bond record, copying
        /// seventeen values including the audit timestamps and user ids. The history row thus
        /// mirrors the bond's state and audit data as they stand at the moment of the call. Adding
        /// a field to the bond record means adding a matching copy line here, or the history will
        /// silently lack it.
        /// </summary>
        private ODBondHistoryDto setBondHistoryDto(ODBondDto odBondDto)
        {
            logger.debug("Entering in ODBondServiceImpl.setBondHistoryDto()");

            ODBondHistoryDto odBondHistoryDto = null;            
            try
            {
                // A null odBondDto fails on the first getter call below, and that failure is
                // routed through the catch block like any other.
                odBondHistoryDto = new ODBondHistoryDto();
                odBondHistoryDto.setBondEffDate(odBondDto.getBondEffDate());
                odBondHistoryDto.setBondStatus(odBondDto.getBondStatus());
                odBondHistoryDto.setBondStatusDate(odBondDto.getBondStatusDate());
                odBondHistoryDto.setAccNo(odBondDto.getAccNo());
                odBondHistoryDto.setBondholderName(odBondDto.getBondholderName());
                odBondHistoryDto.setCashBondNo(odBondDto.getCashBondNo());
                odBondHistoryDto.setCashBondAmount(odBondDto.getCashBondAmount());
                odBondHistoryDto.setCashBondPostedDate(odBondDto.getCashBondPostedDate());
                odBondHistoryDto.setCreateTs(odBondDto.getCreateTs());
                odBondHistoryDto.setCreateUserId(odBondDto.getCreateUserId());
                odBondHistoryDto.setLastupdTs(odBondDto.getLastupdTs());
                odBondHistoryDto.setLastupdUserId(odBondDto.getLastupdUserId());
                odBondHistoryDto.setSuretyBondAmount(odBondDto.getSuretyBondAmount());
                odBondHistoryDto.setSuretyBondCompany(odBondDto.getSuretyBondCompany());
                odBondHistoryDto.setSuretyBondExpiryDate(odBondDto.getSuretyBondExpiryDate());
                odBondHistoryDto.setSuretyBondNbr(odBondDto.getSuretyBondNbr());
                odBondHistoryDto.setComment(odBondDto.getComment());

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODBondServiceImpl.setBondHistoryDto() -Data[" + StringUtil.InvokeMethods(odBondDto) + "]" + e.Message, e);
                throw new BusinessException("Exception while ODBondServiceImpl.setBondHistoryDto() from database." + e.Message, e);
            }
            logger.debug("Ending ODBondServiceImpl().setBondHistoryDto()");
            return odBondHistoryDto;
        }

        /// <summary>
        /// Returns one page of bond rows for an inquiry screen. TotalRecordCount carries the total
        /// row count between calls, and isTimeOut tells the caller whether the query ran out of
        /// time. On a timeout the method returns null instead of throwing.
        /// </summary>
        public DataSet getDsBondDtosForInquiry(int CurrentIndex, int BlockSize, String SortExpression, SortDirection
                SortDirection, int can, int tin, int usdot, int accountno, int invoiceno, string accname, Int16 suppno, string dba, DateTime fromDate, DateTime toDate, string bondStatus, out Boolean isTimeOut,
            ref int TotalRecordCount, Boolean isFirstTime)
        {
            logger.debug("Entering ODBondServiceImpl.getDsBondDtosForInquiry()");

            // Every argument, including the incoming TotalRecordCount, goes into this dictionary
            // so that any failure log shows the full request as it arrived.
            Dictionary<string, Object> queryCriteria = new Dictionary<string, object>();
            queryCriteria.Add("CurrentIndex", CurrentIndex);
            queryCriteria.Add("BlockSize", BlockSize);
            queryCriteria.Add("SortExpression", SortExpression);
            queryCriteria.Add("SortDirection", SortDirection);
            queryCriteria.Add("can", can);
            queryCriteria.Add("tin", tin);
            queryCriteria.Add("usdot", usdot);
            queryCriteria.Add("accountno", accountno);
            queryCriteria.Add("invoiceno", invoiceno);
            queryCriteria.Add("accname", accname);
            queryCriteria.Add("suppno", suppno);
            queryCriteria.Add("dba", dba);
            queryCriteria.Add("fromDate", fromDate);
            queryCriteria.Add("toDate", toDate);
            queryCriteria.Add("bondStatus", bondStatus);
            queryCriteria.Add("TotalRecordCount", TotalRecordCount);
            queryCriteria.Add("isFirstTime", isFirstTime);

            DataSet dsODBondDtosForInquiry = null;
            // An out parameter must be assigned on every path, and setting it before the try block
            // also makes it false on every non-timeout outcome.
            isTimeOut = false;
            try
            {
                // The count query runs only when the caller passes 0, which lets later page
                // requests reuse the total. Example: on the first page the caller passes 0, the
                // DAO reports 250, and 250 is written back through the ref. On the next page the
                // caller passes 250, so only the page query runs. A genuine total of 0 is
                // indistinguishable from "not yet counted", so an empty result is recounted on
                // every call.
                if (TotalRecordCount == 0)
                {
                    TotalRecordCount = odBondDao.getBondDtoCountForInquiry(fromDate, toDate,  bondStatus);
                }
                // CurrentIndex and BlockSize select the page, and the DAO applies the sort
                // expression and direction. Suppose the count succeeds but this query times out:
                // the caller gets the new TotalRecordCount, a null DataSet and isTimeOut set to
                // true.
                dsODBondDtosForInquiry = odBondDao.getDsBondDtosForInquiry(fromDate,toDate, bondStatus,   SortExpression,
                        SortDirection, BlockSize, CurrentIndex);

            }
            catch (DaoException exception)
            {
                if (exception.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODBondServiceImpl.getDsBondDtosForInquiry()-Data["
                            + StringUtil.GiveStringOfParas(queryCriteria) + "]" + exception.Message, exception);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at ODBondServiceImpl.getDsBondDtosForInquiry() -Data["
                            + StringUtil.GiveStringOfParas(queryCriteria) + "]" + exception.Message, exception);
                    throw new BusinessException("Exception at ODBondServiceImpl.getDsBondDtosForInquiry() from database : "
                            + exception.Message, exception);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODBondServiceImpl.getDsBondDtosForInquiry() -Data[" + StringUtil.GiveStringOfParas(queryCriteria) + "]" + e.Message, e);
                // This message appends the innermost exception from GetBaseException rather than
                // the top-level message, so it names the root cause when exceptions are nested.
                throw new BusinessException("Exception while fetching ODBondServiceImpl.getDsBondDtosForInquiry() from database." +
                        e.GetBaseException(), e);
            }
            logger.debug("Exiting ODBondServiceImpl.getDsBondDtosForInquiry()");
            return dsODBondDtosForInquiry;  
        }


        /// <summary>
        /// Counts the bond rows that match an inquiry without fetching them. Apart from being
        /// logged, the result can only be a row count or the timeout sentinel described below.
        /// </summary>
        public int getBondDtoCountForInquiry(int can, int tin,
            int usdot, int accountno, int invoiceno, String accname, Int16 suppno, String dba, DateTime fromDate, DateTime toDate,
               String bondStatus)
        {
            logger.debug("Entering in ODBondServiceImpl.getBondDtoCountForInquiry()");

            Dictionary<string, Object> queryCriteria = new Dictionary<string, object>();
            queryCriteria.Add("can", can);
            queryCriteria.Add("tin", tin);
            queryCriteria.Add("usdot", usdot);
            queryCriteria.Add("accountno", accountno);
            queryCriteria.Add("invoiceno", invoiceno);
            queryCriteria.Add("accname", accname);
            queryCriteria.Add("suppno", suppno);
            queryCriteria.Add("dba", dba);
            queryCriteria.Add("fromDate", fromDate);
            queryCriteria.Add("toDate", toDate);
            queryCriteria.Add("bondStatus", bondStatus);
           
            // Stays 0 only if the DAO itself returns 0; a timeout replaces it with the sentinel
            // below.
            int odBondDtoCountForInquiry = 0;

            try
            {
                odBondDtoCountForInquiry = odBondDao.getBondDtoCountForInquiry(fromDate, toDate, bondStatus);
            }
            catch (DaoException exception)
            {
                if (exception.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODBondServiceImpl.getBondDtoCountForInquiry()-Data["
                            + StringUtil.GiveStringOfParas(queryCriteria) + "]" + exception.Message, exception);
                    // A timeout is reported as -1 rather than thrown, so callers must treat a
                    // negative count as "timed out" and not as a row total. This keeps it distinct
                    // from a genuine count of 0.
                    odBondDtoCountForInquiry = -1;
                }
                else
                {
                    logger.fatal("Exception at ODBondServiceImpl.getBondDtoCountForInquiry()-Data["
                            + StringUtil.GiveStringOfParas(queryCriteria) + "]" + exception.Message, exception);
                    throw new BusinessException("Exception at ODBondServiceImpl.getBondDtoCountForInquiry() : "
                            + exception.Message, exception);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODBondServiceImpl.getBondDtoCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(queryCriteria) + "]"
                        + e.Message, e);
                throw new BusinessException("Exception while fetching ODBondServiceImpl.getBondDtoCountForInquiry() from database." +
                         e.GetBaseException(), e);
            }
            logger.debug("Ending of ODBondServiceImpl.getBondDtoCountForInquiry()");

            return odBondDtoCountForInquiry;
        }

        /// <summary>
        /// Fetches a single history record by account number. Its failure handling and logging
        /// match getBondDetails.
        /// </summary>
        public ODBondHistoryDto GetBondHistory(int accno) 
        { 
            logger.debug("Entering in ODBondServiceImpl.GetBondHistory()");
            Dictionary<String, Object> queryCriteria = new Dictionary<string, object>();
            queryCriteria.Add("accno", accno);

            ODBondHistoryDto odBondHistoryDto = null;

            try
            {
                odBondHistoryDto = odBondDao.GetBondHistory(accno);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODBondServiceImpl.GetBondHistory() -Data[" + StringUtil.GiveStringOfParas(queryCriteria) + "]"+ e.Message, e);
                throw new BusinessException("Exception while Fetching ODBondServiceImpl.GetBondHistory() from database." + e.Message, e);
            }
            logger.debug("Ending ODBondServiceImpl().GetBondHistory()");


            return odBondHistoryDto;
        }
    }
}
