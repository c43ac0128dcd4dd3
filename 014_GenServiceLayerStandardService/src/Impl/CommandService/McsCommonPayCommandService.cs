/*
 * Inserts and updates common payment records by passing each DTO unchanged to the injected DAO.
 * Both methods log entry and exit at debug level. A DAO failure is logged as fatal with the full
 * exception text and rethrown as a general Exception that wraps the original.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsCommonPayCommandService : IMcsCommonPayCommandService
    {
        private readonly McsCommonPayDao _McsCommonPayDao;
        private static AppLogger Applogger = new AppLogger(typeof(McsCommonPayCommandService));


        public McsCommonPayCommandService(McsCommonPayDao mcsCommonPayDao)
        {
            _McsCommonPayDao = mcsCommonPayDao;
        }

        public void insertMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto)
        {
            Applogger.debug("Entering McsCommonPayCommandService.insertMcsCommonPayDto()");
            try
            {
                // No key or audit field is filled in here; the DTO must be complete when the
                // caller passes it.
                _McsCommonPayDao.insertMcsCommonPayDto(mcsCommonPayDto);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsCommonPayCommandService.insertMcsCommonPayDto():" + e.ToString());
                // The wrapped exception keeps the DAO's exception as inner and appends its message
                // to this method's label.
                throw new Exception("Exception in McsCommonPayCommandService.insertMcsCommonPayDto():" + e.Message, e);
            }
            Applogger.debug("Exiting McsCommonPayCommandService.insertMcsCommonPayDto()");
        }
        public void updateMcsCommonPayDto(McsCommonPayDto mcsCommonPayDto)
        {
            Applogger.debug("Entering McsCommonPayCommandService.updateMcsCommonPayDto()");
            try
            {
                // The update goes to the DAO exactly as given, so any fields the caller left unset
                // are sent that way.
                _McsCommonPayDao.updateMcsCommonPayDto(mcsCommonPayDto);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in McsCommonPayCommandService.updateMcsCommonPayDto():" + e.ToString());
                throw new Exception("Exception in McsCommonPayCommandService.updateMcsCommonPayDto():" + e.Message, e);
            }
            Applogger.debug("Exiting McsCommonPayCommandService.updateMcsCommonPayDto()");
        }
    }
}
