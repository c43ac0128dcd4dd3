/*
 * Implements IMcsSelfRegDocCommandService as a thin layer over an injected McsSelfRegDocDao,
 * forwarding inserts and updates of McsSelfRegDocDto and deletions by docNbr. Every method follows
 * the same sequence: a debug entry log, one DAO call, and a debug exit log. If the DAO throws, the
 * exit log is skipped and a fatal log records the input and the error. The error then goes back to
 * the caller as a new Exception with the DAO exception as InnerException.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsSelfRegDocCommandService : IMcsSelfRegDocCommandService
    {
        /// <summary>
        /// Assigned only by the constructor and never replaced, so all three operations share this
        /// one DAO instance for the lifetime of the service.
        /// </summary>
        private readonly McsSelfRegDocDao _mcsSelfRegDocDao;
        public McsSelfRegDocCommandService(McsSelfRegDocDao mcsSelfRegDocDao)
        {
            _mcsSelfRegDocDao = mcsSelfRegDocDao;
        }
        public void insertMcsSelfRegDocDto(McsSelfRegDocDto mcsSelfRegDocDto)
        {
            logger.debug("Entering in McsSelfRegDocCommandService.insertMcsSelfRegDocDto()");
            try
            {
                _mcsSelfRegDocDao.insertMcsSelfRegDocDto(mcsSelfRegDocDto);
            }
            catch (Exception ex)
            {
                // Logged as fatal before rethrowing, so one DAO failure produces a log entry here
                // and possibly more wherever the caller handles the wrapped exception.
                logger.fatal("Exception in fetching McsSelfRegDocCommandService.insertMcsSelfRegDocDto() -Data[" + AppUtil.InvokeMethods(mcsSelfRegDocDto) + "]" + ex.Message, ex);
                // The new message concatenates this fixed text with ex.Message without a
                // separator; the original exception and its stack trace remain reachable through
                // InnerException.
                throw new Exception("Exception while McsSelfRegDocCommandService.insertMcsSelfRegDocDto() from database." + ex.Message, ex);
            }
            logger.debug("Ending McsSelfRegDocCommandService.insertMcsSelfRegDocDto()");
        }
        public void updateMcsSelfRegDocDto(McsSelfRegDocDto mcsSelfRegDocDto)
        {
            logger.debug("Entering in McsSelfRegDocCommandService.updateMcsSelfRegDocDto()");
            try
            {
                _mcsSelfRegDocDao.updateMcsSelfRegDocDto(mcsSelfRegDocDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching McsSelfRegDocCommandService.updateMcsSelfRegDocDto() -Data[" + AppUtil.InvokeMethods(mcsSelfRegDocDto) + "]" + ex.Message, ex);
                throw new Exception("Exception while McsSelfRegDocCommandService.updateMcsSelfRegDocDto() from database." + ex.Message, ex);
            }
            logger.debug("Ending McsSelfRegDocCommandService.updateMcsSelfRegDocDto()");
        }
        public void deleteMcsSelfRegDocDto(int docNbr)
        {
            logger.debug("Entering in McsSelfRegDocCommandService.deleteMcsSelfRegDocDto()");
            // Built before the try block and used only in the catch, where it turns the single
            // docNbr argument into readable text for the fatal log.
            Dictionary<String, Object> seachData = new Dictionary<String, Object>();
            seachData.Add("docNbr", docNbr);
            try
            {
                _mcsSelfRegDocDao.deleteMcsSelfRegDocDto(docNbr);
            }
            catch (Exception ex)
            {
                // The failure log shows docNbr by name, for example docNbr 42 is passed as the
                // pair "docNbr" to 42, and appends the DAO error message after the closing
                // bracket.
                logger.fatal("Exception in fetching McsSelfRegDocCommandService.deleteMcsSelfRegDocDto() -Data[" + AppUtil.GiveStringOfParas(seachData) + "]" + ex.Message, ex);
                throw new Exception("Exception while McsSelfRegDocCommandService.deleteMcsSelfRegDocDto() from database." + ex.Message, ex);
            }
            logger.debug("Ending McsSelfRegDocCommandService.deleteMcsSelfRegDocDto()");
        }
        private static AppLogger logger = new AppLogger(typeof(McsSelfRegDocCommandService));
    }
}
