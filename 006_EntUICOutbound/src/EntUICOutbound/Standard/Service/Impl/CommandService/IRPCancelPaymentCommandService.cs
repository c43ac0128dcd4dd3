/*
 * Sends a cancel-payment request to the IRP application's internal REST API and returns the reply
 * deserialized as CancelPaymentResponseDto. The URL is built in two steps: DEFAULT_API_URL appends
 * "/api/CancelPayment" to the configured internal base URL, and pepareApiUrl appends the method
 * path, giving the base URL followed by "/api/CancelPayment/cancelPaymentFromWebService". Any
 * failure is rethrown with the method name added, keeping the original as the inner exception.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard.Util.Invocation;
using static Utility.Standard.Util.Constants;
using EntUICOutbound.Standard.Service.ICommand;
using Utility.Standard.Vo.Enterprise;

namespace EntUICOutbound.Standard.Service.Impl.CommandService
{
    class IRPCancelPaymentCommandService : BaseInvocation, IIRPCancelPaymentCommandService
    {
        AppLogger logger = new AppLogger(typeof(IRPCancelPaymentCommandService));

        private string DEFAULT_API_URL
        {
            get { return string.Format("{0}{1}", UtilSettings.IRPApplicationInternalUrl, "/api/CancelPayment"); }
        }

        /// <summary>
        /// The method path is joined to DEFAULT_API_URL with no separator, so callers pass it with
        /// a leading "/".
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return string.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }

        public CancelPaymentResponseDto CancelPaymentIRP(CancelPaymentRequestDto request)
        {
            CancelPaymentResponseDto response = new CancelPaymentResponseDto();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/cancelPaymentFromWebService"));

                response = restManager.postForObject<CancelPaymentResponseDto>(request);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPCancelPaymentCommandService.CancelPaymentIRP():" + ex.Message, ex);
            }

            return response;
        }
		
    }
}
