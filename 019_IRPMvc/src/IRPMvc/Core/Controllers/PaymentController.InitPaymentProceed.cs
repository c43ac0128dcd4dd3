/*
 * Checks an IRP supplement payment request and picks the page to show next: the payment entry page
 * with errors, the same page with an override prompt, or the review page. InitPaymentProceed
 * collects results from many query, command and external connector services into one AppErrors in
 * stages, and each later stage runs only while no blocking errors have been found. The supplement,
 * fleet and account are located through the keys held in webContext. Overridable errors are kept
 * in webContext.AppErrors between posts so that a later post with an override reason can reload
 * them. updateAllDues rebuilds the model's fee amounts from the supplement fee records, and
 * updateInstallmentDues works out whether the receipt date falls after the current installment
 * quarter's due date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Utility.Core;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Core.Models.Billing;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using IRPDataLayer.Standard;
using GenDataLayer.Standard;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;

namespace IRPMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Runs the checks in stages and returns a view. An invalid model state returns Initpayment
        /// with only the dropdowns rebound. Blocking errors at any gate return Initpayment with the
        /// errors in ModelState. Overridable errors, or a chosen override reason, need an
        /// authenticated OverrideAuthenticatorVM, or the page is shown again with the prompt.
        /// Otherwise the method returns ReviewPayment with any non-blocking messages. webContext
        /// must hold the account, fleet and supplement keys.
        /// </summary>
        [NonAction]
        private ActionResult InitPaymentProceed(InitPaymentVM model)
        {
            // This one collection gathers results from every stage. The gates later read it
            // through extractErrors for blocking errors, extractOverridableErrors for overridable
            // errors and extractMessages for messages.
            AppErrors appErrors = new AppErrors();
            if (ModelState.IsValid)
            {
                RefillMainPanelForVerification(ref model);
                // Clearing runs after the refill so that the view renders the values now on the
                // model instead of the posted values. This also removes the posted validation
                // results, which have already passed.
                ModelState.Clear();
                var iAccountQueryService = _iAccountQueryService;
                // AccountNo must have a value here, because .Value on an empty nullable throws
                // InvalidOperationException.
                AccountDto accountDto = iAccountQueryService.getAccount(model.AccountNo.Value);
                var sessionContext = webContext.ToSessionContext();
                bindDropdowns(ref model);

                // The supplement is read with the webContext keys, not with values from the model.
                // Every later lookup uses suppDto's own keys.
                SupplementDto suppDto = _iSupplementQueryService.getSupplement(
                       webContext.AccountNumber,
                        webContext.FleetNumber,
                        webContext.FleetExpCcYy,
                        webContext.FleetExpMm,
                        webContext.SupplementNbr);
                appErrors.addAppErrors(_iBillingQueryService.validateMaualAdj(suppDto.InvoiceNbrInd));
                // The installment form of the manual adjustment check runs only when QuatPaymF is
                // "Y", compared without regard to case.
                if (StringUtil.equalsIgnoreCase(suppDto.QuatPaymF, "Y"))
                {
                    appErrors.addAppErrors(_iBillingCommandService.validateMaualAdjForInstallment(suppDto.InvoiceNbrInd, sessionContext));
                }

                // Documents are needed unless the user's office is in the comma-separated skip
                // list. For example, OfficeId "X" with a list of "A,B" gives true.
                bool docNeeded = false;
                if (StringUtil.equalsIgnoreCaseOr(webContext.OfficeId, Constants.UtilSettings.AllowOfficeForSkipDocumentRequirement.Split(',')))
                    docNeeded = false;
                else
                    docNeeded = true;

                // Demo mode or one of the listed base jurisdictions turns the requirement off
                // whatever the office. For example, office "X" with BaseJuris "WV" ends with
                // false.
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "WV", "ID", "DC", "AB", "BC"))
                {
                    docNeeded = false;
                }

                // Neither document check runs when SkipDocumentRequirment is "Y". appErrors goes
                // in by ref so the service can add to it, and the flow here does not branch on the
                // boolean result.
                if (!StringUtil.equalsIgnoreCase(Constants.IrpSettings.SkipDocumentRequirment, "Y") && !_iDocumentTrackingQueryService.checkForDocuments(suppDto.AccountNbr, suppDto.FltNbr, suppDto.SuppNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, "VEH", suppDto.SuppTypeInd, RequiredDocumentStatus.INVOICE, sessionContext, ref appErrors, false, 0, docNeeded))
                {
                }
                // Same check as above, for documents required at the POSTPAYMENT status instead of
                // INVOICE.
                if (!StringUtil.equalsIgnoreCase(Constants.IrpSettings.SkipDocumentRequirment, "Y") && !_iDocumentTrackingQueryService.checkForDocuments(suppDto.AccountNbr, suppDto.FltNbr, suppDto.SuppNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, "VEH", suppDto.SuppTypeInd, RequiredDocumentStatus.POSTPAYMENT, sessionContext, ref appErrors, false, 0, docNeeded))
                {
                }

                // This reads the web processing record with statuses "I" and "R". External users
                // are stopped with IRPWEBP41 when that record's StatusInd is exactly "ACR", and
                // internal users pass.
                McsIrWebProcessDto webProcessDtoForUpdate = _iWebProcessingQueryService.fetchRecordForUpdate(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.SupplementNbr, new string[] { "I", "R" });
                if (!webContext.IsInternal && webProcessDtoForUpdate != null && webProcessDtoForUpdate.StatusInd == "ACR")
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPWEBP41));
                }

                // First gate. The model's own validation is added, and any blocking error from the
                // steps so far returns the entry page before the fleet or external lookups run.
                appErrors.addAppErrors(validate(model));
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return View(Utility.Standard.Util.ControllerConstants.DisplayPage.Initpayment.ToString(), model);
                }

                // The privacy check applies only when the model's base jurisdiction is "CT". An
                // account with AcPrivacyInd "Y" gets GEN1390 with the delinquent tax hold label.
                // External users get the same text built with the two-argument AppError and true.
                if (StringUtil.equalsIgnoreCase(model.BaseJuris, "CT"))
                {
                    if (StringUtil.equalsIgnoreCase(accountDto.AcPrivacyInd, "Y") && webContext.IsInternal)
                    {
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1390), AppResources.lblDelinquentTaxHold)));
                    }
                    else if (StringUtil.equalsIgnoreCase(accountDto.AcPrivacyInd, "Y") && !webContext.IsInternal)
                    {
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1390), AppResources.lblDelinquentTaxHold), true));
                    }
                }

               // The fleet is read with the supplement's keys. Its type, CMV type, CVOR and fleet
               // RIN are all used further down.
               var fleet= _iFleetQueryService.fetchFleetDto(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm);
                // The installment check runs only when installments are allowed, the supplement
                // type is "DEV", and the fleet type is none of the four trailer or logo fleet
                // types listed.
                if (Constants.IsInstallmentPlanAllowed && suppDto.SuppTypeInd == "DEV" && !StringUtil.equalsIgnoreCaseOr(fleet.FltType, new string[] { Constants.CMVTrailerFleetTypes.Annual_Trailer_Fleet, Constants.CMVTrailerFleetTypes.Logo_Fleet_Type, Constants.CMVTrailerFleetTypes.Permanent_Trailer_Fleet, Constants.CMVTrailerFleetTypes.Rental_Trailer_Fleet }))
                {
                    List<VehicleSupplementDto> vehSuppDtos = _iVehicleQueryService.fetchVehicleSuppDetails(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr).ToList();

                    if (vehSuppDtos != null)
                    {
                        // For each vehicle on this supplement, the code finds the supplement where
                        // that vehicle was added and checks whether that earlier supplement's
                        // installment plan has an unpaid invoice waiting in the cart.
                        foreach (VehicleSupplementDto vehicleDto in vehSuppDtos)
                        {
                            VehicleSupplementDto vehSuppDto = _iVehicleQueryService.fetchVehicleSuppDtoInWhichVehIsAdded(vehicleDto.AccountNo, vehicleDto.FleetNo, vehicleDto.VehID);

                            if (vehSuppDto != null)
                            {
                                // The weight rule applies only to intrastate CMV fleets. For
                                // example, if the registrant's gross weight is below
                                // MinimumWeightForInstallment, minWghtQ becomes false and the plan
                                // check is skipped for this vehicle.
                                bool minWghtQ = true;
                                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo);
                                RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehSuppDto.RegId);
                                if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && registrantDto.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                {
                                    minWghtQ = false;
                                }
                                if (supplementDto != null && supplementDto.PaymentOption == Constants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE && minWghtQ)
                                {
                                    List<McsPaymentPlanDto> mcsPaymentPlanDtoList = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos(supplementDto.AccountNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, supplementDto.SuppNbr);
                                    // Only rows that are not PAID, are not plan 1 and already have
                                    // an invoice number count. For example, with plan 1 unpaid,
                                    // plan 2 unpaid with invoice 0 and plan 3 unpaid with invoice
                                    // 500, only plan 3 is kept.
                                    List<McsPaymentPlanDto> overDueMcsPaymentPlanDtos = mcsPaymentPlanDtoList.Where(a => !StringUtil.equalsIgnoreCase(a.PayPlanStatus, Constants.InvoiceStatus.PAID) && a.PlanNo != 1 && a.InvoiceNbr > 0).ToList();
                                    if (overDueMcsPaymentPlanDtos != null && overDueMcsPaymentPlanDtos.Count > 0)
                                    {
                                        foreach (McsPaymentPlanDto mcsPaymentPlanDto in overDueMcsPaymentPlanDtos)
                                        {
                                            EntInvoiceDto entInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(mcsPaymentPlanDto.InvoiceNbr);
                                            if (entInvoiceDto != null)
                                            {
                                                MvCartInvPayDto mvCartInvPayDto = _iCartQueryService.getMvCartInvPayDtobyInvIdforCurrentDt(entInvoiceDto.InvoiceNo, DateTime.MinValue);
                                                if (mvCartInvPayDto != null)
                                                {
                                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN5015)));
                                                    // The break leaves only this vehicle's plan loop, so
                                                    // the outer loop goes on and another vehicle can add
                                                    // GEN5015 again.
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

                // This flag is set to false only on the unauthenticated override path, which
                // returns at once. The final gate reads it to decide whether messages alone send
                // the user back.
                bool showOverrideAuth = true;

                // Second gate. The payment validations below run only when nothing blocking has
                // been found so far.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    int depInvId = 0;
                    // depInvId is filled by ref, and its value is later stored on the model as a
                    // string. If it is left at 0, the model gets "0".
                    appErrors.addAppErrors(_iEntPaymentQueryService.validate(sessionContext, Utility.Standard.Util.AppType.IRP, ref depInvId, null));

                    // This fleet is looked up with the session's fleet keys rather than the
                    // supplement's. The CVOR status call is skipped for IRP function "CFN" and
                    // when FlCvor is 0 or less.
                    var fleetDto = _iFleetQueryService.fetchFleetDto(suppDto.AccountNbr, sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(), sessionContext.getFleetExpMm());
                    if (fleetDto != null)
                    {
                        if (sessionContext.IrpFunction != "CFN")
                        {
                            if (fleetDto.FlCvor > 0)
                            {


                                UICInput uicInput = null;
                                UICOutput uicOutput = null;
                                GetCvorInfoRequest getCvorInfoRequest = null;

                                getCvorInfoRequest = new GetCvorInfoRequest
                                {
                                    rin = fleet.FlCvor,
                                    dl = "",
                                    messageType = Constants.MessageType.Online
                                };
                                uicInput = new UICInput
                                {
                                    ParameterDto = getCvorInfoRequest,
                                    InterfaceName = "VELLENOService",
                                    UNAME = sessionContext.UserId,
                                    OperationName = "CheckCVORStatus",

                                };

                                uicOutput = _iUICConnectorQueryService.execute(uicInput, sessionContext);
                                if (uicOutput != null)
                                {
                                    // Connector errors are copied only when they contain blocking
                                    // or overridable errors, so messages alone from this call are
                                    // dropped.
                                    if (uicOutput.AppErrors != null && (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null || Constants.AppUtil.extractOverridableErrors(uicOutput.AppErrors) != null))
                                    {
                                        appErrors.addAppErrors(uicOutput.AppErrors);
                                    }

                                    if (uicOutput.ResponseDto != null)
                                    {
                                        LcsCvorDto lCsCvorDto = new LcsCvorDto();
                                        // A direct cast throws InvalidCastException if the
                                        // connector returns some other response type.
                                        lCsCvorDto = (LcsCvorDto)uicOutput.ResponseDto;
                                        if (lCsCvorDto == null)
                                        {
                                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCVOR02))));
                                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC36))));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    appErrors.addAppErrors(_iEntPaymentQueryService.validateForQuarterPayment(sessionContext));

                    // On the first post, no override reason is selected, so the GRATIS check runs.
                    // After the user picks a reason, the errors saved in webContext on the earlier
                    // post are reloaded in its place.
                    if (model.selectedOverrideReason == null)
                    {
                        appErrors.addAppErrors(_iEntPaymentCommandService.callCviewGRATIS(suppDto, sessionContext));
                    }
                    else
                    {
                        appErrors.addAppErrors(webContext.AppErrors.Get());
                    }

                    // depInvId from the validation above is copied to the model at this point.
                    model.hfDepinvId = depInvId.ToString();
                    // Overridable errors are saved into webContext so the next post can reload
                    // them. The ?? gives AddAppErrors an empty collection when only a reason is
                    // present. RouteData must carry an OverrideAuthenticatorVM here, or the
                    // IsAuthenticated check fails on null.
                    if (Constants.AppUtil.extractOverridableErrors(appErrors) != null || model.selectedOverrideReason != null)
                    {
                        webContext.AppErrors.AddAppErrors(Constants.AppUtil.extractOverridableErrors(appErrors) ?? new AppErrors());
                        model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                        model.ShowOverrideAuthenticator = true;
                        OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
                        // After authentication, the overridable errors are attached to the prompt
                        // and processing continues. Without authentication, the entry page returns
                        // at once with the prompt shown.
                        if (overrideAuthenticatorVM.IsAuthenticated)
                        {
                            overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                            showOverrideAuth = true;
                            model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                        }
                        else
                        {
                            overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                            showOverrideAuth = false;
                            model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                            bindDropdowns(ref model);
                            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.Initpayment.ToString(), model);
                        }
                    }
                    if (showOverrideAuth)
                    {
                        if (Constants.AppUtil.extractErrors(appErrors) == null)
                        {
                            // The Missouri wire transfer fee is adjusted only when a receipt date
                            // is present. The cash-only, NSF and denial checks below run whether
                            // or not one is set.
                            if (model.ReceiptDate != null)
                            {
                                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                                {
                                    bool feeExists = false;
                                    List<CdSrvcFeeTypeDto> codeTableFees = _iCodeTableQueryService.getAllCdSrvcFeeTypeDtoList();

                                    // Order matters: the Net_Amount_Due row is changed only if the
                                    // wire row came earlier in FeeDetailRows and set feeExists.
                                    // The code table must contain a USD_WIRE_TRANSFER entry, or
                                    // FirstOrDefault() returns null and reading SrvcFeeAmt throws.
                                    foreach (BillingVM.FeeDetailRow feeDetailRow in model.FeeDetailRows)
                                    {

                                        if (model.WireTransferFee)
                                        {
                                            // The fee is added only when the wire row is still 0
                                            // or less. For example, a code-table fee of 25 sets
                                            // the row to 25 and the net row goes from 1000 to
                                            // 1025. A repeat post, where the row already holds 25,
                                            // leaves both rows as they are.
                                            if (StringUtil.equalsIgnoreCase(feeDetailRow.FeeCode, AdminFeesTypes.USD_WIRE_TRANSFER) && feeDetailRow.FeeAmount <= decimal.Zero)
                                            {
                                                feeDetailRow.FeeAmount = codeTableFees.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, AdminFeesTypes.USD_WIRE_TRANSFER)).FirstOrDefault().SrvcFeeAmt;
                                                feeDetailRow.DisplayInFooter = true;
                                                feeExists = true;
                                            }
                                            if (StringUtil.equalsIgnoreCase(feeDetailRow.FeeCode, Constants.Net_Amount_Due) && feeExists)
                                            {
                                                feeDetailRow.FeeAmount = feeDetailRow.FeeAmount + model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCase(a.FeeCode, AdminFeesTypes.USD_WIRE_TRANSFER)).FirstOrDefault().FeeAmount;
                                            }

                                        }
                                        else
                                        {

                                            // Unchecking the box reverses the addition only when
                                            // the wire row was shown in the footer. For example,
                                            // the row returns to 0 and the net row goes from 1025
                                            // to 1000 by subtracting the code-table fee.
                                            if (StringUtil.equalsIgnoreCase(feeDetailRow.FeeCode, AdminFeesTypes.USD_WIRE_TRANSFER) && feeDetailRow.DisplayInFooter)
                                            {
                                                feeDetailRow.FeeAmount = 0.00M;
                                                feeDetailRow.DisplayInFooter = false;
                                                feeExists = true;
                                            }
                                            if (StringUtil.equalsIgnoreCase(feeDetailRow.FeeCode, Constants.Net_Amount_Due) && feeExists)
                                            {
                                                feeDetailRow.FeeAmount = feeDetailRow.FeeAmount - codeTableFees.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, AdminFeesTypes.USD_WIRE_TRANSFER)).FirstOrDefault().SrvcFeeAmt;
                                            }
                                        }
                                    }

                                }
                            }
                            // The value from getCan identifies the client record used by the
                            // cash-only and NSF checks.
                            int accountNbr = _iAccountQueryService.getCan(webContext.AccountNumber);
                            EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(accountNbr);
                            appErrors.addAppErrors(_iPaymentQueryService.performCashOnlyValidatoin(entClientDto, "USD", webContext.ToSessionContext(), false));

                            appErrors.addAppErrors(_iSupplementQueryService.CheckCustomerforCurrentNSFCheck(entClientDto));
                            LcsDenialInfo response = new LcsDenialInfo();
                            UICInput uicInput = null;
                            UICOutput uicOutput = null;
                            GetDenialInfoRequest getDenialInfoRequest = null;

                            // Denial information is requested with the fleet RIN of the fleet read
                            // by supplement keys.
                            getDenialInfoRequest = new GetDenialInfoRequest
                            {
                                parentRin = fleet.FlFleetRin,
                            };
                            uicInput = new UICInput
                            {
                                ParameterDto = getDenialInfoRequest,
                                InterfaceName = "VELLENOService",
                                UNAME = webContext.UserId,
                                OperationName = "GetDenialInfo",

                            };

                            uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());

                            // Unlike the CVOR call, this connector's output is copied when it has
                            // blocking errors or messages.
                            if (uicOutput != null && (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null || Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null))
                            {
                                appErrors.addAppErrors(uicOutput.AppErrors);
                            }
                            if (uicOutput != null)
                            {
                                if (uicOutput.ResponseDto != null)
                                {
                                    response = (LcsDenialInfo)uicOutput.ResponseDto;
                                    if (response != null)
                                    {
                                        var denialSuppFees = _iBillingCommandService.getSuppFeeDtosFromLcsDenialInfo(response, webContext.ToSessionContext(), "N");

                                        // Only DFC and TLL fees make up the denial total. For
                                        // example, DFC 50 plus TLL 20 gives 70.
                                        List<SuppFeeDto> denialFees = denialSuppFees.Where(a => a.AdmFeeType.Equals("DFC") || a.AdmFeeType.Equals("TLL")).ToList();
                                        decimal denialTotal = denialFees.Sum(a => a.AdmFeeM);

                                        List<SuppFeeDto> returnedCheckFees = denialSuppFees.Where(a => a.AdmFeeType.Equals("NSF") || a.AdmFeeType.Equals("NSA") || a.AdmFeeType.Equals("NSC") || a.AdmFeeType.Equals("NSP")).ToList();
                                        decimal returnedCheckTotal = returnedCheckFees.Sum(a => a.AdmFeeM);

                                        // When the total from the service differs from the amount
                                        // on the page, the model takes the service total and
                                        // IRPPAY54 is added with false. For example, a page amount
                                        // of 50 and a service total of 70 set the model to 70.
                                        if (denialTotal.CompareTo(Convert.ToDecimal(model.denialFees)) != 0)
                                        {

                                            decimal frontDenialValue = StringUtil.ConvertToDecimal(model.denialFees);

                                            model.denialFees = denialTotal;
                                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY54), false));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Final gate. Blocking errors, or messages while showOverrideAuth is false, send
                // the user back. Clearing webContext.AppErrors keeps saved override errors from
                // carrying into the next post.
                if (Constants.AppUtil.extractErrors(appErrors) != null || (Constants.AppUtil.extractMessages(appErrors) != null && !showOverrideAuth))
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    webContext.AppErrors.Clear();
                    return View(Utility.Standard.Util.ControllerConstants.DisplayPage.Initpayment.ToString(), model);
                }
                else if (model.LatePaymentPnlty > decimal.Zero)
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY69).getMessage(), false));
                }
            }
            else
            {
                bindDropdowns(ref model);
                return View(Utility.Standard.Util.ControllerConstants.DisplayPage.Initpayment.ToString(), model);
            }
            // Non-blocking messages are copied into ModelState so the review page can show them.
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.ReviewPayment.ToString(), model);
        }

        /// <summary>
        /// Reads the fee totals for the supplement in webContext. When supplement fee records
        /// exist, the payment service fills an InitPaymentVo from them, and a new view model built
        /// from it replaces the caller's model through ref. The method returns appErrors only when
        /// it holds blocking errors, and null otherwise, so callers must check for null.
        /// </summary>
        private AppErrors updateAllDues(ref InitPaymentVM model)
        {
            int accNbr = webContext.AccountNumber;
            short fltNbr = webContext.FleetNumber;
            short fltExpM = webContext.FleetExpMm;
            short fltExpYr = webContext.FleetExpCcYy;
            short suppNbr = webContext.SupplementNbr;
            string baseJuris = Constants.UtilSettings.BaseJuris;
            decimal FeesWithoutProRate = 0.0M;
            decimal FeesWithProRate = 0.0M;
            decimal UseTaxDueAmt = 0.0M;
            decimal LatePaymentPenalty = 0.0M;
            decimal ProRateAMT = 0.0M;
            SupplementDto suppDto = _iSupplementQueryService.getSupplement(accNbr, fltNbr, fltExpYr, fltExpM, suppNbr);
            decimal baseFeeAmountBeforeProrate = 0.0M;
            decimal baseFeeAmountAfterProrate = 0.0M;
            decimal ipAcAmount = 0.0M;
            decimal lcyAcAmount = 0.0M;
            BaseVehFeesDto baseVehFeesDto = new BaseVehFeesDto();
            AppErrors appErrors = new AppErrors();
            bool cvAXConvertedData = _iSupplementQueryService.isAXVinConvertedData(accNbr, fltNbr, fltExpYr, fltExpM, suppNbr);
            // getVehiclesFees fills the four amounts by ref. The AX conversion flag is looked up
            // first because the fee lookup takes it as input.
            _iVehicleQueryService.getVehiclesFees(accNbr, fltNbr, fltExpYr, fltExpM, suppNbr, Constants.UtilSettings.BaseJuris,
                                    ref baseFeeAmountBeforeProrate, ref baseFeeAmountAfterProrate, ref ipAcAmount, ref lcyAcAmount, cvAXConvertedData);
            baseVehFeesDto = _iVehicleQueryService.getBaseVehiclesFees(accNbr, fltNbr, fltExpYr, fltExpM, suppNbr);
            // The prorate amount is the fee before prorating minus the fee after. For example,
            // 1000 - 750 = 250.
            ProRateAMT = baseFeeAmountBeforeProrate - baseFeeAmountAfterProrate;
            // The use tax due is the IP amount minus the LCY amount minus the prorate amount. For
            // example, 1200 - 100 - 250 = 850.
            UseTaxDueAmt = ipAcAmount - lcyAcAmount - (baseFeeAmountBeforeProrate - baseFeeAmountAfterProrate);
            LatePaymentPenalty = suppDto.getSecondHaldYrM();
            FeesWithoutProRate = suppDto.getFirstHalfYrM();
            FeesWithProRate += ipAcAmount - lcyAcAmount;

            SuppFeeDto[] suppFeeDtoList = _iPaymentQueryService.getSuppFeeFor(accNbr, fltNbr, fltExpYr, fltExpM, suppNbr);

            if (suppFeeDtoList != null)
            {
                InitPaymentVo initPaymentVo = model.toInitPaymentVo();
                _iEntPaymentQueryService.setAllFeesFromSuppFeeDtos(suppFeeDtoList, suppDto, ref initPaymentVo);
                InitPaymentVM feesVM = new InitPaymentVM(initPaymentVo);
                // The replacement carries only what toInitPaymentVo and setAllFeesFromSuppFeeDtos
                // put into the VO, so any model field outside that round trip is lost.
                model = feesVM;
            }
            // ReceiptDate must be set, because .Value throws on an empty nullable, and this runs
            // after the model may have been replaced.
            DateTime receiptDate = model.ReceiptDate.Value;

            EntInvoiceDto entInvoiceDtoForBalanceDue = _iEntInvoiceQueryService.fetchInvDtls(suppDto.getInvoiceNbrInd());
            // If there is no invoice for the supplement's invoice indicator, the balance due is 0.
            decimal balanceDue = Convert.ToDecimal(entInvoiceDtoForBalanceDue != null ? entInvoiceDtoForBalanceDue.OriginalInvoiceAmtUsd : 0.00M);

            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {

                return appErrors;
            }
            return null;
        }

        /// <summary>
        /// Brings the installment dues of the supplement in webContext up to the receipt date: the
        /// quarter now due is read from the payment plan, and webContext.QuartPenaltyCharged is set
        /// when the receipt comes after that quarter's due date and billing charges a penalty for
        /// it (the rule the installment selection applies). A late receipt adds GEN1374.
        /// </summary>
        private AppErrors updateInstallmentDues(InitPaymentVM model)
        {
            AppErrors appErrors = new AppErrors();
            int accNbr = webContext.AccountNumber;
            short fltNbr = webContext.FleetNumber;
            short fltExpM = webContext.FleetExpMm;
            short fltExpYr = webContext.FleetExpCcYy;
            short suppNbr = webContext.SupplementNbr;
            string planNo = string.Empty;
            List<VehicleFeeDto> vehicleFeeDtos = new List<VehicleFeeDto>();
            // The flag is reset before the lookup, so a true value left from an earlier post never
            // survives a receipt that is on time or outside installments.
            webContext.QuartPenaltyCharged = false;
            // getQuarterPaymentTotalDue reports the current plan number through planNo and fills
            // vehicleFeeDtos, both by ref.
            _iMcsPaymentPlanQueryService.getQuarterPaymentTotalDue(accNbr, fltExpYr, fltExpM, fltNbr, suppNbr, webContext.ToSessionContext(), ref planNo, ref vehicleFeeDtos, true);
            // A blank plan number or an all-quarters plan has no single due date, so an empty
            // collection is returned. Callers get a non-null AppErrors either way.
            if (StringUtil.isBlank(planNo) || planNo == Constants.PlanNos.AllQuarter)
            {
                return appErrors;
            }
            var plan = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos(accNbr, fltExpYr, fltExpM, fltNbr, suppNbr).FirstOrDefault(a => a.PlanNo == StringUtil.ConvertToShort(planNo));
            // The time of day is dropped from the receipt date. For example, a receipt at 15:00 on
            // a plan's due date compares equal to that date and does not count as late.
            DateTime receiptDate = StringUtil.ConvertToDateTime(model.ReceiptDate).Date;
            if (plan != null && receiptDate.CompareTo(plan.PayDueDate) > 0)
            {
                // The quarter name is lower-cased and then title-cased with the current culture
                // before it goes into GEN1374. For example, "SECOND" becomes "Second". The false
                // argument builds the message in the same form used for the notices above.
                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1374), System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(Constants.getQuarterName[planNo].ToLower())), false));
                // Billing decides whether this receipt date, measured against the due date, draws
                // a penalty. The message is added even when no penalty is charged.
                if (_iBillingQueryService.isPenaltyCharged(receiptDate, plan.PayDueDate))
                {
                    webContext.QuartPenaltyCharged = true;
                }
            }
            return appErrors;
        }

    }
}
