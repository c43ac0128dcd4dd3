/*
 * Declares the contract for escrow deposits. It covers recording a deposit with its invoice and
 * payment, posting after a payment collection, and balance reads by can, application type and
 * deposit type. It also declares a paged DataSet for inquiry and transfers from escrow either to a
 * refund or to another deposit type.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Data;

namespace PermitServiceLayer.Service
{
    public interface EscrowDepositService
    {
        /// <summary>
        /// Takes the deposit, invoice and payment DTOs in one call and returns nothing.
        /// </summary>
        void InsertEscrowDeposit(EscrowDepositDto escrowDepDto, PermitEntInvoiceDto entInvoiceDto, EntPaymentDto entPaymentDto);

        EntClientBalDto getEntClientBalDto(int can, string appType, String depositType);
        void doEscrowDepositPostPayment(PaymentCollectionResponseDto payCollResp, SessionContext irpSessionContext,string invoiceNo, int prepayId, string Uid);
        List<EntClientBalDto> GetLatestClientBalance(int can, string appType, string depositType);

        /// <summary>
        /// Paging is by pagesize and pageindex only; there is no ref total count, so the number of
        /// rows has to come from the returned DataSet.
        /// </summary>
        DataSet getDataSetForEscrowInquiry(int can, string appType, string depositType, string sortexpression,
                SortDirection direction, int pagesize, int pageindex);

        void DoTransferEscrowAmountToRefund(int can, String depositType, decimal transferEscAmt);

        /// <summary>
        /// Unlike DoTransferEscrowAmountToRefund, this method takes the amount before the deposit
        /// types and also takes a target toDepositType.
        /// </summary>
        void DoTransferAmountEscrowToEscrow(int can , decimal transferEscAmt, string depositType, string toDepositType);
    }
}
