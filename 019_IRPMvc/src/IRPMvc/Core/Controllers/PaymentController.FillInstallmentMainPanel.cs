/*
 * Builds the installment payment panel for the supplement identified by the web context. It loads
 * the supplement and fleet, copies their header details into the InitPaymentVM, reads the
 * available enterprise escrow credit, and lays out the fee detail rows ending in a net amount due.
 * The quarterly plan amount comes from the payment plan service. Outside the MO base jurisdiction,
 * a flat installment fee and two percentage penalties are added when the context says a quarter
 * penalty is charged. The method reads webContext.PlanNo before overwriting it with the current
 * quarter plan number, and disables the receipt date for non-internal users.
 */
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Utility.Core.Models;
using Utility.Standard.Util;
using Utility.Core.Models.Address;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Billing;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Hosting;
using System.Collections.Concurrent;
using Newtonsoft.Json;
using System.Data;
using IRPMvc.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using System.Security.Authentication;
using static Utility.Core.Models.Payment.InitPaymentVM;
using Serilog;
using IRPMvc.Core.Controllers;

namespace IRPMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Fills the model in place and returns the same instance. Every lookup key (account, fleet
        /// number, expiry year and month, supplement number) is read from webContext rather than
        /// from the model.
        /// </summary>
        InitPaymentVM FillInstallmentMainPanel(InitPaymentVM model, ref Utility.Standard.Util.AppErrors AppErrors)
        {
            ISupplementQueryService _supObj = this._iSupplementQueryService;
            IPaymentQueryService _paymentQuery = this._iPaymentQueryService;
            ICodeTableQueryService _commonQuery = this._iCodeTableQueryService;
            Utility.Standard.Dto.IRP.FleetDto fleetDto = new Utility.Standard.Dto.IRP.FleetDto();
            Utility.Standard.Dto.IRP.SupplementDto supplementDto = new Utility.Standard.Dto.IRP.SupplementDto();
            List<string> disableList = new List<string>();
            var isMailin = Utility.Standard.Util.Constants.UtilSettings.BaseJuris;
            Utility.Standard.Util.SessionContext sessionContext = webContext.ToSessionContext();
            int accountNumber = Convert.ToInt32(webContext.AccountNumber);
            short fleetNumber = webContext.FleetNumber;
            short fleetExpCcyy = webContext.FleetExpCcYy;
            short fleetExpMm = webContext.FleetExpMm;
            short supplementNbr = webContext.SupplementNbr;
            int corUid = webContext.CorUid;

            // The supplement and the fleet are fetched with the same account, fleet and expiry
            // key, so both describe the fleet year that the supplement belongs to.
            supplementDto = _supObj.getSupplement(accountNumber, fleetNumber, fleetExpCcyy, fleetExpMm, supplementNbr);

            fleetDto = _iFleetQueryService.getFleet(accountNumber, fleetNumber, fleetExpCcyy, fleetExpMm);

            if (fleetDto != null)
            {
                model.EmailId = fleetDto.EMailID != null ? fleetDto.EMailID.Trim() : "";
                model.FltType = _iCodeTableQueryService.getCodeTableDescWithHyphen(StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE) ? "FLTTYPEI" : "FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref).ToUpper();
                model.fleetEmailId = fleetDto.EMailID != null ? fleetDto.EMailID.Trim() : "";
            }

            model.AccountNo = webContext.AccountNumber;
            model.FleetNbr = webContext.FleetNumber;
            model.SupplementNo = webContext.SupplementNbr;

            model.invoiceNbr = supplementDto.getInvoiceNbrInd();

            // The month is padded to two digits and followed by the CcYy value, so month 3 gives
            // "03/" plus the four-digit year.
            model.FltMonthYear = webContext.FleetExpMm.ToString("00") + "/" + System.Convert.ToString(webContext.FleetExpCcYy);


            // A receipt date that is missing or left at its default becomes the current time. This
            // matters further down, because the late-penalty month count is measured from this
            // date.
            if (model.ReceiptDate == null || model.ReceiptDate == DateTime.MinValue)
            {
                model.ReceiptDate = System.DateTime.Now;
            }
            model.InvoiceDate = supplementDto.getInvoiceD();


            model.SupplementEffectiveDate = supplementDto.SuppEffDate;

            model.LegalName = fleetDto.RegistrantName.Trim();
            model.DBAName = fleetDto.DBA.Trim();
            // Pads the USDOT number to nine digits, so 12345 becomes "000012345". A value of zero
            // or less gives an empty string.
            model.UsdotNbr = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString("000000000") : string.Empty;
            model.Tin = fleetDto.TinNbr;
            model.IsShowTAlbtn = false;
            List<string> paymentStatusInds = new List<string>();
            List<string> custCrTransTypes = new List<string>();
            paymentStatusInds.Add("UIESCENT");

            custCrTransTypes.Add("ENT");

            decimal accountEscrowAmtCurENT = 0.00m;

            // Looks up escrow credits of transaction type ENT with status indicator UIESCENT that
            // are available. Only the first returned entry is used below.
            List<Utility.Standard.Dto.Enterprise.MvCustCrEscrowDto> lListAccCrEscrowENT = this._iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(supplementDto.AccountNbr, custCrTransTypes, new List<int>(), paymentStatusInds, Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE, true);

            // If the list is empty, the enterprise escrow is 0.00. Otherwise it is the CrAmtCur of
            // the first entry.
            accountEscrowAmtCurENT += lListAccCrEscrowENT.Count > 0 ? lListAccCrEscrowENT[0].CrAmtCur : 0.00m;

            model.EnterpriseEscrow = accountEscrowAmtCurENT;

            // The same two lists are cleared and refilled, so the next query has the same shape
            // but targets IRP-type credits with status UIESCIRP.
            custCrTransTypes.Clear();
            custCrTransTypes.Add("IRP");
            paymentStatusInds.Clear();
            paymentStatusInds.Add("UIESCIRP"); //IF ANY ADVANCED CREDIT EXISTS
            List<Utility.Standard.Dto.Enterprise.MvCustCrEscrowDto> lListAccCrEscrowIRP = this._iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(supplementDto.AccountNbr, custCrTransTypes, new List<int>(), paymentStatusInds, Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE, true);



            model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen(StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE) ? "FLTTYPEI" : "FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref).ToUpper();

            IEntInvoiceQueryService _entInvoice = this._iEntInvoiceQueryService;
            Utility.Standard.Dto.Enterprise.EntInvoiceDto _invDto = null;
            _invDto = _entInvoice.fetchInvDtls(supplementDto.getInvoiceNbrInd());
            model.SupplementStatus = _commonQuery.getCodeTableDesc("SUPPSTS", supplementDto.getSuppStateInd(), webContext.UserLanguagePref);
            model.PaymentPlan = supplementDto.PaymentOption.Equals("Y");
            // Prefers the supplement header description and falls back to the plain description
            // only when the header is blank after trimming. Either one is upper-cased.
            model.SupplementDesc = StringUtil.trimToEmpty(webContext.SupplementDescHeader) == "" ? webContext.SupplementDesc.ToUpper() : webContext.SupplementDescHeader.ToUpper();
            model.isCancelPayment = false;

            model.FeeDetailRows = new List<BillingVM.FeeDetailRow>();
            model.FeeDetailRowsForForeignCurrency = new List<BillingVM.FeeDetailRow>();
            decimal manualAdjustmentAmt = supplementDto.getManualAdjAmt();
            string quarterPlanNo = string.Empty;
            decimal amtQuaterPlan = 0.00m; // amt for the  quater plan
            decimal amtQuaterPlanPrior = 0.00m; // amt for the  quater plan
            decimal amtQuaterPlanPenalty = 0.00m; // amt for the  quater plan
            decimal amtQuaterPlanLate = 0.00m; // amt for the  quater plan
            List<VehicleFeeDto> lvehicleFee = new List<VehicleFeeDto>();
            decimal amtPayment = 0.00m;
            List<McsPaymentPlanDto> lVehicleFees = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos(accountNumber, fleetExpCcyy, fleetExpMm, fleetNumber, supplementNbr);
            // Besides returning the total due for the current quarter, this call fills
            // quarterPlanNo and lvehicleFee by reference. quarterPlanNo then drives the due-date
            // lookup, the installment name and the final webContext.PlanNo.
            amtQuaterPlan = _iMcsPaymentPlanQueryService.getQuarterPaymentTotalDue(accountNumber, fleetExpCcyy, fleetExpMm, fleetNumber, supplementNbr, sessionContext, ref quarterPlanNo, ref lvehicleFee, true);

            // For an MO base jurisdiction, only the registration fee row and the net row are
            // shown. The net equals the quarter plan amount, with no installment fee or penalties.
            if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO"))
            {
                model.FeeDetailRows.Add(
                    addToFeeList("JRB", AppResources.lblRegistrationFee,
                        amtQuaterPlan.Equals(decimal.Zero) ? 0.00m : Math.Round(amtQuaterPlan, 2),
                        false
                        , true,
                       amtQuaterPlan != decimal.Zero,
                       false));
                amtPayment = amtQuaterPlan;
                model.FeeDetailRows.Add(
                    addToFeeList("NetAmountDue", AppResources.lblNetAmount,
                        amtPayment,
                        false
                        , true,
                       true,
                       false));
                model.InstallmentPlanNumber = getQuarterName[quarterPlanNo.Trim()] + " " + Installment;
            }
            else
            {




                // Keeps only the service fee types whose ApplicationType contains the fleet's CMV
                // type, ordered by FeeGlCd. The First calls below require a match in this filtered
                // list; if none exists, First throws.
                List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList().Where(a =>
                                                    StringUtil.contains(a.ApplicationType, fleetDto.CMVFleetType))
                                                    .OrderBy(a => a.FeeGlCd).ToList<CdSrvcFeeTypeDto>();

                CdSrvcFeeTypeDto cdRenewalInstallment = null;
                // An AUD supplement takes its installment fee from the AUDRINST fee type, and any
                // other supplement type takes it from RINST.
                if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                {
                    cdRenewalInstallment = cdSrvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "AUDRINST")).First();
                }
                else
                {
                    cdRenewalInstallment = cdSrvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "RINST")).First();
                }


                // Each penalty lookup accepts either the plain code or its "I" variant and takes
                // the first match in FeeGlCd order.
                CdSrvcFeeTypeDto cdInspPenalty = cdSrvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, "INSPNLTY1", "INSPNLTY1I")).First();
                CdSrvcFeeTypeDto cdInspLatePenalty = cdSrvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, "INSPNLTY2", "INSPNLTY2I")).First();


                // When no quarter penalty is charged, the installment fee and both penalties stay
                // at 0.00, so their rows are still added but show zero.
                if (webContext.QuartPenaltyCharged)
                {
                    amtQuaterPlanPenalty = cdRenewalInstallment.SrvcFeeAmt;
                    // The due date comes from the payment plan entry whose PlanNo equals the
                    // quarter plan number converted to short.
                    DateTime dueDate = lVehicleFees.Where(a => a.PlanNo == StringUtil.ConvertToShort(quarterPlanNo)).First().PayDueDate;
                    DateTime receiptDate = StringUtil.ConvertToDateTime(model.ReceiptDate);
                    // Counts calendar months only, ignoring days: due 2024-03-31 and receipt
                    // 2024-04-01 gives 1. A receipt before the due month counts as 0 months, so
                    // the monthly late penalty is never negative.
                    int monthDiff = Math.Max(0, ((receiptDate.Year - dueDate.Year) * 12) + receiptDate.Month - dueDate.Month);
                    // Example: a plan amount of 1000.00, an INSPNLTY1 rate of 10 and an INSPNLTY2
                    // rate of 2 over 3 months give amtQuaterPlanLate 100.00 (10%) and
                    // amtQuaterPlanPrior 60.00 (2% per month for 3 months).
                    amtQuaterPlanPrior = amtQuaterPlan;
                    amtQuaterPlanLate = amtQuaterPlanPrior * cdInspPenalty.SrvcFeeAmt / 100;
                    amtQuaterPlanPrior = (amtQuaterPlanPrior * (cdInspLatePenalty.SrvcFeeAmt * monthDiff) / 100);
                    amtQuaterPlanLate = Math.Round(amtQuaterPlanLate, 2);
                    amtQuaterPlanPrior = Math.Round(amtQuaterPlanPrior, 2);
                }

                // Rows in the else branch are added in a fixed order: the registration fee, the
                // installment fee, the two penalties and then the net. Penalty-type rows pass true
                // as the last argument, while the fee and net rows pass false.
                model.FeeDetailRows.Add(
                    addToFeeList("JRB", AppResources.lblRegistrationFee,
                        amtQuaterPlan.Equals(decimal.Zero) ? 0.00m : Math.Round(amtQuaterPlan, 2),
                        false
                        , true,
                       amtQuaterPlan != decimal.Zero,
                       false));


                if (supplementDto != null && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                {
                    model.FeeDetailRows.Add(
                    addToFeeList("AUDRINST", cdRenewalInstallment.CdDesc,
                        amtQuaterPlanPenalty.Equals(decimal.Zero) ? 0.00m : Math.Round(amtQuaterPlanPenalty, 2),
                        false
                        , true,
                        amtQuaterPlanPenalty != decimal.Zero,
                        true));
                }
                else
                {
                    model.FeeDetailRows.Add(
                    addToFeeList("RINST", cdRenewalInstallment.CdDesc,
                        amtQuaterPlanPenalty.Equals(decimal.Zero) ? 0.00m : Math.Round(amtQuaterPlanPenalty, 2),
                        false
                        , true,
                       amtQuaterPlanPenalty != decimal.Zero,
                       true));
                }


                // CMV fleets get the "I" variant of the row code. The description still comes from
                // the fee type found above.
                model.FeeDetailRows.Add(
                    addToFeeList(StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.CMV) ? "INSPNLTY1I" : "INSPNLTY1", cdInspPenalty.CdDesc,
                        amtQuaterPlanLate.Equals(decimal.Zero) ? 0.00m : Math.Round(amtQuaterPlanLate, 2),
                        false
                        , true,
                       amtQuaterPlanLate != decimal.Zero,
                       true));

                model.FeeDetailRows.Add(
                    addToFeeList(StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.CMV) ? "INSPNLTY2I" : "INSPNLTY2", cdInspLatePenalty.CdDesc,
                        amtQuaterPlanPrior.Equals(decimal.Zero) ? 0.00m : Math.Round(amtQuaterPlanPrior, 2),
                        false
                        , true,
                       amtQuaterPlanPrior != decimal.Zero,
                       true));
                // The net due adds the plan amount, the installment fee and both penalties.
                // Continuing the example with an installment fee of 25.00, the net is 1185.00.
                amtPayment = amtQuaterPlan + amtQuaterPlanPenalty + amtQuaterPlanLate + amtQuaterPlanPrior;

                model.FeeDetailRows.Add(
                    addToFeeList("NetAmountDue", AppResources.lblNetAmount,
                        amtPayment,
                        false
                        , true,
                       true,
                       false));
                model.InstallmentPlanNumber = getQuarterName[quarterPlanNo.Trim()] + " " + Installment;

                var renewalInstallment = string.Empty;
                // This compares the PlanNo already held in the context, which has not yet been
                // overwritten. When it marks all quarters, the single-quarter name set above is
                // replaced.
                if (webContext.PlanNo != null && webContext.PlanNo.Trim() == Utility.Standard.Util.Constants.PlanNos.AllQuarter)
                {
                    // The remaining quarters are also stored on webContext, not only used for the
                    // label.
                    webContext.RemainingQuarters = _iMcsPaymentPlanQueryService.getRamainingQuarterList(accountNumber, fleetExpCcyy, fleetExpMm, fleetNumber, supplementNbr, webContext.ToSessionContext());
                    int cnt1 = 0;
                    foreach (var item in webContext.RemainingQuarters)
                    {
                        cnt1++;
                        // Quarter names are separated by ", " and the last one is followed by a
                        // space. For two remaining quarters this gives "A, B " followed by the
                        // Installment text, which is then trimmed.
                        renewalInstallment = renewalInstallment + getQuarterName[item] + (cnt1 == webContext.RemainingQuarters.Count ? " " : ", ");
                    }
                    renewalInstallment += Installment;
                    model.InstallmentPlanNumber = renewalInstallment.Trim();
                }

            }
            // Replaces the context's plan number with the quarter number returned by the total-due
            // call. This must happen after the AllQuarter check above, which reads the old value.
            webContext.PlanNo = quarterPlanNo;


            // Only non-internal users have the receipt date disabled, so internal users can still
            // change it.
            if (!webContext.IsInternal)
                disableList.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, a => a.ReceiptDate).ToString());
            model.setDisableProp(disableList);
            var isIntarnalAppDomainForTransaction = Utility.Standard.Util.Constants.GiveRootAppPath();
            return model;

        }
    }
}
