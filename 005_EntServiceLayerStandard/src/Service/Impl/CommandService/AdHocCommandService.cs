/*
 * Wraps the ad hoc data-access object with insert, update and delete operations. Each operation
 * adds debug logging and rethrows any failure as a new Exception that carries the original as its
 * inner exception. Insert first asks the DAO for an id through getMaxId and writes it onto the DTO
 * before inserting, so those two DAO calls must stay in that order. Update and delete pass their
 * arguments straight through to the DAO.
 */
using Utility.Standard.Dto.OO;
using System;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class AdHocCommandService : EntServiceLayer.Standard.Service.ICommand.IAdHocCommandService
    {
        private AppLogger logger = new AppLogger(typeof(AdHocCommandService));

        private readonly EntDataLayer.Standard.Dao.AdHocDao _adHocDao;

        #region [Constructor]

        public AdHocCommandService(EntDataLayer.Standard.Dao.AdHocDao adHocDao)
        {
            _adHocDao = adHocDao;
        }
        #endregion


        #region insertAdHoc
        /// <summary>
        /// To insert new Adhoc
        /// </summary>
        /// <param name="adHocDto"></param>
        public void insertAdHocDto(AdHocDto adHocDto)
        {
            logger.debug("Entering AdHocServiceImpl.insertAdHocDto()");
            try
            {
                // The value returned by getMaxId is assigned to the DTO unchanged, so any
                // increment to make it a new id has to happen inside the DAO.
                int id = _adHocDao.getMaxId();
                adHocDto.setId(id);
                _adHocDao.insertAdHocDto(adHocDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdHocServiceImpl.insertAdHocDto():" + e.Message, e);
                throw new Exception("Exception in AdHocServiceImpl.insertAdHocDto():" + e.Message, e);
            }
            finally
            {
            }
            // Reached only when the insert succeeds, because the catch block always rethrows.
            logger.debug("Exiting AdHocServiceImpl.insertAdHocDto()");
        }
        #endregion
        #region updateAdHoc
        /// <summary>
        /// To update the Adhoc
        /// </summary>
        /// <param name="adHocDto"></param>
        public void updateAdHocDto(AdHocDto adHocDto)
        {
            logger.debug("Entering AdHocServiceImpl.updateAdHocDto()");

            try
            {
                // The DTO is forwarded as is. This service sets no id or audit fields on update.
                _adHocDao.updateAdHocDto(adHocDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdHocServiceImpl.updateAdHocDto():" + e.Message, e);
                throw new Exception("Exception in AdHocServiceImpl.updateAdHocDto():" + e.Message, e);
            }
          

            logger.debug("Exiting AdHocServiceImpl.updateAdHocDto()");
        }

        #endregion
        #region DeleteAdhoc
        /// <summary>
        /// To delete the Adhoc
        /// </summary>
        /// <param name="nickName"></param>
        /// <param name="userId"></param>
        public void DeleteAdhoc(String nickName, String userId)
        {
            logger.debug("Entering AdHocServiceImpl.DeleteAdhoc()");
            try
            {
                // Ad hoc rows are removed by nickname and user id together, not by the numeric id
                // assigned at insert.
                _adHocDao.DeleteAdhoc(nickName, userId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AdHocServiceImpl.DeleteAdhoc()" + e.Message, e);
                throw new Exception("Exception in AdHocServiceImpl.DeleteAdhoc()" + e.Message, e);
            }
        }
        #endregion
    }
}
