/*
 * Read-side service for online batch process records. checkOfficeId checks an office id against
 * the location lookup and returns an error text that is empty when the office is found. Every
 * other method hands its arguments straight to OnlineBatchProcessDao and returns the DAO's result.
 * Each DAO method logs at entry and at exit. Any failure is logged as fatal and rethrown as a
 * plain Exception that keeps the original as its inner exception and appends its message. The
 * methods share no state except the injected collaborators, so they can be called in any order.
 */
using Dao = GenDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class EntOnlineBatchProcesssQueryService : IEntOnlineBatchProcesssQueryService
    {
        /// <summary>
        /// Static, so one logger is shared by all instances of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(EntOnlineBatchProcesssQueryService));

        private readonly ICdLocationQueryService _CdLocationQueryService;
        /// <summary>
        /// Data access object that every batch query below delegates to.
        /// </summary>
        private readonly Dao.OnlineBatchProcessDao _batchProcessDao = null;
        private readonly EntDataLayer.Standard.Dao.EntClientDao _entClientDao = null;

        public EntOnlineBatchProcesssQueryService(Dao.OnlineBatchProcessDao batchProcessDao, EntDataLayer.Standard.Dao.EntClientDao entClientDao, ICdLocationQueryService cdLocationQueryService)
        {
            this._batchProcessDao = batchProcessDao;
            this._entClientDao = entClientDao;
            this._CdLocationQueryService = cdLocationQueryService;
        }
        
        /// <summary>
        /// Returns the empty string when the location lookup finds the office. Otherwise it returns
        /// the text built from message code ENTCLT94 with "Office Id" as its argument.
        /// </summary>
        public string checkOfficeId(String officeId)
        {
            String errMsg = "";
            // A fresh error collector on each call, so errors from earlier calls never leak into
            // this result.
            AppErrors appErrors = new AppErrors();
            CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(officeId);
            if (cdLocationDto == null)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT94", new string[] { "Office Id" }));
            }

            // The message text is extracted only when extractErrors yields a non-null status.
            // Otherwise the initial empty string is the result.
            var status = Constants.AppUtil.extractErrors(appErrors);
            if (status != null)
            {
                errMsg = Constants.AppUtil.extractString(appErrors);
            }

            return errMsg;
        }

        /// <summary>
        /// Paged, sorted inquiry: currentIndex, count, sort expression and direction go to the DAO
        /// unchanged. Because totalcount is passed on by ref, whatever total the DAO writes reaches
        /// the caller together with the page of rows.
        /// </summary>
        public System.Data.DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto batchProcessDto, string appType, int currentIndex, string SortExpression, SortDirection SortDirection, int count, ref int totalcount)
        {
            logger.debug("Entering in EntOnlineBatchProcesssCommandService.getBatchProcessDtosForInquiry()");
            DataSet dsInq = null;
            try
            {
                dsInq = _batchProcessDao.getBatchProcessDtosForInquiry(batchProcessDto,  appType,  currentIndex,  SortExpression,  SortDirection,  count,  ref totalcount);
            }
            catch (Dao.DaoException daoException)
            {
                logger.fatal("Exception in fetching EntOnlineBatchProcesssCommandService().getBatchProcessDtosForInquiry() from database." + daoException.Message, daoException);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.getBatchProcessDtosForInquiry() from database." + daoException.Message, daoException);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntOnlineBatchProcesssCommandService().getBatchProcessDtosForInquiry() from database." + exp.Message, exp);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.getBatchProcessDtosForInquiry() from database." + exp.Message, exp);
            }
            logger.debug("Ending EntOnlineBatchProcesssCommandService.getBatchProcessDtosForInquiry()");
            return dsInq;
        }

        /// <summary>
        /// Works as a guard. It returns the IRPBATCH26 error text when the DAO returns at least one
        /// record for batchCd and processStat, and the empty string when it returns none. For
        /// example, two matching rows give the message, and zero rows give "".
        /// </summary>
        public string getAllProcessingBatchProcessDtos(string batchCd, string processStat)
        {
            logger.debug("entering EntOnlineBatchProcesssCommandService.getAllProcessingBatchProcessDtos()");
            string errMsg=string.Empty;
            List<OnlineBatchProcessDto> onlineBatchProcessDto = new List<OnlineBatchProcessDto>();
   
            try
            {
                onlineBatchProcessDto = _batchProcessDao.getAllProcessingBatchProcessDtos(batchCd,  processStat);

                if (onlineBatchProcessDto.Count > 0)
                {
                    errMsg = Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBATCH26);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("exiting EntOnlineBatchProcesssCommandService.getAllProcessingBatchProcessDtos() - Exception @ " + exp.ToString(), exp);
                throw new Exception("Exception in  EntOnlineBatchProcesssCommandService.getAllProcessingBatchProcessDtos() " + exp.Message, exp);
            }
            logger.debug("Ending in EntOnlineBatchProcesssCommandService.getAllProcessingBatchProcessDtos()");
            return  errMsg;
        }

        public List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(int batchId)
        {
            logger.debug("Entering in EntOnlineBatchProcesssCommandService.getBatchProcessDetailDtos()");
            // The empty list is only a placeholder. The DAO result always replaces it, or the
            // method throws, so the caller never receives it.
            List<OnlineBatchProcessDetailDto> onlineBatchProcessDetailDtos = new List<OnlineBatchProcessDetailDto>(); ;
            try
            {
                onlineBatchProcessDetailDtos = _batchProcessDao.getBatchProcessDetailDtos(batchId);
            }
            catch (Dao.DaoException daoException)
            {
                logger.fatal("Exception in fetching EntOnlineBatchProcesssCommandService().getBatchProcessDetailDtos() from database." + daoException.Message, daoException);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.getBatchProcessDetailDtos() from database." + daoException.Message, daoException);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntOnlineBatchProcesssCommandService().getBatchProcessDetailDtos() from database." + exp.Message, exp);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.getBatchProcessDetailDtos() from database." + exp.Message, exp);
            }
            logger.debug("Ending EntOnlineBatchProcesssCommandService.getBatchProcessDetailDtos()");
            return onlineBatchProcessDetailDtos;
        }

        /// <summary>
        /// Returns the rows matching the criteria carried in batchProcessDto, exactly as the DAO
        /// produced them.
        /// </summary>
        public List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto batchProcessDto)
        {
            logger.debug("Entering in EntOnlineBatchProcesssCommandService.getBatchProcessDtos()");
            List<OnlineBatchProcessDto> onlineBatchProcessDtos = new List<OnlineBatchProcessDto>(); 
            try
            {
                onlineBatchProcessDtos =  _batchProcessDao.getBatchProcessDtos(batchProcessDto);
            }
            catch (Dao.DaoException daoException)
            {
                logger.fatal("Exception in fetching EntOnlineBatchProcesssCommandService().getBatchProcessDtos() from database." + daoException.Message, daoException);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.getBatchProcessDtos() from database." + daoException.Message, daoException);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntOnlineBatchProcesssCommandService().getBatchProcessDtos() from database." + exp.Message, exp);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.getBatchProcessDtos() from database." + exp.Message, exp);
            }
            logger.debug("Ending EntOnlineBatchProcesssCommandService.getBatchProcessDtos()");
            return onlineBatchProcessDtos;
        }


        /// <summary>
        /// Looks up a single batch by code and numeric id. As above, the preset DTO is overwritten
        /// by the DAO result or lost to the rethrow.
        /// </summary>
        public OnlineBatchProcessDto getbatchDetailByBatchID(string BatchCD, int BatchID)
        {
            logger.debug("Entering in EntOnlineBatchProcesssCommandService.getbatchDetailByBatchID()");
            OnlineBatchProcessDto onlineBatchProcessDto = new Utility.Standard.Dto.Enterprise.OnlineBatchProcessDto();

            try
            {
                onlineBatchProcessDto = _batchProcessDao.getbatchDetailByBatchID(BatchCD, BatchID);
            }
            catch (Dao.DaoException daoException)
            {
                logger.fatal("Exception in fetching EntOnlineBatchProcesssCommandService().getbatchDetailByBatchID() from database." + daoException.Message, daoException);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.getbatchDetailByBatchID() from database." + daoException.Message, daoException);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntOnlineBatchProcesssCommandService().getbatchDetailByBatchID() from database." + exp.Message, exp);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.getbatchDetailByBatchID() from database." + exp.Message, exp);
            }
            logger.debug("Ending EntOnlineBatchProcesssCommandService.getbatchDetailByBatchID()");
            return onlineBatchProcessDto;
        }

    }
}
