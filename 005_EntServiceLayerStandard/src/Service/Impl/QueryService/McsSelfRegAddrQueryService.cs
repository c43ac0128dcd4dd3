/*
 * Reads self-registration address records through McsSelfRegAddrDao, either one record by its id
 * or all records for one self-registration id. Each method records its argument in a parameter
 * dictionary before calling the DAO. On failure, that dictionary goes into the fatal log line, and
 * the exception is rethrown as a plain Exception with the original kept as inner. The DAO result,
 * null included, is returned unchanged.
 */
using EntServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Constants = Utility.Standard.Util.Constants;
using EntDao = EntDataLayer.Standard.Dao;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsSelfRegAddrQueryService : IMcsSelfRegAddrQueryService
    {
        private readonly EntDao.McsSelfRegAddrDao _mcsSelfRegAddrDao;
        /// <summary>
        /// Static, so one logger is shared by all instances.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsSelfRegAddrQueryService));
        public McsSelfRegAddrQueryService(EntDao.McsSelfRegAddrDao mcsSelfRegAddrDao)
        {
            this._mcsSelfRegAddrDao = mcsSelfRegAddrDao;
        }

        /// <summary>
        /// Single address lookup. The result is null if the DAO throws, though the method then
        /// rethrows rather than returning.
        /// </summary>
        public McsSelfRegAddrDto getMcsSelfRegAddrDto(int uid1)
        {
            logger.debug("Entering in McsSelfRegAddrQueryService.getMcsSelfRegAddrDto()");
            // Exists only so the failure log can show the argument value.
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("uid1", uid1);
            McsSelfRegAddrDto mcsSelfRegAddrDto = null;
            try
            {
                mcsSelfRegAddrDto = _mcsSelfRegAddrDao.getMcsSelfRegAddrDto(uid1);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching McsSelfRegAddrQueryService.getMcsSelfRegAddrDto() -Data[" + Constants.AppUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                throw new Exception("Exception while McsSelfRegAddrQueryService.getMcsSelfRegAddrDto() from database." + exp.Message, exp);
            }
            logger.debug("Ending McsSelfRegAddrQueryService.getMcsSelfRegAddrDto()");
            return mcsSelfRegAddrDto;
        }
        /// <summary>
        /// All addresses for one self-registration id, in DAO order. An unmatched id gives whatever
        /// the DAO returns for no rows.
        /// </summary>
        public List<McsSelfRegAddrDto> getMcsSelfRegAddrDtos(int selfRegUid1)
        {
            logger.debug("Entering in McsSelfRegAddrQueryService.getMcsSelfRegAddrDtos()");
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("selfRegUid1", selfRegUid1);
            List<McsSelfRegAddrDto> mcsSelfRegAddrDtos = null;
            try
            {
                mcsSelfRegAddrDtos = _mcsSelfRegAddrDao.getMcsSelfRegAddrDtos(selfRegUid1);
            }
            catch (Exception exp)
            {
                // The log line includes the inputs, but the rethrown message does not, so callers
                // see only the DAO's message.
                logger.fatal("Exception in fetching McsSelfRegAddrQueryService.getMcsSelfRegAddrDtos() -Data[" + Constants.AppUtil.GiveStringOfParas(parameters) + "]" + exp.Message, exp);
                throw new Exception("Exception while McsSelfRegAddrQueryService.getMcsSelfRegAddrDtos() from database." + exp.Message, exp);
            }
            logger.debug("Ending McsSelfRegAddrQueryService.getMcsSelfRegAddrDtos()");
            return mcsSelfRegAddrDtos;
        }
    }
}
