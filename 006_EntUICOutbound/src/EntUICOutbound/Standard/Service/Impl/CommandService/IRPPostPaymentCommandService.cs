/*
 * Forwards a post-payment activity request to the IRP application's PostPayment API by posting it
 * to "/doPostPayment" and returns the server's response. Any failure is rethrown as a plain
 * Exception that names the method and keeps the original as the inner exception.
 */
using System;
using EntUICOutbound.Standard.Service.ICommand;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.Enterprise;

namespace EntUICOutbound.Standard.Service.Impl.CommandService
{
    internal class IRPPostPaymentCommandService : BaseInvocation, IIRPPostPaymentCommandService
    {
        AppLogger logger = new AppLogger(typeof(IRPPostPaymentCommandService));
        private string DEFAULT_API_URL => string.Format("{0}{1}", UtilSettings.IRPApplicationInternalUrl, "/api/PostPayment");

        protected override string pepareApiUrl(string apiMethod) => string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);

        public PostPaymentActivityResponse doIRPPostPayment(PostpaymentActivityRequest request)
        {
            // This default is replaced by whatever the post returns, so the caller receives the
            // server's object, null included, rather than this instance.
            PostPaymentActivityResponse result = new PostPaymentActivityResponse();
            try
            {

                var restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/doPostPayment"));
                result = restManager.postForObject<PostPaymentActivityResponse>(request);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPPostPaymentCommandService.doIRPPostPayment():" + ex.Message, ex);
            }
            return result;
        }
    }
}
