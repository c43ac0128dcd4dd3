/*
 * Wraps the data-layer calls for credential assignment records. The constructor takes a DAO from
 * odowDaoFactory once. Each method logs on entry, forwards to the DAO and logs on exit. On any
 * exception it writes a fatal log entry and rethrows a new exception that carries the original as
 * its inner exception.
 */
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using System;

namespace PermitServiceLayer.Service.Impl
{
    public class McsOoCredAssignServiceImpl : McsOoCredAssignService
    {
        private static AppLogger logger = new AppLogger(typeof(McsOoCredAssignServiceImpl));

        /// <summary>
        /// Set once in the constructor and used by getNextUid; insertMcsOoCredAssignDto asks the
        /// factory for a DAO again on every call.
        /// </summary>
        private McsOoCredAssignDao mcsOoCredAssignDao;

        public McsOoCredAssignServiceImpl()
        {
            mcsOoCredAssignDao = odowDaoFactory.getMcsOoCredAssignDao();
        }

        public int getNextUid()
        {
            logger.debug("Entering in McsOoCredAssignServiceImpl.getNextUid()");
            // The DAO's value always replaces this before the return, because a failing call
            // rethrows instead of falling through with 0.
            int nextUid = 0;
            try
            {
                nextUid = mcsOoCredAssignDao.getNextUid();
            }
            catch (Exception e)
            {
                logger.fatal("Error in McsOoCredAssignServiceImpl.getNextUid()" + e.Message, e);
                // Failures surface here as a plain Exception, while the insert wraps them in
                // BusinessException, so a caller catching only BusinessException will not catch
                // this one.
                throw new Exception("Error in McsOoCredAssignServiceImpl.getNextUid()" + e.Message, e);
            }

            logger.debug("Ending of McsOoCredAssignServiceImpl.getNextUid()");
            return nextUid;
        }

        public void insertMcsOoCredAssignDto(McsOoCredAssignDto mcsOoCredAssignDto)
        {
            logger.debug("Entering in McsOoCredAssignServiceImpl.insertMcsOoCredAssignDto()");
            try
            {
                odowDaoFactory.getMcsOoCredAssignDao().insertMcsOoCredAssignDto(mcsOoCredAssignDto);
            }
            catch (Exception e)
            {
                // StringUtil.InvokeMethods renders the DTO's contents, so the data of the record
                // that failed appears in the fatal log entry.
                logger.fatal("Exception in McsOoCredAssignServiceImpl.insertMcsOoCredAssignDto()-Data[" + StringUtil.InvokeMethods(mcsOoCredAssignDto) + "]" + e.Message, e);
                throw new BusinessException("Exception in McsOoCredAssignServiceImpl.insertMcsOoCredAssignDto() method : " + e.Message, e);
            }

            logger.debug("Ending of McsOoCredAssignServiceImpl.insertMcsOoCredAssignDto()");
        }
        }
}
