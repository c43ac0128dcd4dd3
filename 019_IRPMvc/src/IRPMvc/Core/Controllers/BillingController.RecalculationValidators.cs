/*
 * Validates posted billing-recalculation input and routes billing postbacks in error-correction
 * mode. FeesCustomRecalculationValidator_ServerValidate gathers errors into one AppErrors
 * collection. They come from the manual base-jurisdiction adjustment, from ValidateMailingFees and
 * from the fee-override comment rule, and are then copied into ModelState. ValidateRecalculate and
 * ValidateRecalculateErrCorrAudit report no errors; they compare posted values with stored fee
 * rows and the supplement's mail flag and return whether a recalculation is needed. All lookups
 * are keyed by the account, fleet, expiry and supplement values held in webContext.
 * HandleErrorCorrBilling binds the model, fills dropdowns and, on postback, dispatches on the
 * pressed button's name.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPMvc.Core.Controllers;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Billing;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using System;
using System.Linq;

namespace IRPMvc.Core.Controllers;

public partial class BillingController : BaseController
{
    #region Validators

    #region Common validators

    /// <summary>
    /// Code to validate adjusted mailing fees
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    private Utility.Standard.Util.AppErrors ValidateMailingFees(BillingVM model)
    {
        // The adjustment must be a multiple of 2: 5 % 2 = 1 raises IRPBILL81, while 4 or -6 pass
        // this rule.
        int MailingFeeAdjMultiple = 2;

        Utility.Standard.Util.AppErrors AppErrors = new();

        // A null or zero adjustment skips every check below, and an empty AppErrors is returned.
        if (model.AdjustMailingFee != null && model.AdjustMailingFee != 0)
        {
            // The value's text is checked by ValidateDecimal with the arguments 9 and 2 and a
            // floor of -9999999.99; the field label and the user's language are passed for its
            // messages.
            Utility.Standard.Util.AppErrors mailingFeeAppErrors = Utility.Standard.Util.Constants.AppUtil.ValidateDecimal(model.AdjustMailingFee.ToString(), AppResources.lblAdjustMailingFee, 9, 2, webContext.UserLanguagePref, (decimal)-9999999.99);

            // When the format check fails, only its message is added and the business rules below
            // are skipped.
            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(mailingFeeAppErrors) != null)
            {
                AppErrors.addAppError(Utility.Standard.Util.Constants.AppUtil.extractString(mailingFeeAppErrors));
            }
            else
            {
                // An adjustment is accepted only for mail-in; walk-in adds IRPBILL84 but the later
                // checks still run, so all messages are reported together.
                if (!model.MailIn)
                {
                    AppErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL84));
                }
                //Dececk 3548
                if (model.AdjustMailingFee != 0)
                {
                    // A nonzero adjustment needs at least one comment; commentVisible is set so
                    // the view shows the comment section.
                    if (model.commentsVM2 == null || (model.commentsVM2 != null && model.commentsVM2.getCommentList().Count == 0))
                    {
                        AppErrors.addAppError(new Utility.Standard.Util.AppError("", Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL09), ""));
                        model.commentVisible = true;
                    }
                }

                // Only one branch of this chain runs: odd amounts stop at IRPBILL81, positive
                // amounts over AdjustMailingFeeLimit stop at IRPBILL85, and only otherwise is the
                // adjusted total checked.
                if (((model.AdjustMailingFee % MailingFeeAdjMultiple) != 0))
                {
                    AppErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL81));
                }

                else if (model.AdjustMailingFee > 0 && model.AdjustMailingFee > Utility.Standard.Util.Constants.UtilSettings.AdjustMailingFeeLimit)
                {
                    AppErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL85, [Utility.Standard.Util.StringUtil.amtToString(Utility.Standard.Util.Constants.UtilSettings.AdjustMailingFeeLimit, true)]));
                }

                //Dececk 6445
                else if (model.MailingFee != null || model.AdjustMailingFee != null)
                {
                    System.Collections.Generic.List<string> accountTypes = new();
                    accountTypes.Add("AXF");
                    accountTypes.Add("DEV");

                    // Counts the current supplement's vehicles of account types AXF and DEV,
                    // passing "Y" and null as the last arguments; this count is the base for the
                    // computed mailing fee.
                    int vehicleCount = _iVehicleQueryService.getVehiclesCount(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, accountTypes, "Y", null);

                    CdSrvcFeeTypeDto cdSrvcTransDto = _iCodeTableQueryService.getCdSrvcTransDto("SHP");

                    // The fee is vehicle count times the SHP service fee amount. For example, 10
                    // vehicles at 4.00 give 40.00. An adjustment of -50 then yields -10.00 and
                    // IRPBILL83 quoting -10.00 and 40.00, while -40 yields 0 and is accepted.
                    decimal mailingFee = vehicleCount * cdSrvcTransDto.SrvcFeeAmt;

                    // AdjustMailingFee was checked non-null at the top of the method, so .Value
                    // has a value here.
                    decimal adjustedAmt = (mailingFee + model.AdjustMailingFee).Value;

                    if (adjustedAmt < 0)
                    {
                        AppErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL83, [Utility.Standard.Util.StringUtil.amtToString(adjustedAmt, true), Utility.Standard.Util.StringUtil.amtToString(mailingFee, true)]));
                    }
                }
            }
        }

        return AppErrors;
    }

    /// <summary>
    /// Method to validate recalculate action
    /// </summary>
    /// <param name="model">Model</param>
    /// <param name="AppErrors">appErrors object</param>
    /// <param name="recalculateOverrideSupfeeDto">genericFeeOverrideDto object</param>
    /// <param name="doRecalcuation">doRecalcuation flag</param>
    /// <returns>doRecalcuation</returns>
    private bool ValidateRecalculate(BillingVM model, Utility.Standard.Util.AppErrors AppErrors, OverrideSupfeeDto recalculateOverrideSupfeeDto, bool doRecalcuation)
    {
        // Loads the stored fee rows for the current supplement, converting the webContext keys to
        // the int and short types this query takes.
        SuppFeeDto[] feeDetails = _iBillingQueryService.getSuppFeeFor(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm), Convert.ToInt16(webContext.SupplementNbr));
        decimal orgMailshippingFee = feeDetails.Where(x => Utility.Standard.Util.StringUtil.equalsIgnoreCase(x.AdmFeeType, "SHP")).Select(x => x.OriFeeM).FirstOrDefault();
        decimal adjMailshippingFee = feeDetails.Where(x => Utility.Standard.Util.StringUtil.equalsIgnoreCase(x.AdmFeeType, "SHP")).Select(x => x.AdmFeeM).FirstOrDefault();
        // Any change between the previously posted and the current mailing adjustment forces a
        // recalculation, e.g. "0" before and "-10" now.
        if (Utility.Standard.Util.StringUtil.ConvertToDecimal(model.prevAdjustMailingFee) != Utility.Standard.Util.StringUtil.ConvertToDecimal(model.AdjustMailingFee))
        {
            doRecalcuation = true;
        }
        // For ADM, CAB and replacement-plate rows, the posted waive override is compared
        // case-insensitively with the stored WaiveFlag. A null override is ignored, and the first
        // mismatch sets the flag and ends the loop, since one change is enough.
        foreach (SuppFeeDto item in feeDetails)
        {
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(item.AdmFeeType, "ADM"))
            {
                if (recalculateOverrideSupfeeDto.AdminFeeOverride != null && !Utility.Standard.Util.StringUtil.equalsIgnoreCase(recalculateOverrideSupfeeDto.AdminFeeOverride, item.WaiveFlag))
                {
                    // THE ADMIN FEE HAS BEEN CHANGED  should re-calculate.   --&gt;
                    doRecalcuation = true;
                    break;
                }
            }
            else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(item.AdmFeeType, "CAB"))
            {
                if (recalculateOverrideSupfeeDto.ReplaceCabCardFeeOverride != null && !Utility.Standard.Util.StringUtil.equalsIgnoreCase(recalculateOverrideSupfeeDto.ReplaceCabCardFeeOverride, item.WaiveFlag))
                {
                    //THE CAB FEE HAS BEEN CHANGED should re-calculate. --&gt;
                    doRecalcuation = true;
                    break;
                }
            }
            else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(item.AdmFeeType, Utility.Standard.Util.AdminFeesTypes.ReplacementPlateFee))
            {
                if (recalculateOverrideSupfeeDto.ReplacePlateFeeOverride != null && !Utility.Standard.Util.StringUtil.equalsIgnoreCase(recalculateOverrideSupfeeDto.ReplacePlateFeeOverride, item.WaiveFlag))
                {
                    // THE REPLACEMENT PLATE FEE HAS BEEN CHANGED should re-calculate. --&gt;
                    doRecalcuation = true;
                    break;
                }
            }
        }

        // A stored mail flag that differs from the mailing method now chosen (mail-in or walk-in
        // from model.MailIn) also forces a recalculation; a blank stored flag is ignored.
        SupplementDto getSupp = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm), Convert.ToInt16(webContext.SupplementNbr));
        if (getSupp != null && Utility.Standard.Util.StringUtil.isNotBlank(getSupp.MailF) && !Utility.Standard.Util.StringUtil.equalsIgnoreCase(getSupp.MailF, (model.MailIn ? Utility.Standard.Util.Constants.MailingMethods.Mail_In : Utility.Standard.Util.Constants.MailingMethods.Walk_In)))
        {
            doRecalcuation = true;
        }
        // The incoming flag is only ever raised to true, never cleared, so a caller passing true
        // always gets true back.
        return doRecalcuation;
    }

    /// <summary>
    /// ValidateRecalculate on ErrCorrAudit
    /// </summary>
    /// <param name="model"></param>
    /// <param name="AppErrors"></param>
    /// <param name="recalculateOverrideSupfeeDto"></param>
    /// <param name="doRecalcuation"></param>
    /// <returns></returns>
    private bool ValidateRecalculateErrCorrAudit(BillingVM model, Utility.Standard.Util.AppErrors AppErrors, OverrideSupfeeDto recalculateOverrideSupfeeDto, bool doRecalcuation)
    {
        // Same decision as ValidateRecalculate, but fee rows come from the audit billing service
        // keyed by CorUid instead of the supplement number.
        CorrectionSupplementFeeDto[] feeDetails = _iAuditBillingQueryService.getSuppFeeFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.CorUid);
        decimal orgMailshippingFee = feeDetails.Where(x => Utility.Standard.Util.StringUtil.equalsIgnoreCase(x.AdmFeeType, "SHP")).Select(x => x.OriFeeM).FirstOrDefault();
        decimal adjMailshippingFee = feeDetails.Where(x => Utility.Standard.Util.StringUtil.equalsIgnoreCase(x.AdmFeeType, "SHP")).Select(x => x.AdmFeeM).FirstOrDefault();
        if (Utility.Standard.Util.StringUtil.ConvertToDecimal(model.prevAdjustMailingFee) != Utility.Standard.Util.StringUtil.ConvertToDecimal(model.AdjustMailingFee))
        {
            doRecalcuation = true;
        }
        foreach (CorrectionSupplementFeeDto item in feeDetails)
        {
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(item.AdmFeeType, "ADM"))
            {
                // Unlike ValidateRecalculate, there is no null check on the override, so the
                // comparison runs for every ADM, CAB and plate row.
                if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(recalculateOverrideSupfeeDto.AdminFeeOverride, item.WaiveFlag))
                {
                    // THE ADMIN FEE HAS BEEN CHANGED  should re-calculate.   --&gt;
                    doRecalcuation = true;
                    break;
                }
            }
            else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(item.AdmFeeType, "CAB"))
            {
                if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(recalculateOverrideSupfeeDto.ReplaceCabCardFeeOverride, item.WaiveFlag))
                {
                    //THE CAB FEE HAS BEEN CHANGED should re-calculate. --&gt;
                    doRecalcuation = true;
                    break;
                }
            }
            else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(item.AdmFeeType, Utility.Standard.Util.AdminFeesTypes.ReplacementPlateFee))
            {
                if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(recalculateOverrideSupfeeDto.ReplacePlateFeeOverride, item.WaiveFlag))
                {
                    // THE REPLACEMENT PLATE FEE HAS BEEN CHANGED should re-calculate. --&gt;
                    doRecalcuation = true;
                    break;
                }
            }
        }
        // The supplement is looked up with the webContext values directly; here only a null
        // supplement skips the mail flag comparison, not a blank flag.
        SupplementDto getSupp = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
        if (getSupp != null && !Utility.Standard.Util.StringUtil.equalsIgnoreCase(getSupp.MailF, (model.MailIn ? Utility.Standard.Util.Constants.MailingMethods.Mail_In : Utility.Standard.Util.Constants.MailingMethods.Walk_In)))
        {
            doRecalcuation = true;
        }

        return doRecalcuation;
    }

    /// <summary>
    /// Server side validator method for Fees Value Custom validator controls.
    /// </summary>
    /// <param name="model"></param>
    protected void FeesCustomRecalculationValidator_ServerValidate(BillingVM model)
    {
        // Collects every validation message so they are pushed to ModelState in one step at the
        // end.
        Utility.Standard.Util.AppErrors vAppErrors = new Utility.Standard.Util.AppErrors();
        AccountDto accountDto = _iAccountQueryService.fetchAccount(Convert.ToInt64(model.AccountNo));
        int accountActn = Convert.ToInt32(webContext.AccountNumber);
        short fleetNo = webContext.FleetNumber;
        short fleetEffCcYy = webContext.FleetExpCcYy;
        short fleetEffMm = webContext.FleetExpMm;
        short suppNbr = webContext.SupplementNbr;
        // The supplement record is needed at the end to decide whether Save & Quit is shown.
        SupplementDto cmccupp = _iBillingQueryService.searchSupplementsFor(accountActn, fleetNo, fleetEffCcYy, fleetEffMm, suppNbr);
        SuppFeeDto[] feeDetails = _iBillingQueryService.getSuppFeeFor(accountActn, fleetNo, fleetEffCcYy, fleetEffMm, suppNbr);

        decimal orgMailshippingFee = feeDetails.Where(x => x.AdmFeeType.equalsIgnoreCase("SHP")).Select(x => x.OriFeeM).FirstOrDefault();
        decimal adjMailshippingFee = feeDetails.Where(x => x.AdmFeeType.equalsIgnoreCase("SHP")).Select(x => x.AdmFeeM).FirstOrDefault();

        // A blank manual base-jurisdiction adjustment skips the decimal format check.
        if (model.ManualAdjBaseJur != null && Utility.Standard.Util.StringUtil.isNotBlank(model.ManualAdjBaseJur))
        {
            Utility.Standard.Util.AppErrors AppErrors = Utility.Standard.Util.Constants.AppUtil.ValidateDecimal(model.ManualAdjBaseJur.ToString(), AppResources.lblManualAdjBaseJur, 9, 2, webContext.UserLanguagePref, (decimal)-9999999.99);
            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(AppErrors) != null)
                vAppErrors.addAppError(Utility.Standard.Util.Constants.AppUtil.extractString(AppErrors));
        }

        // Non-numeric, non-blank text raises IRPBILL41; otherwise a nonzero amount, such as
        // "125.50", requires at least one comment in commentsVM2.
        if (!Utility.Standard.Util.StringUtil.IsNumber(model.ManualAdjBaseJur) && Utility.Standard.Util.StringUtil.isNotBlank(model.ManualAdjBaseJur))
        {
            vAppErrors.addAppError(new Utility.Standard.Util.AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL41)));
        }
        else if (Convert.ToDecimal(model.ManualAdjBaseJur) != 0)
        {
            if (model.commentsVM2 == null || (model.commentsVM2 != null && model.commentsVM2.getCommentList().Count == 0))
            {
                vAppErrors.addAppError(new Utility.Standard.Util.AppError("", Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL09), ""));
                model.commentVisible = true;
            }
        }

        // Mailing fee errors are merged into the same collection, so one postback reports both
        // fields' problems.
        vAppErrors.addAppErrors(ValidateMailingFees(model));


        #region Change#29#3548 allow to edit overrides
        // Builds override values from the grid; if any of the seven overrides equals "Y" ignoring
        // case, a reason in commentsVM3 is required, and the error is tied to the
        // feesOverrideReason key.
        OverrideSupfeeDto recalculateOverrideSupfeeDto = convertToOverrideSupfeeDtoFromGrid(model);
        if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr("Y", recalculateOverrideSupfeeDto.ReplaceCabCardFeeOverride, recalculateOverrideSupfeeDto.AdminFeeOverride, recalculateOverrideSupfeeDto.ReplacePermitFeeOverride, recalculateOverrideSupfeeDto.PlateTransferFeeOverride, recalculateOverrideSupfeeDto.ReplacePlateFeeOverride, recalculateOverrideSupfeeDto.ReplaceValidationStickerFeeOverride, recalculateOverrideSupfeeDto.DenialFeeOverride))
        {
            if (model.commentsVM3 == null || (model.commentsVM3 != null && model.commentsVM3.getCommentList().Count == 0))
            {
                var OverrideCommentAppError = new Utility.Standard.Util.AppError("feesOverrideReason", "errors.required", Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPBILL08), "IRPFL:00012");
                vAppErrors.addAppError(OverrideCommentAppError);
                model.commentVisible = true;
            }
        }
        #endregion
        // The method returns nothing, so callers learn of failures only through ModelState; errors
        // are copied there only when at least one exists.
        if (Utility.Standard.Util.Constants.AppUtil.extractErrors(vAppErrors) != null)
        {
            _CoreUtil.setModelErrors(vAppErrors, ModelState);
        }
        // Save & Quit is made visible for any supplement state indicator other than "O" or "F",
        // compared case-sensitively.
        if (cmccupp.getSuppStateInd() != "O" && cmccupp.getSuppStateInd() != "F")
        {
            model.IsSaveQuitVisible = true;
        }
    }

    #endregion

    #endregion Validators

    [NonAction]
    private ActionResult Billing_CancelBtn(BillingVM model)
    {
        // Backs out the current transaction log entry under the base jurisdiction. On errors the
        // billing view is shown again with them in ModelState; otherwise the result is stored in
        // webContext.AppErrors and the user is redirected to the home page through General's
        // ProcessRequest.
        var AppErrors = _iIrpTransLogCommandService.backOut(Convert.ToInt32(webContext.TransectionId), "", webContext.ToSessionContext(), "", Utility.Standard.Util.Constants.UtilSettings.BaseJuris, null);
        if (Utility.Standard.Util.Constants.AppUtil.extractErrors(AppErrors) != null)
        {
            _CoreUtil.setModelErrors(AppErrors, ModelState);
            return View(ControllerConstants.DisplayPage.Billing.ToString(), model);
        }
        else
        {
            webContext.AppErrors.Set(AppErrors);
            return RedirectToAction(ControllerConstants.ProcessRequest, GeneralController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.Home });
        }
    }
    

    [NonAction]
    public ActionResult HandleErrorCorrBilling(IFormCollection incommingFormCollection)
    {
        // A fresh model is bound from the request; the async binding is blocked on with Wait, so
        // the fields are filled before dropdowns and dispatch use them.
        var model = new BillingVM();
        ActionResult action = null;
        TryUpdateModelAsync(model).Wait();
        // Dropdowns are filled before dispatch, so any handler that shows the view again has its
        // lists.
        fillDropdown(model);
        if (IsPostBack)
        {
            // Quit returns at once, and Next_ErrCorrBillAudit leaves action null, which is what
            // gets returned. Add and Add_ErrCorrBillAudit both call btnAdd with the button name
            // passed through. Any unmatched name goes to btnProceedBilling.
            switch (model.form_button_Name)
            {
                case Buttons.Cancel_Btn:
                    action = Billing_CancelBtn(model);
                    break;
                case Buttons.Cancel_Btn_ErrCorrBillAudit:
                    action = ErrorCorrBilling_CancelBillBtn(model);
                    break;
                case Buttons.Next_ErrCorrBillAudit:
                    // No button for next. The button is shown by if Add is pressed
                    break;
                case Buttons.Proceed_ErrCorrBillAudit:
                    action = ErrorCorrBilling_Proceed(model);
                    break;
                case Buttons.Quit_Btn:
                    return Quit();
                case Buttons.RefreshBillingBtn:
                    action = btnRefreshBilling(model, incommingFormCollection);
                    break;
                case Buttons.Add:
                    action = btnAdd(model, incommingFormCollection, model.form_button_Name);
                    break;
                case Buttons.RecalculateBilling_Btn:
                    action = btnRecalculateBilling(model, incommingFormCollection);
                    break;
                //Dececk 2551 Add button 
                case Buttons.Add_ErrCorrBillAudit:
                    action = btnAdd(model, incommingFormCollection, model.form_button_Name);
                    break;
                //Dececk 3548
                case Buttons.Save_Quit:
                    action = btnSave_Quit(model);
                    break;
                default:
                    action = btnProceedBilling(model, incommingFormCollection);
                    break;
            }
            return action;
        }
        else
        {
            // A first, non-postback request is rendered through Billing with the freshly bound
            // model.
            action = Billing(model);
            return action;
        }
    }
}
