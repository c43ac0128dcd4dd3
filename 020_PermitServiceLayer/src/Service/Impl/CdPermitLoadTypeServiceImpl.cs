/*
 * Returns the permit load type list from a DAO that the constructor takes from odowDaoFactory,
 * logging entry and exit at debug level. On any exception it logs a fatal entry and rethrows a
 * plain Exception with the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Web;
using PermitServiceLayer.Service;
using PermitGenUtil;
using GenUtil.Util;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    /* Implements CdPermitLoadTypeService*/
    public class CdPermitLoadTypeServiceImpl : CdPermitLoadTypeService
    {
        PermitDataLayer.Dao.CdPermitLoadTypeDao cdPermitLoadTypeDao;

        public CdPermitLoadTypeServiceImpl()
        {
            cdPermitLoadTypeDao = odowDaoFactory.getCdPermitLoadTypeDao();
        }

        // This is a logger for CdPermitLoadTypeServiceImpl
        private static AppLogger logger = new AppLogger(typeof(CdPermitLoadTypeServiceImpl));

        /* Retrieve the permit load type using the data access object. */
        public List<CdPermitLoadTypeDto> getPermitLoadType()
        {
            logger.debug("Entering in CdPermitLoadTypeServiceImpl.getPermitLoadType()");

            // Stays null only if the DAO returns null; on failure the method throws instead of
            // returning it.
            List<CdPermitLoadTypeDto> cdPermitLoadTypeDtoList = null;
            try
            {
                cdPermitLoadTypeDtoList = cdPermitLoadTypeDao.getPermitLoadType();
            }
            catch (Exception de)
            {
                logger.fatal("Error in CdPermitLoadTypeServiceImpl.getPermitLoadType()" +
                de.Message, de);
                // The DAO message is appended to the prefix with no separator, and the original
                // exception is kept as the inner exception.
                throw new Exception("Error in CdPermitLoadTypeServiceImpl.getPermitLoadType()" +
                de.Message, de);
            }
            logger.debug("Ending of CdPermitLoadTypeServiceImpl.getPermitLoadType()");

            // Return the result by the data access object.
            return cdPermitLoadTypeDtoList;
        }
    }
}
