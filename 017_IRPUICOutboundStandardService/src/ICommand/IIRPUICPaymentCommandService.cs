/*
 * Declares the payment write operations. They cover cart cleanup by invoice number, inserting a
 * web payment, kiosk cart payment, refund transaction lookup and insert, and post-payment
 * completion, which also returns report paths and an error flag through ref parameters.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.UIC;

namespace IRPUICOutbound.Standard.Service.ICommand
{
    public interface IIRPUICPaymentCommandService
    {
        void cartCleanup(int invoiceNo);

        int insertMvWebPay(MvWebPayDto mvWebPayDto);

        ResponseDto DoKIOSKCartPayment(RequestDto requestDto);
        
        /// <summary>
        /// Both ref arguments are outputs that the implementation overwrites from the service
        /// response.
        /// </summary>
        AppErrors CompletePostPayment(int can, int cartId, SessionContext sessionContext,ref List<string> reportsPath,ref bool isErrorFound); 

        int fetchMaxRefundTrans();

        void insertMcsRefundTransDto(McsRefundTransDto mcsRefundTransDto);
    }
}
