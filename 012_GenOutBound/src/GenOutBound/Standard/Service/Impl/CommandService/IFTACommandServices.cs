/*
 * Calls the IFTA application's REST API to cancel payments, run post-payment processing, and
 * update fees or refunds. Every method creates its own RestManager, points it at the configured
 * IFTA base plus "/API/IFTA" and a method path, and posts one object as the body. Any failure is
 * rethrown as a new Exception naming the method, with the original kept as the inner exception.
 */
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Vo.Enterprise;

using ICommand = GenOutbound.Standard.Service.ICommand;
using System;

namespace GenOutbound.Standard.Service.Impl.CommandService
{    
    public class IFTACommandServices : BaseInvocation, ICommand.IIFTACommandServices
    {
        private AppLogger logger = new AppLogger(typeof(IFTACommandServices));

        private string DEFAULT_API_URL
         => $"{UtilSettings.IftaApplicationInternalUrl}{"/API/IFTA"}";
  

        /// <summary>
        /// Example: "/doPostPayment" becomes the IFTA base URL followed by
        /// "/API/IFTA/doPostPayment"; the base is read from UtilSettings on each call.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return $"{DEFAULT_API_URL}{apiMethod}";
        }

        #region IIFTACommandServices Members

        /*
         * cancel payment from ifta
         */
        public CancelPaymentResponseDto CancelPaymentIFTA(CancelPaymentRequestDto request)
        {
            CancelPaymentResponseDto cancelPaymentResponseDto;
            try
            {
                RestManager restmanager = RestManagerFactory.CreateRestManager();
                restmanager.setUrl(pepareApiUrl("/cancelPaymentFromWebService"));
                // The request is posted as the body, and the reply is read back as a
                // CancelPaymentResponseDto and returned.
                cancelPaymentResponseDto = restmanager.postForObject<CancelPaymentResponseDto>(request);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IFTACommandServices.cancelPaymentResponseDto():" + ex.Message, ex);
            }
            return cancelPaymentResponseDto;
        }

        /*
         * do post payment
         */
        public PostPaymentActivityResponse doPostPayment(PostpaymentActivityRequest request)
        {
            PostPaymentActivityResponse postPaymentActivityResponse;
            try
            {
                RestManager restmanager = RestManagerFactory.CreateRestManager();
                restmanager.setUrl(pepareApiUrl("/doPostPayment"));
                // Same pattern: the request is the body, and the reply is returned as a
                // PostPaymentActivityResponse.
                postPaymentActivityResponse = restmanager.postForObject<PostPaymentActivityResponse>(request);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IFTACommandServices.doPostPayment():" + ex.Message, ex);
            }
            return postPaymentActivityResponse;
        }

        /*
        * Wrapper method to insert records in to MVCARTSRVCHARGE
        */
        public void insertingReocrdsIntoMvCartSrvcFee(RequestDto requestDto, decimal payAmt)
        {
            try
            {
                RestManager restmanager = RestManagerFactory.CreateRestManager();
                restmanager.setUrl(pepareApiUrl("/insertingReocrdsIntoMvCartSrvcFee"));
                // payAmt travels as a named parameter while requestDto is the body; the typed
                // reply is discarded.
                restmanager.addParameter("payAmt", payAmt);
                restmanager.postForObject<RequestDto>(requestDto);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IFTACommandServices.insertingReocrdsIntoMvCartSrvcFee():" + ex.Message, ex);
            }
        }

        /*
         * Wrapper method to update the tax return refund amount
         */
        public void UpdateTaxRetunRefundAmount(int can, decimal refundamount)
        {
            try
            {
                RestManager restmanager = RestManagerFactory.CreateRestManager();
                restmanager.setUrl(pepareApiUrl("/UpdateTaxRetunRefundAmount"));
                // can is added as a named parameter and refundamount is posted as the body; the
                // int reply is not used.
                restmanager.addParameter("can", can);
                restmanager.postForObject<int>(refundamount);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IFTACommandServices.UpdateTaxRetunRefundAmount():" + ex.Message, ex);
            }
        }
        #endregion
    }
}
