/*
 * Looks up a CdFunction record by its function text through the DAO and returns it unchanged,
 * including null. DAO failures are logged and rethrown wrapped in a general Exception.
 */
using System;
using System.Web;
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;

namespace GenServiceLayer.service.Impl
{
    /// <summary>
    /// CdFunction business operations implemented in this class
    /// </summary>
    public class CdFunctionServiceImpl : CdFunctionService
    {
        private AppLogger logger = new AppLogger(typeof(CdFunctionServiceImpl));

        #region CdFunctionService

        public CdFunctionDto getCdFunctionDto(String functionTxt)
        {
            logger.debug("Entering CdFunctionServiceImpl.getCdFunctionDto()");

            CdFunctionDto entityDto = null;
            try
            {
                // A new DAO is obtained from the factory on each call; the service keeps no DAO
                // field.
                entityDto = GenDaoFactory.getCdFunctionDao().getCdFunctionDto(functionTxt);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdFunctionServiceImpl.getCdFunctionDto():" + e);
                throw new Exception("Exception in CdFunctionServiceImpl.getCdFunctionDto():" + e.Message, e);
            }

            logger.debug("Exiting CdFunctionServiceImpl.getCdFunctionDto()");

            return entityDto;
        }
        #endregion CdFunctionService
    }
}
