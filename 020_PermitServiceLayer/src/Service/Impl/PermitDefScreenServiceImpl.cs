/*
 * Stores permit screen definitions through a DAO obtained from the factory at construction. The
 * insert logs its entry and exit, and on failure it logs the full DTO and rethrows as a new
 * Exception.
 */
using System;
using GenUtil.Util;
using PermitDataLayer.Dao;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Service.Impl
{
    public class PermitDefScreenServiceImpl : PermitDefScreenService
    {
        #region Variables
        private static AppLogger logger = new AppLogger(typeof(PermitDefScreenServiceImpl));
        #endregion

        #region Objects
        private PermitDefScreenDao permitDefScreenDao;
        #endregion
        #region Constructor
        public PermitDefScreenServiceImpl()
        {
            this.permitDefScreenDao = PermitDataLayer.Dao.odowDaoFactory.getPermitDefScreenDao();
        }
        #endregion
        /// <summary>
        /// Any DAO exception is kept as the inner exception, with its message appended to the new
        /// one, so callers can still reach the original cause.
        /// </summary>
        public void insertPermitDefScreen(PermitDefScreenDto permitDefScreenDto)
        {
            logger.debug("Entering in PermitDefScreenServiceImpl.insertPermitDefScreen()");
            try
            {
                permitDefScreenDao.insertPermitDefScreen(permitDefScreenDto);
            }
            catch (Exception e)
            {
                logger.fatal("Error in PermitDefScreenServiceImpl.insertPermitDefScreen()" + "-Data[" + StringUtil.InvokeMethods(permitDefScreenDto) + "]" + e.Message, e);
                throw new Exception("Error in PermitDefScreenServiceImpl.insertPermitDefScreen()" + e.Message, e);
            }
            logger.debug("Ending of PermitDefScreenServiceImpl.insertPermitDefScreen()");
        }
    }
}
