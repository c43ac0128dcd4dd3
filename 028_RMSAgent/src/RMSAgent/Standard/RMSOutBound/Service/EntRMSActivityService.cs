/*
 * Declares lookups over payment, deposit, refund, escrow, web payment and payment gateway response
 * records. Every member returns data; most are keyed by a financial transaction id, a business or
 * transaction date, or a deposit id.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace RMSAgent.Standard.RMSOutBound.Service
{
    public interface EntRMSActivityService
    {
        List<MvFinPayMethodDto> getPaymentListByFinTransId(int finTransId);

        List<MvDepositDto> getMvDepositDtoListByBusDt(DateTime busdate);

        List<MvDepositPayTypeDto> getMvDepositPayTypeDtoList(int depId);

        /// <summary>
        /// Filters by account number, lists of program areas, invoice ids and payment types, an
        /// availability string, and a boolean whose effect is left to the implementation.
        /// </summary>
        List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int accountNo, List<string> programArea, List<int> invoiceIds, List<string> paymentTypes, string availability, bool considerCurrAmtF);

        MvFinPayDto getMvFinPayDto(int finTransId);

        List<McsRefundTransDto> getMcsRefundTransDtoList(DateTime refundDate, string TransType);

        List<MvWebPayDto> getMvWebPayDtoListByFinTransId(int finTransId);

        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByFinalcialTransId(int finTransId);

        List<McsRefundTransDto> getMcsRefundTransDtoByFinTransId(int finTransId);

        List<MvCustCrEscrowDto> getMvCustCrEscrowDtoByTransDtAndEscrowReason(DateTime transDt, string escrowReason);

        McsOnMpgResponseDto getMcsOnMpgResponseDto(string transactionID);
    }
}
