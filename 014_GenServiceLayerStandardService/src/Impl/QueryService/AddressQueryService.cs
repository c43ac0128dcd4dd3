/*
 * Exposes address lookups for an account as a thin service over AddressDao, and each public method
 * forwards its arguments unchanged to the DAO method of the same name and returns what it returns.
 * The DAO is passed into the constructor and kept for the service's lifetime, and one static
 * AppLogger is shared by every instance. Any exception from the DAO is logged as fatal and
 * rethrown as a plain Exception wrapping the original, so callers recover the real exception type
 * through InnerException.
 */
using System;
using Utility.Standard.Dto.IRP;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
   public class AddressQueryService : IAddressQueryService
    {
        #region Objects of Interfaces

        #endregion
        #region Object Of Dao Instatnces
        private readonly AddressDao _AddressDao;
        /// <summary>
        /// No null check is made here, so a null DAO surfaces only on the first call, as a
        /// NullReferenceException wrapped by the catch below.
        /// </summary>
        public AddressQueryService(AddressDao addressDao)
        {
            _AddressDao = addressDao;
        }
        #endregion
        private static AppLogger Applogger = new AppLogger(typeof(AddressQueryService));
       

       
        /// <summary>
        /// This method is used for fetching Address based on accountNbr and fetch year
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltExpYear"></param>
        /// <returns></returns>
        public AddressDto getAddress(int accountNbr, string addrType, string appTypeInd, Int16 flNbr, Int16 fltExpYear)
        {
            AddressDto addressDto=null;
            Applogger.debug("Entering AddressServiceImpl.getAddress()");
            try
            {
                // Arguments keep their order here, while getHistAddress passes appTypeInd before
                // addrType, so callers must follow each signature exactly.
                addressDto = _AddressDao.getAddress(accountNbr, addrType, appTypeInd, flNbr, fltExpYear);
                
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in AddressServiceImpl.getAddress():" + e.Message, e);
                throw new Exception("Expeption in AddressServiceImpl.getAddress():" + e.Message, e);
            }
            return addressDto;

        }
        /// <summary>
        /// This method is used for fetching Address based on accountNbr and fetch date
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="serviceTS"></param>
        /// <returns></returns>
        public AddressDto getHistAddress(string accountNbr, string appTypeInd, string addrType, DateTime serviceTS, int flNbr, Int16 fltExpYear)
        {
            AddressDto addressDto = null;
            Applogger.debug("Entering AddressServiceImpl.getHistAddress()");
            try
            {
                addressDto = _AddressDao.getHistAddress(accountNbr, appTypeInd, addrType, serviceTS, flNbr, fltExpYear);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in AddressServiceImpl.getHistAddress():" + e.Message, e);
                throw new Exception("Expeption in AddressServiceImpl.getHistAddress():" + e.Message, e);
            }
            return addressDto;
        }
    }
}
