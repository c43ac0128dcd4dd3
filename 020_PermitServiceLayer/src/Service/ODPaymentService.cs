/*
 * Declares the payment members an implementing class must supply: lookups of payment, check and
 * balance dtos by invoice, account or reference id, a source of new reference ids, and
 * doODOWPaymentCollection, which takes the payment, deposit, detail lines, invoice numbers and
 * amounts in one call and returns a response dto.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Transactions;
using System.Web.UI;
using GenUtil;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;




namespace PermitServiceLayer.Service
{
    public interface ODPaymentService
    {
        int getNewPayRefId();

        System.Collections.Generic.List<GenUtil.Dto.OO.EntPaymentDto> searchPaymentDetail(int invoiceNbr);
        GenUtil.Dto.OO.PaymentDto getPayment(int i);
        GenUtil.Dto.OO.CheckDto[] getCheckDetailForInquiry(int finacialTrId);
        /// <summary>
        /// The argument is a list of arrays, each element an EntPaymentDto array, while the result
        /// is a flat list of PaymentDto.
        /// </summary>
        System.Collections.Generic.List<GenUtil.Dto.OO.PaymentDto> getPaymentForInvoice(List<EntPaymentDto[]> entPaymentDtosForInvoice);
        EntClientBalDto getEntBalForAppType(Int32 Accno, String appType);
        EntPaymentDto[] searchPaymentDetailsByPayRefId(int payRefId);
        /// <summary>
        /// totalDue, prepayAmt and netDue are all decimal, so swapping two of them at a call site
        /// still compiles; named arguments guard against that.
        /// </summary>
        PaymentCollectionResponseDto doODOWPaymentCollection(PaymentDto paymentDto, DailyDepositDto dailyDepositDto, List<PayCollForm> paymentDetails, List<int> invoiceArray, string canId, bool isRefund, string userId,string appType, decimal totalDue, decimal prepayAmt, decimal netDue,int provCan);
        CheckDto[] getCheckDetailForMonthlyPaymentOdow(int accountno);
        decimal getPreviousCreditAmt(int can);

        EntPaymentDto fetchInvDetailsForInvoice(int invoiceNbr);
        List<PostPaymentSearchDto> fetchPostPaymentSearchDtos(int PermitAccountNo, string PermitCode, int PermitNo, int PermitYear);
        List<string> CheckDocumentStatus(SessionContext context);
    }
}
