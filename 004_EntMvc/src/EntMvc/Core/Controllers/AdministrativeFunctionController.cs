/*
 * Serves the administrative pages for TVR codes, service fees and exchange rates, alert
 * notification settings, announcements and IRP and IFTA invoice printing, each reached through
 * ProcessRequest, which picks a handler by DisplayPage. Each handler binds a fresh view model from
 * the request, fills its drop-downs and, on a postback, switches on form_button_Name. Edits take
 * two steps: the entry page validates and shows a confirmation page, and PROCEED there validates
 * again, writes through the command services and redirects with its message parked in
 * webContext.AppErrors; for fees and TVR codes the redirect lands on the entry page, which moves
 * the message into ModelState and clears it. DataTables grids load from separate JSON actions, and
 * a clicked row comes back as a '#'-joined grid_argument that is split into model fields. The
 * invoice search keeps AccountNo and TIN in TempData for the later GENERATE post.
 */
using Utility.Core.Models.Admin;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using EntMvc.Core.ActionFilters;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.AdministrativeFunction;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using IIRPQueryService = EntUICOutbound.Standard.Service.IQuery.IIRPQueryService;


namespace EntMvc.Core.Controllers
{
    public class AdministrativeFunctionController : BaseController
    {

        #region Constructor
        /// <summary>
        /// Resolves invoice clients: by TIN through searchTinEntClientDto, where the first match is
        /// taken, and by account number through getEntDetalsByCAN or getEntClientDto.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IMAlertQueryService _mAlertQueryService;
        private readonly IMAlertCommandService _mAlertCommandService;
        private readonly ActivityLog _ActivityLog;
        /// <summary>
        /// Static, so one logger instance serves every request; the two announcement Proceed
        /// methods write fatal entries to it before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AdministrativeFunctionController));
        /// <summary>
        /// Carries per-call state: Invoice_Generate sets ElectronicDeliveryType, and for printing
        /// ElectronicDeliveryDetails, before calling generateIftaIrpInvoiceReport, and reads
        /// Message afterwards, so those assignments must come before the generate call.
        /// </summary>
        private readonly EntGenerateReport _EntGenerateReport;
        private readonly ServiceUtil _ServiceUtil;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IAlertCommandService _alertCommandService;
        private readonly IAlertQueryService _alertQueryService;
        /// <summary>
        /// Source of every code-table lookup here: the month, fee type and delivery type
        /// dictionaries keyed by code, plus the stored TVR code rows and service fee rows.
        /// </summary>
        private readonly ICodeTableQueryService _CodeTableQueryService;
        /// <summary>
        /// Writes TVR code rows and service fee rows; exchange rates are written through
        /// _AdminFeeCommandService instead.
        /// </summary>
        private readonly ICodeTableCommandService _CodeTableCommandService;
        private readonly IAdminFeeQueryService _AdminFeeQueryService;
        private readonly IAdminFeeCommandService _AdminFeeCommandService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;
        private readonly IMvRoleQueryService _MvRoleQueryService;
        private readonly IIRPQueryService _irpQueryService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly IHttpContextAccessor _HttpContextAccessor;
        /// <summary>
        /// Used only through cNameFor, which turns expressions such as x =&gt; x.ID into the form
        /// field names that setDisableProp and setRequiredProps expect, so renaming a view model
        /// property keeps those lists in step.
        /// </summary>
        private readonly HtmlHelper<AnnouncementVM> htmlHelper;
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// All dependencies come from the service container; the view-rendering services and the
        /// session activity service are passed on to BaseController, and the rest are kept for the
        /// handlers below. HtmlHelper&lt;AnnouncementVM&gt; is requested as a concrete type, so it
        /// must be registered in the container for this controller to be created.
        /// </summary>
        public AdministrativeFunctionController(
                                                 IEntClientQueryService iEntClientQueryService
                                                , IMAlertQueryService mAlertQueryService
                                                , IMAlertCommandService mAlertCommandService
                                                , ActivityLog activityLog
                                                , EntGenerateReport entGenerateReport
                                                , ServiceUtil serviceUtil
                                                , IMcsSessionActivityCommandService mcsSessionActivityCommandService
                                                , IAlertCommandService alertCommandService
                                                , IAlertQueryService alertQueryService
                                                , ICodeTableQueryService codeTableQueryService
                                                , ICodeTableCommandService codeTableCommandService
                                                , IAdminFeeQueryService adminFeeQueryService
                                                , IAdminFeeCommandService adminFeeCommandService
                                                , ICorrespondenceCommandService correspondenceCommandService
                                                , IMvRoleQueryService mvRoleQueryService
                                                , IIRPQueryService irpQueryService
                                                , IIFTAQueryServices iIFTAQueryServices
                                                , IUtilSettings utilSettings
                                                , IHttpContextAccessor httpContextAccessor
                                                , IHtmlGenerator htmlGenerator
                                                , ICompositeViewEngine compositeViewEngine
                                                , IModelMetadataProvider modelMetadataProvider
                                                , IViewBufferScope viewBufferScope
                                                , IActionContextAccessor actionwebContextAccessor
                                                , IOptions<MvcViewOptions> options
                                                , HtmlHelper<AnnouncementVM> htmlHelper,
                                                 ICoreUtil coreUtil,
                                                 IWebHostEnvironment webHostEnvironment
                                                )
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionwebContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _iIFTAQueryServices = iIFTAQueryServices;
            _HttpContextAccessor = httpContextAccessor;
            this.htmlHelper = htmlHelper;
            _CoreUtil = coreUtil;
            _MvRoleQueryService = mvRoleQueryService;
            _CorrespondenceCommandService = correspondenceCommandService;
            _AdminFeeQueryService = adminFeeQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _CodeTableCommandService = codeTableCommandService;
            _entClientQueryService = iEntClientQueryService;
            _mAlertQueryService = mAlertQueryService;
            _mAlertCommandService = mAlertCommandService;
            _ActivityLog = activityLog;
            _EntGenerateReport = entGenerateReport;
            _ServiceUtil = serviceUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _alertCommandService = alertCommandService;
            _alertQueryService = alertQueryService;
            _AdminFeeCommandService = adminFeeCommandService;
            _irpQueryService = irpQueryService;
        }
        #endregion Constructor

      #region actions

        /// <summary>
        /// Route name of this controller; the Proceed methods pass it to RedirectToAction so the
        /// follow-up GET re-enters ProcessRequest here with a displayPage value.
        /// </summary>
        public static String ControllerName
        {
            get
            {
                return "AdministrativeFunction";
            }
        }

        /// <summary>
        /// Single entry point for every page of this controller: displayPage picks the handler, and
        /// each handler binds its own view model from the request with TryUpdateModelAsync rather
        /// than reading incommingFormCollection. OverrideAuthenticateFilter is resolved from the
        /// container through ServiceFilter, so it must be registered there.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {
            ActionResult result;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.AdministrativeFees:
                    result = this.HandleAdministrativeFees(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.AdministrativeFeesView:
                    result = this.HandleAdministrativeFeesView(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.AlertNotification:
                    result = this.HandleAlertNotification(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.AlertNotificationView:
                    result = this.HandleAlertNotificationView(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.IftaIrpInvoice:
                    result = this.HandleIftaIrpInvoice(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.Announcement:
                    result = this.HandleAnnouncement(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.AnnouncementView:
                    result = this.HandleAnnouncementView(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.AnnouncementSearch:
                    result = this.HandleAnnouncementSearch(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.TVRCode:
                    result = this.HandleTVRCode(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.TVRCodeView:
                    result = this.HandleTVRCodeView(incommingFormCollection);
                    break;

                default:
                    result = null;
                    break;
            }
            return result;
        }



        /// <summary>
        /// Entry page for TVR codes. A fresh TVRCodeVM is bound from the request and its month list
        /// is filled before the button switch, so every view returned here has TvrMonthList. Unlike
        /// HandleAdministrativeFees, ModelState is not cleared after binding, so binding errors
        /// still reach the IsValid check in TVRCode_Add.
        /// </summary>
        [NonAction]
        public ActionResult HandleTVRCode(IFormCollection incommingFormCollection)
        {
            TVRCodeVM tVRCodeVM = new TVRCodeVM();
            ActionResult result = null;
            // The binding task is awaited synchronously with Wait, so an exception thrown during
            // binding surfaces wrapped in an AggregateException.
            TryUpdateModelAsync(tVRCodeVM).Wait();
            bindAllDropDowns(tVRCodeVM);
            if (base.IsPostBack)
            {
                switch (tVRCodeVM.form_button_Name)
                {
                    case Buttons.ADD:
                        result = this.TVRCode_Add(tVRCodeVM);
                        break;

                    // Re-shows the entry page with the posted values; binding errors stay in
                    // ModelState and are displayed with them.
                    case Buttons.CANCEL:
                        result = base.View(ControllerConstants.DisplayPage.TVRCode.ToString(), tVRCodeVM);
                        break;

                    // GRID starts over with an empty model and a cleared ModelState.
                    case Buttons.GRID:
                        result = this.TVRCode();
                        break;

                    case Buttons.QUIT:
                        result = base.Quit();
                        break;

                    case Buttons.CLEAR:
                        break;

                    // Both grid buttons share one path; Grid_EditDelete reads form_button_Name
                    // again to choose update or delete.
                    case Buttons.EDIT:
                    case Buttons.DELETE:
                        result = this.Grid_EditDelete(tVRCodeVM);
                        break;
                }
            }
            else
            {
                result = this.TVRCode(tVRCodeVM);
            }
            return result;
        }


        /// <summary>
        /// Resets the entry page. ModelState.Clear matters here: without it the form helpers would
        /// show the posted values held in ModelState instead of the empty model.
        /// </summary>
        [NonAction]
        public ActionResult TVRCode()
        {
            TVRCodeVM model = new TVRCodeVM();
            base.ModelState.Clear();
            bindAllDropDowns(model);
            return this.TVRCode(model);
        }

        /// <summary>
        /// Renders the entry page and picks up any result message that TVRCodeView_Proceed left in
        /// webContext.AppErrors before its redirect. The messages are copied into ModelState and
        /// then cleared from the session context, so they show once and do not reappear on the next
        /// request.
        /// </summary>
        [NonAction]
        public ActionResult TVRCode(TVRCodeVM model)
        {
            ActionResult result = null;
            // The three fields are marked required for the view; HandleTVRCodeView's BACK path
            // sets the same list again when it returns here, so both lists must change together.
            model.setRequiredProps(new List<string>()
            {
                "TvrCodeName", "TvrYear", "TvrMonth"
            });
            bindAllDropDowns(model);
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), base.ModelState);
                webContext.AppErrors.Clear();
            }
            result = base.View(ControllerConstants.DisplayPage.TVRCode.ToString(), model);
            return result;
        }


        /// <summary>
        /// Validates an add before showing the confirmation page. CodeAction is set to add first
        /// because validateForProceedAndViewProceed runs the year-and-month check only for add.
        /// CodeAction must travel through the confirmation form, since TVRCodeView_Proceed chooses
        /// insert, update or delete from it.
        /// </summary>
        [NonAction]
        public ActionResult TVRCode_Add(TVRCodeVM model)
        {
            ActionResult actionResult = null;
            if (base.ModelState.IsValid)
            {
                base.ModelState.Clear();
                AppErrors appErrors = new AppErrors();
                model.CodeAction = new TVRCodeVM.CodeActions?(TVRCodeVM.CodeActions.add);
                appErrors.addAppErrors(validateForProceedAndViewProceed(model));
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // Clearing RequiredProps leaves the confirmation page without required
                    // markers; with errors the user stays on the entry page instead.
                    model.RequiredProps = "";
                    actionResult = base.View(ControllerConstants.DisplayPage.TVRCodeView.ToString(), model);
                }
                else
                {
                    _CoreUtil.setModelErrors(appErrors, base.ModelState);
                    actionResult = base.View(ControllerConstants.DisplayPage.TVRCode.ToString(), model);
                }
            }
            else
            {
                actionResult = base.View(ControllerConstants.DisplayPage.TVRCode.ToString(), model);
            }
            return actionResult;
        }


        /// <summary>
        /// Checks a TVR code against every stored row. For add, a stored row with the same year and
        /// month number gives ENTTVRCODE1; for add or update, a stored row with the same year and
        /// the same code gives ENTTVRCODE2. Example: with a stored row of year Y, month 3 and code
        /// AB, adding Y, 3, CD fails the first check and adding Y, 5, AB fails the second. Deletes
        /// are never checked.
        /// </summary>
        [NonAction]
        private AppErrors validateForProceedAndViewProceed(TVRCodeVM model)
        {
            AppErrors appErrors = new AppErrors();
            List<CdTVRCodeDto> allCdTvrCodeDtoList = this._CodeTableQueryService.getAllCdTvrCodeDtoList();

            if (model.CodeAction == TVRCodeVM.CodeActions.add)
            {
                // The null and Count guards let an empty or missing table pass. The month is
                // compared as a number, so on add TvrMonth must be text that ConvertToInt turns
                // into the stored MonthNo.
                bool yearMonthTaken = allCdTvrCodeDtoList != null && allCdTvrCodeDtoList.Count > 0 && allCdTvrCodeDtoList.Any(delegate (CdTVRCodeDto x)
                {
                    int year = x.Year;
                    short? tvrYear = model.TvrYear;
                    // The nullable short year is widened to a nullable int so it can be passed to
                    // ConvertToInt.
                    int? valueOrDefault = (tvrYear == null) ? null : new int?((int)tvrYear.GetValueOrDefault());
                    return year == StringUtil.ConvertToInt(valueOrDefault) && x.MonthNo == StringUtil.ConvertToInt(model.TvrMonth);
                });
                if (yearMonthTaken)
                {
                    // The same predicate runs again to fetch the clashing row for the message
                    // text; it cannot be null here because Any already found a match.
                    CdTVRCodeDto cdTVRCodeDto = allCdTvrCodeDtoList.FirstOrDefault(delegate (CdTVRCodeDto x)
                    {
                        int year = x.Year;
                        short? tvrYear = model.TvrYear;
                        int? valueOrDefault = (tvrYear == null) ? null : new int?((int)tvrYear.GetValueOrDefault());
                        return year == StringUtil.ConvertToInt(valueOrDefault) && x.MonthNo == StringUtil.ConvertToInt(model.TvrMonth);
                    });
                    // The message receives the stored row's year and its month text, in that
                    // order.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTVRCODE1", new string[]
                    {
                        cdTVRCodeDto.Year.ToString(),
                        cdTVRCodeDto.Month
                    }));
                }
            }
            if (model.CodeAction == TVRCodeVM.CodeActions.add || model.CodeAction == TVRCodeVM.CodeActions.update)
            {
                // Code equality is an exact, case-sensitive string comparison against the stored
                // Code.
                bool codeTakenInYear = allCdTvrCodeDtoList != null && allCdTvrCodeDtoList.Count > 0 && allCdTvrCodeDtoList.Any(delegate (CdTVRCodeDto x)
                {
                    int year = x.Year;
                    short? tvrYear = model.TvrYear;
                    int? valueOrDefault = (tvrYear == null) ? null : new int?((int)tvrYear.GetValueOrDefault());
                    return year == StringUtil.ConvertToInt(valueOrDefault) && x.Code == model.TvrCodeName;
                });
                if (codeTakenInYear)
                {
                    CdTVRCodeDto cdTVRCodeDto2 = allCdTvrCodeDtoList.FirstOrDefault(delegate (CdTVRCodeDto x)
                    {
                        int year = x.Year;
                        short? tvrYear = model.TvrYear;
                        int? valueOrDefault = (tvrYear == null) ? null : new int?((int)tvrYear.GetValueOrDefault());
                        return year == StringUtil.ConvertToInt(valueOrDefault) && x.Code == model.TvrCodeName;
                    });
                    // Arguments are code, month text and year, in that order.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTVRCODE2", new string[]
                    {
                        cdTVRCodeDto2.Code,
                        cdTVRCodeDto2.Month,
                        cdTVRCodeDto2.Year.ToString()
                    }));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Confirmation page handler for TVR codes. PROCEED writes the change; BACK returns to the
        /// entry page with the same values, clearing ModelState and DisableProp so the fields can
        /// be edited again and restoring the required list. A GET renders through TVRCodeView.
        /// </summary>
        public ActionResult HandleTVRCodeView(IFormCollection incommingFormCollection)
        {
            TVRCodeVM tVRCodeVM = new TVRCodeVM();
            ActionResult result = null;
            TryUpdateModelAsync(tVRCodeVM).Wait();
            bindAllDropDowns(tVRCodeVM);
            if (base.IsPostBack)
            {
                Buttons buttons = tVRCodeVM.form_button_Name;
                if (buttons != Buttons.PROCEED)
                {
                    if (buttons == Buttons.BACK)
                    {
                        base.ModelState.Clear();
                        tVRCodeVM.DisableProp = "";
                        tVRCodeVM.setRequiredProps(new List<string>()
                        {
                            "TvrCodeName", "TvrYear", "TvrMonth"
                        });
                        result = base.View(ControllerConstants.DisplayPage.TVRCode.ToString(), tVRCodeVM);
                    }
                }
                else
                {
                    result = this.TVRCodeView_Proceed(tVRCodeVM);
                }
            }
            else
            {
                result = this.TVRCodeView(tVRCodeVM);
            }
            return result;
        }

        /// <summary>
        /// Uses the TVRCode view name, so a direct GET of the confirmation page shows the entry
        /// page.
        /// </summary>
        [NonAction]
        public ActionResult TVRCodeView(TVRCodeVM model)
        {
            return base.View(ControllerConstants.DisplayPage.TVRCode.ToString(), model);
        }


        /// <summary>
        /// Writes the confirmed change. Validation runs again because the stored table may have
        /// changed since the confirmation page was shown. On success the command service call is
        /// picked by CodeAction and a message is queued; errors keep the user on the confirmation
        /// page. A successful write ends in a redirect, so refreshing the page afterwards does not
        /// post the write again.
        /// </summary>
        [NonAction]
        public ActionResult TVRCodeView_Proceed(TVRCodeVM model)
        {
            ActionResult actionResult = null;
            if (base.ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                appErrors.addAppErrors(validateForProceedAndViewProceed(model));
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    CdTVRCodeDto dtoDto = fillTvrdtofromconfirmpnl(model);
                    TVRCodeVM.CodeActions? codeAction = model.CodeAction;
                    if (codeAction == TVRCodeVM.CodeActions.add)
                    {
                        _CodeTableCommandService.insertCdTVRCodeDto(dtoDto);
                        // The message is added with the false flag, so unless validation failed
                        // the error check below finds nothing and the message branch redirects.
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTADMFEE24"), false));
                    }
                    else if (codeAction == TVRCodeVM.CodeActions.update)
                    {
                        _CodeTableCommandService.updateCdTVRCodeDto(dtoDto);
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTADMFEE26"), false));
                    }
                    else if (codeAction == TVRCodeVM.CodeActions.delete)
                    {
                        _CodeTableCommandService.deleteCdTVRCodeDto(dtoDto);
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTADMFEE27"), false));
                    }
                }
                // Errors take priority over messages: any error re-shows the confirmation page;
                // with only messages they are parked in webContext.AppErrors, and the redirect
                // target, TVRCode(model), moves them into ModelState.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, base.ModelState);
                    actionResult = base.View(ControllerConstants.DisplayPage.TVRCodeView.ToString(), model);
                }
                else if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    webContext.AppErrors.AddAppErrors(appErrors);
                    // The redirect reaches ProcessRequest as a GET, so HandleTVRCode takes its
                    // non-postback branch and shows the entry page with the message.
                    actionResult = base.RedirectToAction("ProcessRequest", AdministrativeFunctionController.ControllerName, new
                    {
                        displayPage = ControllerConstants.DisplayPage.TVRCode.ToString()
                    });
                }
            }
            else
            {
                actionResult = base.View(ControllerConstants.DisplayPage.TVRCodeView.ToString(), model);
            }
            return actionResult;
        }


        /// <summary>
        /// Builds the row written by insert, update or delete. For update and delete the model's
        /// month is display text taken from the grid, so it is mapped back to the TVRMONTH key by
        /// matching Text ignoring case; an unmatched name gives an empty Month. The stored row for
        /// that year and month then supplies the original create stamp and user, falling back to
        /// now and the current user when none is found.
        /// </summary>
        protected CdTVRCodeDto fillTvrdtofromconfirmpnl(TVRCodeVM model)
        {
            CdTVRCodeDto cdTVRCodeDto = new CdTVRCodeDto();
            // The code is upper-cased, so 'ab' and 'AB' are stored alike.
            cdTVRCodeDto.Code = model.TvrCodeName.ToUpper();
            cdTVRCodeDto.Year = StringUtil.ConvertToShort(model.TvrYear);
            cdTVRCodeDto.Month = model.TvrMonth;
            // For add these create values are final; a missing user id is written as an empty
            // string.
            cdTVRCodeDto.CreateTs = StringUtil.ConvertToDateTime(DateTime.Now);
            cdTVRCodeDto.CreateUserid = ((webContext.UserId == null) ? "" : webContext.UserId);
            if (model.CodeAction == TVRCodeVM.CodeActions.update || model.CodeAction == TVRCodeVM.CodeActions.delete)
            {
                List<SelectListItem> selectListItems = Constants.AppUtil.getSelectListItemsWithOutCode(_CodeTableQueryService.getAllCodeTable("TVRMONTH", webContext.UserLanguagePref), false, "").ToSelectListItems();
                SelectListItem selectListItem = selectListItems.FirstOrDefault((SelectListItem i) => StringUtil.equalsIgnoreCase(i.Text, model.TvrMonth));
                cdTVRCodeDto.Month = ((selectListItem != null) ? selectListItem.Value : string.Empty);
                CdTVRCodeDto cdTvrCodeDtoDetails = _CodeTableQueryService.getCdTvrCodeDtoDetails(cdTVRCodeDto.Year, cdTVRCodeDto.Month, null);
                cdTVRCodeDto.CreateTs = ((cdTvrCodeDtoDetails != null) ? cdTvrCodeDtoDetails.CreateTs : StringUtil.ConvertToDateTime(DateTime.Now));
                cdTVRCodeDto.CreateUserid = ((cdTvrCodeDtoDetails != null) ? cdTvrCodeDtoDetails.CreateUserid : ((webContext.UserId == null) ? "" : webContext.UserId));
            }
            // The last-update stamp, user and workstation are refreshed for every action.
            cdTVRCodeDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            cdTVRCodeDto.LastUpdUserid = ((webContext.UserId == null) ? "" : webContext.UserId);
            cdTVRCodeDto.WorkstationId = ((webContext.WorkstationId == null) ? "" : webContext.WorkstationId);
            return cdTVRCodeDto;
        }

        /// <summary>
        /// Loads a clicked TVRCodeGrid row into the model and opens the confirmation page.
        /// grid_argument is split on '#' as year, month, code: 'Y#March#AB', with Y a year, gives
        /// TvrYear Y, TvrMonth 'March' and TvrCodeName 'AB'. The argument needs at least three
        /// parts or the indexing throws. EDIT leaves only TvrCodeName required and marks update;
        /// DELETE requires nothing and marks delete.
        /// </summary>
        public ActionResult Grid_EditDelete(TVRCodeVM model)
        {
            ActionResult result = null;
            // Cleared so the view shows the values taken from grid_argument instead of the posted
            // values held in ModelState.
            base.ModelState.Clear();
            if (model.grid_target == "TVRCodeGrid")
            {
                model.TvrCodeName = model.grid_argument.Split(new char[]
                {
                    '#'
                })[2];
                model.TvrMonth = model.grid_argument.Split(new char[]
                {
                    '#'
                })[1];
                model.TvrYear = new short?(StringUtil.ConvertToShort(model.grid_argument.Split(new char[]
                {
                    '#'
                })[0]));
            }
            if (model.form_button_Name == Buttons.EDIT)
            {
                model.setRequiredProps(new List<string>()
                {
                    "TvrCodeName"
                });
                model.CodeAction = new TVRCodeVM.CodeActions?(TVRCodeVM.CodeActions.update);
            }
            else if (model.form_button_Name == Buttons.DELETE)
            {
                model.RequiredProps = "";
                model.CodeAction = new TVRCodeVM.CodeActions?(TVRCodeVM.CodeActions.delete);
            }
            result = base.View(ControllerConstants.DisplayPage.TVRCodeView.ToString(), model);
            return result;
        }


        /// <summary>
        /// JSON source for the TVR code table. All rows go out in one response, so the total and
        /// display counts are equal and isMore is false. Each row gets ValidateMonth true when its
        /// year and month lie after the current month on the server clock: in month 3 of year Y,
        /// rows Y/4 and (Y+1)/1 are true while Y/3 and Y/2 are false.
        /// </summary>
        public ActionResult BindTVRCodeGrid(JQueryDataTableParamModel param)
        {
            int recordCount = -1;
            List<CdTVRCodeDto> allCdTvrCodeDtoList = this._CodeTableQueryService.getAllCdTvrCodeDtoList();
            int month = DateTime.Now.Month;
            int year = DateTime.Now.Year;
            allCdTvrCodeDtoList.ForEach(delegate (CdTVRCodeDto i)
            {
                i.ValidateMonth = (i.Year > year || (i.Year == year && i.MonthNo > month));
            });
            recordCount = allCdTvrCodeDtoList.Count;
            // Cells are an empty first cell, year, month text, code and the ValidateMonth flag as
            // 'True' or 'False' from bool.ToString.
            IEnumerable<string[]> viewData = from c in allCdTvrCodeDtoList
                                             select new string[]
                                             {
                                            string.Empty,
                                            c.Year.ToString(),
                                            c.Month,
                                            c.Code,
                                            c.ValidateMonth.ToString()
                                             };
            return base.Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = recordCount,
                iTotalDisplayRecords = recordCount,
                aaData = viewData,
                isMore = false
            });
        }


        /// <summary>
        /// Entry page for service fees and exchange rates. ADD validates and opens the confirmation
        /// page, the grid buttons load a row through Grid_EditDelete, and FEETYPE re-renders with
        /// the drop-downs rebuilt for a changed application type.
        /// </summary>
        [NonAction]
        public ActionResult HandleAdministrativeFees(IFormCollection incommingFormCollection)
        {
            AdministrativeFeesVM administrativeFeesVM = new AdministrativeFeesVM();
            ActionResult result = null;
            TryUpdateModelAsync(administrativeFeesVM).Wait();
            // Binding errors are dropped here, so the checks that decide an add are those in
            // validateForProceedAndViewProceed.
            base.ModelState.Clear();
            // Runs before the switch, so AppType has already been checked against the configured
            // list when ADD validates and builds the row.
            bindAllDropDowns(administrativeFeesVM);
            if (base.IsPostBack)
            {
                switch (administrativeFeesVM.form_button_Name)
                {
                    case Buttons.ADD:
                        result = this.AdministrativeFees_Add(administrativeFeesVM);
                        break;
                    case Buttons.CANCEL:
                        result = base.View(ControllerConstants.DisplayPage.AdministrativeFees.ToString(), administrativeFeesVM);
                        break;
                    case Buttons.GRID:
                        // GRID drops the posted model, so AppType starts again as 'I' or the first
                        // configured type.
                        result = this.AdministrativeFees();
                        break;
                    case Buttons.QUIT:
                        result = base.Quit();
                        break;
                    case Buttons.CLEAR:
                        break;
                    case Buttons.EDIT:
                    case Buttons.DELETE:
                        result = this.Grid_EditDelete(administrativeFeesVM);
                        break;
                    case Buttons.FEETYPE:
                        result = this.HandelByApplicationType(administrativeFeesVM);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                result = this.AdministrativeFees(administrativeFeesVM);
            }
            return result;
        }


        /// <summary>
        /// Re-renders the entry page after the application type changes; the drop-downs are rebuilt
        /// for the new AppType, and ModelState is cleared so the refreshed values are shown.
        /// </summary>
        [NonAction]
        public ActionResult HandelByApplicationType(AdministrativeFeesVM model)
        {
            base.ModelState.Clear();
            bindAllDropDowns(model);
            return this.AdministrativeFees(model);
        }


        /// <summary>
        /// Fresh entry page with an empty model and a cleared ModelState.
        /// </summary>
        [NonAction]
        public ActionResult AdministrativeFees()
        {
            AdministrativeFeesVM model = new AdministrativeFeesVM();
            base.ModelState.Clear();
            bindAllDropDowns(model);
            return this.AdministrativeFees(model);
        }

        /// <summary>
        /// Renders the entry page. BaseJur is looked up from the base jurisdiction setting on each
        /// render, and FeeType is forced to ADM, so the entry page always starts with FeeType ADM
        /// whatever was posted. Messages left by AdministrativeFeesView_Proceed before its redirect
        /// are moved into ModelState and cleared.
        /// </summary>
        [NonAction]
        public ActionResult AdministrativeFees(AdministrativeFeesVM model)
        {
            ActionResult result = null;
            model.BaseJur = this._CodeTableQueryService.getJurisDescription(Constants.UtilSettings.BaseJuris);
            model.FeeType = "ADM";
            // Defaults to "I" when nothing was posted; bindAllDropDowns below replaces it with the
            // first configured type when it is not in the configured list.
            model.AppType = (model.AppType ?? "I");
            // Same seven names as in the EDIT branch of Grid_EditDelete and the BACK path of
            // HandleAdministrativeFeesView; the three lists are kept separately and must be
            // changed together.
            model.setRequiredProps(new List<string>()
            {
                "FeeAmt",
                "ServiceExpirationDate",
                "ServiceEffectiveDateForExr",
                "ServiceEffectiveDate",
                "ExchangeReate",
                "GlCode",
                "CountryCode"
            });
            bindAllDropDowns(model);
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), base.ModelState);
                webContext.AppErrors.Clear();
            }
            result = base.View(ControllerConstants.DisplayPage.AdministrativeFees.ToString(), model);
            return result;
        }


        /// <summary>
        /// AJAX lookup for the fee type chosen in the drop-down. The record
        /// FetchRecordByAdminFeeType returns supplies the start date, expiry date, amount with two
        /// decimals (12.5 becomes '12.50') and GL code; when none is found all four come back
        /// empty. validateamt depends on the fee type code alone, not on the record.
        /// </summary>
        public ActionResult AdminFeeType_Change(string admFeeType)
        {
            CdSrvcFeeTypeDto cdSrvcFeeTypeDto = this._CodeTableQueryService.FetchRecordByAdminFeeType(admFeeType);
            string srvStartDate = string.Empty;
            string srvExpDate = string.Empty;
            string srvAdmCost = string.Empty;
            string srvGLCode = string.Empty;
            bool validateAmount = false;
            if (cdSrvcFeeTypeDto != null)
            {
                srvStartDate = StringUtil.DateToString(new DateTime?(cdSrvcFeeTypeDto.SrvcFeeTypeEffDt));
                // The '.' in a custom numeric format is the current culture's decimal separator,
                // so this text follows the server culture.
                srvAdmCost = cdSrvcFeeTypeDto.SrvcFeeAmt.ToString("0.00");
                srvExpDate = StringUtil.DateToString(new DateTime?(cdSrvcFeeTypeDto.CdExpDt));
                srvGLCode = cdSrvcFeeTypeDto.FeeGlCd;
            }
            // The three codes are compared ignoring case.
            if (StringUtil.equalsIgnoreCaseOr(admFeeType, new string[]
            {
                "ALPPTY",
                "RLFPTY",
                "RLPPTY"
            }))
            {
                validateAmount = true;
            }
            return base.Json(new
            {
                startdate = srvStartDate,
                expdate = srvExpDate,
                amount = srvAdmCost,
                glcode = srvGLCode,
                validateamt = validateAmount
            });
        }


        /// <summary>
        /// Validates an add and, when clean, shows the confirmation page. FeeAction must be add
        /// before validation so the duplicate-date and future-date rules for adds apply. ADM
        /// disables amount and expiry, EXR disables the rate; OldServiceExpirationDate is copied
        /// from the entered expiry so the confirmation form carries it with the other values.
        /// </summary>
        [NonAction]
        public ActionResult AdministrativeFees_Add(AdministrativeFeesVM model)
        {
            ActionResult actionResult = null;
            // ModelState was cleared in HandleAdministrativeFees, so this check no longer sees
            // binding errors.
            if (base.ModelState.IsValid)
            {
                base.ModelState.Clear();
                AppErrors appErrors = new AppErrors();
                model.FeeAction = new AdministrativeFeesVM.FeeActions?(AdministrativeFeesVM.FeeActions.add);
                appErrors.addAppErrors(validateForProceedAndViewProceed(model));
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    model.RequiredProps = "";
                    if (model.FeeType.Equals("ADM"))
                    {
                        model.setDisableProp(new List<string>()
                        {
                            "FeeAmt",
                            "ServiceExpirationDate"
                        });
                    }
                    else if (model.FeeType.Equals("EXR"))
                    {
                        model.setDisableProp(new List<string>()
                        {
                            "ExchangeReate"
                        });
                    }
                    model.OldServiceExpirationDate = model.ServiceExpirationDate;
                    actionResult = base.View(ControllerConstants.DisplayPage.AdministrativeFeesView.ToString(), model);
                }
                else
                {
                    _CoreUtil.setModelErrors(appErrors, base.ModelState);
                    actionResult = base.View(ControllerConstants.DisplayPage.AdministrativeFees.ToString(), model);
                }
            }
            else
            {
                actionResult = base.View(ControllerConstants.DisplayPage.AdministrativeFees.ToString(), model);
            }
            return actionResult;
        }

        private void bindAllDropDowns(AdministrativeFeesVM model)
        {
            List<SelectListItemVo> selectListItemVoList = new List<SelectListItemVo>();
            // ApplicationTypeList is a comma-separated setting whose entries serve as both text
            // and value without trimming, so 'I, F' yields ' F' with a leading space.
            string[] applicationTypes = Constants.IrpSettings.ApplicationTypeList.Split(new char[]
            {
                ','
            });
            model.AppTypeList = (from t in applicationTypes.AsEnumerable<string>()
                                 select new SelectListItem
                                 {
                                     Text = t,
                                     Value = t
                                 }).ToList<SelectListItem>();
            // A posted AppType that is in the configured list is kept; any other value, including
            // the "I" default from AdministrativeFees when "I" is not configured, is replaced by
            // the first configured type. The EXR removal below tests the resulting type. An empty
            // setting splits into one empty entry, so First() does not throw.
            model.AppType = applicationTypes.Contains(model.AppType) ? model.AppType : applicationTypes.First<string>();
            // The FEETYPE code table in the user's language gives the choices of fee kind. For
            // application types F and L, compared ignoring case, the EXR entry is removed, so
            // AppType 'f' offers no EXR while 'I' keeps it.
            Dictionary<string, string> allCodeTable = this._CodeTableQueryService.getAllCodeTable("FEETYPE", webContext.UserLanguagePref);
            if (StringUtil.equalsIgnoreCaseOr(model.AppType, new string[]
            {
                "F",
                "L"
            }))
            {
                allCodeTable.Remove("EXR");
            }
            model.FeeTypeList = Constants.AppUtil.getSelectListItemsWithCode(allCodeTable, true, "").ToSelectListItems();
            // One drop-down entry per fee type: rows are grouped by SrvcFeeType and the first row
            // of each group supplies the description, so a type with several dated rows appears
            // once. Text is 'TYPE-Description' and the value is the bare type.
            List<CdSrvcFeeTypeDto> allCdSrvcFeeTypeDtoList = this._CodeTableQueryService.getAllCdSrvcFeeTypeDtoList();
            var source = from a in allCdSrvcFeeTypeDtoList.GroupBy((CdSrvcFeeTypeDto a) => a.SrvcFeeType).Select((IGrouping<string, CdSrvcFeeTypeDto> b) => b.First<CdSrvcFeeTypeDto>())
                         select new { a.SrvcFeeType, a.CdDesc };
            List<SelectListItem> feeTypeItems = new List<SelectListItem>();
            foreach (var feeType in source)
            {
                feeTypeItems.Add(new SelectListItem
                {
                    Text = feeType.SrvcFeeType + "-" + feeType.CdDesc,
                    Value = feeType.SrvcFeeType
                });
            }
            // The 'Select' entry has an empty value, which validateForProceedAndViewProceed treats
            // as a blank fee type and reports with ENTADMFEE1.
            feeTypeItems.Insert(0, new SelectListItem
            {
                Text = "Select",
                Value = ""
            });
            model.AdminFeeTypeList = feeTypeItems;
        }

        /// <summary>
        /// The audience list comes from a fixed dictionary: the French one when the user's language
        /// preference equals the French constant ignoring case, otherwise the default one.
        /// </summary>
        private void bindAllDropDowns(AnnouncementVM model)
        {
            Dictionary<string, string> announcementForCodes;
            if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
            {
                announcementForCodes = Constants.AnnouncementForF;
            }
            else
            {
                announcementForCodes = Constants.AnnouncementFor;
            }
            model.AnncForList = Constants.AppUtil.getSelectListItemsWithOutCode(announcementForCodes, false, "D").ToSelectListItems();
        }

        /// <summary>
        /// Month drop-down for TVR codes in calendar order. Each Text is parsed with ParseExact as
        /// a full month name under the invariant culture, so every TVRMONTH text must be an English
        /// month name such as 'January'; any other text throws FormatException. An entry with empty
        /// text and value is put at index 0.
        /// </summary>
        private void bindAllDropDowns(TVRCodeVM model)
        {
            model.TvrMonthList = new List<SelectListItem>();
            List<SelectListItem> selectListItems = Constants.AppUtil.getSelectListItemsWithOutCode(_CodeTableQueryService.getAllCodeTable("TVRMONTH", webContext.UserLanguagePref), false, "").ToSelectListItems();
            model.TvrMonthList = selectListItems.OrderBy((SelectListItem x) => DateTime.ParseExact(x.Text, "MMMM", CultureInfo.InvariantCulture)).ToList();
            model.TvrMonthList.Insert(0, new SelectListItem
            {
                Text = "",
                Value = ""
            });


        }

        /// <summary>
        /// JSON source for the fee grid. Every stored fee row is listed except the fee types in the
        /// exclusion list, compared ignoring case; the whole list goes out at once, so both counts
        /// are equal and isMore is false.
        /// </summary>
        public ActionResult BindAdminFeeGrid(JQueryDataTableParamModel param)
        {
            int recordCount = -1;
            string appType = (this.Request.Form["AppType"].ToString().Trim() == string.Empty) ? "" : this.Request.Form["AppType"].ToString();
            List<CdSrvcFeeTypeDto> allCdSrvcFeeTypeDtoList = this._CodeTableQueryService.getAllCdSrvcFeeTypeDtoList();
            allCdSrvcFeeTypeDtoList = (from a in allCdSrvcFeeTypeDtoList.AsEnumerable<CdSrvcFeeTypeDto>()
                                       where !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[]
                                       {
                                           "JRB",
                                           "JRF",
                                           "MADJ",
                                           "MADJI",
                                           "IPTF",
                                           "IPTF",
                                           "TRLRTF1",
                                           "TRLRTF2",
                                           "TRLPTF"
                                       })
                                       select a).ToList<CdSrvcFeeTypeDto>();
            recordCount = allCdSrvcFeeTypeDtoList.Count;
            // Cells are empty, 'TYPE - Description', effective date, expiry date, amount through
            // amtToString, GL code and the bare type last.
            IEnumerable<string[]> viewData = from c in allCdSrvcFeeTypeDtoList
                                             select new string[]
                                             {
                                            string.Empty,
                                             c.SrvcFeeType + " - " + c.CdDesc,
                                             StringUtil.DateToString(new DateTime?(c.SrvcFeeTypeEffDt)),
                                             StringUtil.DateToString(new DateTime?(c.CdExpDt)),
                                             StringUtil.amtToString(c.SrvcFeeAmt, false),
                                             c.FeeGlCd,
                                             c.SrvcFeeType
                                             };
            return base.Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = recordCount,
                iTotalDisplayRecords = recordCount,
                aaData = viewData,
                isMore = false
            });
        }

        /// <summary>
        /// JSON source for exchange rates: every row from fetchExchRate, unpaged. The rate is
        /// written with decimal.ToString, so its text follows the server culture and keeps the
        /// stored scale.
        /// </summary>
        public ActionResult BindExchangeRateGrid(JQueryDataTableParamModel param)
        {
            int recordCount = -1;
            ExchRateDto[] exchangeRates = this._AdminFeeQueryService.fetchExchRate();
            recordCount = exchangeRates.Length;
            IEnumerable<string[]> viewData = from c in exchangeRates
                                             select new string[]
                                             {
                                            string.Empty,
                                             c.CountryCode,
                                             StringUtil.DateToString(new DateTime?(c.EffDate)),
                                             c.ExchangeRate.ToString()
                                             };
            return base.Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = recordCount,
                iTotalDisplayRecords = recordCount,
                aaData = viewData,
                isMore = false
            });
        }

        /// <summary>
        /// Loads a clicked grid row and opens the confirmation page. For AdminFeeGrid the argument
        /// is 'type#effective#expiry#amount#GL' and needs five parts: 'ABC#d1#d2#25.00#G1' gives
        /// AdminFeeType ABC, dates d1 and d2, FeeAmt 25.00 and GlCode G1. For ExchangeRateGrid it
        /// is 'country#effective#rate'. FeeType is not set here; it keeps the posted value, and the
        /// Proceed step branches on it.
        /// </summary>
        public ActionResult Grid_EditDelete(AdministrativeFeesVM model)
        {
            ActionResult result = null;
            base.ModelState.Clear();
            if (model.grid_target == "AdminFeeGrid")
            {
                model.AdminFeeType = model.grid_argument.Split(new char[]
                {
                    '#'
                })[0];
                model.ServiceEffectiveDate = model.grid_argument.Split(new char[]
                {
                    '#'
                })[1];
                model.ServiceExpirationDate = model.grid_argument.Split(new char[]
                {
                    '#'
                })[2];
                model.FeeAmt = new decimal?(StringUtil.ConvertToDecimal(model.grid_argument.Split(new char[]
                {
                    '#'
                })[3]));
                model.GlCode = model.grid_argument.Split(new char[]
                {
                    '#'
                })[4];
                // The original expiry is kept separately because the user may change
                // ServiceExpirationDate on edit; fillAdmindtofromconfirmpnlupdatedelete sends both
                // values to the command service.
                model.OldServiceExpirationDate = model.ServiceExpirationDate;
            }
            else if (model.grid_target == "ExchangeRateGrid")
            {
                model.CountryCode = model.grid_argument.Split(new char[]
                {
                    '#'
                })[0];
                model.ServiceEffectiveDateForExr = model.grid_argument.Split(new char[]
                {
                    '#'
                })[1];
                model.ExchangeReate = model.grid_argument.Split(new char[]
                {
                    '#'
                })[2];
            }
            // EDIT makes the fields required again and marks update; DELETE clears the required
            // list and marks delete. Any other button leaves FeeAction as posted.
            if (model.form_button_Name == Buttons.EDIT)
            {
                model.setRequiredProps(new List<string>()
                {
                    "FeeAmt",
                    "ServiceExpirationDate",
                    "ServiceEffectiveDateForExr",
                    "ServiceEffectiveDate",
                    "ExchangeReate",
                    "GlCode",
                    "CountryCode"
                });
                model.FeeAction = new AdministrativeFeesVM.FeeActions?(AdministrativeFeesVM.FeeActions.update);
            }
            else if (model.form_button_Name == Buttons.DELETE)
            {
                model.RequiredProps = "";
                model.FeeAction = new AdministrativeFeesVM.FeeActions?(AdministrativeFeesVM.FeeActions.delete);
            }
            result = base.View(ControllerConstants.DisplayPage.AdministrativeFeesView.ToString(), model);
            return result;
        }

        /// <summary>
        /// Confirmation page handler for fees and rates. Unlike the entry handler it keeps
        /// ModelState after binding, so the IsValid check in AdministrativeFeesView_Proceed sees
        /// binding errors. BACK re-enables the fields by clearing DisableProp and restores the
        /// required list before showing the entry page with the same values.
        /// </summary>
        [NonAction]
        public ActionResult HandleAdministrativeFeesView(IFormCollection incommingFormCollection)
        {
            AdministrativeFeesVM administrativeFeesVM = new AdministrativeFeesVM();
            ActionResult result = null;
            TryUpdateModelAsync(administrativeFeesVM).Wait();
            bindAllDropDowns(administrativeFeesVM);
            if (base.IsPostBack)
            {
                Buttons buttons = administrativeFeesVM.form_button_Name;
                if (buttons != Buttons.PROCEED)
                {
                    if (buttons == Buttons.BACK)
                    {
                        base.ModelState.Clear();
                        administrativeFeesVM.DisableProp = "";
                        administrativeFeesVM.setRequiredProps(new List<string>()
                        {
                            "FeeAmt",
                            "ServiceExpirationDate",
                            "ServiceEffectiveDateForExr",
                            "ServiceEffectiveDate",
                            "ExchangeReate",
                            "GlCode",
                            "CountryCode"
                        });
                        result = base.View(ControllerConstants.DisplayPage.AdministrativeFees.ToString(), administrativeFeesVM);
                    }
                }
                else
                {
                    result = this.AdministrativeFeesView_Proceed(administrativeFeesVM);
                }
            }
            else
            {
                result = this.AdministrativeFeesView(administrativeFeesVM);
            }
            return result;
        }


        /// <summary>
        /// Renders the entry page view name, not the confirmation page.
        /// </summary>
        [NonAction]
        public ActionResult AdministrativeFeesView(AdministrativeFeesVM model)
        {
            return base.View(ControllerConstants.DisplayPage.AdministrativeFees.ToString(), model);
        }

        /// <summary>
        /// Writes a confirmed fee or rate change after validating again. For ADM, an add closes the
        /// current record of that fee type on the day before the new one takes effect and inserts
        /// the new row; an update rewrites the row; a delete removes it and then extends the record
        /// current afterwards to the deleted row's expiry. EXR rows are inserted, updated or
        /// deleted directly. Success redirects to the entry page with the message parked in
        /// webContext.AppErrors.
        /// </summary>
        [NonAction]
        public ActionResult AdministrativeFeesView_Proceed(AdministrativeFeesVM model)
        {
            ActionResult actionResult = null;
            if (base.ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                appErrors.addAppErrors(validateForProceedAndViewProceed(model));
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    if (model.FeeType == "ADM")
                    {
                        AdministrativeFeesVM.FeeActions? feeAction = model.FeeAction;
                        AdministrativeFeesVM.FeeActions valueOrDefault = AdministrativeFeesVM.FeeActions.add;
                        // & evaluates both sides. GetValueOrDefault gives the enum's default for a
                        // null action, so the null test keeps a missing FeeAction from being read
                        // as that default value.
                        if ((feeAction.GetValueOrDefault() == valueOrDefault) & feeAction != null)
                        {
                            CdSrvcFeeTypeDto cdSrvcFeeTypeDto = new CdSrvcFeeTypeDto();
                            CdSrvcFeeTypeDto cdSrvcFeeTypeDto2 = this.fillAdmindtofromconfirmpnl(model);
                            // The current record is fetched after the new row is built; when one
                            // exists it supplies the description and disbursement code, which the
                            // form does not carry.
                            cdSrvcFeeTypeDto = this._CodeTableQueryService.FetchRecordByAdminFeeType(model.AdminFeeType);
                            if (cdSrvcFeeTypeDto != null)
                            {
                                // With a new effective date D, the current record's expiry becomes
                                // D minus one day, so the two periods meet without overlapping.
                                this._CodeTableCommandService.updateAdminFeesForServiceFeebySrviceExpDate(cdSrvcFeeTypeDto, cdSrvcFeeTypeDto2.SrvcFeeTypeEffDt.AddDays(-1.0));
                                cdSrvcFeeTypeDto2.CdDesc = cdSrvcFeeTypeDto.CdDesc;
                                cdSrvcFeeTypeDto2.CreateTs = DateTime.Now;
                                cdSrvcFeeTypeDto2.CreateUserid = webContext.UserId;
                                cdSrvcFeeTypeDto2.LastUpdTs = DateTime.Now;
                                cdSrvcFeeTypeDto2.LastUpdUserid = webContext.UserId;
                                cdSrvcFeeTypeDto2.WorkstationId = webContext.WorkstationId;
                                cdSrvcFeeTypeDto2.FeeDisburseCd = cdSrvcFeeTypeDto.FeeDisburseCd;
                            }
                            // The insert runs even when no current record exists; the row then
                            // holds only the fields fillAdmindtofromconfirmpnl sets, without
                            // create stamp, description or disbursement code.
                            this._CodeTableCommandService.insertCdSrvcFeeTypeDto(cdSrvcFeeTypeDto2);
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTADMFEE24"), false));
                        }
                        else
                        {
                            feeAction = model.FeeAction;
                            valueOrDefault = AdministrativeFeesVM.FeeActions.update;
                            if ((feeAction.GetValueOrDefault() == valueOrDefault) & feeAction != null)
                            {
                                CdSrvcFeeTypeDto cdSrvcFeeTypeDto3 = this.fillAdmindtofromconfirmpnlupdatedelete(model);
                                this._CodeTableCommandService.updateAdminFeesForServiceFee(cdSrvcFeeTypeDto3);
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTADMFEE26"), false));
                            }
                            else
                            {
                                feeAction = model.FeeAction;
                                valueOrDefault = AdministrativeFeesVM.FeeActions.delete;
                                if ((feeAction.GetValueOrDefault() == valueOrDefault) & feeAction != null)
                                {
                                    CdSrvcFeeTypeDto cdSrvcFeeTypeDto4 = new CdSrvcFeeTypeDto();
                                    CdSrvcFeeTypeDto cdSrvcFeeTypeDto5 = this.fillAdmindtofromconfirmpnlupdatedelete(model);
                                    // The delete must come first, so the fetch below returns the
                                    // record that is current once the deleted row is gone.
                                    this._CodeTableCommandService.deleteCdSrvcFeeTypeDto(cdSrvcFeeTypeDto5);


                                    cdSrvcFeeTypeDto4 = this._CodeTableQueryService.FetchRecordByAdminFeeType(model.AdminFeeType);
                                    if (cdSrvcFeeTypeDto4 != null)
                                    {
                                        // When that record is the one before the deleted row, a
                                        // previous record expiring the day before D and a deleted
                                        // row running from D to E leave the previous record
                                        // expiring on E, closing the gap.
                                        this._CodeTableCommandService.updateAdminFeesForServiceFeebySrviceExpDate(cdSrvcFeeTypeDto4, StringUtil.ConvertToDateTime(model.ServiceExpirationDate));
                                    }
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTADMFEE27"), false));
                                }
                            }
                        }
                    }
                    else if (model.FeeType == "EXR")
                    {
                        AdministrativeFeesVM.FeeActions? feeAction = model.FeeAction;
                        AdministrativeFeesVM.FeeActions valueOrDefault = AdministrativeFeesVM.FeeActions.add;
                        if ((feeAction.GetValueOrDefault() == valueOrDefault) & feeAction != null)
                        {
                            ExchRateDto exchRateDto = this.fillExchngedtofromconfirmpnl(model, webContext);
                            // Inserts receive the whole session context; update and delete receive
                            // only the row.
                            this._AdminFeeCommandService.insertExchRate(exchRateDto, webContext.ToSessionContext());
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTADMFEE24"), false));
                        }
                        else
                        {
                            feeAction = model.FeeAction;
                            valueOrDefault = AdministrativeFeesVM.FeeActions.update;
                            if ((feeAction.GetValueOrDefault() == valueOrDefault) & feeAction != null)
                            {
                                ExchRateDto exchRateDto2 = this.fillExchngedtofromconfirmpnl(model, webContext);
                                this._AdminFeeCommandService.updateExchRate(exchRateDto2);
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTADMFEE26"), false));
                            }
                            else
                            {
                                feeAction = model.FeeAction;
                                valueOrDefault = AdministrativeFeesVM.FeeActions.delete;
                                if ((feeAction.GetValueOrDefault() == valueOrDefault) & feeAction != null)
                                {
                                    ExchRateDto exchRateDto3 = this.fillExchngedtofromconfirmpnl(model, webContext);
                                    this._AdminFeeCommandService.deleteExchRate(exchRateDto3);
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTADMFEE27"), false));
                                }
                            }
                        }
                    }
                }
                // Errors keep the user on the confirmation page; with only messages they are
                // parked for the entry page and the browser is redirected there.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    this._CoreUtil.setModelErrors(appErrors, base.ModelState);
                    actionResult = base.View(ControllerConstants.DisplayPage.AdministrativeFeesView.ToString(), model);
                }
                else if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    webContext.AppErrors.AddAppErrors(appErrors);
                    actionResult = base.RedirectToAction("ProcessRequest", AdministrativeFunctionController.ControllerName, new
                    {
                        displayPage = ControllerConstants.DisplayPage.AdministrativeFees.ToString()
                    });
                }
            }
            else
            {
                actionResult = base.View(ControllerConstants.DisplayPage.AdministrativeFeesView.ToString(), model);
            }
            return actionResult;
        }

        /// <summary>
        /// Used for add. ApplicationType comes from AppType, which bindAllDropDowns has kept when
        /// configured or set to the first configured type.
        /// </summary>
        protected CdSrvcFeeTypeDto fillAdmindtofromconfirmpnl(AdministrativeFeesVM model)
        {
            // Only the form fields plus the last-update stamp and user are set; the create stamp,
            // description and disbursement code are added by the caller when a current record
            // exists.
            CdSrvcFeeTypeDto cdSrvcFeeTypeDto = new CdSrvcFeeTypeDto();
            cdSrvcFeeTypeDto.FeeGlCd = model.GlCode;
            cdSrvcFeeTypeDto.SrvcFeeType = model.AdminFeeType;
            cdSrvcFeeTypeDto.SrvcFeeTypeEffDt = StringUtil.ConvertToDateTime(model.ServiceEffectiveDate);
            cdSrvcFeeTypeDto.CdExpDt = StringUtil.ConvertToDateTime(model.ServiceExpirationDate);
            cdSrvcFeeTypeDto.SrvcFeeAmt = StringUtil.ConvertToDecimal(model.FeeAmt);
            cdSrvcFeeTypeDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            cdSrvcFeeTypeDto.LastUpdUserid = ((webContext.UserId == null) ? "" : webContext.UserId);
            cdSrvcFeeTypeDto.ApplicationType = model.AppType;
            return cdSrvcFeeTypeDto;
        }

        /// <summary>
        /// Builds the row for update and delete. It differs from the add builder by carrying
        /// OldSrvcExpDate from OldServiceExpirationDate, set when the grid row was loaded, and by
        /// leaving ApplicationType unset.
        /// </summary>
        protected CdSrvcFeeTypeDto fillAdmindtofromconfirmpnlupdatedelete(AdministrativeFeesVM model)
        {
            CdSrvcFeeTypeDto cdSrvcFeeTypeDto = new CdSrvcFeeTypeDto();
            cdSrvcFeeTypeDto.FeeGlCd = model.GlCode;
            cdSrvcFeeTypeDto.SrvcFeeType = model.AdminFeeType;
            cdSrvcFeeTypeDto.SrvcFeeTypeEffDt = StringUtil.ConvertToDateTime(model.ServiceEffectiveDate);
            cdSrvcFeeTypeDto.CdExpDt = StringUtil.ConvertToDateTime(model.ServiceExpirationDate);
            cdSrvcFeeTypeDto.SrvcFeeAmt = StringUtil.ConvertToDecimal(model.FeeAmt);
            cdSrvcFeeTypeDto.LastUpdTs = DateTime.Now;
            cdSrvcFeeTypeDto.LastUpdUserid = ((webContext.UserId == null) ? "" : webContext.UserId);
            cdSrvcFeeTypeDto.OldSrvcExpDate = StringUtil.ConvertToDateTime(model.OldServiceExpirationDate);
            return cdSrvcFeeTypeDto;
        }

        /// <summary>
        /// Builds the exchange-rate row from the EXR fields. The webContext parameter hides the
        /// controller property of the same name, and every caller here passes that property. A
        /// missing user id is written as an empty string; the workstation and office ids are copied
        /// as they are.
        /// </summary>
        protected ExchRateDto fillExchngedtofromconfirmpnl(AdministrativeFeesVM model, WebSessionContext webContext)
        {
            ExchRateDto exchRateDto = new ExchRateDto();
            exchRateDto.CountryCode = model.CountryCode;
            exchRateDto.EffDate = StringUtil.ConvertToDateTime(model.ServiceEffectiveDateForExr);
            exchRateDto.ExchangeRate = StringUtil.ConvertToDecimal(model.ExchangeReate);
            exchRateDto.LastUpdTs = DateTime.Now;
            exchRateDto.WorkStationId = webContext.WorkstationId;
            exchRateDto.OfficeId = webContext.OfficeId;
            exchRateDto.LastUpdUserid = ((webContext.UserId == null) ? "" : webContext.UserId);
            return exchRateDto;
        }

        /// <summary>
        /// Validation for both fee kinds, used before the confirmation page and again before
        /// writing. ADM: fee type, then effective date, amount and expiry are required; then date
        /// formats and an amount in (0, 99999.99]; then for adds no clash with the current record's
        /// effective date, effective not after expiry, and for adds an effective date after today.
        /// EXR: country and effective date, a rate in (0, 99.99999], and for adds no stored rate
        /// for the same country and date.
        /// </summary>
        private AppErrors validateForProceedAndViewProceed(AdministrativeFeesVM model)
        {
            AppErrors appErrors = new AppErrors();
            if (model.FeeType == "ADM")
            {
                // A blank fee type, including the empty 'Select' entry, reports only ENTADMFEE1;
                // the required checks for the other fields are skipped in that case.
                if (StringUtil.isBlank(model.AdminFeeType))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE1", new string[]
                    {
                        AppResources.lblAdminFeeType
                    }));
                }
                else
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateForRequiredField(AppResources.lblservEffDate, model.ServiceEffectiveDate));
                    // FeeAmt is a nullable decimal; with no value, ToString gives an empty string,
                    // so a missing amount fails the required check.
                    appErrors.addAppErrors(Constants.AppUtil.ValidateForRequiredField(AppResources.lblFeeAmt, model.FeeAmt.ToString()));
                    appErrors.addAppErrors(Constants.AppUtil.ValidateForRequiredField(AppResources.lblservExpDate, model.ServiceExpirationDate));
                }
                // Format and range checks run only when every required value is present.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    if (!StringUtil.isDateInFormat(model.ServiceEffectiveDate))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE2"));
                    }
                    if (!StringUtil.isDateInFormat(model.ServiceExpirationDate))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE3"));
                    }
                    decimal d = StringUtil.ConvertToDecimal(model.FeeAmt);
                    // Example: 0 and 100000 are rejected, 0.01 and 99999.99 pass.
                    if (d <= 0m || d > 99999.99m)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE10").getMessage());
                    }
                }
                // The date rules run only after the formats and amount passed, so the conversions
                // below see dates already checked with isDateInFormat.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    AdministrativeFeesVM.FeeActions? feeAction = model.FeeAction;
                    AdministrativeFeesVM.FeeActions valueOrDefault = AdministrativeFeesVM.FeeActions.add;
                    if ((feeAction.GetValueOrDefault() == valueOrDefault) & feeAction != null)
                    {
                        CdSrvcFeeTypeDto cdSrvcFeeTypeDto = new CdSrvcFeeTypeDto();
                        cdSrvcFeeTypeDto = this._CodeTableQueryService.FetchRecordByAdminFeeType(model.AdminFeeType);
                        // This is a string comparison: the posted date must be written in exactly
                        // the format DateToString gives the current record for a clash to be
                        // caught.
                        if (StringUtil.isNotBlank(model.ServiceEffectiveDate) && cdSrvcFeeTypeDto != null && model.ServiceEffectiveDate.Equals(StringUtil.DateToString(new DateTime?(cdSrvcFeeTypeDto.SrvcFeeTypeEffDt))))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE23"));
                        }
                    }
                    DateTime dateTime = StringUtil.ConvertToDateTime(StringUtil.trimToEmpty(model.ServiceEffectiveDate));
                    DateTime dateTime2 = StringUtil.ConvertToDateTime(StringUtil.trimToEmpty(model.ServiceExpirationDate));
                    // An expiry that converts to DateTime.MinValue skips the order check.
                    if (dateTime > dateTime2 && dateTime2 != DateTime.MinValue)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE5"));
                    }
                    // Past and same-day effective dates are refused only for add or a missing
                    // action, so existing rows can still be edited or removed; Constants.IsDemo
                    // turns the rule off.
                    if (dateTime <= DateTime.Today && !Constants.IsDemo)
                    {
                        feeAction = model.FeeAction;
                        valueOrDefault = AdministrativeFeesVM.FeeActions.add;
                        if (((feeAction.GetValueOrDefault() == valueOrDefault) & feeAction != null) || feeAction == null)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE4"));
                        }
                    }
                }
            }
            else if (model.FeeType == "EXR")
            {
                ExchRateDto[] exchangeRates = null;
                // Rates are loaded before any check because the duplicate loop at the end needs
                // them.
                exchangeRates = this._AdminFeeQueryService.fetchExchRate();
                if (StringUtil.isBlank(model.CountryCode))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN2003", new string[]
                    {
                        AppResources.lblCountryCode
                    }));
                }
                // ValidateDate receives the trimmed text; its errors join any country error and
                // together decide whether the future-date check runs.
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblservEffDate, StringUtil.trimToEmpty(model.ServiceEffectiveDateForExr)));
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // Same rule as for ADM but without the demo switch: an add must take effect
                    // after today.
                    if (StringUtil.ConvertToDateTime(model.ServiceEffectiveDateForExr) <= DateTime.Today)
                    {
                        if (model.FeeAction == AdministrativeFeesVM.FeeActions.add || model.FeeAction == null)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE4"));
                        }
                    }
                }
                // The rate check runs whatever the earlier checks found, so a missing country and
                // a bad rate are reported together.
                if (StringUtil.isBlank(model.ExchangeReate))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN2003", new string[]
                    {
                        AppResources.lblExchRate
                    }));
                }
                else
                {
                    decimal d2 = StringUtil.ConvertToDecimal(model.ExchangeReate);
                    // Example: 1.25 and 99.99999 pass; 0 and 100 give ENTADMFEE19.
                    if (d2 <= 0m || d2 > 99.99999m)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE19"));
                    }
                }
                AdministrativeFeesVM.FeeActions? feeAction = model.FeeAction;
                AdministrativeFeesVM.FeeActions valueOrDefault = AdministrativeFeesVM.FeeActions.add;
                if ((feeAction.GetValueOrDefault() == valueOrDefault) & feeAction != null && Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // The posted country is upper-cased for the match and the stored date is
                    // formatted with DateToString, so the posted date must match that format.
                    // Every matching row adds ENTADMFEE21, so duplicates in the table give
                    // repeated messages.
                    for (int i = 0; i < exchangeRates.Length; i++)
                    {
                        string effectiveDate = StringUtil.DateToString(new DateTime?(exchangeRates[i].EffDate));
                        if (exchangeRates[i].CountryCode.Equals(model.CountryCode.ToUpper()) && model.ServiceEffectiveDateForExr.Equals(effectiveDate))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE21"));
                        }
                    }
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Entry page for alert settings. GRID and a GET both reload the stored settings; PROCEED
        /// checks for changes before the confirmation page. ModelState is cleared after binding, so
        /// only the checks in AlertNotification_Proceed decide the outcome.
        /// </summary>
        [NonAction]
        public ActionResult HandleAlertNotification(IFormCollection incommingFormCollection)
        {
            AlertNotificationVM alertNotificationVM = new AlertNotificationVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(alertNotificationVM).Wait();
            base.ModelState.Clear();
            if (base.IsPostBack)
            {
                Buttons buttons = alertNotificationVM.form_button_Name;
                if (buttons != Buttons.PROCEED)
                {
                    if (buttons != Buttons.GRID)
                    {
                        if (buttons == Buttons.QUIT)
                        {
                            actionResult = base.Quit();
                        }
                    }
                    else
                    {
                        actionResult = this.AlertNotification();
                    }
                }
                else
                {
                    actionResult = this.AlertNotification_Proceed(alertNotificationVM);
                }
            }
            else
            {
                actionResult = this.AlertNotification();
            }
            return actionResult;
        }

        /// <summary>
        /// Confirmation page for alert settings. BACK clears ModelState and DisableProp and shows
        /// the entry page with the posted check boxes; PROCEED saves.
        /// </summary>
        [NonAction]
        public ActionResult HandleAlertNotificationView(IFormCollection incommingFormCollection)
        {
            AlertNotificationVM alertNotificationVM = new AlertNotificationVM();
            ActionResult result = null;
            TryUpdateModelAsync(alertNotificationVM).Wait();
            if (base.IsPostBack)
            {
                Buttons buttons = alertNotificationVM.form_button_Name;
                if (buttons != Buttons.PROCEED)
                {
                    if (buttons == Buttons.BACK)
                    {
                        base.ModelState.Clear();
                        alertNotificationVM.DisableProp = "";
                        result = base.View(ControllerConstants.DisplayPage.AlertNotification.ToString(), alertNotificationVM);
                    }
                }
                else
                {
                    result = this.AlertNotificationView_Proceed(alertNotificationVM);
                }
            }
            else
            {
                result = this.AlertNotificationView(alertNotificationVM);
            }
            return result;
        }

        /// <summary>
        /// Renders the confirmation page view.
        /// </summary>
        [NonAction]
        public ActionResult AlertNotificationView(AlertNotificationVM model)
        {
            return base.View(ControllerConstants.DisplayPage.AlertNotificationView.ToString(), model);
        }

        /// <summary>
        /// Decides whether the confirmation page may be shown; nothing is saved here. With mobile
        /// integration on, stored alerts are compared with the posted boxes and the loop stops at
        /// the first alert that differs; if none differ IRPMBL020 is reported. With integration off
        /// IRPMBL021 is always reported. Any error keeps the user on the entry page.
        /// </summary>
        [NonAction]
        public ActionResult AlertNotification_Proceed(AlertNotificationVM model)
        {
            ActionResult actionResult = null;
            if (base.ModelState.IsValid)
            {
                base.ModelState.Clear();
                AppErrors appErrors = new AppErrors();
                if (Constants.UtilSettings.MobileIntegration)
                {
                    bool alertChanged = false;
                    List<MAlertsDto> aertDto = this._mAlertQueryService.getMAlertsDto();
                    List<MAlertsDto> alertCopies = new List<MAlertsDto>();
                    // The comparison runs on copies; getCheckFlagForAlert only reads them, so the
                    // list from the query service is left as it came.
                    alertCopies = this.createCopyAlertDto(aertDto);
                    foreach (MAlertsDto current in alertCopies)
                    {
                        alertChanged = this.getCheckFlagForAlert(model, current);
                        if (alertChanged)
                        {
                            break;
                        }
                    }
                    if (!alertChanged)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPMBL020, new string[]
                        {
                            AppResources.lblAdmFeeType
                        }));
                    }
                }
                else
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPMBL021));
                }
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, base.ModelState);
                    actionResult = base.View(ControllerConstants.DisplayPage.AlertNotification.ToString(), model);
                }
                else
                {
                    actionResult = base.View(ControllerConstants.DisplayPage.AlertNotificationView.ToString(), model);
                }
            }
            else
            {
                actionResult = base.View(ControllerConstants.DisplayPage.AlertNotification.ToString(), model);
            }
            return actionResult;
        }

        /// <summary>
        /// Saves changed alert settings. Alerts for applications that are not installed are dropped
        /// first, so their rows are never touched. Every remaining alert is copied, its four flags
        /// are set from the posted booleans as 'Y' or 'N', and only copies that changed get new
        /// audit fields and are saved. IRPMBL019 is then set and the user is sent to the General
        /// controller's Default page, also when nothing changed.
        /// </summary>
        [NonAction]
        public ActionResult AlertNotificationView_Proceed(AlertNotificationVM model)
        {
            ActionResult actionResult = null;
            if (base.ModelState.IsValid)
            {
                bool alertChanged = false;
                List<MAlertsDto> alertCopies = new List<MAlertsDto>();
                List<MAlertsDto> storedAlerts = this._mAlertQueryService.getMAlertsDto();
                List<MAlertsDto> alertsDtos = new List<MAlertsDto>();
                if (!Constants.IsPermitAppPresent)
                {
                    // O/O alerts are kept only when Constants.IsPermitAppPresent is set, IFTA
                    // alerts only with IsIFTAAppPresent and FTAX alerts only with
                    // IsFuelTaxAppPresent; APPLICATION is matched ignoring case.
                    storedAlerts = (from x in storedAlerts
                             where !StringUtil.equalsIgnoreCase(x.APPLICATION, "O/O")
                             select x).ToList<MAlertsDto>();
                }
                if (!Constants.IsIFTAAppPresent)
                {
                    storedAlerts = (from x in storedAlerts
                             where !StringUtil.equalsIgnoreCase(x.APPLICATION, "IFTA")
                             select x).ToList<MAlertsDto>();
                }
                if (!Constants.IsFuelTaxAppPresent)
                {
                    storedAlerts = (from x in storedAlerts
                             where !StringUtil.equalsIgnoreCase(x.APPLICATION, "FTAX")
                             select x).ToList<MAlertsDto>();
                }
                // Copies keep the query service's objects unchanged while the flags are rewritten.
                alertCopies = this.createCopyAlertDto(storedAlerts);
                List<MAlertsDto> list3 = new List<MAlertsDto>();
                foreach (MAlertsDto current in alertCopies)
                {
                    // Reset for each alert so one changed alert does not mark the following ones
                    // as changed.
                    alertChanged = false;
                    switch (current.TYPE)
                    {
                        case "ACC_STATUS":
                            // Each flag is compared as an exact string, so a stored 'y' counts as
                            // different from 'Y' and is rewritten as 'Y'.
                            if (current.ALLOW != (model.IRPAccountAllow ? "Y" : "N"))
                            {
                                current.ALLOW = (model.IRPAccountAllow ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.EMAIL != (model.IRPAccountStatus_Email ? "Y" : "N"))
                            {
                                current.EMAIL = (model.IRPAccountStatus_Email ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.TEXT_MESSAGE != (model.IRPAccountStatus_Text ? "Y" : "N"))
                            {
                                current.TEXT_MESSAGE = (model.IRPAccountStatus_Text ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.MOBILE_NOTIFICATION != (model.IRPAccountStatus_MBL ? "Y" : "N"))
                            {
                                current.MOBILE_NOTIFICATION = (model.IRPAccountStatus_MBL ? "Y" : "N");
                                alertChanged = true;
                            }
                            break;

                        case "CRED_DWNLD":
                            if (current.ALLOW != (model.CredentialDownloadAllow ? "Y" : "N"))
                            {
                                current.ALLOW = (model.CredentialDownloadAllow ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.EMAIL != (model.IRPCredentialDownload_Email ? "Y" : "N"))
                            {
                                current.EMAIL = (model.IRPCredentialDownload_Email ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.TEXT_MESSAGE != (model.IRPCredentialDownload_Text ? "Y" : "N"))
                            {
                                current.TEXT_MESSAGE = (model.IRPCredentialDownload_Text ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.MOBILE_NOTIFICATION != (model.IRPCredentialDownload_MBL ? "Y" : "N"))
                            {
                                current.MOBILE_NOTIFICATION = (model.IRPCredentialDownload_MBL ? "Y" : "N");
                                alertChanged = true;
                            }
                            break;

                        case "FL_STATUS":
                            if (current.ALLOW != (model.FleetAllow ? "Y" : "N"))
                            {
                                current.ALLOW = (model.FleetAllow ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.EMAIL != (model.IRPFleetStatus_Email ? "Y" : "N"))
                            {
                                current.EMAIL = (model.IRPFleetStatus_Email ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.TEXT_MESSAGE != (model.IRPFleetStatus_Text ? "Y" : "N"))
                            {
                                current.TEXT_MESSAGE = (model.IRPFleetStatus_Text ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.MOBILE_NOTIFICATION != (model.IRPFleetStatus_MBL ? "Y" : "N"))
                            {
                                current.MOBILE_NOTIFICATION = (model.IRPFleetStatus_MBL ? "Y" : "N");
                                alertChanged = true;
                            }
                            break;

                        case "RWL_NOTICE":
                            if (current.ALLOW != (model.RenewalNoticeAllow ? "Y" : "N"))
                            {
                                current.ALLOW = (model.RenewalNoticeAllow ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.EMAIL != (model.IRPRenewalNotice_Email ? "Y" : "N"))
                            {
                                current.EMAIL = (model.IRPRenewalNotice_Email ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.TEXT_MESSAGE != (model.IRPRenewalNotice_Text ? "Y" : "N"))
                            {
                                current.TEXT_MESSAGE = (model.IRPRenewalNotice_Text ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.MOBILE_NOTIFICATION != (model.IRPRenewalNotice_MBL ? "Y" : "N"))
                            {
                                current.MOBILE_NOTIFICATION = (model.IRPRenewalNotice_MBL ? "Y" : "N");
                                alertChanged = true;
                            }
                            break;

                        case "SUSPENSION":
                            if (current.ALLOW != (model.SuspensionAllow ? "Y" : "N"))
                            {
                                current.ALLOW = (model.SuspensionAllow ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.EMAIL != (model.IRPSuspension_Email ? "Y" : "N"))
                            {
                                current.EMAIL = (model.IRPSuspension_Email ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.TEXT_MESSAGE != (model.IRPSuspension_Text ? "Y" : "N"))
                            {
                                current.TEXT_MESSAGE = (model.IRPSuspension_Text ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.MOBILE_NOTIFICATION != (model.IRPSuspension_MBL ? "Y" : "N"))
                            {
                                current.MOBILE_NOTIFICATION = (model.IRPSuspension_MBL ? "Y" : "N");
                                alertChanged = true;
                            }
                            break;

                        case "VEH_STATUS":
                            if (current.ALLOW != (model.VehicleAllow ? "Y" : "N"))
                            {
                                current.ALLOW = (model.VehicleAllow ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.EMAIL != (model.IRPVehicleStatus_Email ? "Y" : "N"))
                            {
                                current.EMAIL = (model.IRPVehicleStatus_Email ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.TEXT_MESSAGE != (model.IRPVehicleStatus_Text ? "Y" : "N"))
                            {
                                current.TEXT_MESSAGE = (model.IRPVehicleStatus_Text ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.MOBILE_NOTIFICATION != (model.IRPVehicleStatus_MBL ? "Y" : "N"))
                            {
                                current.MOBILE_NOTIFICATION = (model.IRPVehicleStatus_MBL ? "Y" : "N");
                                alertChanged = true;
                            }
                            break;

                        case "PRMT_ACC_STATUS":
                            if (current.ALLOW != (model.PMTAccountAllow ? "Y" : "N"))
                            {
                                current.ALLOW = (model.PMTAccountAllow ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.EMAIL != (model.PMTAccountStatus_Email ? "Y" : "N"))
                            {
                                current.EMAIL = (model.PMTAccountStatus_Email ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.TEXT_MESSAGE != (model.PMTAccountStatus_Text ? "Y" : "N"))
                            {
                                current.TEXT_MESSAGE = (model.PMTAccountStatus_Text ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.MOBILE_NOTIFICATION != (model.PMTAccountStatus_MBL ? "Y" : "N"))
                            {
                                current.MOBILE_NOTIFICATION = (model.PMTAccountStatus_MBL ? "Y" : "N");
                                alertChanged = true;
                            }
                            break;

                        case "PMT_STATUS":
                            if (current.ALLOW != (model.PMTStatusAllow ? "Y" : "N"))
                            {
                                current.ALLOW = (model.PMTStatusAllow ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.EMAIL != (model.PMTStatus_Email ? "Y" : "N"))
                            {
                                current.EMAIL = (model.PMTStatus_Email ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.TEXT_MESSAGE != (model.PMTStatus_Text ? "Y" : "N"))
                            {
                                current.TEXT_MESSAGE = (model.PMTStatus_Text ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.MOBILE_NOTIFICATION != (model.PMTStatus_MBL ? "Y" : "N"))
                            {
                                current.MOBILE_NOTIFICATION = (model.PMTStatus_MBL ? "Y" : "N");
                                alertChanged = true;
                            }
                            break;

                        case "TRN_STATUS":
                            if (current.ALLOW != (model.PMTTransAllow ? "Y" : "N"))
                            {
                                current.ALLOW = (model.PMTTransAllow ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.EMAIL != (model.PMTTransStatus_Email ? "Y" : "N"))
                            {
                                current.EMAIL = (model.PMTTransStatus_Email ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.TEXT_MESSAGE != (model.PMTTransStatus_Text ? "Y" : "N"))
                            {
                                current.TEXT_MESSAGE = (model.PMTTransStatus_Text ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.MOBILE_NOTIFICATION != (model.PMTTransStatus_MBL ? "Y" : "N"))
                            {
                                current.MOBILE_NOTIFICATION = (model.PMTTransStatus_MBL ? "Y" : "N");
                                alertChanged = true;
                            }
                            break;

                        case "REST_NOTIFICATION":
                            if (current.ALLOW != (model.PMTRestrictionNotificationAllow ? "Y" : "N"))
                            {
                                current.ALLOW = (model.PMTRestrictionNotificationAllow ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.EMAIL != (model.PMTRestrictionNotification_Email ? "Y" : "N"))
                            {
                                current.EMAIL = (model.PMTRestrictionNotification_Email ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.TEXT_MESSAGE != (model.PMTRestrictionNotification_Text ? "Y" : "N"))
                            {
                                current.TEXT_MESSAGE = (model.PMTRestrictionNotification_Text ? "Y" : "N");
                                alertChanged = true;
                            }
                            if (current.MOBILE_NOTIFICATION != (model.PMTRestrictionNotification_MBL ? "Y" : "N"))
                            {
                                current.MOBILE_NOTIFICATION = (model.PMTRestrictionNotification_MBL ? "Y" : "N");
                                alertChanged = true;
                            }
                            break;
                    }
                    // Alerts whose TYPE the switch does not handle keep alertChanged false and are
                    // not saved.
                    if (alertChanged)
                    {
                        // Audit fields are set only on changed copies; unchanged copies are not
                        // sent.
                        current.LAST_UPD_TS = DateTime.Now;
                        current.LAST_UPD_USERID = webContext.UserId;
                        current.OFFICE_ID = webContext.OfficeId;
                        current.WORKSTATION_ID = webContext.WorkstationId;
                        // The same changed copy goes into both lists passed to updateMAlertsDto.
                        alertsDtos.Add(current);
                        list3.Add(current);
                    }
                }
                this._mAlertCommandService.updateMAlertsDto(alertsDtos, list3);
                AppErrors appErrors = new AppErrors();
                appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPMBL019).getMessage(), false));
                // Set replaces whatever was already queued in webContext.AppErrors with this
                // single message.
                webContext.AppErrors.Set(appErrors);
                actionResult = base.RedirectToAction("ProcessRequest", GeneralController.ControllerName, new
                {
                    displayPage = "Default"
                });
            }
            else
            {
                actionResult = base.View(ControllerConstants.DisplayPage.AlertNotificationView.ToString(), model);
            }
            return actionResult;
        }

        /// <summary>
        /// Read-only counterpart of the switch in AlertNotificationView_Proceed: true when any of
        /// the four stored flags for this alert's type differs from the posted box, read as 'Y' for
        /// checked and 'N' otherwise. Unknown types give false. The two switches must list the same
        /// types and properties.
        /// </summary>
        private bool getCheckFlagForAlert(AlertNotificationVM model, MAlertsDto itm)
        {
            bool result = false;
            switch (itm.TYPE)
            {
                case "ACC_STATUS":
                    if (itm.ALLOW != (model.IRPAccountAllow ? "Y" : "N") || itm.EMAIL != (model.IRPAccountStatus_Email ? "Y" : "N") || itm.TEXT_MESSAGE != (model.IRPAccountStatus_Text ? "Y" : "N") || itm.MOBILE_NOTIFICATION != (model.IRPAccountStatus_MBL ? "Y" : "N"))
                    {
                        result = true;
                    }
                    break;

                case "CRED_DWNLD":
                    if (itm.ALLOW != (model.CredentialDownloadAllow ? "Y" : "N") || itm.EMAIL != (model.IRPCredentialDownload_Email ? "Y" : "N") || itm.TEXT_MESSAGE != (model.IRPCredentialDownload_Text ? "Y" : "N") || itm.MOBILE_NOTIFICATION != (model.IRPCredentialDownload_MBL ? "Y" : "N"))
                    {
                        result = true;
                    }
                    break;

                case "FL_STATUS":
                    if (itm.ALLOW != (model.FleetAllow ? "Y" : "N") || itm.EMAIL != (model.IRPFleetStatus_Email ? "Y" : "N") || itm.TEXT_MESSAGE != (model.IRPFleetStatus_Text ? "Y" : "N") || itm.MOBILE_NOTIFICATION != (model.IRPFleetStatus_MBL ? "Y" : "N"))
                    {
                        result = true;
                    }
                    break;

                case "RWL_NOTICE":
                    if (itm.ALLOW != (model.RenewalNoticeAllow ? "Y" : "N") || itm.EMAIL != (model.IRPRenewalNotice_Email ? "Y" : "N") || itm.TEXT_MESSAGE != (model.IRPRenewalNotice_Text ? "Y" : "N") || itm.MOBILE_NOTIFICATION != (model.IRPRenewalNotice_MBL ? "Y" : "N"))
                    {
                        result = true;
                    }
                    break;

                case "SUSPENSION":
                    if (itm.ALLOW != (model.SuspensionAllow ? "Y" : "N") || itm.EMAIL != (model.IRPSuspension_Email ? "Y" : "N") || itm.TEXT_MESSAGE != (model.IRPSuspension_Text ? "Y" : "N") || itm.MOBILE_NOTIFICATION != (model.IRPSuspension_MBL ? "Y" : "N"))
                    {
                        result = true;
                    }
                    break;

                case "VEH_STATUS":
                    if (itm.ALLOW != (model.VehicleAllow ? "Y" : "N") || itm.EMAIL != (model.IRPVehicleStatus_Email ? "Y" : "N") || itm.TEXT_MESSAGE != (model.IRPVehicleStatus_Text ? "Y" : "N") || itm.MOBILE_NOTIFICATION != (model.IRPVehicleStatus_MBL ? "Y" : "N"))
                    {
                        result = true;
                    }
                    break;

                case "PRMT_ACC_STATUS":
                    if (itm.ALLOW != (model.PMTAccountAllow ? "Y" : "N") || itm.EMAIL != (model.PMTAccountStatus_Email ? "Y" : "N") || itm.TEXT_MESSAGE != (model.PMTAccountStatus_Text ? "Y" : "N") || itm.MOBILE_NOTIFICATION != (model.PMTAccountStatus_MBL ? "Y" : "N"))
                    {
                        result = true;
                    }
                    break;

                case "PMT_STATUS":
                    if (itm.ALLOW != (model.PMTStatusAllow ? "Y" : "N") || itm.EMAIL != (model.PMTStatus_Email ? "Y" : "N") || itm.TEXT_MESSAGE != (model.PMTStatus_Text ? "Y" : "N") || itm.MOBILE_NOTIFICATION != (model.PMTStatus_MBL ? "Y" : "N"))
                    {
                        result = true;
                    }
                    break;

                case "TRN_STATUS":
                    if (itm.ALLOW != (model.PMTTransAllow ? "Y" : "N") || itm.EMAIL != (model.PMTTransStatus_Email ? "Y" : "N") || itm.TEXT_MESSAGE != (model.PMTTransStatus_Text ? "Y" : "N") || itm.MOBILE_NOTIFICATION != (model.PMTTransStatus_MBL ? "Y" : "N"))
                    {
                        result = true;
                    }
                    break;

                case "REST_NOTIFICATION":
                    if (itm.ALLOW != (model.PMTRestrictionNotificationAllow ? "Y" : "N") || itm.EMAIL != (model.PMTRestrictionNotification_Email ? "Y" : "N") || itm.TEXT_MESSAGE != (model.PMTRestrictionNotification_Text ? "Y" : "N") || itm.MOBILE_NOTIFICATION != (model.PMTRestrictionNotification_MBL ? "Y" : "N"))
                    {
                        result = true;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sets ALLOW from a boolean and reports whether it changed. The test parses as (ALLOW ==
        /// "Y") == allow: with ALLOW 'N' and allow true it is false, so ALLOW becomes 'Y' and true
        /// is returned; with ALLOW 'Y' and allow true nothing changes and false is returned.
        /// </summary>
        private bool setAlertValue(MAlertsDto itm, bool allow)
        {
            if (!(itm.ALLOW == "Y" == allow))
            {
                itm.ALLOW = (allow ? "Y" : "N");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Field-by-field copy into new MAlertsDto objects, so changes to a copy do not reach the
        /// list passed in. OFFICE_ID is not among the copied fields; AlertNotificationView_Proceed
        /// sets it on every copy it saves.
        /// </summary>
        public List<MAlertsDto> createCopyAlertDto(List<MAlertsDto> mAlertDtoList)
        {
            List<MAlertsDto> copies = new List<MAlertsDto>();
            foreach (MAlertsDto current in mAlertDtoList)
            {
                MAlertsDto item = new MAlertsDto
                {
                    ALLOW = current.ALLOW,
                    EMAIL = current.EMAIL,
                    TEXT_MESSAGE = current.TEXT_MESSAGE,
                    MOBILE_NOTIFICATION = current.MOBILE_NOTIFICATION,
                    APPLICATION = current.APPLICATION,
                    CREATE_TS = current.CREATE_TS,
                    CREATE_USERID = current.CREATE_USERID,
                    LAST_UPD_TS = current.LAST_UPD_TS,
                    LAST_UPD_USERID = current.LAST_UPD_USERID,
                    NAME = current.NAME,
                    TYPE = current.TYPE,
                    WORKSTATION_ID = current.WORKSTATION_ID
                };
                copies.Add(item);
            }
            return copies;
        }

        /// <summary>
        /// Loads the stored alerts into the entry page model: each TYPE fills its four check boxes,
        /// with 'Y' read ignoring case, and its description from NAME. When a type occurs more than
        /// once the last row wins; unknown types are ignored. With mobile integration off IRPMBL021
        /// is put into ModelState; the same view is rendered either way.
        /// </summary>
        [NonAction]
        public ActionResult AlertNotification()
        {
            ActionResult actionResult = null;
            AlertNotificationVM alertNotificationVM = new AlertNotificationVM();
            List<MAlertsDto> aertDto = this._mAlertQueryService.getMAlertsDto();
            bool allow = false;
            bool email = false;
            bool textMessage = false;
            bool mobileNotification = false;
            foreach (MAlertsDto current in aertDto)
            {
                allow = StringUtil.equalsIgnoreCase(current.ALLOW, "Y");
                email = StringUtil.equalsIgnoreCase(current.EMAIL, "Y");
                textMessage = StringUtil.equalsIgnoreCase(current.TEXT_MESSAGE, "Y");
                mobileNotification = StringUtil.equalsIgnoreCase(current.MOBILE_NOTIFICATION, "Y");
                switch (current.TYPE)
                {
                    case "ACC_STATUS":
                        alertNotificationVM.IRPAccountAllow = allow;
                        alertNotificationVM.IRPAccountStatus_Email = email;
                        alertNotificationVM.IRPAccountStatus_Text = textMessage;
                        alertNotificationVM.IRPAccountStatus_MBL = mobileNotification;
                        alertNotificationVM.IRPAccountTypeDesc = current.NAME;
                        break;

                    case "CRED_DWNLD":
                        alertNotificationVM.CredentialDownloadAllow = allow;
                        alertNotificationVM.IRPCredentialDownload_Email = email;
                        alertNotificationVM.IRPCredentialDownload_Text = textMessage;
                        alertNotificationVM.IRPCredentialDownload_MBL = mobileNotification;
                        alertNotificationVM.CredentialDownloadTypeDesc = current.NAME;
                        break;

                    case "FL_STATUS":
                        alertNotificationVM.FleetAllow = allow;
                        alertNotificationVM.IRPFleetStatus_Email = email;
                        alertNotificationVM.IRPFleetStatus_Text = textMessage;
                        alertNotificationVM.IRPFleetStatus_MBL = mobileNotification;
                        alertNotificationVM.FleetTypeDesc = current.NAME;
                        break;

                    case "RWL_NOTICE":
                        alertNotificationVM.RenewalNoticeAllow = allow;
                        alertNotificationVM.RenewalNoticeTypeDesc = current.NAME;
                        alertNotificationVM.IRPRenewalNotice_Email = email;
                        alertNotificationVM.IRPRenewalNotice_Text = textMessage;
                        alertNotificationVM.IRPRenewalNotice_MBL = mobileNotification;
                        break;

                    case "SUSPENSION":
                        alertNotificationVM.SuspensionAllow = allow;
                        alertNotificationVM.SuspensionTypeDesc = current.NAME;
                        alertNotificationVM.IRPSuspension_Email = email;
                        alertNotificationVM.IRPSuspension_Text = textMessage;
                        alertNotificationVM.IRPSuspension_MBL = mobileNotification;
                        break;

                    case "VEH_STATUS":
                        alertNotificationVM.VehicleAllow = allow;
                        alertNotificationVM.VehicleTypeDesc = current.NAME;
                        alertNotificationVM.IRPVehicleStatus_Email = email;
                        alertNotificationVM.IRPVehicleStatus_Text = textMessage;
                        alertNotificationVM.IRPVehicleStatus_MBL = mobileNotification;
                        break;

                    case "PRMT_ACC_STATUS":
                        alertNotificationVM.PMTAccountAllow = allow;
                        alertNotificationVM.PMTAccountTypeDesc = current.NAME;
                        alertNotificationVM.PMTAccountStatus_Email = email;
                        alertNotificationVM.PMTAccountStatus_Text = textMessage;
                        alertNotificationVM.PMTAccountStatus_MBL = mobileNotification;
                        break;

                    case "PMT_STATUS":
                        alertNotificationVM.PMTStatusAllow = allow;
                        alertNotificationVM.PMTStatusTypeDesc = current.NAME;
                        alertNotificationVM.PMTStatus_Email = email;
                        alertNotificationVM.PMTStatus_Text = textMessage;
                        alertNotificationVM.PMTStatus_MBL = mobileNotification;
                        break;

                    case "TRN_STATUS":
                        alertNotificationVM.PMTTransAllow = allow;
                        alertNotificationVM.PMTTransTypeDesc = current.NAME;
                        alertNotificationVM.PMTTransStatus_Email = email;
                        alertNotificationVM.PMTTransStatus_Text = textMessage;
                        alertNotificationVM.PMTTransStatus_MBL = mobileNotification;
                        break;

                    case "REST_NOTIFICATION":
                        alertNotificationVM.PMTRestrictionNotificationAllow = allow;
                        alertNotificationVM.PMTRestrictionNotificationTypeDesc = current.NAME;
                        alertNotificationVM.PMTRestrictionNotification_Email = email;
                        alertNotificationVM.PMTRestrictionNotification_Text = textMessage;
                        alertNotificationVM.PMTRestrictionNotification_MBL = mobileNotification;
                        break;
                }
            }
            AppErrors appErrors = new AppErrors();
            if (!Constants.UtilSettings.MobileIntegration)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPMBL021));
            }
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, base.ModelState);
                actionResult = base.View(ControllerConstants.DisplayPage.AlertNotification.ToString(), alertNotificationVM);
            }
            else
            {
                actionResult = base.View(ControllerConstants.DisplayPage.AlertNotification.ToString(), alertNotificationVM);
            }
            return actionResult;
        }

        /// <summary>
        /// Entry page for announcements. After the button picks a result, the view model is pulled
        /// back out of that result and its audience list filled, so every path that renders an
        /// AnnouncementVM gets AnncForList.
        /// </summary>
        [NonAction]
        public ActionResult HandleAnnouncement(IFormCollection incommingFormCollection)
        {
            AnnouncementVM announcementVM = new AnnouncementVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(announcementVM).Wait();
            if (base.IsPostBack)
            {
                Buttons buttons = announcementVM.form_button_Name;
                if (buttons != Buttons.PROCEED)
                {
                    if (buttons != Buttons.GRID)
                    {
                        if (buttons == Buttons.QUIT)
                        {
                            actionResult = base.Quit();
                        }
                    }
                    else
                    {
                        actionResult = this.Announcement();
                    }
                }
                else
                {
                    actionResult = this.Announcement_Proceed(announcementVM);
                }
            }
            else
            {
                actionResult = this.Announcement();
            }
            // getModelNameFromActionResult hands back the chosen result's model; the as cast gives
            // null for anything that is not an AnnouncementVM, and then nothing is bound.
            announcementVM = (this._CoreUtil.getModelNameFromActionResult(actionResult) as AnnouncementVM);
            if (announcementVM != null)
            {
                this.bindAllDropDowns(announcementVM);
            }
            return actionResult;
        }

        /// <summary>
        /// Opens the entry page. In UPDATE_ANNOUNCEMENT mode the request is bound again only to
        /// read ID, and the stored announcement is loaded through FillAnnouncementModel. Otherwise
        /// an empty model gets the role list, a disabled ID field and the required fields marked.
        /// </summary>
        public ActionResult Announcement()
        {
            ActionResult result = null;
            AnnouncementVM model = new AnnouncementVM();
            base.ModelState.Clear();
            // The same IrpFunction test decides update or insert in AnnouncementView_Proceed and
            // AnnouncementToAlertDto, so all three must agree on the 'UPDATE_ANNOUNCEMENT' text.
            if (StringUtil.equalsIgnoreCase(this.webContext.IrpFunction, "UPDATE_ANNOUNCEMENT"))
            {
                base.TryUpdateModelAsync(model).Wait();
                result = this.FillAnnouncementModel(StringUtil.ConvertToInt(model.ID));
            }
            else
            {
                List<string> disabledFields = new List<string>();
                model.RoleList = new List<SelectListItemVo>();
                List<MvRoleDto> roles = this._MvRoleQueryService.getMvRoleDtoListForInquiry("", "");
                // Roles sharing a RoleName are reduced to the first of each name and then listed
                // by name; each option's value is the RoleId as text.
                roles = (from a in roles
                         group a by a.RoleName into g
                         select g.FirstOrDefault<MvRoleDto>()).ToList<MvRoleDto>();
                foreach (MvRoleDto current in 
                    from a in roles
                    orderby a.RoleName
                    select a)
                {
                    model.RoleList.Add(new SelectListItemVo
                    {
                        Text = current.RoleName,
                        Value = current.RoleId.ToString()
                    });
                }
                // The disabled field name is taken from the ID expression through cNameFor, so it
                // matches the rendered field.
                disabledFields.Add(WelvidexGenericHtmlHelper.cNameFor<AnnouncementVM, int?>(this.htmlHelper, (AnnouncementVM x) => x.ID).ToString());
                model.setDisableProp(disabledFields);
                this.setAnnouncementRequiredProperties(model);
                result = base.View(ControllerConstants.DisplayPage.Announcement.ToString(), model);
            }
            return result;
        }

        /// <summary>
        /// Checks the entry and shows the confirmation page when clean, otherwise the entry page
        /// with the errors. Any exception is logged as fatal and rethrown wrapped, with the
        /// original kept as inner exception.
        /// </summary>
        [NonAction]
        public ActionResult Announcement_Proceed(AnnouncementVM model)
        {
            AppErrors appErrors = new AppErrors();
            ActionResult actionResult = null;
            try
            {
                if (base.ModelState.IsValid)
                {
                    base.ModelState.Clear();
                    appErrors.addAppErrors(this.validateAnnouncement(model));
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        this._CoreUtil.setModelErrors(appErrors, base.ModelState);
                        actionResult = base.View(ControllerConstants.DisplayPage.Announcement.ToString(), model);
                    }
                    else
                    {
                        actionResult = base.View(ControllerConstants.DisplayPage.AnnouncementView.ToString(), model);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AdministrativeFunctionController.Announcement_Proceed(): " + ex.Message, ex);
                throw new Exception("Exception in AdministrativeFunctionController.Announcement_Proceed(): " + ex.Message, ex);
            }
            return actionResult;
        }

        /// <summary>
        /// Saves the confirmed announcement. In UPDATE_ANNOUNCEMENT mode the stored alert with the
        /// model's ID supplies its id, create stamp and create user, so an update keeps the
        /// original creation record; otherwise a new announcement is inserted. The success message
        /// is set in webContext.AppErrors and the user is redirected to the General controller's
        /// Default page.
        /// </summary>
        [NonAction]
        public ActionResult AnnouncementView_Proceed(AnnouncementVM model)
        {
            AppErrors appErrors = new AppErrors();
            AlertDto alertDto = new AlertDto();
            ActionResult actionResult = null;
            try
            {
                if (base.ModelState.IsValid)
                {
                    base.ModelState.Clear();
                    alertDto = this.AnnouncementToAlertDto(model);
                    if (StringUtil.equalsIgnoreCase(this.webContext.IrpFunction, "UPDATE_ANNOUNCEMENT"))
                    {
                        // When no alert has that ID, the row keeps the values from
                        // AnnouncementToAlertDto and is passed to updateAlertDto as it is.
                        AlertDto alertByAlertId = this._alertQueryService.GetAlertByAlertId(StringUtil.ConvertToInt(model.ID));
                        if (alertByAlertId != null)
                        {
                            alertDto.AlertId = alertByAlertId.AlertId;
                            alertDto.CreateTs = alertByAlertId.CreateTs;
                            alertDto.CreateUserid = alertByAlertId.CreateUserid;
                        }
                        this._alertCommandService.updateAlertDto(alertDto);
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("GEN4428", new string[]
                        {
                            AppResources.hdrAnnouncementDetails
                        }).getMessage(), false));
                    }
                    else
                    {
                        this._alertCommandService.insertAlertDtoForAnnouncement(alertDto);
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("GEN4427", new string[]
                        {
                            AppResources.hdrAnnouncementDetails
                        }).getMessage(), false));
                    }
                    // Set replaces anything already queued, and the redirect goes to the General
                    // controller rather than back to this one.
                    webContext.AppErrors.Set(appErrors);
                    actionResult = base.RedirectToAction("ProcessRequest", GeneralController.ControllerName, new
                    {
                        displayPage = "Default"
                    });
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AdministrativeFunctionController.Announcement_Proceed(): " + ex.Message, ex);
                throw new Exception("Exception in AdministrativeFunctionController.Announcement_Proceed(): " + ex.Message, ex);
            }
            return actionResult;
        }

        /// <summary>
        /// Audience 'S' needs at least one selected role (GEN07); the description must not be blank
        /// (GEN01); both date-times are formatted and validated; and only when nothing failed, an
        /// effective time after the expiry gives IRPFLT119. Example: effective 10:00 and expiry
        /// 09:00 on the same day fails, while equal times pass.
        /// </summary>
        public AppErrors validateAnnouncement(AnnouncementVM model)
        {
            AppErrors appErrors = new AppErrors();
            // The audience code is compared ignoring case, and a null RoleList counts as no
            // selection.
            if (StringUtil.equalsIgnoreCase(model.AnncFor, "S") && (model.RoleList == null || model.RoleList.Where((SelectListItemVo a) => a.Selected).Count<SelectListItemVo>() == 0))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN07", new string[]
                {
                    AppResources.lblRole
                }));
            }
            if (StringUtil.isEmptyTrim(model.Description))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", new string[]
                {
                    AppResources.lblDescription
                }));
            }
            appErrors.addAppErrors(Constants.AppUtil.ValidateDateTime(AppResources.lblEffectiveDateTime, StringUtil.DateTimeToString(model.AnncEffDt)));
            appErrors.addAppErrors(Constants.AppUtil.ValidateDateTime(AppResources.lblExpirationDateTime, StringUtil.DateTimeToString(model.AnncExpDt)));
            if (Constants.AppUtil.extractErrors(appErrors) == null && model.AnncEffDt > model.AnncExpDt)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT119, new string[]
                {
                    AppResources.lblExpirationDateTime,
                    AppResources.lblEffectiveDateTime
                }));
            }
            return appErrors;
        }

        /// <summary>
        /// Confirmation page for announcements. BACK shows the entry page with the posted model as
        /// it is, including the roles bound from the post; the audience list is filled after the
        /// switch, as in HandleAnnouncement.
        /// </summary>
        public ActionResult HandleAnnouncementView(IFormCollection incommingFormCollection)
        {
            AnnouncementVM announcementVM = new AnnouncementVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(announcementVM).Wait();
            if (base.IsPostBack)
            {
                switch (announcementVM.form_button_Name)
                {
                    case Buttons.PROCEED:
                        actionResult = this.AnnouncementView_Proceed(announcementVM);
                        break;

                    case Buttons.BACK:
                        // ModelState is not cleared on BACK, so the posted values stay in the
                        // fields.
                        actionResult = base.View(ControllerConstants.DisplayPage.Announcement.ToString(), announcementVM);
                        break;

                    case Buttons.QUIT:
                        actionResult = base.Quit();
                        break;

                    case Buttons.CLEAR:
                        break;

                    default:
                        break;
                }
            }
            else
            {
                actionResult = this.AnnouncementView(announcementVM);
            }
            announcementVM = (this._CoreUtil.getModelNameFromActionResult(actionResult) as AnnouncementVM);
            if (announcementVM != null)
            {
                this.bindAllDropDowns(announcementVM);
            }
            return actionResult;
        }


        [NonAction]
        public ActionResult AnnouncementView(AnnouncementVM model)
        {
            return base.View(ControllerConstants.DisplayPage.AnnouncementView.ToString(), model);
        }

        /// <summary>
        /// Maps an announcement to an ANNOUNCEMENT alert for app ENT and module ANCC. For audience
        /// 'S' the selected role ids are joined with '#', so roles 3 and 7 give '3#7', which
        /// FillAnnouncementModel splits again; other audiences store an empty string. Status and
        /// failure texts are a single space. Create and update stamps are now and the current user;
        /// the update path then replaces the create fields from the stored alert. A null model
        /// returns an empty AlertDto.
        /// </summary>
        public AlertDto AnnouncementToAlertDto(AnnouncementVM model)
        {
            bool isUpdate = StringUtil.equalsIgnoreCase(this.webContext.IrpFunction, "UPDATE_ANNOUNCEMENT");
            AlertDto alertDto = new AlertDto();
            if (model != null)
            {
                alertDto.AlertType = "ANNOUNCEMENT";
                alertDto.AlertLevel = model.AnncFor;
                alertDto.EmailStatus = " ";
                alertDto.TextStatus = " ";
                alertDto.MobileStatus = " ";
                alertDto.Content = model.Description;
                if (StringUtil.equalsIgnoreCase(model.AnncFor, "S"))
                {
                    string[] value = (from a in model.RoleList
                                      where a.Selected
                                      select a.Value).ToArray<string>();
                    string programeTxnArea = StringUtil.join(value, '#');
                    alertDto.ProgrameTxnArea = programeTxnArea;
                }
                else
                {
                    alertDto.ProgrameTxnArea = string.Empty;
                }
                alertDto.AppType = "ENT";
                alertDto.ModuleId = "ANCC";
                alertDto.EmailFailureMessage = " ";
                alertDto.TextFailureMessage = " ";
                alertDto.MobileFailureMessage = " ";
                alertDto.EFF_DT = model.AnncEffDt;
                alertDto.EXP_DT = model.AnncExpDt;
                alertDto.CreateTs = DateTime.Now;
                alertDto.CreateUserid = webContext.UserId;
                alertDto.LastUpdTs = DateTime.Now;
                alertDto.LastUpdUserid = webContext.UserId;
                alertDto.OfficeId = webContext.OfficeId;
                alertDto.WorkstationId = webContext.WorkstationId;
            }
            return alertDto;
        }

        /// <summary>
        /// Search page for announcements. BTN validates the criteria, GRID resets the page, and
        /// SELECT opens the chosen row for editing.
        /// </summary>
        public ActionResult HandleAnnouncementSearch(IFormCollection incommingFormCollection)
        {
            AnnouncementVM announcementVmModel = new AnnouncementVM();
            ActionResult result = null;
            this.TryUpdateModelAsync(announcementVmModel).Wait();
            this.bindAllDropDowns(announcementVmModel);
            if (IsPostBack)
            {
                switch (announcementVmModel.form_button_Name)
                {
                    case Buttons.BTN:
                        result = this.AnnouncementSearch_Proceed(announcementVmModel);
                        break;
                    case Buttons.GRID:
                        result = this.AnnouncementSearch();
                        break;
                    case Buttons.QUIT:
                        result = this.Quit();
                        break;
                    case Buttons.CLEAR:
                        break;
                    case Buttons.SELECT:
                        result = this.AnnouncementGridSelect(announcementVmModel, incommingFormCollection);
                        break;
                }
            }
            else
            {
                result = this.AnnouncementSearch();
            }
            return result;
        }
        [NonAction]
        public ActionResult AnnouncementSearch()
        {
            ActionResult result = null;
            this.ModelState.Clear();
            AnnouncementVM model = new AnnouncementVM();
            result = this.View(ControllerConstants.DisplayPage.AnnouncementSearch.ToString(), model);
            return result;
        }



        /// <summary>
        /// Checks the search criteria. At least one of effective date, expiry date or description
        /// is required (GEN1368); a given date is validated, and when both are given and valid the
        /// start must not be after the end (ENTTRANS02). DateTime.MinValue is treated as a date
        /// left out. isDisplayGrid is set only when there are no errors.
        /// </summary>
        [NonAction]
        public ActionResult AnnouncementSearch_Proceed(AnnouncementVM model)
        {
            AppErrors appErrors = new AppErrors();
            DateTime fromDate = DateTime.MinValue;
            DateTime toDate = DateTime.MinValue;

            this.ModelState.Clear();
            if (model.AnncEffDt == DateTime.MinValue
            && model.AnncExpDt == DateTime.MinValue
            && StringUtil.isEmptyTrim(model.Description))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1368));
            }
            else
            {
                if (model.AnncEffDt != DateTime.MinValue)
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblEffectiveDateTime, model.AnncEffDt));
                    fromDate = model.AnncEffDt;
                }

                if (model.AnncExpDt != DateTime.MinValue)
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblExpirationDateTime, model.AnncExpDt));
                    toDate = model.AnncExpDt;
                }

                // The order check needs both dates and no earlier date error.
                if (Constants.AppUtil.extractErrors(appErrors) == null && fromDate != DateTime.MinValue && toDate != DateTime.MinValue && fromDate > toDate)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTTRANS02"));
                }
            }

            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                this._CoreUtil.setModelErrors(appErrors, base.ModelState);
            }
            else
            {
                model.isDisplayGrid = true;
            }
            return View(ControllerConstants.DisplayPage.AnnouncementSearch.ToString(), model);
        }

        /// <summary>
        /// Takes the alert id from the first '#' part of grid_argument, read directly from the
        /// posted form; for example '42#...' loads alert 42 into the entry page.
        /// </summary>
        [NonAction]
        public ActionResult AnnouncementGridSelect(AnnouncementVM model, IFormCollection incommingFormCollection)
        {
            string aParam = this.Request.Form["grid_argument"].ToString();
            string[] grid_argument_ar = aParam.Split('#');

            int announcementId = StringUtil.ConvertToInt(grid_argument_ar[0]);

            return FillAnnouncementModel(announcementId);

        }

        /// <summary>
        /// Builds the entry page for an existing announcement: the audience list, the de-duplicated
        /// sorted role list and the disabled ID field, then the stored alert's dates, text and
        /// audience. For audience 'S' a role is selected when its value equals, ignoring case, one
        /// of the '#' parts of ProgrameTxnArea, so '3#7' selects roles 3 and 7. An unknown id
        /// leaves those fields empty.
        /// </summary>
        [NonAction]
        public ActionResult FillAnnouncementModel(int announcementId)
        {
            AnnouncementVM model = new AnnouncementVM();
            this.ModelState.Clear();
            List<string> lstDisableProperties = new List<string>();
            bindAllDropDowns(model);

            model.RoleList = new List<SelectListItemVo>();
            List<MvRoleDto> roleDtoList = _MvRoleQueryService.getMvRoleDtoListForInquiry(string.Empty, string.Empty);
            roleDtoList = roleDtoList.GroupBy(a => a.RoleName).Select(g => g.FirstOrDefault()).ToList();

            foreach (MvRoleDto mvroleDto in roleDtoList.OrderBy(a => a.RoleName))
            {
                model.RoleList.Add(new SelectListItemVo { Text = mvroleDto.RoleName, Value = mvroleDto.RoleId.ToString() });
            }

            lstDisableProperties.Add(WelvidexGenericHtmlHelper.cNameFor<AnnouncementVM, int?>(this.htmlHelper, x => x.ID).ToString());

            AlertDto alertDto = this._alertQueryService.GetAlertByAlertId(announcementId);
            if (alertDto != null)
            {
                model.ID = alertDto.AlertId;
                model.AnncEffDt = alertDto.EFF_DT;
                model.AnncExpDt = alertDto.EXP_DT;
                model.Description = alertDto.Content;
                model.AnncFor = alertDto.AlertLevel;
                if (StringUtil.equalsIgnoreCase(alertDto.AlertLevel, "S"))
                {
                    string[] selectedroles = alertDto.ProgrameTxnArea.Split('#');
                    model.RoleList.ForEach(a =>
                    {
                        if (StringUtil.equalsIgnoreCaseOr(a.Value, selectedroles))
                            a.Selected = true;
                        else
                            a.Selected = false;
                    });
                }
            }

            model.setDisableProp(lstDisableProperties);
            this.setAnnouncementRequiredProperties(model);
            return this.View(ControllerConstants.DisplayPage.Announcement.ToString(), model);
        }

        /// <summary>
        /// Server-side paged JSON for the announcement search grid. The criteria come from the
        /// FromDate, ToDate and Description form fields, and the sort from the DataTables request
        /// mapped onto four database columns, with ALERT_ID as default. Returned rows are rewritten
        /// before projection: role ids become role names and audience codes other than 'S' become
        /// their text.
        /// </summary>
        public ActionResult getAnnouncementListForUpdate(JQueryDataTableParamModel param)
        {

            DateTime frmDate = StringUtil.ConvertToDateTime(this.Request.Form["FromDate"].ToString());
            DateTime toDate = StringUtil.ConvertToDateTime(this.Request.Form["ToDate"].ToString());
            string description = this.Request.Form["Description"].ToString().Trim();
            int iTotalRecords = -1;

            List<MvRoleDto> roleDtoList = _MvRoleQueryService.getMvRoleDtoListForInquiry(string.Empty, string.Empty);
            roleDtoList = roleDtoList.GroupBy(a => a.RoleName).Select(g => g.FirstOrDefault()).ToList();
            Dictionary<string, string> dic_announcementTypes = Constants.AnnouncementFor;

            string sortCol = string.Empty;
            SortDirection sortOrderDir;
            string[] dbSortCols = new string[] { "CONTENT", "EFF_DT", "EXP_DT", "ALERT_LEVEL" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, dbSortCols, out sortCol, out sortOrderDir);

            if (StringUtil.isBlank(sortCol))
            {
                sortCol = "ALERT_ID";
            }

            // The page number is one-based: with a BLOCK_SIZE of 50, iDisplayStart 0 gives page 1
            // and 100 gives page 3. The page size passed on comes from the separate BlockSize
            // setting.
            int pageNumberwillbe = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
            int defaultBlockSize = StringUtil.ConvertToInt(Constants.UtilSettings.BlockSize);

            // iTotalRecords is filled through ref with the total number of matches.
            DataSet ds = this._alertQueryService.getDsForAnnouncementSearch(frmDate, toDate, description, pageNumberwillbe, sortCol, sortOrderDir, defaultBlockSize, ref iTotalRecords);

            foreach (DataRow dr in ds.Tables[0].AsEnumerable())
            {
                string roles = dr["PROGRAM_TXN_DATA"].ToString();
                // Role ids in PROGRAM_TXN_DATA are split on '#' and matched to the de-duplicated
                // roles, so ids whose role was dropped or is unknown are left out; the names are
                // joined with ', '.
                List<string> rolenames = roleDtoList.Where(x => roles.Split('#').Contains(x.RoleId.ToString())).Select(x => x.RoleName).ToList();
                dr.SetField("PROGRAM_TXN_DATA", StringUtil.join(rolenames.ToArray(), ", "));
                string anncFor = dr["ALERT_LEVEL"].ToString();
                if (!StringUtil.equalsIgnoreCase(anncFor, "S"))
                {
                    // The default AnnouncementFor dictionary is used whatever the user's language;
                    // an unknown code becomes null.
                    string annctype = dic_announcementTypes.Where(a => a.Key == anncFor).Select(b => b.Value).FirstOrDefault();
                    dr.SetField("ALERT_LEVEL", annctype);
                }
            }

            Dictionary<string, string> dic_classificationStatus = this._CodeTableQueryService.getAllCodeTable("ENTCLSTS", this.webContext.UserLanguagePref);

            // The last cell shows the role names for audience 'S' and the audience text otherwise;
            // an ALERT_ID of 0 or null shows as empty.
            IEnumerable<string[]> viewData = (from t in ds.Tables[0].AsEnumerable()
                                              select new string[]
                                                  {
                                                      ((DataRowExtensions.Field<object>(t, "ALERT_ID") ?? (object) 0).ToString() == "0"
                                                          ? string.Empty
                                                          : DataRowExtensions.Field<object>(t, "ALERT_ID").ToString())
                                                      ,
                                                      (DataRowExtensions.Field<object>(t, "CONTENT") ?? string.Empty).ToString()
                                                      , StringUtil.DateToString(DataRowExtensions.Field<DateTime>(t, "EFF_DT")),
                                                       StringUtil.DateToString(DataRowExtensions.Field<DateTime>(t, "EXP_DT")),
                                                        (DataRowExtensions.Field<object>(t, "ALERT_LEVEL") ?? string.Empty).ToString() == "S"
                                                          ? DataRowExtensions.Field<object>(t, "PROGRAM_TXN_DATA").ToString()
                                                          : DataRowExtensions.Field<object>(t, "ALERT_LEVEL").ToString()
                                                          
                                                  });

            // isMore tells the client there are more matches than CLIENT_SIDE_MAX_RECORDS.
            return this.Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = viewData,
                isMore = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Required names are derived from the property expressions through cNameFor so they match
        /// the rendered field names.
        /// </summary>
        private void setAnnouncementRequiredProperties(AnnouncementVM announcementVM)
        {
            List<string> lstRequireProperties = new List<string>();

            lstRequireProperties.Add(WelvidexGenericHtmlHelper.cNameFor<AnnouncementVM, DateTime>(this.htmlHelper, a => a.AnncEffDt).ToString());
            lstRequireProperties.Add(WelvidexGenericHtmlHelper.cNameFor<AnnouncementVM, DateTime>(this.htmlHelper, a => a.AnncExpDt).ToString());
            lstRequireProperties.Add(WelvidexGenericHtmlHelper.cNameFor<AnnouncementVM, string>(this.htmlHelper, a => a.Description).ToString());
            lstRequireProperties.Add(WelvidexGenericHtmlHelper.cNameFor<AnnouncementVM, string>(this.htmlHelper, a => a.AnncFor).ToString());

            announcementVM.setRequiredProps(lstRequireProperties);
        }
        #endregion
        /// <summary>
        /// Invoice print page for IRP and IFTA. BTN searches by account number or TIN, GENERATE
        /// produces the report for the selected rows, and GRID and a GET start over with an empty
        /// model. QUIT returns directly from inside the switch.
        /// </summary>
        public ActionResult HandleIftaIrpInvoice(IFormCollection incommingFormCollection)
        {
            IftaIrpInvoiceVm model = new IftaIrpInvoiceVm();
            ActionResult result = null;
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.CLEAR:
                        break;
                    case Buttons.BTN:
                        result = this.PrintInvoiceSearch(model);
                        break;

                    case Buttons.GENERATE:
                        result = this.Invoice_Generate(model);
                        break;

                    case Buttons.QUIT:
                        return this.Quit();


                    case Buttons.GRID:
                        result = this.PrintInvoice(model);
                        break;
                }
            }
            else
            {
                result = this.PrintInvoice(model);
            }
            return result;
        }

        /// <summary>
        /// The posted model is replaced by an empty one, so nothing posted carries over.
        /// </summary>
        [NonAction]
        public ActionResult PrintInvoice(IftaIrpInvoiceVm model)
        {
            this.ModelState.Clear();
            model = new IftaIrpInvoiceVm();
            return this.returnPrintInvoice(model);
        }
        /// <summary>
        /// Paths that render the invoice page through here get the delivery type list filled.
        /// </summary>
        private ActionResult returnPrintInvoice(IftaIrpInvoiceVm model)
        {
            this.setPageLoadForPrintInvoice(model);
            return this.View(ControllerConstants.DisplayPage.IftaIrpInvoice.ToString(), model);
        }

        /// <summary>
        /// Only the D, E and P entries of the DELTYPE table are offered, matched ignoring case;
        /// Invoice_Generate handles exactly these three.
        /// </summary>
        private void setPageLoadForPrintInvoice(IftaIrpInvoiceVm model)
        {
            Dictionary<string, string> dic_cdAdrsTypes = this._CodeTableQueryService.getAllCodeTable("DELTYPE", this.webContext.UserLanguagePref);
            dic_cdAdrsTypes = dic_cdAdrsTypes.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, new string[] { "D", "E", "P" })).ToDictionary(a => a.Key, a => a.Value);
            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(dic_cdAdrsTypes, false, "D").ToSelectListItems();
        }

        /// <summary>
        /// Search the Account according to AccountNo/TIN
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>

        [NonAction]
        private ActionResult PrintInvoiceSearch(IftaIrpInvoiceVm model)
        {
            // A search needs an account number or a TIN; with neither, ENTCLT230 is shown at once.
            // Otherwise the TIN format and the pairing of account and TIN are checked. A clean
            // search saves both values in TempData for the GENERATE post and shows the grid with
            // the invoice rows reset.
            AppErrors appErrors = new AppErrors();
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                if (StringUtil.equalsIgnoreCaseAnd(string.Empty, new string[] { model.AccountNo, model.TIN }))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT230"));
                    this._CoreUtil.setModelErrors(appErrors, base.ModelState);
                    // Called only to fill the delivery type list; the view it returns is discarded
                    // and the next line renders the page.
                    this.returnPrintInvoice(model);
                    return this.View(ControllerConstants.DisplayPage.IftaIrpInvoice.ToString(), model);
                }

                appErrors.addAppErrors(this.validateTin(model.TIN));
                appErrors.addAppErrors(this.validateInvoiceGenerateBtn(model));
            }

            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                this._CoreUtil.setModelErrors(appErrors, base.ModelState);
                this.returnPrintInvoice(model);
                return this.View(ControllerConstants.DisplayPage.IftaIrpInvoice.ToString(), model);
            }
            else
            {
                if (this.ModelState.IsValid)
                {
                    // TempData keeps the searched values for the next request; Invoice_Generate
                    // falls back to them when the GENERATE post carries neither value.
                    TempData["AccountNo"] = (model.AccountNo == null ? "" : model.AccountNo);
                    TempData["TIN"] = (model.TIN == null ? "" : model.TIN);
                    model.IsDisplayGrid = true;
                    model.IftaIrpInvoiceRows = null;
                    return this.returnPrintInvoice(model);
                }
            }
            return this.returnPrintInvoice(model);
        }

        /// <summary>
        /// JSON source for the invoice grid. A blank AccountNo or TIN is read as -1; any other
        /// value must be a whole number or Convert.ToInt32 throws. With only a TIN, the first
        /// client found for it supplies the account number; otherwise the account number is used,
        /// even when a TIN was also posted. IRP invoices come first, then IFTA.
        /// </summary>
        public ActionResult FillInvoiceGrid(JQueryDataTableParamModel param)
        {
            IftaIrpInvoiceVm model = new IftaIrpInvoiceVm();
            int accountNumber = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32((string)this.Request.Form["AccountNo"]);
            int tin = this.Request.Form["TIN"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32((string)this.Request.Form["TIN"]);
            int iTotalRecords = 0;

            List<EntInvoiceDto> entInvoiceIrpList = new List<EntInvoiceDto>();
            List<EntInvoiceDto> entInvoiceIftaList = new List<EntInvoiceDto>();
            if (tin > 0 && accountNumber == -1)
            {
                EntClientDto entClientDto = null;
                List<EntClientDto> entClientDtoList = new List<EntClientDto>();
                entClientDtoList = this._entClientQueryService.searchTinEntClientDto(tin);
                entClientDto = entClientDtoList.FirstOrDefault();
                if (entClientDto != null)
                {
                    entInvoiceIrpList = this._irpQueryService.fetchInvoicedAuditDetails(entClientDto.can);
                    entInvoiceIftaList = this._iIFTAQueryServices.fetchInvoicedAuditDetails(entClientDto.can);
                }
            }
            else
            {
                entInvoiceIrpList = this._irpQueryService.fetchInvoicedAuditDetails(accountNumber);
                entInvoiceIftaList = this._iIFTAQueryServices.fetchInvoicedAuditDetails(accountNumber);
            }

            List<EntInvoiceDto> entInvoiceDtoList = new List<EntInvoiceDto>();
            // The combined list is built only when at least one source returned rows; otherwise it
            // stays empty.
            if (entInvoiceIrpList.Count > 0 || entInvoiceIftaList.Count > 0)
            {
                entInvoiceDtoList = new List<EntInvoiceDto>(entInvoiceIrpList.Count + entInvoiceIftaList.Count);
                entInvoiceDtoList.AddRange(entInvoiceIrpList);
                entInvoiceDtoList.AddRange(entInvoiceIftaList);
            }

            // LegalName2 is used to hold InvoiceAmtDueUsd in the grid.
            List<EntInvoiceDto> entInvoiceDtoListForGrid = new List<EntInvoiceDto>();
            foreach (EntInvoiceDto entInvoiceDto in entInvoiceDtoList)
            {
                EntInvoiceDto entInvoiceDtoForGrid = new EntInvoiceDto();
                entInvoiceDtoForGrid.LegalName2 = entInvoiceDto.InvoiceAmtDueUsd.ToString();
                entInvoiceDtoForGrid.ProgramArea = entInvoiceDto.ProgramArea;
                entInvoiceDtoForGrid.AccountNo = entInvoiceDto.AccountNo;
                entInvoiceDtoForGrid.InvoiceNo = entInvoiceDto.InvoiceNo;
                entInvoiceDtoForGrid.Description = entInvoiceDto.Description;
                entInvoiceDtoListForGrid.Add(entInvoiceDtoForGrid);
            }
            // Cells are empty, program area, account, invoice number, description and the amount
            // due text.
            IEnumerable<string[]> viewData = from x in entInvoiceDtoListForGrid
                                             select new string[]
                                             {
                                                 "", x.ProgramArea, x.AccountNo.ToString(), x.InvoiceNo.ToString(), x.Description, x.LegalName2
                                             };

            return this.Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = viewData,
                isMore = iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });
        }

        /// <summary>
        /// Shows the grid when ModelState is valid, without going through returnPrintInvoice, so
        /// the delivery type list is not filled on this path.
        /// </summary>
        private ActionResult InvoiceSearch_btnSearch(IftaIrpInvoiceVm model, IFormCollection incommingFormCollection)
        {

            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                model.IsDisplayGrid = true;
            }
            return this.View(ControllerConstants.DisplayPage.IftaIrpInvoice.ToString(), model);
        }

        /// <summary>
        /// AJAX helper returning the client's e-mail when delivery type E is chosen. A nonzero TIN
        /// with account 0 looks the client up by TIN first and uses its account number; otherwise a
        /// positive account number is used directly. Any other type, or no client found, returns an
        /// empty string.
        /// </summary>
        public ActionResult SelectedElectronicDelieveryType_changeEvent(int accountNbr, int tin, string selectedElectronicDdlType)
        {
            string emailId = string.Empty;

            if (tin != 0 && accountNbr == 0)
            {
                EntClientDto entClientDto = null;
                List<EntClientDto> entClientDtoList = new List<EntClientDto>();
                entClientDtoList = this._entClientQueryService.searchTinEntClientDto(tin);
                entClientDto = entClientDtoList.FirstOrDefault();
                if (entClientDto != null)
                {
                    accountNbr = entClientDto.can;
                    EntClientDto entClientDetailsForIfta = this._entClientQueryService.getEntDetalsByCAN(accountNbr);
                    if (entClientDetailsForIfta != null)
                    {
                        if (selectedElectronicDdlType == "E")
                        {
                            emailId = entClientDetailsForIfta.bussClient.emailId;
                        }
                        else if (selectedElectronicDdlType == "D" || selectedElectronicDdlType == "P")
                        {
                            // donothing 
                        }
                    }
                }
            }
            else
            {
                if (accountNbr > 0)
                {
                    EntClientDto entClientDetailsForIfta = this._entClientQueryService.getEntDetalsByCAN(accountNbr);
                    if (entClientDetailsForIfta != null)
                    {
                        if (selectedElectronicDdlType == "E")
                        {
                            emailId = entClientDetailsForIfta.bussClient.emailId;
                        }
                        else if (selectedElectronicDdlType == "D")
                        {
                            // donothing 
                        }
                    }
                }
            }

            return this.Json(new { emailId = emailId });
        }

        /// <summary>
        /// Generates the invoice report for the selected rows and delivers it by the chosen type: D
        /// displays it, E e-mails it to EmailId, P prints it. First the account and TIN pairing and
        /// the delivery fields are validated, and at least one row must be selected. The page is
        /// always rendered again with the grid shown and any messages in ModelState.
        /// </summary>
        private ActionResult Invoice_Generate(IftaIrpInvoiceVm model)
        {
            // Snapshot of the session context, written back after the D path so webContext ends as
            // it began.
            SessionContext SessionContext = this.webContext.ToSessionContext();
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                model.IsDisplayGrid = true;
                // The account and TIN pairing and the delivery fields are checked before row
                // selection, and their errors reach ModelState first.
                AppErrors appErrors = this.validateInvoiceGenerateBtn(model);
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    this._CoreUtil.setModelErrors(appErrors, base.ModelState);
                }
                else
                {
                    bool anyRowSelected = false;
                    // A null or empty row list counts as nothing selected.
                    if (model.IftaIrpInvoiceRows != null)
                    {
                        if (model.IftaIrpInvoiceRows.Count > 0)
                        {
                            anyRowSelected = model.IftaIrpInvoiceRows.Any(a => a.IsSelected);
                        }
                    }
                    // No selected row gives GEN2020, including when no rows were posted at all.
                    if (!anyRowSelected)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN2020"));
                        if (Constants.AppUtil.extractString(appErrors) != null)
                        {
                            this._CoreUtil.setModelErrors(appErrors, base.ModelState);
                        }
                    }
                }
                if (this.ModelState.IsValid)
                {
                    int accountNo = -1; int tin = -1;
                    // Model binding turns empty text fields into null, and null maps to -1 here.
                    accountNo = (model.AccountNo == null ? -1 : Convert.ToInt32(model.AccountNo));
                    tin = (model.TIN == null ? -1 : Convert.ToInt32(model.TIN));

                    // With only a TIN, the first client found for it supplies the account number.
                    if (tin != -1 && accountNo == -1)
                    {
                        List<EntClientDto> entClientDtoList = new List<EntClientDto>();
                        entClientDtoList = this._entClientQueryService.searchTinEntClientDto(tin);
                        EntClientDto entClientDto = new EntClientDto();
                        entClientDto = entClientDtoList.FirstOrDefault();
                        accountNo = entClientDto.can;
                    }

                    // When the post carried neither value, the ones saved by PrintInvoiceSearch
                    // are read back from TempData; reading marks them for removal, so they are
                    // stored again just below.
                    if (accountNo == -1 && tin == -1)
                    {
                        model.AccountNo = TempData["AccountNo"].ToString();
                        accountNo = StringUtil.ConvertToInt(model.AccountNo);
                        model.TIN = TempData["TIN"].ToString();
                        tin = StringUtil.ConvertToInt(model.TIN);
                    }

                    TempData["AccountNo"] = (model.AccountNo == null ? "" : model.AccountNo);
                    TempData["TIN"] = (model.TIN == null ? "" : model.TIN);

                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        this._CoreUtil.setModelErrors(appErrors, base.ModelState);
                        model.IsDisplayGrid = true;
                        return this.returnPrintInvoice(model);
                    }
                    else
                    {
                        int total = 0;
                        // Counts the selected rows; the report call receives this count together
                        // with the selected rows converted by ToVOs.
                        total = model.IftaIrpInvoiceRows.Count(a => a.IsSelected);
                        string reportName = string.Empty;
                        this._EntGenerateReport.ElectronicDeliveryType = model.ElecDevType;
                        string s = string.Empty;
                        List<IftaIrpInvoiceVm.IftaIrpInvoiceRow> selectedRow = new List<IftaIrpInvoiceVm.IftaIrpInvoiceRow>();
                        selectedRow = model.IftaIrpInvoiceRows.Where(a => a.IsSelected).ToList();
                        if (model.ElecDevType == "D")
                        {

                            // The D path builds the report and passes its result to
                            // ShowOrPrintReport, whose output text is put in ViewBag.JavaScript
                            // for the page.
                            s = this._EntGenerateReport.generateIftaIrpInvoiceReport(accountNo, model.QueryTxt, StringUtil.ConvertToInt(total), selectedRow.ToVOs(), model.Printer, this.webContext.ToSessionContext());
                            string outputmsg = null;
                            appErrors.addAppErrors(this._CoreUtil.ShowOrPrintReport(s, AppResources.lbliftairp,
                            "D", Constants.UtilSettings.AppUrl, out outputmsg, this.webContext, null));
                            webContext.FromSessionContextVO(SessionContext);
                            ViewBag.JavaScript = outputmsg;
                        }

                        else if (model.ElecDevType == "E")
                        {
                            s = this._EntGenerateReport.generateIftaIrpInvoiceReport(accountNo, model.QueryTxt, StringUtil.ConvertToInt(total), selectedRow.ToVOs(), model.Printer, this.webContext.ToSessionContext());
                            EmailVo emailVo = new EmailVo();
                            emailVo.Subject = AppResources.lbliftairp;
                            string emailBody = Constants.EmailTemplateTxt.Template;
                            // The E path replaces appErrors with the result of sendEmailForAllApp,
                            // which gets the report result s as the single item of its list
                            // argument.
                            appErrors = this._CorrespondenceCommandService.sendEmailForAllApp(this.webContext.ToSessionContext(), "ENT", new List<string>() { s }, emailVo, model.EmailId, emailBody, "Email", null);
                        }
                        else if (model.ElecDevType == "P")
                        {
                            // For printing, the printer is also placed on the report generator
                            // before the call, and the generator's Message is then added with the
                            // false flag.
                            this._EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                            s = this._EntGenerateReport.generateIftaIrpInvoiceReport(accountNo, model.QueryTxt, StringUtil.ConvertToInt(total), selectedRow.ToVOs(), model.Printer, this.webContext.ToSessionContext());
                            string message = this._EntGenerateReport.Message;
                            appErrors.addAppError(new AppError(message, false));
                        }
                        if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            this._CoreUtil.setModelErrors(appErrors, base.ModelState);
                        }
                        else
                        {
                            this._CoreUtil.setModelErrors(appErrors, base.ModelState);
                        }
                    }
                }
            }
            // Every outcome, valid or not, ends on the invoice page with the grid shown.
            model.IsDisplayGrid = true;
            return this.returnPrintInvoice(model);
        }

        /// <summary>
        /// Checks that the account number and TIN belong together and that the delivery fields are
        /// filled. A positive TIN is looked up by TIN even when an account number is also given;
        /// otherwise a positive account number is looked up by account. No client while no rows
        /// were posted gives ENTCLT239, and so does a client whose TIN differs from the posted one.
        /// Each ENTCLT239 hides the grid and returns at once.
        /// </summary>
        public AppErrors validateInvoiceGenerateBtn(IftaIrpInvoiceVm model)
        {
            AppErrors appErrors = new AppErrors();
            int accountNo = -1; int tin = -1;
            accountNo = (model.AccountNo == null ? -1 : Convert.ToInt32(model.AccountNo));
            tin = (model.TIN == null ? -1 : Convert.ToInt32(model.TIN));

            EntClientDto entClientDto = new EntClientDto();
            if (tin > 0 && accountNo == -1 || (tin > 0 && accountNo > 0))
            {
                List<EntClientDto> entClientDtoList = new List<EntClientDto>();
                entClientDtoList = this._entClientQueryService.searchTinEntClientDto(tin);
                entClientDto = entClientDtoList.FirstOrDefault();
            }
            else if (accountNo > 0)
                entClientDto = this._entClientQueryService.getEntDetalsByCAN(accountNo);
            if (entClientDto == null)
            {
                if (model.IftaIrpInvoiceRows == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT239"));
                    model.IsDisplayGrid = false;
                    return appErrors;
                }
            }
            else
            {
                if (model.TIN != null)
                {
                    // The TIN is compared as text, ignoring case, against the client's tin
                    // converted with ToString.
                    if (!StringUtil.equalsIgnoreCase(model.TIN, entClientDto.tin.ToString()))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT239"));
                        model.IsDisplayGrid = false;
                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                            return appErrors;
                    }
                }
            }

            // When both values are given, the account's own client must have the posted TIN. If it
            // does not, or the account has no client, ENTCLT239 is reported and validation stops
            // here.
            if (tin != -1 && accountNo != -1)
            {
                entClientDto = this._entClientQueryService.getEntClientDto(accountNo);
                if (entClientDto == null || !StringUtil.equalsIgnoreCase(model.TIN, entClientDto.tin.ToString()))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT239"));
                    model.IsDisplayGrid = false;
                    return appErrors;
                }
            }

            if (entClientDto != null)
            {
                if (model.ElecDevType == "E" && entClientDto != null)
                {
                    // For type E a blank EmailId is filled from the client's trimmed e-mail and
                    // ENTCLT231 is reported; with no client e-mail ENTCLT232 is reported; an
                    // address that was given is checked by ValidateEmailId.
                    if ((model.EmailId == null || model.EmailId == "") && entClientDto.bussClient.emailId != null && entClientDto.bussClient.emailId.Trim() != "")
                    {
                        model.EmailId = entClientDto.bussClient.emailId.Trim();
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT231", new string[]
                        { AppResources.lblEmailAddress }));
                    }
                    else if (model.EmailId == "" || model.EmailId == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT232"));
                    }
                    else
                    {
                        appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                    }
                }

                // Printing needs a printer; without one IRPPAY00 is reported.
                if (model.ElecDevType == "P" && model.Printer == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY00));
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                        return appErrors;
                }
            }

            return appErrors;
        }

        /// <summary>
        /// A blank or null TIN passes. Otherwise it must be 9 characters long (ENTCLT233) and must
        /// not convert to 0 (ENTCLT234, with '000000001' and '999999999' passed as range
        /// arguments). Example: '12345' gives ENTCLT233 and '000000000' gives ENTCLT234.
        /// </summary>
        public AppErrors validateTin(string TIN)
        {
            AppErrors appErrors = new AppErrors();
            TIN = TIN ?? string.Empty;
            if (!StringUtil.isEmptyTrim(TIN))
            {
                // Both checks run independently, so a value failing both gets both messages.
                if ((TIN.Length != 9))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT233", new string[]
                    { AppResources.lblTin }));
                }
                if (StringUtil.ConvertToInt(TIN) == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT234", new string[]
                    { AppResources.lblTin, "000000001", "999999999" }));
                }
            }
            return appErrors;
        }

    }
}
