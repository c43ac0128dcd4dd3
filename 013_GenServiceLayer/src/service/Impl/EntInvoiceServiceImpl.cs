/*
 * Thin service over the enterprise invoice DAO: fetchInvDtls reads one invoice by number, and
 * updateEntInv writes one back and returns the DAO's success flag. Both get the DAO from
 * GenDaoFactory on each call and log entry and exit at debug level. On any failure they log at
 * fatal and rethrow a BusinessException that appends the original message and keeps the original
 * as its inner exception.
 */
using GenDataLayer.Dao;
using GenDataLayer.Dao.Sql;
using GenUtil;
using GenUtil.Dto.Phoenix;
using GenUtil.Util;
using System;


namespace GenServiceLayer.service.Impl
{
    public class EntInvoiceServiceImpl : EntInvoiceService
    {

        private EntInvoiceDao entInvoiceDao;

        private static AppLogger logger = new AppLogger(typeof(EntInvoiceServiceImpl));

        public EntInvoiceServiceImpl()
        {
            entInvoiceDao = GenDaoFactory.getEntInvoiceDao();
        }

        /// <summary>
        /// Returns the DAO's invoice for the number as it comes back, with no further checks here.
        /// </summary>
        public EntInvoiceDto fetchInvDtls(int invNo)
        {
            logger.debug("Entering in  EntInvoiceServiceImpl.fetchInvDtls()");

            EntInvoiceDto entInvoiceDto = null;

            try
            {

                entInvoiceDto = GenDaoFactory.getEntInvoiceDao().fetchInvDtls(invNo);

            }

            catch (Exception exception)
            {

                logger.fatal("Exception in fetching EntInvoiceServiceImpl().fetchInvDtls() from database." + exception.Message, exception);

                throw new BusinessException("Exception while fetching EntInvoiceServiceImpl.fetchInvDtls() from database." + exception.Message, exception);


            }

            logger.debug("Ending EntInvoiceServiceImpl.fetchInvDtls()");

            return entInvoiceDto;
        }

        /// <summary>
        /// Returns the DAO's flag unchanged. Errors do not turn into false here; they throw
        /// instead.
        /// </summary>
        public bool updateEntInv(EntInvoiceDto mcsInvoiceDto)
        {
            logger.debug("Entering in EntInvoiceServiceImpl.updateEntInv()");

            bool flag = false;

            try
            {

                flag = GenDaoFactory.getEntInvoiceDao().updateEntInv(mcsInvoiceDto);

            }

            catch (Exception exception)
            {

                logger.fatal("Exception in fetching EntInvoiceServiceImpl().updateEntInv() from database." + exception.Message, exception);

                throw new BusinessException("Exception while fetching EntInvoiceServiceImpl.updateEntInv() from database." + exception.Message, exception);


            }

            logger.debug("Ending EntInvoiceServiceImpl.updateEntInv()");

            return flag;
        }
        
    }
}
