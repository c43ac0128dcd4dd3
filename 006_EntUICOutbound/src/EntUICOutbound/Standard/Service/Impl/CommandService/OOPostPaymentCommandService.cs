/*
 * Forwards a post-payment activity request to the permit post-payment WCF service. The request is
 * converted to the proxy type, a new PostPaymentActivityClient is created for the call, the reply
 * is awaited synchronously and converted back to the core response, and the client is closed in a
 * finally block. Failures are logged as fatal and rethrown wrapped with the method name, the
 * original staying as the inner exception.
 */
using EntUICOutbound.Standard.Service.ICommand;
using System.Xml.Serialization;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntUICOutbound.Standard.Service.Impl.CommandService
{
    internal class OOPostPaymentCommandService : IOOPostPaymentCommandService
    {
        AppLogger logger = new AppLogger(typeof(OOPostPaymentCommandService));

        /// <summary>
        /// Creates a client from the permit post-payment endpoint setting; each call gets its own
        /// client and closes it when done.
        /// </summary>
        private PermitPostPaymentProxy.PostPaymentActivityClient getNewClient()
        {
            System.ServiceModel.EndpointAddress address;
            System.ServiceModel.WSHttpBinding wsHttpBinding;
            AppUtil.GetWSHttpBinding(AppSettings.EndPointAEndpointAddress_PermitPostPaymentProxy, out address, out wsHttpBinding);
            PermitPostPaymentProxy.PostPaymentActivityClient oOServiceClient = new PermitPostPaymentProxy.PostPaymentActivityClient(wsHttpBinding, address);
            return oOServiceClient;
        }

        public PostPaymentActivityResponse doPostPayment(PostpaymentActivityRequest request)
        {
            logger.debug("Entering OOPostPaymentCommandService.doPostPayment()");
            PostPaymentActivityResponse response = null;
            PermitPostPaymentProxy.PostPaymentActivityClient client = null;
            PermitPostPaymentProxy.PostpaymentActivityRequest requestDto = new PermitPostPaymentProxy.PostpaymentActivityRequest();
            // Converted before the try, so a failure here is neither logged nor wrapped, and no
            // client is opened.
            requestDto = requestDto.convertToAspx(request);
            try
            {
                client = getNewClient();
                PermitPostPaymentProxy.PostPaymentActivityResponse responseDto = new PermitPostPaymentProxy.PostPaymentActivityResponse();
                // .Result blocks until the remote call finishes, so a service fault surfaces here
                // wrapped in an AggregateException.
                responseDto = client.doPostPaymentAsync(requestDto).Result;
                // The proxy reply converts itself to the core type; if the call or the conversion
                // throws, the method throws instead of returning.
                response = responseDto.convertToCore(responseDto);
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in OOPostPaymentCommandService.doPostPayment():" + ex);
                throw new System.Exception("Exception in OOPostPaymentCommandService.doPostPayment():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.closeWebServiceClient(client);
            }
            logger.debug("Exiting OOPostPaymentCommandService.doPostPayment()");
            return response;
        }
    }
}
