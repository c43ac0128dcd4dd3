/*
 * Reads self-registration document records through McsSelfRegDocDao, either one document by number
 * or all documents for one self-registration id. Before each DAO call, the argument is stored in a
 * parameter dictionary. If the call fails, that dictionary is written to the fatal log, and the
 * exception is rethrown as a plain Exception with the original as inner. Whatever the DAO returns,
 * including null, is passed back unchanged.
 */
using EntServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using EntDao = EntDataLayer.Standard.Dao;
using Constants = Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsSelfRegDocQueryService : IMcsSelfRegDocQueryService
    {
        private readonly EntDao.McsSelfRegDocDao _mcsSelfRegDocDao;
        /// <summary>
        /// Static, so one logger is shared by all instances.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsSelfRegDocQueryService));
        public McsSelfRegDocQueryService(EntDao.McsSelfRegDocDao mcsSelfRegDocDao)
        {
            this._mcsSelfRegDocDao = mcsSelfRegDocDao;
        }

        /// <summary>
        /// Single document lookup by docNbr, delegated unchanged to the DAO.
        /// </summary>
        public McsSelfRegDocDto getMcsSelfRegDocDto(int docNbr)
        {
            logger.debug("Entering in McsSelfRegDocQueryService.getMcsSelfRegDocDto()");
            // Exists only so the failure log can record the argument.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("docNbr", docNbr);
            McsSelfRegDocDto mcsSelfRegDocDto = null;
            try
            {
                mcsSelfRegDocDto = _mcsSelfRegDocDao.getMcsSelfRegDocDto(docNbr);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching McsSelfRegDocQueryService.getMcsSelfRegDocDto() -Data[" + Constants.AppUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                throw new Exception("Exception while McsSelfRegDocQueryService.getMcsSelfRegDocDto() from database." + exp.Message, exp);
            }
            logger.debug("Ending McsSelfRegDocQueryService.getMcsSelfRegDocDto()");
            return mcsSelfRegDocDto;
        }
        /// <summary>
        /// All documents for one self-registration id, in the order the DAO gives them.
        /// </summary>
        public List<McsSelfRegDocDto> getMcsSelfRegDocDtos(int selfRegUid1)
        {
            logger.debug("Entering in McsSelfRegDocQueryService.getMcsSelfRegDocDtos()");
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("selfRegUid1", selfRegUid1);
            List<McsSelfRegDocDto> mcsSelfRegDocDtos = null;
            try
            {
                mcsSelfRegDocDtos = _mcsSelfRegDocDao.getMcsSelfRegDocDtos(selfRegUid1);
            }
            catch (Exception exp)
            {
                // The inputs appear only in the log. The rethrown message carries just the
                // original exception's message.
                logger.fatal("Exception in fetching McsSelfRegDocQueryService.getMcsSelfRegDocDtos() -Data[" + Constants.AppUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                throw new Exception("Exception while McsSelfRegDocQueryService.getMcsSelfRegDocDtos() from database." + exp.Message, exp);
            }
            logger.debug("Ending McsSelfRegDocQueryService.getMcsSelfRegDocDtos()");
            return mcsSelfRegDocDtos;
        }

    }
}
