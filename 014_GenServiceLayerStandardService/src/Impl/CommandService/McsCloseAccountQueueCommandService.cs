/*
 * Inserts, updates and deletes close-account queue entries by handing each request to the injected
 * DAO, with no changes to the data on the way. Insert and update take a whole DTO. Delete takes
 * the key values directly. Every method logs on entry and exit, logs any DAO failure as fatal with
 * the full exception text, and rethrows it wrapped in a general Exception that keeps the original
 * as inner exception.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsCloseAccountQueueCommandService : IMcsCloseAccountQueueCommandService
    {
        private readonly McsCloseAccountQueueDao _McsCloseAccountQueueDao;
        private static AppLogger Applogger = new AppLogger(typeof(McsCloseAccountQueueCommandService));

        public McsCloseAccountQueueCommandService(McsCloseAccountQueueDao mcsCloseAccountQueueDao)
        {
            _McsCloseAccountQueueDao = mcsCloseAccountQueueDao;
        }
        public void insertMcsCloseAccountQueueDto(McsCloseAccountQueueDto mcsCloseAccountQueueDto)
        {
            Applogger.debug("Entering McsCloseAccountQueueServiceImpl.insertMcsCloseAccountQueueDto()");
            try
            {
                // The DTO goes to the DAO as passed, so any key or default values must already be
                // set by the caller.
                _McsCloseAccountQueueDao.insertMcsCloseAccountQueueDto(mcsCloseAccountQueueDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsCloseAccountQueueServiceImpl.insertMcsCloseAccountQueueDto():" + e.ToString());
                throw new Exception("Exception in McsCloseAccountQueueServiceImpl.insertMcsCloseAccountQueueDto():" + e.Message, e);
            }
            Applogger.debug("Exiting McsCloseAccountQueueServiceImpl.insertMcsCloseAccountQueueDto()");
        }

        public void updateMcsCloseAccountQueueDto(McsCloseAccountQueueDto mcsCloseAccountQueueDto)
        {
            Applogger.debug("Entering McsCloseAccountQueueServiceImpl.updateMcsCloseAccountQueueDto()");
            try
            {
                _McsCloseAccountQueueDao.updateMcsCloseAccountQueueDto(mcsCloseAccountQueueDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsCloseAccountQueueServiceImpl.updateMcsCloseAccountQueueDto():" + e.ToString());
                throw new Exception("Exception in McsCloseAccountQueueServiceImpl.updateMcsCloseAccountQueueDto():" + e.Message, e);
            }
            Applogger.debug("Exiting McsCloseAccountQueueServiceImpl.updateMcsCloseAccountQueueDto()");
        }
        /// <summary>
        /// The entry to delete is named by all seven values together, passed to the DAO in this
        /// same order. flNbr, returnQtr and returnYear are all short, so swapping any two of them
        /// still compiles and targets a different entry.
        /// </summary>
        public void deleteMcsCloseAccountQueueDto(int accountNbr, int amendmentNbr, short flNbr, string fuelType, short returnQtr, short returnYear, string appTypeInd)
        {
            Applogger.debug("Entering McsCloseAccountQueueServiceImpl.deleteMcsCloseAccountQueueDto()");
            try
            {
                _McsCloseAccountQueueDao.deleteMcsCloseAccountQueueDto(accountNbr, amendmentNbr, flNbr, fuelType, returnQtr, returnYear, appTypeInd);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsCloseAccountQueueServiceImpl.deleteMcsCloseAccountQueueDto():" + e.ToString());
                // The original exception is kept as InnerException and its message is appended, so
                // callers get one general Exception type for every failure.
                throw new Exception("Exception in McsCloseAccountQueueServiceImpl.deleteMcsCloseAccountQueueDto():" + e.Message, e);
            }
            Applogger.debug("Exiting McsCloseAccountQueueServiceImpl.deleteMcsCloseAccountQueueDto()");
        }
    }
}
