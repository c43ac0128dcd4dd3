/*
 * Service layer for web-process records. Each method logs entry and exit around its data-layer
 * work, and most also build a name-to-value map of their arguments for the error log. Failures are
 * logged as fatal with that map, or with the DTO's contents, and wrapped in BusinessException.
 * Timeouts are handled differently per method: searchWebInformation logs a timeout and returns
 * null, searchWebInformationCount returns -1, and checkWebInformation rethrows. Most methods use
 * the DAO fetched in the constructor, while insertMcsPermitWebProcessDto asks the factory again at
 * call time.
 */
using PermitDataLayer.Dao;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Util.OO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;

namespace PermitServiceLayer.Service.Impl
{
    public class WebProcessingServiceImpl: WebProcessingService
    {
        /// <summary>
        /// Set once in the constructor and shared by every call on this instance except
        /// insertMcsPermitWebProcessDto.
        /// </summary>
        private PermitWebProcessDao webDao;
        /// <summary>
        /// Static, so all instances write to one logger.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(WebProcessingServiceImpl));

        public WebProcessingServiceImpl()
        {
            // No try block surrounds this call, so any failure while obtaining the DAO surfaces
            // from the constructor unwrapped.
            webDao = PermitDataLayer.Dao.odowDaoFactory.getWebProcessDao();
        }

        /// <summary>
        /// This method will search web web data.
        /// </summary>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="sortexpression"></param>
        /// <param name="direction"></param>
        /// <param name="accountNo"></param>
        /// <param name="permitType"></param>
        /// <param name="suppno"></param>
        /// <param name="status"></param>
        /// <param name="fromDt"></param>
        /// <param name="toDt"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet searchWebInformation(SortDirection direction, string sortexpression, int pagesize,
            int pageindex, int accountNo, int permitYear, string permitType, short suppno, string status, DateTime fromDt, DateTime toDt,
            int applicationNo, ref int totalCount, string ServiceLocation, string Priority)
        {
            logger.debug("Entering WebProcessingServiceImpl.searchWebInformation()");
            // The map exists only for logging. StringUtil.GiveStringOfParas turns it into text in
            // each catch block, and its keys are distinct literals, so Add never meets a
            // duplicate.
            Dictionary<string, object> dictParams = new Dictionary<string, object>();
            dictParams.Add("pageindex", pageindex);
            dictParams.Add("pagesize", pagesize);
            dictParams.Add("sortexpression", sortexpression);
            dictParams.Add("direction", direction);
            dictParams.Add("accountNo", accountNo);
            dictParams.Add("permitYear", permitYear);
            dictParams.Add("applicationNo", applicationNo);
            dictParams.Add("permitType", permitType);
            dictParams.Add("suppno", suppno);
            dictParams.Add("status", status);
            dictParams.Add("fromDt", fromDt);
            dictParams.Add("toDt", toDt);
            dictParams.Add("Priority", Priority);
            dictParams.Add("ServiceLocation", ServiceLocation);
            
            DataSet dsFeeWebInformation = null;
            try
            {
                // permitYear is narrowed with Convert.ToInt16. A year such as 2024 fits, but a
                // value above 32767 throws OverflowException, which the general catch wraps in
                // BusinessException. totalCount is passed by ref, so whatever the DAO assigns to
                // it reaches the caller.
                dsFeeWebInformation = webDao.searchWebInformation(pageindex, pagesize, sortexpression, direction, accountNo,
                    Convert.ToInt16(permitYear), permitType, suppno, status, fromDt, toDt,
                    applicationNo, ref totalCount, ServiceLocation, Priority);
            }
            catch (DaoException dex)
            {
                // On timeout the error is logged but nothing is thrown, so execution continues and
                // the method returns null. Callers must treat null as a failed search.
                if (dex.isTimedOut())
                {
                    logger.fatal("Time out Exception at WebProcessingServiceImpl.searchWebInformation()-Data[" + 
                        StringUtil.GiveStringOfParas(dictParams) + "]" + dex.Message, dex);
                }
                else
                {
                    logger.fatal("Exception at WebProcessingServiceImpl.searchWebInformation()-Data[" + 
                        StringUtil.GiveStringOfParas(dictParams) + "]" + dex.Message, dex);
                    // A BusinessException thrown here is not caught by the catch (Exception)
                    // below, because sibling catch clauses do not see exceptions raised inside
                    // another catch.
                    throw new BusinessException("Exception at WebProcessingServiceImpl.searchWebInformation() from database : " + dex.Message, dex);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching WebProcessingServiceImpl.searchWebInformation() -Data[" + 
                    StringUtil.GiveStringOfParas(dictParams) + "]" + ex.Message, ex);
                // Any other failure, including the Int16 overflow, is wrapped with the base
                // exception's string form appended to the message.
                throw new BusinessException("Exception while fetching WebProcessingServiceImpl.searchWebInformation() from database." + ex.GetBaseException(), ex);
            }
            // A timed-out search also reaches this line, with the result still null.
            logger.debug("Exiting WebProcessingServiceImpl.searchWebInformation()");
            return dsFeeWebInformation;
        }

        /// <summary>
        /// This method will search web web data.
        /// </summary>
        public bool checkWebInformation (string status, string ServiceLocation)
        {
            logger.debug("Entering WebProcessingServiceImpl.checkWebInformation()");
            Dictionary<string, object> dictParams = new Dictionary<string, object>();
            dictParams.Add("status", status);
            dictParams.Add("ServiceLocation", ServiceLocation);

            // Stays false unless the data layer reports that matching web information exists.
            bool WebInformationFound = false;
            try
            {
                // The DAO's boolean is returned as is. The false default can only be returned if
                // the call itself returns false, since every exception path throws.
                WebInformationFound = webDao.checkWebInformation(status, ServiceLocation);
            }
            catch (DaoException dex)
            {
                // Unlike the search, a timeout is rethrown so it cannot be read as "nothing found".
                if (dex.isTimedOut())
                {
                    logger.fatal("Time out Exception at WebProcessingServiceImpl.checkWebInformation()-Data[" +
                       StringUtil.GiveStringOfParas(dictParams) + "]" + dex.Message, dex);
                    throw new BusinessException("Time out Exception at WebProcessingServiceImpl.checkWebInformation() from database : " + dex.Message, dex);
                }
                else
                {
                    logger.fatal("Exception at WebProcessingServiceImpl.checkWebInformation()-Data[" +
                        StringUtil.GiveStringOfParas(dictParams) + "]" + dex.Message, dex);
                    throw new BusinessException("Exception at WebProcessingServiceImpl.checkWebInformation() from database : " + dex.Message, dex);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching WebProcessingServiceImpl.checkWebInformation() -Data[" +
                    StringUtil.GiveStringOfParas(dictParams) + "]" + ex.Message, ex);
                // Non-DAO failures are wrapped the same way as in searchWebInformation, with the
                // base exception's text appended.
                throw new BusinessException("Exception while fetching WebProcessingServiceImpl.checkWebInformation() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting WebProcessingServiceImpl.checkWebInformation()");
            return WebInformationFound;
        }

        /// <summary>
        /// This method will search web web data.
        /// </summary>
        public int searchWebInformationCount(int accountNo, int permitYear, string permitType, short suppno, string status, 
           string fromDt, string toDt, int applicationNo)
        {
            logger.debug("Entering WebProcessingServiceImpl.searchWebInformationCount()");
            Dictionary<string, object> dictParams = new Dictionary<string, object>();
            dictParams.Add("accountNo", accountNo);
            dictParams.Add("permitYear", permitYear);
            dictParams.Add("permitType", permitType);
            dictParams.Add("suppno", suppno);
            dictParams.Add("status", status);
            dictParams.Add("fromDt", fromDt);
            dictParams.Add("toDt", toDt);
            
            // Holds the DAO's count, or -1 when the query timed out, so callers must check for a
            // negative value before using it as a count.
            int count = 0;
            try
            {
                // The dates arrive as strings and are converted with StringUtil.ConvertToDateTime
                // before the call, and permitYear is narrowed to short. Any exception from these
                // conversions is caught by the general catch and wrapped in BusinessException.
                count = webDao.searchWebInformationCountint(accountNo, Convert.ToInt16(permitYear), permitType, suppno, status,
                    StringUtil.ConvertToDateTime(fromDt), StringUtil.ConvertToDateTime(toDt), applicationNo);
            }
            catch (DaoException dex)
            {
                if (dex.isTimedOut())
                {
                    logger.fatal("Time out Exception at WebProcessingServiceImpl.searchWebInformationCount()-Data[" +
                        StringUtil.GiveStringOfParas(dictParams) + "]" + dex.Message, dex);
                    count = -1;
                }
                else
                {
                    logger.fatal("Exception at WebProcessingServiceImpl.searchWebInformationCount() -Data[" +
                        StringUtil.GiveStringOfParas(dictParams) + "]" + dex.Message, dex);
                    throw new BusinessException("Exception at WebProcessingServiceImpl.searchWebInformationCount() : " + dex.Message, dex);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching WebProcessingServiceImpl.searchWebInformationCount() -Data[" +
                     StringUtil.GiveStringOfParas(dictParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching WebProcessingServiceImpl.searchWebInformationCount() from database." + ex.GetBaseException(), ex);
            }
            // Reached on success and on timeout, the latter with count -1.
            logger.debug("Exiting WebProcessingServiceImpl.searchWebInformationCount()");
            return count;
        }

        /// <summary>
        /// This method will get feeTaxReturnWebProcess dto based on parameters
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="status"></param>
        /// <param name="permitYear"></param>
        /// <param name="suppNo"></param>
        /// <param name="permitType"></param>
        /// <param name="seqNo"></param>
        /// <returns></returns>
        public PermitWebProcessDto fetchRecordForUpdate (int accountNo, string status, short permitYear,
            short suppNo, string permitType, int seqNo)
        {
            logger.debug("Entering WebProcessingServiceImpl.fetchRecordForUpdate()");
            // The map mirrors the arguments only for the fatal log line in the catch block.
            Dictionary<string, object> dictParams = new Dictionary<string, object>();
            dictParams.Add("accountNo", accountNo);
            dictParams.Add("status", status);
            dictParams.Add("permitYear", permitYear);
            dictParams.Add("suppNo", suppNo);
            dictParams.Add("permitType", permitType);
            dictParams.Add("seqNo", seqNo);

            // The DAO's result is returned unchanged, null included. Every exception, timeouts
            // included, is wrapped in BusinessException, since this method has no separate timeout
            // path.
            PermitWebProcessDto mcsPermitWebProcessDto = null;
            try
            {
                mcsPermitWebProcessDto = webDao.fetchRecordForUpdate(accountNo, status, permitYear, suppNo, permitType, seqNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching WebProcessingServiceImpl.fetchRecordForUpdate() -Data[" +
                     StringUtil.GiveStringOfParas(dictParams) + "]" + ex.Message, ex);
                // Only ex.Message goes into the message text, and the full exception is kept as
                // the inner exception.
                throw new BusinessException("Exception at WebProcessingServiceImpl.fetchRecordForUpdate() while fetching Records : " + ex.Message, ex);
            }
            logger.debug("exiting WebProcessingServiceImpl.fetchRecordForUpdate()");
            return mcsPermitWebProcessDto;
        }

        /// <summary>
        /// This method will update taxReturnWebProcessDto
        /// </summary>
        /// <param name="context"></param>
        /// <param name="mcsPermitWebProcessDto"></param>
        /// <param name="commentVOList"></param>
        public void updateMcsPermitWebProcessDto(SessionContext context, PermitWebProcessDto mcsPermitWebProcessDto, List<CommentDtoVO> commentVOList)
        {
            // Log lines from this method carry the name updateTaxReturnWebProRecord, so search the
            // logs by that text.
            logger.debug("Entering in WebProcessingServiceImpl.updateTaxReturnWebProRecord()");
            try
            {
                // The audit fields are stamped before the DAO call, so the DTO handed to the DAO
                // carries the current time and the session's user. A null DTO or context throws
                // here and is wrapped like any other failure.
                mcsPermitWebProcessDto.LastUpdTs = DateTime.Now;
                mcsPermitWebProcessDto.LastUpdUserid = context.UserId;
                webDao.updateMcsPermitWebProcessDto(mcsPermitWebProcessDto);
                // The comments are saved only after the record update returns. If the comment save
                // fails, the exception is wrapped, and nothing in this method reverses the earlier
                // update call.
                GenServiceFactory.getCommentService().insertupdateCommentDto(AppType.OO, context, commentVOList,
                       "WEB_PROCESS", TransLog.BLANK);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in WebProcessingServiceImpl.updateTaxReturnWebProRecord()-Data[" +
                    StringUtil.InvokeMethods(mcsPermitWebProcessDto) + "]" + ex.Message, ex);
                throw new BusinessException("Exception in WebProcessingServiceImpl.updateTaxReturnWebProRecord(): " + ex.Message, ex);
            }
            logger.debug("Ending of WebProcessingServiceImpl.updateTaxReturnWebProRecord()");
        }
        /// <summary>
        /// This method will get feeTaxReturnWebProcess dto based on parameters
        /// </summary>
        public PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            // Logging and exception text here use the name fetchRecordForUpdate, so failures from
            // this method appear under that name in the logs.
            logger.debug("Entering WebProcessingServiceImpl.fetchRecordForUpdate()");
            Dictionary<string, object> dictParams = new Dictionary<string, object>();
            dictParams.Add("accountNbr", accountNbr);
            dictParams.Add("permitCd", permitCd);
            dictParams.Add("permitCcyy", permitCcyy);
            dictParams.Add("seqNbr", seqNbr);
            dictParams.Add("supNbr", supNbr);
            dictParams.Add("permitMm", permitMm);
            PermitWebProcessDto mcsPermitWebProcessDto = null;
            try
            {
                // Passes accountNbr, permitCd, permitCcyy, seqNbr, supNbr and permitMm straight
                // through, and returns the result unchanged, null included.
                mcsPermitWebProcessDto = webDao.getMcsPermitWebProcessDto(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching WebProcessingServiceImpl.fetchRecordForUpdate() -Data[" +
                     StringUtil.GiveStringOfParas(dictParams) + "]" + ex.Message, ex);
                throw new BusinessException("Exception at WebProcessingServiceImpl.fetchRecordForUpdate() while fetching Records : " + ex.Message, ex);
            }
            logger.debug("exiting WebProcessingServiceImpl.fetchRecordForUpdate()");
            return mcsPermitWebProcessDto;
        }

        public void insertMcsPermitWebProcessDto(PermitWebProcessDto mcsPermitWebProcessDto)
        {
            logger.debug("Entering WebProcessingServiceImpl.insertMcsPermitWebProcessDto()");

            try
            {
                // The DAO comes from odowDaoFactory at call time rather than from the webDao
                // field. The DTO is inserted as given, without the audit stamping that
                // updateMcsPermitWebProcessDto applies.
                odowDaoFactory.getWebProcessDao().insertMcsPermitWebProcessDto(mcsPermitWebProcessDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching WebProcessingServiceImpl.insertMcsPermitWebProcessDto() -Data[" +
                    StringUtil.InvokeMethods(mcsPermitWebProcessDto) + "]" + ex.Message, ex);
                throw new BusinessException("Exception at WebProcessingServiceImpl.insertMcsPermitWebProcessDto() : " + ex.Message, ex);
            }
            logger.debug("exiting WebProcessingServiceImpl.insertMcsPermitWebProcessDto()");
        }

    }
}
