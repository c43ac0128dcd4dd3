/*
 * Declares data access for McsPaymentPlanDto records. A single plan is identified by account,
 * fleet year and month, fleet, plan number and supplement. There are list queries by invoice, by
 * date range, by plan number and status, and for refunds and the cart.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;

using Utility.Standard.Dto.Enterprise;

namespace GenDataLayer.Standard.Dao
{
   public interface McsPaymentPlanDao
    {
       void insertMcsPaymentPlanDto(McsPaymentPlanDto mcsPaymentPlanDto);

       /// <summary>
       /// planNo sits between flNbr and supNbr.
       /// </summary>
       McsPaymentPlanDto getMcsPaymentPlanDto(int accountNbr, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr,
                                       Int16 planNo, Int16 supNbr);
       void updateMcsPaymentPlanDto(McsPaymentPlanDto mcsPaymentPlanDto);
       void deleteMcsPaymentPlanDto(int accountNbr, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr,
                                       Int16 planNo, Int16 supNbr);

       /// <summary>
       /// Takes the single-plan key without planNo.
       /// </summary>
       List<McsPaymentPlanDto> getMcsPaymentPlanDtos(int accountNbr, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr,
                                      Int16 supNbr);
       /// <summary>
       /// Overloads getMcsPaymentPlanDto by invoiceNo and returns a List rather than one dto.
       /// </summary>
       List<McsPaymentPlanDto> getMcsPaymentPlanDto(int invoiceNo);
       List<McsPaymentPlanDto> getMcsPayPlanDateRangeLedger(int accountNbr, Int16 flExpCcyy, Int16 flExpMm, Int16 flNbr,
                                            Int16 supNbr, DateTime fromDate, DateTime toDate);
       List<McsPaymentPlanDto> getPaymentPlanDtoBtweenPaymentDate(DateTime fromDate, DateTime toDate,string batchProcess);
       List<McsPaymentPlanDto> getPaymentPlanDtosForNotification(Int16 planNbr, string payPlanStat);
       /// <summary>
       /// Overloads getMcsPaymentPlanDtos with an int array of invoice numbers.
       /// </summary>
       List<McsPaymentPlanDto> getMcsPaymentPlanDtos(int []invoiceNos);

       /// <summary>
       /// Takes account, fleet year and fleet only.
       /// </summary>
       bool isFirstTimeSetUpForCurrentYear(int accountNbr, Int16 flExpCcyy, Int16 flNbr);
       List<McsPaymentPlanDto> getPaymentPlanDtosForInstallmentPaymentNotice(DateTime RunDate);

       /// <summary>
       /// Takes flNbr before flExpCcyy, unlike the other plan lookups; both are Int16, so swapped
       /// arguments still compile.
       /// </summary>
       List<McsPaymentPlanDto> getPaymentPlanDtosforCart(int accountNbr, Int16 flNbr, Int16 flExpCcyy, Int16 flExpMm, 
                                 Int16 supNbr, Int16 planNbr);

       // Added for refund
       List<McsPaymentPlanDto> getMcsPayPlanForRefund(int accountNbr, Int16 flNbr = -1);
    }
}
