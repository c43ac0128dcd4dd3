/*
 * Handles the escrow-deposit screens of the payment controller: the constructor stores injected
 * query, command and view services, and ProcessRequest routes each display page to its handler.
 * For the escrow page, HandleEscrow binds the posted form into an EscrowDepositVM and chooses a
 * path by the pressed button. Escrow shows the entry page and, for external users, fixes the
 * account number. EscrowProceed looks up the client, collects every amount and balance problem
 * into one AppErrors list and copies it to ModelState. It then shows either the entry page again
 * or the confirmation view.
 */
using System;
using System.Linq;
using Utility.Standard.Util;
using Utility.Core.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using EntMvc.Core.Util;
using Utility.Core.Models.Payment;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.MVC;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Interface;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using GenServiceLayer.Standard.Service.ICommand;
using static Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Resources;
using Utility.Core.Interface;
using EntServiceLayer.Standard.Util;
using EntServiceLayer.Standard.Service.ICommand;
using System.Net.Http;
using EntUICOutbound.Standard.Service.IQuery;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Hosting;
using GenOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.IQuery;
using IIRPQueryService = EntUICOutbound.Standard.Service.IQuery.IIRPQueryService;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidateAttribute("EscrowInquiry")]
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Injected services, each assigned once by the constructor and kept for the lifetime of
        /// the controller instance; only some of them are used in the methods shown here.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IRefundTransQueryService _refundTransQueryService;
        private readonly IUtilityQueryService _utilityQueryService;
        private readonly ServiceUtil _ServiceUtil;
        private readonly ICoreUtil _CoreUtil;
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService _paymentQueryService;
        private readonly EntServiceLayer.Standard.Service.ICommand.IPaymentCommandService _paymentCommandService;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMcsBondCommandService _mcsBondCommandService;
        private readonly IMcsBondQueryService _mcsBondQueryService;
        private readonly IMvCartSrvcFeeQueryService _mvCartSrvcFeeQueryService;
        private readonly ICdFunctionQueryService _CdFunctionQueryService;
        private readonly ICdTabQueryService _CdTabQueryService;
        private readonly ICartQueryService _CartQueryService;
        private readonly ICdAppQueryService _cdAppQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly IPermitSuppQueryService _PermitSuppQueryService;
        private readonly IMvCustFinPayQueryService _mvCustFinPayQueryService;
        private readonly BasePageController _BasePageController;
        private readonly IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly IIRPQueryService _irpQueryService;
        private readonly IOOPostPaymentQueryService _ooPostPaymentQueryService;
        private readonly IOOQueryService _ooQueryService;
        private readonly IFTAXCommandService _iFTAXCommandService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly IFTAXQueryService _iFTAXQueryService;
        /// <summary>
        /// Typed HTML helper for the escrow deposit view model, supplied through dependency
        /// injection rather than created per view.
        /// </summary>
        private readonly HtmlHelper<EscrowDepositVM> _EscrowDepositVMHelper;
        private readonly ILicenseQueryService _LicenseQueryService;
        /// <summary>
        /// Has the same interface type as _paymentQueryService but is filled from its own
        /// constructor parameter, PaymentQueryService.
        /// </summary>
        private readonly EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService _PaymentQueryService;
        private readonly PageControllerForEnterprise _PageControllerForEnterprise;




        /// <summary>
        /// Dependency-injection constructor: the MVC view infrastructure, settings, host
        /// environment and session-activity service go to the base controller, and the rest are
        /// kept in fields; mcsSessionActivityCommandService is passed to the base and also stored
        /// here.
        /// </summary>
        public PaymentController(IEntClientQueryService iEntClientQueryService
            , IRefundTransQueryService refundTransQueryService, IUtilityQueryService utilityQueryService
            , ICashDrawerQueryService cashDrawerQueryService
            , EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService paymentQueryService
            , EntServiceLayer.Standard.Service.ICommand.IPaymentCommandService paymentCommandService
            , IMcsSessionActivityCommandService mcsSessionActivityCommandService
            , IMcsBondCommandService mcsBondCommandService
            , IMcsBondQueryService mcsBondQueryService
            , IMvCartSrvcFeeQueryService mvCartSrvcFeeQueryService
            , ICdFunctionQueryService cdFunctionQueryService
            , ICdTabQueryService cdTabQueryService
            , ICartQueryService cartQueryService
            , ICdAppQueryService cdAppQueryService
            , ICodeTableQueryService codeTableQueryService
            , IEntInvoiceQueryService entInvoiceQueryService
            , ICdLocationQueryService cdLocationQueryService
            , IPermitSuppQueryService permitSuppQueryService
            , IMvCustFinPayQueryService mvCustFinPayQueryService
            , BasePageController basePageController
            , IIRPPostPaymentQueryService irpPostPaymentQueryService
            , IIRPCancelPaymentQueryService irpCancelPaymentQueryService
            , IIRPQueryService irpQueryService
            , IOOPostPaymentQueryService ooPostPaymentQueryService
            , IOOQueryService ooQueryService
            , IFTAXCommandService iFTAXCommandService
            , IIFTAQueryServices iIFTAQueryServices
            , IFTAXQueryService iFTAXQueryService
            , ServiceUtil serviceUtil, IUtilSettings utilSettings
            , IHttpContextAccessor httpContextAccessor
            , IHtmlGenerator htmlGenerator
            , ICompositeViewEngine compositeViewEngine
            , IModelMetadataProvider modelMetadataProvider
            , IViewBufferScope viewBufferScope
            , IActionContextAccessor actionContextAccessor
            , IOptions<MvcViewOptions> options

            , ICoreUtil coreUtil
            , HtmlHelper<EscrowDepositVM> EscrowDepositVMHelper
            , IWebHostEnvironment webHostEnvironment
            , ILicenseQueryService licenseQueryService

            , EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService PaymentQueryService

            , PageControllerForEnterprise pageControllerForEnterprise
            ) :
            base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _iFTAXQueryService = iFTAXQueryService;
            _ServiceUtil = serviceUtil;
            _CoreUtil = coreUtil;
            _EscrowDepositVMHelper = EscrowDepositVMHelper;
            _iIFTAQueryServices = iIFTAQueryServices;
            _iFTAXCommandService = iFTAXCommandService;
            _PermitSuppQueryService = permitSuppQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _CodeTableQueryService= codeTableQueryService;
            _entClientQueryService = iEntClientQueryService;
            _refundTransQueryService = refundTransQueryService;
            _utilityQueryService = utilityQueryService;
            _cashDrawerQueryService = cashDrawerQueryService;
            _paymentQueryService = paymentQueryService;
            _paymentCommandService = paymentCommandService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsBondCommandService = mcsBondCommandService;
            _mcsBondQueryService = mcsBondQueryService;
            _mvCartSrvcFeeQueryService = mvCartSrvcFeeQueryService;
            _CdFunctionQueryService = cdFunctionQueryService;
            _CdTabQueryService = cdTabQueryService;
            _CartQueryService = cartQueryService;
            _cdAppQueryService = cdAppQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _mvCustFinPayQueryService = mvCustFinPayQueryService;
            _BasePageController = basePageController;
            _irpPostPaymentQueryService = irpPostPaymentQueryService;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            _irpQueryService = irpQueryService;
            _ooPostPaymentQueryService = ooPostPaymentQueryService;
            _ooQueryService = ooQueryService;
            _LicenseQueryService = licenseQueryService;
            _PaymentQueryService = PaymentQueryService;
            _PageControllerForEnterprise = pageControllerForEnterprise;
        }

        /// <summary>
        /// Returns the class name without its "Controller" suffix, which is the name MVC routing
        /// uses for this controller.
        /// </summary>
        public static string ControllerName
        {
            get { return "Payment"; }
        }

        /// <summary>
        /// Central dispatcher that maps a display page to the handler that builds its result from
        /// the raw posted form.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {

            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.EscrowDeposit:
                    return this.HandleEscrowDeposit(incommingFormCollection);
                case ControllerConstants.DisplayPage.EscrowDepositView:
                    return this.HandleEscrowDepositView(incommingFormCollection);
                case ControllerConstants.DisplayPage.EscrowRefund:
                    return this.HandleEscrowToRefund(incommingFormCollection);
                case ControllerConstants.DisplayPage.EscrowRefundView:
                    return this.HandleEscrowToRefundView(incommingFormCollection);
                case ControllerConstants.DisplayPage.EscrowInquiry:
                    return this.HandleEscrowInquiry(incommingFormCollection);
                case ControllerConstants.DisplayPage.EscrowInquiryView:
                case ControllerConstants.DisplayPage.PaymentStatus: // the account credit tree's links (getTreeView) open the inquiry view under this name
                    return this.HandleEscrowInquiryView(incommingFormCollection);
                case ControllerConstants.DisplayPage.PostPaymentSearch:
                    return this.HandlePostPaymentSearch(incommingFormCollection);
                case ControllerConstants.DisplayPage.Escrow:
                    return this.HandleEscrow(incommingFormCollection);
                case ControllerConstants.DisplayPage.EscrowView:
                    return this.HandleEscrowView(incommingFormCollection);
                case ControllerConstants.DisplayPage.BondDeposit:
                    return this.HandleBondDeposit(incommingFormCollection);
                case ControllerConstants.DisplayPage.BondDepositView:
                    return this.HandleBondDepositView(incommingFormCollection);
                case ControllerConstants.DisplayPage.CashDrawerTransReport:
                    return this.HandleCashDrawerTransReport(incommingFormCollection);
                // Pages not listed here return null, so the caller has to cope with a null result.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Event handler for handling the EscrowDeposit screen
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult HandleEscrow(IFormCollection incommingFormCollection)
        {

            // The view model starts empty and is filled only from request values by
            // TryUpdateModelAsync, which is blocked on synchronously with Wait().
            EscrowDepositVM model = new EscrowDepositVM();
            ActionResult escrowdepositVm = null;
            // Populate the model with values from the request

            TryUpdateModelAsync(model).Wait();
            // The application-type list is bound before branching so every path, including a
            // re-rendered entry page, can show it and EscrowProceed can look up the selected
            // type's text.
            bindAppType(model);
            if (IsPostBack)
            {
                // The posted button name picks the action; a button matching none of these cases
                // leaves escrowdepositVm null, and null is returned.
                switch (model.form_button_Name)
                {
                    // PROCEED only re-displays the entry page with the bound values, while
                    // CONTINUE runs the full validation.
                    case Buttons.PROCEED:
                        escrowdepositVm = this.Escrow(model);
                        break;
                    case Buttons.CONTINUE:
                        escrowdepositVm = this.EscrowProceed(model);
                        break;
                    case Buttons.QUIT:
                        escrowdepositVm = this.EscrowDeposit_Quit(model, incommingFormCollection);
                        break;
                    // Discards everything the user posted; the new model has no application list,
                    // so bindAppType must run again before the page is rebuilt.
                    case Buttons.CLEAR:
                        model = new EscrowDepositVM();
                        bindAppType(model);
                        escrowdepositVm = this.Escrow(model);
                        break;
                }

                return escrowdepositVm;
            }
            else
            {
                // A first (non-postback) request shows the entry page with whatever the bind step
                // produced.
                return this.Escrow(model);
            }
        }

        /// <summary>
        /// This method returns the action to the EscrowDeposit page
        /// </summary>
        /// <param name="model">Escrow model</param>
        /// <returns></returns>
        [NonAction]
        public ActionResult Escrow(EscrowDepositVM model)
        {

            //Clear ModelState
            this.ModelState.Clear();

            // Clearing ModelState stops posted values and earlier errors from taking precedence
            // over the model's values when the view renders.
            List<string> addProps = new List<string>();

            addProps.Add(nameof(EscrowDepositVM.AccountNo));
            addProps.Add(nameof(EscrowDepositVM.ApplicationType));

            // Account number and application type are marked required on the model for this page.
            model.setRequiredProps(addProps);

            // External users cannot choose the account: with no service-provider CAN they get
            // their own account number, otherwise the service provider's CAN; in both cases the
            // field is disabled. Internal users keep an editable, unchanged AccountNo.
            if (!webContext.IsInternal && webContext.SrvcProviderCan == 0)
            {
                List<string> disableProps = new List<string>();
                disableProps.Add(nameof(EscrowDepositVM.AccountNo));
                model.setDisableProp(disableProps);
                model.AccountNo = webContext.AccountNumber;
            }
            else if (!webContext.IsInternal && webContext.SrvcProviderCan != 0)
            {
                List<string> disableProps = new List<string>();
                disableProps.Add(nameof(EscrowDepositVM.AccountNo));
                model.setDisableProp(disableProps);
                model.AccountNo = webContext.SrvcProviderCan;
            }

            return this.View("EscrowDeposit", model);
        }

        /// <summary>
        /// This method returns the action to the EscrowDepositView page
        /// </summary>
        /// <param name="model">EscrowDepositVM</param>
        /// <returns></returns>
        [NonAction]
        public ActionResult EscrowProceed(EscrowDepositVM model)
        {
            ActionResult result = null;

            // Server-side validation runs first; only a valid ModelState goes on to the client
            // lookup, otherwise the entry page is shown at the end.
            CustomValidator1_ServerValidate(model);
            if (ModelState.IsValid)
            {
                // A null AccountNo converts to 0 here instead of throwing.
                int can = Convert.ToInt32(model.AccountNo);
                EntClientDto entTemp = _entClientQueryService.getEntDetalsByCAN(can);
                AppErrors appErrors = new AppErrors();

                // An unknown account stops processing at once with ENTCLT104, before any amount
                // checks run.
                if (entTemp == null)
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT104")));
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return this.View("EscrowDeposit", model);
                }
                else if (!StringUtil.equalsIgnoreCase(entTemp.clientStatus, "A"))
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN5012)));
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return this.View("EscrowDeposit", model);
                }
                else
                {
                    // Legal and DBA names are copied onto the model so the confirmation view can
                    // display them.
                    model.LegalName = entTemp.bussClient.BussName;
                    model.DbaName = entTemp.bussClient.dbaName;

                    // Finds the display text of the selected application type in the bound list;
                    // it is null if no item's value matches.
                    string appTypeVal = model.ApplicationList.Where(a => a.Value == model.ApplicationType).Select(a => a.Text).FirstOrDefault();

                    // From here on, errors are collected rather than returned one by one, so the
                    // user sees every problem together.
                    appErrors.addAppErrors(_paymentQueryService.validatePrepaid(can, model.ApplicationType, appTypeVal, entTemp));
                    CdPayTypeDto cdPayType;
                    // At least one of the CAD and USD amounts must be entered; with both null,
                    // PREPAID03 names both fields.
                    if (model.CADDepositAmt == null && model.USDDepositAmt == null)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PREPAID03"), AppResources.lblCADDepositAmount, AppResources.lblUSDDepositAmount));
                    }

                    // Null amounts make these lifted comparisons false, so an empty CAD field adds
                    // neither error. An amount of 0.00 fails both this check and the range check
                    // below and produces two messages.
                    if (model.CADDepositAmt == 0.00M)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2004"), AppResources.lblCADDepositAmount));
                    }

                    // Allowed range is 0.01 to 9,999,999.99 inclusive; for example 10,000,000.00
                    // or 0.005 adds PREPAID12.
                    if (model.CADDepositAmt > 9999999.99M || model.CADDepositAmt < 0.01M)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID12", AppResources.lblCADDepositAmount));
                    }

                    // The USD checks are skipped when the application type is "O/O"
                    // (case-insensitive), so for that type only a CAD amount is checked.
                    if (!StringUtil.equalsIgnoreCase(model.ApplicationType, "O/O"))
                    {
                        if (model.USDDepositAmt == 0.00M)
                        {
                            appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2004"), AppResources.lblUSDDepositAmount));
                        }

                        if (model.USDDepositAmt > 9999999.99M || model.USDDepositAmt < 0.01M)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID12", AppResources.lblUSDDepositAmount));
                        }
                    }

                    if (entTemp != null)
                    {
                        if (model.EscrowType != null)
                        {
                            // A service-provider client choosing the "UIESCENT" escrow type gets
                            // IRPPAY74 unless AllowServiceProviderToUseOwnOrAccountEscrow is set.
                            if (StringUtil.equalsIgnoreCase(entTemp.clientType, ClientType.ServiceProvider)
                                && model.EscrowType.Equals("UIESCENT")
                                && !Constants.AllowServiceProviderToUseOwnOrAccountEscrow
                                )
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY74));
                            }
                        }

                        // A prepaid flag of exactly "N" (case-sensitive) rejects the deposit with
                        // PREPAID11 naming the account number.
                        if (entTemp.PrePaidF == "N")
                        {
                            appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PREPAID11"), entTemp.can.ToString()));
                        }
                    }


                    // The deposit amount follows the same zero and 0.01 to 9,999,999.99 rules as
                    // the currency amounts, so 0.00 again yields two messages.
                    if (model.EscrowDepAmt == 0.00M)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2004"), AppResources.lblDepositAmount));
                    }

                    if ((model.EscrowDepAmt > 9999999.99M || model.EscrowDepAmt < 0.01M))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID12", AppResources.lblDepositAmount));
                    }

                    // The pay-type record for the chosen escrow type supplies the description used
                    // in the PREPAID13 message.
                    cdPayType = _CodeTableQueryService.getCdPayTypeDto(model.EscrowType);

                    // Balance checks run only when no error has been collected yet. A null deposit
                    // amount makes this comparison false, so the lookups are skipped in that case.
                    if (model.EscrowDepAmt <= 9999999.99M && Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        List<string> escrwType = new List<string>();
                        List<string> reasonType = new List<string>();
                        List<MvCustCrEscrowDto> amtLst = new List<MvCustCrEscrowDto>();
                        escrwType.Add(model.EscrowType);
                        // Gets the available (processed) escrow credit of this type, with empty
                        // reason and id filters; only the first returned entry is used.
                        amtLst = _paymentQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(can, reasonType, new List<Int32>(), escrwType, paymentStatusInd.AVIALABLE, true);

                        if (amtLst.Count > 0)
                        {
                            // The new balance is the current credit plus this deposit; for example
                            // 9,999,000.00 + 1,000.00 = 10,000,000.00 exceeds 9,999,999.99 and
                            // adds PREPAID13.
                            decimal balance = amtLst[0].CrAmtCur + Convert.ToDecimal(model.EscrowDepAmt);
                            if (balance > 9999999.99M)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID13", cdPayType.PayTypeDesc + " " + AppResources.lblDepositAmount));
                            }
                        }
                        List<MvCustCrEscrowDto> pendingBalance = new List<MvCustCrEscrowDto>();
                        // Any pending credit of the same escrow type adds PREPAID07, so a new
                        // deposit cannot be made while one of that type is still pending.
                        pendingBalance = _mvCustFinPayQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(can, reasonType, new List<Int32>(), escrwType, paymentStatusInd.PENDING, false);

                        if (pendingBalance.Count > 0)
                        {
                            // Chooses the article that goes before the escrow description: "A" for
                            // UIESCCNG, UIESCLPG and UIESCPMT and "An" for every other type, e.g.
                            // "A " + description.
                            string article = "";
                            if(StringUtil.equalsIgnoreCaseOr(model.EscrowType, new string[] { "UIESCCNG", "UIESCLPG", "UIESCPMT" }))
                            {
                                 article = "A";
                            }
                            else
                            {
                                 article = "An";
                            }

                            var ret = Constants.EscrowWithdescription.EscrowWithdesc;

                            // The escrow description is found by indexing EscrowWithdesc with the
                            // selected escrow type.
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID07", article + " " + ret[model.EscrowType]));
                        }
                    }

                    // Any collected error sends the user back to the entry page with all messages
                    // attached to ModelState.
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        result = this.View("EscrowDeposit", model);
                    }
                    else
                    {
                        // On success, the PREPAID19 notice goes through the same error channel, so
                        // it appears on the confirmation view as a ModelState message.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID19"));
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        result = this.View("EscrowDepositView", model);
                    }
                }
                    
            }
            else
            {
                // An invalid ModelState returns the entry page showing the validator's errors,
                // with no client lookup.
                result = this.View("EscrowDeposit", model);
            }

            return result;
        }

    }
}
