/*
 * Reads and updates enterprise client records through the "/API/Customer" endpoints of the
 * enterprise REST API. Every method follows one pattern: build the URL with pepareApiUrl, create a
 * new RestManager, add named parameters or a body, issue a GET or POST, and return the
 * deserialized value. Failures are logged as fatal and rethrown with the original kept as
 * InnerException; UpdateClient alone wraps them in GenUtil.BusinessException, the rest in a plain
 * Exception. Nothing is shared between calls except the logger and the base URL setting.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenUtil.Util.Invocation;
using System;
using System.Collections.Generic;
using System.Linq;


namespace PermitUICOutbound.Service.Impl
{
    public class EntCustomerServiceImpl : BaseInvocation, EntCustomerService
    {
        AppLogger logger = new AppLogger(typeof(EntCustomerServiceImpl));
        /// <summary>
        /// The base URL is rebuilt on every access from UtilSettings.EntApplicationUrl, so a
        /// changed setting takes effect on the next call.
        /// </summary>
        private string DEFAULT_API_URL
        {
            get
            {
                return string.Format("{0}{1}",
                                     UtilSettings.EntApplicationUrl,
                                     "/API/Customer");
            }
        }
        /// <summary>
        /// For "/getClientStatus" the result is EntApplicationUrl followed by
        /// "/API/Customer/getClientStatus"; method paths must begin with a slash because no
        /// separator is inserted.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        /// <summary>
        /// Looks up one client by its can, sent as a GET parameter.
        /// </summary>
        public EntClientDto getEntClientDtoByCan(int can)
        {
            logger.debug("Entering in  EntClientServiceImpl.getEntClientDtoByCan()");
            // The null start value is only returned if the service reply itself deserializes to
            // null; on failure the method throws instead.
            EntClientDto entClientDto = null;
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/getEntClientDtoByCan"));
                restMgr.addParameter("can", can);
                entClientDto = restMgr.getForObject<EntClientDto>();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl.getEntClientDtoByCan() from database." + exp.Message, exp);
                throw new Exception("Exception in EntClientServiceImpl.getEntClientDtoByCan():" + exp.Message, exp);
            }
            logger.debug("Ending EntClientServiceImpl.getEntClientDtoByCan()");
            return entClientDto;
        }


        public string getClientStatus(int can, AppErrors mcsErrors)
        {
            logger.debug("Entering EntClientServiceImpl.getClientStatus()");

            // Overwritten by the service reply on success; since the catch always rethrows,
            // string.Empty is never returned as a fallback.
            string clientStatus = string.Empty;
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/getClientStatus"));
                restMgr.addParameter("can", can);
                // The status comes back as a plain string and is returned unchanged, with no
                // mapping done here.
                clientStatus = restMgr.getForObject<string>();     
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl.getClientStatus() from database." + exp.Message, exp);
                throw new Exception("Exception in EntClientServiceImpl.getClientStatus():" + exp.Message, exp);
            }
            logger.debug("Exiting EntClientServiceImpl.getClientStatus()");
            return clientStatus;
        }
        /// <summary>
        /// Sends all three identifiers together as GET parameters; this method does no filtering
        /// itself, so zero or null values are passed through as given.
        /// </summary>
        public EntClientDto getSearchClientBYAccountNoOrNscNoOrCVOR(int accountNo, string nscNo, int cvor)
        {
            logger.debug("Entering in EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOR()");
            EntClientDto entClientDto = null;
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/getSearchClientBYAccountNoOrNscNoOrCVOR"));
                restMgr.addParameter("accountNo", accountNo);
                restMgr.addParameter("nscNo", nscNo);
                restMgr.addParameter("cvor", cvor);
                // A single EntClientDto is expected, unlike the LegalName variant below, which
                // returns a list.
                entClientDto = restMgr.getForObject<EntClientDto>();
               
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
        /// Posts the whole DTO as the request body; the object postForObject returns is discarded,
        /// so callers get no confirmation beyond the absence of an exception.
        /// </summary>
        public void UpdateClient(EntClientDto entClientDto)
        {
            logger.debug("Entering EntClientServiceImpl.UpdateClient()");
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/UpdateClient"));

                restMgr.postForObject<EntClientDto>(entClientDto);

                
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in EntClientServiceImpl.UpdateClient():" + exp.Message, exp);
                // Unlike the other methods here, failures surface as GenUtil.BusinessException,
                // with the original exception kept as its inner exception.
                throw new GenUtil.BusinessException("Exception in EntClientServiceImpl.UpdateClient():" + exp.Message, exp);
            }
            logger.debug("Exiting EntClientServiceImpl.UpdateClient()");
        }

        public List<EntClientDto> getEntClientDtoByClient_Type(string clientType)
        {
            logger.debug("Entering in  EntClientServiceImpl.getEntClientDtoByClient_Type()");
            // The empty list is replaced by the service reply on success, so callers receive
            // whatever the service returns rather than this default.
            List<EntClientDto> entClientDto = new List<EntClientDto>();
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                // The path has no "get" prefix, unlike the method name.
                restMgr.setUrl(pepareApiUrl("/entClientDtoByClient_Type"));
                restMgr.addParameter("clientType", clientType);
                entClientDto = restMgr.getForObject<List<EntClientDto>>();


            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl.getEntClientDtoByClient_Type() from database." + exp.Message, exp);
                throw new Exception("Exception in EntClientServiceImpl.getEntClientDtoByClient_Type():" + exp.Message, exp);
            }
            logger.debug("Ending EntClientServiceImpl.getEntClientDtoByClient_Type()");
            return entClientDto;
        }

        /// <summary>
        /// Adds legalName to the three identifiers used by getSearchClientBYAccountNoOrNscNoOrCVOR
        /// and expects a list of matches instead of one client.
        /// </summary>
        public List<EntClientDto> getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName(int accountNo, string nscNo, int cvor, string legalName)
        {
            logger.debug("Entering in  EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
             List<EntClientDto> entClientDto=new  List<EntClientDto>();
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName"));
                restMgr.addParameter("accountNo", accountNo);
                restMgr.addParameter("nscNo", nscNo);
                restMgr.addParameter("cvor", cvor);
                restMgr.addParameter("legalName", legalName);
                

                entClientDto = restMgr.getForObject<List<EntClientDto>>();


            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName() from database." + exp.Message, exp);
                throw new Exception("Exception in EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName():" + exp.Message, exp);
            }
            logger.debug("Ending EntClientServiceImpl.getSearchClientBYAccountNoOrNscNoOrCVOROrLegalName()");
            return entClientDto;
        }
        /// <summary>
        /// Passes userId as a GET parameter and deserializes the reply directly to int; the 0 start
        /// value is never returned on failure because the catch rethrows.
        /// </summary>
        public int getMaxCan(String userId)
        {
            logger.debug("Entering CustomerServiceImpl.getMaxCan()");
            int maxCan = 0;
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/getMaxCan"));
                restMgr.addParameter("userId", userId);
                maxCan = restMgr.getForObject<int>();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in CustomerServiceImpl.getMaxCan():" + exp);
                throw new Exception("Exception in CustomerServiceImpl.getMaxCan():" + exp.Message, exp);
            }
            logger.debug("Exiting CustomerServiceImpl.getMaxCan()");
            return maxCan;
        }

        public EntClientAddressDto getMcsClientAddByUid(int addrUID)
        {
            logger.debug("Entering CustomerServiceImpl.getMcsClientAddByUid()");
            EntClientAddressDto dto = null;
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                // The endpoint path is "/getAddrByUID", which differs from this method's name; the
                // lookup key is sent as the addrUID parameter.
                restMgr.setUrl(pepareApiUrl("/getAddrByUID"));
                restMgr.addParameter("addrUID", addrUID);
                dto = restMgr.getForObject<EntClientAddressDto>();
                
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in CustomerServiceImpl.getMcsClientAddByUid():" + exp);
                throw new Exception("Exception in CustomerServiceImpl.getMcsClientAddByUid():" + exp.Message, exp);
            }
            logger.debug("Exiting CustomerServiceImpl.getMcsClientAddByUid()");
            return dto;
        }

    }
}
