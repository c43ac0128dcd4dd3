/*
 * Wraps the bond data-access object behind the IfBondService interface. Each public call logs
 * entry, forwards its arguments to the single IfBondDao obtained in the constructor, and returns
 * the DAO's result unchanged. Any exception is logged as fatal together with the call's inputs and
 * rethrown as a BusinessException that carries the original as its inner exception.
 * getBondHistoryDto does no database work: it copies a bond record into a new history record
 * through setBondHistoryDto, giving an object of the type insertBondHistoryDetails accepts.
 */
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using PermitUICOutbound.Service;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PermitServiceLayer.Service.Impl
{
    public class IfBondServiceImpl : IfBondService
    {
        private static AppLogger logger = new AppLogger(typeof(IfBondServiceImpl));
        /// <summary>
        /// Set once by the constructor and shared by every method of the instance; all database
        /// access in this class goes through it.
        /// </summary>
        private IfBondDao ifBondDao;

        public IfBondServiceImpl()
        {
            // The DAO is fetched from the factory at construction, so a failure here surfaces when
            // the service is created rather than on the first call.
            ifBondDao = odowDaoFactory.getIfBondDao();
        }
        public IfBondDto getBondDetails(int can, int flNbr)
        {
            logger.debug("Entering in IfBondServiceImpl.getBondDetails()");
            // The dictionary exists only so the catch can print can and flNbr; it plays no part in
            // the lookup itself.
            Dictionary<string, Object> Context = new Dictionary<string, object>();
            Context.Add("can", can);
            Context.Add("flNbr", flNbr);
            IfBondDto ifBondDto = null;
            try
            {

                // The DAO result is returned as is, so a null from it reaches the caller as null.
                ifBondDto = ifBondDao.getBondDetails(can, flNbr);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching IfBondServiceImpl.getBondDetails() -Data[" + StringUtil.GiveStringOfParas(Context) + "]" + e.Message, e);
                // Wrapping keeps the original exception as InnerException while giving callers one
                // BusinessException type to catch.
                throw new BusinessException("Exception while Fetching IfBondServiceImpl.getBondDetails() from database." + e.Message, e);
            }
            logger.debug("Ending IfBondServiceImpl().getBondDetails()");
            return ifBondDto;
        }

        public bool insertBondDetails(IfBondDto ifBondDto)
        {
            logger.debug("Entering in IfBondServiceImpl.insertBondDetails()");
            bool returned = false;
            try
            {
                // The boolean comes straight from the DAO; this method runs no check of its own on
                // the dto before the insert.
                returned = ifBondDao.insertBondDetails(ifBondDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching IfBondServiceImpl().insertBondDetails()-Data[" + StringUtil.InvokeMethods(ifBondDto) + "]" + e.Message, e);
                throw new BusinessException("Exception while IfBondServiceImpl.insertBondDetails() from database." + e.Message, e);
            }

            logger.debug("Ending IfBondServiceImpl().insertBondDetails()");
            return returned;
        }

        public bool updateBondDetails(IfBondDto ifBondDto)
        {
            logger.debug("Entering in IfBondServiceImpl.updateBondDetails()");
            bool returned = false;
            try
            {
                // As with the insert, only the DAO decides the result: false reaches the caller
                // only if the DAO returns it, because a failure throws instead.
                returned = ifBondDao.updateBondDetails(ifBondDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching IfBondServiceImpl.updateBondDetails() -Data[" + StringUtil.InvokeMethods(ifBondDto) + "]" + e.Message, e);
                throw new BusinessException("Exception while IfBondServiceImpl.updateBondDetails() from database." + e.Message, e);
            }
            logger.debug("Ending IfBondServiceImpl().updateBondDetails()");
            return returned;
        }

        public bool insertBondHistoryDetails(IfBondHistoryDto ifBondHistoryDto)
        {

            logger.debug("Entering in IfBondServiceImpl.insertBondHistoryDetails()");
            bool returned = false;
            try
            {
                // Takes an already built history dto, such as one from getBondHistoryDto, and
                // hands it to the DAO unchanged.
                returned = ifBondDao.insertBondHistoryDetails(ifBondHistoryDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching IfBondServiceImpl.insertBondHistoryDetails() -Data[" + StringUtil.InvokeMethods(ifBondHistoryDto) + "]" + e.Message, e);
                throw new BusinessException("Exception while IfBondServiceImpl.insertBondHistoryDetails() from database." + e.Message, e);
            }
            logger.debug("Ending IfBondServiceImpl().insertBondHistoryDetails()");
            return returned;
        }

        public int ExecuteBondHistorySEQ()
        {
            logger.debug("Entering in IfBondServiceImpl.ExecuteBondHistorySEQ()");
            // The 0 is only a starting value; a failed call throws, so 0 is returned only if the
            // DAO itself returns 0.
            int seq = 0;
            try
            {
                // The next value is produced by the DAO; this layer neither caches nor adjusts it.
                seq = ifBondDao.ExecuteBondHistorySEQ();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching IfBondServiceImpl().ExecuteBondHistorySEQ() from database." + e.Message, e);
                throw new BusinessException("Exception while IfBondServiceImpl.ExecuteBondHistorySEQ() from database." + e.Message, e);
            }
            logger.debug("Ending IfBondServiceImpl().ExecuteBondHistorySEQ()");
            return seq;
        }
        public IfBondHistoryDto getBondHistoryDto(IfBondDto ifBondDto) 
        {
            logger.debug("Entering in IfBondServiceImpl.getBondHistoryDto()");

            IfBondHistoryDto ifBondHistoryDto = null;
            try
            {
                // setBondHistoryDto already logs and wraps its own failures, so an error there is
                // logged twice and arrives here as a BusinessException nested inside another.
                ifBondHistoryDto = setBondHistoryDto(ifBondDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching IfBondServiceImpl.getBondHistoryDto()-Data[" + StringUtil.InvokeMethods(ifBondDto) + "]" + e.Message, e);
                throw new BusinessException("Exception while IfBondServiceImpl.getBondHistoryDto() from database." + e.Message, e);
            }
            logger.debug("Ending IfBondServiceImpl().getBondHistoryDto()");
            return ifBondHistoryDto;
        }

        private IfBondHistoryDto setBondHistoryDto(IfBondDto ifBondDto)
        {
            logger.debug("Entering in IfBondServiceImpl.setBondHistoryDto()");
            IfBondHistoryDto ifBondHistoryDto = null;              
            try
            {
                // A new history object is built on each call; the source bond dto is only read and
                // is left unchanged.
                ifBondHistoryDto = new IfBondHistoryDto();

                // Copies eighteen fields one to one from the bond to the history record: keys
                // (can, flNbr), amounts, dates, flags and audit stamps alike. The history record
                // therefore mirrors the bond as it stands at the moment of the call, and a field
                // added to both dtos must be added here as well. A null ifBondDto fails at this
                // first getter and lands in the catch.
                ifBondHistoryDto.setBondEffDate(ifBondDto.getBondEffDate());
                ifBondHistoryDto.setBondStatus(ifBondDto.getBondStatus());
                ifBondHistoryDto.setBondStatusDate(ifBondDto.getBondStatusDate());
                ifBondHistoryDto.setCalcBondAmount(ifBondDto.getCalcBondAmount());
                ifBondHistoryDto.setCalcDate(ifBondDto.getCalcDate());
                ifBondHistoryDto.setCan(ifBondDto.getCan());
                ifBondHistoryDto.setCashBondAmount(ifBondDto.getCashBondAmount());
                ifBondHistoryDto.setCashBondPostedDate(ifBondDto.getCashBondPostedDate());
                ifBondHistoryDto.setCreateTs(ifBondDto.getCreateTs());
                ifBondHistoryDto.setCreateUserId(ifBondDto.getCreateUserId());
                ifBondHistoryDto.setFlNbr(ifBondDto.getFlNbr());
                ifBondHistoryDto.setLastupdTs(ifBondDto.getLastupdTs());
                ifBondHistoryDto.setLastupdUserId(ifBondDto.getLastupdUserId());
                ifBondHistoryDto.setPermanentBondFlag(ifBondDto.getPermanentBondFlag());
                ifBondHistoryDto.setSuretyBondAmount(ifBondDto.getSuretyBondAmount());
                ifBondHistoryDto.setSuretyBondCompany(ifBondDto.getSuretyBondCompany());
                ifBondHistoryDto.setSuretyBondExpiryDate(ifBondDto.getSuretyBondExpiryDate());
                ifBondHistoryDto.setSuretyBondNbr(ifBondDto.getSuretyBondNbr());
               
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching IfBondServiceImpl.setBondHistoryDto() -Data[" + StringUtil.InvokeMethods(ifBondDto) + "]" + e.Message, e);
                throw new BusinessException("Exception while IfBondServiceImpl.setBondHistoryDto() from database." + e.Message, e);
            }
            logger.debug("Ending IfBondServiceImpl().setBondHistoryDto()");
            return ifBondHistoryDto;
        }
    }
}
