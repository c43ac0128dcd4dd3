/*
 * Pushes an invoice to the cart by posting a MaintainCartRequest to the "/pushInvoiceTocart" path
 * under "/API/MaintainCart" on the enterprise REST API and returning the MaintainCartResponse. It
 * uses a RestManager created per call, not the MaintainCartClient proxy, and wraps any failure in
 * an Exception that keeps the original as InnerException.
 */
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.Invocation;
using PermitUICOutbound.AddToCartService;
using System;

namespace PermitUICOutbound.Service.Impl
{
    public class MaintainCartServiceImpl : BaseInvocation, MaintainCartService
    {
        AppLogger logger = new AppLogger(typeof(MaintainCartServiceImpl));

        private string DEFAULT_API_URL
        {
            get
            {
                return string.Format("{0}{1}",
                                     UtilSettings.EntApplicationUrl,
                                     "/API/MaintainCart");
            }
        }
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        public MaintainCartResponse addToCart(MaintainCartRequest request)
        {
            logger.debug("Entering AddToCartServiceImpl.addToCart()");

            MaintainCartResponse response = null;
            try
            {
                RestManager restMgr = RestManagerFactory.CreateRestManager();
                restMgr.setUrl(pepareApiUrl("/pushInvoiceTocart"));
                // The response is null only if the service reply deserializes to null; a failed
                // call throws rather than returning null.
                response = restMgr.postForObject<MaintainCartResponse>(request);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in AddToCartServiceImpl.addToCart():" + exp);
                throw new Exception("Exception in AddToCartServiceImpl.addToCart():" + exp.Message, exp);
            }
            logger.debug("Exiting AddToCartServiceImpl.addToCart()");

            return response;
        }
    }
}
