/*
 * Handles the payment pages of this controller: the initial payment, installment payment and their
 * confirmation forms. Each Handle method binds a fresh InitPaymentVM from the request, blocking on
 * TryUpdateModelAsync. On a postback it switches on the pressed button's name to pick a handler;
 * otherwise it loads the page. ErrorCorrInitPaymentProceed gathers validation results from several
 * query services into one AppErrors and decides whether an override login is needed. It also
 * recomputes the mailing fee before re-rendering InitPayment. The page loaders build the model,
 * mark ReceiptDate as required, and copy both session-level and local errors into ModelState.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using Newtonsoft.Json;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System.Net.Http;
namespace IRPMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        #region Click Event
        /// <summary>
        /// This method is used to process error correction payments.
        /// </summary>
        /// <param name="model">
        /// Fields Considerable in this model: <br/>
        ///Includes all fields of InitPaymentVM
        /// </param>
        /// <returns>
        /// View : InitPayment.aspx<br/>
        /// Related ViewModel Methods: <br/>
        ///_CoreUtil.setModelErrors(Utility.Standard.Util.AppErrors, ModelStateDictionary) : void <br/>
        ///_iSupplementQueryService.getSupplement(string, string, string, string, string) : Utility.Standard.Dto.IRP.SupplementDto<br/>
        ///_iBillingQueryService.validateMaualAdj(string) : Utility.Standard.Util.AppErrors<br/>
        ///_iAuditBillingQueryService.validateMaualAdjForInstallment(string, Utility.Standard.Util.SessionContext) : Utility.Standard.Util.AppErrors<br/>
        ///validate(Utility.Core.Models.Payment.InitPaymentVM) : Utility.Standard.Util.AppErrors<br/>
        ///_iPaymentQueryService.editMatrix(Utility.Standard.Util.SessionContext, string, string, string, ref int, int[]) : Utility.Standard.Util.AppErrors<br/>
        ///_iEntPaymentQueryService.validate(Utility.Standard.Util.SessionContext, Utility.Standard.Util.AppType, ref int, int[], bool) : Utility.Standard.Util.AppErrors<br/>
        ///_iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(string, string, string, string, string, string) : Utility.Standard.Dto.Errorcorrection.CorrectionVehicleSupplementDto[]<br/>
        ///_iEntPaymentCommandService.callCviewGRATIS(Utility.Standard.Dto.IRP.SupplementDto, Utility.Standard.Util.SessionContext) : Utility.Standard.Util.AppErrors<br/>
        ///_iCdSrvcFeeTypeQueryService.getCdSrvcFeeTypeDto(string) : Utility.Standard.Dto.Enterprise.CdSrvcFeeTypeDto
        /// </returns>
        private ActionResult ErrorCorrInitPaymentProceed(InitPaymentVM model)
        {
            // Every path below assigns this, so the method never returns null.
            ActionResult actionResult = null;
            // When binding failed, the else branch re-renders the posted model with the binding
            // errors still in ModelState.
            if (this.ModelState.IsValid)
            {
                // Clearing drops binding errors and posted attempted values, so ModelState ends up
                // holding only what setModelErrors writes below and the view shows values changed
                // on the model here.
                this.ModelState.Clear();
                // The SessionContext snapshot is passed to every service call that needs the
                // user's session.
                SessionContext sc = webContext.ToSessionContext();
                AppErrors errors = new AppErrors();
                // The model is passed by ref, so bindDropdowns may replace the instance the rest
                // of the method works on.
                bindDropdowns(ref model);
                // The supplement is looked up by the session's account, fleet, fleet expiry year
                // and month, and supplement number; its invoice, type and key fields drive the
                // checks below.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                //**Check if this supp is in credit hold and this is a manual adjustment**
                errors.addAppErrors(_iBillingQueryService.validateMaualAdj(supplementDto.InvoiceNbrInd));
                // A credit hold is detected only by message text: it becomes true if any IRP error
                // message contains GEN1439, and once set it stays true for the rest of the loop.
                bool isCreditHold = false;
                // getIrpError may return null, so it is checked before iterating.
                if (errors.getIrpError() != null && errors.getIrpError().Count() > 0)
                {
                    foreach (var error in errors.getIrpError().ToList())
                    {
                        if (error.Message.Contains(Utility.Standard.Util.Constants.ErrorMessages.GEN1439))
                        {
                            isCreditHold = true;
                        }
                    }
                }
                // The installment check runs only when QuatPaymF is "Y" in any letter case and no
                // credit hold was found, so a credit-hold supplement skips it.
                if (StringUtil.equalsIgnoreCase(supplementDto.QuatPaymF, "Y") && !isCreditHold) //A manual adjustmnent has been paid
                {
                    errors.addAppErrors(_iAuditBillingQueryService.validateMaualAdjForInstallment(supplementDto.InvoiceNbrInd, sc));
                }
                // Page-level validation of the posted model is appended to the same error
                // collection, so all sources are judged together below.
                errors.addAppErrors(validate(model));
                // depositInvId is filled through ref by editMatrix and may be updated by the
                // following validate call; the final value is stored in hfDepinvId only when no
                // hard errors remain.
                int depositInvId = 0;
                // These vehicles are keyed by the supplement's own account, fleet, expiry and UId
                // plus the session's old supplement number; they are used later only for the
                // mailing fee.
                var suppVehicleDetails = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), webContext.OldSupplementNbr, supplementDto.getUId());
                errors.addAppErrors(_iPaymentQueryService.editMatrix(sc, webContext.IrpFunction, Constants.UtilSettings.BaseJuris, "~", ref depositInvId, null));
                errors.addAppErrors(_iEntPaymentQueryService.validate(sc, AppType.IRP, ref depositInvId, null, true));
                // Stays true unless overridable errors exist and the override user is not
                // authenticated; the final error test reads it.
                bool callAdminApproval = true;
                // The CVIEW call and override handling run only when no hard errors were collected
                // so far.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // Unlike the earlier lookup, this one uses the session's keys and the
                    // correction UId.
                    var corVehicleDetails = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.OldSupplementNbr, webContext.CorUid);
                    // GRATIS is sent only when correction vehicles exist, the supplement type is
                    // EOD, the operation level is Mileage or Vehicle, and the
                    // IsCVIEWPrismAvailable setting is "Y". Its errors join the collection before
                    // the overridable check.
                    if ((corVehicleDetails != null && corVehicleDetails.Count() > 0) &&
                        (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "EOD" }) &&
                         StringUtil.equalsIgnoreCaseOr(webContext.OperationLevel, new string[] { Utility.Standard.Util.Constants.ErrorCorrectionModule.Mileage, Utility.Standard.Util.Constants.ErrorCorrectionModule.Vehicle })) &&
                         StringUtil.equalsIgnoreCase("Y", Constants.UtilSettings.IsCVIEWPrismAvailable)
                        )
                    {
                        errors.addAppErrors(_iEntPaymentCommandService.callCviewGRATIS(supplementDto, sc));

                    }
                    model.hfDepinvId = depositInvId.ToString();

                    // Overridable errors switch the page into override mode, showing the
                    // authenticator with those errors attached.
                    if (Constants.AppUtil.extractOverridableErrors(errors) != null)
                    {
                        model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                        model.ShowOverrideAuthenticator = true;
                        // The authenticator state comes from route data under
                        // "overrideAuthenticatorVM", not from the posted model.
                        var overrideAuthVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
                        // Once the override user is authenticated, overridable errors no longer
                        // block: callAdminApproval stays true, so the final test lets them pass.
                        if (overrideAuthVM.IsAuthenticated)
                        {
                            overrideAuthVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                            callAdminApproval = true;
                            model.overrideAuthenticatorVM = overrideAuthVM;
                        }
                        else
                        {
                            // Without authentication the overridable errors block the request and
                            // the page is shown again for the override login.
                            callAdminApproval = false;
                            model.overrideAuthenticatorVM = overrideAuthVM;
                            overrideAuthVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                        }
                    }
                }
                // Both role settings are comma-separated lists compared case-insensitively with
                // the session role.
                string[] adminRolearr = Constants.UtilSettings.AdminRoles.Split(',');
                string[] colRoleArr = Constants.UtilSettings.CollectionRoles.Split(',');
                // For audit (AUD) supplements, GEN5006 is added when the role is in neither list.
                // Example: role "CLERK" with admin list "ADMIN" and collection list "COLL" adds
                // GEN5006, while "COLL" passes.
                if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                {
                    if (adminRolearr.Length != 0 && !StringUtil.equalsIgnoreCaseOr(webContext.Role, adminRolearr))
                    {
                        if (colRoleArr.Length != 0 && !StringUtil.equalsIgnoreCaseOr(webContext.Role, colRoleArr))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN5006));
                        }
                    }
                }

                // Correction details are read by the supplement UId; the approval checks below run
                // only if a record exists.
                CorrectionDto cor = _iErrorCorrectionQueryService.getCorDetails(supplementDto.UId);
                if (cor != null && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                {
                    // Users in either role list must satisfy both audit approval rules.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.Role, colRoleArr) || StringUtil.equalsIgnoreCaseOr(webContext.Role, adminRolearr))
                    {
                        // This comparison is exact and case-sensitive, unlike the StringUtil
                        // checks around it, so only an uppercase "N" adds GEN5007.
                        if (cor.AuditApprovalF == "N")
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN5007));
                        }
                        // A missing admin approval date counts as either null or
                        // DateTime.MinValue; both add GEN5008.
                        if (model.AdminApprovalDate == DateTime.MinValue || model.AdminApprovalDate == null)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN5008));
                        }
                    }
                }
                // The fee is recalculated only when the mail-in choice changed since the last
                // render, so submitting again without toggling leaves it alone.
                if (model.PrevMailIn != model.MailIn)
                {
                    if (suppVehicleDetails != null && suppVehicleDetails.Count() > 0)
                    {
                        // Only vehicles flagged NewPlateF "Y" incur a shipping fee.
                        var newPlateVehicles = suppVehicleDetails.ToList().Where(a => StringUtil.equalsIgnoreCase(a.NewPlateF, "Y")).ToList();
                        if (newPlateVehicles != null && newPlateVehicles.Count > 0)
                        {
                            CdSrvcFeeTypeDto shpFeeType = _iCdSrvcFeeTypeQueryService.getCdSrvcFeeTypeDto("SHP");
                            if (model.MailIn)
                            {
                                // The SHP service fee is added once per new-plate vehicle on top
                                // of the current fee. Example: 3 vehicles at 5.00 add 15.00, so
                                // 2.00 becomes 17.00.
                                model.MailingFee += newPlateVehicles.Count * shpFeeType.SrvcFeeAmt;
                            }
                            else
                            {
                                // Turning mail-in off zeroes both the mailing fee and its
                                // adjustment, whatever was added before.
                                model.MailingFee = 0.00M;
                                model.AdjustMailingFee = 0.00M;
                            }
                        }
                        // Recording the current choice prevents the same fee from being added on
                        // the next submit; it is updated only when supplement vehicles exist.
                        model.PrevMailIn = model.MailIn;
                    }
                }
                // && binds tighter than ||, so this reads: any hard error, or overridable errors
                // without approval. Example: overridable errors only with an authenticated
                // override fall to the else branch.
                if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractOverridableErrors(errors) != null && !callAdminApproval)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    actionResult = View(ControllerConstants.DisplayPage.InitPayment.ToString(), model);
                }
                else
                {
                    // A receipt date after today puts the collected entries into ModelState; in
                    // error-correction mode the page returns at once.
                    if (model.ReceiptDate.Value > DateTime.Today)
                    {
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                        if (IsErrorCorr)
                        {
                            return View(ControllerConstants.DisplayPage.InitPayment.ToString(), model);
                        }
                    }
                    // Only entries that are neither errors nor overridable survive, so the page
                    // shows just informational messages after a successful check.
                    errors.IrpError = errors.IrpError.Where(a => a.IsError == false && a.IsOverridable == false).ToArray();
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
                // Every path inside the valid-model branch ends on the InitPayment view; this
                // replaces the result assigned in the error branch.
                actionResult = View(ControllerConstants.DisplayPage.InitPayment.ToString(), model);
            }

            else
            {
                actionResult = View(ControllerConstants.DisplayPage.InitPayment.ToString(), model);
            }
            return actionResult;
        }
        /// <summary>
        /// This method handles all the activity based on the button clicked in InitPayment.aspx<br />
        /// </summary>
        /// <remarks>
        /// Buttons Expected: <br />
        /// InitPaymentCancel <br />
        /// InitPaymentProceed <br />
        /// Quit
        /// </remarks>
        [NonAction]
        private ActionResult HandleInitPayment(IFormCollection incommingFormCollection)
        {
            // A new model is filled from the request by model binding; TryUpdateModelAsync is
            // waited on synchronously before the button name is read.
            InitPaymentVM model = new InitPaymentVM();
            ActionResult actionResult = null;
            this.TryUpdateModelAsync(model).Wait();
            // On the first load there is no button, so the page is built from scratch.
            if (this.IsPostBack)
            {
                // An unmatched button name yields a null result.
                switch (model.form_button_Name)
                {
                    case Buttons.InitPaymentCancel:
                        actionResult = InitPaymentCancel();
                        break;
                    case Buttons.InitPaymentProceed:
                        actionResult = InitPaymentProceed(model);
                        break;

                    case Buttons.Quit:
                        actionResult = Quit();
                        break;
                    case Buttons.Display:
                        // Display rebuilds the page from a new model, dropping the posted values.
                        actionResult = InitPayment();
                        break;
                    case Buttons.getpaymenttype_click:
                        // Dropdown changes post through this button and are routed by dropdown
                        // name.
                        actionResult = InitPayment_Custom(model);
                        break;
                    default:
                        actionResult = null;
                        break;
                }
            }
            else
            {
                actionResult = InitPayment();
            }
            return actionResult;
        }

        /// <summary>
        /// This method handles all the activity based on the button clicked in InitPaymentConfirm.aspx<br />
        /// </summary>
        /// <remarks>
        /// Buttons Expected: <br />
        /// InitPaymentConfirmAddToCart <br />
        /// InitPaymentConfirmBack <br />
        /// InitpaymentConfirmProceed
        /// </remarks>
        [NonAction]
        private ActionResult HandleInitPaymentConfirm(IFormCollection incommingFormCollection)
        {
            // Binding works as in HandleInitPayment.
            InitPaymentVM model = new InitPaymentVM();
            ActionResult actionResult = null;
            this.TryUpdateModelAsync(model).Wait();
            // Without a postback this handler returns null.
            if (this.IsPostBack)
            {
                // Only AddToCart, Back and Proceed produce a result; every other listed or
                // unmatched button name returns null.
                switch (model.form_button_Name)
                {
                    case Buttons.__Null:
                        break;
                    case Buttons.__Unknown:
                        break;
                    case Buttons.InitPaymentConfirmAddToCart:
                        actionResult = InitPaymentConfirmAddToCart(model);
                        break;
                    case Buttons.CheckCharPrewarn:
                        break;
                    case Buttons.CheckDateNotFuture:
                        break;
                    case Buttons.CheckDateNotNull:
                        break;
                    case Buttons.CheckDateOrder:
                        break;
                    case Buttons.CheckDateValidFormat:
                        break;
                    case Buttons.CheckDateValidRange:
                        break;
                    case Buttons.CheckNumberCustom:
                        break;
                    case Buttons.CheckNumberGreaterZero:
                        break;
                    case Buttons.CheckNumberNotEqualZero:
                        break;
                    case Buttons.CheckNumberNotNull:
                        break;
                    case Buttons.CheckNumberPercentage:
                        break;
                    case Buttons.CheckNumberRange:
                        break;
                    case Buttons.CheckStringNotEmpty:
                        break;
                    case Buttons.CheckStringValidFormat:
                        break;
                    case Buttons.CheckStringValidLength:
                        break;
                    case Buttons.DateAddDay:
                        break;
                    case Buttons.DateOp:
                        break;
                    case Buttons.DateOp2:
                        break;
                    case Buttons.InitPaymentConfirmBack:
                        actionResult = InitPaymentConfirmBack(model);
                        break;
                    case Buttons.ListValuesAdd:
                        break;
                    case Buttons.ListValuesOp:
                        break;
                    case Buttons.ListValuesRemove:
                        break;
                    case Buttons.StringConcat:
                        break;
                    case Buttons.StringConcat2:
                        break;
                    case Buttons.ToolTipResults:
                        break;
                    case Buttons.InitpaymentConfirmProceed:
                        actionResult = InitpaymentConfirmProceed(model);
                        break;
                    case Buttons.Quit:
                        break;
                    case Buttons.Display:
                        break;
                    case Buttons.UnCheckAllRoadType:
                        break;
                    case Buttons.SetDynamicFlags:
                        break;
                }
            }
            return actionResult;
        }

        /// <summary>
        /// This method handles all the activity based on the dropdown changed in InitPayment.aspx<br />
        /// </summary>
        private ActionResult InitPayment_Custom(InitPaymentVM model)
        {
            ActionResult actionResult = null;
            // Cleared so the view shows the values the change handlers set on the model instead of
            // the posted ones.
            this.ModelState.Clear();
            // Only PaymentType and MailingMethod are handled; any other dropdown name re-renders
            // the model unchanged.
            switch (model.Form_Dropdown_Name)
            {
                case "PaymentType":
                    {
                        PaymentType_SelectedIndexChanged(model);
                        break;
                    }
                case "MailingMethod":
                    {
                        MailingMethod_SelectedIndexChanged(model);
                        break;
                    }
            }
            // Neither branch sets actionResult, so the InitPayment view is always rendered with
            // the model as the handlers left it.
            if (actionResult == null)
            {
                actionResult = View(ControllerConstants.DisplayPage.InitPayment.ToString(), model);
            }
            return actionResult;
        }

        /// <summary>
        /// This method handles all the activity based on the button clicked in InstallmentPayment.aspx<br />
        /// </summary>
        /// <remarks>
        /// Buttons Expected: <br />
        /// InstallmentPaymentCancel <br />
        /// InstallmentPaymentProceed <br />
        /// Quit
        /// </remarks>
        [NonAction]
        private ActionResult HandleInstallmentPayment(IFormCollection incommingFormCollection)
        {
            // Binding works as in HandleInitPayment.
            InitPaymentVM model = new InitPaymentVM();
            ActionResult actionResult = null;
            this.TryUpdateModelAsync(model).Wait();
            // A first load builds the installment page from a new model.
            if (this.IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.InstallmentPaymentCancel:
                        actionResult = InstallmentPaymentCancel(model);
                        break;
                    case Buttons.InstallmentPaymentProceed:
                        actionResult = InstallmentPaymentProceed(model);
                        break;
                    case Buttons.Quit:
                        actionResult = Quit();
                        break;
                    case Buttons.Display:
                        actionResult = InstallmentPayment();
                        break;
                    // An unmatched button name yields a null result.
                    default:
                        actionResult = null;
                        break;
                }
            }
            else
            {
                actionResult = InstallmentPayment();
            }
            return actionResult;
        }

        /// <summary>
        /// This method handles all the activity based on the button clicked in InstallmentPaymentConfirm.aspx<br />
        /// </summary>
        /// <remarks>
        /// Buttons Expected: <br />
        /// InstallmentPaymentConfirmAddToCart <br />
        /// InstallmentPaymentConfirmBack <br />
        /// InstallmentPaymentConfirmProceed
        /// </remarks>
        [NonAction]
        private ActionResult HandleInstallmentPaymentConfirm(IFormCollection incommingFormCollection)
        {
            InitPaymentVM model = new InitPaymentVM();
            ActionResult actionResult = null;
            this.TryUpdateModelAsync(model).Wait();
            // Without a postback, or for any other button name, this handler returns null.
            if (this.IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.InstallmentPaymentConfirmAddToCart:
                        actionResult = InstallmentPaymentConfirmAddToCart(model);
                        break;

                    case Buttons.InstallmentPaymentConfirmBack:
                        actionResult = InstallmentPaymentConfirmBack(model);
                        break;

                    case Buttons.InstallmentPaymentConfirmProceed:
                        actionResult = InstallmentPaymentConfirmProceed(model);
                        break;
                }
            }
            return actionResult;
        }
        #endregion Click Event

        #region Methods

        /// <summary>
        /// Renders the InitPayment page from a given model after FillMainPanel refreshes it; the
        /// errors it collects are not copied to ModelState.
        /// </summary>
        private ActionResult InitPayment(InitPaymentVM model)
        {
            AppErrors errors = new AppErrors();

            model = FillMainPanel(model, ref errors, false);

            return View(ControllerConstants.DisplayPage.InitPayment.ToString(), model);
        }

        private ActionResult InitPayment()
        {
            // Cleared so the freshly built model is rendered instead of any posted values.
            this.ModelState.Clear();
            var tabAction = this._tabAction;
            InitPaymentVM model = new InitPaymentVM();
            AppErrors errors = new AppErrors();

            model = FillMainPanel(model, ref errors, false);
            string currentPage = "PAYMENT";
            List<string> requiredPropertyIDs = new List<string>();
            // The client-side id of ReceiptDate, taken from the HTML helper, marks that field as
            // required on the page.
            requiredPropertyIDs.Add(_HtmlHelperInitPaymentVM.cIdForController(m => m.ReceiptDate).ToString());
            model.setRequiredProps(requiredPropertyIDs);

            // The next tab location is computed for the "PAYMENT" page before setTabAction applies
            // it to the session context.
            tabAction.GetNextLocation(webContext, currentPage);
            tabAction.setTabAction(webContext);

            // The invoice TA report runs only when IsAync is false; displayTa runs on every load.
            if (!webContext.IsAync)
            {
                errors.addAppErrors(DisplayInvoiceTaReport(model));
            }
            displayTa(model);

            // Errors and messages left in the session by earlier requests are moved into
            // ModelState and then cleared, so each is shown once.
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Clear();
            }
            // Errors and messages collected during this load are added after the session ones.
            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }
            return View(ControllerConstants.DisplayPage.InitPayment.ToString(), model);

        }

        /// <summary>
        /// This method is used to load the installment payment page.<br/>
        /// </summary>
        /// <remarks>
        /// RELATED VIEW : InstallmentPayment.aspx<br/>
        /// RELATED VIEW MODEL METHODS:  FillInstallmentMainPanel(Utility.Core.Models.Payment.InitPaymentVM, ref Utility.Standard.Util.AppErrors)<br/>
        /// </remarks>
        private ActionResult InstallmentPayment()
        {
            this.ModelState.Clear();
            InitPaymentVM model = new InitPaymentVM();
            AppErrors errors = new AppErrors();

            // The installment-cancel function uses its own panel builder and skips the receipt
            // date and dues update.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "INSTALLMENT_CANCEL"))
            {
                model = FillInstallmentCancelMainPanel(model, ref errors);
            }
            else
            {
                // A new installment payment defaults its receipt date to today.
                model.ReceiptDate = StringUtil.ConvertToDateTime(DateTime.Today);
                // Installment dues are refreshed first for every base jurisdiction except "MO", so
                // the panel is filled with current amounts.
                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                {
                    errors.addAppErrors(updateInstallmentDues(model));
                }
                model = FillInstallmentMainPanel(model, ref errors);
            }

            List<string> requiredPropertyIDs = new List<string>();
            // The receipt date is mirrored into a hidden field along with the visible one.
            model.hfReceiptDate = model.ReceiptDate;
            requiredPropertyIDs.Add(_HtmlHelperInitPaymentVM.cIdForController(m => m.ReceiptDate).ToString());
            model.setRequiredProps(requiredPropertyIDs);

            // Session errors are shown once and then cleared, as on the InitPayment page.
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Clear();
            }
            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }
            return View(ControllerConstants.DisplayPage.InstallmentPayment.ToString(), model);
        }

        #endregion methods
    }
}
