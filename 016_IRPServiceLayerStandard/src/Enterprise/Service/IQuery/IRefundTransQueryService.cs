/*
 * Declares read operations over refund transactions. Single lookups go by refund transaction id or
 * by a vehicle key. Array or DataSet searches filter by refund type, status, account, invoice,
 * amount and date. Several methods share a name with different parameter lists, so the argument
 * types a caller passes pick the variant. The paged variants take a start index, a sort
 * expression, a SortDirection and a page size. They also write a count back through a ref int,
 * which, being ref, must already be assigned before the call.
 */
using System.Data;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery
{
    public interface IRefundTransQueryService
    {
        VehicleRefundFeeDto searchVehicleRefundDto(int refundTrans);
        /// <summary>
        /// Overloaded by the filter-and-paging variant below; this form takes only a financial
        /// transaction id.
        /// </summary>
        McsRefundTransDto[] getRefundDetailForInquiry(int financialTransId);
        /// <summary>
        /// To get Vehicle refundFeeDto from database according to VIN provided
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="fltNo"></param>
        /// <param name="fltExpYear"></param>
        /// <param name="fltExpMonth"></param>
        /// <param name="suppNo"></param>
        /// <param name="vinId"></param>
        /// <returns>VehicleRefundFeeDto</returns>
        VehicleRefundFeeDto searchVehicleRefundFeeDto(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, string vinId);
        /// <summary>
        /// To get Partial and Full Refund Details
        /// </summary>
        /// <param name="RefundType"></param>
        /// <param name="RefundStatus"></param>
        /// <param name="CAN"></param>
        /// <param name="InvoiceNo"></param>
        /// <returns></returns>
        UpdateRefundDto[] getUpdateRefundDto(string RefundType, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date);
        /// <summary>
        /// Shares its name with the financialTransId lookup; the trailing ref totalcount lets the
        /// implementation write back a count alongside the returned array.
        /// </summary>
        UpdateRefundDto[] getRefundDetailForInquiry(String RefundType, String RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date, int currentIndex, string SortExpression, SortDirection SortDirection, int count, ref int totalcount);
        List<RefundIssuedDto> getRefundRequestedDetails(DateTime fromDate, DateTime toDate);
        UpdateRefundDto[] getUpdateRefundDto1(string RefundType, string RefundStatus, int CAN, int InvoiceNo);
        //Added for Confirm Payments screen
        UpdateRefundDto[] getRefundDetailForInquiryForConfirm(String RefundType, String RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date, int RefundTransNo);
        /// <summary>
        /// Three overloads of searchForRefundDeleteVehicle exist: this filter-only form, a paged
        /// array form, and a paged DataSet form that also takes an invoice number.
        /// </summary>
        SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus);
        SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus, string apptype, decimal refundAmt, int InvoiceNo, string SortExpression, SortDirection sortDirection, int currentIndex, int pageSize, ref int totalcount);
        SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicleForConfim(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus, string apptype, int RefundTransNo);
        /// <summary>
        /// Unlike the array overload, this returns a DataSet and orders its paging arguments as
        /// index, sort expression, direction, count.
        /// </summary>
        DataSet searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitno, int invoiceNbr, string refundstatus,int currentindex,string sortExpression, SortDirection SortDirection, int count, ref int totalCount);        
        //To searchVehicleRefundFeeDto
        VehicleRefundFeeDto searchVehicleRefundFeeDto(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int vehId);
        McsRefundTransDto getRefund(int refundTransId);
    }
}
