/*
 * Declares payment plan reads. One plan is keyed by account, expiry, fleet, plan and supplement,
 * and lists come by the same keys, by invoice, by date range, for a notice run date or for
 * refunds. There are also a quarter total due, the remaining quarters, a first-time check and a
 * cancel-quarter check.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsPaymentPlanQueryService
    {
        McsPaymentPlanDto getMcsPaymentPlanDto(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short planNo, short supNbr);
        List<McsPaymentPlanDto> getMcsPaymentPlanDtos(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr);
        /// <summary>
        /// Returns the total as a decimal and also writes back the quarter string and the vehicle
        /// fee list through ref; notPaid defaults to true.
        /// </summary>
        decimal getQuarterPaymentTotalDue(int accountNo, short fltYear, short fltMonth, short fltNo, short suppNbr, SessionContext context, ref string quarter, ref List<VehicleFeeDto> vehicleFeeDtos, bool notPaid = true);
        List<string> getRamainingQuarterList(int accountNo, short fltYear, short fltMonth, short fltNo, short suppNbr, SessionContext context);
        /// <summary>
        /// Overloads by invoiceNo and returns a list, whereas the six-argument form returns one
        /// plan.
        /// </summary>
        List<McsPaymentPlanDto> getMcsPaymentPlanDto(int invoiceNo);
        bool isFirstTimeSetUpForCurrentYear(int accountNbr, short flExpCcyy, short flNbr);
        /// <summary>
        /// Returns AppErrors for an invoice rather than a bool.
        /// </summary>
        AppErrors checkCancelQuarter(int invoiceNo);
        List<McsPaymentPlanDto> getMcsPayPlanDateRangeLedger(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short supNbr,System.DateTime fromDate,System.DateTime toDate);
        List<McsPaymentPlanDto> getPaymentPlanDtosForInstallmentPaymentNotice(System.DateTime Rundate);
        /// <summary>
        /// fltNbr defaults to -1 when a caller passes only the account.
        /// </summary>
        List<McsPaymentPlanDto> getMcsPayPlanForRefund(int accountNbr, short fltNbr = -1);
    }
}
