/*
 * Passes client support DTOs, or a bare uid for deletion, straight to the injected DAO, with debug
 * lines on entry and exit. On any DAO failure it logs the full exception text as fatal. It then
 * throws a general Exception that appends the original message and keeps the original as inner
 * exception.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsClientSupportCommandService : IMcsClientSupportCommandService
    {
        private readonly McsClientSupportDao _McsClientSupportDao;
        private static AppLogger Applogger = new AppLogger(typeof(McsClientSupportCommandService));


        /// <summary>
        /// The DAO is supplied by the caller and held for the life of the service; every method
        /// goes through this one instance.
        /// </summary>
        public McsClientSupportCommandService(McsClientSupportDao mcsClientSupportDao)
        {
            _McsClientSupportDao = mcsClientSupportDao;

        }


        public void insertMcsClientSupportDto(McsClientSupportDto mcsClientSupportDto)
        {
            Applogger.debug("Entering McsClientSupportServiceImpl.insertMcsClientSupportDto()");
            try
            {
                _McsClientSupportDao.insertMcsClientSupportDto(mcsClientSupportDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsClientSupportServiceImpl.insertMcsClientSupportDto():" + e.ToString());
                // Whatever the DAO threw, callers always receive a plain Exception. They must
                // inspect InnerException to tell one kind of failure from another.
                throw new Exception("Exception in McsClientSupportServiceImpl.insertMcsClientSupportDto():" + e.Message, e);
            }
            // The exit line is logged only when the DAO call returned without throwing.
            Applogger.debug("Exiting McsClientSupportServiceImpl.insertMcsClientSupportDto()");

        }


        public void updateMcsClientSupportDto(McsClientSupportDto mcsClientSupportDto)
        {
            Applogger.debug("Entering McsClientSupportServiceImpl.updateMcsClientSupportDto()");
            try
            {
                _McsClientSupportDao.updateMcsClientSupportDto(mcsClientSupportDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsClientSupportServiceImpl.updateMcsClientSupportDto():" + e.ToString());
                throw new Exception("Exception in McsClientSupportServiceImpl.updateMcsClientSupportDto():" + e.Message, e);
            }
            Applogger.debug("Exiting McsClientSupportServiceImpl.updateMcsClientSupportDto()");

        }
        /// <summary>
        /// The row is identified by uid alone. Nothing here checks that a matching row exists
        /// before the DAO is called.
        /// </summary>
        public void deleteMcsClientSupportDto(int uid)
        {
            Applogger.debug("Entering McsClientSupportServiceImpl.deleteMcsClientSupportDto()");
            try
            {
                _McsClientSupportDao.deleteMcsClientSupportDto(uid);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsClientSupportServiceImpl.deleteMcsClientSupportDto():" + e.ToString());
                throw new Exception("Exception in McsClientSupportServiceImpl.deleteMcsClientSupportDto():" + e.Message, e);
            }
            Applogger.debug("Exiting McsClientSupportServiceImpl.deleteMcsClientSupportDto()");

        }
    }
}
