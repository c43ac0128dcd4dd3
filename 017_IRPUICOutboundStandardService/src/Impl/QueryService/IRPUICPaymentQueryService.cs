/*
 * Implements the payment read contract as calls to the enterprise PaymentService REST API. Every
 * method builds a fresh RestManager from RestManagerFactory and sets the URL from the base path
 * plus an endpoint name. It adds scalar inputs as named parameters, then either issues a GET for a
 * typed result or POSTs a body when the input includes lists or a session context. Any failure is
 * rethrown as a new Exception whose message names the method and keeps the original as the inner
 * exception. Apart from the logger, the methods share no state between calls.
 */
using System;
using System.Collections.Generic;
using IRPUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using Utility.Standard.Vo.Enterprise;

namespace IRPUICOutbound.Standard.Service.Impl.QueryService
{
    public class IRPUICPaymentQueryService : BaseInvocation, IIRPUICPaymentQueryService
    {
        #region Class Members

        AppLogger logger = new AppLogger(typeof(IRPUICPaymentQueryService));

        #endregion

        #region Private Properties
        private string DEFAULT_API_URL
        {
            // Recomputed on each access, and written /API/PaymentService, whereas the payment
            // command service writes /api/PaymentService.
            get { return UtilSettings.EntApplicationInternalUrl + "/API/PaymentService"; }
        }

        /// <summary>
        /// Overrides the base hook so an endpoint such as /getCartDetail becomes
        /// EntApplicationInternalUrl + /API/PaymentService/getCartDetail.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return DEFAULT_API_URL + apiMethod;
        }

        #endregion

        #region IIRPUICPaymentQueryService Members

        public decimal getApplicationEscrow(int accountNo, string applicationType)
        {
            // No initial value is needed: the catch block always throws, so the return is reached
            // only after the GET assigns the local.
            decimal applicationEscrow;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getApplicationEscrow"));
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("applicationType", applicationType);
                // accountNo and applicationType travel as named parameters, and the body is read
                // as a decimal.
                applicationEscrow = restManager.getForObject<decimal>("");
            }
            catch (Exception e)
            {
                // Keeps the original exception as InnerException behind a method-named message,
                // and every method below follows the same pattern.
                throw new Exception("Exception in PaymentQueryService.getApplicationEscrow():" + e.Message, e);
            }

            return applicationEscrow;
        }

        /// <summary>
        /// Fetches one cash drawer record by cashDrId, with Casg spelled as written in both the
        /// method and the endpoint.
        /// </summary>
        public MvCashDrDto getCasgDrDtoByCashDrId(int cashDrId)
        {
            MvCashDrDto CasgDrDto;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getCasgDrDtoByCashDrId"));
                restManager.addParameter("cashDrId", cashDrId);
                CasgDrDto = restManager.getForObject<MvCashDrDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentQueryService.getCasgDrDtoByCashDrId():" + e.Message, e);
            }
            return CasgDrDto;
        }

        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can,
            List<string> programArea, List<int> sessionId, List<string> paymentList, string escrowPaymentStatus,
            bool considerCurAmtF)
        {
            // The three lists travel together as the POST body in Item1, Item2, Item3 order:
            // programArea, sessionId, paymentList. The endpoint must read them in that order, and
            // null lists go into the tuple as they are.
            var requestParam = new Tuple<List<string>, List<int>, List<string>>(programArea, sessionId, paymentList);
            List<MvCustCrEscrowDto> listMvCustCrEscrowDto;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getMaxAvailableProcessedCustCrEscrowDtoList"));
                // can, escrowPaymentStatus and considerCurAmtF are sent as named parameters
                // alongside the tuple body.
                restManager.addParameter("can", can);
                restManager.addParameter("escrowPaymentStatus", escrowPaymentStatus);
                restManager.addParameter("considerCurAmtF", considerCurAmtF);
                listMvCustCrEscrowDto = restManager.postForObject<List<MvCustCrEscrowDto>>(requestParam);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentQueryService.getMaxAvailableProcessedCustCrEscrowDtoList():" +
                                    e.Message, e);
            }

            return listMvCustCrEscrowDto;
        }

        public MvFinPayDto getMvFinPayDtoByFinancialTrans(int financialTrans)
        {
            MvFinPayDto dtoFinPay;
            
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                // The endpoint spells the name with lower-case by and expects the id under
                // finTransId, not the method's financialTrans parameter name.
                restManager.setUrl(pepareApiUrl("/getMvFinPayDtobyFinancialTrans"));
                restManager.addParameter("finTransId", financialTrans);
                dtoFinPay = restManager.getForObject<MvFinPayDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentQueryService.getMvFinPayDtoByFinancialTrans():" + e.Message, e);
            }

            return dtoFinPay;
        }

        public List<MvFinPayMethodDto> getMvFinPayDtos(int finTranId)
        {
            List<MvFinPayMethodDto> listMvFinPayMethodDto;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getMvFinPayDtos"));
                // The transaction id is sent under the name finTranId, and the result is a list of
                // payment method records.
                restManager.addParameter("finTranId", finTranId);
                listMvFinPayMethodDto = restManager.getForObject<List<MvFinPayMethodDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentQueryService.getMvFinPayDtos():" + e.Message, e);
            }

            return listMvFinPayMethodDto;
        }

        public List<MvWebPayDto> getMvWebPayDtoByPayRefId(int payRefId)
        {
            List<MvWebPayDto> listMvWebPayDto;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                // The endpoint name differs from the method name: /getMvWebPayDtoList, queried by
                // payRefId.
                restManager.setUrl(pepareApiUrl("/getMvWebPayDtoList"));
                restManager.addParameter("payRefId", payRefId);
                listMvWebPayDto = restManager.getForObject<List<MvWebPayDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentQueryService.getMvWebPayDtoByPayRefId():" + e.Message, e);
            }

            return listMvWebPayDto;
        }

        public MvCustCrEscrowDto getPrepaymentDetail(int accountNo, int prepaySession)
        {
            MvCustCrEscrowDto mvCustCrEscrowDto;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getPrepaymentDetail"));
                restManager.addParameter("accountNo", accountNo);
                // Both accountNo and prepaySession are required inputs, and the result is a single
                // escrow record rather than a list.
                restManager.addParameter("prepaySession", prepaySession);
                mvCustCrEscrowDto = restManager.getForObject<MvCustCrEscrowDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentQueryService.getPrepaymentDetail():" + e.Message, e);
            }

            return mvCustCrEscrowDto;
        }

        public List<MvWebPayDto> GetWebPaymentByFinancialTransId(int finTransId)
        {
            List<MvWebPayDto> listMvWebPayDto;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/GetWebPaymentByFinancialTransId"));
                // Returns the same result type as getMvWebPayDtoByPayRefId, but keyed by financial
                // transaction id under finTransId.
                restManager.addParameter("finTransId", finTransId);
                listMvWebPayDto = restManager.getForObject<List<MvWebPayDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentQueryService.GetWebPaymentByFinancialTransId():" +
                                    e.Message,
                    e);
            }

            return listMvWebPayDto;
        }

        public string generatePaymentDetailForBatchMail(string officeId, int accountNo, string invoiceNo, int finTranId,
            int CartID, string elecDelType, string PrinterName, SessionContext context)
        {
            // Entry and exit are both logged at debug level, but if the call throws, only the
            // entry line is written.
            logger.debug("Entering PaymentQueryService.generatePaymentDetailForBatchMail()");

            string pdfPath = string.Empty;

            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/generatePaymentDetailForBatchMail"));
                restManager.addParameter("officeId", officeId);
                restManager.addParameter("accountNo", accountNo);
                restManager.addParameter("invoiceNo", invoiceNo);
                restManager.addParameter("finTranId", finTranId);
                restManager.addParameter("CartID", CartID);
                restManager.addParameter("elecDelType", elecDelType);
                restManager.addParameter("PrinterName", PrinterName);
                // POSTs the session context as the body with the seven scalar inputs as named
                // parameters; the returned string replaces the empty default.
                pdfPath = restManager.postForObject<string>(context);
            }
            catch (Exception e)
            {
                throw new Exception("Exception in PaymentQueryService.generatePaymentDetailForBatchMail():" +
                                    e.Message,
                    e);
            }

            // This exit message names PaymentServiceImpl, unlike the entry message, so log
            // searches must match both prefixes.
            logger.debug("Exiting PaymentServiceImpl.generatePaymentDetailForBatchMail()");

            return pdfPath;
        }

        public CashDrawerTransReportCartDetailVO getCartDetail(int cartId, string paymentType, string userLanguagePref)
        {
            // Only entry is logged in this method, not exit.
            logger.debug("Entering IRPUICPaymentQueryService.getCartDetail()");
            
            CashDrawerTransReportCartDetailVO cartDetail = new CashDrawerTransReportCartDetailVO();
            
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getCartDetail"));
                restManager.addParameter("cartId", cartId);
                restManager.addParameter("paymentType", paymentType);
                restManager.addParameter("userLanguagePref", userLanguagePref);
                // Sends cartId, paymentType and userLanguagePref, and the returned VO replaces the
                // instance made at declaration.
                cartDetail = restManager.getForObject<CashDrawerTransReportCartDetailVO>("");
            }
            catch (Exception e)
            {
                // The prefix here is IRPUICPaymentQueryService, while the other methods of this
                // class use PaymentQueryService.
                throw new Exception("Exception in IRPUICPaymentQueryService.getCartDetail():" + e.Message, e);
            }

            return cartDetail;
        }

        #endregion
    }
}
