/*
 * Looks up current and historical addresses by forwarding each call to the injected AddressDao.
 * Both methods log entry at debug level and return the DAO result unchanged, which may be null. A
 * DAO failure is logged as fatal and rethrown wrapped in a plain Exception.
 */
using System;
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService
{
    public class AddressQueryService : IAddressQueryService
    {        
        /// <summary>
        /// Injected once through the constructor; both lookup methods depend on it, so it must not
        /// be null.
        /// </summary>
        private readonly AddressDao _addressDao;

        public AddressQueryService(AddressDao addressDao)
        {
            this._addressDao = addressDao;            
        }
        /// <summary>
        /// Static logger shared by every instance of this service.
        /// </summary>
        private static readonly AppLogger Applogger = new AppLogger(typeof(AddressQueryService));

        /// <param name="accountNbr"></param>
        /// <param name="addrType"></param>
        /// <param name="appTypeInd"></param>
        /// <param name="flNbr"></param>
        /// <param name="fltExpYear"></param>
        /// <returns></returns>
        public AddressDto getAddress(int accountNbr, string addrType, string appTypeInd, short flNbr, short fltExpYear)
        {
            // Stays null unless the DAO call completes, so no partial value escapes when an
            // exception is thrown.
            AddressDto addr = null;
            Applogger.debug("Entering AddressQueryService.getAddress()");
            try
            {                
                addr = _addressDao.getAddress(accountNbr, addrType, appTypeInd, flNbr, fltExpYear);
            }
            catch (Exception e)
            {   
                Applogger.fatal("Exception in AddressQueryService.getAddress():" + e.Message, e);
                // The wrapper keeps the DAO exception as InnerException, so callers that need the
                // original exception type must look there.
                throw new Exception("Expeption in AddressQueryService.getAddress():" + e.Message, e);
            }            
            // Returns whatever the DAO produced, including null when no address matches.
            return addr;
        }

        /// <param name="accountNbr"></param>
        /// <param name="appTypeInd"></param>
        /// <param name="addrType"></param>
        /// <param name="serviceTS"></param>
        /// <param name="flNbr"></param>
        /// <param name="fltExpYear"></param>
        /// <returns></returns>
        public AddressDto getHistAddress(string accountNbr, string appTypeInd, string addrType, DateTime serviceTS, int flNbr, short fltExpYear)
        {
            AddressDto addr = null;
            Applogger.debug("Entering AddressQueryService.getHistAddress()");
            try
            {                
                // Unlike getAddress, the account number is a string and a service timestamp
                // selects the historical record.
                addr = _addressDao.getHistAddress(accountNbr, appTypeInd, addrType, serviceTS, flNbr, fltExpYear);

            }
            catch (Exception e)
            {                
                Applogger.fatal("Exception in AddressQueryService.getHistAddress():" + e.Message, e);
                // Wraps the failure in the same way as getAddress, keeping the original as
                // InnerException.
                throw new Exception("Expeption in AddressQueryService.getHistAddress():" + e.Message, e);
            }            
            return addr;
        }
    }
}
