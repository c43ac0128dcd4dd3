/*
 * Inserts, updates and deletes work-queue reason rows by passing each call straight to
 * McsWorkQueueReasonsDao, which the constructor supplies. Each method logs entry and exit. Any DAO
 * failure is logged as fatal and rethrown as a new Exception whose message appends the innermost
 * exception's string form and whose inner exception is the original. No transaction is opened and
 * no trans-log entry is written, so each call stands alone unless a caller's transaction encloses
 * it.
 */
using System;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsWorkQueueReasonsCommandService : IMcsWorkQueueReasonsCommandService
    {
        /// <summary>
        /// The only collaborator: every method depends on it, and none adds logic of its own.
        /// </summary>
        private readonly McsWorkQueueReasonsDao _mcsWorkQueueReasonsDao;

        private static AppLogger logger = new AppLogger(typeof(McsWorkQueueReasonsCommandService));

        public McsWorkQueueReasonsCommandService(McsWorkQueueReasonsDao mcsWorkQueueReasonsDao)
        {
            _mcsWorkQueueReasonsDao = mcsWorkQueueReasonsDao;
        }

        /// <summary>
        /// This method is used to insert supervisor queue reason
        /// </summary>
        /// <param name="mcsWorkQueueReasonsDto">McsWorkQueueReasonsDto</param>
        public void insertMcsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasonsDto)
        {
            logger.debug("Entering McsWorkQueueReasons.insertMcsWorkQueueReasonsDto()");
            try
            {
                // Nothing here fills in ids or audit fields, so the DAO receives the DTO exactly
                // as the caller built it.
                _mcsWorkQueueReasonsDao.insertMcsWorkQueueReasonsDto(mcsWorkQueueReasonsDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching McsWorkQueueReasons.insertMcsWorkQueueReasonsDto() from database.", ex);
                throw new Exception("Exception while fetching McsWorkQueueReasons.insertMcsWorkQueueReasonsDto() from database." +
                    ex.GetBaseException(), ex);
            }
            logger.debug("Exiting McsWorkQueueReasons.insertMcsWorkQueueReasonsDto()");
        }

        /// <summary>
        /// This method is used to update supervisor queue reasons
        /// </summary>
        /// <param name="mcsWorkQueueReasonsDto">McsWorkQueueReasonsDto</param>
        public void updateMcsWorkQueueReasonsDto(McsWorkQueueReasonsDto mcsWorkQueueReasonsDto)
        {
            logger.debug("Entering McsWorkQueueReasons.updateMcsWorkQueueReasonsDto()");
            try
            {
                // The update is keyed by whatever the DTO carries. No existence check is made
                // before the DAO call.
                _mcsWorkQueueReasonsDao.updateMcsWorkQueueReasonsDto(mcsWorkQueueReasonsDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching McsWorkQueueReasons.updateMcsWorkQueueReasonsDto() from database.", ex);
                throw new Exception("Exception while fetching McsWorkQueueReasons.updateMcsWorkQueueReasonsDto() from database." +
                    ex.GetBaseException(), ex);
            }
            logger.debug("Exiting McsWorkQueueReasons.updateMcsWorkQueueReasonsDto()");
        }

        /// <summary>
        /// This method is used to delete working Queue start and reasons 
        /// </summary>
        /// <param name="reasonId">int</param>
        public void deleteMcsWorkQueueReasonsDto(int reasonId)
        {
            logger.debug("Entering McsWorkQueueReasons.deleteMcsWorkQueueReasonsDto()");
            try
            {
                // Deletes by reason id alone, one reason per call, so clearing all of a queue's
                // reasons through this service takes one call per reason.
                _mcsWorkQueueReasonsDao.deleteMcsWorkQueueReasonsDto(reasonId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching McsWorkQueueReasons.deleteMcsWorkQueueReasonsDto() from database.", ex);
                throw new Exception("Exception while fetching McsWorkQueueReasons.deleteMcsWorkQueueReasonsDto() from database." +
                    ex.GetBaseException(), ex);
            }
            logger.debug("Exiting McsWorkQueueReasons.deleteMcsWorkQueueReasonsDto()");
        }
    }
}
