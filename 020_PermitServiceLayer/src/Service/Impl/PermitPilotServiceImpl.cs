/*
 * Service layer for pilot driver records tied to an account: insert one, fetch one, list by
 * account, delete, and read the highest driver id. Every method follows the same steps: a debug
 * entry log, one DAO call, and a debug exit log. On failure it writes a fatal log with its inputs
 * and throws a BusinessException that wraps the original. Each method fetches its DAO from
 * odowDaoFactory at the moment of the call.
 */
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using GenUtil;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Service.Impl
{
    public class PermitPilotServiceImpl : PermitPilotService
    {
        #region Variables
        private static AppLogger logger = new AppLogger(typeof(PermitPilotServiceImpl));
        #endregion

        #region Objects
        private PermitPilotDao permitPilotDao;
        #endregion

        #region Constructor
        public PermitPilotServiceImpl()
        {
            permitPilotDao = PermitDataLayer.Dao.odowDaoFactory.getPermitPilotDao();
        }
        #endregion

        /// <summary>
        /// The DTO is written as given. On failure StringUtil.InvokeMethods renders it into the
        /// log, so the rejected values can be seen there.
        /// </summary>
        public void insertPermitPilotDto(PermitPilotDto permitPilotDto)
        {
            logger.debug("Entering in PermitPilotServiceImpl.insertPermitPilotDto()");
            try
            {
                odowDaoFactory.getPermitPilotDao().insertPermitPilotDto(permitPilotDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitPilotServiceImpl().insertPermitPilotDto()-Data["+ StringUtil.InvokeMethods(permitPilotDto)+"]" + e.Message, e);
                throw new BusinessException("Exception while inserting PermitPilotServiceImpl.insertPermitPilotDto() to database." + e.Message, e);
            }
            logger.debug("Ending PermitPilotServiceImpl.insertPermitPilotDto()");
        }

        /// <summary>
        /// Looks up one pilot by account number and driver id, returning whatever the DAO gives
        /// back. Failures surface as BusinessException, not the plain Exception used by the permit
        /// definition services.
        /// </summary>
        public PermitPilotDto getPermitPilotDto(int accountNbr, int driverId)
        {
            logger.debug("Entering in PermitPilotServiceImpl.getPermitPilotDto()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("accountNbr", accountNbr);
            paramList.Add("driverId", driverId);
            PermitPilotDto permitPilotDto = null;
            try
            {
                permitPilotDto = odowDaoFactory.getPermitPilotDao().getPermitPilotDto(accountNbr, driverId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitPilotServiceImpl().getPermitPilotDto() -Data["+StringUtil.GiveStringOfParas(paramList)+"]" + e.Message, e);
                throw new BusinessException("Exception while inserting PermitPilotServiceImpl.getPermitPilotDto() to database." + e.Message, e);
            }
            logger.debug("Ending PermitPilotServiceImpl.getPermitPilotDto()");

            return permitPilotDto;
        }

        /// <summary>
        /// The one-argument overload, which lists the pilots held under an account.
        /// </summary>
        public List<PermitPilotDto> getDriversByAccount(int accountNbr)
        {
            logger.debug("Entering in PermitPilotServiceImpl.getDriversByAccount()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("accountNbr", accountNbr);
            List<PermitPilotDto> permitPilotDtoList = new List<PermitPilotDto>();
            try
            {
                permitPilotDtoList = odowDaoFactory.getPermitPilotDao().getDriversByAccount(accountNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitPilotServiceImpl().getDriversByAccount() -Data["+ StringUtil.GiveStringOfParas(paramList) + "]" + e.Message, e);
                throw new BusinessException("Exception while inserting PermitPilotServiceImpl.getDriversByAccount() to database." + e.Message, e);
            }
            logger.debug("Ending PermitPilotServiceImpl.getDriversByAccount()");

            return permitPilotDtoList;
        }

        /// <summary>
        /// This overload passes driver_Uid to the DAO along with the account number. Both overloads
        /// write identical entry and exit log lines, so only the logged Data parameters tell them
        /// apart on failure.
        /// </summary>
        public List<PermitPilotDto> getDriversByAccount(int accountNbr, int driver_Uid)
        {
            logger.debug("Entering in PermitPilotServiceImpl.getDriversByAccount()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("accountNbr", accountNbr);
            paramList.Add("driver_Uid", driver_Uid);
            List<PermitPilotDto> permitPilotDtoList = new List<PermitPilotDto>();
            try
            {
                permitPilotDtoList = odowDaoFactory.getPermitPilotDao().getDriversByAccount(accountNbr, driver_Uid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitPilotServiceImpl().getDriversByAccount() -Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + e.Message, e);
                throw new BusinessException("Exception while inserting PermitPilotServiceImpl.getDriversByAccount() to database." + e.Message, e);
            }
            logger.debug("Ending PermitPilotServiceImpl.getDriversByAccount()");

            return permitPilotDtoList;
        }

        /// <summary>
        /// The arguments run driver id first, then account number, which is the reverse of
        /// getPermitPilotDto. The DAO's count is passed through unchanged.
        /// </summary>
        public int delete(int driverId, int accountNbr)
        {
            logger.debug("Entering in PermitPilotServiceImpl.delete()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("driverId", driverId);
            paramList.Add("accountNbr", accountNbr);
            int count = 0;
            try
            {
                count = odowDaoFactory.getPermitPilotDao().delete(driverId, accountNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitPilotServiceImpl().delete()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + e.Message, e);
                throw new BusinessException("Exception while inserting PermitPilotServiceImpl.delete() to database." + e.Message, e);
            }
            logger.debug("Ending PermitPilotServiceImpl.delete()");
            return count;
        }

        /// <summary>
        /// Takes no input, so its failure log has no Data section. The DAO's maximum is returned as
        /// it comes.
        /// </summary>
        public int getMaxDriverId()
        {
            logger.debug("Entering in PermitPilotServiceImpl.getMaxDriverId()");
            int maxDriverId = 0;
            try
            {
                maxDriverId = odowDaoFactory.getPermitPilotDao().getMaxDriverId();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitPilotServiceImpl().getMaxDriverId() from database." + e.Message, e);
                throw new BusinessException("Exception while inserting PermitPilotServiceImpl.getMaxDriverId() to database." + e.Message, e);
            }
            logger.debug("Ending PermitPilotServiceImpl.getMaxDriverId()");

            return maxDriverId;
        }
    }
}
