/*
 * Sends a cart request to the enterprise application's MaintainCart API and returns the
 * deserialized reply. Each call builds a new RestManager from the inherited RestManagerFactory,
 * points it at the URL from pepareApiUrl, and passes the request object to postForObject. Any
 * failure is rethrown as a plain Exception that names the method and keeps the original as
 * InnerException.
 */
using System;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using IRPUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.Enterprise;

namespace IRPUICOutbound.Standard.Service.Impl.QueryService
{
    public  class AddToCartQueryService : BaseInvocation, IAddToCartQueryService
    {
        private AppLogger logger = new AppLogger(typeof(AddToCartQueryService));
        
        private String DEFAULT_API_URL
        {
            get
            {
                return string.Format("{0}{1}", UtilSettings.EntApplicationInternalUrl, "/API/MaintainCart");
            }
        }

        /// <summary>
        /// Base and apiMethod are joined with no separator, so apiMethod must begin with "/". For
        /// example, addToCart produces base + "/API/MaintainCart/pushInvoiceTocart".
        /// </summary>
        protected override String pepareApiUrl(String apiMethod)
        {
            return String.Format("{0}{1}", DEFAULT_API_URL,apiMethod);
        }

        public MaintainCartResponse addToCart(MaintainCartRequest request)
        {
            MaintainCartResponse response = null;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                // The URL is set before postForObject runs because the request is sent to whatever
                // URL the manager holds at that moment.
                restManager.setUrl(this.pepareApiUrl("/pushInvoiceTocart"));
                response = restManager.postForObject<MaintainCartResponse>(request);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in AddToCartQueryService.addToCart():" + e.Message, e);
            }
            return response;
        }



    }
}
