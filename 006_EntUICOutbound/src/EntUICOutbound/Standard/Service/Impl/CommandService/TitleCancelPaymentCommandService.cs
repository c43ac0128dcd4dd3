/*
 * Posts a payment-cancellation request to the title application over REST and returns the
 * deserialized reply. Any failure is rethrown as a plain Exception that names the method and keeps
 * the original as the inner exception.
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
    /// Cancels a title payment by posting to the title application's CancelPayment API, as the
    /// IRP cancellation does with the IRP application.
    /// </summary>
    internal class TitleCancelPaymentCommandService : BaseInvocation, ITitleCancelPaymentCommandService
    {
        AppLogger logger = new AppLogger(typeof(TitleCancelPaymentCommandService));

        /// <summary>
        /// Rebuilt from UtilSettings.TitlePath on each access, so a changed setting applies to the
        /// next call.
        /// </summary>
        private string DEFAULT_API_URL
        {
            get { return string.Format("{0}{1}", UtilSettings.TitlePath, "/api/CancelPayment"); }
        }

        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        public CancelPaymentResponseDto CancelPaymentTitle(CancelPaymentRequestDto request)
        {
            CancelPaymentResponseDto response = new CancelPaymentResponseDto();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                // Resolves to "<TitlePath>/api/CancelPayment/cancelPaymentFromWebService"; the
                // response built above is replaced by the post's result, null included.
                restManager.setUrl(pepareApiUrl("/cancelPaymentFromWebService"));
                response = restManager.postForObject<CancelPaymentResponseDto>(request);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in TitleCancelPaymentCommandService.CancelPaymentTitle():" + ex.Message, ex);
            }
            return response;
        }
    }
}
