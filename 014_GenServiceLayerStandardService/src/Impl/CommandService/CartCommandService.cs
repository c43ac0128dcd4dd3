/*
 * Forwards cart inserts and updates to MvCartDao without changing the DTO, adding no audit or
 * session data. Each method logs entry and exit at debug level. A DAO failure is logged at fatal
 * level and rethrown as a plain Exception that keeps the original as its inner exception.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class CartCommandService : ICartCommandService
    {
        private static readonly AppLogger Applogger = new AppLogger(typeof(CartCommandService));

        private readonly MvCartDao _MvCartDao;

        public CartCommandService(MvCartDao mvCartDao)
        {
            _MvCartDao = mvCartDao;
        }

        public void insertMvCartDto(MvCartDto mvCartDto)
        {
            Applogger.debug("Entering CartServiceImpl.insertMvCartDto()");

            try
            {

                _MvCartDao.insertMvCartDto(mvCartDto);

            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CartServiceImpl.insertMvCartDto():" + ex);
                throw new Exception("Exception in CartServiceImpl.insertMvCartDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting CartServiceImpl.insertMvCartDto()");
        }

        public void updateMvCartDto(MvCartDto mvcartDto)
        {
            Applogger.debug("Entering CartServiceImpl.updateMvCartDto()");

            try
            {
                _MvCartDao.updateMvCartDto(mvcartDto);
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in CartServiceImpl.updateMvCartDto():" + ex);
                throw new Exception("Exception in CartServiceImpl.updateMvCartDto():" + ex.Message, ex);
            }
            Applogger.debug("Exiting CartServiceImpl.updateMvCartDto()");
        }
    }
}
