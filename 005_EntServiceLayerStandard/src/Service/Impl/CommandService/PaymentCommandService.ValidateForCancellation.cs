/*
 * Decides whether the payment behind a cart may be cancelled by running a long chain of checks and
 * adding each failure to one AppErrors result, mostly without stopping at the first failure. The
 * cart is resolved to a payment reference, then to its financial payment row, its cash drawer and
 * the invoices it paid, and every later check reads those shared values. Invoice checks branch on
 * program area and on the text before the first ';' in the first invoice's Description. Refund and
 * escrow checks against the financial transaction come last. Some findings go to context.AppErrors
 * instead, and two audit conflicts return early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using System.Data;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.FTAX;
using EntServiceLayer.Standard.Service.ICommand;
using Dto = Utility.Standard.Dto;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {
        /// <summary>
        /// Builds its result in a fresh AppErrors and returns it, so the caller inspects that
        /// collection to see which checks failed. A cartId of zero or less skips every check and
        /// returns the empty collection. IsCashDrHold is only ever set to true here, so whatever
        /// value the caller passed in survives when the drawer is not on hold. can is read only by
        /// the escrow balance lookup near the end. Any exception from a lookup is logged and
        /// rethrown wrapped, so the caller never receives a partially filled result.
        /// </summary>
        public AppErrors validateForCancellation(int cartId, int can, ref bool IsCashDrHold, SessionContext context)
        {
            // Every blocking check appends to this collection, and it is returned even when
            // nothing was added; the non-blocking notices further down go to context.AppErrors
            // instead.
            AppErrors l_AppErrors = new AppErrors();
            try
            {
                if (cartId > 0)
                {
                    #region PaymentTransInfo
                    // A cart that has no payment reference (zero or less) has nothing to cancel,
                    // so the whole validation block is skipped and the empty result is returned.
                    int l_nEntPayTransId = _paymentQueryService.getPayRefIdGivenCartId(cartId);
                    bool l_IsAnyAcctImprRefund = false;
                    if (l_nEntPayTransId > 0)
                    {
                        // This financial payment row supplies the cash drawer id for the drawer
                        // check and the FinTransId that the refund and escrow checks at the end
                        // are keyed on.
                        Dto.Enterprise.MvFinPayDto l_objMvFinPayDto = _paymentQueryService.getMvFinPayDtoByPayRefId(l_nEntPayTransId);
                        // CollectionRoles is split on commas; a user whose role matches any entry,
                        // ignoring case, follows the collection-role drawer rules below instead of
                        // the ordinary ones.
                        string[] l_arrSCApps = Constants.UtilSettings.CollectionRoles.Split(',');
                        // When no drawer row is found, both drawer checks are skipped and
                        // validation carries on with the invoices.
                        MvCashDrDto l_objMvCashDrDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(l_objMvFinPayDto.CashDrId);
                        if (l_objMvCashDrDto != null)
                        {
                            // Users outside the collection roles may cancel only while the drawer
                            // status is exactly 'O'; any other status, including 'C' and 'H', adds
                            // ENTPAY74.
                            if (!StringUtil.equalsIgnoreCaseOr(context.Role, l_arrSCApps))
                            {
                                if (l_objMvCashDrDto.DrStat != "O")
                                {
                                    l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY74"));
                                }
                            }
                            // Collection-role users are blocked only by drawer status 'C'. Status
                            // 'H' does not block; it is reported back through IsCashDrHold, and
                            // any other status passes silently.
                            if (StringUtil.equalsIgnoreCaseOr(context.Role, l_arrSCApps))
                            {
                                if (l_objMvCashDrDto.DrStat == "C")
                                {
                                    l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY152"));
                                }
                                else if (l_objMvCashDrDto.DrStat == "H")
                                {
                                    IsCashDrHold = true;
                                }
                            }
                        }
                        // Invoice-payment rows for the cart; the IFTA, FTAX and permit checks
                        // later treat its first element as the payment being cancelled and match
                        // invoices to these rows.
                        List<MvInvPayDto> l_lstMvInvPayDto = _MvInvPayDao.getInvPayDtosGivenCartId(cartId, true);
                        // Paid invoices for the cart drive each of the invoice blocks below, and
                        // each block is guarded by a null-or-empty test on this list.
                        List<EntInvoiceDto> l_lstEntInvoiceDtos = _EntInvoiceDao.getMcsPaidInvoiceDtosGivenCartId(cartId);
                        if (l_lstEntInvoiceDtos != null && l_lstEntInvoiceDtos.Count > 0)
                        {
                            // Only invoices whose ProgramArea is exactly 'IRP', compared
                            // case-sensitively, feed the installment, delete-date and
                            // consumed-credit checks in this block.
                            List<int> l_lstInvoiceNbrs = l_lstEntInvoiceDtos.Where(a => a.ProgramArea == "IRP").Select(a => a.InvoiceNo).ToList();
                            if (l_lstInvoiceNbrs != null && l_lstInvoiceNbrs.Count > 0)
                            {
                                // Supplements tied to those IRP invoices; this one list is reused
                                // by the first installment loop, Check 1 and Check 3.
                                List<Dto.IRP.SupplementDto> l_lstSupplementDto = _irpQueryService.getSupplementByInvoiceNbrs(l_lstInvoiceNbrs);
                                foreach (Dto.IRP.SupplementDto l_objDto in l_lstSupplementDto)
                                {
                                    // Installment rows for the supplement, looked up by account,
                                    // fleet expiry year and month, fleet number and supplement
                                    // number.
                                    List<McsPaymentPlanDto> l_lstMcsPaymentPlanDto = _McsPaymentPlanDao.getMcsPaymentPlanDtos(l_objDto.AccountNbr, l_objDto.FltExpCcYy, l_objDto.FltExpMm,
                                        l_objDto.FltNbr, l_objDto.SuppNbr);
                                    foreach (McsPaymentPlanDto l_objMcsDto in l_lstMcsPaymentPlanDto)
                                    {
                                        // Plan number 1 never counts here. For an installment-type
                                        // supplement, any later installment already marked PAID
                                        // blocks cancellation, and break stops the scan so GEN1367
                                        // is added at most once per supplement.
                                        if (l_objMcsDto.PlanNo != 1 && l_objDto.PaymentOption == Constants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE)
                                        {
                                            if (l_objMcsDto.PayPlanStatus.Trim() == Constants.InvoiceStatus.PAID)
                                            {
                                                l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1367));// Cancellation is not allowed as installment record is already paid, cancel the invoiced installment.
                                                break;
                                            }
                                        }
                                    }
                                    // Keeps later installments that are not yet PAID but already
                                    // carry a positive invoice number; if such an installment
                                    // invoice has been put in a cart, cancelling this payment is
                                    // blocked.
                                    List<McsPaymentPlanDto> l_lstMcsPaymentPlanDto1 = l_lstMcsPaymentPlanDto.Where(a => !StringUtil.equalsIgnoreCase(a.PayPlanStatus, Constants.InvoiceStatus.PAID)
                                        && a.PlanNo != 1 && a.InvoiceNbr != 0 && a.InvoiceNbr > 0).ToList();
                                    if (l_lstMcsPaymentPlanDto1 != null && l_lstMcsPaymentPlanDto1.Count > 0)
                                    {
                                        foreach (McsPaymentPlanDto l_objMcsDto in l_lstMcsPaymentPlanDto1)
                                        {
                                            EntInvoiceDto l_objInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(l_objMcsDto.InvoiceNbr);
                                            if (l_objInvoiceDto != null)
                                            {
                                                // DateTime.MinValue is passed as the date argument;
                                                // a non-null row means the installment's invoice has
                                                // a cart-invoice-payment entry, which adds IRPVEH346
                                                // once and stops scanning this supplement's
                                                // installments.
                                                MvCartInvPayDto l_objMvCartInvPayDto = _CartQueryService.getMvCartInvPayDtobyInvIdforCurrentDt(l_objInvoiceDto.InvoiceNo, DateTime.MinValue);
                                                if (l_objMvCartInvPayDto != null)
                                                {
                                                    l_AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH346)));
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Shared by every supplement and vehicle in the loop below. Once a
                                // match sets it, GEN1364 is added a single time after the loop,
                                // and later vehicles skip their unpaid-installment cart check.
                                bool l_IsSameInvoicePaid = false;
                                foreach (Dto.IRP.SupplementDto l_objDto1 in l_lstSupplementDto)
                                {
                                    // Only supplements whose type indicator is DEV or EOU,
                                    // ignoring case, are examined for installment payments made
                                    // after this transaction.
                                    if (StringUtil.equalsIgnoreCaseOr(l_objDto1.SuppTypeInd, new string[] { "DEV", "EOU" }))
                                    {
                                        List<Dto.IRP.VehicleSupplementDto> l_lstVehicleSuppDto = _irpQueryService.fetchVehicleSuppDetails(l_objDto1.AccountNbr, l_objDto1.FltNbr, l_objDto1.FltExpCcYy,
                                            l_objDto1.FltExpMm, l_objDto1.SuppNbr);
                                        // The fleet is fetched once per supplement and used to
                                        // classify every vehicle in it as trailer or intrastate.
                                        Dto.IRP.FleetDto l_objFleetDto = _irpQueryService.getFleet(l_objDto1.AccountNbr, l_objDto1.FltNbr, l_objDto1.FltExpCcYy, l_objDto1.FltExpMm);
                                        if (l_lstVehicleSuppDto.Count > 0)
                                        {
                                            foreach (Dto.IRP.VehicleSupplementDto l_objDto2 in l_lstVehicleSuppDto)
                                            {
                                                // Per-vehicle flags with defaults that let the
                                                // comparison run: a trailer fleet or a light
                                                // intrastate registration turns the installment
                                                // comparison off for that vehicle.
                                                bool l_IsTrailer = false;
                                                bool l_IsIntraCloseReg = true;
                                                // Vehicles whose base-jurisdiction credit waive flag
                                                // is 'Y', ignoring case, are skipped entirely.
                                                if (!StringUtil.equalsIgnoreCase(l_objDto2.BaseJurCreditWaiveF, "Y"))
                                                {
                                                    // Finds the vehicle supplement from when this
                                                    // vehicle was added, so the installment comparison
                                                    // uses that original supplement and its registrant
                                                    // rather than the current one; a null result skips
                                                    // the vehicle.
                                                    Dto.IRP.VehicleSupplementDto l_objDto3 = _irpQueryService.getVehSuppDtoWhenItWasAdded(l_objDto2.AccountNo, l_objDto2.FleetNo, l_objDto2.VehID);
                                                    if (l_objDto3 != null)
                                                    {
                                                        Dto.IRP.SupplementDto l_objSuppDto = _irpQueryService.getSupplement(l_objDto3.AccountNo, l_objDto3.FleetNo, l_objDto3.FltExpYr, l_objDto3.FltExpM, l_objDto3.SuppNo);
                                                        Dto.IRP.RegistrantDto l_objRegistrantDto = _irpQueryService.fetchRegistrantDetails(l_objDto3.RegId);
                                                        // A fleet of annual, logo, permanent or rental
                                                        // trailer type marks the vehicle as trailer; because
                                                        // of the else, a trailer fleet never reaches the
                                                        // weight test.
                                                        if (StringUtil.equalsIgnoreCaseOr(l_objFleetDto.FltType, new string[] { Constants.CMVTrailerFleetTypes.Annual_Trailer_Fleet, Constants.CMVTrailerFleetTypes.Logo_Fleet_Type, Constants.CMVTrailerFleetTypes.Permanent_Trailer_Fleet, Constants.CMVTrailerFleetTypes.Rental_Trailer_Fleet }))
                                                        {
                                                            l_IsTrailer = true;
                                                        }
                                                        else if (StringUtil.equalsIgnoreCase(l_objFleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && l_objRegistrantDto.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                                        {
                                                            // An intrastate CMV fleet whose registrant gross
                                                            // weight is strictly below
                                                            // MinimumWeightForInstallment is excluded; a weight
                                                            // equal to the minimum still runs the comparison.
                                                            l_IsIntraCloseReg = false;
                                                        }

                                                        // Check 1 : Before rule changes
                                                        if (l_objSuppDto != null && l_objSuppDto.PaymentOption == Constants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE
                                                                && !l_IsTrailer && l_IsIntraCloseReg)
                                                        {
                                                            // Installment rows for the original supplement the
                                                            // vehicle was added on, fetched through the query
                                                            // service rather than the DAO used above.
                                                            List<McsPaymentPlanDto> l_lstMcsPaymentPlanDto = _mcsPaymentPlanQueryService.getMcsPaymentPlanDtos(l_objSuppDto.AccountNbr, l_objSuppDto.FltExpCcYy, l_objSuppDto.FltExpMm,
                                        l_objSuppDto.FltNbr, l_objSuppDto.SuppNbr);
                                                            // The current supplement's financial payment gives
                                                            // the baseline CreateTs that each installment
                                                            // payment and each cart row below is compared
                                                            // against.
                                                            MvFinPayDto l_objMvFinPayDto1 = _paymentQueryService.getMvFinPayDto(l_objDto1.FinancialTrans); // Current Financial Transaction Done.

                                                            foreach (McsPaymentPlanDto l_objMcsDto in l_lstMcsPaymentPlanDto)
                                                            {
                                                                // Each installment's own financial payment is
                                                                // fetched so its creation time can be compared with
                                                                // the baseline.
                                                                MvFinPayDto l_objMvCashDrDto1 = _paymentQueryService.getMvFinPayDto(l_objMcsDto.FinancialTrans);
                                                                // An installment counts as paid afterwards only when
                                                                // it is PAID, is not plan 1, has a pay date, its
                                                                // payment row exists and was created strictly after
                                                                // the current one, and it belongs to a different
                                                                // financial transaction. Example: baseline created
                                                                // 10:00 and installment 2 paid by another
                                                                // transaction at 11:00 sets the flag; paid at 09:00
                                                                // it does not.
                                                                if (l_objMcsDto.PayPlanStatus.Trim() == Constants.InvoiceStatus.PAID && l_objMcsDto.PlanNo != 1 && l_objMcsDto.PayDate != null
                                                                    && l_objMvCashDrDto1 != null && l_objMvCashDrDto1.CreateTs > l_objMvFinPayDto1.CreateTs && l_objMcsDto.FinancialTrans != l_objDto1.FinancialTrans)
                                                                {
                                                                    l_IsSameInvoicePaid = true;
                                                                    break;
                                                                }
                                                            }

                                                            // Only while no later paid installment has been
                                                            // found does it look for unpaid invoiced
                                                            // installments that were put in a cart after the
                                                            // current payment.
                                                            if (!l_IsSameInvoicePaid)
                                                            {
                                                                List<McsPaymentPlanDto> l_lstMcsPaymentPlanDto1 = l_lstMcsPaymentPlanDto.Where(a => !StringUtil.equalsIgnoreCase(a.PayPlanStatus, Constants.InvoiceStatus.PAID) && a.PlanNo != 1
                                                                   && a.InvoiceNbr > 0 && a.InvoiceNbr > 0).ToList();
                                                                if (l_lstMcsPaymentPlanDto1 != null && l_lstMcsPaymentPlanDto1.Count > 0)
                                                                {
                                                                    foreach (McsPaymentPlanDto l_objMcsDto in l_lstMcsPaymentPlanDto1)
                                                                    {
                                                                        EntInvoiceDto l_objDto1223 = _EntInvoiceQueryService.fetchInvDtls(l_objMcsDto.InvoiceNbr);
                                                                        if (l_objDto1223 != null)
                                                                        {
                                                                            MvCartInvPayDto l_objMvCartInvPayDto1223 = _CartQueryService.getMvCartInvPayDtobyInvIdforCurrentDt(l_objDto1223.InvoiceNo, DateTime.MinValue);
                                                                            // The cart row must be newer than the baseline
                                                                            // payment; an older cart row does not block. The
                                                                            // first match adds IRPVEH350 and ends the scan for
                                                                            // this vehicle.
                                                                            if (l_objMvCartInvPayDto1223 != null && l_objMvFinPayDto1 != null && l_objMvCartInvPayDto1223.CreateTs > l_objMvFinPayDto1.CreateTs)
                                                                            {
                                                                                l_AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH350)));
                                                                                break;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Added once no matter how many vehicles or installments matched,
                                // because the flag is only tested after the whole loop.
                                if (l_IsSameInvoicePaid)
                                {
                                    l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1364));
                                }

                                // Check 2 : After rule changes

                                foreach (int l_nInvNbr in l_lstInvoiceNbrs)
                                {
                                    // Check 2 runs per IRP invoice: an invoice with no supplement
                                    // of its own but with installment rows is treated as an
                                    // installment invoice, and its vehicles' delete dates are
                                    // tested against a window following each installment's due
                                    // date.
                                    List<Dto.IRP.SupplementDto> l_lstSupplementDto1 = _irpQueryService.getSupplementByInvoiceNbrs(new List<int> { l_nInvNbr });
                                    EntInvoiceDto l_objEntInvoiceDto = _EntInvoiceDao.fetchInvDtls(l_nInvNbr, "");
                                    List<McsPaymentPlanDto> l_lstMcsPaymentPlanDto = _McsPaymentPlanDao.getMcsPaymentPlanDto(l_nInvNbr);
                                    // Invoices that have a supplement, or that have no installment
                                    // rows, skip this check.
                                    if (l_lstSupplementDto1.Count == 0 && l_lstMcsPaymentPlanDto.Count > 0)
                                    {
                                        foreach (McsPaymentPlanDto l_objMcsDto1223 in l_lstMcsPaymentPlanDto)
                                        { // Condition to check for C09 not to void first invoice.
                                            Dto.IRP.FleetDto l_objFleetDto = _irpQueryService.getFleet(l_objMcsDto1223.AccountNbr, l_objMcsDto1223.FlNbr, l_objMcsDto1223.FlExpCcyy, l_objMcsDto1223.FlExpMm);
                                            // The window starts the day after the installment due
                                            // date and ends at the date LastDayOfMonthFromDateTime
                                            // yields for the due date plus three months. Example:
                                            // due 15 Jan gives a start of 16 Jan and an end
                                            // derived from 15 Apr.
                                            DateTime plannedDate = l_objMcsDto1223.PayDueDate.AddDays(1);
                                            DateTime endDate = Constants.AppUtil.LastDayOfMonthFromDateTime(l_objMcsDto1223.PayDueDate.AddMonths(3));
                                            // Vehicles of annual, logo, permanent or rental
                                            // trailer fleets are exempt from the delete-date
                                            // window.
                                            if (!StringUtil.equalsIgnoreCaseOr(l_objFleetDto.FltType, new string[] { Constants.CMVTrailerFleetTypes.Annual_Trailer_Fleet, Constants.CMVTrailerFleetTypes.Logo_Fleet_Type,
                                                Constants.CMVTrailerFleetTypes.Permanent_Trailer_Fleet, Constants.CMVTrailerFleetTypes.Rental_Trailer_Fleet}))
                                            {

                                                List<Dto.IRP.VehicleSupplementDto> l_lstVehicleSuppDto = _irpQueryService.fetchVehicleSuppDetails(l_objMcsDto1223.AccountNbr, l_objMcsDto1223.FlNbr,
                                                    l_objMcsDto1223.FlExpCcyy, l_objMcsDto1223.FlExpMm, l_objMcsDto1223.SupNbr);
                                                // A null vehicle list skips the installment row
                                                // without error.
                                                if (l_lstVehicleSuppDto != null)
                                                {
                                                    foreach (Dto.IRP.VehicleSupplementDto l_objDto3 in l_lstVehicleSuppDto)
                                                    {
                                                        bool l_IsIntraCloseReg = true;
                                                        Dto.IRP.RegistrantDto l_objRegistrantDto = _irpQueryService.fetchRegistrantDetails(l_objDto3.RegId);
                                                        // The same light-intrastate exclusion as Check 1:
                                                        // below MinimumWeightForInstallment on an intrastate
                                                        // CMV fleet means no delete-date test.
                                                        if (StringUtil.equalsIgnoreCase(l_objFleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && l_objRegistrantDto.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                                        {
                                                            l_IsIntraCloseReg = false;
                                                        }
                                                        if (l_IsIntraCloseReg)
                                                        {
                                                            // DateTime.MinValue from this lookup is read as no
                                                            // delete date, so the vehicle passes.
                                                            DateTime l_DeleteDate = _irpQueryService.getDeleteDateForInstallment(l_objDto3.AccountNo, l_objDto3.FleetNo, l_objDto3.FltExpYr, l_objDto3.FltExpM, l_objDto3.VehID);
                                                            if (l_DeleteDate != DateTime.MinValue)
                                                            {
                                                                // A delete date inside the inclusive window adds
                                                                // IRPVEH345; there is no break, so each matching
                                                                // vehicle under each installment adds the message
                                                                // again.
                                                                if (l_DeleteDate >= plannedDate && l_DeleteDate <= endDate)
                                                                {
                                                                    l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH345));
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                ///Check 3: Credit details existance check before void payment 
                                foreach (Dto.IRP.SupplementDto l_objDto in l_lstSupplementDto)
                                {
                                    // Starts empty so a transfer supplement with no vehicle rows
                                    // finds no credits and passes.
                                    List<Dto.IRP.McsIrVehCreditDto> l_ListMcsIrVehCreditDto = new List<Dto.IRP.McsIrVehCreditDto>();

                                    // For XFF supplements, compared case-sensitively here, credits
                                    // are looked up on the source fleet, year and supplement taken
                                    // from the first vehicle row's transfer-from fields; other
                                    // types use their own fleet, year and supplement. Only credits
                                    // in Consumed status are requested.
                                    if (l_objDto.SuppTypeInd.Equals("XFF"))
                                    {
                                        List<Dto.IRP.VehicleSupplementDto> l_lstEntPlatVehSuppDto = _irpQueryService.fetchVehicleSuppDetails(l_objDto.AccountNbr, l_objDto.FltNbr, l_objDto.FltExpCcYy,
                                        l_objDto.FltExpMm, l_objDto.SuppNbr).ToList();
                                        if (l_lstEntPlatVehSuppDto.Count > 0)
                                            l_ListMcsIrVehCreditDto = _mcsIrVehCreditQueryService.getMcsIrVehCreditDtosForcancelpayment(l_objDto.AccountNbr, (int)l_lstEntPlatVehSuppDto[0].TfrFrmFleetNbr, (int)l_lstEntPlatVehSuppDto[0].TfrFrmFleetCcYy, Constants.paymentStatusInd.Consumed, (int)l_lstEntPlatVehSuppDto[0].TfrFrmSupNbr);
                                    }
                                    else
                                        l_ListMcsIrVehCreditDto = _mcsIrVehCreditQueryService.getMcsIrVehCreditDtosForcancelpayment(l_objDto.AccountNbr, (int)l_objDto.FltNbr, (int)l_objDto.FltExpCcYy, Constants.paymentStatusInd.Consumed, (int)l_objDto.SuppNbr);

                                    // Any consumed credit found adds ENTPAY112 and stops checking
                                    // the remaining supplements.
                                    if (l_ListMcsIrVehCreditDto.Count > 0)
                                    {
                                        l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY112"));
                                        break;
                                    }
                                }

                            }
                        }
                        #region ATD Invoice Check
                        if (l_lstEntInvoiceDtos != null && l_lstEntInvoiceDtos.Count > 0)
                        {

                            String l_InvID = "";
                            List<int> l_lstInvoiceNbrs = l_lstEntInvoiceDtos.Where(a => a.ProgramArea == "IRP").Select(a => a.InvoiceNo).ToList();
                            if (l_lstInvoiceNbrs != null && l_lstInvoiceNbrs.Count > 0)
                            {
                                List<Dto.IRP.SupplementDto> l_lstSupplementDto = _irpQueryService.getSupplementByInvoiceNbrs(l_lstInvoiceNbrs);
                                foreach (Dto.IRP.SupplementDto l_objDto in l_lstSupplementDto)
                                {
                                    List<Dto.IRP.VehicleSupplementDto> l_lstVehicleSuppDto = _irpQueryService.fetchVehicleSuppDetails(l_objDto.AccountNbr, l_objDto.FltNbr, l_objDto.FltExpCcYy,
                                        l_objDto.FltExpMm, l_objDto.SuppNbr).ToList();
                                    l_lstVehicleSuppDto = l_lstVehicleSuppDto.Where(a => StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, new string[] { "RTG" })).ToList();
                                }
                            }
                            if (StringUtil.isNotEmpty(l_InvID))
                            {
                                context.AppErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH461, l_InvID).getMessage(), false));
                            }
                        }
                        #endregion
                        #region TOWTA invoice End Date Check
                        // Runs only when temporary authority is not generated from invoices, and
                        // only for IRP invoices.
                        if ((l_lstEntInvoiceDtos != null) && (l_lstEntInvoiceDtos.Count > 0) && (!Constants.IsTAGenerateFromInvoice))
                        {
                            List<int> l_lstInvoiceNbrs = l_lstEntInvoiceDtos.Where(a => a.ProgramArea == "IRP").Select(a => a.InvoiceNo).ToList();
                            List<string> l_lTempAuthList = new List<string>();
                            if (l_lstInvoiceNbrs != null && l_lstInvoiceNbrs.Count > 0)
                            {
                                List<Dto.IRP.SupplementDto> l_lstSupplementDto = _irpQueryService.getSupplementByInvoiceNbrs(l_lstInvoiceNbrs);
                                foreach (Dto.IRP.SupplementDto l_objDto in l_lstSupplementDto)
                                {
                                    // EOU supplements are skipped in the temporary-authority scan.
                                    if (!StringUtil.equalsIgnoreCase(l_objDto.SuppTypeInd, "EOU"))
                                    {
                                        List<Dto.IRP.VehicleSupplementDto> l_lstVehicleSuppDto = _irpQueryService.fetchVehicleSuppDetails(l_objDto.AccountNbr, l_objDto.FltNbr, l_objDto.FltExpCcYy,
                                        l_objDto.FltExpMm, l_objDto.SuppNbr).ToList();
                                        // Vehicles with service type VCF, AFF or AXF are left out
                                        // of the scan.
                                        l_lstVehicleSuppDto = l_lstVehicleSuppDto.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, new string[] { "VCF", "AFF", "AXF" })).ToList();
                                        foreach (Dto.IRP.VehicleSupplementDto l_objDto3 in l_lstVehicleSuppDto)
                                        {
                                            Dto.IRP.RegistrantDto l_objRegistrantDto = _irpQueryService.fetchRegistrantDetails(l_objDto3.RegId);
                                            // A vehicle qualifies when either the supplement or
                                            // the vehicle has its temp-authority flag 'Y' and the
                                            // registrant has a non-blank TempAuthNbr; each
                                            // qualifying vehicle adds '#' followed by that number.
                                            if ((StringUtil.equalsIgnoreCase(l_objDto.TempAuthF, "Y") || StringUtil.equalsIgnoreCase(l_objDto3.TmpAuthF, "Y")) && StringUtil.isNotBlank(l_objRegistrantDto.TempAuthNbr))
                                            {
                                                l_lTempAuthList.Add("#" + l_objRegistrantDto.TempAuthNbr);
                                            }
                                        }
                                    }
                                }
                                if (l_lTempAuthList.Count > 0)
                                {
                                    string l_sTempAuth = string.Empty;
                                    l_sTempAuth = StringUtil.getCommaSeparatedStringFromList(l_lTempAuthList);
                                    // The joined numbers go to context.AppErrors with the false
                                    // flag, so this notice is not part of the returned collection
                                    // and does not stop the other checks.
                                    context.AppErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH148, l_sTempAuth).getMessage(), false));
                                }
                            }
                        }
                        #endregion TOWTA invoice End Date Check
                        // The program checks below need both paid invoices and payment rows; the
                        // program is read from the first invoice alone.
                        if (l_lstEntInvoiceDtos != null && l_lstEntInvoiceDtos.Count > 0)
                        {
                            if (l_lstMvInvPayDto != null)
                            {
                                // The program is the text before the first ';' in the first
                                // invoice's Description; IRP verification applies to anything
                                // other than IFTA, PRMT or O/O, so an FTAX invoice passes through
                                // here as well.
                                if (!StringUtil.equalsIgnoreCaseOr(l_lstEntInvoiceDtos[0].Description.Split(';')[0], new string[] { "IFTA", "PRMT", "O/O" }))
                                {
                                    #region IRP invoice verification
                                    if (Constants.IsIRPAppPresent)
                                    {
                                        // Supplements are looked up by the InvId of every payment
                                        // row of the cart, not by the IRP-only list used earlier.
                                        List<Dto.IRP.SupplementDto> l_lstSupplementDto = _irpQueryService.getSupplementByInvoiceNbrs(l_lstMvInvPayDto.Select(a => a.InvId).ToList());
                                        foreach (Dto.IRP.SupplementDto l_objDto in l_lstSupplementDto)
                                        {
                                            List<McsPaymentPlanDto> l_lstMcsPaymentPlanDto = _McsPaymentPlanDao.getMcsPaymentPlanDtos(l_objDto.AccountNbr, l_objDto.FltExpCcYy, l_objDto.FltExpMm,
                                        l_objDto.FltNbr, l_objDto.SuppNbr);
                                            // The same paid-later-installment test as the first
                                            // IRP loop, applied to the payment rows' supplements.
                                            foreach (McsPaymentPlanDto l_objMcsDto in l_lstMcsPaymentPlanDto)
                                            {
                                                if (l_objMcsDto.PlanNo != 1 && l_objDto.PaymentOption == Constants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE)
                                                {
                                                    if (l_objMcsDto.PayPlanStatus.Trim() == Constants.InvoiceStatus.PAID)
                                                    {
                                                        l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1367));
                                                        break;
                                                    }
                                                }
                                            }
                                            // Remitted and county dates are checked only while
                                            // extractErrors returns null for the collection so
                                            // far; a set remitted date adds ENTPAY135, a set
                                            // county date adds ENTPAY166, and either ends the
                                            // supplement loop.
                                            if (Constants.AppUtil.extractErrors(l_AppErrors) == null)
                                            {
                                                String l_strSuppType = l_objDto.getSuppTypeInd();
                                                if (l_objDto.getRemmitedD() != DateTime.MinValue)
                                                {
                                                    l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY135"));
                                                    break;
                                                }
                                                if (l_objDto.CntySmartDt != DateTime.MinValue)
                                                {
                                                    l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY166"));
                                                    break;
                                                }
                                            }
                                        }
                                        // Only when the payment rows have no supplement.
                                        if (l_lstSupplementDto.Count() == 0)
                                        {
                                            //For cancel quarterly
                                            l_AppErrors.addAppErrors(_mcsPaymentPlanQueryService.checkCancelQuarter(l_lstMvInvPayDto[0].InvId));
                                        }
                                    }
                                    #endregion IRP invoice verification
                                }
                                #region IFTA invoice verification
                                // IFTA verification compares exactly against 'IFTA',
                                // case-sensitively, and looks only at the first invoice's return
                                // and supplement.
                                if (l_lstEntInvoiceDtos[0].Description.Split(';')[0] == "IFTA")
                                {
                                    IfTaxReturnDto[] l_iftaReturnDto = _iIFTAQueryServices.GetTaxReturnDtosForInvoiceNbr(new int[] { l_lstEntInvoiceDtos[0].InvoiceNo });
                                    IfFleetSupplementDto[] l_iftaSuppDto = _iIFTAQueryServices.GetSupplementDtosForInvoiceNbr(new int[] { l_lstEntInvoiceDtos[0].InvoiceNo });
                                    MvInvPayDto l_MvPayDto = null;
                                    if (l_iftaReturnDto != null && l_iftaReturnDto.Length > 0)
                                    {
                                        // Latest paid row for the return's invoice: rows with
                                        // status exactly 'P', ordered by PayRefId descending,
                                        // first taken; null when there is none.
                                        l_MvPayDto = _MvInvPayDao.getInvPayDtosListByInvId(l_iftaReturnDto[0].InvoiceNo).Where(x => x.InvPayStat.Equals("P")).OrderByDescending(x => x.PayRefId).FirstOrDefault();
                                    }
                                    if (l_iftaSuppDto != null && l_iftaSuppDto.Length > 0)
                                    {
                                        // If a supplement numbered one higher exists for the same
                                        // account, fleet and year, GEN16 is added.
                                        IfFleetSupplementDto newSuppDto = _iIFTAQueryServices.getSupplementSS(l_iftaSuppDto[0].Can, l_iftaSuppDto[0].FlNbr, l_iftaSuppDto[0].FlExpCcyy, l_iftaSuppDto[0].SupNbr + 1);
                                        if (newSuppDto != null)
                                        {
                                            l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN16"));
                                        }
                                    }

                                    if (l_iftaReturnDto != null && l_iftaReturnDto.Length > 0)
                                    {
                                        // Only audit-type returns compare against other audits
                                        // covering the same period.
                                        if (l_iftaReturnDto[0].ReturnType == "AUDT")
                                        {

                                            IfTaxReturnAuditDto iftaTaxReturnDtoAudit = _iIFTAQueryServices.GetTaxReturnAuditDtoForCancel(l_iftaReturnDto[0].AutditUid);
                                            // Searches for an audit record over the same account,
                                            // fleet, fuel type and from/to quarter range as this
                                            // return's audit.
                                            IfTaxReturnAuditDto taxReturnAuditDto = _iIFTAQueryServices.checkIfAuditRecExist(l_iftaReturnDto[0].Can, (int)l_iftaReturnDto[0].FleetNo, l_iftaReturnDto[0].FuelType, (int)iftaTaxReturnDtoAudit.FromReturnQtr, (int)iftaTaxReturnDtoAudit.FromReturnYear, (int)iftaTaxReturnDtoAudit.ToReturnQtr, (int)iftaTaxReturnDtoAudit.ToReturnYear);
                                            if (taxReturnAuditDto != null)
                                            {
                                                IfTaxReturnDto[] arrIftaTaxReturnDto = _iIFTAQueryServices.GetTaxReturnDtosForInvoiceNbr(new int[] { taxReturnAuditDto.InvoiceNbr });
                                                // A different audit over that range still in CALC or
                                                // OPEN adds IFTATAX89 and returns at once, keeping
                                                // earlier errors but skipping every later check,
                                                // including refunds and escrow.
                                                if (taxReturnAuditDto.AUDITUID != iftaTaxReturnDtoAudit.AUDITUID && (taxReturnAuditDto.AuditStatus.ToUpper() == "CALC" || taxReturnAuditDto.AuditStatus == "OPEN"))
                                                {
                                                    l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(IFTAConstants.ErrorMessages.IFTATAX89));
                                                    return l_AppErrors;
                                                }
                                                else if (taxReturnAuditDto.AUDITUID != iftaTaxReturnDtoAudit.AUDITUID && taxReturnAuditDto.AuditStatus.ToUpper() == "PAID" && l_iftaReturnDto[0].FinancialTrans < arrIftaTaxReturnDto[0].FinancialTrans)
                                                {
                                                    // A different audit already PAID whose return has a
                                                    // newer financial transaction than this one also
                                                    // returns at once, with IFTATAX90.
                                                    l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(IFTAConstants.ErrorMessages.IFTATAX90));
                                                    return l_AppErrors;
                                                }

                                            }
                                        }
                                        // A closed return adds GEN16; otherwise a paid row newer
                                        // than the cart's first payment row adds GEN17. Example:
                                        // cart payment PayRefId 500 and latest paid row 520 gives
                                        // GEN17; a latest paid row of 500 does not.
                                        if (l_iftaReturnDto[0].ReturnStatus == "CLOS")
                                        {
                                            l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN16"));
                                        }
                                        else if (l_MvPayDto != null && l_lstMvInvPayDto[0].PayRefId < l_MvPayDto.PayRefId)
                                        {
                                            l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN17"));
                                        }
                                        // A remitted return adds ENTPAY135 unless its last paid
                                        // date falls on today, comparing dates only.
                                        if (l_iftaReturnDto[0].RemittedDt != DateTime.MinValue && l_iftaReturnDto[0].LastPaidDt.Date != DateTime.Now.Date)
                                        {
                                            l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY135"));
                                        }
                                        // Returns in INVC, CALC or PART status are checked for
                                        // carts that still hold the invoice.
                                        if (StringUtil.equalsIgnoreCaseOr(l_iftaReturnDto[0].ReturnStatus, new string[] { "INVC", "CALC", "PART" }))
                                        {
                                            DateTime lDateTime = StringUtil.ConvertToDateTime(DateTime.Now);
                                            // A cart-invoice-payment row on this invoice for
                                            // today's date adds IFTATAX225.
                                            MvCartInvPayDto mvCartInvPayDto = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdforCurrentDt(l_iftaReturnDto[0].InvoiceNo, lDateTime);
                                            if (mvCartInvPayDto != null)
                                            {
                                                l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(IFTAConstants.ErrorMessages.IFTATAX225));
                                            }
                                            // Every cart-invoice row for the invoice, passing cart
                                            // id 0 with the invoice number; an empty list leaves
                                            // the flag false and skips the stale-cart check.
                                            List<MvCartInvPayDto> mvCartInvPayDtos = _MvCartInvPayDao.getMvCartInvPayDtosbyCartIdOrInvId(0, l_iftaReturnDto[0].InvoiceNo);
                                            Boolean isMvCartInvPayDto = false;
                                            if (mvCartInvPayDtos.Count > 0)
                                            {
                                                foreach (MvCartInvPayDto mvCartInvPay in mvCartInvPayDtos)
                                                {
                                                    MvInvPayDto mvInvPayDto = _MvInvPayDao.getMvInvPayDtoByInvAndCartI(mvCartInvPay.InvId, mvCartInvPay.CartId);
                                                    if (mvInvPayDto != null)
                                                    {
                                                        List<MvWebPayDto> mvWebPayDtos = new List<MvWebPayDto>();
                                                        if (mvWebPayDtos.Count > 0 && mvWebPayDtos[0].PayStatInd.Equals("B"))
                                                        {
                                                            l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(IFTAConstants.ErrorMessages.IFTATAX224));
                                                        }
                                                        else
                                                        {
                                                            isMvCartInvPayDto = true;
                                                        }

                                                    }
                                                    else
                                                    {
                                                        // A cart row with no matching invoice-payment row
                                                        // also sets the flag.
                                                        isMvCartInvPayDto = true;
                                                    }
                                                }
                                            }
                                            // Each cart holding the invoice is loaded; one dated
                                            // other than today that is still OPEN or SAVED adds
                                            // IFTATAX223 with that cart's date in the message.
                                            if (isMvCartInvPayDto)
                                            {
                                                foreach (MvCartInvPayDto mvCartInvPay in mvCartInvPayDtos)
                                                {
                                                    MvCartDto cartDto = _CartQueryService.getMvCartDto(mvCartInvPay.CartId);
                                                    if (cartDto.CartTs.Date != lDateTime.Date && StringUtil.equalsIgnoreCaseOr(cartDto.CartStatInd, new string[] { Constants.CartStatus.OPEN, Constants.CartStatus.SAVED }))
                                                    {
                                                        l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(IFTAConstants.ErrorMessages.IFTATAX223, StringUtil.DateToString(cartDto.CartTs)));
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                                #endregion IFTA invoice verification
                                #region FTAX invoice verification
                                // FTAX verification compares exactly against 'FTAX' and looks only
                                // at the first invoice's return.
                                if (l_lstEntInvoiceDtos[0].Description.Split(';')[0] == "FTAX")
                                {
                                    FtTaxReturnDto[] l_ftaxReturnDto = _iFTAXQueryService.GetTaxReturnDtosForInvoiceNbrs(new int[] { l_lstEntInvoiceDtos[0].InvoiceNo });
                                    if (l_ftaxReturnDto != null && l_ftaxReturnDto.Length > 0)
                                    {
                                        if (l_ftaxReturnDto[0].ReturnStatus == "CLOS")
                                        {
                                            // A closed FTAX return blocks with GEN16, as a closed
                                            // IFTA return does.
                                            l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN16"));
                                        }
                                        else if ((l_ftaxReturnDto[0].FinancialTrans > 0) && (l_ftaxReturnDto[0].FinancialTrans != l_lstMvInvPayDto[0].FinTransId))
                                        {
                                            // A return tied to a financial transaction other than
                                            // the first payment row's FinTransId adds GEN17; a
                                            // FinancialTrans of zero or less is never compared.
                                            l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN17"));
                                        }
                                    }
                                }
                                #endregion FTAX invoice verification
                                // Unlike the checks above, every paid invoice is examined here,
                                // not just the first.
                                foreach (EntInvoiceDto entInvoiceDto in l_lstEntInvoiceDtos)
                                {
                                    if (StringUtil.equalsIgnoreCaseOr(entInvoiceDto.Description.Split(';')[0], new string[] { "PRMT", "O/O" }))
                                    {
                                        // Payment rows for this invoice; the first one's InvId
                                        // locates the permit supplement.
                                        List<MvInvPayDto> l_lstMvInvPayDto1 = l_lstMvInvPayDto.Where(a => a.InvId == entInvoiceDto.InvoiceNo).ToList();
                                        Dto.OO.ODSupplementDto l_objOdSupplementDto = _ooQueryService.getSupplementByInvoiceNo(l_lstMvInvPayDto1[0].InvId);
                                        // CPR supplements are exempt when IsSetVoidToPermit is on;
                                        // any other combination runs the remitted and
                                        // latest-supplement checks.
                                        if (!(StringUtil.equalsIgnoreCase(l_objOdSupplementDto.SuppTypeInd, "CPR") && Constants.IsSetVoidToPermit))
                                        {
                                            // RemittedDt is judged through its string form; a
                                            // result that is not empty after trimming adds
                                            // ENTPAY135.
                                            if (!StringUtil.isEmptyTrim(StringUtil.DateTimeToString(l_objOdSupplementDto.RemittedDt)))
                                            {
                                                l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY135"));
                                            }
                                            // A voided CPT supplement with IsSetVoidToPermit on
                                            // adds GEN19; otherwise the supplement must be the
                                            // highest one for its permit.
                                            if (StringUtil.equalsIgnoreCase(l_objOdSupplementDto.PermitStatus, "V") && StringUtil.equalsIgnoreCase(l_objOdSupplementDto.SuppTypeInd, "CPT") && Constants.IsSetVoidToPermit)
                                            {
                                                l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN19"));// Transaction is being used by another user. Cancel payment transaction is not allowed. 
                                            }
                                            else
                                            {
                                                Dto.OO.ODSupplementDto l_objOdSupplementDto1 = _ooQueryService.getMaxSupplement(l_objOdSupplementDto.AccountNbr, l_objOdSupplementDto.PermitCode,
                                                    l_objOdSupplementDto.PermitYear, l_objOdSupplementDto.SupplimentSeqNbr, l_objOdSupplementDto.PermitMm);
                                                // A highest supplement number different from this
                                                // one means a later supplement exists, which adds
                                                // GEN20.
                                                if (l_objOdSupplementDto1.SuppNbr != l_objOdSupplementDto.SuppNbr)
                                                {
                                                    l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN20"));
                                                }
                                            }
                                        }
                                    }

                                    // Runs for every invoice whatever its program: when the
                                    // invoice has a permit supplement, a permit whose previous
                                    // permit number is its start permit number and whose status is
                                    // 'A' adds GEN20.
                                    PermitSuppDto l_objPermitSuppDto = _PermitSuppDao.getPermitDto(entInvoiceDto.InvoiceNo);
                                    if (l_objPermitSuppDto != null)
                                    {
                                        PermitDto l_objPermitDto = _PermitDao.getPermitDtoByPrevPmtNbr(l_objPermitSuppDto.StartPermitNbr);
                                        if ((l_objPermitDto != null) && StringUtil.equalsIgnoreCase(l_objPermitDto.PermitStatus, "A"))
                                        {
                                            l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN20"));
                                        }
                                    }
                                }
                            }
                        }
                        // Refund rows for this payment's financial transaction; rows of type SC
                        // are dropped before the status test.
                        Dto.Enterprise.McsRefundTransDto[] l_RefundTransDtoArray = _McsRefundTransDao.getRefundDetailForInquiry(l_objMvFinPayDto.FinTransId);  
                        l_RefundTransDtoArray = l_RefundTransDtoArray.Where(a => a.TransTypeInd != "SC").ToArray();
                        l_IsAnyAcctImprRefund = l_RefundTransDtoArray.Select(a => a.TransTypeInd.Equals("DV")).ToList().Count() > 0 ? true : false;
                        if (l_RefundTransDtoArray.Length > 0)
                        {
                            // Blocks only when at least one refund has a status other than PEN or
                            // DEN; ENTPAY84 lists the English code-table descriptions of those
                            // statuses joined with commas. Example: refunds PEN, DEN and one other
                            // status list only the third one's description.
                            if (!l_RefundTransDtoArray.All(a => StringUtil.equalsIgnoreCaseOr(a.RefundStatusInd, new string[] { "PEN", "DEN" })))
                            {
                                List<McsRefundTransDto> l_ListOfRefund = l_RefundTransDtoArray.Where(a => !StringUtil.equalsIgnoreCaseOr(a.RefundStatusInd, new string[] { "PEN", "DEN" })).ToList();
                                List<string> l_collStatuses = new List<string>();
                                if (l_ListOfRefund.Count > 0)
                                {
                                    foreach (McsRefundTransDto mcsRefTransDto in l_ListOfRefund)
                                    {
                                        l_collStatuses.Add(_CodeTableQueryService.getCodeTableDesc("RFNDSTS", mcsRefTransDto.RefundStatusInd, Constants.LanguagePreferences.ENGLISH).Trim());
                                    }
                                }
                                l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY84", new string[] { StringUtil.join(l_collStatuses.ToArray(), ',') }));
                            }
                        }
                        #region UI Escrow

                        // Escrow checks look at the escrow rows this payment's financial
                        // transaction created.
                        if (l_objMvFinPayDto != null)
                        {
                            List<MvCustCrEscrowDto> l_MvCustCrEscrowDto = _MvCustCrEscrowDao.getMvCustCrEscrowDtosByFinalcialTransId(l_objMvFinPayDto.FinTransId);
                            // Only escrow rows with reason PAYMENT_COLLECTION or NEGATIVE_PAYMENT
                            // are kept.
                            l_MvCustCrEscrowDto = l_MvCustCrEscrowDto.Where(a => StringUtil.equalsIgnoreCaseOr(a.EscrowReason, new string[] { Constants.EscrowReasonCodes.PAYMENT_COLLECTION, Constants.EscrowReasonCodes.NEGATIVE_PAYMENT })).ToList();

                            // Program areas of the cart's invoices limit the balance lookup;
                            // repeated areas are kept as they are.
                            List<string> l_lstApplication = new List<string>();
                            foreach (EntInvoiceDto entInvoiceDto in l_lstEntInvoiceDtos)
                            {
                                l_lstApplication.Add(entInvoiceDto.ProgramArea);
                            }
                            foreach (MvCustCrEscrowDto mvCustCrEscrowDto in l_MvCustCrEscrowDto)
                            {
                                // Only the listed escrow and bond pay types are compared against
                                // the available balance.
                                if (StringUtil.equalsIgnoreCaseOr(mvCustCrEscrowDto.EscrowPayType, new string[] { "UIESCENT", "UIESCIRP", "UIESCIFT", "UIESCPMT", "UIESCCNG", "UIESCLPG", "UIBNDIFT", "UIBNDPMT", "UIBNDCNG", "UIBNDLPG" }))
                                {
                                    List<string> lstPayType = new List<string>();
                                    lstPayType.Add(mvCustCrEscrowDto.EscrowPayType);

                                    // Available balance rows for this customer, these program
                                    // areas and this one pay type, in AVIALABLE status.
                                    List<MvCustCrEscrowDto> l_MvCustCredEscrowDtoList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(can, l_lstApplication, new List<int>(), lstPayType, Constants.paymentStatusInd.AVIALABLE, true, false);
                                    // Amount this payment added to the escrow, current minus
                                    // previous. Example: 150 - 100 = 50; if the first available
                                    // row holds 30, ENTPAY78 is added since 50 > 30, while a
                                    // change of zero or less never blocks.
                                    decimal l_var = mvCustCrEscrowDto.CrAmtCur - mvCustCrEscrowDto.CrAmtPrev;
                                    string l_strPayType = _CodeTableQueryService.getCdPayTypeDto(mvCustCrEscrowDto.EscrowPayType).PayTypeDesc;
                                    if (l_var > 0)
                                    {
                                        // With no available balance row at all, any positive
                                        // change adds ENTPAY78 with the pay type description.
                                        if (l_MvCustCredEscrowDtoList.Count > 0)
                                        {
                                            if (l_var > l_MvCustCredEscrowDtoList[0].CrAmtCur)
                                            {
                                                l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY78", new string[] { l_strPayType }));
                                            }
                                        }
                                        else
                                        {
                                            l_AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY78", new string[] { l_strPayType }));
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    #endregion PaymentTransInfo
                }
                // Reached after all checks, or at once when the cart id or payment reference is
                // not positive.
                return l_AppErrors;
            }
            catch (Exception e)
            {
                // Logs the failure, then rethrows with the original message appended and the
                // original exception kept as the inner exception.
                logger.fatal("Exception while fetching PaymentSearchQueryService.validateForCancellation().", e);
                throw new Exception("Exception while fetching PaymentSearchQueryService.validateForCancellation()." + e.Message, e);
            }
            finally
            { }
        }
    }
}
