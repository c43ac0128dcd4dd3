/*
 * Declares daily deposit storage and the payment queries for daily summaries: single
 * DailyDepositDto reads by user and open date or by financial transaction, and PaymentDto arrays
 * selected by dates.
 */
using System;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Dto.OO.Vo;
using System.Transactions;

namespace PermitDataLayer.Dao
{
    public interface DailyDepositDao
    {
        void insertOrUpdateDailyDeposit(DailyDepositDto dailyDepositDto);
        DailyDepositDto getDailyDeposit(String userId, DateTime openDt);
        PaymentDto[] getPayDetailsForDailySummary(DateTime fromReceiptDate, DateTime toReceiptDt);
        DailyDepositDto getDailyDepositForFinancialTrans(int financialTrans);
        PaymentDto[] getPayDetailsForDailySummaryRefundBatch(DateTime fromDate, DateTime toDate);
        int deleteDailyReceptTrack(int financialTrans);
        /// <summary>
        /// Overload of getPayDetailsForDailySummary that takes one payment date instead of a from
        /// and to pair.
        /// </summary>
        PaymentDto[] getPayDetailsForDailySummary(DateTime paymentDate);
    }
}
