/*
 * Sends license post-payment and payment-cancellation requests to the license application's
 * License API over REST. Each method creates its own rest manager, posts the request object as the
 * body, and returns the deserialized reply. Endpoint paths are appended to a base read from
 * UtilSettings on each access. Any failure is rethrown as a plain Exception naming the method,
 * with the original as the inner exception.
 */
using System;
using EntUICOutbound.Standard.Service.ICommand;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.Enterprise;

namespace EntUICOutbound.Standard.Service.Impl.CommandService
{
    internal class LicenseCommandService : BaseInvocation, ILicenseCommandService
    {
        AppLogger logger = new AppLogger(typeof(LicenseCommandService));
        private string DEFAULT_API_URL => string.Format("{0}{1}", UtilSettings.LicenseApplicationInternalUrl, "/api/License");

        protected override string pepareApiUrl(string apiMethod) => string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);

        public PostPaymentActivityResponse doPostPayment(PostpaymentActivityRequest request)
        {
            PostPaymentActivityResponse result = new PostPaymentActivityResponse();
            try
            {

                var restManager = RestManagerFactory.CreateRestManager();
                // Resolves to "<LicenseApplicationInternalUrl>/api/License/doLicensePostPayment";
                // the default result above is replaced by the post's reply.
                restManager.setUrl(pepareApiUrl("/doLicensePostPayment"));
                result = restManager.postForObject<PostPaymentActivityResponse>(request);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in LicenseCommandService.doPostPayment():" + ex.Message, ex);
            }
            return result;
        }

        public CancelPaymentResponseDto CancelPayment(CancelPaymentRequestDto request)
        {
            CancelPaymentResponseDto response = new CancelPaymentResponseDto();
            try
            {
                var restManager = RestManagerFactory.CreateRestManager();
                // Resolves to
                // "<LicenseApplicationInternalUrl>/api/License/CancelPaymentFromWebService"; the
                // pre-built response is discarded once the post returns, so a null reply reaches
                // the caller as null.
                restManager.setUrl(pepareApiUrl("/CancelPaymentFromWebService"));
                response = restManager.postForObject<CancelPaymentResponseDto>(request);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in LicenseCommandService.CancelPayment():" + ex.Message, ex);
            }
            return response;

        }
    }
}
