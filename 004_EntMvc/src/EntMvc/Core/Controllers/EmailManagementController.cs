/*
 * Runs two groups of screens: creating, editing, searching and previewing e-mail templates, and
 * keeping the sender and recipient settings of report notifications. ProcessRequest sends each
 * request to a handle method chosen by display page. That method binds a fresh model from the
 * request, then branches on the pressed button for a postback or runs a refresh path on first
 * display. Template create and edit pass from the detail page through a validating Proceed to a
 * view page, whose Proceed saves through the correspondence command service. TempData carries the
 * selected template id and application back to the search page, and webContext carries messages
 * and errors across redirects; several actions answer AJAX calls with JSON.
 */
#nullable disable
namespace EntMvc.Core.Controllers;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Web;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using EntMvc.Core.ActionFilters;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.EmailManagement;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

/// <summary>
/// IsPostBack, webContext and Quit are used here without being declared in this class, so they come
/// from BaseController; every handle method relies on IsPostBack to tell a first display from a
/// button post.
/// </summary>
public class EmailManagementController : BaseController
{
    #region Fields

    /// <summary>
    /// Also passed to the base constructor; the same instance is kept here.
    /// </summary>
    private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
    /// <summary>
    /// Source of the code tables behind the application and report-type dropdowns, always read in
    /// the user's preferred language.
    /// </summary>
    private readonly ICodeTableQueryService _CodeTableQueryService;
    /// <summary>
    /// Reads templates and notification settings and runs the server-side validation before a save.
    /// </summary>
    private readonly ICorrespondenceQueryService _CorrespondenceQueryService;
    /// <summary>
    /// Performs the inserts for e-mail templates and sender/recipient settings; its returned
    /// AppErrors are merged into local message lists.
    /// </summary>
    private readonly ICorrespondenceCommandService _CorrespondenceCommandService;
    /// <summary>
    /// Supplies getCelticDecryptionForUrl for query-string values and getZenleVikForUrl for the
    /// grid's link values.
    /// </summary>
    private readonly ServiceUtil _ServiceUtil;
    private readonly IAppUtil _AppUtil;
    /// <summary>
    /// Copies AppErrors into ModelState so views show them, and computes the sort column and
    /// direction for the search grid.
    /// </summary>
    private readonly Utility.Core.Util.CoreUtil _CoreUtil;

    #endregion Fields

    /// <summary>
    /// Route name of this controller without the Controller suffix, for building links and
    /// redirects to it.
    /// </summary>
    public static string ControllerName
    {
        get { return "EmailManagement"; }
    }

    #region Constructor

    /// <summary>
    /// Most parameters only feed BaseController; the ones stored in fields are the services this
    /// class's own actions call.
    /// </summary>
    public EmailManagementController(IMcsSessionActivityCommandService mcsSessionActivityCommandService,
                    ICodeTableQueryService codeTableQueryService,
                    ICorrespondenceQueryService correspondenceQueryService,
                    ICorrespondenceCommandService correspondenceCommandService,
                    ServiceUtil serviceUtil,
                    IAppUtil appUtil,
                    CoreUtil coreUtil,
                    IUtilSettings utilSettings,
                    IHttpContextAccessor httpContextAccessor,
                    IHtmlGenerator htmlGenerator,
                    ICompositeViewEngine compositeViewEngine,
                    IModelMetadataProvider modelMetadataProvider,
                    IViewBufferScope viewBufferScope,
                    IActionContextAccessor actionContextAccessor,
                    IOptions<MvcViewOptions> options,
                    IWebHostEnvironment webHostEnvironment)
        : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
    {
        this._ServiceUtil = serviceUtil;
        this._AppUtil = appUtil;
        this._CoreUtil = coreUtil;
        this._CorrespondenceCommandService = correspondenceCommandService;
        this._CorrespondenceQueryService = correspondenceQueryService;
        this._mcsSessionActivityCommandService = mcsSessionActivityCommandService;
        this._CodeTableQueryService = codeTableQueryService;
    }

    #endregion Constructor

    #region ProcessRequest

    /// <summary>
    /// Single routed entry for the screens in this class; the ServiceFilter resolves
    /// OverrideAuthenticateFilter from dependency injection and runs it before the switch.
    /// </summary>
    [ServiceFilter(typeof(OverrideAuthenticateFilter))]
    public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
    {
        ActionResult result;

        switch (displayPage)
        {
            case ControllerConstants.DisplayPage.EMAILCREATETEMPLATE:
                result = handleEmailTemplateDetail(incommingFormCollection);
                break;
            case ControllerConstants.DisplayPage.EMAILSEARCHTEMPLATE:
                result = handleEmailTemplateSearch(incommingFormCollection);
                break;
            case ControllerConstants.DisplayPage.SENDERRECIPIENT:
                result = handleSenderRecipientManagement(incommingFormCollection);
                break;
            case ControllerConstants.DisplayPage.SENDERRECIPIENTVIEW:
                result = handleSenderRecipientManagementView(incommingFormCollection);
                break;
            case ControllerConstants.DisplayPage.EMAILVIEWTEMP:
                result = handleEmailTemplateView(incommingFormCollection);
                break;
            default:
                // Any display page not handled by this controller yields a null result.
                result = null;
                break;
        }
        return result;
    }

    #endregion

    #region handleEmailTemplateDetail
    /// <summary>
    /// NonAction keeps MVC from routing to this method, so it is reached only through
    /// ProcessRequest. ModelState is cleared before binding so that only errors from this bind
    /// remain for createEmailTemplate_Proceed to check.
    /// </summary>
    [NonAction]
    public ActionResult handleEmailTemplateDetail(IFormCollection incommingFormCollection)
    {
        ActionResult result = null;
        var model = new EmailTemplateModel(_AppUtil);
        this.ModelState.Clear();
        // Wait blocks until binding finishes; binding and validation errors land in ModelState.
        this.TryUpdateModelAsync(model).Wait();
        if (this.IsPostBack)
        {
            switch (model.form_button_Name)
            {
                // The search page restores its filters only when both TempData keys are present,
                // so a null id or application is stored as an empty string rather than left out.
                case Buttons.FORM_BTN_BACK:
                TempData["Selected_TemplateId"] = ((object)model.TemplateId == null) ? "" : model.TemplateId;
                TempData["Selected_ApplicationType"] = ((object)model.ApplicationCode == null) ? "" : model.ApplicationCode;
                    result = this.RedirectToAction("ProcessRequest", new { displayPage = ControllerConstants.DisplayPage.EMAILSEARCHTEMPLATE });
                    break;
                // Reset, Copy and AddNew set no result, so the handler returns null for them.
                case Buttons.FORM_BTN_RESET:
                    break;
                case Buttons.FORM_BTN_COPY:
                    break;
                case Buttons.FORM_BTN_ADDNEW:
                    break;
                case Buttons.FORM_BTN_QUIT:
                    result = createEmailTemplate_Quit(model, incommingFormCollection);
                    break;
                // In edit mode the posted model is kept so its TemplateId and TemplateVersion can
                // stand in for missing query values; otherwise a fresh model discards what the
                // user typed.
                case Buttons.FORM_BTN_REFRESH:
                    if (webContext.IrpFunction.Equals("EMAILEDITTEMP"))
                    {
                        result = createEmailTemplate_Refresh(model, incommingFormCollection);
                    }
                    else
                        result = createEmailTemplate_Refresh(new EmailTemplateModel(_AppUtil), incommingFormCollection);
                    break;
                case Buttons.FORM_BTN_PROCEED:
                    result = createEmailTemplate_Proceed(model, incommingFormCollection);
                    break;
                default:
                    // Unknown buttons redisplay the detail page with the values just bound.
                    result = View(ControllerConstants.DisplayPage.EMAILCREATETEMPLATE.ToString(), model);
                    break;
            }
        }
        else
        {
            // On first display the bound model goes straight to the refresh path, which fills
            // dropdowns and, in edit mode, loads the stored template.
            result = createEmailTemplate_Refresh(model, incommingFormCollection);
        }

        return result;
    }
    #endregion

    #region handleEmailTemplateSearch
    /// <summary>
    /// Same pattern as the detail handler: clear ModelState, bind, then branch on the button. Back,
    /// Reset, Copy and AddNew leave the result null.
    /// </summary>
    [NonAction]
    public ActionResult handleEmailTemplateSearch(IFormCollection incommingFormCollection)
    {
        ActionResult result = null;
        var model = new EmailTemplateModel(_AppUtil);
        this.ModelState.Clear();
        this.TryUpdateModelAsync<EmailTemplateModel>(model).Wait();
        if (this.IsPostBack)
        {
            switch (model.form_button_Name)
            {
                case Buttons.FORM_BTN_BACK:
                break;
                case Buttons.FORM_BTN_RESET:
                    break;
                case Buttons.FORM_BTN_COPY:
                    break;
                case Buttons.FORM_BTN_ADDNEW:
                    break;
                case Buttons.FORM_BTN_QUIT:
                    return Quit();
                case Buttons.FORM_BTN_REFRESH:
                    // The new model carries only the button name, so emailTemplateSearch_Refresh
                    // sees FORM_BTN_REFRESH, skips the TempData restore and shows an empty search
                    // form.
                    result = emailTemplateSearch_Refresh(new EmailTemplateModel(_AppUtil)
                    {
                        form_button_Name = model.form_button_Name
                    }, incommingFormCollection);
                    break;
                case Buttons.FORM_BTN_PROCEED:
                    result = emailTemplateSearch_Proceed(model, incommingFormCollection);
                    break;
                default:
                    // The fallback renders the create-template view, not the search view, with the
                    // bound model.
                    result = View(ControllerConstants.DisplayPage.EMAILCREATETEMPLATE.ToString(), model);
                    break;
            }
        }
        else
        {
            // A first display, including the one after a Back redirect, restores the TempData
            // filters in emailTemplateSearch_Refresh.
            result = emailTemplateSearch_Refresh(model, incommingFormCollection);
        }

        return result;
    }
    #endregion

    #region EmailTemplate

    /// <summary>
    /// Both arguments are ignored; the result is whatever Quit returns.
    /// </summary>
    public ActionResult createEmailTemplate_Quit(EmailTemplateModel model, IFormCollection formCollection)
    {
        return Quit();

    }

    /// <summary>
    /// Moves pending messages from webContext into ModelState and clears them there so each shows
    /// only once, fills the application dropdown, then prepares create or edit mode. In edit mode
    /// it loads the stored template record and its file text into the model before rendering the
    /// detail page.
    /// </summary>
    public ActionResult createEmailTemplate_Refresh(EmailTemplateModel model, IFormCollection incommingFormCollection)
    {
        this.ModelState.Clear();
        AppErrors appMessage;
        // IrpMessage holds a single text message; it is wrapped in AppErrors so setModelErrors can
        // add it, then blanked.
        if (!StringUtil.isBlank(webContext.IrpMessage))
        {
            appMessage = new AppErrors();
            appMessage.addAppError(webContext.IrpMessage);
            this._CoreUtil.setModelErrors(appMessage, this.ModelState);
            webContext.IrpMessage = string.Empty;
        }
        // Stored AppErrors are copied only when extractMessages finds something;
        // emailTemplateSearch_Refresh also checks extractErrors.
        if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
        {
            this._CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
            webContext.AppErrors.Clear();
        }
        this.bindAllDropDowns(model);
        if (webContext.IrpFunction.Equals("EMAILEDITTEMP"))
        {
            // The id is read from the query string through getCelticDecryptionForUrl; when that
            // gives a blank value the posted TemplateId is used instead.
            var TemplateId = _ServiceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("TemplateId"));
            TemplateId = StringUtil.isNotBlank(TemplateId) ? TemplateId : model.TemplateId;
            var Version = _ServiceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("Version"));
            // Same fallback for the version: a decoded "3" gives 3, a blank value keeps
            // model.TemplateVersion.
            int TemplateVersion = StringUtil.isNotBlank(Version) ? StringUtil.ConvertToInt(Version) : model.TemplateVersion;
            this.setRequiredProperties(model, OperationModes.Edit);
            // HfTemplateId takes the raw HfTempid query value and does not go through
            // getCelticDecryptionForUrl.
            model.HfTemplateId = Constants.AppUtil.getQueryStringValue("HfTempid"); 
            var LetterTemplateDto = new LetterTemplateDto();
            // When no record is found the model keeps its bound values and the rest of edit mode
            // still runs on them.
            LetterTemplateDto = _CorrespondenceQueryService.getLetterTemplateDto(TemplateId, TemplateVersion, "E");
            if (LetterTemplateDto != null)
                getEmailTemplateModel(LetterTemplateDto, model);
             // Id, application and file name identify the stored template, so they are disabled
             // while editing; setRequiredProperties with Edit requires only content and file name
             // to match.
             var disableList = new List<string>();
            disableList.Add("TemplateId");
            disableList.Add("ApplicationCode");
            disableList.Add("FileName");
             model.setDisableProp(disableList);

            // Nothing is inserted between the EmailTemplate setting and the id, so the setting
            // must end in a separator: a setting of "Templates\\", id T1 and file a.htm give
            // Templates\T1\a.htm before resolvePath.
            var strFilePath = StringUtil.resolvePath(Constants.UtilSettings.EmailTemplate + model.TemplateId + "\\" + model.FileName);

            // When the file is missing TemplateContent keeps whatever was bound.
            if (System.IO.File.Exists(strFilePath))
            {
                using (TextReader reader = System.IO.File.OpenText(strFilePath))
                {
                    model.TemplateContent = reader.ReadToEnd();
                    reader.Close();
                }
            }



        }
        else
        {
            if (webContext.IrpFunction.Equals("EMAILEDITTEMP"))
            {
                var disableList = new List<string>();
                disableList.Add("TemplateId");
                disableList.Add("ApplicationCode");
                disableList.Add("FileName");
                model.setDisableProp(disableList);

                this.setRequiredProperties(model, OperationModes.Edit);
            }
            else
                this.setRequiredProperties(model, OperationModes.Create);
        }
     
        // Create and edit share the same detail view; only required and disabled fields differ.
        return View(ControllerConstants.DisplayPage.EMAILCREATETEMPLATE.ToString(), model);
    }
    /// <summary>
    /// Renders the preview page with the model as bound; unlike the detail refresh it fills no
    /// dropdowns and reads no messages.
    /// </summary>
    public ActionResult createEmailTemplateView_Refresh(EmailTemplateModel model, IFormCollection incommingFormCollection)
    {
        return View(ControllerConstants.DisplayPage.EMAILVIEWTEMP.ToString(), model);
    }
    /// <summary>
    /// Prepares the search page: fills the application dropdown, shows and clears any stored errors
    /// or messages, and can restore the last selection from TempData.
    /// </summary>
    public ActionResult emailTemplateSearch_Refresh(EmailTemplateModel model, IFormCollection incommingFormCollection)
    {

        this.ModelState.Clear();
        this.bindAllDropDowns(model);
        if ((Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null) || (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null))
        {
            this._CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
            webContext.AppErrors.Clear();
        }
        // The restore runs only for a non-Refresh request that finds both keys; reading TempData
        // marks the entries for removal, so a selection survives just one following request.
        if (model.form_button_Name != Buttons.FORM_BTN_REFRESH && TempData["Selected_TemplateId"] != null && TempData["Selected_ApplicationType"] != null)
        {
            model.TemplateId = TempData["Selected_TemplateId"].ToString();
            model.ApplicationCode = TempData["Selected_ApplicationType"].ToString();
            model.DisplaySearchGrid = true;
        }

        // Search requires only the application code.
        this.setRequiredProperties(model, OperationModes.Search);
        return View(ControllerConstants.DisplayPage.EMAILSEARCHTEMPLATE.ToString(), model);
    }

    /// <summary>
    /// Turns the model into a vo for ValidateEmailTemplate. When binding left ModelState valid, it
    /// clears ModelState, refills the dropdown for a possible redisplay and validates the template.
    /// Validation errors send the user back to the detail page with messages; a clean result moves
    /// on to the preview page. An invalid ModelState also renders the preview page, with the
    /// binding errors still in ModelState.
    /// </summary>
    public ActionResult createEmailTemplate_Proceed(EmailTemplateModel model, IFormCollection formCollection)
    {

        var vo = model.ToEmailTemplateVo();
        if (this.ModelState.IsValid)
        {
            this.ModelState.Clear();
            var message = new AppErrors();
            this.bindAllDropDowns(model);
            message = this._CorrespondenceQueryService.ValidateEmailTemplate(vo, this.webContext.ToSessionContext());
            if (Constants.AppUtil.extractErrors(message) != null)
            {
                this._CoreUtil.setModelErrors(message, this.ModelState);
                return View(ControllerConstants.DisplayPage.EMAILCREATETEMPLATE.ToString(), model);
            }
            else
            {
                return View(ControllerConstants.DisplayPage.EMAILVIEWTEMP.ToString(), model);
            }
        }
        else
        {
            return View(ControllerConstants.DisplayPage.EMAILVIEWTEMP.ToString(), model);
        }
    }

    /// <summary>
    /// Runs no query itself; it only refills the dropdown, turns on the grid and copies TemplateId
    /// into HfTemplateId before rendering the search page.
    /// </summary>
    public ActionResult emailTemplateSearch_Proceed(EmailTemplateModel model, IFormCollection formCollection)
    {
        this.bindAllDropDowns(model);
        model.DisplaySearchGrid = true;
        model.HfTemplateId = model.TemplateId;
        return View(ControllerConstants.DisplayPage.EMAILSEARCHTEMPLATE.ToString(), model);
    }
    /// <summary>
    /// Loads the LTAPP code table, drops the IST entry and orders the rest by display text,
    /// descending. It then removes IRP, IFTA, FTAX and O/O whenever the matching Constants flag
    /// says that application is absent. Each filter builds a new dictionary; the keys already come
    /// from a dictionary, so ToDictionary meets no duplicates.
    /// </summary>
    private void bindAllDropDowns(EmailTemplateModel emailTemplateModel)
    {
        var strAppCodeList = this._CodeTableQueryService.getAllCodeTable("LTAPP", this.webContext.UserLanguagePref).Where(a => a.Key != "IST").OrderByDescending(a => a.Value).ToDictionary(a => a.Key, a => a.Value);
        if (!Constants.IsIRPAppPresent)
        {
            strAppCodeList = strAppCodeList.Where(a => a.Key != "IRP").ToDictionary(a => a.Key, a => a.Value);
        }
        if (!Constants.IsIFTAAppPresent)
        {
            strAppCodeList = strAppCodeList.Where(a => a.Key != "IFTA").ToDictionary(a => a.Key, a => a.Value);
        }
        if (!Constants.IsFuelTaxAppPresent)
        {
            strAppCodeList = strAppCodeList.Where(a => a.Key != "FTAX").ToDictionary(a => a.Key, a => a.Value);
        }
        if (!Constants.IsPermitAppPresent)
        {
            strAppCodeList = strAppCodeList.Where(a => a.Key != "O/O").ToDictionary(a => a.Key, a => a.Value);
        }

        emailTemplateModel.Application = Constants.AppUtil.getSelectListItemsWithCode(strAppCodeList, false, "").ToSelectListItems();

    }

    /// <summary>
    /// Only id, application and comment are set; trimToEmpty turns a null id or description into an
    /// empty string. File name and content travel as separate arguments to insertEmailTemplate.
    /// </summary>
    private LetterTemplateDto getEmailTemplateDto(EmailTemplateModel model)
    {
        var letterTemplateDto = new LetterTemplateDto();
        letterTemplateDto.TemplateId = StringUtil.trimToEmpty(model.TemplateId);
        letterTemplateDto.Application = model.ApplicationCode;
        letterTemplateDto.Comment = StringUtil.trimToEmpty(model.Description);

        return letterTemplateDto;

    }

    /// <summary>
    /// Reverse of getEmailTemplateDto, plus version and file name; the stored Comment becomes the
    /// model's Description.
    /// </summary>
    private void getEmailTemplateModel(LetterTemplateDto letterTemplateDto, EmailTemplateModel emailTemplateModel)
    {
        emailTemplateModel.TemplateId = letterTemplateDto.TemplateId;
        emailTemplateModel.TemplateVersion = letterTemplateDto.TemplateVersion;
        emailTemplateModel.ApplicationCode = letterTemplateDto.Application;
        emailTemplateModel.FileName = letterTemplateDto.FileName;
        emailTemplateModel.Description = letterTemplateDto.Comment;
    }

    /// <summary>
    /// Passes the model the field names it must mark required for the given mode; a mode not listed
    /// would pass an empty list.
    /// </summary>
    private void setRequiredProperties(EmailTemplateModel model, OperationModes mode)
    {
        var props = new List<string>();

        switch (mode)
        {
            case OperationModes.Create:
                props.Add("TemplateId");
                props.Add("FileName");
                props.Add("ApplicationCode");
                props.Add("TemplateContent");
                break;
            case OperationModes.Search:
                props.Add("ApplicationCode");
                break;
            case OperationModes.Edit:
                props.Add("TemplateContent");
                props.Add("FileName");
                break;
        }

        model.setRequiredProps(props);
    }

    /// <summary>
    /// Server-side data source for a DataTables search grid. It reads the TemplateId and
    /// Application filters straight from the posted form and works out sort and page. It fetches a
    /// page of templates with type code "E" and returns rows as arrays together with the total
    /// count.
    /// </summary>
    public ActionResult FillTemplateSearchGrid(JQueryDataTableParamModel param)
    {
        var requestModel = new EmailTemplateModel(_AppUtil);
        string TemplateId = this.Request.Form["TemplateId"].ToString().Trim();
        string applicationtype = this.Request.Form["Application"].ToString().Trim();
        string strSortExpression = string.Empty;
        SortDirection strSortOrder = SortDirection.ASC;
        // Sortable column names handed to getSortExpressionsForDataTable; when it gives no
        // expression, TEMPLATE_ID is used.
        string[] arySortExpressions = { "TEMPLATE_ID", "TEMPLATE_VERSION", "FILE_NAME", "DESCRIPTION", "CREATE_TS", "APPLICATION" };
        _CoreUtil.getSortExpressionsForDataTable(this.Request, param, arySortExpressions, out strSortExpression, out strSortOrder);

        if (StringUtil.isBlank(strSortExpression))
        {
            strSortExpression = "TEMPLATE_ID";
        }
        // Left at -1 until the query service sets the real total through the ref argument.
        int intTotalRecordsForAllPages = -1;
        // The page number is one-based: a display start of 50 with a block size of 25 gives 50 /
        // 25 + 1 = 3, and integer division maps any start inside a block to that block's page.
        int currentPage = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
        var type = "E";
        var dsRecords = this._CorrespondenceQueryService.getLetterTemplateDtos(currentPage, Constants.UtilSettings.BlockSize, strSortExpression, strSortOrder, TemplateId, string.Empty, type, applicationtype, ref intTotalRecordsForAllPages);
        requestModel.DisplaySearchGrid = true;
        // Each row has an empty first cell, then id, version, file name, comment, formatted
        // creation date and application. Two URL-encoded getZenleVikForUrl values of id and
        // version come last. CREATE_TS is read as a non-nullable DateTime, so each row must carry
        // a value.
        var data = from t in dsRecords.Tables[0].AsEnumerable()
                   select new object[] {
                        "",
                        t.Field<object>("TEMPLATE_ID"),
                        t.Field<object>("TEMPLATE_VERSION"),
                        t.Field<object>("FILE_NAME"),
                        t.Field<object>("COMMENT"),
                        StringUtil.DateToString(t.Field<DateTime>("CREATE_TS")),
                        t.Field<object>("APPLICATION"),
                        HttpUtility.UrlEncode(_ServiceUtil.getZenleVikForUrl(t.Field<object>("TEMPLATE_ID").ToString())),
                        HttpUtility.UrlEncode(_ServiceUtil.getZenleVikForUrl(t.Field<object>("TEMPLATE_VERSION").ToString()))
                    };
        // sEcho is sent back so DataTables can match the reply to its request. The same total
        // fills both record counts, and isRecordLimit is true once the total passes
        // CLIENT_SIDE_MAX_RECORDS.
        return Json(new
        {
            param.sEcho,
            iTotalRecords = intTotalRecordsForAllPages,
            iTotalDisplayRecords = intTotalRecordsForAllPages,
            aaData = data,
            isRecordLimit = (intTotalRecordsForAllPages > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
        });
    }

    #endregion  Email Template


    #region handle Email Template View
    /// <summary>
    /// Handles the preview page. Back returns to the detail page with the posted values only when
    /// ModelState is valid, and leaves the result null when it is not. Proceed saves, and other
    /// buttons redisplay the preview.
    /// </summary>
    [NonAction]
    public ActionResult handleEmailTemplateView(IFormCollection incommingFormCollection)
    {
        ActionResult result = null;
        var model = new EmailTemplateModel(_AppUtil);
        this.ModelState.Clear();
        this.TryUpdateModelAsync<EmailTemplateModel>(model).Wait();
        if (this.IsPostBack)
        {
            switch (model.form_button_Name)
            {
                case Buttons.FORM_BTN_BACK:
                    if (this.ModelState.IsValid)
                    {
                        this.ModelState.Clear();
                        this.bindAllDropDowns(model);
                        return View(ControllerConstants.DisplayPage.EMAILCREATETEMPLATE.ToString(), model);
                    }
                    break;
                case Buttons.FORM_BTN_PROCEED:
                    result = createEmailTemplateView_Proceed(model, incommingFormCollection);
                    break;
                default:
                    result = View(ControllerConstants.DisplayPage.EMAILVIEWTEMP.ToString(), model);
                    break;
            }
        }
        else
        {
            result = createEmailTemplateView_Refresh(model, incommingFormCollection);
        }
        return result;
    }
    /// <summary>
    /// Saves according to IrpFunction, compared case-insensitively. For EMAILCREATETEMP, errors
    /// keep the user on the detail page; otherwise messages are put into webContext and the user is
    /// redirected to a new create page, whose refresh shows them. For EMAILEDITTEMP the same insert
    /// call is made, the result is always stored and TempData sends the search page back to the
    /// edited template. Any other function redirects to the create page without saving.
    /// </summary>
    private ActionResult createEmailTemplateView_Proceed(EmailTemplateModel model, IFormCollection incommingFormCollection)
    {
        AppErrors message = new AppErrors();
        if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EMAILCREATETEMP"))
        {
            var letterTemplateDto = getEmailTemplateDto(model);
            message.addAppErrors(_CorrespondenceCommandService.insertEmailTemplate(webContext.ToSessionContext(), letterTemplateDto, model.TemplateContent, model.FileName));
            if (Constants.AppUtil.extractErrors(message) != null)
            {
                this._CoreUtil.setModelErrors(message, this.ModelState);
                return View(ControllerConstants.DisplayPage.EMAILCREATETEMPLATE.ToString(), model);
            }
            else if (Constants.AppUtil.extractMessages(message) != null)
            {
                // ModelState does not survive the redirect below, so webContext.AppErrors is what
                // carries these messages to the next page.
                this._CoreUtil.setModelErrors(message, this.ModelState);
                webContext.AppErrors.Set(message);
            }
        }
        else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EMAILEDITTEMP"))
        {
            var letterTemplateDto = getEmailTemplateDto(model);
            message.addAppErrors(_CorrespondenceCommandService.insertEmailTemplate(webContext.ToSessionContext(), letterTemplateDto, model.TemplateContent, model.FileName));
            // Errors and messages alike are stored, and emailTemplateSearch_Refresh shows both
            // after the redirect.
            webContext.AppErrors.Set(message);
            TempData["Selected_TemplateId"] = ((object)(model.TemplateId) == null) ? "" : model.TemplateId;
            TempData["Selected_ApplicationType"] = ((object)(model.ApplicationCode) == null) ? "" : model.ApplicationCode;
            return this.RedirectToAction("ProcessRequest", new { displayPage = ControllerConstants.DisplayPage.EMAILSEARCHTEMPLATE });
           
        }

        return this.RedirectToAction("ProcessRequest", new { displayPage = ControllerConstants.DisplayPage.EMAILCREATETEMPLATE });
    }

    #endregion handle EmailTemplateView Proceed

    #region handle SenderRecipientManagement
    /// <summary>
    /// Handles the sender/recipient edit page. Unlike the template handlers it binds without
    /// clearing ModelState first. Copy and unlisted buttons leave the result null.
    /// </summary>
    [NonAction]
    public ActionResult handleSenderRecipientManagement(IFormCollection incommingFormCollection)
    {
        ActionResult result = null;

        var model = new SenderRecipientVM(_AppUtil);
        this.TryUpdateModelAsync(model).Wait();

        if (this.IsPostBack)
        {
            switch (model.form_button_Name)
            {
                case Buttons.FORM_BTN_PROCEED:
                    result = SenderRecipientManagement_Proceed(model);
                    break;
                case Buttons.FORM_BTN_REFRESH:
                    result = SenderRecipientManagement(model);
                    break;
                case Buttons.FORM_BTN_QUIT:
                    result = Quit();
                    break;
                case Buttons.FORM_BTN_COPY:
                    break;
            }
        }
        else
        {
            result = SenderRecipientManagement(model);
        }
        return result;
    }

    /// <summary>
    /// A valid bound model is swapped for an empty one, so Refresh and first display show a blank
    /// form; an invalid one keeps the user's values and its errors.
    /// </summary>
    [NonAction]
    private ActionResult SenderRecipientManagement(SenderRecipientVM model)
    {
        if (this.ModelState.IsValid)
        {
            this.ModelState.Clear();
            model = new SenderRecipientVM(_AppUtil);
        }
        return returnSenderRecipientManagement(model);
    }

    /// <summary>
    /// Enable is reset to true on every render of this page. TemplateId and TemplateName are
    /// disabled because ReportType_onchange fills them from the stored notification.
    /// </summary>
    private ActionResult returnSenderRecipientManagement(SenderRecipientVM model)
    {
        bindDropdowns(model);
        model.Enable = true;
        var disableList = new List<string>();
        disableList.Add("TemplateId");
        disableList.Add("TemplateName");
        model.setDisableProp(disableList);

        var requiredProps = new List<string>();
        requiredProps.Add("SelectedApplicationType");
        requiredProps.Add("SelectedReportType");
        requiredProps.Add("OwnerName");
        requiredProps.Add("SenderEmail");
        requiredProps.Add("RecipientEmail");
        requiredProps.Add("TemplateId");
        requiredProps.Add("TemplateName");
        requiredProps.Add("Template");
        model.setRequiredProps(requiredProps);

        return View(ControllerConstants.DisplayPage.SENDERRECIPIENT.ToString(), model);
    }

    #endregion

    #region ApplicationTypes_onchange

    /// <summary>
    /// AJAX endpoint for the report-type dropdown: returns the report types of the chosen
    /// application as key/value pairs under "list", or an empty list for an unknown application.
    /// </summary>
    public ActionResult ApplicationTypes_onchange(string SelectedApplicationType)
    {
        var _reportTypes = getReportTypesList(SelectedApplicationType);
        var Items = _reportTypes.Select(p => new KeyValuePair<string, string>(p.Key, p.Value));

        var json = new
        {
            list = Items
        };
        return Json(json);
    }

    /// <summary>
    /// Maps an application code to its module code table by exact, case-sensitive match; any other
    /// value, including null or an empty string, gives an empty dictionary.
    /// </summary>
    private Dictionary<string, string> getReportTypesList(string SelectedApplicationType)
    {
        var _reportTypes = new Dictionary<string, string>();
        if (SelectedApplicationType == "ENT")
        {
            _reportTypes = this._CodeTableQueryService.getAllCodeTable("ENTMDULE", this.webContext.UserLanguagePref);
        }
        else if (SelectedApplicationType == "IRP")
        {
            _reportTypes = this._CodeTableQueryService.getAllCodeTable("IRPMDULE", this.webContext.UserLanguagePref);
        }
        else if (SelectedApplicationType == "IFTA")
        {
            _reportTypes = this._CodeTableQueryService.getAllCodeTable("IFTAMDULE", this.webContext.UserLanguagePref);
        }
        else if (SelectedApplicationType == "O/O")
        {
            _reportTypes = this._CodeTableQueryService.getAllCodeTable("O/OMDULE", this.webContext.UserLanguagePref);
        }
        else if (SelectedApplicationType == "DMS")
        {
            _reportTypes = this._CodeTableQueryService.getAllCodeTable("DMSMDULE", this.webContext.UserLanguagePref);
        }
        return _reportTypes;
    }

    #endregion ApplicationTypes_onchange


    #region ReportType_onchange
    /// <summary>
    /// AJAX endpoint run when a report type is picked. It looks up the notification for the
    /// application and report, loads its template record and file, and returns a filled
    /// SenderRecipientVM with a message string. A missing notification or file returns a null
    /// result and the ENTBATCH3 message.
    /// </summary>
    public ActionResult ReportType_onchange(string SelectedReportType, string SelectedApplicationType)
    {
        var appMsg = new AppErrors();
        SenderRecipientVM senderRecipientVM = null;
        var mcsReportNotificationDto = _CorrespondenceQueryService.getMcsReportNotificationDtobyAppTypandReporname(SelectedApplicationType, SelectedReportType);

        if (mcsReportNotificationDto != null)
        {
            var letterTemplateDto = new LetterTemplateDto();
            letterTemplateDto = _CorrespondenceQueryService.getLetterTemplateDto(mcsReportNotificationDto.TemplateId, mcsReportNotificationDto.TemplateVersion, mcsReportNotificationDto.TemplateType);
            // Same path pattern as in edit mode: the EmailTemplate setting, then template id, a
            // backslash and file name.
            string strTemplatePath = StringUtil.resolvePath(Constants.UtilSettings.EmailTemplate + letterTemplateDto.TemplateId + "\\" + letterTemplateDto.FileName);
            if (!System.IO.File.Exists(strTemplatePath))
            {
                appMsg.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH3"));
            }
            else
            {
                senderRecipientVM = new SenderRecipientVM(_AppUtil);
                TextReader textReader = null;
                // StreamReader opens the file with UTF-8 and detects a byte-order mark; the using
                // block disposes it even if reading fails.
                using (textReader = new StreamReader(strTemplatePath))
                {
                    senderRecipientVM.Template = textReader.ReadToEnd();
                }
            senderRecipientVM.TemplateId = mcsReportNotificationDto.TemplateId;
            senderRecipientVM.TemplateName = letterTemplateDto.Description;
            senderRecipientVM.OwnerName = mcsReportNotificationDto.ReportOwner;
            senderRecipientVM.SenderEmail = mcsReportNotificationDto.ReportSenderEmail;
            // Only an exact "N" disables the setting; "Y", null or any other value enables it, the
            // inverse of getEmailTemplateDto's Y/N mapping.
            senderRecipientVM.Enable = (letterTemplateDto.TemplateStat == "N" ? false : true);
            // For PrePaid and Renewal report types the recipient box is emptied, made read-only
            // and the PREPAID17 message added; every other type shows the stored recipient
            // address.
            if (!StringUtil.equalsIgnoreCaseOr(SelectedReportType.Trim(), Constants.NotificationType.PrePaid, Constants.NotificationType.Renewal))
            {
                senderRecipientVM.IsRecipientEmailReadOnly = false;
                senderRecipientVM.RecipientEmail = mcsReportNotificationDto.ReportRecipientEmail;
            }
            else
            {
                senderRecipientVM.RecipientEmail = "";
                senderRecipientVM.IsRecipientEmailReadOnly = true;
                appMsg.addAppError(Constants.UtilSettings.ApplicationMessages("PREPAID17"));
            }
        }
        }
        else
        {
            appMsg.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH3"));

        }

        // extractString turns the collected messages into one string for the client; it goes out
        // with a null result too.
        var json = new { result = senderRecipientVM, return_message = Constants.AppUtil.extractString(appMsg) };
        return Json(json);
    }
    #endregion
    #region SenderRecipientManagement_Proceed
    /// <summary>
    /// When ModelState is valid it clears it, blanks the recipient for PrePaid and Renewal to match
    /// the read-only box from ReportType_onchange, and validates the vo. Errors keep the user on
    /// the edit page. A clean validation, and an invalid ModelState as well, both move on to the
    /// confirmation view.
    /// </summary>
    [NonAction]
    private ActionResult SenderRecipientManagement_Proceed(SenderRecipientVM model)
    {
        if (this.ModelState.IsValid)
        {
            this.ModelState.Clear();
            if (StringUtil.equalsIgnoreCaseOr(model.SelectedReportType.Trim(), Constants.NotificationType.PrePaid, Constants.NotificationType.Renewal))
            {
                model.RecipientEmail = "";
                model.IsRecipientEmailReadOnly = true;
            }
            var senderRecipientVo = model.ToSenderRecipientVo();

            AppErrors validationMsg = _CorrespondenceQueryService.validateSenderRecipientProceedBtn(senderRecipientVo);
            if (Constants.AppUtil.extractErrors(validationMsg) != null)
            {
                this._CoreUtil.setModelErrors(validationMsg, this.ModelState);
                bindDropdowns(model);
                return View(ControllerConstants.DisplayPage.SENDERRECIPIENT.ToString(), model);
            }
        }
        return returnSenderRecipientManagementView(model);
    }
    #endregion SenderRecipientManagement_Proceed

    #region bindDropdowns
    /// <summary>
    /// Builds the application list like bindAllDropDowns, but adds a DMS entry after sorting and
    /// builds items with getSelectListItemsWithOutCode with true. Add throws if the code table
    /// already holds a DMS key. The report list is rebuilt for the current application so a
    /// redisplay keeps a matching list.
    /// </summary>
    private void bindDropdowns(SenderRecipientVM model)
    {
        var strAppCodeList = this._CodeTableQueryService.getAllCodeTable("LTAPP", this.webContext.UserLanguagePref).Where(a => a.Key != "IST").OrderByDescending(a => a.Value).ToDictionary(a => a.Key, a => a.Value);
        strAppCodeList.Add("DMS", "DMS");
        if (!Constants.IsIRPAppPresent)
        {
            strAppCodeList = strAppCodeList.Where(a => a.Key != "IRP").ToDictionary(a => a.Key, a => a.Value);
        }
        if (!Constants.IsIFTAAppPresent)
        {
            strAppCodeList = strAppCodeList.Where(a => a.Key != "IFTA").ToDictionary(a => a.Key, a => a.Value);
        }
        if (!Constants.IsFuelTaxAppPresent)
        {
            strAppCodeList = strAppCodeList.Where(a => a.Key != "FTAX").ToDictionary(a => a.Key, a => a.Value);
        }
        if (!Constants.IsPermitAppPresent)
        {
            strAppCodeList = strAppCodeList.Where(a => a.Key != "O/O").ToDictionary(a => a.Key, a => a.Value);
        }
        model.ApplicationTypes = Constants.AppUtil.getSelectListItemsWithOutCode(strAppCodeList, true, "").ToSelectListItems();


        // A null selection becomes "", which makes getReportTypesList return an empty list and
        // gives the view a non-null value.
        if (model.SelectedApplicationType == null)
        {
            model.SelectedApplicationType = "";
        }
        var _reportTypes = getReportTypesList(model.SelectedApplicationType);
        model.ReportTypes = Constants.AppUtil.getSelectListItemsWithCode(_reportTypes, true, "").ToSelectListItems();

        if (model.SelectedReportType == null)
        {
            model.SelectedReportType = "";
        }

    }
    #endregion bindDropdowns

    #region handle SenderRecipientManagementView
    /// <summary>
    /// Handles the confirmation page; only Proceed and Back are handled on a postback, and other
    /// buttons leave the result null.
    /// </summary>
    [NonAction]
    public ActionResult handleSenderRecipientManagementView(IFormCollection incommingFormCollection)
    {
        ActionResult result = null;
        var model = new SenderRecipientVM(_AppUtil);
        this.TryUpdateModelAsync(model).Wait();

        if (this.IsPostBack)
        {
            switch (model.form_button_Name)
            {
                case Buttons.FORM_BTN_PROCEED:
                    result = SenderRecipientManagementView_Proceed(model);
                    break;
                case Buttons.FORM_BTN_BACK:
                    result = SenderRecipientManagementView_Back(model);
                    break;
            }
        }
        else
        {
            result = SenderRecipientManagementView(model);
        }
        return result;
    }
    /// <summary>
    /// Keeps the posted model in every case and clears ModelState only when it is valid, so binding
    /// errors stay visible.
    /// </summary>
    [NonAction]
    private ActionResult SenderRecipientManagementView(SenderRecipientVM model)
    {
        if (this.ModelState.IsValid)
        {
            this.ModelState.Clear();
        }
        return returnSenderRecipientManagementView(model);
    }

    private ActionResult returnSenderRecipientManagementView(SenderRecipientVM model)
    {
        bindDropdowns(model);

        return View(ControllerConstants.DisplayPage.SENDERRECIPIENTVIEW.ToString(), model);
    }

    #endregion handle SenderRecipientManagementView

    #region SenderRecipientManagementView_Proceed
    /// <summary>
    /// When ModelState is valid it builds the template and notification dtos and works out the
    /// report name. It saves through insertSendRecipient with the template decoded by
    /// decodeUnsafeHtml. Any errors or messages are appended to webContext.AppErrors for the next
    /// page, and the method always ends with Quit.
    /// </summary>
    [NonAction]
    private ActionResult SenderRecipientManagementView_Proceed(SenderRecipientVM model)
    {
        if (this.ModelState.IsValid)
        {
            this.ModelState.Clear();
            var message = new AppErrors();
            var letterTemplateDto = getEmailTemplateDto(model);
            var reportTypes = getReportTypesList(model.SelectedApplicationType);
            // getReportNotificatioDto indexes reportTypes with SelectedReportType, so that key
            // must be in the selected application's list on every path, or a KeyNotFoundException
            // is thrown.
            var mcsReportNotificationDto = getReportNotificatioDto(model, reportTypes);
            // The text before the first hyphen is compared, trimmed and case-insensitively, with
            // the PrePaid type: "ABC-1" is compared as "ABC". A match keeps the full selection as
            // the name; any other type uses the list's display text.
            string reportName = model.SelectedReportType.Split('-')[0];
            if (StringUtil.equalsIgnoreCase(reportName.Trim(), Constants.NotificationType.PrePaid))
            {
                reportName = model.SelectedReportType;
            }
            else
            {
                reportName = reportTypes[model.SelectedReportType];
            }
            message.addAppErrors(_CorrespondenceCommandService.insertSendRecipient(this.webContext.ToSessionContext(), letterTemplateDto, Constants.AppUtil.decodeUnsafeHtml(model.Template), model.TemplateName, mcsReportNotificationDto, reportName));
            if (Constants.AppUtil.extractErrors(message) != null)
            {
                webContext.AppErrors.AddAppErrors(message);
            }
            else if (Constants.AppUtil.extractMessages(message) != null)
            {
                webContext.AppErrors.AddAppErrors(message);
            }

        }
        return Quit();
    }

    /// <summary>
    /// SenderRecipientVM overload: TemplateId must be non-null because it is trimmed, and Enable
    /// maps to "Y" or "N".
    /// </summary>
    private LetterTemplateDto getEmailTemplateDto(SenderRecipientVM model)
    {
        var dto = new LetterTemplateDto();
        dto.TemplateId = model.TemplateId.Trim();
        dto.Application = model.SelectedApplicationType;
        dto.TemplateStat = (model.Enable ? "Y" : "N");
        return dto;
    }

    /// <summary>
    /// A null recipient is stored as an empty string. ReportDesc joins key and display text, so key
    /// R1 with text "Renewal Report" gives "R1 - Renewal Report", and TemplateType is always "N".
    /// </summary>
    private McsReportNotificationDto getReportNotificatioDto(SenderRecipientVM model, Dictionary<string, string> reportTypes)
    {
        var dto = new McsReportNotificationDto();
        dto.TemplateId = model.TemplateId.Trim();
        dto.Application = model.SelectedApplicationType;
        dto.Reportname = model.SelectedReportType;
        dto.ReportOwner = model.OwnerName;
        dto.ReportRecipientEmail = (model.RecipientEmail == null) ? "" : model.RecipientEmail;
        dto.ReportSenderEmail = model.SenderEmail;
        dto.ReportDesc = model.SelectedReportType + " - " + reportTypes[model.SelectedReportType];

        dto.TemplateType = "N";
        return dto;
    }

    #endregion SenderRecipientManagementView_Proceed
    /// <summary>
    /// Returns to the edit page with the posted values, clearing ModelState only when valid; the
    /// edit page resets Enable to true on render.
    /// </summary>
    [NonAction]
    private ActionResult SenderRecipientManagementView_Back(SenderRecipientVM model)
    {
        if (this.ModelState.IsValid)
        {
            this.ModelState.Clear();
        }
        return returnSenderRecipientManagement(model);
    }
    #region 
    /// <summary>
    /// Picks the set of required fields that setRequiredProperties gives the template model.
    /// </summary>
    public enum OperationModes
    {
        Create,
        Search,
        Edit
    }

    #endregion

}
