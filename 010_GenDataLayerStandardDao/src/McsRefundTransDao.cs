/*
 * Data-access contract for refund transactions, with members grouped around several tasks: plain
 * CRUD keyed by an int refund transaction id, inquiry and confirmation searches, vehicle-delete
 * refund fee searches and updates, batch and report pulls filtered by date range, and
 * int-returning sequence or max lookups. Several searches page their results through a current
 * index, a sort expression, a direction and a page size. Those searches hand a total back through
 * a ref int. Any class implementing the interface must supply every member, so adding one here
 * breaks all implementers.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using System.Data;
using System;
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface McsRefundTransDao
    {
        void insertMcsRefundTransDto(McsRefundTransDto mcsRefundTransDto);
        McsRefundTransDto getMcsRefundTransDto(int refundTrans);
        void updateMcsRefundTransDto(McsRefundTransDto mcsRefundTransDto);
        void deleteMcsRefundTransDto(int refundTrans);
        /// <summary>
        /// One of two getRefundDetailForInquiry overloads. This one takes only a financial
        /// transaction id, while the other takes filter, paging and sort arguments.
        /// </summary>
        McsRefundTransDto[] getRefundDetailForInquiry(int financialTransId);
        RefundTransSearchDto[] getRefundTransForTaxReturn(DateTime runDate);
        /// <summary>
        /// The totalcount argument is passed by ref, so the caller must pass an assigned variable
        /// and read the written value after the call. The currentIndex and pageSize arguments
        /// choose the page window.
        /// </summary>
        SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus, string apptype, decimal refundAmt, int invoiceNbr, string SortExpression, SortDirection sortDirection, int currentIndex, int pageSize, ref int totalcount);
        VehicleRefundFeeDto searchVehicleRefundFeeDto(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int vehId);
        UpdateRefundDto[] getUpdateRefundDto(string RefundType, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date);
        /// <summary>
        /// Takes the whole array in one call and reports the outcome as a bool, not as an
        /// exception-free void.
        /// </summary>
        bool updateRefundTransDtosPostRegisterGeneration(RefundTransSearchDto[] refundTransDtos);
        /// <summary>
        /// Returns an untyped DataSet, so callers read columns by name. CaseNbr is optional with a
        /// default of 0. A call made through this interface uses this declaration's default, which
        /// is compiled into the call site, so changing it means rebuilding the callers.
        /// </summary>
        DataSet getRefundDtosForInquiry(string RefundType, int CAN, int InvoiceNbr, string RefundStatus, DateTime StatusDateFrom, DateTime StatusDateTo, decimal RefundAmt, decimal RefundAmtUsd, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount, int CaseNbr = 0);
        List<RefundIssuedDto> getRefundRequestedDetails(DateTime fromDate, DateTime toDate);
        UpdateRefundDto[] getRefundDetailForInquiryForConfirm(string RefundType, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date, int RefundTransNo);
        /// <summary>
        /// Takes RefundTransNo in place of the amount and invoice arguments used by the paged
        /// searchForRefundDeleteVehicle overload.
        /// </summary>
        SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicleForConfim(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus, string apptype, int RefundTransNo);
        void UpdateForRefundDeleteVehicle(VehicleRefundFeeDto vehicleRefundFeeDto);
        /// <summary>
        /// Same first four filters as getUpdateRefundDto, but without the amount and date
        /// arguments.
        /// </summary>
        UpdateRefundDto[] getUpdateRefundDto1(string RefundType, string RefundStatus, int CAN, int InvoiceNo);
        /// <summary>
        /// searchForRefundDeleteVehicle has three overloads with different return types. C# tells
        /// them apart only by parameter list, so this one is chosen by the VIN and start and end
        /// dates.
        /// </summary>
        SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus, string vinNbr, DateTime startDate, DateTime endDate);
        McsRefundTransDto[] getRefundDetailForIRP(DateTime RefundDate, string transType);
        /// <summary>
        /// This overload returns a DataSet and pages through currentindex and count, with
        /// totalCount passed by ref. Its parameter order differs from the array-returning paged
        /// overload, so argument position matters.
        /// </summary>
        DataSet searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitno, int invoiceNbr, string refundstatus, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        McsRefundTransDto[] getRefundDetailForIRPVehicle(DateTime RunDate);
        VehicleRefundFeeDto searchVehicleRefundDto(int refundTrans);
        /// <summary>
        /// getNewRefundTransId, fetchMaxRefundTrans and getNewRefundRegSeqId take no arguments and
        /// return a bare int.
        /// </summary>
        int getNewRefundTransId();
        int fetchMaxRefundTrans();
        void insertVehicleRefundFeeDto(VehicleRefundFeeDto vehicleRefundFeeDto);
        int getNewRefundRegSeqId();
        List<McsRefundTransDto> getRefundForIRPDeleteVehicle(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr);
        RefundTransSearchDto[] getRefundTransForEscrowPrepayment(DateTime runDate, string refundType, string refundStatus);
        McsRefundTransDto[] getRefundDetailForLedger(int financialTransId);
        /// <summary>
        /// Identifies the row to delete by the refund transaction id together with a VIN, not by
        /// the id alone.
        /// </summary>
        void DeleteVehicleRefundFeeDto(int refundTransId, string vinId);
        List<McsRefundTransDto> getAllRefundDtos(DateTime fromDate, DateTime Todate, string refundStatInd);
        /// <summary>
        /// Same date and status filters as getAllRefundDtos, plus an office id.
        /// getAllRefundDtosForAudit shares this exact signature.
        /// </summary>
        List<McsRefundTransDto> getAllRefundDtosByOffice(DateTime fromDate, DateTime runDate, string refundStatInd, string officeId);
        List<McsRefundTransDto> getAllRefundDtosForAudit(DateTime fromDate, DateTime runDate, string refundStatInd, string officeId);
        RefundIssuedDto[] getPrepaymentRefundIssuedDetails(DateTime fromDate, DateTime toDate);
        List<McsRefundTransDto> getDenialRefundDtos(DateTime fromDate, DateTime runDate);
        List<RefundIssuedDto> getRefundRequestedDetailsAudit(DateTime fromDate, DateTime toDate);
        List<RefundIssuedDto> FuelTaxgetRefundRequestedDetails(DateTime fromDate, DateTime toDate);
        SupplementDto getSupplementDtoForFinancialTrans(int financialTransId);
        /// <summary>
        /// CaseNbr defaults to 0 here as well, and totalcount is passed by ref to receive the
        /// count.
        /// </summary>
        UpdateRefundDto[] getRefundDetailForInquiry(string RefundType, string RefundStatus, int CAN, int InvoiceNo, decimal refundAmt, DateTime date, int currentIndex, string SortExpression, SortDirection SortDirection, int count, ref int totalcount, int CaseNbr = 0);
    }
}
