/*
 * Reads a client balance record by account number through the enterprise client balance DAO. The
 * DAO is fetched once in the constructor and held in a field, so every get call on an instance
 * reuses it; failures are logged as fatal with the account number and rethrown as
 * BusinessException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao;
using GenUtil.Util;
using GenUtil;
using GenUtil.Dto.Enterprise;
using PermitDataLayer.Dao;
using DaoException = PermitDataLayer.Dao.DaoException;

namespace PermitServiceLayer.Service.Impl
{
    public class EntClientBalServiceImpl : EntClientBalService
    {
        private static AppLogger logger = new AppLogger(typeof(EntClientBalServiceImpl));

        private EntClientBalDao entClientBalDao;

        public EntClientBalServiceImpl() : base()
        {
            entClientBalDao = odowDaoFactory.getEntClientBalDao();
        }

        public EntClientBalDto get(int can)
        {
            logger.debug("Entering in EntClientBalServiceImpl.get()");

            Dictionary<string, Object> paramValues = new Dictionary<string, object>();
            paramValues.Add("can", can);

            // No default is needed, since every path through the try either assigns it or throws.
            EntClientBalDto entCliBalDto;

            try
            {
                entCliBalDto = entClientBalDao.getEntClientBalByCan(can);
            }
            catch (DaoException e)
            {
                // The DAO-specific catch and the general catch below log and wrap in the same way,
                // so either path gives the caller a BusinessException with the original as inner
                // exception.
                logger.fatal("Exception while Fetching EntClientBalServiceImpl.get()-Data["
                                    + StringUtil.GiveStringOfParas(paramValues)
                                    + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching EntClientBalServiceImpl.get() from database."
                                                   + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching EntClientBalServiceImpl.get()-Data["
                                   + StringUtil.GiveStringOfParas(paramValues)
                                   + "]" + e.Message, e);
                throw new BusinessException("Exception while Fetching EntClientBalServiceImpl.get() from database."
                                                  + e.Message, e);
            }

            logger.debug("Ending of EntClientBalServiceImpl.get()");

            return entCliBalDto;
        }
    }

}
