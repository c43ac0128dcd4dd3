/*
 * Runs the miscellaneous fee pages: fee search, fee entry, review and payment, inquiry, work in
 * progress and reprint. The single ProcessRequest entry point routes each request by its
 * DisplayPage value to a handler. Each handler binds a fresh view model from the request. On a
 * postback it switches on the pressed button; otherwise it renders the page's first view. The
 * pages hand state to each other through webContext (AccountNumber, Invoicenumber, SessionNbr,
 * CurrentAction, IrpFunction) and through session and TempData, so a search page must store the
 * account or invoice before the next page reads it. Validation results are gathered in AppErrors
 * lists and copied into ModelState with _CoreUtil.setModelErrors, and the grids are filled by
 * separate JSON endpoints in the jQuery DataTables format.
 */
using EntMvc.Core.ActionFilters;
using EntServiceLayer.Standard;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using EntUICOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Comments;
using Utility.Core.Models.MiscellaneousFee;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using UtilityCore = Utility.Core.Interface;
using UtilityStandardConstants = Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The filter is declared on the class, so ASP.NET Core applies it to every action of this
    /// controller, and it receives the inquiry search page name as its argument.
    /// </summary>
    [SecurityURlCopyValidateAttribute("MiscellaneousFeeInquirySearch")]
    public class MiscellaneousFeeController : BaseController
    {
        /// <summary>
        /// Every RedirectToAction back into this controller uses this name, so it has to match the
        /// routed controller name, which is the class name without its Controller suffix.
        /// </summary>
        public static string ControllerName { get { return "MiscellaneousFee"; } }
        /// <summary>
        /// One list shared by ValidateMiscellaneousFeeSearch, MiscellaneousFeeDetail,
        /// MiscellaneousFeeDetailProceed, MiscellaneousFeeInquirySerch and
        /// filMiscellaneousFeeInquiry; several other methods declare a local list of the same name
        /// that hides this field. With default controller activation, each request gets a new
        /// controller, so the list lasts one request.
        /// </summary>
        AppErrors appErrors = new AppErrors();
        private readonly ServiceUtil _ServiceUtil;
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IUtilityQueryService _utilityQueryService;
        private readonly IPaymentCommandService _paymentCommandService;
        private readonly IMcsMiscellaneousQueryService _mcsMiscellaneousQueryService;
        private readonly EntGenerateReport _EntGenerateReport;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        private readonly ICommentCommandService _CommentCommandService;
        private readonly ICommentQueryService _CommentQueryService;
        private readonly ITransLogQueryService _TransLogQueryService;
        private readonly ICartQueryService _CartQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly IMiscellaneousFeeQueryService _MiscellaneousFeeQueryService;
        private readonly IMiscellaneousFeeCommandService _MiscellaneousFeeCommandService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;
        private readonly ISearchVehForPermitQuery _searchVehForPermitQuery;
        private readonly UtilityCore.ICoreUtil _CoreUtil;
        /// <summary>
        /// Builds the field names and ids passed to setRequiredProps and setDisableProp, so the
        /// required and disabled lists follow the view's naming of MiscellaneousFeeVM properties.
        /// </summary>
        private readonly HtmlHelper<MiscellaneousFeeVM> _MiscellaneousFeeVMHelper;

        /// <summary>
        /// Passes the MVC rendering services, settings, hosting environment and session activity
        /// command service to BaseController, and stores the rest in fields for the handlers below.
        /// </summary>
        public MiscellaneousFeeController(
            ServiceUtil serviceUtil,
            IEntClientQueryService iEntClientQueryService,
            IUtilityQueryService utilityQueryService,
            IPaymentCommandService paymentCommandService,
            IMcsMiscellaneousQueryService mcsMiscellaneousQueryService,
            EntGenerateReport entGenerateReport,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IMcsSessionActivityQueryService mcsSessionActivityQueryService,
            ICommentCommandService commentCommandService,
            ICommentQueryService commentQueryService,
            ITransLogQueryService transLogQueryService,
            ICartQueryService cartQueryService,
            ICodeTableQueryService codeTableQueryService,
            IEntInvoiceQueryService entInvoiceQueryService,
            IMiscellaneousFeeQueryService miscellaneousFeeQueryService,
            IMiscellaneousFeeCommandService miscellaneousFeeCommandService,
            ICorrespondenceCommandService correspondenceCommandService,
            ISearchVehForPermitQuery searchVehForPermitQuery,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            UtilityCore.ICoreUtil coreUtil,
            HtmlHelper<MiscellaneousFeeVM> MiscellaneousFeeVMHelper,
            IWebHostEnvironment webHostEnvironment)
             : base(
               serviceUtil,
               utilSettings,
               httpContextAccessor,
               htmlGenerator,
               compositeViewEngine,
               modelMetadataProvider,
               viewBufferScope,
               actionContextAccessor,
               options,
               webHostEnvironment,
               mcsSessionActivityCommandService)
        {
            _CorrespondenceCommandService = correspondenceCommandService;
            _MiscellaneousFeeQueryService = miscellaneousFeeQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _ServiceUtil = serviceUtil;
            _entClientQueryService = iEntClientQueryService;
            _utilityQueryService = utilityQueryService;
            _paymentCommandService = paymentCommandService;
            _mcsMiscellaneousQueryService = mcsMiscellaneousQueryService;
            _EntGenerateReport = entGenerateReport;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsSessionActivityQueryService = mcsSessionActivityQueryService;
            _CommentCommandService = commentCommandService;
            _CommentQueryService = commentQueryService;
            _TransLogQueryService = transLogQueryService;
            _CartQueryService = cartQueryService;
            _MiscellaneousFeeCommandService = miscellaneousFeeCommandService;
            _searchVehForPermitQuery = searchVehForPermitQuery;
            _CoreUtil = coreUtil;

            _MiscellaneousFeeVMHelper = MiscellaneousFeeVMHelper;
        }
        /// <summary>
        /// OverrideAuthenticateFilter is resolved from dependency injection for each call. Each
        /// DisplayPage value maps to one handler; any page not listed returns null from this
        /// method.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.MISC_FEE_SEARCH:
                    return HandleMiscellaneousFeeSearch(incommingFormCollection);
                case ControllerConstants.DisplayPage.MISC_FEE_DETAIL:
                    return HandleMiscellaneousFeeDetail(incommingFormCollection);
                case ControllerConstants.DisplayPage.MISC_FEE_DETAIL_VIEW:
                    return HandleMiscellaneousFeeDetailView(incommingFormCollection);
                case ControllerConstants.DisplayPage.MISCELLANEOUS_FEE_INQUIRY_SEARCH:
                    return HandleMiscellaneousFeeInquirySearch(incommingFormCollection);
                case ControllerConstants.DisplayPage.MISC_FEE_INQUIRY_DETAIL:
                    return HandleMiscellaneousInquiryView(incommingFormCollection);
                case ControllerConstants.DisplayPage.MISC_FEE_WIP:
                    return HandleWorkInProgress(incommingFormCollection);
                case ControllerConstants.DisplayPage.MISC_FEE_REPRINT:
                    return HandleReprint(incommingFormCollection);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Binds MiscellaneousFeeSearchVM from the request with a blocking wait on
        /// TryUpdateModelAsync. On a postback, the posted form_button_Name picks the action; a
        /// button name not in the switch leaves the result null. A first visit shows the empty
        /// search page.
        /// </summary>
        private ActionResult HandleMiscellaneousFeeSearch(IFormCollection incommingFormCollection)
        {
            MiscellaneousFeeSearchVM model = new MiscellaneousFeeSearchVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.proceed:
                        actionResult = MiscellaneousFeeSearch_Proceed(model);
                        break;
                    case Buttons.quit:
                        actionResult = MiscellaneousFeeSearch_Quit();
                        break;
                    case Buttons.refresh:
                        actionResult = MiscellaneousFeeSearch_Refresh();
                        break;
                }
                return actionResult;
            }
            else
            {
                actionResult = MiscellaneousFeeSerch();
                return actionResult;
            }
        }

        /// <summary>
        /// The first visit marks only CustomerNbr as required, so the search form asks for the
        /// account number.
        /// </summary>
        private ActionResult MiscellaneousFeeSerch()
        {
            MiscellaneousFeeSearchVM model = new MiscellaneousFeeSearchVM();
            model.setRequiredProps(new List<string> { "CustomerNbr" });
            return View(ControllerConstants.DisplayPage.MISC_FEE_SEARCH.ToString(), model);
        }

        /// <summary>
        /// Builds a new model instead of reusing the posted one and clears ModelState, because HTML
        /// helpers prefer ModelState values over model values and would otherwise put the old input
        /// back in the fields.
        /// </summary>
        private ActionResult MiscellaneousFeeSearch_Refresh()
        {
            var model = new MiscellaneousFeeSearchVM();
            ModelState.Clear();
            List<string> disable = new List<string>();
            disable.Add(nameof(model.CustomerNbr));
            model.setRequiredProps(disable);

            // Users who are not internal get the GENWEBP13 message, added with its flag set to
            // false, and it goes into ModelState only when extractMessages finds something to
            // show.
            if (!webContext.IsInternal)
            {
                AppErrors appErrors = new AppErrors();
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GENWEBP13), false));
                if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            // The view is named by the literal "MiscellaneousFeeSearch" here, while the other
            // search actions use the MISC_FEE_SEARCH DisplayPage name.
            return View("MiscellaneousFeeSearch", model);
        }

        private ActionResult MiscellaneousFeeSearch_Quit()
        {
            return Quit();
        }

        /// <summary>
        /// The default result redisplays the search page with the posted model. The redirect to the
        /// fee entry page replaces it only when ModelState is valid, ValidateMiscellaneousFeeSearch
        /// returns no errors, and webContext.SupplementDesc is exactly "MISCELLANEOUS FEE".
        /// </summary>
        [NonAction]
        private ActionResult MiscellaneousFeeSearch_Proceed(MiscellaneousFeeSearchVM model)
        {
            logger.debug(@"Entering in MiscellaneousFeeSearch.MiscellaneousFeeSearch_Proceed()");
            MiscellaneousFeeSearch_SetRequiredFieldValidation(model);
            ActionResult actionResult = View(ControllerConstants.DisplayPage.MISC_FEE_SEARCH.ToString(),
                            model);
            AppErrors appErrors = new AppErrors();
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                appErrors.clear();
                appErrors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
                appErrors = ValidateMiscellaneousFeeSearch(model);
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // With any other SupplementDesc, a search that passes validation still stays
                    // on the search page, showing only the messages added below.
                    if (webContext.SupplementDesc == "MISCELLANEOUS FEE")
                    {
                        // The detail page reads the account from webContext.AccountNumber rather
                        // than from the form, so this assignment is what carries the chosen
                        // account across the redirect.
                        webContext.AccountNumber = Convert.ToInt32(model.CustomerNbr);
                        actionResult = RedirectToAction("ProcessRequest", ControllerName,
                            new { displayPage = ControllerConstants.DisplayPage.MISC_FEE_DETAIL.ToString() });
                    }
                }
            }
            // Runs on every path, including when ModelState was invalid and the list is empty, so
            // validation messages and non-error messages both reach the view.
            _CoreUtil.setModelErrors(appErrors, ModelState);

            logger.debug(@"Ending MiscellaneousFeeSearch.MiscellaneousFeeSearch_Proceed()");
            return actionResult;
        }

        private void MiscellaneousFeeSearch_SetRequiredFieldValidation(MiscellaneousFeeSearchVM model)
        {
            List<string> disable = new List<string>();
            disable.Add(_MiscellaneousFeeVMHelper.cNameFor(a => a.CustomerNbr).ToString());
            model.setRequiredProps(disable);
        }
        /// <summary>
        /// Clears and fills the shared appErrors field and returns it, so the caller's list and the
        /// field are the same object afterwards.
        /// </summary>
        private AppErrors ValidateMiscellaneousFeeSearch(MiscellaneousFeeSearchVM vModel)
        {
            appErrors.clear();
            // A null CustomerNbr prints as an empty string, so both a missing and a zero account
            // fall into Validate9DigitNumber, which is given the raw text to build its message.
            if (StringUtil.isBlank(vModel.CustomerNbr.ToString()) || vModel.CustomerNbr.ToString() == "0")
            {
                appErrors.addAppErrors(Constants.AppUtil.Validate9DigitNumber(vModel.CustomerNbr.ToString(), AppResources.lblCustomerNo));
            }
            else
            {
                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(vModel.CustomerNbr));
                if (entClientDto == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1003));
                }
                else
                {
                    // The web pro logic result is merged first. The account and IrpFunction are
                    // then written to webContext before the status, type, lock and NSF checks, so
                    // they are set even when those checks add errors.
                    appErrors.addAppErrors(_utilityQueryService.getWebProLogicForEnt(StringUtil.ConvertToInt(vModel.CustomerNbr), -1, -1, webContext.ToSessionContext(), false));
                    webContext.AccountNumber = StringUtil.ConvertToInt(vModel.CustomerNbr);
                    webContext.IrpFunction = "MISCELLANEOUS FEE";
                    var Account = _searchVehForPermitQuery.fetchAccount(StringUtil.ConvertToInt(vModel.CustomerNbr));

                    // A client status other than "A" or "S" (case ignored) raises IRPACC29. Its
                    // message gets the account number and the status description from the ENTCLSTS
                    // code table in the user's language.
                    if (!StringUtil.equalsIgnoreCaseOr(entClientDto.clientStatus, new string[] { "A", "S" }))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC29, new string[] { entClientDto.can.ToString(), _CodeTableQueryService.getCodeTableDescWithHyphen("ENTCLSTS", entClientDto.clientStatus, webContext.UserLanguagePref) }));
                    }
                    if (StringUtil.equalsIgnoreCase(entClientDto.getClientType(), "S"))
                    {
                        // A client type of "S" adds IRPACC30, formatted with the account number;
                        // this check does not depend on the status check above.
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPACC30), entClientDto.can.ToString())));
                    }
                    // A lock flag of "Y" on the account fetched by _searchVehForPermitQuery adds
                    // ENTPERMIT17; no account record means no lock check.
                    if (Account != null && StringUtil.equalsIgnoreCase(Account.AcLockF, "Y"))
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTPERMIT17")));
                    if (entClientDto != null && StringUtil.equalsIgnoreCase(entClientDto.NSFFlag, "Y"))
                    {
                        // The ENTCLT257 message text has its "[W]" marker replaced by "[E]", and
                        // the AppError is built with a second argument of true, so this NSF case
                        // is added with a different marker and flag from the plain lookups above.
                        AppError appErroR = new AppError(Constants.UtilSettings.ApplicationMessages("ENTCLT257", new string[] { entClientDto.can.ToString() }).Message.Replace("[W]", "[E]"), true);
                        appErrors.addAppError(appErroR);
                    }
                }
            }
            return appErrors;
        }

        #region Miscellaneous Fee
        /// <summary>
        /// Same binding and button dispatch as the search handler, for MiscellaneousFeeVM; a first
        /// visit builds a new entry page from the account stored in webContext.
        /// </summary>
        private ActionResult HandleMiscellaneousFeeDetail(IFormCollection incommingFormCollection)
        {
            MiscellaneousFeeVM model = new MiscellaneousFeeVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.proceed:
                        actionResult = MiscellaneousFeeDetailProceed(model);
                        break;
                    case Buttons.quit:
                        actionResult = MiscellaneousFeeDetail_Quit();
                        break;
                    case Buttons.refresh:
                        actionResult = MiscellaneousFeeDetail_Refresh(model);
                        break;
                }
                return actionResult;
            }
            else
            {
                actionResult = MiscellaneousFeeDetail();
                return actionResult;
            }
        }

        /// <summary>
        /// Moves pending webContext messages into the shared appErrors field and clears them from
        /// webContext. This method does not copy them into ModelState.
        /// </summary>
        private ActionResult MiscellaneousFeeDetail()
        {
            logger.debug(@"Entering in MiscellaneousFeeDetail()");
            ModelState.Clear();
            appErrors.addAppErrors(webContext.AppErrors.Get());
            webContext.AppErrors.Clear();
            // The account comes from webContext.AccountNumber, which
            // MiscellaneousFeeSearch_Proceed set before its redirect. When no client is found, the
            // dates and client panel are left unfilled.
            EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(webContext.AccountNumber);
            MiscellaneousFeeVM model = new MiscellaneousFeeVM();
            List<string> require = new List<string>();
            List<string> disable = new List<string>();
            model.RequiredProps = null;
            // Invoice and receipt dates are required; the transaction date is disabled, and
            // FillMainPnl sets it to the current time.
            require.Add(_MiscellaneousFeeVMHelper.cIdForController(a => a.invoicedate).ToString());
            require.Add(_MiscellaneousFeeVMHelper.cIdForController(a => a.receiptdate).ToString());
            disable.Add(_MiscellaneousFeeVMHelper.cIdForController(a => a.TransactionDate).ToString());
            model.setRequiredProps(require);
            model.setDisableProp(disable);

            if (entClientDto != null)
            {
                FillMainPnl(webContext, entClientDto, model);
            }
            bindElecronicDelieveryDdl(model);
            model.FeeDetailRows = new List<MiscellaneousFeeVM.FeeDetailRow>();
            // The fee grid lists every service fee type whose ApplicationType passes
            // StringUtil.contains with "M", sorted by FeeGlCd. The same filter and order are used
            // by the review and inquiry pages, so their rows line up by fee type.
            List<CdSrvcFeeTypeDto> feesToDisplay = _CodeTableQueryService.getCdSrvcFeeTypeDtoList();
            feesToDisplay = feesToDisplay.Where(a => StringUtil.contains(a.ApplicationType, "M")).OrderBy(a => a.FeeGlCd).ToList();
            if (feesToDisplay != null)
            {
                var feeDetailRows = convertToFeeDetails(feesToDisplay);
                foreach (MiscellaneousFeeVM.FeeDetailRow r in feeDetailRows)
                {
                    model.FeeDetailRows.Add(r);
                }
            }
            logger.debug(@"Ending MiscellaneousFeeDetail()");
            return View(ControllerConstants.DisplayPage.MISC_FEE_DETAIL.ToString(), model);
        }

        /// <summary>
        /// Clearing ModelState before setting the dates keeps the HTML helpers from showing posted
        /// values instead of the new ones. All three dates get the same current time.
        /// </summary>
        private void FillMainPnl(WebSessionContext webContext, EntClientDto entClientDto, MiscellaneousFeeVM model)
        {
            AppErrors appErrors = new AppErrors();
            ModelState.Clear();

            model.invoicedate = DateTime.Now;
            model.receiptdate = DateTime.Now;
            model.TransactionDate = DateTime.Now;
            model = setModelFromEntClientDto(webContext, entClientDto, model);
        }
        /// <summary>
        /// Copies the account number, business name and DBA name onto the given model and returns
        /// the same instance. It reads entClientDto.bussClient without a null check, so callers
        /// pass a client that has business details.
        /// </summary>
        public MiscellaneousFeeVM setModelFromEntClientDto(WebSessionContext webContext, EntClientDto entClientDto, MiscellaneousFeeVM mdlmiscellenousfee)
        {
            mdlmiscellenousfee.CustomerNbr = entClientDto.can;
            mdlmiscellenousfee.LegalName = entClientDto.bussClient.BussName;
            mdlmiscellenousfee.DBA = entClientDto.bussClient.dbaName;
            return mdlmiscellenousfee;
        }
        /// <summary>
        /// Builds one entry row per fee type. The unit fee is stored as text formatted with
        /// FEES_DISPLAY_FORMAT, and the amount starts at zero. Quantity and adjustment stay unset,
        /// which MiscellaneousFeeDetailProceed reads as "not entered".
        /// </summary>
        private List<MiscellaneousFeeVM.FeeDetailRow> convertToFeeDetails(List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos)
        {
            var feeDetails = new List<MiscellaneousFeeVM.FeeDetailRow>();
            foreach (CdSrvcFeeTypeDto cdsrvc in cdSrvcFeeTypeDtos)
            {
                MiscellaneousFeeVM.FeeDetailRow feeDetail = new MiscellaneousFeeVM.FeeDetailRow();
                feeDetail.FeeCode = cdsrvc.SrvcFeeType;
                feeDetail.SrvfeeAmt = StringUtil.ConvertToDecimal(cdsrvc.SrvcFeeAmt).ToString(Utility.Standard.Util.Constants.FEES_DISPLAY_FORMAT);
                feeDetail.FeeAmount = 0.00M;
                feeDetail.FeeDescription = cdsrvc.CdDesc;
                feeDetail.GlCode = cdsrvc.FeeGlCd;
                feeDetails.Add(feeDetail);
            }
            return feeDetails;
        }

        /// <summary>
        /// The MiscellaneousFeeDetail call's view is discarded. Its side effect of clearing
        /// webContext.AppErrors still happens before the redirect, so the GET that follows rebuilds
        /// the page without pending messages.
        /// </summary>
        private ActionResult MiscellaneousFeeDetail_Refresh(MiscellaneousFeeVM model)
        {
            MiscellaneousFeeDetail();
            return RedirectToAction("ProcessRequest", ControllerName, new { displayPage = ControllerConstants.DisplayPage.MISC_FEE_DETAIL.ToString() });

        }
        /// <summary>
        /// Clears pending messages before Quit so they are not carried to whatever page Quit leads
        /// to.
        /// </summary>
        private ActionResult MiscellaneousFeeDetail_Quit()
        {
            webContext.AppErrors.Clear();
           return Quit();
           
        }

        /// <summary>
        /// Validates the posted entry form and either redisplays it with errors or renders the
        /// review page (MISC_FEE_DETAIL_VIEW) with the same model. Nothing is saved here; saving
        /// happens when the review page is posted.
        /// </summary>
        [NonAction()]
        private ActionResult MiscellaneousFeeDetailProceed(MiscellaneousFeeVM model)
        {
            ActionResult actionresult = null;
            appErrors.clear();
            appErrors.addAppErrors(webContext.AppErrors.Get());
            webContext.AppErrors.Clear();
            Decimal TotalFees;
            TotalFees = 0.00M;
            var adjTagTrue = false;
            var FleetCustomerNotification = false;

            // The delivery type list is not posted back with the form, so it is rebuilt first;
            // every view returned below needs it.
            bindElecronicDelieveryDdl(model);

            if (ModelState.IsValid && Constants.AppUtil.extractErrors(appErrors) == null)
            {
                ModelState.Clear();
                appErrors.clear();
                appErrors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
                EntClientDto entClientDto = new EntClientDto();
                // The account comes from the posted CustomerNbr, and the name fields are refreshed
                // from the client record so the review page shows current details.
                int can = Convert.ToInt32(model.CustomerNbr);
                entClientDto = _entClientQueryService.getEntDetalsByCAN(can);
                if (entClientDto != null)
                {
                    model = setModelFromEntClientDto(webContext, entClientDto, model);
                }
                string missingFee = string.Empty;
                foreach (MiscellaneousFeeVM.FeeDetailRow li in model.FeeDetailRows)
                {
                    // A row's amount is its fee type's amount times the quantity, plus the adjustment.
                    li.FeeAmount = StringUtil.ConvertToDecimal(li.SrvfeeAmt) * StringUtil.ConvertToDecimal(li.Quntity) + StringUtil.ConvertToDecimal(li.Adjustment);
                    // The checks inside run only for rows where an adjustment was typed. For
                    // example, a fee of 10.00 with quantity 1 and adjustment -15 gives an amount
                    // of -5.00, which raises ENTMSF007; an adjustment within the ValidateDecimal
                    // limit of -9999999.99 passes that check.
                    if (li.Adjustment != null)
                    {
                        if (StringUtil.ConvertToDecimal(li.SrvfeeAmt) > 9999999.99M)
                        {
                            this.appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTMSF008")));
                        }
                        this.appErrors.addAppErrors(Constants.AppUtil.ValidateDecimal(li.Adjustment.ToString(), AppResources.lblAdjustment, 9, 2, webContext.UserLanguagePref, Convert.ToDecimal(-9999999.99)));
                        if (li.FeeAmount < 0.0M)
                        {
                            this.appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTMSF007")));
                        }
                        // A nonzero adjustment on any row sets adjTagTrue, which later makes a
                        // comment required.
                        if (StringUtil.ConvertToDecimal(li.Adjustment) != 0.00M && StringUtil.ConvertToDecimal(li.Adjustment) != 0.0M)
                        {
                            adjTagTrue = true;
                        }
                    }
                   
                    // For the four listed fee descriptions (case ignored), a unit fee whose text
                    // is anything other than exactly "0.00" sets FleetCustomerNotification. A zero
                    // fee written in another way, such as "0", still sets the flag.
                    if (StringUtil.equalsIgnoreCaseOr(li.FeeDescription, new string[] { "BANK ACCT INTEREST NET SERVICE FEES", "SCHEDULE 1 - IRP FOREIGN FEES DUE MO", "SCHEDULE 2 - IRP FOREIGN FEES DUE MO", "UCR FEES" }))
                    {
                        if (li.SrvfeeAmt.ToString() != "0.00")
                        {
                            FleetCustomerNotification = true;
                        }                      
                    }
                    // A positive quantity on a row with no unit fee adds that row's description to
                    // missingFee, each with a leading comma. For example, rows "A" and "B" give
                    // ",A,B", and removeStart below turns it into "A,B" for ENTMSF010.
                    if (StringUtil.ConvertToDecimal(li.Quntity) > 0.0M)
                    {
                        if (li.SrvfeeAmt == null || StringUtil.ConvertToDecimal(li.SrvfeeAmt) == 0.00M)
                        {
                            missingFee = missingFee + "," + li.FeeDescription;
                        }

                    }
                    TotalFees = TotalFees + li.FeeAmount;
                }
                if (missingFee.StartsWith(","))
                {
                    missingFee = StringUtil.removeStart(missingFee, ",");
                }
                // Only one of these two messages can appear. ENTMSF002 means no row has a quantity
                // at all; ENTMSF009 means quantities were given but none is above zero, for
                // example one row with "0" and the rest blank.
                if (model.FeeDetailRows != null && !model.FeeDetailRows.Any(a => a.Quntity != null))
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTMSF002")));
                }
                else
                    if (model.FeeDetailRows != null && !model.FeeDetailRows.Any(a => StringUtil.ConvertToDecimal(a.Quntity) > 0.0M))
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTMSF009")));
                }
                if (missingFee != "" || missingFee != string.Empty)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTMSF010", new string[] { missingFee }));
                }

                // A comment is required when there are no comments yet. An adjustment gives
                // ENTMSF005; otherwise the fleet notification flag gives ENTMSF011. Either one
                // also sets commentVisible so the comment panel opens on the redisplayed page.
                if (model.commentsVM1 == null || (model.commentsVM1 != null && model.commentsVM1.getCommentList().Count == 0))
                {
                    if (adjTagTrue)
                    {
                        appErrors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages("ENTMSF005"), ""));
                        model.commentVisible = true;
                    }
                    else
                    {
                        if (FleetCustomerNotification)
                        {
                            appErrors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages("ENTMSF011"), ""));
                            model.commentVisible = true;
                        }
                    }
                }
                // Delivery "E" needs an email: a blank one raises IRPPAY01 with the email label,
                // and a non-blank one goes through ValidateEmailId. Delivery "P" needs a printer,
                // or IRPPAY67 is added.
                if (model.SelectedElectronicDelieveryType.Equals("E"))
                {
                    if (model.EmailId == null || model.EmailId.Trim() == "")
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01), AppResources.lblEmail));
                    }
                    else
                    {
                        appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId.Trim()));
                    }
                }
                if (model.SelectedElectronicDelieveryType.Equals("P"))
                {
                    if (StringUtil.isBlank(model.Printer))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                }
                // Only the date parts are compared, so a receipt time earlier than the invoice
                // time on the same day passes. A receipt dated the day before the invoice raises
                // ENTMSF004.
                if (model.receiptdate.Date < model.invoicedate.Date)
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTMSF004")));
                }
                // Any error sends the user back to the entry page with the recomputed amounts in
                // the model.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    return View(ControllerConstants.DisplayPage.MISC_FEE_DETAIL.ToString(), model);
                }
                else
                {
                    // Blank adjustments become "0.00" and blank quantities become "0", so every
                    // row on the review page carries a value into the save that follows.
                    foreach (MiscellaneousFeeVM.FeeDetailRow li in model.FeeDetailRows)
                    {
                        li.Adjustment = li.Adjustment == null ? "0.00" : li.Adjustment;
                        li.Quntity = li.Quntity == null ? "0" : li.Quntity;
                    }
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    // Renders the review view straight from this request instead of redirecting,
                    // so the review page receives the values only through the model it renders,
                    // and the next post must carry them back.
                    actionresult = View(ControllerConstants.DisplayPage.MISC_FEE_DETAIL_VIEW.ToString(), model);
                }
            }
            else
            {
                // Reached when ModelState was invalid or pending webContext errors existed. Those
                // errors are shown on the entry page.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                actionresult = View(ControllerConstants.DisplayPage.MISC_FEE_DETAIL.ToString(), model);
            }
            return actionresult;
        }

        /// <summary>
        /// Builds the delivery type options from the DELTYPE code table in the user's language,
        /// leaving out keys "X" and "C" (case ignored). The same body appears in the overloads for
        /// the inquiry and reprint models.
        /// </summary>
        private void bindElecronicDelieveryDdl(MiscellaneousFeeVM model)
        {
            Dictionary<string, string> allDeliveryType = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            allDeliveryType = allDeliveryType.Where(a => !StringUtil.equalsIgnoreCaseOr(a.Key, new string[] { "X", "C" })).ToDictionary(a => a.Key, a => a.Value);
            model.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(allDeliveryType, false, "D").ToSelectListItems();
        }

        /// <summary>
        /// The review page's buttons: proceed and payorderhold share
        /// MiscellaneousFeeDetailView_Proceed and differ only in its flag. A first visit loads a
        /// stored invoice for the account in webContext.
        /// </summary>
        private ActionResult HandleMiscellaneousFeeDetailView(IFormCollection incommingFormCollection)
        {
            MiscellaneousFeeVM model = new MiscellaneousFeeVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.proceed:
                        actionResult = MiscellaneousFeeDetailView_Proceed(true, model);
                        break;
                    case Buttons.payorderhold:
                        actionResult = MiscellaneousFeeDetailView_Proceed(false, model);
                        break;
                    case Buttons.back:
                        actionResult = MiscellaneousFeeDetailView_Back(model);
                        break;
                    case Buttons.cancel:
                        actionResult = MiscellaneousFeeDetailView_Cancel(model);
                        break;
                    case Buttons.quit:
                        actionResult = MiscellaneousFeeDetailView_Quit();
                        break;
                    case Buttons.payLater:
                        actionResult = MiscellaneousFeeDetailView_PayLater(model);
                        break;
                }
                return actionResult;
            }
            else
            {
                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(Convert.ToInt32(webContext.AccountNumber));

                // A request without IrpFunction fills the review page from the stored invoice in
                // webContext.Invoicenumber. A request that carries one goes back to the empty
                // search page instead.
                if (StringUtil.isBlank(model.IrpFunction))
                {
                    fillMiscellaneousFeeDetailView(model, entClientDto);
                    actionResult = View(ControllerConstants.DisplayPage.MISC_FEE_DETAIL_VIEW.ToString(), model);
                }
                else
                {
                    actionResult = MiscellaneousFeeSerch();
                }
                return actionResult;
            }
        }

        private ActionResult MiscellaneousFeeDetailView_Quit()
        {
            webContext.AppErrors.Clear();
            return Quit();
        }

        /// <summary>
        /// Goes back to the entry page with the posted rows. The unit fee text is reformatted with
        /// FEES_DISPLAY_FORMAT so it shows the way convertToFeeDetails first produced it.
        /// </summary>
        [NonAction()]
        private ActionResult MiscellaneousFeeDetailView_Back(MiscellaneousFeeVM model)
        {
            ActionResult actionresult = null;

            foreach (MiscellaneousFeeVM.FeeDetailRow li in model.FeeDetailRows)
            {
                li.SrvfeeAmt = StringUtil.ConvertToDecimal(li.SrvfeeAmt).ToString(Utility.Standard.Util.Constants.FEES_DISPLAY_FORMAT);
            }
            bindElecronicDelieveryDdl(model);
            actionresult = View(ControllerConstants.DisplayPage.MISC_FEE_DETAIL.ToString(), model);
            return actionresult;
        }


        /// <summary>
        /// Saves the fee and invoice, then generates and delivers the invoice report without
        /// starting a payment. On success it goes through Quit; on error it redisplays the review
        /// page.
        /// </summary>
        private ActionResult MiscellaneousFeeDetailView_PayLater(MiscellaneousFeeVM model)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            EntInvoiceDto entInvoiceDto = null;
            ActionResult actionresult = null;
            AppErrors infomessages = new AppErrors();
            string script = null;
            var printerMessage = "";

            // The invoice is built from the posted rows and webContext before the branch, although
            // only the non-WIP branch passes it to the insert service.
            entInvoiceDto = setEntInvoiceDto(webContext, model);
            McsMiscellaneousDto McsMiscellaneousDto = new McsMiscellaneousDto();
            List<CommentDtoVO> commenList = new List<CommentDtoVO>();
            // When CurrentAction is "MISC_WIP" the record already exists, so the header is
            // reloaded from the account, invoice and session numbers in webContext instead of
            // being inserted again.
            if (webContext.CurrentAction != "MISC_WIP")
            {
                McsMiscellaneousDto.AccountNbr = Convert.ToInt32(model.CustomerNbr);
                // The header's creation time is the transaction date shown on the page, while the
                // fee record's creation time is the current time.
                McsMiscellaneousDto.CreateTs = Convert.ToDateTime(model.TransactionDate);
                McsMiscellaneousDto.CreateUserid = webContext.UserId;
                McsMiscellaneousDto.LastUpdTs = System.DateTime.Now;
                McsMiscellaneousDto.LastUpdUserid = webContext.UserId;
                McsMiscellaneousDto.OfficeId = webContext.OfficeId;
                McsMiscellaneousDto.ReceiptDate = model.receiptdate;
                McsMiscellaneousDto.ElecDelType = model.SelectedElectronicDelieveryType;
                // Only email and printer deliveries keep a detail value: the address or the
                // printer name. Other types leave ElecDelDetail unset.
                if (model.SelectedElectronicDelieveryType == "E")
                {
                    McsMiscellaneousDto.ElecDelDetail = model.EmailId;
                }
                else
                    if (model.SelectedElectronicDelieveryType == "P")
                    {
                        McsMiscellaneousDto.ElecDelDetail = model.Printer;
                    }
                McsMiscellaneousFeeDto McsMiscellaneousFeeDto = new McsMiscellaneousFeeDto();
                McsMiscellaneousFeeDto.AccountNbr = Convert.ToInt32(model.CustomerNbr);
                McsMiscellaneousFeeDto.CreateTs = System.DateTime.Now;
                McsMiscellaneousFeeDto.CreateUserid = webContext.UserId;
                McsMiscellaneousFeeDto.LastUpdTs = System.DateTime.Now;
                McsMiscellaneousFeeDto.LastUpdUserid = webContext.UserId;
                McsMiscellaneousFeeDto.OfficeId = webContext.OfficeId;
                if (model.commentsVM1 != null)
                    commenList = model.commentsVM1.getCommentList();

                appErrors = _MiscellaneousFeeCommandService.insertMiscelleneousfeeDetails(McsMiscellaneousDto, McsMiscellaneousFeeDto, model.ToMiscellaneousFeeVo(), entInvoiceDto, commenList, sessionContext);
            }
            else
            {
                McsMiscellaneousDto = _MiscellaneousFeeQueryService.getMcsMiscellaneousDto(webContext.AccountNumber.ToString(), webContext.Invoicenumber.ToString(), webContext.SessionNbr.ToString());
            }
           
            // The printer settings are written onto the shared _EntGenerateReport before
            // generateMiscellaneousFeeInvoice runs, and its Message is read afterwards for the
            // printer branch. This call order has to be kept.
            if (model.SelectedElectronicDelieveryType == "P")
            {
                _EntGenerateReport.ElectronicDeliveryType = model.SelectedElectronicDelieveryType;
                _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
            }
            #region Generate Report
            var ReceiptPapersList = _EntGenerateReport.generateMiscellaneousFeeInvoice(McsMiscellaneousDto, commenList, webContext.ToSessionContext());
            if (model.SelectedElectronicDelieveryType == "D")
            {
                
                // sessionContext was passed to the insert service, so copying it back with
                // FromSessionContextVO carries any values that service set on it into webContext.
                appErrors = _CoreUtil.ShowOrPrintReport(ReceiptPapersList, AppResources.lblMiscellaneousFeeReport, "D", Constants.UtilSettings.AppUrl, out script, webContext);
                webContext.FromSessionContextVO(sessionContext);

                ViewBag.JavaScript = script;
            }
            else
                if (model.SelectedElectronicDelieveryType == "E")
                {
                    EmailVo template = new EmailVo();
                    template.Subject = AppResources.lblReprintMiscellaneous;
                    string Template = EmailTemplateTxt.Template;
                    template.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                    // Sends the generated report to the posted email address through the shared
                    // correspondence service under the "ENT" area, with the reprint subject and
                    // the common email template.
                    infomessages = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string>() { ReceiptPapersList }, template, model.EmailId, Template, "Email", null);
                }
                else if (model.SelectedElectronicDelieveryType == "P")
                {
                    if (model.Printer != null)
                    {
                        printerMessage = _EntGenerateReport.Message;
                        infomessages.addAppError(new AppError(printerMessage, false));
                    }
                    else
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY67)));
                    }
                }

            // TempData keeps the report script for the next request, while ViewBag only reaches a
            // view rendered during this one.
            TempData["JavaScript"] = script;
            #endregion
            if (!appErrors.isErrorFound())
            {
                webContext.AccountNumber = Convert.ToInt32(model.CustomerNbr);
                // The account, trimmed registrant name and DBA name are left in webContext for the
                // page Quit leads to; LegalName must have been posted back, or Trim fails.
                webContext.RegistrantName = model.LegalName.Trim();
                webContext.DbaName = model.DBA;
                actionresult = Quit();
            }
            else
            {
                actionresult = View(ControllerConstants.DisplayPage.MISC_FEE_DETAIL_VIEW.ToString(), model);
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            return actionresult;
        }
        #region Miscellaneousfee cancel Action
        /// <summary>
        /// Same save and report delivery as PayLater, plus a payment start through initPayment.
        /// With isProceed true, a successful run redirects to the cart payment page; with it false
        /// (pay order hold), it queues an IRPPAY53 message and quits.
        /// </summary>
        private ActionResult MiscellaneousFeeDetailView_Proceed(bool isProceed, MiscellaneousFeeVM model)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            EntInvoiceDto entInvoiceDto = null;
            ActionResult actionresult = null;
            AppErrors infomessages = new AppErrors();
            string script = null;
            var printerMessage = "";
            int invnbr = 0;
            entInvoiceDto = setEntInvoiceDto(webContext, model);
            McsMiscellaneousDto McsMiscellaneousDto = new McsMiscellaneousDto();
            List<CommentDtoVO> comentList = new List<CommentDtoVO>();
            bool actVerify = false;
            MvSrvcTransFeeDto mvSrvcTransFeeDto = null;
            // An empty service transaction fee record is passed to initPayment; this method sets
            // no values on it.
            mvSrvcTransFeeDto = new MvSrvcTransFeeDto();
            if (webContext.CurrentAction != "MISC_WIP")
            {
                McsMiscellaneousDto.AccountNbr = Convert.ToInt32(model.CustomerNbr);
                McsMiscellaneousDto.CreateTs = Convert.ToDateTime(model.TransactionDate);
                McsMiscellaneousDto.CreateUserid = webContext.UserId;
                McsMiscellaneousDto.LastUpdTs = System.DateTime.Now;
                McsMiscellaneousDto.LastUpdUserid = webContext.UserId;
                McsMiscellaneousDto.OfficeId = webContext.OfficeId;
                McsMiscellaneousDto.ReceiptDate = model.receiptdate;
                McsMiscellaneousDto.ElecDelType = model.SelectedElectronicDelieveryType;
                if (model.SelectedElectronicDelieveryType == "E")
                {
                    McsMiscellaneousDto.ElecDelDetail = model.EmailId;
                }
                else
                    if (model.SelectedElectronicDelieveryType == "P")
                    {
                        McsMiscellaneousDto.ElecDelDetail = model.Printer;
                    }
                McsMiscellaneousFeeDto McsMiscellaneousFeeDto = new McsMiscellaneousFeeDto();
                McsMiscellaneousFeeDto.AccountNbr = Convert.ToInt32(model.CustomerNbr);
                McsMiscellaneousFeeDto.CreateTs = System.DateTime.Now;
                McsMiscellaneousFeeDto.CreateUserid = webContext.UserId;
                McsMiscellaneousFeeDto.LastUpdTs = System.DateTime.Now;
                McsMiscellaneousFeeDto.LastUpdUserid = webContext.UserId;
                McsMiscellaneousFeeDto.OfficeId = webContext.OfficeId;

                if (model.commentsVM1 != null)
                    comentList = model.commentsVM1.getCommentList();

                appErrors = _MiscellaneousFeeCommandService.insertMiscelleneousfeeDetails(McsMiscellaneousDto, McsMiscellaneousFeeDto, model.ToMiscellaneousFeeVo(), entInvoiceDto, comentList, sessionContext);
            }
            else
            {
                McsMiscellaneousDto = _MiscellaneousFeeQueryService.getMcsMiscellaneousDto(webContext.AccountNumber.ToString(), webContext.Invoicenumber.ToString(),webContext.SessionNbr.ToString());
            }
            appErrors = _paymentCommandService.initPayment(PayButton.CASH, ref actVerify, McsMiscellaneousDto.InvoiceNbr, mvSrvcTransFeeDto, ref invnbr, model.ToMiscellaneousFeeVo(), sessionContext);   // CASH: the counter's cart (the fee's overload makes one only for cash or check; None made none)
            if (model.SelectedElectronicDelieveryType == "P")
            {
                _EntGenerateReport.ElectronicDeliveryType = model.SelectedElectronicDelieveryType;
                _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
            }
            #region Generate Report
            var ReceiptPapersList = _EntGenerateReport.generateMiscellaneousFeeInvoice(McsMiscellaneousDto, comentList, webContext.ToSessionContext());
            if (model.SelectedElectronicDelieveryType == "D")
            {
                appErrors = _CoreUtil.ShowOrPrintReport(ReceiptPapersList, AppResources.lblMiscellaneousFeeReport, "D", Constants.UtilSettings.AppUrl, out script, webContext);
                webContext.FromSessionContextVO(sessionContext);
                ViewBag.JavaScript = script;
            }
            else
                if (model.SelectedElectronicDelieveryType == "E")
                {
                    EmailVo template = new EmailVo();
                    template.Subject = AppResources.lblReprintMiscellaneous;
                    string Template = EmailTemplateTxt.Template;
                    template.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                    infomessages = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string>() { ReceiptPapersList }, template, model.EmailId, Template, "Email", null);
                }
                else if (model.SelectedElectronicDelieveryType == "P")
                {
                    if (model.Printer != null)
                    {
                        printerMessage = _EntGenerateReport.Message;
                        infomessages.addAppError(new AppError(printerMessage, false));
                    }
                    else
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY67)));
                    }
                }
            #endregion
            TempData["JavaScript"] = script;
            if (!appErrors.isErrorFound())
            {
                webContext.AccountNumber = Convert.ToInt32(model.CustomerNbr);
                webContext.RegistrantName = model.LegalName.Trim();
                webContext.DbaName = model.DBA;
                // The session keys setConfirm, InvNbr and Can are for the payment page. InvNbr is
                // read from entInvoiceDto after the insert service has been given it.
                if (isProceed)
                {
                    session.Set<string>("setConfirm", "Y");
                    session.Set<int>("InvNbr", entInvoiceDto.getInvoiceNo());
                    session.Set<int?>("Can", model.CustomerNbr);
                    string temp = getDeliveryDetails(model);
                    if (temp != null && !temp.Trim().Equals(""))
                    {
                        session.Set<string>(SessionKeys.DELIVERY_DETAILS, temp);
                    }
                    // IsDirectPayment "Y" together with CartId tells the cart payment page to pay
                    // this invoice directly, and the account is reset from the posted model.
                    webContext.IsDirectPayment = "Y";
                    webContext.CartId = invnbr;   // the cart initPayment put the invoice in: the cart page's direct payment falls back on it
                    webContext.AccountNumber = StringUtil.ConvertToInt(model.CustomerNbr);
                    // IrpMessage is reset first, so a delivery type other than D, E or P, or an
                    // email or printer run with no info message, reaches the payment page with no
                    // message.
                    webContext.IrpMessage = null;
                    if (model.SelectedElectronicDelieveryType == "D")
                    {
                        webContext.IrpMessage = Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1239, AppResources.lblMiscellaneousFeeInvoiceReport).getMessage();
                    }
                    else if (model.SelectedElectronicDelieveryType == "E")
                    {
                        // For email and printer deliveries, the first info message returned by the
                        // correspondence service or set from the printer becomes the message on
                        // the payment page.
                        if (infomessages.IrpError != null && infomessages.IrpError.Count() > 0)
                            webContext.IrpMessage = infomessages.IrpError[0].Message;
                    }
                    else if (model.SelectedElectronicDelieveryType == "P")
                    {
                        if (infomessages.IrpError != null && infomessages.IrpError.Count() > 0)
                            webContext.IrpMessage = infomessages.IrpError[0].Message;
                    }
                    actionresult = RedirectToAction("ProcessRequest", "CartPayment", new { displayPage = ControllerConstants.DisplayPage.CSHR_CART_PAYMENT });
                }
                else
                {
                    // The message is queued in webContext.AppErrors with its flag set to false,
                    // carrying the number initPayment returned in invnbr, so the page after Quit
                    // shows it.
                    webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY53, invnbr.ToString()).getMessage(), false));
                    actionresult = Quit();
                }
            }
            else
            {
                actionresult = View(ControllerConstants.DisplayPage.MISC_FEE_DETAIL_VIEW.ToString(), model);
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            return actionresult;
        }
        /// <summary>
        /// Builds the new invoice: account from webContext.AccountNumber, status "I", batch flag
        /// "N", program area "ENT", and a program text such as "AC#:12345;MISCELLANEOUS FEE" for
        /// account 12345. Amounts are summed from the posted FeeAmount values, not recomputed from
        /// quantity and fee.
        /// </summary>
        private EntInvoiceDto setEntInvoiceDto(WebSessionContext webContext, MiscellaneousFeeVM model)
        {
            EntInvoiceDto entInvoiceDto = new EntInvoiceDto();
            entInvoiceDto.setAccountNo(webContext.AccountNumber);
            entInvoiceDto.setInvoiceStatus("I");
            entInvoiceDto.setBatchFlg("N");
            entInvoiceDto.setProgramArea("ENT");
            entInvoiceDto.setProgramTxn("AC#:" + model.CustomerNbr.ToString() + ";MISCELLANEOUS FEE");
            entInvoiceDto.setInvoiceDt(model.invoicedate);
            entInvoiceDto.setLastUpdTs(DateTime.Now);
            entInvoiceDto.setLastUpdUserId(webContext.UserId);
            entInvoiceDto.OfficeId = webContext.OfficeId;
            entInvoiceDto.WorkStationId = webContext.WorkstationId;
            foreach (MiscellaneousFeeVM.FeeDetailRow li in model.FeeDetailRows)
            {

                // Each row adds its amount to both the amount due and the original amount, in CAD
                // or USD depending on IsCanadianJurisdiction. For example, rows of 70.00 and 30.00
                // give 100.00 in both fields of the chosen currency.
                if (UtilityStandardConstants.IsCanadianJurisdiction)
                {
                    entInvoiceDto.InvoiceAmtDueCad += li.FeeAmount;
                    entInvoiceDto.OriginalInvoiceAmtCad += li.FeeAmount;
                }
                else
                {
                    entInvoiceDto.InvoiceAmtDueUsd += li.FeeAmount;
                    entInvoiceDto.OriginalInvoiceAmtUsd += li.FeeAmount;
                }

            }
            return entInvoiceDto;
        }
        private string getDeliveryDetails(MiscellaneousFeeVM model)
        {
            string temp = "";
            return temp;
        }
        /// <summary>
        /// Cancels the escrow payment for the current session, using the older service transaction
        /// id looked up from the session number and the invoice in webContext.
        /// </summary>
        [NonAction()]
        private ActionResult MiscellaneousFeeDetailView_Cancel(MiscellaneousFeeVM model)
        {
            AppErrors appErrors = new AppErrors();

            int serviceNbr = Convert.ToInt32(_TransLogQueryService.getOldServiceTransId(webContext.SessionNbr));
            appErrors = _paymentCommandService.cancelPaymentForEscrow(
                 webContext.SessionNbr, serviceNbr, webContext.UserId,
                 webContext.WorkstationId, webContext.Invoicenumber,
                 webContext.UserLanguagePref, webContext.IPAddress, "", webContext.OfficeId, false, true,
                 webContext.ToSessionContext());
            // On success, the GEN1062 text becomes IrpMessage, the side menu is set to
            // "SERVICES####2" (the two values joined by four hashes), and the user leaves through
            // Quit. On failure, the errors are shown in the CSHL_CART view with this model.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1062));
                webContext.IrpMessage = Constants.AppUtil.extractString(Constants.AppUtil.extractMessagesNonOverridable(appErrors));
                webContext.ActiveSideMenu = string.Format("{0}####{1}", "SERVICES", 2);
                return Quit();
            }
            else
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                return View(ControllerConstants.DisplayPage.CSHL_CART.ToString(), model);
            }
        }

        /// <summary>
        /// Fills the review page from a saved invoice. It takes the client from the caller, the
        /// invoice from webContext.Invoicenumber, and the header and fee records from the invoice's
        /// account, invoice and session numbers. The returned list never has entries added to it.
        /// </summary>
        private AppErrors fillMiscellaneousFeeDetailView(MiscellaneousFeeVM model, EntClientDto entClientdto)
        {
            ModelState.Clear();
            AppErrors retVal = new AppErrors();
            model.CustomerNbr = entClientdto.can;
            model.LegalName = entClientdto.bussClient.BussName;
            model.DBA = entClientdto.bussClient.dbaName;
            EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(StringUtil.ConvertToInt(webContext.Invoicenumber));
            EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(model.CustomerNbr));

            List<CommentDtoVO> commentDtoList = _CommentQueryService.getCommentDtosForMISCELLANEOUS(webContext.ToSessionContext(), StringUtil.ConvertToInt(webContext.Invoicenumber), "MISFEE", -1);
            // Users who are not internal see only the comments they last updated and those with
            // AccessLevel "P". Every remaining comment is then marked editable.
            if (!webContext.IsInternal)
                commentDtoList = commentDtoList.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
            commentDtoList.ForEach(a => a.EditableComment = true);
            model.commentsVM1 = new CommentsVM()
            {
                editComment = new CommentsModel { commentType = "CLIENT" },
                CommentList = new List<CommentsModel>(),

            };
            model.commentsVM1.CommentList = model.commentsVM1.SetCommentList(commentDtoList);
            // The header lookup needs the invoice's own number and session number, so without an
            // invoice there is no header and the dates and delivery settings keep their defaults.
            McsMiscellaneousDto mcsMiscellaneousDto = entInvoiceDto != null ? _MiscellaneousFeeQueryService.getMcsMiscellaneousDto(model.CustomerNbr.ToString(), entInvoiceDto.InvoiceNo.ToString(),entInvoiceDto.SessionNbr.ToString()) : null;
            if (entInvoiceDto != null)
            {
                model.LegalName = entClientDto.bussClient.BussName;
                model.DBA = entClientDto.bussClient.dbaName;
                model.invoicedate = entInvoiceDto.InvoiceDt;

            }

            if (mcsMiscellaneousDto != null)
            {
                model.receiptdate = mcsMiscellaneousDto.ReceiptDate;
                model.TransactionDate = mcsMiscellaneousDto.CreateTs;
                // The delivery type is copied in every branch. An email address or printer name is
                // copied only for "E" or "P" (case ignored).
                if (StringUtil.equalsIgnoreCase(mcsMiscellaneousDto.ElecDelType, "E"))
                {
                    model.SelectedElectronicDelieveryType = mcsMiscellaneousDto.ElecDelType;
                    model.EmailId = mcsMiscellaneousDto.ElecDelDetail;
                }
                else if (StringUtil.equalsIgnoreCase(mcsMiscellaneousDto.ElecDelType, "P"))
                {
                    model.SelectedElectronicDelieveryType = mcsMiscellaneousDto.ElecDelType;
                    model.Printer = mcsMiscellaneousDto.ElecDelDetail;
                }
                else
                {
                    model.SelectedElectronicDelieveryType = mcsMiscellaneousDto.ElecDelType;
                }
            }
            model.FeeDetailRows = new List<MiscellaneousFeeVM.FeeDetailRow>();
            List<CdSrvcFeeTypeDto> feesToDisplay = _CodeTableQueryService.getCdSrvcFeeTypeDtoList();
            feesToDisplay = feesToDisplay.Where(a => StringUtil.contains(a.ApplicationType, "M")).OrderBy(a => a.FeeGlCd).ToList();
            if (feesToDisplay != null)
            {
                model.FeeDetailRows = convertToFeeDetailsforview(feesToDisplay);
            }
            // Each fee type row is filled from its stored fee record, found by account, session
            // and fee code, with one service call per row. A fee type without a record shows zeros
            // written as "0".
            foreach (MiscellaneousFeeVM.FeeDetailRow li in model.FeeDetailRows)
            {
                McsMiscellaneousFeeDto mcsMiscellaneousFeeDto = entInvoiceDto != null ? _MiscellaneousFeeQueryService.getMcsMiscellaneousFeeForInquiryDto(model.CustomerNbr.ToString(), entInvoiceDto.SessionNbr.ToString(), li.FeeCode) : null;
                if (mcsMiscellaneousFeeDto != null)
                {
                    li.SrvfeeAmt = mcsMiscellaneousFeeDto.SrvcFeeAmt.ToString();
                    li.Quntity = mcsMiscellaneousFeeDto.Quantity.ToString();
                    li.FeeAmount = mcsMiscellaneousFeeDto.FeeAMT;
                    li.Adjustment = mcsMiscellaneousFeeDto.ADJUSTMENT.ToString();
                }
                else
                {
                    li.SrvfeeAmt = "0";
                    li.Quntity = "0";
                    li.FeeAmount = 0.00M;
                    li.Adjustment ="0";
                }
               
            }
                // Only the cancel button is set visible here, so the review page loaded from a
                // saved invoice offers cancellation.
                model.VisiblePropDictionary = new Dictionary<string, Boolean> { { Buttons.cancel.ToString(), true } };
            bindElecronicDelieveryDdl(model);

            return retVal;
        }
        #endregion
        #endregion Miscellaneous Fee

        #region Miscellaneousfee_Inquirysearch
        /// <summary>
        /// The inquiry search page: quit returns at once, and refresh redirects, which resets every
        /// field.
        /// </summary>
        private ActionResult HandleMiscellaneousFeeInquirySearch(IFormCollection incommingFormCollection)
        {
            MiscellaneousFeeInquiryVM model = new MiscellaneousFeeInquiryVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.proceed:
                        actionResult = MiscellaneousFeeInquirySearch_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.quit:
                        return Quit();
                    case Buttons.refresh:
                        actionResult = MiscellaneousFeeInquirySearch_Refresh(model);
                        break;
                }
                return actionResult;
            }
            else
            {
                actionResult = MiscellaneousFeeInquirySerch(model);
                return actionResult;
            }
        }

        private ActionResult MiscellaneousFeeInquirySearch_Refresh(MiscellaneousFeeInquiryVM model)
        {
            return RedirectToAction("ProcessRequest", ControllerName, new { displayPage = ControllerConstants.DisplayPage.MISCELLANEOUS_FEE_INQUIRY_SEARCH.ToString() });
        }

        /// <summary>
        /// Validates the inquiry criteria and re-renders the inquiry search page; the results grid
        /// is filled separately by getDataList. isDisplayCustGrid starts true and is turned off on
        /// the error paths.
        /// </summary>
        [NonAction()]
        public ActionResult MiscellaneousFeeInquirySearch_Proceed(MiscellaneousFeeInquiryVM model, IFormCollection formCollection)
        {
            ActionResult actionresult = null;
            ModelState.Clear();
            AppErrors appErrors = new AppErrors();

            // Just default the value to true
            model.isDisplayCustGrid = true;

            List<string> disable = new List<string>();
            model.RequiredProps = null;
            // The caller checks ModelState.IsValid right after this call, so the errors this
            // validator adds to ModelState decide whether the account lookup runs.
            CustomValidator1_ServerValidate(model);
            if (ModelState.IsValid)
            {
                // A null account prints as an empty string, so the client checks run only when an
                // account number was entered. A search by dates alone skips them.
                if (model.CustomerNbr.ToString() != "")
                {
                    EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(model.CustomerNbr));
                    if (entClientDto == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1003));
                    }
                    else
                    {
                        // Applies the same web pro logic, client type "S" and account lock checks
                        // as the fee search, but not the status or NSF checks, and stores the
                        // account and IrpFunction in webContext.
                        appErrors.addAppErrors(_utilityQueryService.getWebProLogicForEnt(StringUtil.ConvertToInt(model.CustomerNbr), -1, -1, webContext.ToSessionContext(), false));
                        webContext.AccountNumber = StringUtil.ConvertToInt(model.CustomerNbr);
                        webContext.IrpFunction = "MISCELLANEOUS FEE";
                        var Account = _searchVehForPermitQuery.fetchAccount(StringUtil.ConvertToInt(model.CustomerNbr));
                        if (StringUtil.equalsIgnoreCase(entClientDto.getClientType(), "S"))
                        {
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPACC30), entClientDto.can.ToString())));
                        }
                        if (Account != null && StringUtil.equalsIgnoreCase(Account.AcLockF, "Y"))
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTPERMIT17")));
                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                            return View(ControllerConstants.DisplayPage.MISCELLANEOUS_FEE_INQUIRY_SEARCH.ToString(), model);
                        }
                        actionresult = View(ControllerConstants.DisplayPage.MISCELLANEOUS_FEE_INQUIRY_SEARCH.ToString(), model);
                    }
                }

            }
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                model.isDisplayCustGrid = false;
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            model.setRequiredProps(disable);
            actionresult = View(ControllerConstants.DisplayPage.MISCELLANEOUS_FEE_INQUIRY_SEARCH.ToString(), model);
            return actionresult;
        }

       /// <summary>
       /// Inquiry rules: at least one criterion; both transaction dates or neither (ENTCASH17); no
       /// zero account (GEN2001). Only when these pass, a from date after the to date raises
       /// ENTMSF006, ignoring DateTime.MinValue; for example, from the 5th to the 3rd fails.
       /// </summary>
       protected void CustomValidator1_ServerValidate(MiscellaneousFeeInquiryVM model)
        {
            AppErrors appErrors = new AppErrors();
            if (model.CustomerNbr == null && model.invoicedate == null && model.TransactionFromDate == null && model.TransactionToDate == null)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1368));
            }
            if ((model.TransactionFromDate == null && model.TransactionToDate != null) || (model.TransactionFromDate != null && model.TransactionToDate == null))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH17"));
            }
            if (model.CustomerNbr != null && Convert.ToInt32(model.CustomerNbr) == 0)
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2001"), AppResources.lblCustomerNo));
            }
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                if (model.TransactionFromDate != null && model.TransactionFromDate != DateTime.MinValue && model.TransactionToDate != null && model.TransactionToDate != DateTime.MinValue && model.TransactionFromDate > model.TransactionToDate)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTMSF006"));
                }
            }
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                model.isDisplayCustGrid = false;
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
        }

        /// <summary>
        /// JSON endpoint for the inquiry grid in DataTables format. The searched account is the
        /// posted AccountNo field, and the invoice and transaction dates are used only when their
        /// form fields are not empty.
        /// </summary>
        public ActionResult getDataList(JQueryDataTableParamModel param)
        {
            MiscellaneousFeeInquiryVM model = new MiscellaneousFeeInquiryVM();
            TryUpdateModelAsync(model).Wait();
            model.CustomerNbr = webContext.AccountNumber;
            if (model.CustomerNbr == null)
            {
                model.CustomerNbr = -1;
            }

            if (!StringUtil.isEmpty(Request.Form["InvoiceDate"].ToString()))
            {
                model.invoicedate = StringUtil.ConvertToDateTime(Request.Form["InvoiceDate"].ToString());
            }
            model.CustomerNbr = StringUtil.ConvertToInt(Request.Form["AccountNo"].ToString());

            if (!StringUtil.isEmpty(Request.Form["FromDate"].ToString()))
            {
                model.TransactionFromDate = StringUtil.ConvertToDateTime(Request.Form["FromDate"].ToString());
            }
            if (!StringUtil.isEmpty(Request.Form["ToDate"].ToString()))
            {
                model.TransactionToDate = StringUtil.ConvertToDateTime(Request.Form["ToDate"].ToString());
            }
            int blockSize = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
            int totalCount = -1;
            SortDirection vSortDirection = SortDirection.Ascending;
            string[] sortExpression = new string[] {
                "INVOICE_NBR",
                "INVOICE_ADJ_AMT_USD",
                "INVOICE_DT",
                "CAN",
                "CREATE_TS" };
            // getSortExpressionsForDataTable picks SortField and the direction from the request,
            // using the column names in the array above.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortExpression, out string SortField, out vSortDirection);
            // The page number is iDisplayStart divided by BlockSize, plus one. For example, a
            // start of 40 with a block size of 20 asks for page 3.
            DataSet dataSet = searchDataDto
           (StringUtil.ConvertToInt(model.CustomerNbr), StringUtil.ConvertToDateTime(model.invoicedate), StringUtil.ConvertToDateTime(model.TransactionFromDate),
                   StringUtil.ConvertToDateTime(model.TransactionToDate),
                   SortField, vSortDirection, param.iDisplayStart / Constants.UtilSettings.BlockSize + 1, blockSize, ref totalCount);

            if (dataSet != null)
            {
                model.isDisplayCustGrid = true;
            }
            else
            {
                model.isDisplayCustGrid = false;
            }
            // Each row gives an empty first cell, the account, invoice number, USD amount due
            // formatted with FEES_DISPLAY_FORMAT, invoice date and creation date, in the column
            // order the grid expects.
            var data = dataSet.Tables[0].AsEnumerable().Select(x => new object[]
            {
                "",
              x.Field<object>("CAN").ToString(),
              x.Field<object>("INVOICE_NBR"),
                 Convert.ToDecimal(x.Field<object>("INVOICE_AMT_DUE_USD")).ToString(FEES_DISPLAY_FORMAT), 
              StringUtil.DateToString(StringUtil.ConvertToDateTime(x.Field<object>("INVOICE_DT"))),
               StringUtil.DateToString(StringUtil.ConvertToDateTime(x.Field<object>("CREATE_TS"))),
            });

            // bPaging is true only when the total count is above CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = data,
                bPaging = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });

        }
        /// <summary>
        /// An account of -1 skips the query and returns null; any other value is passed through
        /// with the dates, sort, page number and page size.
        /// </summary>
        private DataSet searchDataDto(int accountNo, DateTime invoicedate,DateTime fromdate,DateTime todate, string sortExpression, SortDirection sortDirection, int currentindex, int count, ref int totalCount)
        {
            DataSet DataSet = null;
            if (accountNo != -1)
            {
                DataSet = _EntInvoiceQueryService.fetchEntInvoiceforMiscellaneousfee(accountNo, invoicedate, fromdate,todate, sortExpression, sortDirection, currentindex, count, ref totalCount);
            }
            return DataSet;
        }

        #endregion

        #region MiscellaneoseFee_Inquiry
        /// <summary>
        /// The first inquiry visit has no required fields. Pending webContext messages move into
        /// the shared appErrors field and are cleared, but this method does not put them into
        /// ModelState.
        /// </summary>
        [NonAction()]
        public ActionResult MiscellaneousFeeInquirySerch(MiscellaneousFeeInquiryVM model)
        {
            logger.debug(@"Entering in MiscellaneousFeeInquirySerch()");
            ModelState.Clear();
            List<string> disable = new List<string>();
            model.RequiredProps = null;
            model.setRequiredProps(disable);
            appErrors.addAppErrors(webContext.AppErrors.Get());
            webContext.AppErrors.Clear();
            logger.debug(@"Ending MiscellaneousFeeInquirySerch()");
            return View(ControllerConstants.DisplayPage.MISCELLANEOUS_FEE_INQUIRY_SEARCH.ToString(), model);
        }

        /// <summary>
        /// Reads Accno and Invoiceid from the query string before binding, so posted or routed
        /// values with the same names can replace them. When either is blank, the handler returns
        /// null.
        /// </summary>
        [NonAction()]
        private ActionResult HandleMiscellaneousInquiryView(IFormCollection incomingFormCollection)
        {
            logger.debug(@"Entering in HandleMiscellaneousInquiryView()");
            ModelState.Clear();
            MiscellaneousFeeInquiryVM model = new MiscellaneousFeeInquiryVM();
            ActionResult actionResult = null;
            var AccNo = Constants.AppUtil.getQueryStringValue("Accno");
            var invoiceId = Constants.AppUtil.getQueryStringValue("Invoiceid");
            model.CustomerNbr = StringUtil.ConvertToInt(AccNo);
            model.Invoiceno = invoiceId;
            TryUpdateModelAsync(model).Wait();
            if (StringUtil.isNotBlank(AccNo) && StringUtil.isNotBlank(invoiceId))
            {
                actionResult = MiscellaneousFeeInquiry(model);
            }
            logger.debug(@"Ending HandleMiscellaneousInquiryView()");
            return actionResult;
        }

        public ActionResult MiscellaneousFeeInquiry(MiscellaneousFeeInquiryVM model)
        {
            filMiscellaneousFeeInquiry(model);
            return View(ControllerConstants.DisplayPage.MISC_FEE_INQUIRY_DETAIL.ToString(), model);
        }

        /// <summary>
        /// Fills the inquiry detail like fillMiscellaneousFeeDetailView, but takes the invoice from
        /// model.Invoiceno. It also adds the session number, last update time and user, office, and
        /// the amount due in CAD or USD depending on IsCanadianJurisdiction.
        /// </summary>
        public void filMiscellaneousFeeInquiry(MiscellaneousFeeInquiryVM model)
        {
            bindElecronicDelieveryDdl(model);
            appErrors.addAppErrors(webContext.AppErrors.Get());
            webContext.AppErrors.Clear();
            EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(StringUtil.ConvertToInt(model.Invoiceno));
            EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(model.CustomerNbr));
            List<CommentDtoVO> commentDtoList = _CommentQueryService.getCommentDtosForMISCELLANEOUS(webContext.ToSessionContext(), StringUtil.ConvertToInt(model.Invoiceno), "MISFEE", -1);
            if (!webContext.IsInternal)
                commentDtoList = commentDtoList.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
            commentDtoList.ForEach(a => a.EditableComment = true);
            model.commentsVM1 = new CommentsVM()
            {
                editComment = new CommentsModel { commentType = "CLIENT" },
                CommentList = new List<CommentsModel>(),

            };
            model.commentsVM1.CommentList = model.commentsVM1.SetCommentList(commentDtoList);
            McsMiscellaneousDto mcsMiscellaneousDto = entInvoiceDto != null ? _MiscellaneousFeeQueryService.getMcsMiscellaneousDto(model.CustomerNbr.ToString(), entInvoiceDto.InvoiceNo.ToString(),entInvoiceDto.SessionNbr.ToString()) : null;
            if (entInvoiceDto != null)
            {
                model.Sessionno = entInvoiceDto.SessionNbr.ToString();
                // The name fields are read from the client looked up by model.CustomerNbr, so a
                // found invoice needs a found client here.
                model.LegalName = entClientDto.bussClient.BussName;
                model.DBA = entClientDto.bussClient.dbaName;
                model.lastupdatets = entInvoiceDto.LastUpdTs.ToString();
                model.lastupfateuserid = entInvoiceDto.LastUpdUserId;
                model.officeid = entInvoiceDto.OfficeId;
                model.InvoiceAmt = UtilityStandardConstants.IsCanadianJurisdiction ? entInvoiceDto.InvoiceAmtDueCad.ToString() : entInvoiceDto.InvoiceAmtDueUsd.ToString();
                model.invoicedate = entInvoiceDto.InvoiceDt;

            }

            if (mcsMiscellaneousDto != null)
            {
                model.receiptdate = mcsMiscellaneousDto.ReceiptDate;
                model.TransactionDate = mcsMiscellaneousDto.CreateTs;
                if (StringUtil.equalsIgnoreCase(mcsMiscellaneousDto.ElecDelType, "E"))
                {
                    model.SelectedElectronicDelieveryType = mcsMiscellaneousDto.ElecDelType;
                    model.EmailId = mcsMiscellaneousDto.ElecDelDetail;
                }
                else if (StringUtil.equalsIgnoreCase(mcsMiscellaneousDto.ElecDelType, "P"))
                {
                    model.SelectedElectronicDelieveryType = mcsMiscellaneousDto.ElecDelType;
                    model.Printer = mcsMiscellaneousDto.ElecDelDetail;
                }
                else
                {
                    model.SelectedElectronicDelieveryType = mcsMiscellaneousDto.ElecDelType;
                }
            }
            model.FeeDetailRows = new List<MiscellaneousFeeInquiryVM.FeeDetailRow>();
            List<CdSrvcFeeTypeDto> feesToDisplay = _CodeTableQueryService.getCdSrvcFeeTypeDtoList();
            feesToDisplay = feesToDisplay.Where(a => StringUtil.contains(a.ApplicationType, "M")).OrderBy(a => a.FeeGlCd).ToList();
            if (feesToDisplay != null)
            {
                model.FeeDetailRows = convertToFeeDetailsforinquiry(feesToDisplay);
            }
            // Only rows with a stored fee record get values, assigned without conversion. Rows
            // without one keep the defaults from convertToFeeDetailsforinquiry, with a zero amount
            // and the other values unset.
            foreach (MiscellaneousFeeInquiryVM.FeeDetailRow li in model.FeeDetailRows)
            {
                McsMiscellaneousFeeDto mcsMiscellaneousFeeDto = entInvoiceDto != null ? _MiscellaneousFeeQueryService.getMcsMiscellaneousFeeForInquiryDto(model.CustomerNbr.ToString(), entInvoiceDto.SessionNbr.ToString(), li.FeeCode) : null;
                if (mcsMiscellaneousFeeDto != null)
                {
                    li.SrvfeeAmt = mcsMiscellaneousFeeDto.SrvcFeeAmt;
                    li.Quntity = mcsMiscellaneousFeeDto.Quantity;
                    li.FeeAmount = mcsMiscellaneousFeeDto.FeeAMT;
                    li.Adjustment = mcsMiscellaneousFeeDto.ADJUSTMENT;
                }
            }
        }
        /// <summary>
        /// Unlike convertToFeeDetails, these builders leave the unit fee unset, because the inquiry
        /// and review pages take it from the stored fee records.
        /// </summary>
        private List<MiscellaneousFeeInquiryVM.FeeDetailRow> convertToFeeDetailsforinquiry(List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos)
        {
            var feeDetails = new List<MiscellaneousFeeInquiryVM.FeeDetailRow>();
            foreach (CdSrvcFeeTypeDto cdsrvc in cdSrvcFeeTypeDtos)
            {
                MiscellaneousFeeInquiryVM.FeeDetailRow feeDetail = new MiscellaneousFeeInquiryVM.FeeDetailRow();
                feeDetail.FeeCode = cdsrvc.SrvcFeeType;
                feeDetail.FeeAmount = 0.00M;
                feeDetail.FeeDescription = cdsrvc.CdDesc;
                feeDetail.GlCode = cdsrvc.FeeGlCd;
                feeDetails.Add(feeDetail);
            }
            return feeDetails;
        }
        private List<MiscellaneousFeeVM.FeeDetailRow> convertToFeeDetailsforview(List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos)
        {
            var feeDetails = new List<MiscellaneousFeeVM.FeeDetailRow>();
            foreach (CdSrvcFeeTypeDto cdsrvc in cdSrvcFeeTypeDtos)
            {
                MiscellaneousFeeVM.FeeDetailRow feeDetail = new MiscellaneousFeeVM.FeeDetailRow();
                feeDetail.FeeCode = cdsrvc.SrvcFeeType;
                feeDetail.FeeAmount = 0.00M;
                feeDetail.FeeDescription = cdsrvc.CdDesc;
                feeDetail.GlCode = cdsrvc.FeeGlCd;
                feeDetails.Add(feeDetail);
            }
            return feeDetails;
        }
        private void bindElecronicDelieveryDdl(MiscellaneousFeeInquiryVM model)
        {
            Dictionary<string, string> allDeliveryType = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            allDeliveryType = allDeliveryType.Where(a => !StringUtil.equalsIgnoreCaseOr(a.Key, new string[] { "X", "C" })).ToDictionary(a => a.Key, a => a.Value);
            model.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(allDeliveryType, false, "D").ToSelectListItems();
        }
        #endregion Miscellaneousfee_Inquiry

        #region Miscellaneous_WorkInProgress
        /// <summary>
        /// Entry point for All Miscellaneous Fee Actions
        /// </summary>
        /// <returns></returns>
        [NonAction()]
        private ActionResult HandleWorkInProgress(IFormCollection incommingFormCollection)
        {
            // Binds the WIP search model. After any button or first visit, it passes the result's
            // model name to DoWebProLogicForIrpOO. A button name not in the switch leaves the
            // result null.
            MiscellaneousFeeSearchVM model = new MiscellaneousFeeSearchVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.proceed:
                        actionResult = WIPMISCSearch_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.refresh:
                        actionResult = WIP_btnRefresh();
                        break;
                    case Buttons.quit:
                        actionResult = Quit();
                        break;
                    case Buttons.gridSelect:
                        actionResult = WIP_GridSelect(model);
                        break;
                }
            }
            else
            {
                actionResult = WIPPageload(model);
            }

            //Need this for IRP Online Offline
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;
        }

        /// <summary>
        /// Starts the WIP page with no required or disabled fields. When IrpFunction is
        /// "FORWARD_TO_ENT_PMT_WIP_FROM_USER_DASHBOARD", the account is prefilled from
        /// PermitAccountNo and IrpFunction is set to "WIP", so the prefill happens once.
        /// </summary>
        [NonAction()]
        private ActionResult WIPPageload(MiscellaneousFeeSearchVM mdlWip)
        {
            ModelState.Clear();
            ActionResult actionResult = null;

            List<string> disableCollection = new List<string>();
            List<string> requireCollection = new List<string>();
            mdlWip.setRequiredProps(requireCollection);
            mdlWip.setDisableProp(disableCollection);

            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "FORWARD_TO_ENT_PMT_WIP_FROM_USER_DASHBOARD"))
            {
                int AccountNo = webContext.PermitAccountNo;
                mdlWip.CustomerNbr = AccountNo;
                webContext.IrpFunction = "WIP";
                actionResult = View(ControllerConstants.DisplayPage.MISC_FEE_WIP.ToString(), mdlWip);
            }
            else
                actionResult = View(ControllerConstants.DisplayPage.MISC_FEE_WIP.ToString(), mdlWip);
            return actionResult;
        }

        /// <summary>
        /// Searches work in progress. A single match opens that invoice at once through goToPage;
        /// zero or several matches turn on the WIP grid, which FillWIPMiscellaneousGrid then fills.
        /// </summary>
        [NonAction()]
        private ActionResult WIPMISCSearch_Proceed(MiscellaneousFeeSearchVM mdlWip, IFormCollection incomingformcollection)
        {

            logger.debug(@"Starting WIPMISCSearch_Proceed()");
            if (ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                DataSet DataSet = null;
                // Blank numbers become -1. The search uses a day count of 1, newest invoice first,
                // and a block size of -1.
                int accountNo = mdlWip.CustomerNbr.GetValueOrDefault(-1);
                int invoiceNo = mdlWip.InvoiceNo.GetValueOrDefault(-1);
                var inDayNo = 1;
                string sortExpression = "INVOICE_NBR";
                SortDirection sortDirection = SortDirection.Descending;
                // Atleast any one of key column must 
                if (StringUtil.isBlank(mdlWip.CustomerNbr.ToString()) && StringUtil.isBlank(mdlWip.InvoiceNo.ToString()))
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1001));
                }
                // An account of 0 raises GEN05 with the 1 to 999999999 range. A blank account is
                // -1 here and skips the lookup, so an invoice-only search needs no client.
                if (accountNo == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblAccountNo, "1", "999999999" }));
                }
                else
                {
                    if (StringUtil.isNotBlank(mdlWip.CustomerNbr.ToString()))
                    {
                        EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(mdlWip.CustomerNbr));
                        if (entClientDto == null)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1003));
                        }
                    }
                }

                int totalCount = -1;
                int blockSize = -1;

                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    DataSet = _MiscellaneousFeeQueryService.searchMiscelleneousFeeDetailsForWIP(accountNo, invoiceNo, inDayNo, sortExpression, sortDirection, blockSize, webContext.IsInternal, ref totalCount);
                    var dataSetCount = DataSet.Tables[0].Rows.Count;
                    if (dataSetCount != 0)
                    {
                        if (dataSetCount == 1)
                        {
                            // The single row's account, session and invoice numbers are passed to
                            // goToPage, and the invoice number is also stored in
                            // webContext.Invoicenumber, which the review page reads later.
                            var accountNbr = DataSet.Tables[0].Rows[0]["ACCOUNT_NBR"].ToString();
                            var sessionNbr = DataSet.Tables[0].Rows[0]["SESSION_NBR"].ToString();
                            var invoicenumber = DataSet.Tables[0].Rows[0]["INVOICE_NBR"].ToString();
                            webContext.Invoicenumber = StringUtil.ConvertToInt(invoicenumber);
                            return goToPage(accountNbr, sessionNbr, invoicenumber, mdlWip);
                        }
                        else
                        {
                            if (dataSetCount > 1)
                            {
                                mdlWip.isDisplayWIPGrid = true;
                            }
                        }
                    }
                    else
                    {
                        mdlWip.isDisplayWIPGrid = true;
                    }
                }
                else
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            logger.debug(@"Ending WIPMISCSearch_Proceed()");
            return View(ControllerConstants.DisplayPage.MISC_FEE_WIP.ToString(), mdlWip);
        }
        [NonAction()]
        public ActionResult WIP_btnRefresh()
        {
            var mdlWip = new MiscellaneousFeeSearchVM();
            ModelState.Clear();
            return WIPPageload(mdlWip);
        }

        /// <summary>
        /// Splits the grid argument on CmndStrSep into account, invoice and session. That order
        /// matches the order FillWIPMiscellaneousGrid joins them before passing them to
        /// getZenleVikForUrl. When no grid argument was bound, empty strings are passed on.
        /// </summary>
        private ActionResult WIP_GridSelect(MiscellaneousFeeSearchVM mdlWip)
        {
            this.ModelState.Clear();
            string accountNbr = string.Empty;
            string sessionNo = string.Empty;
            string invoiceNo = string.Empty;
            if (mdlWip.grid_argument != null)
            {
                string[] decriptedGridArgValue = _ServiceUtil.getCelticDecrypted(this.Request.Form["grid_argument"]).ToString().Split(Constants.CmndStrSep);
                if (decriptedGridArgValue.Count() != 0)
                {
                    accountNbr = decriptedGridArgValue[0].ToString();
                    invoiceNo = decriptedGridArgValue[1].ToString();
                    sessionNo = decriptedGridArgValue[2].ToString();
                }
            }
            mdlWip.isDisplayWIPGrid = true;
            return goToPage(accountNbr, sessionNo, invoiceNo, mdlWip);
        }

        /// <summary>
        /// Opens a WIP invoice. It refuses an invoice already in a cart payment for today
        /// (GENPAY01) or one held by another user. Internal users can override that hold after
        /// authentication; other users get GEN1244. Otherwise it redirects to the page goToModule
        /// returns.
        /// </summary>
        public ActionResult goToPage(string accountNbr, string sessionNo, string invoiceNo,Utility.Core.Models.MiscellaneousFee.MiscellaneousFeeSearchVM mdlWip)
        {
            McsMiscellaneousDto mcsMiscellaneousDto = _MiscellaneousFeeQueryService.getMcsMiscellaneousDto(accountNbr, invoiceNo,sessionNo);
            List<McsMiscellaneousFeeDto> McsMiscellaneousFeeDto = _MiscellaneousFeeQueryService.getMcsMiscellaneousFeeDtoList(accountNbr, invoiceNo,sessionNo);
            bool success = true;
            AppErrors mvAppErrors = new AppErrors();
            AppErrors infoMessages = new AppErrors();
            AppErrors overridableErrors = new AppErrors();

            if (Constants.AppUtil.extractErrors(mvAppErrors) == null)
            {
                DateTime systemDate = StringUtil.ConvertToDateTime(new DateTime?(System.DateTime.Now));
                MvCartInvPayDto currentcartinvoicepay = _CartQueryService.getMvCartInvPayDtobyInvIdforCurrentDt(StringUtil.ConvertToInt(invoiceNo), systemDate);
                if (currentcartinvoicepay != null)
                {
                    mvAppErrors.addAppError(Constants.UtilSettings.ErrorMessages("GENPAY01"));
                }
                string userIDName = string.Empty;
                if (_MiscellaneousFeeQueryService.IsCurrentSupplementActiveByOtherUser(webContext.ToSessionContext(), mcsMiscellaneousDto, ref userIDName))
                {
                    if (webContext.IsInternal)
                    {
                        // The override error carries the other user's id in the GEN1243 text.
                        // Because it is overridable, the override authenticator is shown instead
                        // of a plain error.
                        overridableErrors.addAppError(new AppError("SUPPLEMENT LOCKING OVERRIDE", string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1243), userIDName), true, true, webContext.IsInternal));
                    }
                    else
                    {
                        mvAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1244));
                    }
                }
            }

            if (Constants.AppUtil.extractOverridableErrors(overridableErrors) != null)
            {
                mdlWip.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                mdlWip.ShowOverrideAuthenticator = true;
                // The authenticator state is read from RouteData under "overrideAuthenticatorVM".
                // An authenticated override lets the open continue; otherwise the overridable
                // errors join mvAppErrors and the WIP page is shown again.
                OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                if (overrideAuthenticatorVM.IsAuthenticated)
                {
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(overridableErrors);
                    mdlWip.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    success = true;
                }
                else
                {
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(overridableErrors);
                    mdlWip.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    success = false;
                    mvAppErrors.addAppErrors(overridableErrors);
                }
            }
            // goToModule runs before the success check, so its copy of the session context into
            // webContext happens even when the override was refused.
            var item = goToModule(accountNbr, invoiceNo,sessionNo);
            if (success)
            {
                // Non-error messages are queued in webContext for the next page. If errors are
                // present, they go to ModelState instead, and the queue is cleared, so only this
                // page shows them.
                if (Constants.AppUtil.extractMessages(mvAppErrors) != null)
                {
                    webContext.AppErrors.AddAppErrors(mvAppErrors);
                }
                if (Constants.AppUtil.extractErrors(mvAppErrors) != null)
                {
                    _CoreUtil.setModelErrors(mvAppErrors, ModelState);
                    webContext.AppErrors.Clear();
                    webContext.SupplementDescHeader = AppResources.lblWorkInProgress;
                    return View(ControllerConstants.DisplayPage.MISC_FEE_WIP.ToString(), mdlWip);
                }
                else
                {
                    if (item != null)
                    {
                        webContext.Invoicenumber = StringUtil.ConvertToInt(invoiceNo);
                        if (UtilityStandardConstants.isSupplementlockingAllowed && McsMiscellaneousFeeDto != null && McsMiscellaneousFeeDto[0].SessionNbr > 0 && McsMiscellaneousFeeDto.Count > 0)
                        {
                            // With supplement locking allowed, the session activity for the fee's
                            // session is marked "A" with the current user, time, IP address as
                            // workstation, and office. If no activity exists, a new "MISC"
                            // activity is added for the account.
                            McsSessionActivityDto mcsSessionActivityDto = _mcsSessionActivityQueryService.getMcsSessionActivityDto(McsMiscellaneousFeeDto[0].SessionNbr);
                            if (mcsSessionActivityDto != null)
                            {
                                mcsSessionActivityDto.Status = "A";
                                mcsSessionActivityDto.LastUpdUserid = webContext.UserId;
                                mcsSessionActivityDto.LastUpdTs = DateTime.Now;
                                mcsSessionActivityDto.WorkstationId = webContext.IPAddress;
                                mcsSessionActivityDto.OfficeId = webContext.OfficeId;
                                _mcsSessionActivityCommandService.updateMcsSessionActivityDto(mcsSessionActivityDto);
                            }
                            else
                            {
                                this._mcsSessionActivityCommandService.addSessionActivity(StringUtil.ConvertToInt(accountNbr), "MISC", webContext.ToSessionContext());
                            }
                        }

                        return RedirectToAction("ProcessRequest", item.Item1, item.Item2);
                    }
                    else
                    {
                        return View(ControllerConstants.DisplayPage.MISC_FEE_WIP.ToString(), mdlWip);
                    }
                }
            }
            else
            {
                _CoreUtil.setModelErrors(mvAppErrors, ModelState);
                return View(ControllerConstants.DisplayPage.MISC_FEE_WIP.ToString(), mdlWip);
            }
        }
        #endregion ALL MISCELLANEOUS FEE WIP

        /// <summary>
        /// JSON endpoint that generates the invoice for the account, invoice and session in
        /// webContext, puts the report in webContext.CurrentData, and returns a popup script that
        /// opens the GEN_REPORT page of the General controller.
        /// </summary>
        public ActionResult RegInitPaymentInvoiceScript()
        {
            var invoicePapersList = new List<string>();
            string reportFileName = "Invoice_" + webContext.AccountNumber.ToString() + "." + webContext.FleetNumber.ToString()
                + "." + webContext.FleetExpCcYy.ToString() + "." + webContext.FleetExpMm.ToString()
                + "." + webContext.SupplementNbr.ToString() + "." + DateTime.Now.ToString("MM-dd-yyyy-hh-mm-ss-fff") + "." + webContext.UserId;
            reportFileName = Constants.AppUtil.getReportFileName(reportFileName, CredentialFileSuffix.PDF, webContext.UserId);
            List<CommentDtoVO> commentDtoList = _CommentQueryService.getCommentDtosForMISCELLANEOUS(webContext.ToSessionContext(), StringUtil.ConvertToInt(webContext.Invoicenumber), "MISFEE", -1);
            // The same comment visibility rule as the review page: users who are not internal see
            // only their own comments and those with AccessLevel "P".
            if (!webContext.IsInternal)
                commentDtoList = commentDtoList.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
            commentDtoList.ForEach(a => a.EditableComment = true);
            McsMiscellaneousDto McsMiscellaneousDto = _MiscellaneousFeeQueryService.getMcsMiscellaneousDto(webContext.AccountNumber.ToString(), webContext.Invoicenumber.ToString(),webContext.SessionNbr.ToString());
            #region Generate Report
            invoicePapersList.Add(_EntGenerateReport.generateMiscellaneousFeeInvoice(McsMiscellaneousDto, commentDtoList, webContext.ToSessionContext()));
            #endregion Generate Report

            if (invoicePapersList.Count == 1)
            {
                webContext.CurrentData = invoicePapersList[0];
            }


            string nextController = "General/ProcessRequest/" + ControllerConstants.DisplayPage.GEN_REPORT.ToString();
            return Json(UtilityStandardConstants.GiveJavascriptStringForPopupWithoutTag(nextController, Constants.UtilSettings.AppUrl, "INVOICE", webContext.ToSessionContext()));
        }
        #region Reprint
        /// <summary>
        /// Reprint page dispatch; newSearch and any button not in the switch leave the result null.
        /// Like the WIP page, it calls DoWebProLogicForIrpOO with the result's model name.
        /// </summary>
        [NonAction()]
        private ActionResult HandleReprint(IFormCollection incommingFormCollection)
        {
            MiscellaneousFeeReprintVM model = new MiscellaneousFeeReprintVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.proceed:
                        actionResult = ReprintMiscSearch_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.refresh:
                        actionResult = Reprint_btnRefresh();
                        break;
                    case Buttons.quit:
                        actionResult = Quit();
                        break;
                    case Buttons.gridSelect:
                        actionResult = MiscReprint_GridSelect(model);
                        break;
                    case Buttons.newSearch:
                        break;
                }
            }
            else
            {
                actionResult = ReprintPageload(model);
            }

            //Need this for IRP Online Offline
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;
        }
        #region reprintmiscellaneous

        #region Reprint Misc
        /// <summary>
        /// The same first-visit logic as WIPPageload, for the reprint model, with the grid hidden
        /// and the delivery type list bound.
        /// </summary>
        [NonAction()]
        private ActionResult ReprintPageload(MiscellaneousFeeReprintVM mdlRep)
        {
            mdlRep.isDisplayWIPGrid = false;
            ModelState.Clear();
            ActionResult actionResult = null;
            bindElecronicDelieveryDdl(mdlRep);
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "FORWARD_TO_ENT_PMT_WIP_FROM_USER_DASHBOARD"))
            {
                int AccountNo = webContext.PermitAccountNo;
                mdlRep.CustomerNbr = AccountNo;
                webContext.IrpFunction = "WIP";
                actionResult = View(ControllerConstants.DisplayPage.MISC_FEE_REPRINT.ToString(), mdlRep);
            }
            else
                actionResult = View(ControllerConstants.DisplayPage.MISC_FEE_REPRINT.ToString(), mdlRep);
            return actionResult;
        }

        /// <summary>
        /// ModelState is cleared after a valid bind and refilled with GEN1001 if neither number was
        /// given. The second IsValid check then decides whether the grid is shown and the numbers
        /// are stored in webContext.
        /// </summary>
        [NonAction()]
        private ActionResult ReprintMiscSearch_Proceed(MiscellaneousFeeReprintVM mdlRep, IFormCollection incomingformcollection)
        {
            AppErrors appErrors = new AppErrors();
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                bindElecronicDelieveryDdl(mdlRep);
                if (StringUtil.isBlank(mdlRep.CustomerNbr.ToString()) && StringUtil.isBlank(mdlRep.InvoiceNo.ToString()))
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1001));
                }
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            if (ModelState.IsValid)
            {
                mdlRep.isDisplayWIPGrid = true;
                webContext.AccountNumber = StringUtil.ConvertToInt(mdlRep.CustomerNbr);
                webContext.Invoicenumber = StringUtil.ConvertToInt(mdlRep.InvoiceNo);
            }
            return View(ControllerConstants.DisplayPage.MISC_FEE_REPRINT.ToString(), mdlRep);
        }

        /// <summary>
        /// Method to refresh the page.
        /// </summary>
        /// <returns>ActionResult.</returns>
        [NonAction()]
        public ActionResult Reprint_btnRefresh()
        {
            // A new model with the grid hidden and a cleared ModelState means no posted criteria
            // reappear on the reloaded page.
            var mdlRep = new Utility.Core.Models.MiscellaneousFee.MiscellaneousFeeReprintVM();
            mdlRep.isDisplayWIPGrid = false;
            ModelState.Clear();
            return ReprintPageload(mdlRep);
        }

        /// <summary>
        /// Regenerates a saved invoice picked from the reprint grid and delivers it by the chosen
        /// type, after the same email and printer checks as the fee entry page. The grid stays
        /// visible on the returned page.
        /// </summary>
        [NonAction()]
        private ActionResult MiscReprint_GridSelect(MiscellaneousFeeReprintVM mdlRep)
        {
            var sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            ModelState.Clear();
            string[] decriptedGridArgValue = _ServiceUtil.getCelticDecrypted(this.Request.Form["grid_argument"]).ToString().Split(Constants.CmndStrSep);
            AppErrors infomessages = new AppErrors();
            var script = "";
            var ReceiptPapersList = "";
            if (mdlRep.SelectedElectronicDelieveryType.Equals("E"))
            {
                if (mdlRep.EmailId == null || mdlRep.EmailId.Trim() == "")
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01), AppResources.lblEmail));
                }
                else
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, mdlRep.EmailId.Trim()));
                }
            }

            if (mdlRep.SelectedElectronicDelieveryType.Equals("P"))
            {
                if (StringUtil.isBlank(mdlRep.Printer))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                }
            }

            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                if (decriptedGridArgValue.Length != 0)
                {
                    McsMiscellaneousDto mcsMiscellaneousDto = new McsMiscellaneousDto();
                       
                    if (mdlRep.SelectedElectronicDelieveryType == "P")
                    {
                        _EntGenerateReport.ElectronicDeliveryType = mdlRep.SelectedElectronicDelieveryType;
                        _EntGenerateReport.ElectronicDeliveryDetails = mdlRep.Printer;
                    }
                    string reportFileName = null;
                    // The decrypted parts are used in the order account, invoice, session, as
                    // built by FillReprintMiscellaneousGrid; comments are looked up by the invoice
                    // part.
                    mcsMiscellaneousDto = _MiscellaneousFeeQueryService.getMcsMiscellaneousDto(decriptedGridArgValue[0], decriptedGridArgValue[1], decriptedGridArgValue[2]);
                    if (mcsMiscellaneousDto != null)
                    {
                        List<CommentDtoVO> commentDtoList = _CommentQueryService.getCommentDtosForMISCELLANEOUS(webContext.ToSessionContext(), StringUtil.ConvertToInt(decriptedGridArgValue[1]), "MISFEE", -1);
                        ReceiptPapersList = _EntGenerateReport.generateMiscellaneousFeeInvoice(mcsMiscellaneousDto, commentDtoList, webContext.ToSessionContext());
                    }
                    // The report text stays empty when no header was found or nothing was
                    // generated, and either case adds ENTCLT119 if no other error exists.
                    if (ReceiptPapersList == "")
                    {
                        if (Constants.AppUtil.extractErrors(appErrors) == null)
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT119")));
                        }
                    }
                    else
                    {
                        if (mdlRep.SelectedElectronicDelieveryType == "D")
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(ReceiptPapersList, AppResources.lblMiscellaneousFeeInvoiceReport, "D", Constants.UtilSettings.AppUrl, out reportFileName, webContext));
                            webContext.FromSessionContextVO(sessionContext);

                            ViewBag.JavaScript = reportFileName;
                        }
                        else
                            if (mdlRep.SelectedElectronicDelieveryType == "E")
                        {
                            EmailVo template = new EmailVo();
                            template.Subject = AppResources.lblReprintMiscellaneous;
                            string Template = EmailTemplateTxt.Template;
                            template.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                            infomessages = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string>() { ReceiptPapersList }, template, mdlRep.EmailId, Template, "Email", null);
                        }
                        else if (mdlRep.SelectedElectronicDelieveryType == "P")
                        {
                            if (mdlRep.Printer != null)
                            {
                                script = _EntGenerateReport.Message;
                                infomessages.addAppError(new AppError(script, false));
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY67)));
                            }
                        }
                    }
                }
            }
            // Info messages from email or printer delivery go into ModelState, as do errors.
            // Non-error entries in appErrors are also shown when there are no errors.
            if (Constants.AppUtil.extractMessages(infomessages) != null || Constants.AppUtil.extractErrors(infomessages) != null)
            {
                _CoreUtil.setModelErrors(infomessages, ModelState);
            }
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            else
            {
                if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            bindElecronicDelieveryDdl(mdlRep);
            mdlRep.isDisplayWIPGrid = true;
            return View(ControllerConstants.DisplayPage.MISC_FEE_REPRINT.ToString(), mdlRep);
        }

        /// <summary>
        /// JSON endpoint for the reprint grid. Blank AccountNo or InvoiceNo fields become -1, and
        /// other values go through Convert.ToInt32, which throws FormatException on text that is
        /// not a number. The sort column defaults to INVOICE_NBR.
        /// </summary>
        public ActionResult FillReprintMiscellaneousGrid(JQueryDataTableParamModel param)
        {
            int accountNo = (this.Request.Form["AccountNo"].ToString().Trim()) == string.Empty ? -1 : Convert.ToInt32(this.Request.Form["AccountNo"]);
            int invoiceNo = (this.Request.Form["InvoiceNo"].ToString().Trim()) == string.Empty ? -1 : Convert.ToInt32(this.Request.Form["InvoiceNo"]);
            string SortField = string.Empty;
            SortDirection vSortDirection = SortDirection.Ascending;

            string[] sortExpression = new string[] {
                             "ACCOUNT_NBR","BUS_NAME","DBA_NAME","INVOICE_NBR","INVOICE_DT" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortExpression, out SortField, out vSortDirection);

            if (StringUtil.isBlank(SortField))
            {
                SortField = "INVOICE_NBR";
            }
            int totalCount = -1;
            int accountNbr = -1;
            int inDayNo = 1;
            DataSet dataSet = _MiscellaneousFeeQueryService.getMiscelleneousFeeDetailsForReprint(accountNo, invoiceNo, inDayNo, SortField, vSortDirection, -1, webContext.IsInternal, ref totalCount);
            DataSet FinalDataSet = new DataSet();
            // ToTable(true, "INVOICE_NBR") keeps one row for each distinct invoice number. The
            // loops below use it to mark repeated rows in the full result.
            FinalDataSet.Tables.Add(dataSet.Tables[0].DefaultView.ToTable(true, "INVOICE_NBR"));
            for (int i = 0; i < FinalDataSet.Tables[0].Rows.Count; i++)
            {
                // For each distinct invoice number, the first row whose column 0 matches keeps its
                // value and later matches get -1. For example, column 0 values 101, 101, 102
                // become 101, -1, 102. When column 0 is INVOICE_NBR, the marked row shows a blank
                // invoice cell through the "-1" check below.
                for (int j = 0, k = 0; k < dataSet.Tables[0].Rows.Count; k++)
                {
                    if (dataSet.Tables[0].Rows[k][0].ToString() == FinalDataSet.Tables[0].Rows[i][0].ToString())
                    {
                        if (j == 0)
                        {
                            j = j + 1;
                        }
                        else
                        {
                            dataSet.Tables[0].Rows[k][0] = -1;
                        }
                    }
                }
            }
            // AcceptChanges commits the -1 edits, so the rows are read back with RowState
            // Unchanged.
            dataSet.AcceptChanges();
            // The first cell joins account, invoice and session, each followed by CmndStrSep, and
            // passes them to getZenleVikForUrl. The grid-select actions split the value back in
            // that order. A null DBA name shows as empty, and an invoice date of "-1" shows as
            // blank.
            var data = dataSet.Tables[0].AsEnumerable().Select(t => new string[]
            {
               _ServiceUtil.getZenleVikForUrl(t.Field<object>("ACCOUNT_NBR").ToString() + Constants.CmndStrSep + t.Field<object>("INVOICE_NBR").ToString() + Constants.CmndStrSep + t.Field<object>("SESSION_NBR").ToString().Trim()+Constants.CmndStrSep),
                t.Field<object>("ACCOUNT_NBR").ToString(),
                t.Field<object>("BUS_NAME").ToString(),
                t.Field<object>("DBA_NAME") == null ? "" : t.Field<object>("DBA_NAME").ToString(),
                (t.Field<object>("INVOICE_NBR").ToString()  == "-1" ? ""  : t.Field<object>("INVOICE_NBR")).ToString(),
                t.Field<object>("INVOICE_DT").ToString() == "-1"? "" : StringUtil.ConvertToDateTime(t.Field<object>("INVOICE_DT")).ToString("MM/dd/yyyy"),
            });

            return Json(new { param.sEcho, iTotalRecords = accountNbr, iTotalDisplayRecords = accountNbr,
                aaData = data, bPaging = (accountNbr > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });
        }

        /// <summary>
        /// Fills the WIP grid the same way as the reprint grid, but from
        /// searchMiscelleneousFeeDetailsForWIP. WIP_GridSelect splits the first cell back into
        /// account, invoice and session.
        /// </summary>
        public ActionResult FillWIPMiscellaneousGrid(JQueryDataTableParamModel param)
        {
            int accountNo = (this.Request.Form["AccountNo"].ToString().Trim()) == string.Empty ? -1 : Convert.ToInt32(this.Request.Form["AccountNo"]);
            int invoiceNo = (this.Request.Form["InvoiceNo"].ToString().Trim()) == string.Empty ? -1 : Convert.ToInt32(this.Request.Form["InvoiceNo"]);
            string SortField = string.Empty;
            SortDirection vSortDirection = SortDirection.Ascending;

            string[] sortExpression = new string[] {
                             "ACCOUNT_NBR","BUS_NAME","DBA_NAME","INVOICE_NBR","INVOICE_DT" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortExpression, out SortField, out vSortDirection);

            if (StringUtil.isBlank(SortField))
            {
                SortField = "INVOICE_NBR";
            }
            int totalCount = -1;
            int accountNbr = -1;
            int inDayNo = 1;
            DataSet dataSet = _MiscellaneousFeeQueryService.searchMiscelleneousFeeDetailsForWIP(accountNo,  invoiceNo ,inDayNo, SortField, vSortDirection, -1, webContext.IsInternal, ref totalCount);
            DataSet FinalDataSet = new DataSet();
            FinalDataSet.Tables.Add(dataSet.Tables[0].DefaultView.ToTable(true, "INVOICE_NBR"));
            for (int i = 0; i < FinalDataSet.Tables[0].Rows.Count; i++)
            {
                for (int j = 0, k = 0; k < dataSet.Tables[0].Rows.Count; k++)
                {
                    if (dataSet.Tables[0].Rows[k][0].ToString() == FinalDataSet.Tables[0].Rows[i][0].ToString())
                    {
                        if (j == 0)
                        {
                            j = j + 1;
                        }
                        else
                        {
                            dataSet.Tables[0].Rows[k][0] = -1;
                        }
                    }
                }
            }
            dataSet.AcceptChanges();
            var data = dataSet.Tables[0].AsEnumerable().Select(t => new string[]
            {
               _ServiceUtil.getZenleVikForUrl(t.Field<object>("ACCOUNT_NBR").ToString() + Constants.CmndStrSep + t.Field<object>("INVOICE_NBR").ToString() + Constants.CmndStrSep + t.Field<object>("SESSION_NBR").ToString().Trim()+Constants.CmndStrSep),
                t.Field<object>("ACCOUNT_NBR").ToString(),
                t.Field<object>("BUS_NAME").ToString(),
                t.Field<object>("DBA_NAME") == null ? "" : t.Field<object>("DBA_NAME").ToString(),
                (t.Field<object>("INVOICE_NBR").ToString()  == "-1" ? ""  : t.Field<object>("INVOICE_NBR")).ToString(),
                t.Field<object>("INVOICE_DT").ToString() == "-1"? "" : StringUtil.ConvertToDateTime(t.Field<object>("INVOICE_DT")).ToString("MM/dd/yyyy"),
            });

            return Json(new
            {
                param.sEcho,
                iTotalRecords = accountNbr,
                iTotalDisplayRecords = accountNbr,
                aaData = data,
                bPaging = (accountNbr > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))

            });
        }
        private void bindElecronicDelieveryDdl(MiscellaneousFeeReprintVM model)
        {
            Dictionary<string, string> allDeliveryType = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            allDeliveryType = allDeliveryType.Where(a => !StringUtil.equalsIgnoreCaseOr(a.Key, new string[] { "X", "C" })).ToDictionary(a => a.Key, a => a.Value);
            model.ElectronicDelieveryType = Constants.AppUtil.getSelectListItemsWithCode(allDeliveryType, false, "D").ToSelectListItems();
        }
        #endregion Reprint Misc
        #endregion

        /// <summary>
        /// Go to Module
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="invoice"></param>
        /// <param name="sessionNbr"></param>
        /// <returns></returns>
        public Tuple<string, RouteValueDictionary> goToModule(string accountNbr, string invoice,string sessionNbr)
        {
            // Finds where a WIP invoice should resume. With fee records present, it maps the next
            // module name to a controller and page and fills the session context from the records,
            // copying it into webContext. With none, it returns null, and goToPage stays on the
            // WIP page.
            SessionContext ircSessionContext = webContext.ToSessionContext();
            Tuple<string, RouteValueDictionary> returnValue = null;
            try
            {
                List<McsMiscellaneousFeeDto> list = this._MiscellaneousFeeQueryService.getMcsMiscellaneousFeeDtoList(accountNbr, invoice,sessionNbr);
                if (list != null && list.Count > 0)
                {
                    string nextModule = _mcsMiscellaneousQueryService.getNextModule(accountNbr, invoice,sessionNbr);
                    returnValue = getCorrespondingPageName(nextModule);
                    _mcsMiscellaneousQueryService.populateIrpSessionContext(list, ircSessionContext);
                    webContext.FromSessionContextVO(ircSessionContext);
                }
            }
            catch (Exception e)
            {
                // Any failure is rethrown as a new Exception whose message starts with the given
                // prefix, with the original kept as the inner exception.
                throw new Exception("Exception in WIPPermitServiceImpl.goToModule():" + e.Message, e);
            }
            finally
            {
            }
            return returnValue;

        }
        /// <summary>
        /// "Miscellaneous" leads to this controller's review page and "PAYMENT" to the cart payment
        /// page. Any other value, including null, which a C# string switch sends to default, leads
        /// to GEN_PROCESS_AUTHENTICATION under "GeneralController".
        /// </summary>
        public Tuple<string, RouteValueDictionary> getCorrespondingPageName(string nextModule)
        {
            Tuple<string, RouteValueDictionary> returntuple = null;
            string controllerName = string.Empty;
            RouteValueDictionary dictionaryparam = new RouteValueDictionary();
            switch (nextModule)
            {
                case "Miscellaneous":
                    controllerName = "MiscellaneousFee";
                    dictionaryparam.Add("displayPage", ControllerConstants.DisplayPage.MISC_FEE_DETAIL_VIEW);
                    break;
                case "PAYMENT":
                    controllerName = "CartPayment";
                    dictionaryparam.Add("displayPage", ControllerConstants.DisplayPage.CSHR_CART_PAYMENT);
                    break;
                default:
                    controllerName = "GeneralController";
                    dictionaryparam.Add("displayPage", ControllerConstants.DisplayPage.GEN_PROCESS_AUTHENTICATION);
                    break;
            }
            return returntuple = new Tuple<string, RouteValueDictionary>(controllerName, dictionaryparam);

        }

        #endregion

        /// <summary>
        /// A single static logger for the class, shared by all instances and requests, which writes
        /// the entering and ending debug lines.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MiscellaneousFeeController));
    }
}
