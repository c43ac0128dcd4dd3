/*
 * Implements the payment write contract over the enterprise PaymentService REST API. Each method
 * makes a fresh RestManager, points it at the base path plus an endpoint name and adds scalar
 * inputs as named parameters. It then POSTs the main input as the body, except
 * fetchMaxRefundTrans, which issues a GET. CompletePostPayment unpacks a three-part tuple response
 * into its return value and two ref arguments. Every failure is rethrown as a new Exception that
 * names the method and keeps the original as the inner exception.
 */
using IRPUICOutbound.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Dto.UIC;

namespace IRPUICOutbound.Standard.Service.Impl.CommandService
{
    public class IRPUICPaymentCommandService : BaseInvocation, IIRPUICPaymentCommandService
    {
        #region Class Members

        AppLogger logger = new AppLogger(typeof(IRPUICPaymentCommandService));

        #endregion

        #region Private Properties
        private string DEFAULT_API_URL
        {
            // Written with lower-case api here; the payment query service writes the same path as
            // /API/PaymentService.
            get { return UtilSettings.EntApplicationInternalUrl + "/api/PaymentService"; }
        }

        /// <summary>
        /// Appends the endpoint to the base path, so /cartCleanup becomes EntApplicationInternalUrl
        /// + /api/PaymentService/cartCleanup.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return DEFAULT_API_URL + apiMethod;
        }

        #endregion

        #region IIRPUICPaymentCommandService Members

        public void cartCleanup(int invoiceNo)
        {
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/cartCleanup"));
                // The invoice number itself is the POST body, with no named parameters, and any
                // response is ignored.
                restManager.postForObject(invoiceNo);
            }
            catch (Exception e)
            {
                // The prefix reads PaymentCommandService rather than the class name, and the same
                // prefix is used by every method of this class.
                throw new Exception("Exception in PaymentCommandService.cartCleanup():" + e.Message, e);
            }
        }

        /// <summary>
        /// Sends can and cartId as parameters with the session context as the body. In the response
        /// tuple, Item1 becomes the return value, Item2 the report path list and Item3 the error
        /// flag.
        /// </summary>
        public AppErrors CompletePostPayment(int can, int cartId, SessionContext sessionContext, ref List<string> reportsPath, ref bool isErrorFound) 
        {
            AppErrors appErrors = new AppErrors();
            
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/CompletePostPayment"));
                restManager.addParameter("can", can);
                restManager.addParameter("cartId", cartId);
                Tuple<AppErrors, List<string>, bool> responseObject = restManager.postForObject<Tuple<AppErrors, List<string>, bool>>(sessionContext);
                // The ref arguments are assigned only after the response arrives, so if the
                // request throws, reportsPath and isErrorFound keep whatever the caller passed in.
                appErrors = responseObject.Item1;
                reportsPath = responseObject.Item2;
                isErrorFound = responseObject.Item3;
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentCommandService.CompletePostPayment():" + e.Message, e);
            }

            return appErrors;
        }



        public ResponseDto DoKIOSKCartPayment(RequestDto requestDto)
        {
            ResponseDto responseDto = new ResponseDto();

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/DoKIOSKCartPayment"));
                // The deserialized POST response replaces the ResponseDto created at declaration.
                responseDto = restManager.postForObject<ResponseDto>(requestDto);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentCommandService.DoKIOSKCartPayment():" + e.Message, e);
            }

            return responseDto;
        }

        public int insertMvWebPay(MvWebPayDto mvWebPayDto)
        {
            int payRef = 0;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/insertMvWebPayDto"));
                // The POST response body is read as an int and returned as the payment reference.
                payRef = restManager.postForObject<int>(mvWebPayDto);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentCommandService.insertMvWebPay():" + e.Message, e);
            }

            return payRef;
        }

        public int fetchMaxRefundTrans()
        {
            int maxRefundTrans = 0;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/fetchMaxRefundTrans"));
                // A GET with no named parameters whose body is read as an int.
                maxRefundTrans = restManager.getForObject<int>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentCommandService.fetchMaxRefundTrans():" + e.Message, e);
            }

            return maxRefundTrans;
        }

        public void insertMcsRefundTransDto(McsRefundTransDto mcsRefundTransDto)
        {
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/insertMcsRefundTransDto"));
                // The refund record is the POST body; any response is discarded.
                restManager.postForObject(mcsRefundTransDto);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentCommandService.insertMcsRefundTransDto(mcsRefundTransDto):" + e.Message, e);
            }
        }
        #endregion
    }
}
