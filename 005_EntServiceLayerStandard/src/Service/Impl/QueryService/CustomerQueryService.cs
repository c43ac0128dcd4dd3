/*
 * Answers read-only customer queries by passing a customer number to one of two injected DAOs:
 * address lists come from the MvCustAddrDao, and the customer name and client status come from the
 * EntClientDao. Where a query calls a DAO, it wraps the call the same way: any exception is logged
 * as fatal and then rethrown as a new Exception whose message starts with the method name and
 * which keeps the original as its inner exception. The only state kept between calls is the two
 * DAOs and the logger, so the queries may be called in any order.
 */
using System;
using System.Collections.Generic;
using EntServiceLayer.Standard.Service.IQuery;
using EntDataLayer.Standard.Dao;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class CustomerQueryService : ICustomerQueryService
    {
        /// <summary>
        /// Set once in the constructor and never reassigned, so every address query goes through
        /// the same DAO instance.
        /// </summary>
        private readonly MvCustAddrDao _mvCustAddrDao;
        private readonly EntClientDao _entClientDao;

        /// <summary>
        /// Logger tagged with this type, shared by all methods for entry, exit and fatal messages.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(CustomerQueryService));

        public CustomerQueryService(MvCustAddrDao mvCustAddrDao, EntClientDao entClientDao)
        {
            _mvCustAddrDao = mvCustAddrDao;
            _entClientDao = entClientDao;
        }

        public List<MvCustAddrDto> getCusAddrDtos(int can)
        {
            logger.debug("Entering CustomerQueryService.getCusAddrDtos()");

            // This empty list is replaced by the DAO result on success; the catch path always
            // throws, so a failed query never returns it.
            var cusAddrDtos = new List<MvCustAddrDto>();
            
            try
            {
                cusAddrDtos = _mvCustAddrDao.getMvCustAddrDtos(can);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in CustomerQueryService.getCusAddrDtos():" + exception);
                // Callers receive a plain Exception, so the original exception type is reachable
                // only through InnerException.
                throw new Exception(
                    "Exception in CustomerQueryService.getCusAddrDtos():" + exception.Message, exception);
            }

            logger.debug("Exiting CustomerQueryService.getCusAddrDtos()");

            return cusAddrDtos;
        }

        public MvCustomerDto getMvCustomerDtoByUsdot(int parameter1)
        {
            logger.debug("Entering CustomerQueryService.getMvCustomerDtoByUsdot()");
            MvCustomerDto mvCustomerDto = null;
            try
            {
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in CustomerQueryService.getMvCustomerDtoByUsdot():" + exception);
                throw new Exception(
                    "Exception in CustomerQueryService.getMvCustomerDtoByUsdot():" + exception.Message, exception);
            }

            logger.debug("Exiting CustomerQueryService.getMvCustomerDtoByUsdot()");

            return mvCustomerDto;
        }

        public string getCustomerName(int can)
        {
            string custName = null;

            try
            {
                // The DAO result is returned unchanged, and this query writes no entry or exit
                // debug messages.
                custName = _entClientDao.getEntClientName(can);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching CustomerQueryService.getCustomerName().", exception);
                throw new Exception(
                    "Exception while fetching CustomerQueryService.getCustomerName()." + exception.Message, exception);
            }

            return custName;
        }

        public string getClientStatus(int can)
        {
            // The empty string is returned when the DAO finds no client record for the number,
            // because only a non-null record can overwrite it.
            var clientStatus = "";

            try
            {
                logger.debug("Entering EntClientServiceImpl.getClientStatus()");
                EntClientDto entClientDto = _entClientDao.getEntDetalsByCAN(can);
                if (entClientDto != null)
                {
                    if (StringUtil.equalsIgnoreCase(entClientDto.getNSFFlag(), "Y"))
                    {
                    }
                    else
                    {
                        clientStatus = entClientDto.getClientStatus();
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntClientServiceImpl.getClientStatus():" + e.Message, e);
                // The rethrow follows the same pattern as the other queries, keeping the caught
                // exception as the inner exception.
                throw new Exception("Exception in EntClientServiceImpl.getClientStatus():" + e.Message, e);
            }

            logger.debug("Exiting EntClientServiceImpl.getClientStatus()");

            return clientStatus;
        }
    }
}
