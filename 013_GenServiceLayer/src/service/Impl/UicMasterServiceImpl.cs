/*
 * Passes UIC master records to the DAO from GenDaoFactory for insertion or update. Each call is
 * logged on entry and exit, and any DAO failure is logged as fatal and rethrown as a new Exception
 * holding the original.
 */
using System;
using System.Linq;
using System.Web;
using GenUtil.Dto;
using GenUtil.Util;
using GenDataLayer.Dao;
using GenServiceLayer.service;
namespace GenServiceLayer.service.Impl
{
    public class UicMasterServiceImpl:UicMasterService
    {
        private static AppLogger logger = new AppLogger(typeof(UicMasterServiceImpl));

        /// <summary>
        /// This method is use to insert record in UICMaster table
        /// </summary>
        /// <param name="uicMasterDto"></param>
        public void InsertIntoUicMaster(UICMasterDto uicMasterDto)
        {
            logger.debug("Entering into UicMasterServiceImpl.InsertIntoUicMaster().");                      

            try
            {
                // A fresh DAO is requested from the factory on every call; nothing is cached on
                // this class.
                GenDaoFactory.getUICMasterDao().InsertUICMaster(uicMasterDto);                                 
            }
            catch (Exception ex)
            {

                // Logs the whole exception text; the throw below then wraps it so callers see the
                // method name in the message, while the inner exception keeps the stack trace.
                logger.fatal("Exception in UicMasterServiceImpl.InsertIntoUicMaster():" + ex);
              

                throw new Exception("Exception in UicMasterServiceImpl.InsertIntoUicMaster():" + ex.Message, ex);
            }
            logger.debug("Exiting from UicMasterServiceImpl.InsertIntoUicMaster().");
        }

        /// <summary>
        /// This method is used to update UICMaster table
        /// </summary>
        /// <param name="uicMasterDto"></param>
        public void UpdateUicMaster(UICMasterDto uicMasterDto)
        {
            logger.debug("Entering into UicMasterServiceImpl.UpdateUicMaster().");

            try
            {
                GenDaoFactory.getUICMasterDao().UpdateUICMaster(uicMasterDto);
            }
            catch (Exception ex)
            {

                logger.fatal("Exception in UicMasterServiceImpl.UpdateUicMaster():" + ex);


                throw new Exception("Exception in UicMasterServiceImpl.UpdateUicMaster():" + ex.Message, ex);
            }
            // Reached only when the update did not throw.
            logger.debug("Exiting from UicMasterServiceImpl.UpdateUicMaster().");
        }
    }
}
