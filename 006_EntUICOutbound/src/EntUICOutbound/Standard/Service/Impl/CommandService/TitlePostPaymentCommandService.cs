/*
 * Posts a title post-payment activity request to the title application over REST and returns the
 * deserialized response. Any failure is rethrown as a plain Exception naming the method, with the
 * original as the inner exception.
 */
using System;
using EntUICOutbound.Standard.Service.ICommand;
using Utility.Standard.Util;
using Utility.Standard.Util.Invocation;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntUICOutbound.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Posts title post-payment work to the title application's PostPayment API, as the IRP
    /// post-payment does with the IRP application.
    /// </summary>
    internal class TitlePostPaymentCommandService : BaseInvocation, ITitlePostPaymentCommandService
    {
        AppLogger logger = new AppLogger(typeof(TitlePostPaymentCommandService));
        private string DEFAULT_API_URL => string.Format("{0}{1}", UtilSettings.TitlePath, "/api/PostPayment");

        protected override string pepareApiUrl(string apiMethod) => string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);

        public PostPaymentActivityResponse doTitlePostPayment(PostpaymentActivityRequest request)
        {
            // Replaced by the post's result, so a null reply reaches the caller as null rather
            // than as this default.
            PostPaymentActivityResponse result = new PostPaymentActivityResponse();
            try
            {
                var restManager = RestManagerFactory.CreateRestManager();
                // Resolves to "<TitlePath>/api/PostPayment/doPostPayment", built fresh from
                // settings on each call.
                restManager.setUrl(pepareApiUrl("/doPostPayment"));
                result = restManager.postForObject<PostPaymentActivityResponse>(request);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in TitlePostPaymentCommandService.doTitlePostPayment():" + ex.Message, ex);
            }
            return result;
        }
    }
}
