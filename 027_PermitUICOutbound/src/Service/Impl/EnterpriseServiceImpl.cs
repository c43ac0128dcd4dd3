/*
 * Sends a DMSRequestVo to the "/API/Enterprise" endpoint of the enterprise REST API and returns
 * the DMSResponseVo it gets back. The request object is posted as the body through a RestManager
 * created for the call; any failure is logged as fatal and rethrown wrapped in an Exception that
 * keeps the original as InnerException.
 */
using GenUtil.Util;
using System;
using System.Linq;
using GenUtil.Util.Invocation;
using GenUtil.Dto.vo;

namespace PermitUICOutbound.Service.Impl
{    
    public class EnterpriseServiceImpl : BaseInvocation, EnterpriseService
    {

        AppLogger logger = new AppLogger(typeof(EntCustomerServiceImpl));
       
        /// <summary>
        /// Rebuilt from UtilSettings.EntApplicationUrl on each access, so
        /// pepareApiUrl("/getDmsRedirectionUrlForScanUsingWebService") yields that setting followed
        /// by "/API/Enterprise/getDmsRedirectionUrlForScanUsingWebService".
        /// </summary>
        private string DEFAULT_API_URL
        {
            get
            {
                return string.Format("{0}{1}",
                                     UtilSettings.EntApplicationUrl,
                                     "/API/Enterprise");
            }
        }
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        public DMSResponseVo getDmsRedirectionUrlForScanUsingWebService(DMSRequestVo dMSRequestVo)
        {
            logger.debug("Entering in  EnterpriseServiceImpl.getDmsRedirectionUrlForScanUsingWebService()");
            DMSResponseVo dMSResponseVo = null;
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/getDmsRedirectionUrlForScanUsingWebService"));                
                // POST rather than GET, since the request DTO travels as the body.
                dMSResponseVo = restMgr.postForObject<DMSResponseVo>(dMSRequestVo);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in fetching EnterpriseServiceImpl.getDmsRedirectionUrlForScanUsingWebService() from database." + exp.Message, exp);
                throw new Exception("Exception in EnterpriseServiceImpl.getDmsRedirectionUrlForScanUsingWebService():" + exp.Message, exp);
            }
            logger.debug("Ending EnterpriseServiceImpl.getDmsRedirectionUrlForScanUsingWebService()");
            return dMSResponseVo;
        }

    }
}
