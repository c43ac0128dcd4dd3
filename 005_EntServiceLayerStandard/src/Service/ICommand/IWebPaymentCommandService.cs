/*
 * Declares the web card payment operations. They cover updating a web payment record's status and
 * processing or checking a token-based payment. They also cover getting a token from a card swipe
 * string, paying invoices from a web service call, and the completion batch.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;

using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.UIC.WebPay;
using Utility.Standard.Dto.UIC;


namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IWebPaymentCommandService
    {
        /// <summary>
        /// Update is optional and defaults to true; PaymentStatus is a plain string.
        /// </summary>
        void UpdateWebPaymentDto(MvWebPayDto updateMvWebPayDto, String PaymentStatus, SessionContext context, Boolean Update = true);
        AppErrors ProcessIRPWebPaymentProcess(string token, SessionContext context);

        /// <summary>
        /// IsCreditcardPaymentdone is ref, so the caller passes an assigned bool and reads the
        /// result from it; the variant below takes a RemotePostResponseDto instead.
        /// </summary>
        void checkStatusForWebPayment(string token, AppErrors errors, AppErrors WebPayErrors, SessionContext context, ref Boolean IsCreditcardPaymentdone);
        void checkStatusForFISWebPayment(string token, AppErrors errors, AppErrors WebPayErrors, SessionContext context, RemotePostResponseDto remotePostRespDto);
        String GetTokenForWebPay(String cardSwipeString, SessionContext context, List<EntInvoiceDto> entInvoiceDtos, MvWebPayDto mvWebPayDto, AppErrors errors);

        MPaymentRespDto PaymentFromWebService(List<int> invoiceNbrs, String userId, AppErrors appErrors, SessionContext context);

        /// <summary>
        /// Takes a BatchResponse and also returns one; whether it is the same object is up to the
        /// implementation.
        /// </summary>
        BatchResponse InternetCardpaymentCompletionBatch(SessionContext context, DateTime runDate,BatchResponse _BatchResponse);
    }
}
