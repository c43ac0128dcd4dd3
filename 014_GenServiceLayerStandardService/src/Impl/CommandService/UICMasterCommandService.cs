/*
 * Forwards UIC master inserts and updates to UICMasterDao, which is injected through the
 * constructor. Both methods write entry and exit debug lines around one DAO call. On any exception
 * they log the exception text as fatal and rethrow a new Exception carrying its message, with the
 * original kept as the inner exception, so the exit line is skipped on failure. The logger here is
 * an instance field, so each service object creates its own.
 */
using System;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Interface;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class UICMasterCommandService : IUICMasterCommandService
    {
        private readonly UICMasterDao _UICMasterDao;

        private AppLogger logger = new AppLogger(typeof(UICMasterCommandService));

        public UICMasterCommandService(UICMasterDao uICMasterDao)
        {
            _UICMasterDao = uICMasterDao;
        }

        /**
         * Insert the UIC master data.
         * 
         * @param UICMaster
         * @throws Exception
         */
        public void InsertUICMaster(UICMasterDto uicMaster)
        {
            logger.debug("Entering UICMasterServiceImpl.InsertUICMaster()");
            try
            {

                // The DTO goes to the DAO unchanged; this layer makes no checks of its own.
                _UICMasterDao.InsertUICMaster(uicMaster);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in UICMasterServiceImpl.InsertUICMaster():" + e);
                throw new Exception("Exception in UICMasterServiceImpl.InsertUICMaster():"
                        + e.Message, e);
            }
            logger.debug("Exiting UICMasterServiceImpl.InsertUICMaster()");
        }


        /**
         * Update the UIC master data.
         * 
         * @param UICMaster
         * @throws Exception
         */
        public void UpdateUICMaster(UICMasterDto uicMaster)
        {

            logger.debug("Entering UICMasterServiceImpl.UpdateUICMaster()");
            try
            {

                _UICMasterDao.UpdateUICMaster(uicMaster);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in UICMasterServiceImpl.UpdateUICMaster():" + e);
                throw new Exception("Exception in UICMasterServiceImpl.UpdateUICMaster():"
                        + e.Message, e);
            }
            logger.debug("Exiting UICMasterServiceImpl.UpdateUICMaster()");
        }


    }
}
