/*
 * Data-access contract for customer credit escrow rows, keyed by an int escrow number. Around the
 * CRUD members it offers lookups by account, session, financial transaction, invoice, application
 * type and escrow reason, plus balance checks. Many report pulls return untyped DataSets and page
 * or cap their results. Paged members return a total through ref int parameters, so callers must
 * pass assigned variables and read them after the call. Every member must be implemented by any
 * class taking the interface.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
    public interface MvCustCrEscrowDao
    {
        void insertMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto);
        MvCustCrEscrowDto getMvCustCrEscrowDto(int escrowNbr);
        void updateMvCustCrEscrowDto(MvCustCrEscrowDto mvCustCrEscrowDto);
        void deleteMvCustCrEscrowDto(int escrowNbr);
        /// <summary>
        /// Takes filter lists for program area, session and payment type, plus a status string. Two
        /// flags, considerCurAmtF and isForUpdate, shape the query.
        /// getMaxAvailableProcessedCustCrPrePaidEscrowDtoList shares this exact parameter list, so
        /// the two calls differ only by name.
        /// </summary>
        List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, List<string> programArea, List<int> sessionId, List<string> paymentList,
                                                                            string escrowPaymentStatus, bool considerCurAmtF, bool isForUpdate);
        /// <summary>
        /// Takes the DTO together with a separate decimal crAmtCurr and returns an int rather than
        /// void.
        /// </summary>
        int updateMvCustCrEscrowDtobyCrAmtCurr(MvCustCrEscrowDto mvCustCrEscrowDto, decimal crAmtCurr);
        /// <summary>
        /// getDSForPrepaidAcc and getDSForPrepaidAccDetail share this signature.
        /// getDSForPrepaidAccDailySummary drops the account number.
        /// </summary>
        DataSet getDSForPrepaidAcc(DateTime frmDt, DateTime toDt, string escrowType, int accNo);
        DataSet getDSForPrepaidAccDetail(DateTime frmDt, DateTime toDt, string escrowType, int accNo);
        DataSet getDSForPrepaidAccDailySummary(DateTime frmDt, DateTime toDt, string escrowType);
        List<MvCustCrEscrowDto> getCanclePrePaidDto(int accountNo, string applicationType, List<string> PaymentTypes);
        /// <summary>
        /// Returns a single decimal for an account and application type, not a list of rows.
        /// </summary>
        decimal getApplicationEscrow(int accountNo, string applicationType);
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtos(int accountNo, List<string> paymentList);
        /// <summary>
        /// Paged form of getMvCustCrEscrowDtos. Same account and payment-type filters, plus index,
        /// sort and count, with totalCount passed by ref.
        /// </summary>
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosForHist(int accountNo, List<string> paymentList
            , int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByFinalcialTransId(int finacialTransId);
        List<MvCustCrEscrowDto> getMvCustCrEscrowListByTransDtEscrowReason(DateTime transDt, string escrowReason);
        MvCustCrEscrowDto getEscrowDetailsForCancelCC(int can, int finTransId);
        /// <summary>
        /// Takes an escrow DTO and returns one. fetchEntInvoiceDto is optional and defaults to
        /// false, and that default comes from this declaration when called through the interface.
        /// </summary>
        MvCustCrEscrowDto getCartIdAndInvId(MvCustCrEscrowDto mvCustCrEscrowDto, bool fetchEntInvoiceDto = false);
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByInvoiceId(int invoiceId);

        MvCustCrEscrowDto getMvCustCrEscrowByInvoiceIdEscrowReason(int invoiceId, string escrowReason);
        MvCustCrEscrowDto getMvCustCrEscrowForPrePayment(int can, int sessionId, string escrowReason, string apptype);
        /// <summary>
        /// getPrepaymentDetail returns one DTO, while getPrepaymentDetails takes the same two
        /// arguments and returns a list.
        /// </summary>
        MvCustCrEscrowDto getPrepaymentDetail(int accountNo, int prepaySession);
        List<MvCustCrEscrowDto> getPrepaymentDetails(int accountNo, int prepaySession);
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosAll(int accountNo);
        MvCustCrEscrowDto getPrepaymentDetailsForBal(int can, int prepaySession);
        /// <summary>
        /// Paged DataSet filtered by application type and account. totalCount is passed by ref.
        /// </summary>
        DataSet getDSForPrepaidAccForREfund(string appType, int accNo, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);
        DataSet getDSForUnusedEscrowReport(string appType);
        DataSet fetchDataForIFTACrdtRmvBatch(DateTime date, DateTime endDate);
        DataSet getAvlInfoForIftaCredit(int accNo);

        /// <summary>
        /// Returns a DTO, while getAvlInfoForIftaCredit takes the same account number and returns a
        /// DataSet.
        /// </summary>
        MvCustCrEscrowDto getAvlBalForIftaCredit(int accNo);
        MvCustCrEscrowDto getNegativeAvlBalForAudit(int accNo);
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosByCanAppType(int can, string appType);
        List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrPrePaidEscrowDtoList(int can, List<string> programArea, List<int> sessionId, List<string> paymentList,
                                                                                                        string escrowPaymentStatus, bool considerCurAmtF, bool isForUpdate);
        /// <summary>
        /// Same as getMvCustCrEscrowForPrePayment with one more argument, a payment type string.
        /// </summary>
        MvCustCrEscrowDto getMvCustCrEscrowForPrePaymentByPayType(int can, int sessionId, string escrowReason, string apptype , string payType);
        MvCustCrEscrowDto getMvCustCrEscrowForICC(int can,string apptype,string escrowType);
        /// <summary>
        /// Report query with two ref parameters, isDataFound and totalCount, both written back to
        /// the caller. Payment status and application type accept string arrays, so one call can
        /// match several values. The paging arguments and maxLimitForExportData bound the size of
        /// the result.
        /// </summary>
        DataSet getCreditCardPaymentReportData(int accountNo, DateTime frmDt, DateTime toDt, string payerUserID
                                            , string creditCardMaskNBR, string[] paymentStatus, string authorizationNo, string[] appType, decimal ccAmount
                                            , int invoiceNo, string elecDevType, ref bool isDataFound, int cartId
                                            , int CurrentIndex, string SortExpression, SortDirection sortDirection, ref int totalCount
                                            , int maxLimitForExportData);
        /// <summary>
        /// Takes no paging index, but still passes totalCount by ref and a maxLimitForExportData
        /// cap.
        /// </summary>
        DataSet getDSForPrepaidDepositReport(DateTime fromDate, DateTime toDate, string appType, int accountNo, ref int totalCount, int maxLimitForExportData);
    }
}
