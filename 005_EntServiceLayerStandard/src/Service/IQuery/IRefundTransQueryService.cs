/*
 * Declares refund inquiries and lookups of vehicle refund fees, supplements and prepaid accounts,
 * plus fetching the highest refund transaction number and inserting a refund transaction. The
 * paged searches take a current index, a sort expression and direction, and a page count, and
 * return their total through a ref int.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IRefundTransQueryService
    {
        /// <summary>
        /// Overloaded with the next member: a single integer financial transaction ID selects this
        /// form, which returns an array of refund transaction DTOs.
        /// </summary>
        McsRefundTransDto[] getRefundDetailForInquiry(int financialTransId);
        VehicleRefundFeeDto searchVehicleRefundFeeDto(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, string vinId);
        /// <summary>
        /// The form that takes filter values returns one page as an UpdateRefundDto array and
        /// writes the full match count back through totalcount.
        /// </summary>
        UpdateRefundDto[] getRefundDetailForInquiry(string RefundType, string RefundStatus, int CAN, int InvoiceNo,
            decimal refundAmt, DateTime date, int currentIndex, string SortExpression, SortDirection SortDirection,
            int count, ref int totalcount, int CaseNbr);

        DataSet getRefundDtosForInquiry(string RefundType, int CAN, int InvoiceNbr, string RefundStatus,
            DateTime StatusDateFrom,
            DateTime StatusDateTo, decimal RefundAmt, decimal RefundAmtUsd, int currentindex,
            string sortExpression, SortDirection SortDirection, int count, ref int totalCount, int CaseNbr);

        SupplementDto getSupplementDatabyfinancialTrnasId(int financialTrnasId);

        DataSet getDSForPrepaidAccForREfund(string appType, int accNo, int currentindex, string sortExpression,
            SortDirection SortDirection, int count, ref int totalCount);

        Int32 fetchMaxRefundTrans();

        void insertMcsRefundTransDto(McsRefundTransDto mcsRefundTransDto);
    }
}
