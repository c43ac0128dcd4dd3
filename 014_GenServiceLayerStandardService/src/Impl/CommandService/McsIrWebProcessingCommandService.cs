/*
 * Writes web processing records through McsIrWebProcessDao. For two of its update paths, it first
 * saves the stored record into a history table through McsIrWebProcessHistDao. For those two
 * updates the order is fixed: read the current row by its key fields, build a history entry from
 * it stamped with the caller's user id and the current time, insert that entry, then apply the
 * change. Inserts and location updates go straight to the DAO and write no history. Every failure
 * is logged at fatal level and rethrown as a plain Exception that wraps the original.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Unity;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsIrWebProcessingCommandService : IMcsIrWebProcessingCommandService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(McsIrWebProcessingCommandService));
        private readonly McsIrWebProcessDao _McsIrWebProcessDao;
        private readonly McsIrWebProcessHistDao _McsIrWebProcessHistDao;

        /// <summary>
        /// Both DAOs are kept for the object's lifetime. The history DAO comes first in the
        /// parameter list, the reverse of the field order above.
        /// </summary>
        public McsIrWebProcessingCommandService(McsIrWebProcessHistDao mcsIrWebProcessHistDao, McsIrWebProcessDao mcsIrWebProcessDao)
        {
            _McsIrWebProcessDao = mcsIrWebProcessDao;
            _McsIrWebProcessHistDao = mcsIrWebProcessHistDao;
        }

        public void insertMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto)
        {
            logger.debug("Entering in McsIrWebProcessingServiceImpl.insertMcsIrWebProcessDto()");

            try
            {
                // No history row is written for an insert.
                _McsIrWebProcessDao.insertMcsIrWebProcessDto(mcsIrWebProcessDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessingServiceImpl.insertMcsIrWebProcessDto() from database.", e);
                // The DAO's message is appended directly after the fixed prefix with no separator,
                // and the original exception stays available as InnerException.
                throw new Exception("Exception while Fetching McsIrWebProcessingServiceImpl.insertMcsIrWebProcessDto() from database." + e.Message, e);
            }

            logger.debug("Ending of McsIrWebProcessingServiceImpl.insertMcsIrWebProcessDto()");
        }

        public void updateMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto)
        {
            logger.debug("Entering in McsIrWebProcessingServiceImpl.updateMcsIrWebProcessDto()");

            try
            {
                // The stored row is read before the update so that the history entry holds the
                // values as they were. Only AccountNbr, FlExpCcyy, FlNbr and SupNbr from the
                // incoming object select it, and the last argument is passed as an empty string.
                McsIrWebProcessDto mcsIrWebProcessDto1 =
                _McsIrWebProcessDao.getMcsIrWebProcessDto(
                mcsIrWebProcessDto.AccountNbr,
                mcsIrWebProcessDto.FlExpCcyy,
                mcsIrWebProcessDto.FlNbr,
                mcsIrWebProcessDto.SupNbr, string.Empty);

                // The history object is built from the stored row, not from the incoming one. Only
                // its timestamps and user ids are overwritten from the current call.
                McsIrWebProcessHistDto mcsIrWebProcessHistDto = new McsIrWebProcessHistDto(mcsIrWebProcessDto1);
                mcsIrWebProcessHistDto.CreateTs = DateTime.Now;
                mcsIrWebProcessHistDto.LastUpdTs = DateTime.Now;
                mcsIrWebProcessHistDto.LastUpdUserid = mcsIrWebProcessDto.LastUpdUserid;
                // WebUserid is also filled from the caller's LastUpdUserid, so both user id fields
                // of the history entry name whoever made this change.
                mcsIrWebProcessHistDto.WebUserid = mcsIrWebProcessDto.LastUpdUserid;

                // The history insert must come before the update. Swapping the two would record
                // the new values instead of the old ones.
                _McsIrWebProcessHistDao.insertMcsIrWebProcessHistDto(mcsIrWebProcessHistDto);

                _McsIrWebProcessDao.updateMcsIrWebProcessDto(mcsIrWebProcessDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessingServiceImpl.updateMcsIrWebProcessDto() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessingServiceImpl.updateMcsIrWebProcessDto() from database." + e.Message, e);
            }

            logger.debug("Ending of McsIrWebProcessingServiceImpl.updateMcsIrWebProcessDto()");
        }

        public void updateAssigneeUserInMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto)
        {
            logger.debug("Entering in McsIrWebProcessingServiceImpl.updateAssigneeUserInMcsIrWebProcessDto()");

            try
            {
                // This is the same read-and-save sequence as the general update, so an assignee
                // change also leaves a history entry holding the previous state.
                McsIrWebProcessDto mcsIrWebProcessDto1 =
                    _McsIrWebProcessDao.getMcsIrWebProcessDto(
                    mcsIrWebProcessDto.AccountNbr,
                    mcsIrWebProcessDto.FlExpCcyy,
                    mcsIrWebProcessDto.FlNbr,
                    mcsIrWebProcessDto.SupNbr, string.Empty);
                McsIrWebProcessHistDto mcsIrWebProcessHistDto = new McsIrWebProcessHistDto(mcsIrWebProcessDto1);
                mcsIrWebProcessHistDto.CreateTs = DateTime.Now;
                mcsIrWebProcessHistDto.LastUpdTs = DateTime.Now;
                mcsIrWebProcessHistDto.LastUpdUserid = mcsIrWebProcessDto.LastUpdUserid;
                mcsIrWebProcessHistDto.WebUserid = mcsIrWebProcessDto.LastUpdUserid;

                _McsIrWebProcessHistDao.insertMcsIrWebProcessHistDto(mcsIrWebProcessHistDto);

                // Only this step differs from the general update: the DAO's assignee-specific
                // update is called instead of the full update.
                _McsIrWebProcessDao.updateAssigneeUserInMcsIrWebProcessDto(mcsIrWebProcessDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessingServiceImpl.updateAssigneeUserInMcsIrWebProcessDto() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessingServiceImpl.updateAssigneeUserInMcsIrWebProcessDto() from database." + e.Message, e);
            }

            logger.debug("Ending of McsIrWebProcessingServiceImpl.updateAssigneeUserInMcsIrWebProcessDto()");
        }

        public void updateLocationInMcsIrWebProcessDto(McsIrWebProcessDto mcsIrWebProcessDto)
        {
            logger.debug("Entering in McsIrWebProcessingServiceImpl.updateLocationInMcsIrWebProcessDto()");

            try
            {
                // Location changes skip the history step, so no history entry keeps the previous
                // location.
                _McsIrWebProcessDao.updateLocationInMcsIrWebProcessDto(mcsIrWebProcessDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Fetching McsIrWebProcessingServiceImpl.updateLocationInMcsIrWebProcessDto() from database.", e);
                throw new Exception("Exception while Fetching McsIrWebProcessingServiceImpl.updateLocationInMcsIrWebProcessDto() from database." + e.Message, e);
            }

            logger.debug("Ending of McsIrWebProcessingServiceImpl.updateLocationInMcsIrWebProcessDto()");
        }
    }
}
