/*
 * Runs a two-page workflow for AAVT deposit records: an entry form and a confirmation or inquiry
 * view, both reached through ProcessRequest according to which page was displayed. On the entry
 * page the posted button decides the action: reset the form; validate and forward to the
 * confirmation view; filter the grid; or prefill the form from a chosen grid row. On the
 * confirmation page the deposit is either saved, returning to a fresh entry form, or the user goes
 * back. Every request binds a new AavtManagementVM from the form. State carried between steps
 * therefore lives in posted fields such as DisableProp, IsUpdate and BatchNo, plus messages queued
 * in webContext.AppErrors for the next render. Three JSON endpoints serve the page's scripts: the
 * month end for a period start, the next batch number for a jurisdiction and month, and paged grid
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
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
using Microsoft.Extensions.Options;
using Utility.Core.Models.AavtManagement;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Core.Interface;
using Utility.Standard.Interface;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Extensions;
using static Utility.Standard.Util.Constants;
using StringUtil = Utility.Standard.Util.StringUtil;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// ProcessRequest overrides a BaseController member, and IsPostBack, webContext, Quit and the
    /// View helpers used below also come from the base class.
    /// </summary>
    public class AavtManagementController : BaseController
    {
        #region Variables

        /// <summary>
        /// Held here as well as passed to the base constructor, so URL id values can be run through
        /// getCelticDecryptionForUrl on the way in and getZenleVikForUrl on the way out.
        /// </summary>
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _ServiceUtil;
        private readonly IAAVTManagementCommandService _aavTManagementCommandService;
        private readonly IAAVTManagementQueryService _aavTManagementQueryService;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly ICdJurQueryService _cdJurQueryService;
        /// <summary>
        /// Used only to turn model expressions into form field names with cNameFor, for the
        /// required list and the comma-separated DisableProp list, so the names follow the property
        /// expressions rather than typed strings.
        /// </summary>
        private readonly HtmlHelper<AavtManagementVM> _HtmlHelper;
        private readonly ICoreUtil _CoreUtil;

        /// <summary>
        /// Fixed controller name, readable without an instance.
        /// </summary>
        public static string ControllerName
        {
            get
            {
                return "AavtManagement";
            }
        }
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aavManagementCommandService"></param>
        /// <param name="aavTManagementQueryService"></param>
        /// <param name="mcsSessionActivityCommandService"></param>
        /// <param name="cdJurQueryService"></param>
        /// <param name="serviceUtil"></param>
        /// <param name="utilSettings"></param>
        /// <param name="httpContextAccessor"></param>
        /// <param name="htmlGenerator"></param>
        /// <param name="compositeViewEngine"></param>
        /// <param name="modelMetadataProvider"></param>
        /// <param name="viewBufferScope"></param>
        /// <param name="actionContextAccessor"></param>
        /// <param name="options"></param>
        /// <param name="htmlHelper"></param>
        /// <param name="iCoreUtil"></param>
        /// <param name="webHostEnvironment"></param>
        public AavtManagementController(IAAVTManagementCommandService aavManagementCommandService, 
            IAAVTManagementQueryService aavTManagementQueryService, 
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            ICdJurQueryService cdJurQueryService,
            ServiceUtil serviceUtil,
            IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope
            , IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, HtmlHelper<AavtManagementVM> htmlHelper, ICoreUtil iCoreUtil, IWebHostEnvironment webHostEnvironment)

        : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _ServiceUtil = serviceUtil;
            _HtmlHelper = htmlHelper;
            _CoreUtil = iCoreUtil;

            _aavTManagementCommandService = aavManagementCommandService;
            _aavTManagementQueryService = aavTManagementQueryService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _cdJurQueryService = cdJurQueryService;
        }

        /// <summary>
        /// ProcessRequest : To process the requests
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <param name="displayPage"></param>
        /// <returns></returns>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Only the two AAVT page values are handled; any other page value leaves the result
            // null.
            ActionResult retVal = null;
            switch (displayPage)
            {
                case (ControllerConstants.DisplayPage.Displayed_AavtManagement):
                    retVal = HandleAavtManagement();
                    break;
                case (ControllerConstants.DisplayPage.Displayed_AavtManagementView):
                    retVal = HandleAavtManagementView();
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// HandleAavtmanagement
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult HandleAavtManagement()
        {
            // A fresh model is bound from the posted form on every request. Wait blocks until
            // binding finishes, so ModelState already holds any binding errors when
            // AavtManagement_Proceed checks IsValid.
            var model = new AavtManagementVM();
            ActionResult retVal = null;
            TryUpdateModelAsync<AavtManagementVM>(model).Wait();
            // A first request shows the initial form; only a post reads form_button_Name to pick
            // the action.
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        retVal = AavtManagement_Proceed(model);
                        break;
                    case Buttons.Back:
                        break;
                    // Reset discards all posted values by building the initial form again,
                    // including the default period and batch lock state.
                    case Buttons.Reset:
                        retVal = InitAavtManagement();
                        break;
                    case Buttons.Quit:
                        retVal = Quit();
                        break;
                    case Buttons.ViewList:
                        retVal = AavtManagement_ViewList(model);
                        break;
                    case Buttons.Update:
                        retVal = AavtManagement_Update(model);
                        break;
                    default:
                        retVal = null;
                        break;
                }
            }
            else
            {
                retVal = InitAavtManagement();
            }
            return retVal;
        }

		/// <summary>
		/// InitAavtManagement
		/// </summary>
		/// <returns></returns>
        [NonAction]
        private ActionResult InitAavtManagement()
        {
            // ModelState is cleared first because HTML helpers prefer ModelState values over the
            // model, so posted values would otherwise override the fresh defaults.
            ModelState.Clear();
            AavtManagementVM model = new AavtManagementVM();
            AppErrors appErrors = new AppErrors();
            // The ENTAAVT11 application message is added on every initial render, before any
            // messages carried over from an earlier step.
            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTAAVT11"));
            // Messages queued by an earlier request, such as the save confirmation from
            // AavtManagementView_Proceed, are merged in and then cleared so they are shown once
            // only.
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                appErrors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }

            // setModelErrors moves the collected messages into ModelState, which is where the view
            // reads them.
            if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            // Select options are not posted back, so every path that renders the entry page
            // reloads the jurisdiction list with getJur(true).
            model.Jurlist = _cdJurQueryService.getJur(true).ToSelectListItems();
            //Reset the Disable & Required fields to original state
            setDisableAndRequiredFields(model);
            // The default transmittal period is the current calendar month. In a 30-day month the
            // from date is day 1 and the to date is day 30; DaysInMonth also yields 29 for a
            // leap-year February. Both are formatted with Constants.DateFormat.
            model.TransPerFormDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).ToString(Constants.DateFormat);
            model.TransPerToDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month)).ToString(Constants.DateFormat);
            // The check received date defaults to today; RegPerc starts from the configured
            // Constants.IrpSettings.RegPerc text, converted with StringUtil.ConvertToDecimal.
            model.DateCheckRec = DateTime.Now.ToString(Constants.DateFormat);
            model.RegPerc = StringUtil.ConvertToDecimal(Constants.IrpSettings.RegPerc);
            return View(ControllerConstants.DisplayPage.Displayed_AavtManagement.ToString(), model);
        }

		/// <summary>
		/// setDisableAndRequiredFields
		/// </summary>
		/// <param name="model"></param>
        public void setDisableAndRequiredFields(AavtManagementVM model)
        {
            // An empty list is passed to setDisableProp, so no field starts out locked. Thirteen
            // field names, every entry field of the form, go to setRequiredProps.
            List<string> disabledFields = new List<string>();
            List<string> requiredFields = new List<string>();
            model.setDisableProp(disabledFields);
            // Names come from cNameFor on the model expressions, so renaming a model property also
            // changes the name sent to the view here.
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.AavtAmt).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.BatchNo).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.CheckAmt).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.CheckNo).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.DateCheckRec).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.DateTransRec).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.ForJurPostDate).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.Jur).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.RegAmt).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.RegPerc).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.TransPerFormDate).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.TransPerToDate).ToString());
            requiredFields.Add(_HtmlHelper.cNameFor(m => m.TransAmt).ToString());
            model.setRequiredProps(requiredFields);
        }

		/// <summary>
		/// HandleAavtManagementView
		/// </summary>
		/// <returns></returns>
        [NonAction]
        public ActionResult HandleAavtManagementView()
        {
            // On a first request this page is the read-only inquiry for one stored deposit. On a
            // post, Proceed saves the confirmed values and Back returns to the entry page with
            // them.
            var model = new AavtManagementVM();
            ActionResult retVal = null;
            TryUpdateModelAsync<AavtManagementVM>(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        retVal = AavtManagementView_Proceed(model);
                        break;
                    case Buttons.Back:
                        retVal = AavtManagementView_Back(model);
                        break;
                    default:
                        retVal = null;
                        break;
                }
            }
            else
            {
                retVal = AavtManagementInquiryView(model);
            }
            return retVal;
        }

		/// <summary>
		/// AavtManagementInquiryView
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
        [NonAction]
        private ActionResult AavtManagementInquiryView(AavtManagementVM model)
        {

            ModelState.Clear();
            model.IsInquiry = true; // This variable is used to decide the View name
            model.Jurlist = _cdJurQueryService.getJur(true).ToSelectListItems();
            ActionResult actionResult = View(ControllerConstants.DisplayPage.Displayed_AavtManagement.ToString(), model);
            // The id query value is HTML-decoded and passed through getCelticDecryptionForUrl
            // before it is converted to the integer key; with no id the string stays empty.
            string idStr = Constants.AppUtil.getQueryStringValue("id");
            string id = string.Empty;
            if (StringUtil.isNotBlank(idStr))
                id = _ServiceUtil.getCelticDecryptionForUrl(HttpUtility.HtmlDecode(idStr));
            // The stored deposit, including the create and update timestamps, user ids and office
            // id, is copied onto the model by DtoToModel before the view page renders it.
            DtoToModel(_aavTManagementQueryService.getMcsAavtDepositDto(StringUtil.ConvertToInt(id)), model);
            actionResult = View(ControllerConstants.DisplayPage.Displayed_AavtManagementView.ToString(), model);
            
            return actionResult;
        }

		/// <summary>
		/// AavtManagement_Proceed
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
        [NonAction]
        private ActionResult AavtManagement_Proceed(AavtManagementVM model)
        {
            // The default result redisplays the entry page, which is also what the branch for
            // invalid ModelState returns after its errors are rewritten.
            model.Jurlist = _cdJurQueryService.getJur(true).ToSelectListItems();

            ActionResult retVal = View(ControllerConstants.DisplayPage.Displayed_AavtManagement.ToString(), model);

            // ModelState.IsValid reflects binding and annotation errors from the
            // TryUpdateModelAsync call in HandleAavtManagement; the server rules run only after
            // those pass.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                // IsDisplayGrid follows IsUpdate, so a form opened from a grid row keeps the grid
                // visible on the next render.
                model.IsDisplayGrid = model.IsUpdate;
                AppErrors serverErrors = ServersideValidate(model);
                if (Constants.AppUtil.extractErrors(serverErrors) != null)
                {
                    // The batch field's locked state must be restored before the form is
                    // redisplayed with errors. Otherwise a follow-up batch number would become
                    // editable. A blank BatchNo is treated as a first batch.
                    setEnableDisableBatchNo((int)(model.BatchNo ?? 0), model);
                    _CoreUtil.setModelErrors(serverErrors, this.ModelState);
                    retVal = View(ControllerConstants.DisplayPage.Displayed_AavtManagement.ToString(), model);
                }
                else
                {
                    // With no errors the confirmation page shows the same values; nothing is
                    // stored until Proceed is posted from that page.
                    retVal = View(ControllerConstants.DisplayPage.Displayed_AavtManagementView.ToString(), model);
                }
            }
            else
            {
                // Binding errors are rebuilt as application errors so they appear in the shared
                // error container. A message without the ': [E]' marker gets the 'GEN01 : [E] '
                // prefix, so 'Amount is invalid' becomes 'GEN01 : [E] Amount is invalid'. Marked
                // messages pass through unchanged.
                AppErrors appErrors = new AppErrors();
                //To display client side validation errors in #error_container
                foreach (string state in ModelState.Keys)
                {
                    for (int i = 0; i < ModelState[state].Errors.Count; i++)
                    {
                        if (!ModelState[state].Errors[i].ErrorMessage.Contains(": [E]"))
                        {
                            string errormessage = ModelState[state].Errors[i].ErrorMessage;
                            appErrors.addAppError("GEN01 : [E] " + errormessage);
                        }
                        else
                        {
                            string errormessage = ModelState[state].Errors[i].ErrorMessage;
                            appErrors.addAppError(errormessage);
                        }
                    }
                }
                // ModelState is cleared before setModelErrors so each binding error appears once,
                // in its converted form, rather than beside its original entry.
                ModelState.Clear();
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            return retVal;
        }

		/// <summary>
		/// AavtManagementView_Back
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
        [NonAction]
        private ActionResult AavtManagementView_Back(AavtManagementVM model)
        {
            // Back re-renders the entry form with the posted values. The batch lock is recomputed
            // from the database, because the freshly bound DisableProp is not adjusted anywhere
            // else on this path.
            ModelState.Clear();
            model.Jurlist = _cdJurQueryService.getJur(true).ToSelectListItems();
            model.IsDisplayGrid = model.IsUpdate;
            // getBatchNo receives the to date's month as two digits, so month 3 becomes "03", its
            // year as text, and the jurisdiction code. A returned number above 1 locks BatchNo
            // through setEnableDisableBatchNo.
            DateTime transmittalPeriod = StringUtil.ConvertToDateTime(model.TransPerToDate);
            int batchNo = _aavTManagementQueryService.getBatchNo(transmittalPeriod.Month.ToString("00"), transmittalPeriod.Year.ToString(), model.Jur);
            setEnableDisableBatchNo(batchNo, model);
            return View(ControllerConstants.DisplayPage.Displayed_AavtManagement.ToString(), model);
        }

		/// <summary>
		/// AavtManagementView_Proceed
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
        [NonAction]
        private ActionResult AavtManagementView_Proceed(AavtManagementVM model)
        {
            // Saves the deposit with the session's user, office and workstation ids, then queues a
            // message and shows a reset entry form instead of the confirmation page.
            ModelState.Clear();
            AppErrors appErrors = new AppErrors();
            model.Jurlist = _cdJurQueryService.getJur(true).ToSelectListItems();

            // Save to DB
            _aavTManagementCommandService.insertMcsAavtDepositDto(ModelToDto(model), webContext.UserId, webContext.OfficeId, webContext.WorkstationId);
            // A BatchNo above 1 selects message ENTAAVT07; a BatchNo of 1 or less selects
            // ENTAAVT06.
            if ((model.BatchNo > 1))
            {
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTAAVT07"), false));
            }
            else
            {
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTAAVT06"), false));
            }
            // The messages go to webContext.AppErrors, not ModelState, because InitAavtManagement
            // clears ModelState first and then reads them back from webContext.
            webContext.AppErrors.AddAppErrors(appErrors);

            return InitAavtManagement();
        }

		/// <summary>
		/// ModelToDto
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
        [NonAction]
        private McsAavtDepositDto ModelToDto(AavtManagementVM model)
        {
            // Each nullable number is read with .Value, so every one must be set; a null would
            // throw InvalidOperationException. ServersideValidate's required-field check runs
            // before the confirmation page that leads here.
            McsAavtDepositDto mcsAavtDepositDto = new McsAavtDepositDto();
            mcsAavtDepositDto.AavtAmt = model.AavtAmt.Value;
            mcsAavtDepositDto.BatchNbr = model.BatchNo.Value;
            mcsAavtDepositDto.CheckAmt = model.CheckAmt.Value;
            mcsAavtDepositDto.CheckNo = model.CheckNo;
            // Date strings go through StringUtil.ConvertToDateTime; ServersideValidate checked
            // them with ValidateDate on the way to the confirmation page.
            mcsAavtDepositDto.CheckRecieveDt = StringUtil.ConvertToDateTime(model.DateCheckRec);
            mcsAavtDepositDto.JurCd = model.Jur;
            mcsAavtDepositDto.RegAmt = model.RegAmt.Value;
            mcsAavtDepositDto.RegPerc = model.RegPerc.Value;
            mcsAavtDepositDto.TransmittalAmt = model.TransAmt.Value;
            mcsAavtDepositDto.TransmittalFromDt = StringUtil.ConvertToDateTime(model.TransPerFormDate);
            mcsAavtDepositDto.TransmittalRecieveDt = StringUtil.ConvertToDateTime(model.DateTransRec);
            mcsAavtDepositDto.TransmittalToDt = StringUtil.ConvertToDateTime(model.TransPerToDate);
            mcsAavtDepositDto.ForeignJurPostDt = StringUtil.ConvertToDateTime(model.ForJurPostDate);
            return mcsAavtDepositDto;
        }

		/// <summary>
		/// DtoToModel
		/// </summary>
		/// <param name="mcsAavtDepositDto"></param>
		/// <param name="model"></param>
        private void DtoToModel(McsAavtDepositDto mcsAavtDepositDto, AavtManagementVM model)
        {
            // Formats the data dates with Constants.DateFormat and the two audit timestamps with
            // Constants.FullDateFormat. It overwrites BatchNo, which AavtManagement_Update
            // replaces afterwards.
            model.AavtAmt = mcsAavtDepositDto.AavtAmt;
            model.BatchNo = mcsAavtDepositDto.BatchNbr;
            model.CheckAmt = mcsAavtDepositDto.CheckAmt;
            model.CheckNo = mcsAavtDepositDto.CheckNo;
            model.DateCheckRec = mcsAavtDepositDto.CheckRecieveDt.ToString(Constants.DateFormat);
            model.Jur = mcsAavtDepositDto.JurCd;
            model.RegAmt = mcsAavtDepositDto.RegAmt;
            model.RegPerc = mcsAavtDepositDto.RegPerc;
            model.TransAmt = mcsAavtDepositDto.TransmittalAmt;
            model.TransPerFormDate = mcsAavtDepositDto.TransmittalFromDt.ToString(Constants.DateFormat);
            model.DateTransRec = mcsAavtDepositDto.TransmittalRecieveDt.ToString(Constants.DateFormat);
            model.TransPerToDate = mcsAavtDepositDto.TransmittalToDt.ToString(Constants.DateFormat);
            model.ForJurPostDate = mcsAavtDepositDto.ForeignJurPostDt.ToString(Constants.DateFormat);
            model.CreateTs = mcsAavtDepositDto.CreateTs.ToString(Constants.FullDateFormat);
            model.LastUpdTs = mcsAavtDepositDto.LastUpdTs.ToString(Constants.FullDateFormat);
            model.CreateUserId = mcsAavtDepositDto.CreateUserid;
            model.LastUpdUserId = mcsAavtDepositDto.LastUpdUserid;
            model.OfficeId = mcsAavtDepositDto.OfficeId;
        }

		/// <summary>
		/// ServersideValidate
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
        //D4P70 'Server Side Validations
        public AppErrors ServersideValidate(AavtManagementVM model)
        {
            // Collects every failing rule instead of stopping at the first. Callers treat a
            // non-null result from extractErrors as failure and show all the messages together.
            AppErrors serverErrors = new AppErrors();

            // ViewList only filters the grid, so that button checks just the two period dates and
            // their order.
            if (model.form_button_Name == Buttons.ViewList)
            {
                //Validate TransPerFormDate
                serverErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblTransmittalPeriodFrom, model.TransPerFormDate));
                //Validate TransPerToDate
                serverErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblTransmittalPeriodTo, model.TransPerToDate));
                // ENTAAVT05 is raised when the from date is later than the to date; equal dates
                // pass.
                if (StringUtil.ConvertToDateTime(model.TransPerFormDate) > StringUtil.ConvertToDateTime( model.TransPerToDate))
                {
                    serverErrors.addAppError(Constants.UtilSettings.ErrorMessages("ENTAAVT05"));
                }
                //If both From Date and To Dates were blank . 
                // Generalized error message should not be displayed for 'From' and 'To' dates.
                if (StringUtil.isBlank(model.TransPerFormDate) && StringUtil.isBlank(model.TransPerToDate))
                    serverErrors.IrpError = serverErrors.IrpError.Where(a => !a.Message.Contains("GEN01")).ToArray();
            }

            // Every other button, Proceed on this page, applies the full set of entry rules below.
            if (model.form_button_Name != Buttons.ViewList)
            {
                //Validate TransPerFormDate
                serverErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblTransmittalPeriodFrom, model.TransPerFormDate));
                //Validate TransPerToDate
                serverErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblTransmittalPeriodTo, model.TransPerToDate));
                if (StringUtil.ConvertToDateTime(model.TransPerFormDate) > StringUtil.ConvertToDateTime(model.TransPerToDate))
                {
                    serverErrors.addAppError(Constants.UtilSettings.ErrorMessages("ENTAAVT05"));
                }

                //Required Fields
                Dictionary<string, string> inAppDict = new Dictionary<string, string>{
                    {AppResources.lblJurisdictionCode, model.Jur},
                    {AppResources.lblTransmittalPeriod, model.TransPerFormDate},
                    {AppResources.lblBatchNumber, (model.BatchNo != null) ? model.BatchNo.ToString() : string.Empty},
                    {AppResources.lblCheckNo, model.CheckNo},
                    {AppResources.lblDateCheckReceived, model.DateCheckRec},
                    {AppResources.lblCheckAmt, (model.CheckAmt != null) ? model.CheckAmt.ToString() : string.Empty},
                    {AppResources.lblRegistrationPerc, (model.RegPerc != null) ? model.RegPerc.ToString() : string.Empty},
                    {AppResources.lblForeignJurisdictionPostdate, model.ForJurPostDate},
                    {AppResources.lblDateTransmittalReceived, model.DateTransRec},
                    {AppResources.lblTransmittalAmount, (model.TransAmt != null) ? model.TransAmt.ToString() : string.Empty},
                    {AppResources.lblRegistrationAmount, (model.RegAmt != null) ? model.RegAmt.ToString() : string.Empty},
                    {AppResources.lblAAVTAmount, (model.AavtAmt != null) ? model.AavtAmt.ToString() : string.Empty}
                    };
                // The dictionary keys are field labels, so ValidateForRequiredFields can name each
                // missing field. Absent numbers become empty strings so they count as missing. The
                // transmittal period is checked through TransPerFormDate only.
                // webContext.ApplicationType is passed along with the fields.
                serverErrors.addAppErrors(Constants.AppUtil.ValidateForRequiredFields(inAppDict, webContext.ApplicationType));

                // BatchNo Max 99  
                if (model.BatchNo > 99)
                {
                    // A batch number of 100 or more adds ENTAAVT01. A null BatchNo compares false
                    // under C# lifted comparison and is left to the required check.
                    serverErrors.addAppError(Constants.UtilSettings.ErrorMessages("ENTAAVT01"));
                }
                // CheckNo Max 10  
                if ((model.CheckNo != null) && (model.CheckNo.Length > 10))
                {
                    // A check number longer than 10 characters adds ENTAAVT02, so an 11-character
                    // value fails; a null CheckNo skips this rule.
                    serverErrors.addAppError(Constants.UtilSettings.ErrorMessages("ENTAAVT02"));
                }
                // DateCheckRec valid DateTime
                serverErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblDateCheckReceived, model.DateCheckRec));
                // ForJurPostDate valid DateTime
                serverErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblForeignJurisdictionPostdate, model.ForJurPostDate));
                // DateTransRec valid DateTime
                serverErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblDateTransmittalReceived, model.DateTransRec));

                //Only Decimal Values accepted   
                if (model.CheckAmt != null)
                    serverErrors.addAppErrors(Constants.AppUtil.ValidateDecimal(model.CheckAmt.Value.ToString(), AppResources.lblCheckAmt, 14, 2, webContext.UserLanguagePref, new decimal(0.0)));
                // The amounts are checked with the arguments 14 and 2 and RegPerc with 5 and 2.
                // Each call also passes webContext.UserLanguagePref and new decimal(0.0), and each
                // runs only when its value is present.
                if (model.TransAmt != null)
                    serverErrors.addAppErrors(Constants.AppUtil.ValidateDecimal(model.TransAmt.Value.ToString(), AppResources.lblTransmittalAmount, 14, 2, webContext.UserLanguagePref, new decimal(0.0)));
                if (model.RegAmt != null)
                    serverErrors.addAppErrors(Constants.AppUtil.ValidateDecimal(model.RegAmt.Value.ToString(), AppResources.lblRegistrationAmount, 14, 2, webContext.UserLanguagePref, new decimal(0.0)));
                if (model.RegPerc != null)
                    serverErrors.addAppErrors(Constants.AppUtil.ValidateDecimal(model.RegPerc.Value.ToString(), AppResources.lblRegistrationPerc, 5, 2, webContext.UserLanguagePref, new decimal(0.0)));
                if (model.AavtAmt != null)
                    serverErrors.addAppErrors(Constants.AppUtil.ValidateDecimal(model.AavtAmt.Value.ToString(), AppResources.lblAAVTAmount, 14, 2, webContext.UserLanguagePref, new decimal(0.0)));
                // RegPerc above 100 adds ENTAAVT03, so exactly 100 passes.
                if ((model.RegPerc != null) && (model.RegPerc > 100))
                {
                    serverErrors.addAppError(Constants.UtilSettings.ErrorMessages("ENTAAVT03"));
                }
                //If Regamt is > Checkamt Per Rules
                if ((model.RegAmt != null) && (model.RegAmt > model.CheckAmt))
                {
                    // A RegAmt greater than CheckAmt adds ENTAAVT04. When CheckAmt is null the
                    // lifted comparison is false, so only the required check reports it.
                    serverErrors.addAppError(Constants.UtilSettings.ErrorMessages("ENTAAVT04"));
                }
                // Same rule for AavtAmt with ENTAAVT10: a CheckAmt of 500 with an AavtAmt of
                // 500.01 fails, while an AavtAmt of 500 passes.
                if ((model.AavtAmt != null) && (model.AavtAmt > model.CheckAmt))
                {
                    serverErrors.addAppError(Constants.UtilSettings.ErrorMessages("ENTAAVT10"));
                }

                //Make sure that Date Received, Date Transmittal Received, and Foreign Jurisdiction Post Date cannot be in the future.
                if (StringUtil.ConvertToDateTime(model.DateCheckRec) > DateTime.Now)
                {
                    // These three dates are compared with the current moment, so a date later than
                    // now adds ENTAAVT08, formatted with that field's label.
                    serverErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTAAVT08"), AppResources.lblDateCheckReceived));
                }
                if (StringUtil.ConvertToDateTime(model.ForJurPostDate) > DateTime.Now)
                {
                    serverErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTAAVT08"), AppResources.lblForeignJurisdictionPostdate));
                }
                if (StringUtil.ConvertToDateTime(model.DateTransRec) > DateTime.Now)
                {
                    serverErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTAAVT08"), AppResources.lblDateTransmittalReceived));
                }

                // A future "transmittal period from" or "transmittal period up to" must lie within the current month.
                DateTime firstDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                // firstDay and lastDay bound the current calendar month and are used for both
                // period dates below.
                DateTime lastDay = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month));
                // Only period dates after today are range-checked: a past period is always
                // accepted, while a future date outside this month adds ENTAAVT09. In a 30-day
                // month, day 30 of this month passes but day 1 of next month fails.
                if (StringUtil.ConvertToDateTime(model.TransPerFormDate) > DateTime.Today)
                {
                    if (!((StringUtil.ConvertToDateTime(model.TransPerFormDate) >= firstDay) && (StringUtil.ConvertToDateTime(model.TransPerFormDate) <= lastDay)))
                    {
                        serverErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTAAVT09"), AppResources.lblTransmittalPeriodFrom));
                    }
                }
                if (StringUtil.ConvertToDateTime(model.TransPerToDate) > DateTime.Today)
                {
                    if (!((StringUtil.ConvertToDateTime(model.TransPerToDate) >= firstDay) && (StringUtil.ConvertToDateTime(model.TransPerToDate) <= lastDay)))
                    {
                        serverErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTAAVT09"), AppResources.lblTransmittalPeriodTo));
                    }
                }
            }
            return serverErrors;
        }

		/// <summary>
		/// getTransPerToDate
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
        //D4P79 'For Change Event of Transmittal Period & TO Date
        public ActionResult getTransPerToDate(string param)
        {
            // JSON endpoint for the change event of the period start. It returns the last day of
            // param's month, so any day of a leap-year February gives day 29; for an invalid date
            // it returns a text message instead.
            DateTime transPerFormDate;
            if (Constants.AppUtil.ValidateDate(param))
            {
                transPerFormDate = StringUtil.ConvertToDateTime(param);
            }
            else
            {
                return Json("Invalid Date Entered by user");
            }
            return Json((new DateTime(transPerFormDate.Year, transPerFormDate.Month, DateTime.DaysInMonth(transPerFormDate.Year, transPerFormDate.Month))).ToString(Constants.DateFormat));
        }

        /// <summary>
        /// setBatchNumber
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public ActionResult setBatchNumber(string param)
        {
            // param has the form jurisdiction#date: index 0 is the jurisdiction code and index 1
            // the date, whose two-digit month and year are passed to getBatchNo.
            string[] paramList;
            paramList = param.Split('#');
            DateTime transDate = StringUtil.ConvertToDateTime(paramList[1]);
            string BatNo = "1";
            string isDisable = "false";
            BatNo = _aavTManagementQueryService.getBatchNo(transDate.Month.ToString("00"), transDate.Year.ToString(), paramList[0]).ToString();
            // Any value other than "1" tells the page to disable BatchNo. For positive batch
            // numbers this matches the BatchNo > 1 rule in setEnableDisableBatchNo.
            if (BatNo != "1")
            {
                isDisable = "true";
            }
            // Both values are sent as strings, for example BatNo "3" with isDisable "true".
            return Json(new { BatNo = BatNo, isDisable = isDisable });
        }

		/// <summary>
		/// AavtManagement_ViewList
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
        [NonAction]
        public ActionResult AavtManagement_ViewList(AavtManagementVM model)
        {
            // The grid is shown unless validation fails. The posted BatchNo first restores its
            // lock, so the field keeps its state on redisplay. The grid rows themselves come later
            // from getAavtDepositList.
            ModelState.Clear();
            model.IsDisplayGrid = true;
            AppErrors appErrors = new AppErrors();
            if (model.BatchNo.HasValue)
                this.setEnableDisableBatchNo((int)model.BatchNo, model);
            appErrors.addAppErrors(this.ServersideValidate(model));
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                model.IsDisplayGrid = false;
            }
            model.Jurlist = _cdJurQueryService.getJur(true).ToSelectListItems();
            return View(ControllerConstants.DisplayPage.Displayed_AavtManagement.ToString(), model);
        }

		/// <summary>
		/// setEnableDisableBatchNo
		/// </summary>
		/// <param name="BatchNo"></param>
		/// <param name="model"></param>
        private void setEnableDisableBatchNo(int BatchNo, AavtManagementVM model)
        {
            // DisableProp is a comma-separated list of field names. For BatchNo above 1 the
            // BatchNo name is appended, with a comma only when the list already has entries;
            // otherwise the name is removed. For example, "A" becomes "A,BatchNo" and then back to
            // "A".
            if (BatchNo > 1)
            {
                if (StringUtil.isNotBlank(model.DisableProp))
                {
                    model.DisableProp = model.DisableProp + "," + _HtmlHelper.cNameFor(m => m.BatchNo).ToString();
                }
                else
                {
                    model.DisableProp = model.DisableProp + _HtmlHelper.cNameFor(m => m.BatchNo).ToString();
                }
            }
            else
            {
                if (StringUtil.isNotBlank(model.DisableProp))
                {
                    // The comma-prefixed form is removed first, so a trailing entry leaves no
                    // stray separator. The second Replace removes any occurrence still left.
                    if (model.DisableProp.Contains("," + _HtmlHelper.cNameFor(m => m.BatchNo).ToString()))
                    {
                        model.DisableProp = model.DisableProp.Replace("," + _HtmlHelper.cNameFor(m => m.BatchNo).ToString(), "");
                    }
                    if (model.DisableProp.Contains(_HtmlHelper.cNameFor(m => m.BatchNo).ToString()))
                    {
                        model.DisableProp = model.DisableProp.Replace(_HtmlHelper.cNameFor(m => m.BatchNo).ToString(), "");
                    }
                }
            }
        }

		/// <summary>
		/// getAavtDepositList
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
        #region Grid Event
        public ActionResult getAavtDepositList(JQueryDataTableParamModel param)
        {
            // Serves the jQuery DataTables server-side protocol. The sort column index and
            // direction come from Request.Form as iSortCol_0 and sSortDir_0, and filters are bound
            // into a fresh model from the same post. The reply carries sEcho, the counts and the
            // row arrays.
            int TotalRecordCount = -1;
            string SortCol = string.Empty;
            int iSortCol = Convert.ToInt32(Request.Form["iSortCol_0"]);
            // The index picks a name out of param.sColumns, the comma-separated column list sent
            // by the grid.
            SortCol = param.sColumns.Split(',')[iSortCol];
            //selectedId, Jur, BatchNo, CheckNo, DateCheckRec, CheckAmt, TransAmt, RegAmt, AavtAmt, Uid

            Dictionary<string, object> queryParams = new Dictionary<string, object>();

            AavtManagementVM model = new AavtManagementVM();
            TryUpdateModelAsync<AavtManagementVM>(model).Wait();

            if (StringUtil.isNotBlank(model.Jur))
                queryParams.Add("JUR_CD", model.Jur);

            if (StringUtil.isNotBlank(model.TransPerFormDate))
                queryParams.Add("TRANSMITTAL_FROM_DT", StringUtil.ConvertToDateTime(model.TransPerFormDate));

            // The to date is sent one day later, so day 31 of a month goes to the query as day 1
            // of the next month.
            if (StringUtil.isNotBlank(model.TransPerToDate))
                queryParams.Add("TRANSMITTAL_TO_DT", StringUtil.ConvertToDateTime(model.TransPerToDate).AddDays(1));


            // The sort column is used only if it is non-blank and made only of letters, digits and
            // underscores; anything else falls back to JUR_CD.
            if (SortCol.Trim() == "" || !SortCol.Trim().All(c => char.IsLetterOrDigit(c) || c == '_'))
            {
                SortCol = "JUR_CD";
            }
            string strSortDir = Request.Form["sSortDir_0"].ToString();

            SortDirection sortOrder;
            // Only the exact text "asc" sorts ascending; any other value, including an empty one,
            // sorts descending.
            if (strSortDir.ToString() == "asc")
            {
                sortOrder = SortDirection.Ascending;
            }
            else
            {
                sortOrder = SortDirection.Descending;
            }

            // The page number is 1-based and derived from iDisplayStart: with a BlockSize of 10,
            // an iDisplayStart of 20 gives page 3. TotalRecordCount starts at -1 and is filled by
            // the query through ref.
            DataSet ds = _aavTManagementQueryService.getDsAavtDepositFor(queryParams, (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1, SortCol, sortOrder, Constants.UtilSettings.BlockSize, ref TotalRecordCount);
            // Each row becomes ten strings in grid column order: an empty selection cell,
            // jurisdiction, batch, check number, check date, four amounts formatted by
            // amtToString, and UID1 passed through getZenleVikForUrl.
            var mcsAavtDepositViewDto = ds.Tables[0].AsEnumerable().Select(t => new string[] {string.Empty,
                   t.Field<object>("JUR_CD").ToString(),
                   t.Field<object>("BATCH_NBR").ToString(),
                   t.Field<object>("CHECK_NO").ToString(),
                   t.Field<DateTime>("CHECK_RECIEVE_DT").ToString(Constants.DateFormat),
                   StringUtil.amtToString(StringUtil.ConvertToDecimal(t.Field<object>("CHECK_AMT").ToString()), false),
                   StringUtil.amtToString(StringUtil.ConvertToDecimal(t.Field<object>("TRANSMITTAL_AMT").ToString()), false),
                   StringUtil.amtToString(StringUtil.ConvertToDecimal(t.Field<object>("REG_AMT").ToString()), false),
                   StringUtil.amtToString(StringUtil.ConvertToDecimal(t.Field<object>("AAVT_AMT").ToString()), false),
                   _ServiceUtil.getZenleVikForUrl(t.Field<object>("UID1").ToString())
            });
            // exporttoexcel is true when the total exceeds CLIENT_SIDE_MAX_RECORDS. Total and
            // display counts are the same value, because the query returns one count.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = TotalRecordCount,
                iTotalDisplayRecords = TotalRecordCount,
                aaData = mcsAavtDepositViewDto,
                exporttoexcel = TotalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });

        }
        #endregion

		/// <summary>
		/// AavtManagement_Update
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
        [NonAction]
        private ActionResult AavtManagement_Update(AavtManagementVM model)
        {
            // Opens a grid row as a template. The grid stays visible, IsUpdate marks this mode,
            // and BatchNo, Jur and both period dates are locked by appending their names to
            // DisableProp.
            ModelState.Clear();
            ActionResult retVal = null;
            model.IsDisplayGrid = true;
            model.Jurlist = _cdJurQueryService.getJur(true).ToSelectListItems();
            // Only the first appended name depends on whether DisableProp already has entries; it
            // gets a leading comma only in that case.
            if (StringUtil.isNotBlank(model.DisableProp))
            {
                model.DisableProp = model.DisableProp + "," + _HtmlHelper.cNameFor(m => m.BatchNo).ToString();
                model.DisableProp = model.DisableProp + "," + _HtmlHelper.cNameFor(m => m.Jur).ToString();
                model.DisableProp = model.DisableProp + "," + _HtmlHelper.cNameFor(m => m.TransPerFormDate).ToString();
                model.DisableProp = model.DisableProp + "," + _HtmlHelper.cNameFor(m => m.TransPerToDate).ToString();
            }
            else
            {
                model.DisableProp = model.DisableProp + _HtmlHelper.cNameFor(m => m.BatchNo).ToString();
                model.DisableProp = model.DisableProp + "," + _HtmlHelper.cNameFor(m => m.Jur).ToString();
                model.DisableProp = model.DisableProp + "," + _HtmlHelper.cNameFor(m => m.TransPerFormDate).ToString();
                model.DisableProp = model.DisableProp + "," + _HtmlHelper.cNameFor(m => m.TransPerToDate).ToString();
            }

            // grid_argument is split on '#'. Its first part is the row's UID, HTML-decoded and
            // passed through getCelticDecryptionForUrl before it becomes the integer key.
            string[] param = model.grid_argument.Split('#');
            string UID = string.Empty;
            if (StringUtil.isNotBlank(param[0]))
            {
                UID = _ServiceUtil.getCelticDecryptionForUrl(HttpUtility.HtmlDecode(param[0]));
            }
            // D4P84 'To Get McsAavtDeposit Details for the selected node
            DtoToModel(_aavTManagementQueryService.getMcsAavtDepositDto(StringUtil.ConvertToInt(UID)), model);
            // The selected deposit is loaded as the template for a follow-up batch, so its batch
            // number is replaced by the next free batch number for its period and jurisdiction.
            DateTime transmittalPeriod = StringUtil.ConvertToDateTime(model.TransPerToDate);
            // A null stored BatchNo stays null; otherwise the int from getBatchNo is narrowed to
            // short for the model.
            model.BatchNo = (model.BatchNo == null) ? null : (short?)_aavTManagementQueryService.getBatchNo(transmittalPeriod.Month.ToString("00"), transmittalPeriod.Year.ToString(), model.Jur);
            // IsUpdate is read on a later post by AavtManagement_Proceed and
            // AavtManagementView_Back to keep IsDisplayGrid on.
            model.IsUpdate = true;
            retVal = View(ControllerConstants.DisplayPage.Displayed_AavtManagement.ToString(), model);
            return retVal;
        }
    }
}
