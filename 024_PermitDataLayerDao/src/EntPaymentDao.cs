/*
 * Declares payment rows addressed by invoice number and pay reference id, with insert, delete,
 * fetch, updates by pay reference id and searches returning one EntPaymentDto, a List or an array.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Dto.OO.Vo;
using System.Transactions;

namespace PermitDataLayer.Dao
{
    public interface EntPaymentDao
    {
        void insert(EntPaymentDto entPaymentDto);
        int deleteEntPayment(int invceNbr, int payRefId);
        int updateForPayRefId(int payRefId, int financialTransId, String status);
        EntPaymentDto fetchEntPayment(int invceNbr, int payRefId);
        EntPaymentDto searchLatestPaymentDetail(int invoiceNbr);
        List<EntPaymentDto> searchPaymentDetail(int invoiceNbr);
        EntPaymentDto[] getEntInvoiceForInquiry(int invoceNbr);
        EntPaymentDto[] searchPaymentDetailsByPayRefId(int payRefId);
        /// <summary>
        /// Takes the same parameters as updateForPayRefId, plus an invoice number as the last
        /// argument.
        /// </summary>
        int updateForPayRefIdODOW(int payRefId, int financialTransId, String status, int invoiceno);
    }
}
