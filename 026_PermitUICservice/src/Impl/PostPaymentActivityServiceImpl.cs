/*
 * Implements the post-payment WCF contract as a thin layer over the account and payment services
 * obtained from odowServiceLocator. Each operation logs its entry and exit, delegates one call,
 * and logs any failure at fatal level. getBadCheckDateByAccountNo and getProgAreabyInv rethrow
 * failures wrapped in a new Exception whose message names the method. doPostPayment instead
 * reports failure inside its response, with Success set to "N" and the error message. Callers of
 * doPostPayment must therefore inspect the response rather than expect an exception.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using GenUtil.Dto.vo;
using GenUtil.Util;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;

namespace PermitUIC.service.Impl
{
    /// <summary>
    /// Allows hosting with or without ASP.NET compatibility mode. AddressFilterMode.Any makes the
    /// service accept messages whatever To address they carry.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class PostPaymentActivityServiceImpl : IPostPaymentActivity
    {
        private AppLogger logger = new AppLogger(typeof(PostPaymentActivityServiceImpl));

        /// <summary>
        /// this method is for getting bad chk date
        /// </summary>
        /// <param name="accountNo"></param>
        /// <returns></returns>
        public DateTime getBadCheckDateByAccountNo(int accountNo)
        {
            logger.debug("Entering PostPaymentActivityServiceImpl.getBadCheckDateByAccountNo()");
            // A failed lookup never returns this MinValue default, because the catch rethrows;
            // MinValue comes back only if the account service itself returns it.
            DateTime badCheckDt = DateTime.MinValue;
            try
            {
                badCheckDt = odowServiceLocator.getAccountService().getBadCheckDateByAccountNo(accountNo);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in PostPaymentActivityServiceImpl.getBadCheckDateByAccountNo():" + e);
                // The original exception is kept as InnerException, and its message is appended
                // after the method name.
                throw new Exception("Exception in PostPaymentActivityServiceImpl.getBadCheckDateByAccountNo():" + e.Message, e);
            }
            logger.debug("Exiting PostPaymentActivityServiceImpl.getBadCheckDateByAccountNo()");
            return badCheckDt;
        }

        /// <summary>
        /// method for post payment. invoking post payment method in service layer.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public PostPaymentActivityResponse doPostPayment(PostpaymentActivityRequest request)
        {
            logger.debug("Entering PostPaymentActivityServiceImpl.doPostPayment()");
            // Created before the try so the catch has an object to fill with error fields. On
            // success it is replaced by the payment service's own response.
            PostPaymentActivityResponse postpaymentActivityResponse = new PostPaymentActivityResponse();
            try
            {            
                SessionContext context = new SessionContext();
                // The user id is upper-cased and trimmed, so " abc " becomes "ABC". A null
                // ProcessUserID throws here and ends up as a failed response through the catch.
                context.UserId = request.ProcessUserID.ToUpper().Trim();
                context.setApplicationType(request.FromApp);
                context.OfficeId = request.LocationId;
                context.setSessionNbr(request.SessionNbr);
                context.setTransectionId(request.TransId);
                context.setUserLanguagePref(request.UserLangPref);
                context.IsInternal = request.Isinternal;
                // The merge-report path travels to the payment service in the context's
                // CurrentData2 slot.
                context.CurrentData2 = request.MergePermitReportPath;
                postpaymentActivityResponse = odowServiceLocator.getPaymentService().doPostPaymentFromOO(request, context);
            }
            catch (Exception e)
            {
                // The failure does not propagate. The response gets the exception message and
                // Success = "N", and every other field stays at its default.
                this.logger.fatal("Exception in PostPaymentActivityServiceImpl.doPostPayment():" + e); 
                postpaymentActivityResponse.ErrorMessage = e.Message;
                postpaymentActivityResponse.Success = "N";
            }
            logger.debug("Exiting PostPaymentActivityServiceImpl.doPostPayment()");
            return postpaymentActivityResponse;
        }

        public string getProgAreabyInv(int invoiceId)
        {
            logger.debug("Entering PostPaymentActivityService.getProgAreabyInv()");
            // Starts empty, but a failed lookup rethrows rather than returning this value.
            string progAreaInd = "";
            try
            {
                progAreaInd = odowServiceLocator.getPaymentService().ProgAreaFromInvoiceNo(invoiceId);
            }
            catch (Exception e)
            {
                this.logger.fatal("Exception in PostPaymentActivityService.getProgAreabyInv():" + e);
                throw new Exception("Exception in PostPaymentActivityService.getProgAreabyInv():" + e.Message, e);
            }
            logger.debug("Exiting PostPaymentActivityService.getProgAreabyInv()");
            return progAreaInd;
        }
    }
}
