/*
 * Implements IMcsSelfRegAddrCommandService by passing insert, update and delete requests for
 * McsSelfRegAddrDto records straight to an injected McsSelfRegAddrDao. Each method writes a debug
 * entry line, calls the DAO once, then writes a debug exit line. On any exception from the DAO,
 * the method logs it as fatal with a text form of its input. It then throws a new Exception that
 * keeps the original as InnerException, so the exit line is reached only when the DAO returns
 * normally.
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
    public class McsSelfRegAddrCommandService : IMcsSelfRegAddrCommandService
    {
        /// <summary>
        /// Set once in the constructor and used by every method; if it is null, each call throws
        /// inside the try block and comes back out wrapped as a generic Exception.
        /// </summary>
        private readonly McsSelfRegAddrDao _mcsSelfRegAddrDao;
        public McsSelfRegAddrCommandService(McsSelfRegAddrDao mcsSelfRegAddrDao)
        {
            _mcsSelfRegAddrDao = mcsSelfRegAddrDao;
        }
        public void insertMcsSelfRegAddrDto(McsSelfRegAddrDto mcsSelfRegAddrDto)
        {
            logger.debug("Entering in McsSelfRegAddrCommandService.insertMcsSelfRegAddrDto()");
            try
            {
                _mcsSelfRegAddrDao.insertMcsSelfRegAddrDto(mcsSelfRegAddrDto);
            }
            catch (Exception ex)
            {
                // The DTO is turned into text for the log only on the failure path, so the cost of
                // AppUtil.InvokeMethods is paid just when the DAO throws.
                logger.fatal("Exception in fetching McsSelfRegAddrCommandService.insertMcsSelfRegAddrDto() -Data[" + AppUtil.InvokeMethods(mcsSelfRegAddrDto) + "]" + ex.Message, ex);
                // Callers always receive the base Exception type here, whatever the DAO threw;
                // they must inspect InnerException to tell failures apart, and the message is this
                // prefix followed directly by the original message.
                throw new Exception("Exception while McsSelfRegAddrCommandService.insertMcsSelfRegAddrDto() from database." + ex.Message, ex);
            }
            logger.debug("Ending McsSelfRegAddrCommandService.insertMcsSelfRegAddrDto()");
        }
        public void updateMcsSelfRegAddrDto(McsSelfRegAddrDto mcsSelfRegAddrDto)
        {
            logger.debug("Entering in McsSelfRegAddrCommandService.updateMcsSelfRegAddrDto()");
            try
            {
                _mcsSelfRegAddrDao.updateMcsSelfRegAddrDto(mcsSelfRegAddrDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching McsSelfRegAddrCommandService.updateMcsSelfRegAddrDto() -Data[" + AppUtil.InvokeMethods(mcsSelfRegAddrDto) + "]" + ex.Message, ex);
                throw new Exception("Exception while McsSelfRegAddrCommandService.updateMcsSelfRegAddrDto() from database." + ex.Message, ex);
            }
            logger.debug("Ending McsSelfRegAddrCommandService.updateMcsSelfRegAddrDto()");
        }
        public void deleteMcsSelfRegAddrDto(int uid1)
        {
            logger.debug("Entering in McsSelfRegAddrCommandService.deleteMcsSelfRegAddrDto()");
            // The id is put into a name-to-value map only so that the failure log can print it
            // through AppUtil.GiveStringOfParas; the DAO receives the bare int.
            Dictionary<String, Object> seachData = new Dictionary<String, Object>();
            seachData.Add("uid1", uid1);
            try
            {
                _mcsSelfRegAddrDao.deleteMcsSelfRegAddrDto(uid1);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching McsSelfRegAddrCommandService.deleteMcsSelfRegAddrDto() -Data[" + AppUtil.GiveStringOfParas(seachData) + "]" + ex.Message, ex);
                throw new Exception("Exception while McsSelfRegAddrCommandService.deleteMcsSelfRegAddrDto() from database." + ex.Message, ex);
            }
            logger.debug("Ending McsSelfRegAddrCommandService.deleteMcsSelfRegAddrDto()");
        }
        private static AppLogger logger = new AppLogger(typeof(McsSelfRegAddrCommandService));
    }
}
