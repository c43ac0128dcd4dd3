/*
 * Wraps the customer REST API: each method builds an endpoint URL from the configured application
 * base, gets a RestManager, adds query parameters and then reads or posts a typed object. URLs are
 * built in two steps: DEFAULT_API_URL gives the fixed customer root and pepareApiUrl appends the
 * method suffix. Apart from the logger, no state is held on the instance, because every method
 * configures its own manager from scratch. Any failure is logged at fatal level and rethrown
 * wrapped, with the original exception kept as the inner exception.
 */
using System;
using System.Collections.Generic;
using GenUtil;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenUtil.Util.Invocation;

namespace RoutingUICOutbound.Service.Impl
{
    /// <summary>
    /// Implements EntCustomerService on top of BaseInvocation and overrides its pepareApiUrl hook
    /// so that every request goes to the customer API root.
    /// </summary>
    public class EntCustomerServiceImpl : BaseInvocation, EntCustomerService
    {
        private AppLogger logger = new AppLogger(typeof(EntCustomerServiceImpl));

        /// <summary>
        /// The root is rebuilt from UtilSettings.EntApplicationUrl on every read, so a changed
        /// setting takes effect on the next request; a base of X gives X + "/API/Customer".
        /// </summary>
        private string DEFAULT_API_URL
        {
            get
            {
                var url = string.Format("{0}{1}", UtilSettings.EntApplicationUrl, "/API/Customer");
                return url;
            }
        }

        /// <summary>
        /// Nothing is inserted between the root and the suffix, so the suffix must start with a
        /// slash. For example, "/getClientStatus" becomes EntApplicationUrl +
        /// "/API/Customer/getClientStatus".
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            string url = string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
            return url;
        }

        /// <summary>
        /// Fetch EntClientDto from the customer API by CAN.
        /// </summary>
        /// <param name="can"></param>
        /// <returns></returns>
        public EntClientDto getEntClientDtoByCan(int can)
        {
            logger.debug("Entering in  EntClientServiceImpl.getEntDetalsByCAN()");

            EntClientDto entClientDto = null;

            try
            {
                // Each call obtains a manager and sets it up in a fixed order: URL first, then
                // parameters, then the typed read or post.
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getEntClientDtoByCan"));
                // The key "can" is a literal string, so renaming the C# argument does not change
                // what is sent.
                restManager.addParameter("can", can);
                entClientDto = restManager.getForObject<EntClientDto>();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl.getEntClientDtoByCan() from database." + exp.Message, exp);
                // Callers get a plain Exception whose message embeds the original message. The
                // original is still available through InnerException.
                throw new Exception("Exception in EntClientServiceImpl.getEntClientDtoByCan():" + exp.Message, exp);
            }
            logger.debug("Ending EntClientServiceImpl.getEntDetalsByCAN()");
            return entClientDto;
        }

        /// <summary>
        /// Reads the status for a CAN as a raw string from the getClientStatus endpoint. A failed
        /// call surfaces as a wrapped Exception, not as a status value.
        /// </summary>
        public String getClientStatus(int can, AppErrors mcsErrors)
        {
            logger.debug("Entering EntClientServiceImpl.getClientStatus()");

            String status = string.Empty;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getClientStatus"));
                restManager.addParameter("can", can);
                status = restManager.getForObject<string>();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl.getClientStatus() from database." + exp.Message, exp);
                throw new Exception("Exception in EntClientServiceImpl.getClientStatus():" + exp.Message, exp);
            }
            logger.debug("Exiting EntClientServiceImpl.getClientStatus()");
            return status;
        }

        /// <summary>
        /// Function to fetch EntClientDto from the customer API depending upon the Account No,Nsc no and CVOR
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="nscNo"></param>
        /// <param name="cvor"></param>
        /// <returns></returns>
        public EntClientDto getSearchClientBYAccountNoOrNscNoOrCVOR(int accountNo, String nscNo, int cvor)
        {
            logger.debug("Entering in EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOR()");

            EntClientDto entClientDto = null;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSearchClientBYAccountNoOrNscNoOrCVOR"));
                // This code does no filtering of its own: all three values are added on every
                // call, and the API decides what matches.
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("nscNo", nscNo);
                restManager.addParameter("cvor", cvor);
                entClientDto = restManager.getForObject<EntClientDto>();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOR() from database." + exp.Message, exp);
                throw new Exception("Exception while EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOR() from database." + exp.Message, exp);
            }
            logger.debug("Exiting EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOR()");
            return entClientDto;
        }

        /// <summary>
        /// Function to update client details 
        /// </summary>
        /// <param name="entClientDto"></param>
        public void UpdateClient(EntClientDto entClientDto)
        {
            logger.debug("Entering EntClientServiceImpl.UpdateClient()");

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/UpdateClient"));
                // Posts the whole DTO to /UpdateClient and discards the typed result of
                // postForObject, so success is signalled only by the absence of an exception.
                restManager.postForObject<EntClientDto>(entClientDto);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in EntClientServiceImpl.UpdateClient():" + exp.Message, exp);
                // Unlike the read methods, this method rethrows failures as BusinessException,
                // still with the original as the inner exception.
                throw new BusinessException("Exception in EntClientServiceImpl.getClientStatus():" + exp.Message, exp);
            }
            logger.debug("Exiting EntClientServiceImpl.UpdateClient()");
        }

        /// <summary>
        /// Fetch EntClientDto records from the customer API by Client type
        /// </summary>
        /// <param name="clientType"></param>
        /// <returns></returns>
        public List<EntClientDto> getEntClientDtoByClient_Type(String clientType)
        {
            logger.debug("Entering in  EntClientServiceImpl.getEntClientDtoByClient_Type()");

            List<EntClientDto> entClientDtoList = new List<EntClientDto>();

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                // This path segment has no "get" prefix, unlike most of the other endpoints here,
                // so it must stay exactly as the API route is written.
                restManager.setUrl(pepareApiUrl("/entClientDtoByClient_Type"));
                restManager.addParameter("clientType", clientType);
                entClientDtoList = restManager.getForObject<List<EntClientDto>>();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl.getEntClientDtoByClient_Type() from database." + exp.Message, exp);
                throw new Exception("Exception in EntClientServiceImpl.getEntClientDtoByClient_Type():" + exp.Message, exp);
            }
            logger.debug("Ending EntClientServiceImpl.getEntClientDtoByClient_Type()");
            return entClientDtoList;
        }

        /// <summary>
        /// Function to fetch EntClientDto from the customer API depending upon the Account No,Nsc No,CVOR and Legal Name
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="nscNo"></param>
        /// <param name="cvor"></param>
        /// <param name="legalName"></param>
        /// <returns></returns>
        public List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, String legalName)
        {
            logger.debug("Entering in  EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");

            List<EntClientDto> entClientDto = new List<EntClientDto>();

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("nscNo", nscNo);
                restManager.addParameter("cvor", cvor);
                // Sends the same three keys as the single-result search plus legalName, and reads
                // the reply as a list of clients rather than one.
                restManager.addParameter("legalName", legalName);
                entClientDto = restManager.getForObject<List<EntClientDto>>();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName() from database." + exp.Message, exp);
                throw new Exception("Exception in EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName():" + exp.Message, exp);
            }
            logger.debug("Ending EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
            return entClientDto;
        }
    }
}
