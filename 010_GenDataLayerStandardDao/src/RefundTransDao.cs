/*
 * Declares the data-access contract for refund transactions and their per-vehicle refund fee
 * records, with no implementation or state of its own. Callers insert, update, get, find and
 * remove refunds by an int refund transaction id, and look up refunds by account, fleet, expiry
 * and supplement numbers or by a run date. Several names are overloaded. The paged searches return
 * one page of rows and report the full match count through a ref parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface RefundTransDao
    {
        void insertRefund(RefundTransDto refundTransDto);
        void updateRefund(RefundTransDto refundTransDto);
        RefundTransDto getRefund(int refundTransId);
        RefundTransDto[] findRefunds(RefundTransDto query);
        bool remove(int refundTransId);
        /// <summary>
        /// getNewRefundTransId, getNewRefundRegSeqId and fetchMaxRefundTrans take no arguments and
        /// return an int, while insertRefund and insertVehicleRefundFeeDto return void, so no
        /// insert in this contract hands an id back.
        /// </summary>
        int getNewRefundTransId();
        /// <summary>
        /// This name has a second overload further down: this one takes only a financial
        /// transaction id and returns RefundTransDto[], while the other takes refund filters plus
        /// paging arguments and returns UpdateRefundDto[].
        /// </summary>
        RefundTransDto[] getRefundDetailForInquiry(int financialTransId);
        RefundTransDto[] getRefundInfoForApplnTypeAndStatus(string ApplicationType, string RefundStatus);
        /// <summary>
        /// Both batch updates report success as a bool. The first takes RefundTransDto[] and the
        /// second takes RefundTransSearchDto[], so results from getRefundTransForTaxReturn or
        /// getRefundTransForEscrowPrepayment have the array type the second one accepts.
        /// </summary>
        bool updateRefundTransDtos(RefundTransDto[] refundTransDtosFinal);
        bool updateRefundTransDtosPostRegisterGeneration(RefundTransSearchDto[] refundTransDtos);
        RefundTransDto[] getRefundDetailForBatchProcess(int financialTransId);
        /// <summary>
        /// Three overloads share this name. This one filters by account, fleet, expiry year,
        /// supplement, unit and status and returns an array, the next adds an invoice number and
        /// paging and returns a DataSet, and a later one adds application type, amount and invoice
        /// and returns a paged array. They differ by parameter list, so the count and types of the
        /// arguments decide which one is called.
        /// </summary>
        SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus);
        /// <summary>
        /// currentindex and count pick the page, and sortExpression with SortDirection orders it.
        /// totalCount is passed by ref so the implementation can write the total number of matches
        /// back into the caller's variable.
        /// </summary>
        DataSet searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitno, int invoiceNbr, string refundstatus, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        void UpdateForRefundDeleteVehicle(VehicleRefundFeeDto vehicleRefundFeeDto);
        /// <summary>
        /// Three overloads of searchVehicleRefundFeeDto exist. This one looks up by refund
        /// transaction and a vinInd flag, and the two others also take the expiry month and differ
        /// only in their last argument, a string vinId or an int vehId, so the argument's type
        /// selects between them.
        /// </summary>
        VehicleRefundFeeDto searchVehicleRefundFeeDto(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, int refundTrans, string vinInd);
        void insertVehicleRefundFeeDto(VehicleRefundFeeDto vehicleRefundFeeDto);
        VehicleRefundFeeDto searchVehicleRefundFeeDto(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, string vinId);
        /// <summary>
        /// Keyed by both the refund transaction id and a vehicle id string, unlike remove, which
        /// takes the refund id alone and reports the outcome as a bool.
        /// </summary>
        void DeleteVehicleRefundFeeDto(int refundTransId, string vinId);
        RefundTransDto[] getRefundTrans(DateTime RunDate);
        int searchForRefundDeleteVehicleCount(int can, short fltNbr, short fltExpYear, short suppNbr, string unitno, string refundstatus);
        int searchForRefundApprovedDeleteVehicleCount(int can, short fltNbr, short fltExpYear, short fltExpMm, short suppNbr, string Vin, string plateno, string unitno, string refundstatus);
        UpdateRefundDto[] getUpdateRefundDto(string RefundType, string RefundStatus, int CAN, int InvoiceNo, double refundAmt, DateTime date);
        RefundTransDto[] getRefundDetailForIRP(DateTime RunDate);
        VehicleRefundFeeDto searchVehicleRefundDto(int refundTrans);
        RefundTransDto[] getRefundDetailForIRPVehicle(DateTime RunDate);
        int getNewRefundRegSeqId();
        SearchVehicleRefundFeeDto[] getRefundDetailsForRefundDenialLetters();
        bool updateRefundTransDtosForRefundDenialLetter(RefundTransDto[] refundTransDtosFinal);
        UpdateRefundDto[] getUpdateRefundDto1(string RefundType, string RefundStatus, int CAN, int InvoiceNo);
        RefundTransDto[] getRefundDetailForLedger(int financialTransId);
        RefundTransDto[] getRefundTransForIFTASupplement(DateTime RunDate);
        RefundTransSearchDto[] getRefundTransForTaxReturn(DateTime runDate);
        UpdateRefundDto[] getRefundDetailForInquiry(string RefundType, string RefundStatus, int CAN, int InvoiceNo, double refundAmt, DateTime date, int currentIndex, string SortExpression, SortDirection SortDirection, int count, ref int totalcount);
        List<RefundIssuedDto> getRefundIssuedDetails(DateTime fromDate, DateTime toDate);
        UpdateRefundDto[] getRefundDetailForInquiryForConfirm(string RefundType, string RefundStatus, int CAN, int InvoiceNo, double refundAmt, DateTime date, int RefundTransNo);
        SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicle(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus, string apptype, double refundAmt, int InvoiceNo, string SortExpression, SortDirection sortDirection, int currentIndex, int pageSize, ref int totalcount);
        SearchVehicleRefundFeeDto[] searchForRefundDeleteVehicleForConfim(int can, short fltNbr, short fltExpYear, short suppNbr, string unitNbr, string refurndStatus, string apptype, int RefundTransNo);
        List<RefundTransDto> getRefundForIRPDeleteVehicle(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr);
        RefundTransSearchDto[] getRefundTransForEscrowPrepayment(DateTime runDate, string refundType, string refundStatus);
        RefundIssuedDto[] getPrepaymentRefundIssuedDetails(DateTime fromDate, DateTime toDate);
        /// <summary>
        /// Adds a status date range from StatusDateFrom to StatusDateTo to the refund filters and
        /// pages like the other DataSet searches, with the full count written back through
        /// totalCount.
        /// </summary>
        DataSet getRefundDtosForInquiry(string RefundType, int CAN, int InvoiceNbr, string RefundStatus, DateTime StatusDateFrom, DateTime StatusDateTo, double RefundAmt, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        VehicleRefundFeeDto searchVehicleRefundFeeDto(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short suppNo, int vehId);
        int fetchMaxRefundTrans();
    }
}
