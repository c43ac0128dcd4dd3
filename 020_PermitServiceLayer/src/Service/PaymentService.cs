/*
 * Declares payment operations: several payment-collection variants that share a PaymentDto,
 * DailyDepositDto, payment detail list and a string account id, plus lookups of payments and web
 * payments, daily and weekly revenue logs, cart and post-payment steps, and three read-only
 * transfer action codes. Each collection variant returns a PaymentCollectionResponseDto and takes
 * monetary amounts as decimal.
 */
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using System;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface PaymentService
    {

        EntPaymentDto[] searchPaymentDetailsByPayRefId(int payRefId);
        /// <summary>
        /// canId is a string while provCan is an int, so the account travels in two forms in the
        /// same call.
        /// </summary>
        PaymentCollectionResponseDto doPaymentCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto, List<PayCollForm> paymentDetails, string canId,
            bool isRefund, decimal difference, decimal creditAbvl, string userId, decimal creditBefore, string appType, string depositType, decimal totalDue, int provCan);
        /// <summary>
        /// The escrow variant has no isRefund or provCan parameter and takes a fundTransferType and
        /// EscUid instead.
        /// </summary>
        PaymentCollectionResponseDto doEscrowDepositCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto, List<PayCollForm> paymentDetails, string canId,
            string userId, string fundTransferType, string depositType, decimal totalDue, string EscUid);

        PaymentCollectionResponseDto doIRPPaymentCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto, List<PayCollForm> PaymentDetails, string canId,
            bool isRefund, string userId, string payAppType, decimal totDue, decimal prepayAmt, decimal netDue, int provCan);
        /// <summary>
        /// Differs from doPaymentCollection by also taking the invoice numbers as a List&lt;int&gt;
        /// and a remoteAddr string.
        /// </summary>
        PaymentCollectionResponseDto doODOWPaymentCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto, List<PayCollForm> paymentDetails, List<int> invoiceArray, string canId,
           bool isRefund, string userId, string appType, string depositType, decimal totalDue, decimal prepayAmt, decimal netDue, int provCan, string remoteAddr);

        EntPaymentDto searchLatestPaymentDetail(int invoiceNbr);
        /// <summary>
        /// Returns double, while the collection methods take decimal amounts. C# has no implicit
        /// conversion from double to decimal, so combining them needs an explicit cast.
        /// </summary>
        double getTotalAmount(int payrefNo);
        List<DailyPaymentLogVo> getDailyPaymentLogVos(DateTime payReceiptDate);
        List<DailyPaymentLogVo> getWklyRvnuVos(DateTime fromdate, DateTime todate);

        void insertMcsWebPaymentDto(WebPaymentDto mcsWebPaymentDto);
        WebPaymentDto getMcsWebPaymentDto(int payRefNbr, string uniqueId);
        int getWebPaymentCount(string uniqueId);
        List<WebPaymentDto> getWebPaymentDtoList(int payRefNbr);
        WebPaymentDto getWebPaymentByUniqueId(string uniqueId);
        void updateMcsWebPaymentDto(WebPaymentDto mcsWebPaymentDto);
        /// <summary>
        /// These three members are get-only, so implementations supply the values and callers
        /// cannot assign them.
        /// </summary>
        string DOCTRACK_ACTION_TRANSFER { get; }
        string DEP_TRACK_ACTION_IND_ESCROW_TO_ESCROW_TRANSFER { get; }
        string DEP_TRACK_ACTION_IND_ESCROW_TO_REFUND_TRANSFER { get; }
        AppErrors addToCart(int invoiceNbr, List<MvSrvcTransFeeDto> MvSrvcTransFeeDtoList);
        /// <summary>
        /// Takes the invoice number and a financial transaction id, the same kind of id that
        /// IsCartInsertedIntoRMS takes.
        /// </summary>
        bool doPostPayment(SessionContext context, int invoiceNbr, int finTransId);
        string ProgAreaFromInvoiceNo(int invoiceNo);
        List<TransactionRevenuelVO> getTransactionRevenuelVOGivenCartId(int cartId, int accountNo);
        bool IsCartInsertedIntoRMS(int financialTransId);
        AppErrors CheckStoredCreditForBackOut(int accountNbr, int invoiceNbr);
        PostPaymentActivityResponse doPostPaymentFromOO(PostpaymentActivityRequest request, SessionContext context);
    }
}
