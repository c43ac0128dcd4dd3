/*
 * Declares the payment read operations. They cover escrow lists and balances for an account, web
 * payment and financial payment records by reference or transaction id, cash drawer records,
 * prepayment details and cart detail for a cash drawer report. A batch-mail payment detail
 * generator completes the set.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPUICOutbound.Standard.Service.IQuery
{
    public interface IIRPUICPaymentQueryService
    {
        #region Public Methods
        List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can,
            List<String> programArea, List<int> sessionId, List<string> paymentList, string escrowPaymentStatus, bool considerCurAmtF);

        List<MvWebPayDto> getMvWebPayDtoByPayRefId(int payRefId);

        List<MvFinPayMethodDto> getMvFinPayDtos(int finTranId);

        MvFinPayDto getMvFinPayDtoByFinancialTrans(int financialTrans);

        MvCashDrDto getCasgDrDtoByCashDrId(int cashDrId);

        decimal getApplicationEscrow(int accountNo, string applicationType);

        MvCustCrEscrowDto getPrepaymentDetail(int accountNo, int prepaySession);

        List<MvWebPayDto> GetWebPaymentByFinancialTransId(int finTransId);

        /// <summary>
        /// Takes office, account, invoice, transaction, cart, delivery type and printer name plus
        /// the session context, and returns a string.
        /// </summary>
        string generatePaymentDetailForBatchMail(string officeId, int accountNo, string invoiceNo, int finTranId,
            int CartID, string elecDelType, string PrinterName, SessionContext context);

        CashDrawerTransReportCartDetailVO getCartDetail(int cartId, string paymentType, string userLanguagePref);

        #endregion
    }
}
