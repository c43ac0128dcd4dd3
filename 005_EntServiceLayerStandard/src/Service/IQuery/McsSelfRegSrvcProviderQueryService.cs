/*
 * Wraps one DAO lookup of service-provider rows for a self-registration id, logging entry and exit
 * and turning any failure into a new exception that carries the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
namespace EntServiceLayer.Standard.Service.IQuery
{
    public class McsSelfRegSrvcProviderQueryService : IMcsSelfRegSrvcProvideQueryService
    {
        private readonly McsSelfRegSrvcProviderDao _mcsSelfRegSrvcProviderDao;

        public McsSelfRegSrvcProviderQueryService(McsSelfRegSrvcProviderDao mcsSelfRegSrvcProviderDao)
        {
            _mcsSelfRegSrvcProviderDao = mcsSelfRegSrvcProviderDao;
        }

        private static AppLogger logger = new AppLogger(typeof(McsSelfRegSrvcProviderQueryService));


        /// <summary>
        /// Method to retrieve list of McsSelfRegSrvcProviderDto from db
        /// </summary>
        public List<McsSelfRegSrvcProviderDto> getMcsSelfRegSrvcProviderDtoList(int selfRegUid1)
        {
            logger.debug("Entering in McsSelfRegAddrServiceImpl.getMcsSelfRegAddrDtos()");
            // The parameter dictionary is built only so the failure log can print the input id
            // through AppUtil.GiveStringOfParas; the DAO call itself takes the raw int.
            Dictionary<string, object> Params = new Dictionary<string, object>();
            Params.Add("selfRegUid1", selfRegUid1);
            List<McsSelfRegSrvcProviderDto> mcsSelfRegSrvcProviderDtoList = null;
            try
            {
                mcsSelfRegSrvcProviderDtoList = _mcsSelfRegSrvcProviderDao.getMcsSelfRegSrvcProviderDtoList(selfRegUid1);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching McsSelfRegAddrServiceImpl.getMcsSelfRegAddrDtos() -Data[" + AppUtil.GiveStringOfParas(Params) + "]" + e.Message, e);
                // The rethrow keeps e as InnerException, so callers see the wrapper text plus the
                // original message and can still reach the data-layer stack trace.
                throw new Exception("Exception while McsSelfRegAddrServiceImpl.getMcsSelfRegAddrDtos() from database." + e.Message, e);

            }
            logger.debug("Ending McsSelfRegAddrServiceImpl.insertMcsSelfRegAddrDto()");
            // Whatever the DAO returns, null included, is passed back unchanged.
            return mcsSelfRegSrvcProviderDtoList;
        }



    }
}
