/*
 * Looks up a single user record by id through the DAO obtained from GenDaoFactory. It logs entry
 * and exit, and rethrows any failure as a new Exception that keeps the original as its inner
 * exception.
 */
using System;
using System.Web;
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenServiceLayer.service;

namespace GenServiceLayer.service.Impl
{
    /// <summary>
    /// Implementation class that defines services for MV_USER View.
    /// @version 4.1 
    /// @since MC20.1
    /// </summary>
    public class MvUserServiceImpl : MvUserService
    {
        private AppLogger logger = new AppLogger(
        typeof(MvUserServiceImpl));

        #region Get methods

        public MvUserDto getMvUserDto(string userId)
        {
            logger.debug("Entering MvUserServiceImpl.getMvUserDto()");
            // Stays null until the DAO call returns; whatever the DAO gives back is returned as
            // is, with no null check here.
            MvUserDto MvUserDto = null;

            try
            {
                MvUserDto = GenDaoFactory.getMvUserDao().getMvUserDto(userId);


            }
            catch (Exception e)
            {
                //Logging Error's 
                logger.fatal("Exception in MvUserServiceImpl.getMvUserDto():" + e);

                //Setting the exception
                throw new Exception("Exception in MvUserServiceImpl.getMvUserDto():" + e.Message, e);
            }
            logger.debug("Exiting MvUserServiceImpl.getMvUserDto()");
            return MvUserDto;
        }





        #endregion

    }
}
