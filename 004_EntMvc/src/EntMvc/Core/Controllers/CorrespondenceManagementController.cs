/*
 * Serves the correspondence screens. It finds generated letters and delivers them again as a
 * download, email or fax, and records each delivery as a notification. It also searches templates
 * and fills in free-form letters, and it creates, reviews, downloads and publishes report
 * templates. ProcessRequest passes each DisplayPage to its own handle method, which binds a fresh
 * EmailTemplateModel from the form and sends the pressed button to a Refresh, Proceed, Update or
 * grid-select method; that method returns a view, a redirect or Quit(). Separate public actions
 * answer the jQuery DataTables grids and small AJAX calls with JSON. Messages carried between
 * requests travel through webContext.AppErrors and TempData and are moved into ModelState before a
 * view renders, and file paths chosen for download are parked in webContext.CurrentData.
 */
using Utility.Core.Models;
using GenOutbound.Standard.service;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Web;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models.EmailManagement;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using System.IO;
using Utility.Standard.Resources;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Controller for the correspondence pages. It gets webContext, IsPostBack and Quit from
    /// BaseController and keeps the injected query and command services in read-only fields.
    /// </summary>
    public class CorrespondenceManagementController : BaseController
    {
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _ServiceUtil;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly ICorrespondenceQueryService _CorrespondenceQueryService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;
        private readonly ICoreUtil _CoreUtil;
        private readonly ReportService _ReportService;
        /// <summary>
        /// Message collector kept on the controller instance; only PublishTemplate adds to it, and
        /// it reads the IrpError entries back into its JSON message.
        /// </summary>
        private AppErrors appErrors = new AppErrors();
        private readonly AppLogger logger = new AppLogger(typeof(CorrespondenceManagementController));
        /// <summary>
        /// Maps the one-letter delivery codes posted by the pages to the notification type text
        /// stored on LetterNotificationDto. Indexing with any code other than P, E, F or D throws
        /// KeyNotFoundException, so FillNotificationGrid and getNotificationDto depend on the pages
        /// sending only these keys.
        /// </summary>
        Dictionary<string, string> deliveryType = new Dictionary<string, string> { { "P", "PRINT" }, { "E", "EMAIL" }, { "F", "FAX" }, { "D", "PDF" } };
        /// <summary>
        /// Receives its services through dependency injection. Everything the base class needs is
        /// passed on to it, and the six correspondence-specific services are stored for the page
        /// handlers below.
        /// </summary>
        public CorrespondenceManagementController(ServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment, IMcsSessionActivityCommandService mcsSessionActivityCommandService, ICodeTableQueryService codeTableQueryService, ICorrespondenceQueryService correspondenceQueryService, ICorrespondenceCommandService correspondenceCommandService, ReportService reportService) : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _CodeTableQueryService = codeTableQueryService;
            _CorrespondenceQueryService = correspondenceQueryService;
            _CorrespondenceCommandService = correspondenceCommandService;
            _ServiceUtil = serviceUtil;
            _CoreUtil = coreUtil;
            _ReportService = reportService;
        }

        /// <summary>
        /// Declared with new, so it hides the base class member of the same name. Code that reaches
        /// it through this controller's static type gets CorrespondenceManagement rather than the
        /// base value.
        /// </summary>
        new public static string ControllerName
        {
            get { return "CorrespondenceManagement"; }
        }

        /// <summary>
        /// Entry point for every page of this controller: the displayPage route value picks the
        /// handler. A DisplayPage this switch does not list leaves result null, so nothing is
        /// returned to the caller.
        /// </summary>
        [ServiceFilter(typeof(EntMvc.Core.ActionFilters.OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            EmailTemplateModel model = new EmailTemplateModel();
            ActionResult result;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.ReviewReportTemplatePage:
                    result = handleReportTemplateSearch(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.ReportReviewTemplatePage:
                    result = handleReportTemplateDetail(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.CreateReportTemplate:
                    result = handleCreateReportTemplate(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.TemplateSearchPage:
                    result = handleTemplateSearch(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.FreeFormEntryLetterPage:
                    result = handleFreeFormEntryLetter(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.ViewLetters:
                    result = handleViewLetters(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.NotificationReceipents:
                    result = handleNotificationSearch(incommingFormCollection);
                    break;
                    default:
                        result = null;
                        break;
            }
            return result;
        }
        #region Notification_Search

        /// <summary>
        /// Runs the notification recipients page. ModelState is cleared before the form is bound,
        /// so only errors from this binding or from the button handlers reach the page. The
        /// delivery-type list is filled before any branch, so every view returned from here has it.
        /// A first load that is not a postback is handled as a refresh with the bound model.
        /// </summary>
        private ActionResult handleNotificationSearch(IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            EmailTemplateModel viewModel = new EmailTemplateModel();
            this.ModelState.Clear();
            // Waits for the asynchronous binding to finish, because the switch below reads the
            // bound button name at once.
            TryUpdateModelAsync(viewModel).Wait();
            bindDropdownsforElectronicTypeReport(viewModel);
            if (IsPostBack)
            {
                switch (viewModel.form_button_Name)
                {
                    // Import is accepted but does nothing, so the method returns null for it.
                    case Utility.Core.Util.Buttons.Import:
                        break;
                    case Utility.Core.Util.Buttons.Quit:
                        result = Quit();
                        break;
                    case Utility.Core.Util.Buttons.Refresh:
                        // Refresh starts again from an empty model that keeps only the button
                        // name, so every search value the user typed is dropped.
                        result = Notification_Refresh(new EmailTemplateModel
                        {
                           form_button_Name = viewModel.form_button_Name
                        }, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.Proceed:
                        result = Notification_Proceed(viewModel, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.ViewReport:
                        result = Notification_GridSelect(viewModel);
                        break;
                    default:
                        result = View(ControllerConstants.DisplayPage.NotificationReceipents.ToString(), viewModel);
                        break;
                }
            }
            else
            {
                result = Notification_Refresh(viewModel, incommingFormCollection);
            }
            return result;
        }

        /// <summary>
        /// Handles a row picked in the notification grid. grid_argument holds values joined by '#',
        /// and only the first piece, the letter id, is used here; the template id and version are
        /// read from the stored letter. For example, "101#T1#3" gives letter 101. If the letter is
        /// not found, viewReports receives an empty template id and version 0.
        /// </summary>
        private ActionResult Notification_GridSelect(EmailTemplateModel model)
        {
            AppErrors Outbounderrors = new AppErrors();
            SessionContext sessionContext = webContext.ToSessionContext();
            string gridId = this.Request.Form["grid_argument"].ToString();
            string[] resultSet = gridId.Split('#');
            int letterId = StringUtil.ConvertToInt(resultSet[0]);
            string templateId = "";
            int templateVersion = 0;
            string templateType = "C";
            LetterDto letterDto = _CorrespondenceQueryService.getLetterDto(letterId);
            if (letterDto != null)
            {
                templateId = letterDto.getTemplateId();
                templateVersion = letterDto.getTemplateVersion();
            }
            model.DisplaySearchGrid = true;
            // The delivery type and the address it needs are checked in order, and only the first
            // gap is reported: first a missing type, then an email type with no address, then a
            // fax type with no number.
            if (StringUtil.isBlank(model.ElecDevType))
            {
                Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblElecDevType }).Message);
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.ElecDevType, new string[] { "E" }) && StringUtil.isBlank(model.EmailId))
            {
                Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblEmailAddress }).Message);
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.ElecDevType, new string[] { "F" }) && StringUtil.isBlank(model.FaxNo))
            {
                Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblFaxNo }).Message);
            }
            else
            {
                // viewReports builds the letter file through the report service, stores its path
                // in model.hiddenPath and the letter id in model.hdLetterId. Nothing is delivered
                // or recorded unless it added no errors.
                Outbounderrors.addAppErrors(viewReports(letterId, templateId, templateVersion, templateType, model));
                if (Constants.AppUtil.extractErrors(Outbounderrors) == null)
                {
                    // The notification row is inserted before the file path is checked, so the
                    // delivery is recorded even when GEN4240 is then reported.
                    LetterNotificationDto notificationLetter = getNotificationDto(model);
                    _CorrespondenceCommandService.insertNotificationLetter(notificationLetter);
                    if (model.hiddenPath == "" || model.hiddenPath == null)
                    {
                        Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4240").getMessage());
                    }
                    else
                    {
                        string strJS = null;
                        // D and M both take the download path. The file path is parked in
                        // webContext.CurrentData, and a popup script for the General controller's
                        // FreeEntryTemplate page with getFile=Y reaches the view through
                        // ViewBag.JavaScript. M also matches the email branch below, so one
                        // request can do both.
                        if (StringUtil.equalsIgnoreCaseOr(model.ElecDevType, new string[] { "D", "M" }))
                        {
                            webContext.CurrentData = model.hiddenPath;
                            string functionController = "General" + "/" + "ProcessRequest" + "/" + ControllerConstants.DisplayPage.FreeEntryTemplate.ToString();
                            strJS = Constants.GiveJavascriptStringForPopup(functionController + "?id=1&" + "getFile" + "=" + "Y", Constants.UtilSettings.AppUrl, "", sessionContext);

                            ViewBag.JavaScript = strJS;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(model.ElecDevType, new string[] { "E", "M" }))
                        {
                            // For E and M, the generated file is attached to an email sent by
                            // sendEmailForAllApp to model.EmailId with the cor001 template id, and
                            // any errors it returns join the page messages. The list from
                            // getLetterTemplateDtos must not be empty, because its last entry is
                            // read by index.
                            List<LetterTemplateDto> letterTemplates = new List<LetterTemplateDto>();
                            letterTemplates = _CorrespondenceQueryService.getLetterTemplateDtos("cor001", null, "E", "");
                            letterTemplates.OrderByDescending(a => a.TemplateVersion);
                            EmailVo emailVo = new EmailVo();
                            emailVo.Subject = "JALROTOR";
                            string templateID = "cor001";
                            string fileName = letterTemplates[letterTemplates.Count - 1].FileName;
                            string templetPath = StringUtil.resolvePath(Constants.UtilSettings.EmailTemplate + "cor001" + "\\" + fileName);
                            List<string> fileList = new List<string>();
                            fileList.Add(model.hiddenPath);
                            Outbounderrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(sessionContext, "ENT", fileList, emailVo, model.EmailId, templateID, "Email",null));
                        }
                        if (StringUtil.equalsIgnoreCaseOr(model.ElecDevType, new string[] { "F" }))
                        {
                            string fax = model.FaxNo;
                            // A path of only whitespace skips the fax without a message. Otherwise
                            // the result of FaxSender.doFax chooses GEN1261, which names the fax
                            // number, or GEN1262.
                            if (model.hiddenPath.Trim().Length > 0)
                            {
                                bool success = FaxSender.doFax(fax, model.hiddenPath);
                                if (success)
                                {
                                    Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1261, new string[] { AppResources.hdrViewLetter, model.FaxNo }));
                                 }
                                else
                                {
                                    Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1262, new string[] { AppResources.hdrViewLetter }));
                                }
                            }
                        }
                    }

                    // Copies the session context, which the email call also received, back into
                    // webContext so any change made to it in this request is kept.
                    webContext.FromSessionContextVO(sessionContext);
                    // viewReports set hdLetterId to this same letter id, so this marks the
                    // delivered letter with BatchInd N and stamps the current user and time on it.
                    int altLetterId = StringUtil.ConvertToInt(model.hdLetterId);

                    LetterDto dtoLetter = _CorrespondenceQueryService.getLetterDto(altLetterId);
                    if (dtoLetter != null)
                    {
                        dtoLetter.BatchInd = "N";
                        dtoLetter.LastUpdTs = DateTime.Now;
                        dtoLetter.LastUpdUserid = webContext.UserId;
                        _CorrespondenceCommandService.updateLetterDto(dtoLetter);
                    }

                }
            }
            // Both errors and informational messages are copied into ModelState for display. The
            // session message holder is then emptied so they do not show up again on the next
            // page.
            if (Constants.AppUtil.extractErrors(Outbounderrors) != null || Constants.AppUtil.extractMessages(Outbounderrors) != null)
            {
                _CoreUtil.setModelErrors(Outbounderrors, this.ModelState);
                webContext.AppErrors.Set(null);
            }
            return View(ControllerConstants.DisplayPage.NotificationReceipents.ToString(), model);

        }

        /// <summary>
        /// Answers the DataTables request for the notification grid from the posted search fields.
        /// Each row is a string array: a blank first cell, then letter id, CAN, notification type,
        /// location, last-update date and user. The row count is sent as both the total and the
        /// displayed total, so paging and filtering happen in the browser.
        /// </summary>
        public ActionResult FillNotificationGrid(JQueryDataTableParamModel param)
        {
            EmailTemplateModel viewModel = new EmailTemplateModel();
            String LetterID = (this.Request.Form["LetterID"].ToString() != null ? this.Request.Form["LetterID"].ToString().Trim() : "");
            String LetterCreatedDate = (this.Request.Form["LetterCreatedDate"].ToString() != null ? this.Request.Form["LetterCreatedDate"].ToString().Trim() : "");
            String AccountNo = (this.Request.Form["AccountNo"].ToString() != null ? this.Request.Form["AccountNo"].ToString().Trim() : "");
            String EDCSelect = (this.Request.Form["EDCSelect"].ToString() != null ? this.Request.Form["EDCSelect"].ToString().Trim() : "");
            LetterNotificationDto letterNotificationDto = new LetterNotificationDto();
            letterNotificationDto.LetterId = StringUtil.ConvertToInt(LetterID);
            // An EDC code is turned into its stored type text, for example E gives EMAIL. A blank
            // code means no type filter, and a code that is not a deliveryType key throws.
            letterNotificationDto.NotificationType = StringUtil.isNotBlank(EDCSelect) ? deliveryType[EDCSelect] : string.Empty;
            letterNotificationDto.LastUpdTs = StringUtil.ConvertToDateTime(LetterCreatedDate);

            int totalRecordsCount = -1;
            List<LetterNotificationDto> mLetterNotificationDTO = new List<LetterNotificationDto>();
            // When the letter id is not above zero, no delivery type is chosen and the account
            // number is not above zero, the service is not called and the grid gets no rows. A
            // created date on its own does not start a search.
            if (StringUtil.ConvertToInt(LetterID) <= 0 && string.IsNullOrEmpty(letterNotificationDto.NotificationType) && StringUtil.ConvertToInt(AccountNo) <= 0)
            {

            }
            else
            {
                mLetterNotificationDTO = _CorrespondenceQueryService.getLetterNotificationDtos(letterNotificationDto, StringUtil.ConvertToInt(AccountNo));
            }

            totalRecordsCount = mLetterNotificationDTO.Count();
            viewModel.DisplaySearchGrid = true;
            var queryResult = mLetterNotificationDTO.Select(c => new string[] { "",
                                                                                 c.LetterId.ToString(),
                                                                                 c.CAN.ToString(),
                                                                                 c.NotificationType.ToString(),
                                                                                 c.LocationOfRecord,
                                                                                 StringUtil.DateToString(c.LastUpdTs),
                                                                                 c.LastUpdUserid});
            // overThreshold tells the client that the row count is higher than the
            // CLIENT_SIDE_MAX_RECORDS setting.
            return Json(new
            {

                sEcho = param.sEcho,
                iTotalRecords = totalRecordsCount,
                iTotalDisplayRecords = totalRecordsCount,
                aaData = queryResult,
                overThreshold = totalRecordsCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });


        }
        /// <summary>
        /// Validates the notification search. At least one of letter id, account number and created
        /// date is required (ENTCLT105), and a date that is given must pass ValidateDate. The grid
        /// is turned on only when no errors or messages came up; its rows are loaded later by
        /// FillNotificationGrid.
        /// </summary>
        private ActionResult Notification_Proceed(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            AppErrors errors = new AppErrors();
            if (StringUtil.isBlank(model.LetterID) && StringUtil.isBlank(model.Can) && StringUtil.isBlank(model.LetterCreateDt))
            { errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105")); }

            if (StringUtil.isNotBlank(model.LetterCreateDt))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate("Letter Created Date", model.LetterCreateDt));
            }

            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
                webContext.AppErrors.Set(null);
            }
            else
            {
                model.DisplaySearchGrid = true;
            }
           
            return View(ControllerConstants.DisplayPage.NotificationReceipents.ToString(), model);
        }
        /// <summary>
        /// Clears old validation state and rebuilds the delivery-type list. It is called on first
        /// load with the bound model and on Refresh with an empty one.
        /// </summary>
        private ActionResult Notification_Refresh(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            this.ModelState.Clear();
            bindDropdownsforElectronicTypeReport(model);

            return View(ControllerConstants.DisplayPage.NotificationReceipents.ToString(), model);
        }
        #endregion
        #region ViewLetters
        /// <summary>
        /// Runs the View Letters page with the same button routing as the notification page; only
        /// the target view and the Refresh, Proceed and grid-select handlers differ.
        /// </summary>
        private ActionResult handleViewLetters(IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            EmailTemplateModel viewModel = new EmailTemplateModel();
            this.ModelState.Clear();
            TryUpdateModelAsync(viewModel).Wait();
            bindDropdownsforElectronicTypeReport(viewModel);
            if (IsPostBack)
            {
                switch (viewModel.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.Import:
                        break;
                    case Utility.Core.Util.Buttons.Quit:
                        result = Quit();
                        break;
                    case Utility.Core.Util.Buttons.Refresh:
                        result = ViewLetters_Refresh(new EmailTemplateModel
                        {
                           form_button_Name = viewModel.form_button_Name
                        }, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.Proceed:
                        result = ViewLetters_Proceed(viewModel, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.ViewReport:
                        result = ViewLetters_GridSelect(viewModel);
                        break;
                    default:
                        result = View(ControllerConstants.DisplayPage.ViewLetters.ToString(), viewModel);
                        break;
                }
            }
            else
            {
                result = ViewLetters_Refresh(viewModel, incommingFormCollection);
            }
            return result;
        }

        /// <summary>
        /// Letter id or account number is required (PERMITCORR06), and at least one of them must
        /// convert to a number other than zero (PERMITCORR21); for example, "0" in both fields
        /// fails the second test. Only after both checks pass is the date validated and a trial
        /// query run, so an empty result is reported as PERMITCORR07 before the grid is ever shown.
        /// </summary>
        private ActionResult ViewLetters_Proceed(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            AppErrors errors = new AppErrors();
            if (StringUtil.isBlank(model.LetterID) && StringUtil.isBlank(model.Can))
            { errors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR06")); }
            else if (StringUtil.ConvertToInt(model.LetterID) == 0 && StringUtil.ConvertToInt(model.Can) == 0)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR21"));
            }
            else
            {
                if (StringUtil.isNotBlank(model.LetterCreateDt))
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateDate("Letter Created Date", model.LetterCreateDt));
                }
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // An unset TemplateId is passed as an empty string rather than null. The other
                    // criteria go through StringUtil conversions, the same ones
                    // FillViewLettersGrid applies.
                    List<LetterDto> letterDtos = _CorrespondenceQueryService.getLetterDto(StringUtil.ConvertToInt(model.LetterID), StringUtil.ConvertToInt(model.RecordID), model.TemplateId == null ? string.Empty : model.TemplateId, StringUtil.ConvertToInt(model.Can), StringUtil.ConvertToDateTime(model.LetterCreateDt));
                    if (letterDtos.Count == 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR07"));
                    }
                }
            }


            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
                webContext.AppErrors.Set(null);
            }
            else
            {
                model.DisplaySearchGrid = true;
            }
            return View(ControllerConstants.DisplayPage.ViewLetters.ToString(), model);
        }
        /// <summary>
        /// Resets the View Letters page. Required-field markers come from the current function with
        /// no button mode, and then the delivery list is rebuilt.
        /// </summary>
        private ActionResult ViewLetters_Refresh(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            this.ModelState.Clear();
            setRequiredProperties(model, string.Empty);
            bindDropdownsforElectronicTypeReport(model);
            return View(ControllerConstants.DisplayPage.ViewLetters.ToString(), model);
        }

        /// <summary>
        /// Returns the matching letters to the View Letters grid as CAN, letter id, template id,
        /// version and created date. Unlike the notification grid, it always calls the service,
        /// even when every field is blank. The row count is used for both totals, so paging happens
        /// in the browser.
        /// </summary>
        public ActionResult FillViewLettersGrid(JQueryDataTableParamModel param)
        {
            EmailTemplateModel viewModel = new EmailTemplateModel();
            String RecordID = (this.Request.Form["RecordID"].ToString() != null ? this.Request.Form["RecordID"].ToString().Trim() : "");
            String LetterID = (this.Request.Form["LetterID"].ToString() != null ? this.Request.Form["LetterID"].ToString().Trim() : "");
            String TemplateId = (this.Request.Form["TemplateId"].ToString() != null ? this.Request.Form["TemplateId"].ToString().Trim() : "");
            String LetterCreatedDate = (this.Request.Form["LetterCreatedDate"].ToString() != null ? this.Request.Form["LetterCreatedDate"].ToString().Trim() : "");
            String AccountNo = (this.Request.Form["AccountNo"].ToString() != null ? this.Request.Form["AccountNo"].ToString().Trim() : "");

            int totalRecordsCount = -1;
            List<LetterDto> mLetterDTO = _CorrespondenceQueryService.getLetterDto(StringUtil.ConvertToInt(LetterID), StringUtil.ConvertToInt(RecordID), TemplateId, StringUtil.ConvertToInt(AccountNo), StringUtil.ConvertToDateTime(LetterCreatedDate));
            totalRecordsCount = mLetterDTO.Count();
            viewModel.DisplaySearchGrid = true;
            var queryResult = mLetterDTO.Select(c => new string[] { 
                                                        c.Can.ToString(),
                                                        c.LetterId.ToString(),
                                                        c.TemplateId.ToString(),
                                                        c.TemplateVersion.ToString(),
                                                        StringUtil.DateToString(c.CreateTs)});
            return Json(new
            {

                sEcho = param.sEcho,
                iTotalRecords = totalRecordsCount,
                iTotalDisplayRecords = totalRecordsCount,
                aaData = queryResult,
                overThreshold = totalRecordsCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });


        }

        /// <summary>
        /// Follows the same delivery flow as Notification_GridSelect, but here the grid argument
        /// carries all three keys. For example, "101#T1#3" generates letter 101 from template T1
        /// version 3 without first reading the stored letter. An argument with fewer than three
        /// '#'-separated pieces makes the array index throw.
        /// </summary>
        private ActionResult ViewLetters_GridSelect(EmailTemplateModel model)
        {
            AppErrors Outbounderrors = new AppErrors();
            SessionContext sessionContext = webContext.ToSessionContext();
            string gridId = this.Request.Form["grid_argument"].ToString();
            string[] resultSet = gridId.Split('#');
            int letterId = StringUtil.ConvertToInt(resultSet[0]);
            string templateId = resultSet[1];
            int templateVersion = StringUtil.ConvertToInt(resultSet[2]);
            string templateType = "C";
            model.DisplaySearchGrid = true;
            if (StringUtil.isBlank(model.ElecDevType))
            {
                Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblElecDevType }).Message);
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.ElecDevType, new string[] { "E" }) && StringUtil.isBlank(model.EmailId))
            {
                Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblEmailAddress }).Message);
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.ElecDevType, new string[] { "F" }) && StringUtil.isBlank(model.FaxNo))
            {
                Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblFaxNo }).Message);
            }
            else
            {
                Outbounderrors.addAppErrors(viewReports(letterId, templateId, templateVersion, templateType, model));
                if (Constants.AppUtil.extractErrors(Outbounderrors) == null)
                {
                    LetterNotificationDto notificationLetter = getNotificationDto(model);
                    _CorrespondenceCommandService.insertNotificationLetter(notificationLetter);
                    // Reaching here means viewReports added no errors, so hiddenPath is empty only
                    // when the report service returned no path. GEN4240 is then shown and no
                    // delivery is attempted.
                    if (model.hiddenPath == "" || model.hiddenPath == null)
                    {
                        Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4240").getMessage());
                    }
                    else
                    {
                        string strJS = null;

                        // A code of M runs this download branch and also the email branch that
                        // follows it.
                        if (StringUtil.equalsIgnoreCaseOr(model.ElecDevType, new string[] { "D", "M" }))
                        {
                            webContext.CurrentData = model.hiddenPath;
                            string functionController = "General" + "/" + "ProcessRequest" + "/" + ControllerConstants.DisplayPage.FreeEntryTemplate.ToString();
                            strJS = Constants.GiveJavascriptStringForPopup(functionController + "?id=1&" + "getFile" + "=" + "Y", Constants.UtilSettings.AppUrl, "", sessionContext);

                            ViewBag.JavaScript = strJS;
                        }
                        if (StringUtil.equalsIgnoreCaseOr(model.ElecDevType, new string[] { "E", "M" }))
                        {
                            List<LetterTemplateDto> letterTemplates = new List<LetterTemplateDto>();
                            letterTemplates = _CorrespondenceQueryService.getLetterTemplateDtos("cor001", null, "E", "");
                            letterTemplates.OrderByDescending(a => a.TemplateVersion);
                            EmailVo emailVo = new EmailVo();
                            emailVo.Subject = "JALROTOR";
                            string templateID = "cor001";
                            string fileName = letterTemplates[letterTemplates.Count - 1].FileName;
                            string templetPath = StringUtil.resolvePath(Constants.UtilSettings.EmailTemplate + "cor001" + "\\" + fileName);
                            List<string> fileList = new List<string>();
                            fileList.Add(model.hiddenPath);
                            Outbounderrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(sessionContext, "ENT", fileList, emailVo, model.EmailId, templateID, "Email",null));
                        }
                        // F faxes the generated file to the entered number; it does not match the
                        // M code, so M never sends a fax.
                        if (StringUtil.equalsIgnoreCaseOr(model.ElecDevType, new string[] { "F" }))
                        {
                            string fax = model.FaxNo;

                            if (model.hiddenPath.Trim().Length > 0)
                            {
                                bool success = FaxSender.doFax(fax, model.hiddenPath);
                                if (success)
                                {
                                    Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1261, new string[] { AppResources.hdrViewLetter, model.FaxNo }));
                                }
                                else
                                {
                                    Outbounderrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1262, new string[] { AppResources.hdrViewLetter }));
                                }
                            }
                        }
                    }

                    webContext.FromSessionContextVO(sessionContext);
                    int altLetterId = StringUtil.ConvertToInt(model.hdLetterId);

                    // Flags the letter behind hdLetterId with BatchInd N and records who delivered
                    // it and when.
                    LetterDto dtoLetter = _CorrespondenceQueryService.getLetterDto(altLetterId);
                    if (dtoLetter != null)
                    {
                        dtoLetter.BatchInd = "N";
                        dtoLetter.LastUpdTs = DateTime.Now;
                        dtoLetter.LastUpdUserid = webContext.UserId;
                        _CorrespondenceCommandService.updateLetterDto(dtoLetter);
                    }

                }
            }
            if (Constants.AppUtil.extractErrors(Outbounderrors) != null || Constants.AppUtil.extractMessages(Outbounderrors) != null)
            {
                _CoreUtil.setModelErrors(Outbounderrors, this.ModelState);
                webContext.AppErrors.Set(null);
            }
            return View(ControllerConstants.DisplayPage.ViewLetters.ToString(), model);

        }

        #endregion

        /// <summary>
        /// Fills the delivery-type dropdown from the DELTYPE code table in the user's language and
        /// keeps only D, E and F, so M is never offered. Under the View Letter function the list is
        /// built with false and "D" as the last two arguments of getSelectListItemsWithCode; every
        /// other function uses true and an empty string.
        /// </summary>
        private void bindDropdownsforElectronicTypeReport(EmailTemplateModel model)
        {
            Dictionary<string, string> Status = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            Status = Status.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, new string[] { "D", "E", "F" })).ToDictionary(e => e.Key, e => e.Value);

            if (StringUtil.equalsIgnoreCase(AppResources.hdrViewLetter.ToUpper(), webContext.IrpFunction.ToUpper()))
            {
                model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(Status, false, "D").ToSelectListItems();
            }
            else
            {
                model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(Status, true, "").ToSelectListItems();
            }
        }
        /// <summary>
        /// Builds the notification record for the delivered letter. The target is the email address
        /// for E, the fax number for F and empty for any other code. hdLetterId must hold an
        /// integer because Convert.ToInt32 throws on other text, and ElecDevType must be a
        /// deliveryType key. The user id is stored in upper case.
        /// </summary>
        private LetterNotificationDto getNotificationDto(EmailTemplateModel model)
        {
            string target = string.Empty;
            if (model.ElecDevType == "E")
            {
                target = model.EmailId;
            }
            if (model.ElecDevType == "F")
            {
                target = model.FaxNo;
            }

            LetterNotificationDto notification = new LetterNotificationDto();
            notification.setLetterId(Convert.ToInt32(model.hdLetterId));
            notification.setNotificationTarget(target);
            notification.setNotificationType(deliveryType[model.ElecDevType]);
            notification.OfficeId = webContext.OfficeId;
            notification.setLastUpdUserid(webContext.UserId.ToUpper());
            return notification;
        }
        /// <summary>
        /// Generates the viewable letter for one letter id. The template path is built from
        /// LetterTemplatePath, template id and file name. When no template is found the path stays
        /// empty, File.Exists returns false and GEN1300 is reported. Otherwise the letter's field
        /// values become data sets and the generated file path goes into model.hiddenPath; with no
        /// data sets, PERMIT03 is reported instead. model.hdLetterId is set in every case, before
        /// the file check.
        /// </summary>
        public AppErrors viewReports(int letterId, string templateId, int templateVersion, string templateType, EmailTemplateModel model)
        {
            AppErrors errors = new AppErrors();
            LetterTemplateDto letterTemplateDto = _CorrespondenceQueryService.getLetterTemplateDto(templateId, templateVersion, templateType);
            string path = "";
            if (letterTemplateDto != null)
            {
                path = StringUtil.resolvePath(Constants.IrpSettings.LetterTemplatePath + letterTemplateDto.getTemplateId() + "/" + letterTemplateDto.getFileName());
            }
            List<LetterFieldValueVODto> letterFieldValueVODtos = _CorrespondenceQueryService.getLetterFieldValueVODto(letterId);
            model.hdLetterId = Convert.ToString(letterId);

            if (!System.IO.File.Exists(path))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1300));
            }
            else
            {
                List<DataSet> ds = GenereateLetterDataSource.generateDataSource(letterFieldValueVODtos);
                if (ds.Count > 0)
                {
                    model.hiddenPath = _ReportService.GenerateViewReports(ds, path, Constants.IrpSettings.ViewLetterPdfPath);
                }
                else
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMIT03"));
                }
            }

            return errors;
        }


        #region TemplateSearch

        /// <summary>
        /// Runs the free-form entry letter page. Unlike the search pages, Refresh keeps the bound
        /// model, so a template id and version already on the form are not read again from the
        /// query string.
        /// </summary>
        private ActionResult handleFreeFormEntryLetter(IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            EmailTemplateModel viewModel = new EmailTemplateModel();
            this.ModelState.Clear();
            TryUpdateModelAsync(viewModel).Wait();
            if (IsPostBack)
            {
                switch (viewModel.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.Import:
                        break;
                    case Utility.Core.Util.Buttons.Quit:
                        result = Quit();
                        break;
                    case Utility.Core.Util.Buttons.Refresh:
                        result = TemplateFreeFormEntryLetter_Refresh(viewModel, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.Proceed:
                        result = TemplateFreeFormEntryLetter_Proceed(viewModel, incommingFormCollection);
                        break;
                    default:
                        result = View(ControllerConstants.DisplayPage.FreeFormEntryLetterPage.ToString(), viewModel);
                        break;
                }
            }
            else
            {
                result = TemplateFreeFormEntryLetter_Refresh(viewModel, incommingFormCollection);
            }
            return result;
        }
        /**
        * This method is clled when proceed button is clicked on free form entry letter page
        * and generates the free form letter from the entered field values
        * @param emailTemplateModel
        * @param incommingFormCollection
        * @return ActionResult
        */
        private ActionResult TemplateFreeFormEntryLetter_Proceed(EmailTemplateModel emailTemplateModel, IFormCollection incommingFormCollection)
        {
            // Collects the entered values keyed by field label and asks the query service to
            // produce the letter; a null value is sent as an empty string. Two equal labels make
            // Dictionary.Add throw ArgumentException. The session context given to
            // generateFreeFormLetter is copied back into webContext afterwards, and its errors or
            // messages appear on the same page.
            SessionContext sessionContext = webContext.ToSessionContext();
            Dictionary<string, string> dataValue = new Dictionary<string, string>();

            if (emailTemplateModel.LabelList.Count > 0)
            {
                for (int i = 0; i < emailTemplateModel.LabelList.Count; i++)
                {
                    dataValue.Add(emailTemplateModel.LabelList[i].FieldLabel, emailTemplateModel.LabelList[i].DataValue == null ? string.Empty : emailTemplateModel.LabelList[i].DataValue);
                }
            }
            AppErrors errors = _CorrespondenceQueryService.generateFreeFormLetter(dataValue, emailTemplateModel.TemplateId, emailTemplateModel.TemplateVersion, sessionContext);
            webContext.FromSessionContextVO(sessionContext);
            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
                webContext.AppErrors.Set(null);
            }
            return View(ControllerConstants.DisplayPage.FreeFormEntryLetterPage.ToString(), emailTemplateModel);
        }
        /**
        *  this method is clled when the free form entry letter page is loaded or refreshed
        *  and prepares the free entry fields of the selected template
        * @param model
        * @param incommingFormCollection
        * @return   ActionResult
        */
        private ActionResult TemplateFreeFormEntryLetter_Refresh(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            // Fills in the free-entry fields for the chosen template. A blank template id or a
            // version of zero is read from the encTemplateId or encVersion query value,
            // HTML-decoded and passed through getCelticDecryptionForUrl. Each field returned for
            // the template with the "Y" argument becomes a Label with its label, description and
            // an empty value. When no fields come back, LabelList stays as it was bound.
            this.ModelState.Clear();
            if (StringUtil.isBlank(model.TemplateId)) model.TemplateId = _ServiceUtil.getCelticDecryptionForUrl(HttpUtility.HtmlDecode(Constants.AppUtil.getQueryStringValue("encTemplateId")));
            if (model.TemplateVersion == 0) model.TemplateVersion = StringUtil.ConvertToInt(_ServiceUtil.getCelticDecryptionForUrl(HttpUtility.HtmlDecode(Constants.AppUtil.getQueryStringValue("encVersion"))));
            List<LetterFieldValueVODto> letterFieldValueVODto = _CorrespondenceQueryService.getTemplateFieldValueVODto(model.TemplateId, model.TemplateVersion, "Y");
            if (letterFieldValueVODto.Count > 0)
            {
                model.LabelList = new List<Utility.Core.Models.EmailManagement.Label>();
                for (int i = 0; i < letterFieldValueVODto.Count; i++)
                {
                    Utility.Core.Models.EmailManagement.Label mLabel = new Utility.Core.Models.EmailManagement.Label();
                    mLabel.FieldDesc = letterFieldValueVODto[i].getFieldDesc();
                    mLabel.FieldLabel = letterFieldValueVODto[i].getFieldLabel();
                    mLabel.DataValue = string.Empty;
                    model.LabelList.Add(mLabel);
                }
            }

            return View(ControllerConstants.DisplayPage.FreeFormEntryLetterPage.ToString(), model);
        }
        /**
        * This method handles the TemplateSearch form.
        * Also calls the TemplateSearch_Proceed method when the proceed is
        * clicked 
        * @param incommingFormCollection
        * @return
        */
        private ActionResult handleTemplateSearch(IFormCollection incommingFormCollection)
        {
            // Runs the free-form template search page. Refresh drops the entered criteria by
            // starting from an empty model.
            ActionResult result = null;
            EmailTemplateModel viewModel = new EmailTemplateModel();
            this.ModelState.Clear();
            TryUpdateModelAsync(viewModel).Wait();
            if (IsPostBack)
            {
                switch (viewModel.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.Import:
                        break;
                    case Utility.Core.Util.Buttons.Quit:
                        result = Quit();
                        break;
                    case Utility.Core.Util.Buttons.Refresh:
                        result = TemplateSearch_Refresh(new EmailTemplateModel
                        {
                           form_button_Name = viewModel.form_button_Name
                        }, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.Proceed:
                        result = TemplateSearch_Proceed(viewModel, incommingFormCollection);
                        break;
                    default:
                        result = View(ControllerConstants.DisplayPage.TemplateSearchPage.ToString(), viewModel);
                        break;
                }
            }
            else
            {
                result = TemplateSearch_Refresh(viewModel, incommingFormCollection);


            }
            return result;
        }

        /// <summary>
        /// Checks that at least one template matches the entered id before the grid is shown, using
        /// the same ADM and C arguments that FillFreeTemplateSearchGrid sends. No match gives
        /// PERMITCORR05. Only errors, not informational messages, are copied to ModelState here.
        /// </summary>
        private ActionResult TemplateSearch_Proceed(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            AppErrors errors = new AppErrors();
            List<LetterTemplateDto> letterTemplateDtos = _CorrespondenceQueryService.getLetterTemplateDtos(model.TemplateId, "ADM", "C", "");

            if (letterTemplateDtos.Count > 0)
            {
                model.DisplaySearchGrid = true;
            }
            else
            {
                model.DisplaySearchGrid = false;
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR05").Message);
            }
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, this.ModelState);
                webContext.AppErrors.Set(null);
            }
            return View(ControllerConstants.DisplayPage.TemplateSearchPage.ToString(), model);
        }

        private ActionResult TemplateSearch_Refresh(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            // Resets the page and marks required fields for the current function; under the
            // free-entry letter function this makes TemplateId required.
            this.ModelState.Clear();
            setRequiredProperties(model, string.Empty);
            return View(ControllerConstants.DisplayPage.TemplateSearchPage.ToString(), model);
        }

        /**
         * This method is called on clicking the search button on the TemplateSearch
         * form.
         * @param param  JQueryDataTableParamModel
         * @return ActionResult
         */
        public ActionResult FillFreeTemplateSearchGrid(JQueryDataTableParamModel param)
        {
            // Returns the free-form template grid rows. Each row has a blank first cell and the
            // template fields, and ends with template id and version passed through
            // getZenleVikForUrl and URL-encoded so the client can put them in a link. All matching
            // rows are sent at once, and both totals equal the row count.
            EmailTemplateModel viewModel = new EmailTemplateModel();
            String strTemplateId = (this.Request.Form["TemplateId"].ToString() != null ? this.Request.Form["TemplateId"].ToString().Trim() : "");

            int totalRecordsCount = -1;
            LetterTemplateDto[] letterTemplateDtos = _CorrespondenceQueryService.getLetterTemplateDtos(strTemplateId, "ADM", "C", "").ToArray();
            totalRecordsCount = letterTemplateDtos.Length;
            viewModel.DisplaySearchGrid = true;
            var queryResult = letterTemplateDtos.Select(c => new string[] { string.Empty, 
                                                            c.TemplateId.ToString(),
                                                            c.TemplateVersion.ToString(),
                                                            StringUtil.DateToString(c.CreateTs), 
                                                            StringUtil.DateToString(c.EffDt),
                                                            c.TemplateStat,
                                                            c.FileName,
                                                            c.TemplateCategory,
                                                            c.ApplicationCode,
                                                            HttpUtility.UrlEncode(_ServiceUtil.getZenleVikForUrl(c.TemplateId.ToString())),
                                                            HttpUtility.UrlEncode(_ServiceUtil.getZenleVikForUrl(c.TemplateVersion.ToString()))
                                                            });

            return Json(new
            {

                sEcho = param.sEcho,
                iTotalRecords = totalRecordsCount,
                iTotalDisplayRecords = totalRecordsCount,
                aaData = queryResult,
                overThreshold = totalRecordsCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });


        }

        /// <summary>
        /// AJAX check run when a template row is picked. An empty Message means
        /// getTemplateFieldValueVODto returned at least one field for that id and version; with
        /// none, the PERMIT03 text is returned.
        /// </summary>
        public ActionResult grdTemplate_SelectedIndexChanged(string templateId, string version)
        {
            string errorMessage = string.Empty;
            List<LetterFieldValueVODto> letterFieldValueVODtos = _CorrespondenceQueryService.getTemplateFieldValueVODto(templateId, StringUtil.ConvertToInt(version), "Y");
            if (letterFieldValueVODtos.Count == 0)
            {
                errorMessage = Constants.UtilSettings.ApplicationMessages("PERMIT03").Message;
            }
            var msg = new { Message = errorMessage };
            return Json(msg);

        }
        #endregion

        #region ReportTemplate

        /**
         * This method includes calls to methods which has the logic to handle the different
         * button clicks in the Report Template Search page.
         * 
         * @param incommingFormCollection  Http Request object
         * @return  Result (Action) to be executed
         */
        [NonAction]
        public ActionResult handleReportTemplateSearch(IFormCollection incommingFormCollection)
        {
            // Runs the report template search page. The detail page's Edit button redirects here,
            // and the selection it left in TempData is picked up by reportTemplateSearch_Refresh
            // on the load that is not a postback.
            ActionResult result = null;
            EmailTemplateModel viewModel = new EmailTemplateModel();
            this.ModelState.Clear();
            TryUpdateModelAsync(viewModel).Wait();
            if (IsPostBack)
            {
                switch (viewModel.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.Import:
                        break;
                    case Utility.Core.Util.Buttons.Quit:
                        result = Quit();
                        break;
                    case Utility.Core.Util.Buttons.Refresh:
                        result = reportTemplateSearch_Refresh(new EmailTemplateModel
                        {
                            form_button_Name = viewModel.form_button_Name
                        }, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.Proceed:
                        result = reportTemplateSearch_Proceed(viewModel, incommingFormCollection);
                        break;
                    default:
                        result = View(ControllerConstants.DisplayPage.ReviewReportTemplatePage.ToString(), viewModel);
                        break;
                }
            }
            else
            {
                result = reportTemplateSearch_Refresh(viewModel, incommingFormCollection);
            }
            return result;
        }

        /**
        * Method to prepare Views from the Model during Refresh
        * @param incommingFormCollection
        * @return Result View to be loaded
        */
        public ActionResult reportTemplateSearch_Refresh(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            // Prepares the search page. Messages left in webContext.AppErrors by an earlier
            // request, such as a status change in reviewReportTemplate_Proceed, are moved into
            // ModelState and cleared. Unless the button is Refresh, a template id and application
            // type found in TempData preselect the search and open the grid; reading TempData
            // marks those entries for removal.
            this.ModelState.Clear();
            bindAllDropDowns(model);
            model.IsLatestVersion = true;
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Clear();
                model.IsLatestVersion = true;
            }
            if (!StringUtil.equalsIgnoreCase(model.form_button_Name.ToString(), Utility.Core.Util.Buttons.Refresh.ToString()) && TempData["Selected_TemplateId"] != null && TempData["Selected_ApplicationType"] != null)
            {
                model.TemplateId = TempData["Selected_TemplateId"].ToString();
                model.ApplicationCode = TempData["Selected_ApplicationType"].ToString();
                model.TemplateCategory = TempData["Selected_TemplateCategory"].ToString();
                model.DisplaySearchGrid = true;
                model.IsLatestVersion = true;
            }
            return View(ControllerConstants.DisplayPage.ReviewReportTemplatePage.ToString(), model);
        }

        /**
           * This method hadles the proceed button click and prepares and loads the Report template Search page
           * with the results/error messages
           * 
           * @param model
           * @param formCollection
           * @return ActionResult
           */
        public ActionResult reportTemplateSearch_Proceed(EmailTemplateModel model, IFormCollection formCollection)
        {
            // Proceed only rebuilds the dropdowns and turns the grid on; the search itself runs
            // when the grid calls FillTemplateSearchGrid.
            AppErrors aAppErrors = new AppErrors();
            bindAllDropDowns(model);
            model.DisplaySearchGrid = true;
            return View(ControllerConstants.DisplayPage.ReviewReportTemplatePage.ToString(), model);
        }

        /**
         *  Method to bind all LOV on the form
         *  
         *  @param emailTemplateModel model to be populated
         */
        private void bindAllDropDowns(EmailTemplateModel emailTemplateModel)
        {
            // Fills the application, category and status lists. Application codes always lose IST
            // and are sorted by description. Under the create-template function, categories lose
            // XC and are sorted, and both lists are built with false as the second argument.
            // Elsewhere, categories keep the order returned and both lists use true.
            Dictionary<string, string> ApplicationCodes = _CodeTableQueryService.getAllCodeTable("LTAPP", webContext.UserLanguagePref);
            ApplicationCodes = ApplicationCodes.Where(a => a.Key != "IST").OrderBy(b => b.Value).ToDictionary(e => e.Key, e => e.Value);
            emailTemplateModel.TemplateStatus = Constants.AppUtil.getSelectListItemsWithCode(Constants.LetterTemplatestatus, true, "").ToSelectListItems();
            if (StringUtil.equalsIgnoreCase(AppResources.hdrCreateLetterTemplate.ToUpper(), webContext.IrpFunction.ToUpper()))
            {
                Dictionary<string, string> templateCategories = _CodeTableQueryService.getAllCodeTable("LTCAT", webContext.UserLanguagePref);
                templateCategories = templateCategories.Where(a => a.Key != "XC").OrderBy(b => b.Value).ToDictionary(e => e.Key, e => e.Value);
                emailTemplateModel.TemplateCatagories = Constants.AppUtil.getSelectListItemsWithCode(templateCategories, false, "").ToSelectListItems();

                emailTemplateModel.Application = Constants.AppUtil.getSelectListItemsWithCode(ApplicationCodes, false, "").ToSelectListItems();
            }
            else
            {
                Dictionary<string, string> templateCategories = _CodeTableQueryService.getAllCodeTable("LTCAT", webContext.UserLanguagePref);
                emailTemplateModel.TemplateCatagories = Constants.AppUtil.getSelectListItemsWithCode(templateCategories, true, "").ToSelectListItems();
                emailTemplateModel.Application = Constants.AppUtil.getSelectListItemsWithCode(ApplicationCodes, true, "").ToSelectListItems();
            }
        }

        /// <summary>
        /// Builds the list of property names the view must treat as required. mode is a button
        /// caption: the upload caption adds FileUpload and the envelope status caption adds
        /// TemplateStat. The current function can add more: create-template adds FileUpload,
        /// TemplateCategory and TemplateId, and free-entry letter adds TemplateId. The list keeps
        /// duplicates, so FileUpload can appear twice under create-template with the upload mode.
        /// </summary>
        private void setRequiredProperties(EmailTemplateModel model, string mode)
        {
            List<string> requiredProps = new List<string>();

            if (StringUtil.equalsIgnoreCase(AppResources.btnUpload.ToString(), mode))
            {
                requiredProps.Add("FileUpload");
            }
            if (StringUtil.equalsIgnoreCase(AppResources.lblEnvelopeStatus.ToString(), mode))
            {
                requiredProps.Add("TemplateStat");
            }
            if (StringUtil.equalsIgnoreCase(AppResources.hdrCreateLetterTemplate.ToUpper(), webContext.IrpFunction.ToUpper()))
            {
                requiredProps.Add("FileUpload");
                requiredProps.Add("TemplateCategory");
                requiredProps.Add("TemplateId");
            }
            if (StringUtil.equalsIgnoreCase(AppResources.hdrFreeEntryLetter.ToUpper(), webContext.IrpFunction.ToUpper()))
            {
                requiredProps.Add("TemplateId");
            }
            model.setRequiredProps(requiredProps);
        }

        /// <summary>
        /// Serves the report template grid, with paging done by the service. columnsByIndex maps
        /// the DataTables sort column to a database column, and the sort falls back to TEMPLATE_ID.
        /// Templates in statuses P, C and X are searched, and the total count comes back through
        /// recCount.
        /// </summary>
        public ActionResult FillTemplateSearchGrid(JQueryDataTableParamModel param)
        {
            EmailTemplateModel viewModel = new EmailTemplateModel();
            String TemplateId = (this.Request.Form["TemplateId"].ToString() != null ? this.Request.Form["TemplateId"].ToString().Trim() : "");
            String TemplateCategory = (this.Request.Form["TemplateCategory"].ToString() != null ? this.Request.Form["TemplateCategory"].ToString().Trim() : "");
            String Application = (this.Request.Form["Application"].ToString() != null ? this.Request.Form["Application"].ToString().Trim() : "");
            // Only the text True, in any case, counts as checked; a missing or different value
            // means false.
            bool IsLatestVersion = (this.Request.Form["IsLatestVersion"].ToString() != null && StringUtil.equalsIgnoreCase(this.Request.Form["IsLatestVersion"].ToString().Trim(), "True") ? true : false);
            string sortColumn = string.Empty;
            SortDirection sortDirection = SortDirection.Descending;

            string[] columnsByIndex = new string[] { "TEMPLATE_ID", "TEMPLATE_VERSION", "LAST_UPD_TS", "EFF_DT", "TEMPLATE_STAT", "FILE_NAME", "TEMPLATE_CATEGORY", "APPLICATION" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, columnsByIndex, out sortColumn, out sortDirection);
            if (StringUtil.isBlank(sortColumn))
            {
                sortColumn = "TEMPLATE_ID";
            }

            Dictionary<string, string> TemplateCatagories = _CodeTableQueryService.getAllCodeTable("LTCAT", webContext.UserLanguagePref);
            Dictionary<string, string> applicationTypes = _CodeTableQueryService.getAllCodeTable("LTAPP", webContext.UserLanguagePref);
            int recCount = -1;
            // Turns the row offset into a block number that starts at 1. For example,
            // iDisplayStart 0 gives block 1, and with a BLOCK_SIZE of 50, iDisplayStart 100 gives
            // 100 / 50 + 1 = 3; integer division drops any remainder.
            int blockStartNumber = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            DataSet ds = _CorrespondenceQueryService.getLetterTemplateDtos(TemplateId, TemplateCategory, new string[] { "P", "C", "X" }, Application, IsLatestVersion, blockStartNumber, Constants.UtilSettings.BlockSize, sortColumn, sortDirection, ref recCount);

            viewModel.DisplaySearchGrid = true;
            // Each row starts with two blank cells. The effective date is shown only for status A
            // with a real date, and the status code is replaced by its LetterTemplatestatus text.
            // Category and application codes are replaced by their code-table descriptions, and a
            // code missing from those dictionaries throws KeyNotFoundException. Four values passed
            // through getZenleVikForUrl and URL-encoded come next for links, and DESCRIPTION is
            // the last cell.
            var queryResult = ds.Tables[0].AsEnumerable()
            .Select(t => new object[] { "", "",
                                                            t.Field<object>("TEMPLATE_ID"),
                                                            t.Field<object>("TEMPLATE_VERSION"),
                                                            StringUtil.DateToString(t.Field<DateTime>("LAST_UPD_TS")),
                                                            (StringUtil.equalsIgnoreCase(t.Field<object>("TEMPLATE_STAT").ToString(), "A") && !t.IsNull("EFF_DT") && t.Field<DateTime>("EFF_DT").Date != DateTime.MinValue ? StringUtil.DateToString(t.Field<DateTime>("EFF_DT")) : string.Empty),
                                                            (StringUtil.isNotBlank(t.Field<object>("TEMPLATE_STAT").ToString()) ? Constants.LetterTemplatestatus[t.Field<object>("TEMPLATE_STAT").ToString()] : string.Empty),
                                                            t.Field<object>("FILE_NAME"),
                                                            TemplateCatagories[t.Field<object>("TEMPLATE_CATEGORY").ToString().Trim()],
                                                            applicationTypes[t.Field<object>("APPLICATION").ToString().Trim()],
                                                            "",
                                                            "",
                                                            HttpUtility.UrlEncode(_ServiceUtil.getZenleVikForUrl(t.Field<object>("TEMPLATE_ID").ToString())),
                                                            HttpUtility.UrlEncode(_ServiceUtil.getZenleVikForUrl(t.Field<object>("TEMPLATE_VERSION").ToString())),
                                                            HttpUtility.UrlEncode(_ServiceUtil.getZenleVikForUrl(t.Field<object>("APPLICATION").ToString())),
                                                            HttpUtility.UrlEncode(_ServiceUtil.getZenleVikForUrl(t.Field<object>("TEMPLATE_CATEGORY").ToString())),
                                                            t.Field<object>("DESCRIPTION")
                                                            });
            return Json(new
            {

                sEcho = param.sEcho,
                iTotalRecords = recCount,
                iTotalDisplayRecords = recCount,
                aaData = queryResult,
                overThreshold = recCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });
        }
        /**
        * This method handles the page control after the page is posted for the Report Template detail page
        * including validations and update of records.
        * 
        * @param incommingFormCollection
        * @return Result Action to be executed/ The display page for the action given
        */
        [NonAction]
        public ActionResult handleReportTemplateDetail(IFormCollection incommingFormCollection)
        {
            // Runs the report template detail page. Edit stores the selected template id,
            // application code and category code in TempData and redirects to the search page;
            // Quit clears those entries first so no selection carries over.
            ActionResult result = null;
            EmailTemplateModel viewModel = new EmailTemplateModel();
            this.ModelState.Clear();
            TryUpdateModelAsync(viewModel).Wait();
            if (IsPostBack)
            {
                switch (viewModel.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.Edit:
                        // Both codes are looked up so that TempData holds their TableCode values;
                        // a lookup that returns null stores an empty string instead.
                        CodeTableDto applicationType = _CodeTableQueryService.getCodeTableCd("LTAPP", viewModel.ApplicationCode);
                        CodeTableDto templateCatagory = _CodeTableQueryService.getCodeTableCd("LTCAT", viewModel.TemplateCategory);
                        TempData["Selected_TemplateId"] = (viewModel.TemplateId == null ? "" : viewModel.TemplateId);
                        TempData["Selected_ApplicationType"] = (applicationType == null ? "" : applicationType.TableCode);
                        TempData["Selected_TemplateCategory"] = (templateCatagory == null ? "" : templateCatagory.TableCode);
                        webContext.SupplementDescHeader = AppResources.hdrEditTemplate;
                        result = RedirectToAction("ProcessRequest", new { displayPage = ControllerConstants.DisplayPage.ReviewReportTemplatePage });
                        break;
                    case Utility.Core.Util.Buttons.Import:
                        break;
                    case Utility.Core.Util.Buttons.Quit:
                        TempData["Selected_TemplateId"] = null;
                        TempData["Selected_ApplicationType"] = null;
                        TempData["Selected_TemplateCategory"] = null;
                        result = reviewReportTemplate_Quit(viewModel, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.Refresh:
                        result = reviewReportTemplate_Refresh(viewModel, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.Proceed:
                        result = reviewReportTemplate_Proceed(viewModel, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.Update:
                        result = reviewReportTemplate_Update(viewModel, incommingFormCollection);
                        break;
                    default:
                        result = View(ControllerConstants.DisplayPage.ReviewReportTemplatePage.ToString(), viewModel);
                        break;
                }
            }
            else
            {
                result = reviewReportTemplate_Refresh(viewModel, incommingFormCollection);
            }
            return result;
        }
        /// <summary>
        /// Saves the free-entry flags and keeps the upload section shown on the redisplayed detail
        /// page.
        /// </summary>
        private ActionResult reviewReportTemplate_Update(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            updateTemplates(model);
            model.IsFileUpload = true; ;
            return View(ControllerConstants.DisplayPage.ReportReviewTemplatePage.ToString(), model);
        }


        /**
         * Method to handle the Quit button click
         * 
         * @param model Report Template of type EmailTemplateModel 
         * @param formCollection http form Request object
         * @return Result Action to be executed
         */
        public ActionResult reviewReportTemplate_Quit(EmailTemplateModel model, IFormCollection formCollection)
        {
            return Quit();
        }

        /// <summary>
        /// Prepares the detail page. Pending IrpMessage text and AppErrors messages are shown once
        /// and then cleared. When the function is REPORTEDITTEMP and the button is not Refresh, the
        /// template is loaded from query-string values passed through getCelticDecryptionForUrl.
        /// Otherwise the current selection is written back to TempData and the section state is
        /// reset from HfTemplateId.
        /// </summary>
        public ActionResult reviewReportTemplate_Refresh(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            webContext.SupplementDescHeader = AppResources.hdrReportReviewPage.ToString();
            this.ModelState.Clear();
            if (!StringUtil.isBlank(webContext.IrpMessage))
            {
                AppErrors irpErrors = new AppErrors();
                irpErrors.addAppError(webContext.IrpMessage);
                _CoreUtil.setModelErrors(irpErrors, this.ModelState);
                webContext.IrpMessage = string.Empty;
            }
            if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Set(null);
            }
            bindAllDropDowns(model);
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "REPORTEDITTEMP") && !StringUtil.equalsIgnoreCase(model.form_button_Name.ToString(), Utility.Core.Util.Buttons.Refresh.ToString()))
            {
                string TemplateId = _ServiceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("TemplateId"));
                string TemplateCategory = _ServiceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("TemplateCategory"));
                int TemplateVersion = StringUtil.ConvertToInt(_ServiceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("Version")));
                string applicationCode = _ServiceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("appType"));
                string ButtonName = (Constants.AppUtil.getQueryStringValue("buttonName") == null ? "" : Constants.AppUtil.getQueryStringValue("buttonName").ToString());
                // Category ADB maps to template type P and any other category to C, the same rule
                // used when templates are created.
                string templateType = (StringUtil.equalsIgnoreCase(TemplateCategory, "ADB") ? "P" : "C");

                setRequiredProperties(model, ButtonName);
                LetterTemplateDto letterTemplateDto = new LetterTemplateDto();
                letterTemplateDto = _CorrespondenceQueryService.getLetterTemplateDto(TemplateId, TemplateVersion, templateType, applicationCode);
                if (letterTemplateDto != null) getEmailTemplateModel(letterTemplateDto, model);

                // The query's buttonName is kept in HfTemplateId so that later posts know which
                // section was opened: the upload caption shows the file upload and the envelope
                // status caption shows the status field.
                model.HfTemplateId = ButtonName;
                model.hdfTemplateType = letterTemplateDto != null ? letterTemplateDto.TemplateType : null;
                model.TemplateVersion = TemplateVersion;
                if (StringUtil.equalsIgnoreCase(AppResources.btnUpload.ToString(), ButtonName))
                {
                    model.IsFileUpload = true;
                }
                if (StringUtil.equalsIgnoreCase(AppResources.lblEnvelopeStatus.ToString(), ButtonName))
                {
                    model.IsFileUpload = false;
                }
            }
            else
            {
                // Writes the current selection back into TempData so that going back to the search
                // page keeps it.
                TempData["Selected_TemplateId"] = (model.TemplateId == null ? "" : model.TemplateId);
                TempData["Selected_ApplicationType"] = (model.ApplicationCode == null ? "" : model.ApplicationCode);
                TempData["Selected_TemplateCategory"] = (model.TemplateCategory == null ? "" : model.TemplateCategory);
                // Opening a section clears its old input: the upload section empties FileUpload
                // and the status section empties TemplateStat.
                if (StringUtil.equalsIgnoreCase(AppResources.btnUpload.ToString(), model.HfTemplateId))
                {
                    model.IsFileUpload = true;
                    model.FileUpload = "";
                }
                if (StringUtil.equalsIgnoreCase(AppResources.lblEnvelopeStatus.ToString(), model.HfTemplateId))
                {
                    model.IsFileUpload = false;
                    model.TemplateStat = "";

                }
                setRequiredProperties(model, model.HfTemplateId);
            }
            return View(ControllerConstants.DisplayPage.ReportReviewTemplatePage.ToString(), model);
        }

        /**
           * This method handles the proceed button click on the Report Template detail page:
           * uploads a new template version or updates the template status.
           *  
           * @param model
           * @param formCollection
           * @return ActionResult
           */
        public ActionResult reviewReportTemplate_Proceed(EmailTemplateModel model, IFormCollection formCollection)
        {
            // Handles Proceed on the detail page when the bound model is valid. Under
            // REPORTEDITTEMP it either uploads a new version (upload section) or changes the
            // status (status section). A failed check returns the detail view with errors, and a
            // successful upload also returns the detail view. A status change, or any other
            // function, ends with a redirect to the search page.
            ActionResult result = null;
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                AppErrors aAppErrors = new AppErrors();
                SessionContext sessionContext = webContext.ToSessionContext();
                bindAllDropDowns(model);
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "REPORTEDITTEMP"))
                {
                    LetterTemplateDto letterTemplateDto = getLetterTemplateDto(model);
                    if (StringUtil.equalsIgnoreCase(AppResources.btnUpload.ToString(), model.HfTemplateId))
                    {
                        Microsoft.AspNetCore.Http.IFormFile uploadFile1 = this.Request.Form.Files["FileUpload"];
                        // The category can hold the description filled in by
                        // getEmailTemplateModel, so it is compared with ADOBE FORMS; the result
                        // only labels the missing-file message with .pdf or .rpt.
                        string fileExtension = (StringUtil.equalsIgnoreCase(model.TemplateCategory.ToUpper(), "ADOBE FORMS") ? " (.pdf)" : " (.rpt)");
                        if (uploadFile1 == null || StringUtil.isBlank(uploadFile1.FileName))
                        {
                            aAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblTemplateFile + fileExtension }).Message);
                        }
                        else if (StringUtil.isNotBlank(uploadFile1.FileName))
                        {
                            // The stored template type decides which extension is accepted: C
                            // needs the RPT format and any other type the PDF format, compared
                            // without regard to case.
                            if (model.hdfTemplateType.Equals("C"))
                            {
                                if (!StringUtil.equalsIgnoreCase(Path.GetExtension(uploadFile1.FileName), Constants.FileFormats.RPT))
                                {
                                    aAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD11, new string[] { AppResources.lblTemplateRpt }).Message);
                                }
                            }
                            else
                            {
                                if (!StringUtil.equalsIgnoreCase(Path.GetExtension(uploadFile1.FileName), Constants.FileFormats.PDF))
                                {
                                    aAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD11, new string[] { AppResources.lblTemplatePDF }).Message);
                                }
                            }
                        }
                        if (Constants.AppUtil.extractErrors(aAppErrors) != null)
                        {
                            model.IsFileUpload = true;
                            _CoreUtil.setModelErrors(aAppErrors, this.ModelState);
                            return View(ControllerConstants.DisplayPage.ReportReviewTemplatePage.ToString(), model);
                        }

                        try
                        {
                            // insertLetterTemplate needs codes, so category and application are
                            // switched to the TableCode values for the insert and then to TableE
                            // for redisplay. Any exception is logged and thrown again inside a new
                            // Exception, which ends the request with an error.
                            CodeTableDto getApplicationCd = _CodeTableQueryService.getCodeTableCd("LTAPP", model.ApplicationCode);
                            CodeTableDto TemplateCategorycd = _CodeTableQueryService.getCodeTableCd("LTCAT", letterTemplateDto.TemplateCategory);
                            model.TemplateCategory = TemplateCategorycd.TableCode;
                            model.ApplicationCode = getApplicationCd.TableCode;
                            insertLetterTemplate(model, uploadFile1);
                            model.TemplateCategory = TemplateCategorycd.TableE;
                            model.ApplicationCode = getApplicationCd.TableE;
                            model.IsFileUpload = true;

                        }
                        catch (Exception e)
                        {
                            logger.fatal("Exception while fetching CashDrawerServiceImpl.getCurrentBalByReconId().", e);
                            throw new Exception("Exception while fetching getCurrentBalByReconId()." + e.Message, e);
                        }
                        return View(ControllerConstants.DisplayPage.ReportReviewTemplatePage.ToString(), model);

                    }
                    if (StringUtil.equalsIgnoreCase(AppResources.lblEnvelopeStatus.ToString(), model.HfTemplateId))
                    {
                        if (StringUtil.isBlank(model.TemplateStat))
                        {
                            aAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblTemplateStatus }).Message);
                        }
                        if (Constants.AppUtil.extractErrors(aAppErrors) != null)
                        {
                            model.IsFileUpload = false;
                            _CoreUtil.setModelErrors(aAppErrors, this.ModelState);
                            return View(ControllerConstants.DisplayPage.ReportReviewTemplatePage.ToString(), model);
                        }
                        else
                        {
                            CodeTableDto TemplateCategorycd = _CodeTableQueryService.getCodeTableCd("LTCAT", model.TemplateCategory);
                            CodeTableDto getApplicationCd = _CodeTableQueryService.getCodeTableCd("LTAPP", model.ApplicationCode);

                            // The stored template is read again, with its type taken from the
                            // category code (ADB gives P), and updated with the new status,
                            // comment, user, office and workstation. The result message is parked
                            // in webContext.AppErrors, and the search page shows it after the
                            // redirect.
                            letterTemplateDto = _CorrespondenceQueryService.getLetterTemplateDto(model.TemplateId, model.TemplateVersion, StringUtil.equalsIgnoreCase(TemplateCategorycd.TableCode, "ADB") ? "P" : "C", getApplicationCd.TableCode);
                            letterTemplateDto.TemplateStat = model.TemplateStat;
                            letterTemplateDto.Comment = model.Description;
                            letterTemplateDto.LastUpdTs = DateTime.Now;
                            letterTemplateDto.LastUpdUserid = webContext.UserId;
                            letterTemplateDto.OfficeId = webContext.OfficeId;
                            letterTemplateDto.WorkstationId = webContext.IPAddress;
                            _CorrespondenceCommandService.updateLetterTemplateDto(letterTemplateDto, sessionContext);
                            if (StringUtil.equalsIgnoreCase(letterTemplateDto.TemplateType, "P"))
                            {
                                aAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR20", new string[] { letterTemplateDto.TemplateId }));
                            }
                            else
                            {
                                // Constants.LetterTemplatestatus must contain the chosen status,
                                // because its text is placed in the confirmation.
                                aAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR16", new string[] { letterTemplateDto.TemplateId, Constants.LetterTemplatestatus[letterTemplateDto.TemplateStat] }));
                            }
                            webContext.AppErrors.Set(aAppErrors);
                        }
                    }
                    webContext.SupplementDescHeader = AppResources.hdrEditTemplate;
                    model.DisplaySearchGrid = true;
                }
                return RedirectToAction("ProcessRequest", new { displayPage = ControllerConstants.DisplayPage.ReviewReportTemplatePage });
            }
            return View(ControllerConstants.DisplayPage.ReportReviewTemplatePage.ToString(), model);
        }

        /// <summary>
        /// Copies the form values into a new template record. Effective and expiry dates are set to
        /// DateTime.MinValue, which FillTemplateSearchGrid treats as having no effective date.
        /// Version, status and user fields are filled in later by insertLetterTemplate.
        /// </summary>
        private LetterTemplateDto getLetterTemplateDto(EmailTemplateModel model)
        {
            LetterTemplateDto letterTemplateDto = new LetterTemplateDto();

            letterTemplateDto.TemplateId = StringUtil.trimToEmpty(model.TemplateId);
            letterTemplateDto.Application = model.ApplicationCode;
            letterTemplateDto.FileName = model.FileName;
            letterTemplateDto.CreateTs = DateTime.Now;
            letterTemplateDto.Description = model.Description;
            letterTemplateDto.EffDt = DateTime.MinValue;
            letterTemplateDto.ExpDt = DateTime.MinValue;
            letterTemplateDto.TemplateType = model.hdfTemplateType;
            letterTemplateDto.LastUpdTs = DateTime.Now;
            letterTemplateDto.TemplateCategory = model.TemplateCategory;
            return letterTemplateDto;
        }

        /// <summary>
        /// Loads a stored template into the model and replaces the application and category codes
        /// with their code-table descriptions; a code missing from either table throws
        /// KeyNotFoundException.
        /// </summary>
        private void getEmailTemplateModel(LetterTemplateDto letterTemplateDto, EmailTemplateModel emailTemplateModel)
        {

            Dictionary<string, string> templateCategories = _CodeTableQueryService.getAllCodeTable("LTCAT", webContext.UserLanguagePref);
            Dictionary<string, string> ApplicationCodes = _CodeTableQueryService.getAllCodeTable("LTAPP", webContext.UserLanguagePref);
            emailTemplateModel.TemplateId = letterTemplateDto.TemplateId;
            emailTemplateModel.ApplicationCode = ApplicationCodes[letterTemplateDto.Application];
            emailTemplateModel.FileName = letterTemplateDto.FileName;
            emailTemplateModel.Description = letterTemplateDto.Comment;
            emailTemplateModel.TemplateCategory = templateCategories[letterTemplateDto.TemplateCategory];
            emailTemplateModel.TemplateStat = letterTemplateDto.TemplateStat;
            emailTemplateModel.TemplateType = letterTemplateDto.TemplateType;
        }


        /// <summary>
        /// Prepares a template file for download and reports the result as JSON. The category
        /// description is matched against the LTCAT descriptions to find its code, and First throws
        /// when none matches. ADB templates are read from PdfCorrespondencepath and others from
        /// LetterTemplatePath, each under a folder named by the template id.
        /// </summary>
        public ActionResult DownloadTemplate(string templateId, string version, string fileName, string category, string appType)
        {
            string displayMessage = string.Empty;
            string errorMessage = "";

            string letterpath = "";
            Dictionary<string, string> dicTemplateCategory = _CodeTableQueryService.getAllCodeTable("LTCAT", webContext.UserLanguagePref);

            var templetcategory = dicTemplateCategory.Where(a => a.Value.Trim() == category.Trim()).Select(a => a.Key).First();
            string[] PublishAppType = Constants.UtilSettings.CorrReportPublishPath.Split(',');
            string extension = (StringUtil.equalsIgnoreCase(templetcategory, "ADB") ? ".pdf" : ".rpt");
            if (StringUtil.equalsIgnoreCase(appType, "ENTERPRISE"))
            {
                appType = "ENT";
            }
            if (StringUtil.equalsIgnoreCase(templetcategory, "ADB"))
            {
                letterpath = StringUtil.resolvePath(Constants.IrpSettings.PdfCorrespondencepath + templateId + "\\" + fileName);
            }
            else
            {
                letterpath = StringUtil.resolvePath(Constants.UtilSettings.LetterTemplatePath + templateId + "\\" + fileName);
            }
            // Only when the template id and file name are plain names and the file exists is the
            // path stored in webContext.CurrentData for the download that follows; otherwise
            // ENTCLT64 is returned.
            if (isPlainFileName(templateId) && isPlainFileName(fileName) && System.IO.File.Exists(letterpath))
            {
                webContext.CurrentData = letterpath;
                displayMessage = Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN6032, new string[] { templateId + extension }).Message;
            }
            else
            {
                errorMessage = Constants.UtilSettings.ApplicationMessages("ENTCLT64", new string[] { AppResources.lblFle }).Message;
            }
            var msg = new { successmessage = displayMessage, error = errorMessage };
            return Json(msg);

        }

        /// <summary>
        /// Copies a report template to the publish folder for its application and emails a
        /// notification. CorrReportPublishPath is a comma-separated list of app~folder pairs, and
        /// the first pair whose app equals appType is used (ENTERPRISE is first changed to ENT).
        /// For example, a pair ENT~Folder1 copies the file to ReportTemplate + Folder1\ +
        /// DESCRIPTION, overwriting any copy already there. When no pair matches, or a name is not
        /// a plain name, the JSON message is empty.
        /// </summary>
        public ActionResult PublishTemplate(string templateId, string version, string fileName, string appType, string DESCRIPTION)
        {
            string displayMessage = string.Empty;
            SessionContext sessionContext = webContext.ToSessionContext();
            string SsourcePath = "";
            string DdestinedPath = "";
            string[] PublishAppType = Constants.UtilSettings.CorrReportPublishPath.Split(',');
            if (StringUtil.equalsIgnoreCase(appType, "ENTERPRISE"))
            {
                appType = "ENT";
            }
            if (!isPlainFileName(templateId) || !isPlainFileName(fileName) || !isPlainFileName(DESCRIPTION))
            {
                return Json(new { successmessage = displayMessage });
            }
            for (int i = 0; i < PublishAppType.Length; i++)
            {
                string[] s = PublishAppType[i].Split('~');
                if (s[0].Equals(appType))
                {
                    SsourcePath = StringUtil.resolvePath(Constants.IrpSettings.LetterTemplatePath + templateId + "\\" + fileName);
                    DdestinedPath = StringUtil.resolvePath(Constants.UtilSettings.ReportTemplate + s[1] + "\\" + DESCRIPTION);
                    System.IO.File.Copy(SsourcePath, DdestinedPath, true);
                    // Sets the effective date of the published version to now. A template that is
                    // not found is skipped, and the notification is still attempted.
                    LetterTemplateDto letterTemplateDto = _CorrespondenceQueryService.getLetterTemplateDto(templateId, StringUtil.ConvertToInt(version), "C", appType);
                    if (letterTemplateDto != null)
                    {
                        letterTemplateDto.EffDt = DateTime.Now;
                        letterTemplateDto.LastUpdTs = DateTime.Now;
                        letterTemplateDto.LastUpdUserid = webContext.UserId;
                        letterTemplateDto.Application = appType;
                        _CorrespondenceCommandService.updateLetterTemplateDto(letterTemplateDto, sessionContext);
                    }
                    appErrors.addAppErrors(correspondenceNotification(DdestinedPath, letterTemplateDto));
                    displayMessage = Constants.UtilSettings.ApplicationMessages("GEN4006", new string[] { templateId + " - " + AppResources.lblReport, AppResources.lblPublished }).Message;
                    // Errors from the notification email are added to the success message as HTML
                    // list items.
                    if (appErrors.IrpError != null)
                    {
                        for (int errorCount = 0; errorCount < appErrors.IrpError.Length; errorCount++)
                        {
                            displayMessage += "<li>";
                            displayMessage += appErrors.IrpError[errorCount].getMessage();
                        }
                    }
                    break;
                }
            }
            var msg = new { successmessage = displayMessage };
            return Json(msg);
        }
        /// <summary>
        /// Accepts a single file or folder name only. Null, empty, "." and "..", any character that
        /// is invalid in file names, path separators and a colon are all rejected. For example,
        /// T100_2.rpt passes, while ..\T100 and C:x fail.
        /// </summary>
        private static bool isPlainFileName(string name)
        {
            return !string.IsNullOrEmpty(name)
                && name != "." && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && name.IndexOfAny(new char[] { '/', '\\', ':' }) < 0;
        }

        /// <summary>
        /// Emails the published file to the support address, with a subject made of the
        /// notification caption and the deployment environment, and passes the template's last
        /// updating user on the email. letterTemplateDto must not be null here, because its user id
        /// is read.
        /// </summary>
        private AppErrors correspondenceNotification(string path, LetterTemplateDto letterTemplateDto)
        {
            string displayMessage = string.Empty;
            EmailVo emailVo = new EmailVo();
            emailVo.Subject = AppResources.lblCorrespondenceNotification + " - " + Constants.UtilSettings.DeploymentEnvironmentVariable;
            emailVo.UserId = letterTemplateDto.getLastUpdUserid();
            emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
            string templetPath = Constants.EmailTemplateTxt.CorrespondenceNotification;
            string emailAddress = Constants.UtilSettings.SupportEmailID;
            AppErrors notificationErrors = new AppErrors();
            notificationErrors.addAppErrors(_CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string>() { path }, emailVo, emailAddress, templetPath,"Email",null));
            return notificationErrors;
        }
        /// <summary>
        /// Autocomplete for template ids. A count of 0 means 10 suggestions, and the first column
        /// of each returned row is sent back trimmed.
        /// </summary>
        public ActionResult getTemplateID(string prefixText, int count)
        {
            if (count == 0)
            {
                count = 10;
            }
            DataSet templateDetailDataSet = _CorrespondenceQueryService.getTemplateIDAutoComplete(prefixText, count);
            List<string> items = new List<string>();
            foreach (DataRow row in templateDetailDataSet.Tables[0].Rows)
            {
                items.Add(row[0].ToString().Trim());
            }
            return Json(items);
        }
        #endregion

        #region CreateReportTemplate
        /**
         * This method calls methods to handle the different button clicks in the Create Report template page
         * @param incommingFormCollection
         * @return ActionResult
         */
        [NonAction]
        public ActionResult handleCreateReportTemplate(IFormCollection incommingFormCollection)
        {
            // Runs the create report template page. Refresh starts from an empty model, and Update
            // saves the free-entry flags shown after an upload.
            ActionResult result = null;
            EmailTemplateModel viewModel = new EmailTemplateModel();
            this.ModelState.Clear();
            TryUpdateModelAsync(viewModel).Wait();
            if (IsPostBack)
            {
                switch (viewModel.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.Import:
                        break;
                    case Utility.Core.Util.Buttons.Quit:
                        result = Quit();
                        break;
                    case Utility.Core.Util.Buttons.Refresh:
                        result = CreatereportTemplate_Refresh(new EmailTemplateModel
                        {
                            form_button_Name = viewModel.form_button_Name
                        }, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.Proceed:
                        result = CreatereportTemplate_Proceed(viewModel, incommingFormCollection);
                        break;
                    case Utility.Core.Util.Buttons.Update:
                        result = CreatereportTemplate_Update(viewModel, incommingFormCollection);
                        break;
                    default:
                        result = View(ControllerConstants.DisplayPage.CreateReportTemplate.ToString(), viewModel);
                        break;
                }
            }
            else
            {
                result = CreatereportTemplate_Refresh(viewModel, incommingFormCollection);
            }
            return result;
        }

        /**
          * This method updates the free entry flags of the template fields
          * and returns the Create Report Template page.
          *  
          * @param model
          * @param formCollection
          * @return ActionResult
          */
        private ActionResult CreatereportTemplate_Update(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            updateTemplates(model);
            return View(ControllerConstants.DisplayPage.CreateReportTemplate.ToString(), model);
        }

        /**
         * This method validates the uploaded template file and inserts the new report template.
         *  
         * @param model
         * @param formCollection
         * @return ActionResult
         */
        private ActionResult CreatereportTemplate_Proceed(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            // Checks and saves a new report template. Category code ADB means a PDF template and
            // any other category an RPT one, and the file extension must match. A template id that
            // already exists for this category and type adds PERMITCORR01, and all problems found
            // are shown together. On success, insertLetterTemplate saves the file and records and
            // puts its own messages into ModelState, so its return value is not needed here.
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                AppErrors aAppErrors = new AppErrors();
                SessionContext sessionContext = webContext.ToSessionContext();
                bindAllDropDowns(model);
                Microsoft.AspNetCore.Http.IFormFile uploadFile = this.Request.Form.Files["FileUpload"];
                string fileExtension = (StringUtil.equalsIgnoreCase(model.TemplateCategory.ToUpper(), "ADB") ? " (.pdf)" : " (.rpt)");
                if (uploadFile == null || StringUtil.isBlank(uploadFile.FileName))
                {
                    aAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblTemplateFile + fileExtension }).Message);
                }
                else if (StringUtil.isNotBlank(uploadFile.FileName))
                {
                    var templateType = model.TemplateCategory.ToUpper() == "ADB" ? "P" : "C";
                    if (templateType.Equals("C"))
                    {
                        if (!StringUtil.equalsIgnoreCase(Path.GetExtension(uploadFile.FileName), Constants.FileFormats.RPT))
                        {
                            aAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD11, new string[] { AppResources.lblTemplateRpt }).Message);
                        }
                    }
                    else
                    {
                        if (!StringUtil.equalsIgnoreCase(Path.GetExtension(uploadFile.FileName), Constants.FileFormats.PDF))
                        {
                            aAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD11, new string[] { AppResources.lblTemplatePDF }).Message);
                        }
                    }
                }
                List<LetterTemplateDto> letterTemplateDtos = _CorrespondenceQueryService.getLetterTemplateDtos(model.TemplateId, model.TemplateCategory, (model.TemplateCategory.ToUpper().Equals("ADB".ToUpper()) ? "P" : "C"), "");
                if (letterTemplateDtos.Count > 0)
                {
                    aAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR01", new string[] { model.TemplateId }));
                }
                if (Constants.AppUtil.extractErrors(aAppErrors) != null)
                {
                    model.IsFileUpload = true;
                    _CoreUtil.setModelErrors(aAppErrors, this.ModelState);
                    return View(ControllerConstants.DisplayPage.CreateReportTemplate.ToString(), model);
                }
                else
                {
                    insertLetterTemplate(model, uploadFile);
                }
            }
            return View(ControllerConstants.DisplayPage.CreateReportTemplate.ToString(), model);
        }

        /**
          * This method is used to dynamically prepare the Drop Downs displayed in the Create Report Template page
          *  
          * @param model
          * @param formCollection
          * @return result returns the Create Report Template page
          */
        public ActionResult CreatereportTemplate_Refresh(EmailTemplateModel model, IFormCollection incommingFormCollection)
        {
            // Resets the create page. Dropdowns and required fields are rebuilt, and messages left
            // in webContext.AppErrors are shown once.
            this.ModelState.Clear();
            bindAllDropDowns(model);
            setRequiredProperties(model, string.Empty);
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Clear();
            }
            return View(ControllerConstants.DisplayPage.CreateReportTemplate.ToString(), model);
        }

        /**
          * This method prepares the sample report file for download.
          *  
          * @return JSON with the success or error message
          */
        public ActionResult CreatereportTemplate_Download()
        {
            // Offers the sample report for download by storing its server path in
            // webContext.CurrentData; ENTCLT64 is returned when the file is missing.
            string displayMessage = string.Empty;
            string errorMessage = "";

            string sFilePath = "";
            sFilePath = Constants.AppUtil.getServerMapPathForAsync("~//Reports\\Temp.rpt");
            if (System.IO.File.Exists(sFilePath))
            {
                webContext.CurrentData = sFilePath;
                displayMessage = Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN6032, new string[] { "Test.rpt" }).Message;
            }
            else
            {
                errorMessage = Constants.UtilSettings.ApplicationMessages("ENTCLT64", new string[] { AppResources.lblFle }).Message;
            }
            var msg = new { successmessage = displayMessage, error = errorMessage };
            return Json(msg);
        }


        /// <summary>
        /// Saves an uploaded template file and records it in the database. The next version is the
        /// highest stored version plus one, for example 4 after version 3. The file is renamed to
        /// TemplateId_Version with .rpt, or .pdf for the ADB category, and placed in a folder named
        /// by the template id. Its messages are copied into ModelState and also returned.
        /// </summary>
        public AppErrors insertLetterTemplate(EmailTemplateModel model, Microsoft.AspNetCore.Http.IFormFile uploadFile)
        {
            AppErrors errors = new AppErrors();
            try
            {
                LetterTemplateDto letterTemplateDto = getLetterTemplateDto(model);
                List<TemplateFieldsDto> templateFieldsDtoList = new List<TemplateFieldsDto>();
                Dictionary<int, List<string>> tableMap = new Dictionary<int, List<string>>();
                List<string> errorFields = new List<string>();
                string filePath = "";
                int latestVersion = 0;
                string ext = "";
                string newFileName = "";
                // The template id becomes a folder and file name, so a value that is not a plain
                // name stops here with ENTCLT64 before anything is written.
                if (!isPlainFileName(letterTemplateDto.TemplateId))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT64", new string[] { AppResources.lblFle }).Message);
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    return errors;
                }
                if (!Directory.Exists(Constants.IrpSettings.LetterTemplatePath))
                    Directory.CreateDirectory(Constants.IrpSettings.LetterTemplatePath);
                if (!Directory.Exists(Constants.IrpSettings.PdfCorrespondencepath))
                    Directory.CreateDirectory(Constants.IrpSettings.PdfCorrespondencepath);
                if (letterTemplateDto.TemplateCategory != "ADB")
                {
                    latestVersion = _CorrespondenceQueryService.getmaximumVersionId(model.TemplateId, "C", model.ApplicationCode) + 1;
                    ext = Path.GetFileNameWithoutExtension(uploadFile.FileName);
                    newFileName = letterTemplateDto.TemplateId + "_" + latestVersion + ".rpt";
                    filePath = StringUtil.resolvePath(Constants.IrpSettings.LetterTemplatePath + letterTemplateDto.TemplateId + "\\" + newFileName);

                }
                else
                {
                    latestVersion = _CorrespondenceQueryService.getmaximumVersionId(model.TemplateId, "P", model.ApplicationCode) + 1;
                    ext = Path.GetFileNameWithoutExtension(uploadFile.FileName);
                    newFileName = letterTemplateDto.TemplateId + "_" + latestVersion + ".pdf";
                    filePath = StringUtil.resolvePath(Constants.IrpSettings.PdfCorrespondencepath + letterTemplateDto.TemplateId + "\\" + newFileName);

                }

                string newPath = filePath;
                if (!Directory.Exists(Path.GetDirectoryName(newPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(newPath));
                }
                // The file is written before the transaction starts; the scope below covers the
                // database inserts.
                Utility.Core.Extensions.MVCExtensions.SaveAs(uploadFile, filePath);
                // Field extraction is skipped for ADB and SO templates, so tableMap stays empty
                // and no template-field rows are inserted.
                if ((model.TemplateCategory != "ADB" && model.TemplateCategory != "SO"))
                {
                    tableMap = _ReportService.getTableIdsForCorrespondence(model.TemplateCategory, filePath);
                }
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                // TimeSpan(0, n, 0) is n minutes, so a TransactionTimeout of 5 allows five
                // minutes.
                transactionOptions.Timeout = new TimeSpan(0, Convert.ToInt32(Constants.UtilSettings.TransactionTimeout), 0);
                using (var ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, transactionOptions))
                {
                    model.TemplateVersion = latestVersion;
                    letterTemplateDto.TemplateVersion = latestVersion;
                    // A new version always starts in status P. Description keeps the uploaded file
                    // name, while FileName holds the generated one.
                    letterTemplateDto.TemplateStat = "P";
                    letterTemplateDto.Description = uploadFile.FileName;
                    letterTemplateDto.Application = model.ApplicationCode;
                    letterTemplateDto.Comment = model.Description;
                    letterTemplateDto.CreateUserid = webContext.UserId;
                    letterTemplateDto.CreateUserid = webContext.UserId;
                    letterTemplateDto.LastUpdUserid = webContext.UserId;
                    letterTemplateDto.OfficeId = webContext.OfficeId;
                    letterTemplateDto.WorkstationId = webContext.IPAddress;
                    // TemplateType follows the category: ADB, in any case, gives P and everything
                    // else C.
                    letterTemplateDto.TemplateType = (letterTemplateDto.TemplateCategory.ToUpper() == "ADB" ? "P" : "C");
                    letterTemplateDto.TemplateCategory = model.TemplateCategory;
                    letterTemplateDto.FileName = newFileName;
                    _CorrespondenceCommandService.insertLetterTemplateDto(letterTemplateDto);
                    // tableMap maps a table id to field references written as {Category.Field}.
                    // The braces are removed and the piece after the first dot is looked up, so
                    // {ACCT.NAME} looks up NAME. A reference with no dot makes index 1 throw,
                    // which the outer catch logs and throws again. Unknown fields are collected
                    // for one message and do not stop the insert.
                    foreach (int Table in tableMap.Keys)
                    {
                        List<string> fields = tableMap[Table];
                        for (int k = 0; k < fields.Count; k++)
                        {
                            string category = fields[k].Replace("{", "").Replace("}", "").Split('.')[0];
                            string FieldName = fields[k].Replace("{", "").Replace("}", "").Split('.')[1];
                            LetterCdFieldDto letterCdFieldDto = _CorrespondenceQueryService.getLetterCdFieldDtoByFieldName(FieldName);
                            if (letterCdFieldDto != null)
                            {
                                TemplateFieldsDto templateFieldsDto = new TemplateFieldsDto();
                                templateFieldsDto.FieldId = letterCdFieldDto.FieldId;
                                templateFieldsDto.TableId = Table;
                                templateFieldsDto.TemplateId = letterTemplateDto.TemplateId;
                                templateFieldsDto.TemplateVersion = letterTemplateDto.TemplateVersion;
                                templateFieldsDto.LastUpdTs = DateTime.Now;
                                templateFieldsDto.LastUpdUserid = webContext.UserId;
                                templateFieldsDto.TemplateType = "C";
                                templateFieldsDto.OfficeId = webContext.OfficeId;
                                templateFieldsDto.FreeEntryF = "N";
                                templateFieldsDto.FieldName = letterCdFieldDto.FieldDesc;
                                templateFieldsDto.Catagory = letterCdFieldDto.FieldCategory;
                                templateFieldsDto.WorkStationId = webContext.IPAddress;
                                _CorrespondenceCommandService.insertTemplateFieldsDto(templateFieldsDto);
                                templateFieldsDtoList.Add(templateFieldsDto);
                            }
                            else
                            {
                                errorFields.Add(fields[k]);
                            }
                        }
                    }
                    // Unknown field references are joined with ", " and shown in PERMITCORR02, for
                    // example {A.X}, {B.Y}; they do not prevent the commit.
                    if (errorFields.Count > 0)
                    {
                        System.Text.StringBuilder builder = new System.Text.StringBuilder();
                        for (int e = 0; e < errorFields.Count; e++)
                        {
                            if (e == 0)
                            {
                                builder.Append(errorFields[e]);
                            }
                            else
                                builder.Append(", " + errorFields[e]);
                        }
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR02", new string[] { "<br>" + builder.ToString() }));
                    }
                    // Marks the scope complete so that the inserts commit when it is disposed. The
                    // final message, PERMITCORR20 for ADB or PERMITCORR03 otherwise, is added
                    // after that.
                    ts.Complete();
                    if (letterTemplateDto.TemplateCategory.Trim().ToUpper() == "ADB".Trim().ToUpper())
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR20", new string[] { letterTemplateDto.TemplateId }));
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITCORR03", new string[] { letterTemplateDto.TemplateId }));
                    }
                }
                // Messages pass through webContext.AppErrors into ModelState and are then cleared,
                // so they appear on this response only.
                webContext.AppErrors.Set(errors);
                if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                {
                    _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                    webContext.AppErrors.Clear();
                }
                // The field grid is shown only when at least one template-field row was inserted.
                if (templateFieldsDtoList.Count > 0)
                {
                    model.DisplayTemplateFieldGrid = true;

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching CorrespondenceManagementController.insertLetterTemplate().", e);
                throw new Exception("Exception while fetching insertLetterTemplate()." + e.Message, e);
            }
            return errors;
        }

        /// <summary>
        /// Saves the free-entry flag of each posted template-field row: a SelectFlag of exactly
        /// "true" stores Y and any other value stores N. Dropdowns and required fields are rebuilt
        /// first, because the caller returns the same view. PERMITACC09 is shown when any row was
        /// written, and exceptions are logged and thrown again inside a new Exception.
        /// </summary>
        public void updateTemplates(EmailTemplateModel model)
        {
            bindAllDropDowns(model);
            setRequiredProperties(model, string.Empty);
            AppErrors errors = new AppErrors();
            bool isTempplateFieldUpdates = false;
            model.DisplayTemplateFieldGrid = true;
            try
            {
                if (model.TemplateFieldGridRows != null && model.TemplateFieldGridRows.Count > 0)
                {
                    foreach (EmailTemplateModel.TemplateFieldGridRowVM dto in model.TemplateFieldGridRows)
                    {
                        TemplateFieldsDto templateFieldsDto = new TemplateFieldsDto();
                        templateFieldsDto.setLastUpdTs(DateTime.Now);
                        templateFieldsDto.setLastUpdUserid(webContext.UserId);
                        templateFieldsDto.TemplateType = "C";
                        templateFieldsDto.OfficeId = webContext.OfficeId;
                        templateFieldsDto.WorkStationId = webContext.WorkstationId;
                        templateFieldsDto.FieldId = dto.fieldID;
                        templateFieldsDto.TemplateId = dto.templateID;
                        templateFieldsDto.TemplateVersion =  StringUtil.ConvertToInt(dto.templateVersion);
                        templateFieldsDto.FreeEntryF = (dto.SelectFlag == "true" ? "Y" : "N");
                        _CorrespondenceCommandService.updateTemplateFieldsDto(templateFieldsDto);
                        isTempplateFieldUpdates = true;
                    }
                }
                if (isTempplateFieldUpdates)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("PERMITACC09", new string[] { AppResources.lblTemplate }));
                }
                if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    webContext.AppErrors.Clear();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching CorrespondenceManagementController.updateTemplateFieldsDto().", ex);
                throw new Exception("Exception while fetching updateTemplateFieldsDto()." + ex.Message, ex);
            }
        }

        /// <summary>
        /// Serves the field grid for one template version, with paging and sorting done by the
        /// service and the same block calculation as FillTemplateSearchGrid.
        /// </summary>
        public ActionResult FillTemplateFieldGrid(JQueryDataTableParamModel param)
        {
            EmailTemplateModel viewModel = new EmailTemplateModel();
            String TemplateId = (this.Request.Form["TemplateId"].ToString() != null ? this.Request.Form["TemplateId"].ToString().Trim() : "");
            String VersionNbr = (this.Request.Form["VersionNbr"].ToString() != null ? this.Request.Form["VersionNbr"].ToString().Trim() : "");
            string sortColumn = string.Empty;
            SortDirection sortDirection = SortDirection.Descending;

            string[] columnsByIndex = new string[] { "TEMPLATE_ID", "TABLE_ID", "FIELD_ID", "FIELD_DESC", "FIELD_CATEGORY", "deleteChck" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, columnsByIndex, out sortColumn, out sortDirection);
            if (StringUtil.isBlank(sortColumn))
            {
                sortColumn = "TEMPLATE_ID";
            }
            int recCount = -1;
            int blockStartNumber = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            DataSet templateFieldsDtos = _CorrespondenceQueryService.getTemplateFieldsDtos(TemplateId, StringUtil.ConvertToInt(VersionNbr), blockStartNumber, Constants.UtilSettings.BlockSize, sortColumn, sortDirection, ref recCount);
            viewModel.DisplaySearchGrid = true;
            // Table id 0 is labelled ReportFields, and any other id n is shown as Table n.
            var queryResult = templateFieldsDtos.Tables[0].AsEnumerable().Select(t => new object[] { 
                                                                                            StringUtil.ConvertToInt(t.Field<object>("TABLE_ID").ToString()) ==0 ? "ReportFields" :  "Table " + StringUtil.ConvertToInt(t.Field<object>("TABLE_ID").ToString()), 
                                                                                            t.Field<object>("FIELD_ID"),
                                                                                            t.Field<object>("FIELD_DESC"), 
                                                                                            t.Field<object>("FIELD_CATEGORY"),
                                                                                            t.Field<object>("FREE_ENTRY_F")});
            return Json(new
            {

                sEcho = param.sEcho,
                iTotalRecords = recCount,
                iTotalDisplayRecords = recCount,
                aaData = queryResult,
                overThreshold = recCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });

        }
        #endregion

        /// <summary>
        /// The numbers are set explicitly, so each member keeps its value even if the members are
        /// reordered.
        /// </summary>
        public enum OperationModes : int
        {
            Create = 0,
            Search = 1,
            Edit = 2,
        }
    }
}
