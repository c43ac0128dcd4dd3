/*
 * Serves the public, pre-login pages of the MVC site through a single ProcessRequest entry point
 * that switches on a DisplayPage value: timeout, error and 404 pages, a watermark image, a
 * multi-step user registration form, and a confirmation page for a user who already has a stored
 * session. The registration form is a small state machine held in the posted model's
 * currentPageType, which moves from guides to user id and email, then verification code, password,
 * security question and a final message page. Each step calls the registration command service and
 * locks the fields it has already accepted. Validation errors and service messages are collected
 * in AppErrors and copied into ModelState before the same RegistrationForm view is returned.
 * Request state is shared through the base controller's webContext and session: for example, the
 * registration handler sets IrpFunction, and the error page later reads it.
 */
#region Using Directives
#region .NET Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

#endregion .NET Using Directives

#region Other Using Directives
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Core.Interface;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Models;
using Utility.Core.Models.General;
using Utility.Core.Extensions;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Utility.Core.Models.UserManagement;

#endregion Other Using Directives
#endregion Using Directives

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Controller for very General functions
    /// </summary>
    public class GeneralPublicController : BasePublicController
    {
        /// <summary>
        /// Runs each registration step on the service side; the step name in the request DTO tells
        /// it which check to perform.
        /// </summary>
        private readonly IMRegistrationCommandService _mRegistrationCommandService;
        private readonly IMvUserSessionCommandService _mvUserSessionCommandService;
        /// <summary>
        /// Reads the stored session record for a user so the confirmation page can show where and
        /// when that session was created.
        /// </summary>
        private readonly IMvUserSessionQueryService _mvUserSessionQueryService;
        /// <summary>
        /// Looks up the logged exception details that the error page displays.
        /// </summary>
        private readonly IExceptionLogsQueryService _ExceptionLogsQueryService;
        private readonly ServiceUtil _ServiceUtil;
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Used only to turn MblRegFormVM property expressions into field names, which are passed
        /// to setDisableProp so the view locks fields from earlier steps.
        /// </summary>
        private readonly HtmlHelper<MblRegFormVM> _HtmlHelperMblRegFormVM;
        private readonly IConfiguration _configuration;
        /// <summary>
        /// Shared by all instances; ErrorPage uses it for entry, exit and fatal logging.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(GeneralPublicController));
        /// <summary>
        /// Hides the base controller's ControllerName, so routing helpers that read it through this
        /// type get "GeneralPublic".
        /// </summary>
        public static new string ControllerName => "GeneralPublic";
        #region Constructor
        /// <summary>
        /// constructor of GeneralPublicController
        /// </summary>
        public GeneralPublicController(
            IMRegistrationCommandService mRegistrationCommandService,
            IMvUserSessionCommandService mvUserSessionCommandService,
            IMvUserSessionQueryService mvUserSessionQueryService,
            IExceptionLogsQueryService exceptionLogsQueryService,
            ServiceUtil serviceUtil,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IMcsSessionActivityQueryService mcsSessionActivityQueryService,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            ICoreUtil coreUtil,
            HtmlHelper<MblRegFormVM> htmlHelper,IWebHostEnvironment webHostEnvironment,
            IConfiguration configuration)
            : base(
                utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine,
                modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            // Only stores the injected services; everything else goes to the base controller,
            // which provides webContext, session, IsPostBack and SignOut.
            _ServiceUtil = serviceUtil;
            _CoreUtil = coreUtil;
            _mRegistrationCommandService = mRegistrationCommandService;
            _mvUserSessionCommandService = mvUserSessionCommandService;
            _mvUserSessionQueryService = mvUserSessionQueryService;
            _ExceptionLogsQueryService = exceptionLogsQueryService;
            _HtmlHelperMblRegFormVM = htmlHelper;
            _configuration = configuration;
        }
        #endregion Constructor

        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Stays null, and is returned as null, for any DisplayPage value not listed in the
            // switch.
            ActionResult rtnValue = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.HOME: // CustomAuthorize sends a signed-out request here (?IsPopUpPage=false)
                case ControllerConstants.DisplayPage.SessionTimeOut:
                case ControllerConstants.DisplayPage.TimeOut: // 035 SecurityURlCopyValidate's redirect of a request without a referrer
                    {
                        // A fresh model is used each time; HandleTimeout fills it from the query
                        // string.
                        TimeoutModel timeoutModel = new TimeoutModel();
                        rtnValue = HandleTimeout(timeoutModel);
                        break;
                    }
                case ControllerConstants.DisplayPage.ErrorPage:
                case ControllerConstants.DisplayPage.Error: // 035 ConfigurePipelineForMvc's exception handler (/GeneralPublic/ProcessRequest/Error)
                case ControllerConstants.DisplayPage.BadRequest404:
                    {
                        // The flag is true only for BadRequest404, so ErrorPage shows the
                        // status-message form even when no status query value is present;
                        // ErrorPage and Error pass false.
                        rtnValue = ErrorPage(StringUtil.equalsIgnoreCase(displayPage.ToString(),ControllerConstants.DisplayPage.BadRequest404.ToString()));
                        break;
                    }
                // Returns an image file rather than a view.
                case ControllerConstants.DisplayPage.watermarkText:
                    rtnValue = handleWatermarkText();
                    break;
                case ControllerConstants.DisplayPage.RegistrationForm:
                    rtnValue = handleRegistrationForm(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.UserSession:
                    rtnValue = HandleUserSession(incommingFormCollection);
                    break;
            }
            return rtnValue;
        }
        #region E&I user doc RegistrationForm handling
        /// <summary>
        /// handleRegistrationForm
        /// </summary>
        /// <param name="incommingFormCollection"></param> 
        /// <returns></returns>
        [NonAction]
        private ActionResult handleRegistrationForm(IFormCollection incommingFormCollection)
        {
            MblRegFormVM model = new MblRegFormVM();
            // ErrorPage later reads IrpFunction to decide which links to show; this value does not
            // contain "inquiry", so an error raised during registration hides the close link.
            webContext.IrpFunction = "REGISTRATIONFORM";
            ActionResult rtnValue = null;

            // Binds the posted fields, including the hidden currentPageType and the clicked button
            // name, into the new model; Wait blocks until binding finishes because this method is
            // synchronous.
            TryUpdateModelAsync(model).Wait();
            // Clears binding results so that only the errors added later by the handlers through
            // setModelErrors appear on the page.
            this.ModelState.Clear();
            if (IsPostBack)
            {
                // The handlers read currentPageType from the posted model, so the same PROCEED
                // button advances whichever step the page is on.
                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED:
                        rtnValue = handleRegistrationFormProceed(model);
                        break;
                    case Buttons.CANCEL:
                        rtnValue = handleRegistrationFormCancel(model);
                        break;
                    case Buttons.QUIT:
                        rtnValue = handleRegistrationFormQuit();
                        break;
                    case Buttons.BEGINREGRISTRATION:
                        rtnValue = handleRegistrationFormBeginRegistration(model);
                        break;
                    // An unrecognised button leaves rtnValue null.
                    default:
                        break;

                }
            }
            else
            {
                // A first GET request always starts at the guides page.
                rtnValue = handleRegistrationFormDefault(model);
            }
            return rtnValue;
        }
        /// <summary>
        /// handleRegistrationFormQuit
        /// </summary> 
        /// <returns></returns>
        [NonAction]
        private ActionResult handleRegistrationFormQuit()
        {
            // Cuts the last 30 characters off the configured EntPath and redirects there;
            // UserSession_Cancel builds the same URL.
            string redirectURL = Constants.UtilSettings.EntPath.Substring(0, Constants.UtilSettings.EntPath.Length - 30);
            return Redirect(redirectURL);
        }
        /// <summary>
        /// handleRegistrationFormCancel
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        private ActionResult handleRegistrationFormCancel(MblRegFormVM model)
        {
            ActionResult rtnValue = null;
            // Clears any pending message, then shows the closing page with message IRPMBL016 added
            // as a model error.
            webContext.IrpMessage = "";
            model.currentPageType = "REGPAGEPASS";
            AppErrors appErrors = new AppErrors();
            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMBL016));
            _CoreUtil.setModelErrors(appErrors, this.ModelState);
            rtnValue = View(ControllerConstants.DisplayPage.RegistrationForm.ToString(), model);
            return rtnValue;

        }
        /// <summary>
        /// handleRegistrationFormDefault
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        private ActionResult handleRegistrationFormDefault(MblRegFormVM model)
        {
            ActionResult rtnValue = null;
            // REGPAGEGUIDES is the entry page type; BEGINREGRISTRATION moves the form from here to
            // USREML.
            model.currentPageType = "REGPAGEGUIDES";
            rtnValue = View(ControllerConstants.DisplayPage.RegistrationForm.ToString(), model);
            return rtnValue;
        }

        /// <summary>
        /// handleRegistrationFormBeginRegistration
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        private ActionResult handleRegistrationFormBeginRegistration(MblRegFormVM model)
        {
            ActionResult rtnValue = null;
            List<string> questionList = new List<string>();
            // SecretQuestions is a comma-separated setting; for example, "Q1,Q2" produces two
            // dropdown entries. The list is built here because the next pages after USREML, and
            // the SECQUEANS step, need it in the view.
            questionList.AddRange(Constants.UtilSettings.SecretQuestions.Split(',').ToList());
            model.SecretQuestionList = Constants.AppUtil.getSelectListItemsWithOutCode(questionList, true, "").ToSelectListItems();
            // USREML is the user id and email step, the first one that PROCEED submits.
            model.currentPageType = "USREML";
            rtnValue = View(ControllerConstants.DisplayPage.RegistrationForm.ToString(), model);
            return rtnValue;
        }
        /// <summary>
        /// handleRegistrationFormProceed
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        private ActionResult handleRegistrationFormProceed(MblRegFormVM model)
        {
            ActionResult rtnValue = null;
            AppErrors appErrors = new AppErrors();
            // Prefix added to every message returned by the registration service, so those
            // messages can be told apart from local validation errors on the page.
            string msg = "MBLERR: ";
            // ModelState was cleared in handleRegistrationForm, so this check sees only entries
            // added since then. If it fails, rtnValue stays null.
            if (ModelState.IsValid)
            {
                MRegistrationRespDto mRegistrationRespDto = new MRegistrationRespDto();
                MRegistrationReqDto mRegistrationReqDto = new MRegistrationReqDto();
                mRegistrationReqDto.Userid = model.UserId;
                mRegistrationReqDto.EmailId = model.EmailID;
                // The configured base jurisdiction is sent with every step.
                mRegistrationReqDto.Jur = Constants.UtilSettings.BaseJuris;
                // Collects the field names to lock; they are applied once, through setDisableProp,
                // after the step branches run.
                List<string> disableProperty = new List<string>();
                // Runs the field checks for the current page type first; the service is called
                // only if they add no errors.
                validateAll(appErrors, webContext, model);
                // extractErrors returns null when validation added no errors. Only then is the
                // current step sent to the service.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    if (Constants.AppUtil.extractMessages(appErrors) != null)
                    {
                        // Informational messages from validation are shown even though the step
                        // goes ahead.
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    }

                    // Each branch sends the matching RegistrationStep to the service and, on
                    // success, sets currentPageType to the next step, so the next PROCEED lands in
                    // the following branch.
                    if (StringUtil.equalsIgnoreCase(model.currentPageType, "USREML"))
                    {
                        mRegistrationReqDto.RegistrationStep = "USREML";
                        mRegistrationRespDto = _mRegistrationCommandService.ExecuteRegistrationProcess(mRegistrationReqDto, webContext.ToSessionContext());
                        // On success the user id and email are locked, the page moves to VERC, and
                        // message IRPMBL012 is queued for display. Otherwise, any service message
                        // is shown and the page stays on USREML.
                        if (mRegistrationRespDto.IsValidUser)
                        {
                            disableProperty.Add(_HtmlHelperMblRegFormVM.cNameFor(a => a.UserId).ToString());
                            disableProperty.Add(_HtmlHelperMblRegFormVM.cNameFor(a => a.EmailID).ToString());
                            model.currentPageType = "VERC";
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMBL012));
                        }
                        else if (StringUtil.isNotBlank(mRegistrationRespDto.ProblemDto.Messages))
                        {
                            appErrors.addAppError(msg + mRegistrationRespDto.ProblemDto.Messages);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(model.currentPageType, "VERC"))
                    {
                        mRegistrationReqDto.RegistrationStep = "VERC";
                        // The property name VeficationCode is used as it stands; the same value is
                        // sent again in the PASSCPASS step.
                        mRegistrationReqDto.VerificationCode = model.VeficationCode;
                        mRegistrationRespDto = _mRegistrationCommandService.ExecuteRegistrationProcess(mRegistrationReqDto, webContext.ToSessionContext());
                        if (mRegistrationRespDto.IsValidUser)
                        {
                            // A known user with a wrong code stays on VERC with user id and email
                            // still locked. Only a valid code also locks the code field and moves
                            // on to PASSCPASS.
                            if (mRegistrationRespDto.IsVerificationCodeValid)
                            {
                                disableProperty.Add(_HtmlHelperMblRegFormVM.cNameFor(a => a.UserId).ToString());
                                disableProperty.Add(_HtmlHelperMblRegFormVM.cNameFor(a => a.EmailID).ToString());
                                disableProperty.Add(_HtmlHelperMblRegFormVM.cNameFor(m => m.VeficationCode).ToString());
                                model.currentPageType = "PASSCPASS";
                            }
                            else if (StringUtil.isNotBlank(mRegistrationRespDto.ProblemDto.Messages))
                            {
                                disableProperty.Add(_HtmlHelperMblRegFormVM.cNameFor(a => a.UserId).ToString());
                                disableProperty.Add(_HtmlHelperMblRegFormVM.cNameFor(a => a.EmailID).ToString());
                                appErrors.addAppError(msg + mRegistrationRespDto.ProblemDto.Messages);
                            }
                        }
                        else if (StringUtil.isNotBlank(mRegistrationRespDto.ProblemDto.Messages))
                        {
                            appErrors.addAppError(msg + mRegistrationRespDto.ProblemDto.Messages);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(model.currentPageType, "PASSCPASS"))
                    {
                        mRegistrationReqDto.RegistrationStep = "PASSCPASS";
                        // The verification code is sent again with the password, and the service
                        // returns IsValidUser, IsVerificationCodeValid and IsUserCreated, each
                        // checked in that order.
                        mRegistrationReqDto.VerificationCode = model.VeficationCode;
                        mRegistrationReqDto.Password = model.Password;
                        mRegistrationRespDto = _mRegistrationCommandService.ExecuteRegistrationProcess(mRegistrationReqDto, webContext.ToSessionContext());
                        if (mRegistrationRespDto.IsValidUser)
                        {
                            if (mRegistrationRespDto.IsVerificationCodeValid)
                            {
                                // Only when the user has been created does the page move to
                                // SECQUEANS, with the question dropdown rebuilt from the
                                // SecretQuestions setting.
                                if (mRegistrationRespDto.IsUserCreated)
                                {
                                    disableProperty.Add(_HtmlHelperMblRegFormVM.cNameFor(a => a.UserId).ToString());
                                    disableProperty.Add(_HtmlHelperMblRegFormVM.cNameFor(a => a.EmailID).ToString());
                                    List<string> questionList = new List<string>();
                                    questionList.AddRange(Constants.UtilSettings.SecretQuestions.Split(',').ToList());
                                    model.SecretQuestionList = Constants.AppUtil.getSelectListItemsWithOutCode(questionList, true, "").ToSelectListItems();
                                    model.currentPageType = "SECQUEANS";
                                }
                                else if (StringUtil.isNotBlank(mRegistrationRespDto.ProblemDto.Messages))
                                {
                                    disableProperty.Add(_HtmlHelperMblRegFormVM.cNameFor(a => a.UserId).ToString());
                                    disableProperty.Add(_HtmlHelperMblRegFormVM.cNameFor(a => a.EmailID).ToString());
                                    appErrors.addAppError(msg + mRegistrationRespDto.ProblemDto.Messages);
                                }
                            }
                            else if (StringUtil.isNotBlank(mRegistrationRespDto.ProblemDto.Messages))
                            {
                                // With an invalid code, the page stays on PASSCPASS and no fields
                                // are locked, so the form shows them editable again.
                                appErrors.addAppError(msg + mRegistrationRespDto.ProblemDto.Messages);
                            }
                        }
                        else if (StringUtil.isNotBlank(mRegistrationRespDto.ProblemDto.Messages))
                        {
                            appErrors.addAppError(msg + mRegistrationRespDto.ProblemDto.Messages);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(model.currentPageType, "SECQUEANS"))
                    {
                        mRegistrationReqDto.RegistrationStep = "SECQUEANS";
                        mRegistrationReqDto.SecurityQuestion = model.SecretQuestion;
                        mRegistrationReqDto.SecurityAnswer = model.SecretAnswer;
                        mRegistrationRespDto = _mRegistrationCommandService.ExecuteRegistrationProcess(mRegistrationReqDto, webContext.ToSessionContext());
                        if (mRegistrationRespDto.IsValidUser)
                        {
                            // IRPMBL013 is queued whenever the service accepts the user. If CUUID
                            // is blank, any service message is added as well, and the form moves
                            // to the REGPAGEPASS closing page.
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMBL013));
                            if (StringUtil.isNotBlank(mRegistrationRespDto.CUUID))
                            {
                            }
                            else if (StringUtil.isNotBlank(mRegistrationRespDto.ProblemDto.Messages))
                            {
                                appErrors.addAppError(msg + mRegistrationRespDto.ProblemDto.Messages);
                            }
                            model.currentPageType = "REGPAGEPASS";
                        }
                        else
                        {
                            // A rejected user stays on SECQUEANS, and the service message is added
                            // even if it is blank.
                            appErrors.addAppError(msg + mRegistrationRespDto.ProblemDto.Messages);
                        }
                    }

                    // Applied after the branches so that only the fields collected for this
                    // outcome are locked in the returned view.
                    model.setDisableProp(disableProperty);
                    // Service messages and success notices such as IRPMBL012 are also copied into
                    // ModelState when extractString finds any text, so they show on the page even
                    // when there are no errors.
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);

                    }
                    else if (StringUtil.isNotBlank(Constants.AppUtil.extractString(appErrors)))
                    {
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    }
                }
                else
                {
                    // On a validation failure currentPageType does not change, so the same step is
                    // shown again with its errors. The question dropdown is rebuilt so it has
                    // options when the SECQUEANS page is redisplayed.
                    List<string> questionList = new List<string>();
                    questionList.AddRange(Constants.UtilSettings.SecretQuestions.Split(',').ToList());
                    model.SecretQuestionList = Constants.AppUtil.getSelectListItemsWithOutCode(questionList, true, "").ToSelectListItems();
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);

                    }
                }

                // Every valid-ModelState path renders the same RegistrationForm view; the view
                // decides which section to show from currentPageType.
                rtnValue = View(ControllerConstants.DisplayPage.RegistrationForm.ToString(), model);
            }

            return rtnValue;
        }
        /// <summary>
        /// validateDetails
        /// </summary>
        /// <param name="errors"></param>
        /// <param name="webContext"></param>
        /// <param name="model"></param>
        public void validateAll(AppErrors errors, WebSessionContext webContext, MblRegFormVM model)
        {
            // Clears the shared message before any checks run. Each page type has its own rules,
            // and VERC adds no checks here.
            webContext.IrpMessage = null;
            // USREML needs both user id and email, and the email format is checked only when an
            // email is given, so a blank email produces the required-field error alone.
            if (StringUtil.equalsIgnoreCase(model.currentPageType, "USREML"))
            {
                if (StringUtil.isBlank(model.UserId))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblUserId));
                }
                if (StringUtil.isBlank(model.EmailID))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN2003", AppResources.lblEmailAddress));
                }
                if (StringUtil.isNotBlank(model.EmailID))
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailID));
                }
            }
            else if (StringUtil.equalsIgnoreCase(model.currentPageType, "PASSCPASS"))
            {
                if (StringUtil.isBlank(model.Password))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblPassword));
                }
                // A password equal to the user id, ignoring case, is rejected; for example, user
                // "Smith1" with password "smith1".
                if (StringUtil.isNotBlank(model.UserId) && StringUtil.isNotBlank(model.Password))
                {
                    if (StringUtil.equalsIgnoreCase(model.UserId, model.Password))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT106"));
                    }
                }

                if (StringUtil.isNotBlank(model.Password))
                {
                    // Adds the rule checks from doPasswordValidation, which only runs when a
                    // password is present.
                    errors.addAppErrors(doPasswordValidation(model.UserId, model.Password));
                }
                if (StringUtil.isBlank(model.ConfirmPassword))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblConPassword));
                }
                else if (StringUtil.isNotBlank(model.Password) && StringUtil.isNotBlank(model.ConfirmPassword))
                {
                    // String.Compare is case-sensitive, so "Abc12345" and "abc12345" count as a
                    // mismatch and produce ENTCLT103.
                    int cmpResult = String.Compare(model.Password, model.ConfirmPassword);
                    if (cmpResult != 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT103"));
                    }
                }

            }
            else if (StringUtil.equalsIgnoreCase(model.currentPageType, "SECQUEANS"))
            {
                // The security question page needs both a chosen question and an answer.
                if (StringUtil.isBlank(model.SecretQuestion))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblSecretQuestion));
                }
                if (StringUtil.isBlank(model.SecretAnswer))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblSecretAnswer));
                }

            }


        }
        /// <summary>
        /// doPasswordValidation
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        private AppErrors doPasswordValidation(string UserId, string Password)
        {
            // The three pattern checks form an else-if chain, so at most one of them adds an
            // error. The length check runs in every case. The digit-group check runs only if
            // nothing else failed, which flag records.
            AppErrors errors = new AppErrors();
            bool flag = true;
            // For jurisdictions other than "ON", the password must start with a letter and must
            // contain a digit or one of #, $ or _. For "ON", the third pattern applies instead: it
            // needs at least one digit, one lowercase and one uppercase letter, and no whitespace.
            // All three failures report ENTCLT107.
            if (!Regex.IsMatch(Password, "^[a-z,A-Z]{1}") && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT107"));
                flag = false;
            }
            else if (!Regex.IsMatch(Password, "(?=.*?[0-9])|(?=.*?[#$_])") && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT107"));
                flag = false;
            }
            else if (!Regex.IsMatch(Password, "^(?=.*\\d)(?=.*[a-z])(?=.*[A-Z])(?!.*\\s)") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT107"));
                flag = false;
            }
            else if (isDisallowSpecialCharactersFound(Password))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT212"));
                flag = false;
            }
            // Allowed lengths are 8 to 20 characters inclusive; a 7-character or 21-character
            // password adds ENTCLT258.
            if (Password.Length < 8 || Password.Length > 20)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT258"));
                flag = false;
            } 
            // Rejects a password that repeats any whole run of digits from the user id. For
            // example, user "ab12cd345" gives groups [12, 345], and password "Xy345abc" gives
            // [345], so ENTCLT211 is added.
            if (flag && isUNumberExists(getAllDigitGroups(UserId), getAllDigitGroups(Password)))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT211"));
            }
            return errors;
        }
        /// <summary>
        /// isDisallowSpecialCharactersFound(string password)
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        private bool isDisallowSpecialCharactersFound(string password)
        {
            // Letters and digits always pass, and Char.IsLetterOrDigit accepts Unicode letters as
            // well. Any other character must appear in the listed set.
            char[] pwdChars = password.ToCharArray();

            for (int i = 0; i < pwdChars.Count(); i++)
            {
                if (!Char.IsLetterOrDigit(pwdChars[i]))
                {
                    // Returns at the first character outside the set. For example, "Abc 1234"
                    // returns true at the space, and "Abc#1234" returns false.
                    if (!"!@%&+~?$#.-_*^(){}[]".Contains(pwdChars[i]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// getAllDigitGroups
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        private List<int> getAllDigitGroups(string userID)
        {
            // Each maximal run of consecutive digits becomes one number. For example, "ab12cd345"
            // adds 12 when it reaches 'c' and 345 at the last character, giving [12, 345]. A
            // string with no digits gives an empty list.
            List<int> digitUserIDList = new List<int>();
            int digit = 0;
            string strDigit = string.Empty;
            char[] chars = userID.ToCharArray();
            for (int i = 0; i < chars.Count(); i++)
            {
                if (int.TryParse(chars[i].ToString(), out digit))
                {
                    strDigit += digit.ToString();
                    // A run that reaches the end of the string has no following non-digit to close
                    // it, so it is added here.
                    if (chars.Count() - 1 == i && StringUtil.isNotBlank(strDigit))
                    {
                        digitUserIDList.Add(StringUtil.ConvertToInt(strDigit));
                    }
                }
                else if (StringUtil.isNotBlank(strDigit))
                {
                    // The first non-digit after a run closes that run and resets the buffer for
                    // the next one.
                    digitUserIDList.Add(StringUtil.ConvertToInt(strDigit));
                    strDigit = string.Empty;
                }
            }
            return digitUserIDList;
        }
        /// <summary>
        /// isUNumberExists
        /// </summary>
        /// <param name="userIDNumbers"></param>
        /// <param name="passwordNumbers"></param>
        /// <returns></returns>
        private bool isUNumberExists(List<int> userIDNumbers, List<int> passwordNumbers)
        {
            // Returns true as soon as any value appears in both lists. If either list is empty, it
            // returns false.
            for (int i = 0; i < userIDNumbers.Count; i++)
            {
                foreach (int pwd in passwordNumbers)
                {
                    if (pwd == userIDNumbers[i])
                        return true;
                }
            }
            return false;
        }
        #endregion
        #region USERSESSION Handling
        /// <summary>
        /// HandleUserSession
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        private ActionResult HandleUserSession(IFormCollection incommingFormCollection)
        {
            ActionResult rtnValue = null;
            BaseViewModel model = new BaseViewModel();
            // Only the clicked button name is needed from the post; the model carries no other
            // session data.
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                // AGREE replaces the user's stored session and goes to the main menu; CLOSE
                // cancels and signs the user out.
                switch (model.form_button_Name)
                {

                    case Buttons.AGREE:
                        rtnValue = UserSession_Agree(model);
                        break;
                    case Buttons.CLOSE:
                        rtnValue = UserSession_Cancel(model);
                        break;
                }
                return rtnValue;
            }
            else
            {
                MvUserSessionDto mvUserSessionDto = new MvUserSessionDto();
                // On GET, the existing session's workstation and creation time are passed through
                // TempData for the view to show.
                mvUserSessionDto = _mvUserSessionQueryService.getMvUserSessionDto(webContext.UserId);
                TempData["WorkstationId"] = mvUserSessionDto.WorkstationId;
                TempData["TimeStamp"] = mvUserSessionDto.CreateTs;
                rtnValue = View(ControllerConstants.DisplayPage.UserSession.ToString(), model);
                return rtnValue;
            }
        }
        /// <summary>
        /// if user clicked on Agree button.
        /// </summary>
        /// <param name="model">userId, ipAddress</param>
        /// <returns></returns>
        private ActionResult UserSession_Agree(BaseViewModel model)
        {
            // proceed to original page
            ActionResult rtnValue = null;
            // The user's stored session record is deleted, then a new one is inserted for the
            // current session, the client's remote IP address and the current time.
            MvUserSessionDto mvUserSessionDto = new MvUserSessionDto();
            string userId = webContext.UserId;
            _mvUserSessionCommandService.deleteMvUserSessionDto(userId);
            mvUserSessionDto = new MvUserSessionDto();
            mvUserSessionDto.UserId = userId;
            mvUserSessionDto.SessionId = session.Id;
            // Records the remote IP address of the connection as the workstation; the GET page
            // later shows this value.
            mvUserSessionDto.WorkstationId = this.HttpContext.Connection.RemoteIpAddress.ToString();
            mvUserSessionDto.CreateTs = DateTime.Now;
            mvUserSessionDto.LastAccessTs = DateTime.Now;
            mvUserSessionDto.SessnGuid = webContext.SessionGUID;
            _mvUserSessionCommandService.insertMvUserSessionDto(mvUserSessionDto);
            // Marks the session GUID as stored in webContext before redirecting to the General
            // controller's main menu.
            webContext.SessionGUIDStored = true;
            rtnValue = RedirectToAction(
                "ProcessRequest",
                "General",
                new { displayPage = ControllerConstants.DisplayPage.MainMenu }
            );
            return rtnValue;
        }
        /// <summary>
        /// if user clicked on Cancel button.
        /// </summary>
        /// <param name="model">userId, ipAddress</param>
        /// <returns></returns>
        private ActionResult UserSession_Cancel(BaseViewModel model)
        {
            // Clears pending errors so they are not carried into the next request.
            webContext.AppErrors.Clear();
            //Reset identity server at cancel
            if (Constants.UtilSettings.IdentityServerEnabled && !webContext.IsInternal)
            {
                // External users under the identity server are sent to the end-session action and
                // are not signed out here.
                return new RedirectToActionResult("RedirectToIdentityEndSessionWebUser", "BasePage", "");
            }
            else
            {
                SignOut();
                // For jurisdiction "MO" the user is sent to the configured sign-on URL. Otherwise
                // the URL is EntPath without its last 30 characters, the same one
                // handleRegistrationFormQuit uses.
                if (Constants.UtilSettings.BaseJuris == "MO")
                {
                    return Redirect(Constants.AppSettings.EndPointAEndpointAddress_MCERedirectSignOnUrl);
                }
                else
                {
                    return Redirect(Constants.UtilSettings.EntPath.Substring(0, Constants.UtilSettings.EntPath.Length - 30));
                }
            }
        }
        #endregion USERSESSION Handling
        /// <summary>
        /// load watermark text
        /// </summary>
        /// <returns></returns>
        private ActionResult handleWatermarkText()
        {
            // Builds an image from the configured watermark text and returns the path of the
            // generated file.
            string fullImgFileName = Constants.AppUtil.generateDynamicImageForWatermark(Constants.UtilSettings.WaterMarkTxt, false);
            // FileShare.Read lets other requests open the same file while this one streams it.
            // FileStreamResult disposes the stream once the response is written.
            FileStreamResult fileStreamResult = new FileStreamResult(new FileStream(fullImgFileName, FileMode.Open, FileAccess.Read, FileShare.Read), "image/png");
            fileStreamResult.FileDownloadName = "watermark.png";
            return fileStreamResult;
        }
        /// <summary>
        /// Handles time out
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult HandleTimeout(TimeoutModel model)
        {
            // Defaults to the internal login page; only a decrypted Action value of "P" switches
            // it to the public login.
            model.isInternalLogin = true;
            model.IsPopUp =
                Constants.AppUtil.getQueryStringValue("IsPopUpPage");
            // The Action query value arrives encrypted and is decrypted with the service utility
            // before the comparison below.
            string Action = _ServiceUtil.getCelticDecrypted(
                Constants.AppUtil.getQueryStringValue("Action"));
            if (Action != null && Action == "P")
            {
                model.isInternalLogin = false;
            }
            //Align with Identity Server WebUser Login flow
            if (Constants.UtilSettings.IdentityServerEnabled
                && !webContext.IsInternal
                && StringUtil.IsNotNull(webContext.WebTokenPsuid))
            {
                return new RedirectToActionResult("RedirectToIdentityEndSessionWebUser", "BasePage", "");
            }

            // Signs the user out before rendering the Timeout view, so the page is shown without
            // the old login.
            SignOut();
            return View("Timeout", model);
        }

        [NonAction]
        public ActionResult ErrorPage(bool isIISErrorPage)
        {
            // isIISErrorPage is true only for BadRequest404. It selects the short status-message
            // form even when no status query value is given.
            logger.debug("Entering into ErrorPage()");
            ErrorVM errorVM = new ErrorVM();
            try
            {
                TryUpdateModelAsync(errorVM).Wait();
                string statusCode = string.Empty;
                // The "status" query value, when present and not blank, is used as the status
                // code; otherwise statusCode stays empty.
                if (Constants.AppUtil.getQueryStringValue("status") != null && StringUtil.isNotBlank(Constants.AppUtil.getQueryStringValue("status")))
                {
                    statusCode = Constants.AppUtil.getQueryStringValue("status");
                }

                // With no status and no 404, the page shows the logged exception for this session.
                // Back is always shown, and exactly one of the login and close links is kept.
                if (StringUtil.isBlank(statusCode) && !isIISErrorPage)
                {
                    if (session != null && session.Id != null)
                    {
                        errorVM.SessionNbr = session.Id;
                    }
                    errorVM.isDisplayBackLink = true;
                    errorVM.isDisplayGoToLoginLink = true;
                    errorVM.isDisplayCloseLink = true;
                    // Phoenix-client requests and functions whose name contains "inquiry", in any
                    // case, keep Close and drop Login; every other request keeps Login and drops
                    // Close.
                    if (webContext.IsFromPhoenixClient || (webContext.IrpFunction != null && webContext.IrpFunction.ToUpper().Contains("inquiry".ToUpper())))
                    {
                        errorVM.isDisplayGoToLoginLink = false;
                    }
                    else
                    {
                        errorVM.isDisplayCloseLink = false;
                    }
                    // First looks up the log by user id and session id, then falls back to session
                    // id alone. With no session, no lookup is made and the page shows no exception
                    // list.
                    ExceptionLogsDto exceptionLogsDto = session != null ? _ExceptionLogsQueryService.getExceptionLogsDto(webContext.UserId, session.Id) : null;
                    if (exceptionLogsDto == null && session != null)
                    {
                        exceptionLogsDto = _ExceptionLogsQueryService.getExceptionLogsDto(session.Id);
                    }

                    if (exceptionLogsDto != null)
                    {
                        errorVM.BackLink = exceptionLogsDto.LastPageUrl;
                        // LogDetail holds a serialized ExceptionLogDetailVo; each ExceptionVo in
                        // it is copied field by field into the view's exception list.
                        ExceptionLogDetailVo exceptionLogDetailVo = SerializationUtil.DeSerializeObject(exceptionLogsDto.LogDetail, new ExceptionLogDetailVo());
                        List<ExceptionVo> exceptionVos = exceptionLogDetailVo.ExceptionVos;
                        errorVM.ExceptionList = new List<Utility.Core.Models.ExceptionModel>();
                        errorVM.ExceptionLogID = exceptionLogsDto.LogId;
                        foreach (ExceptionVo exceptionVo in exceptionVos)
                        {
                            Utility.Core.Models.ExceptionModel exceptionModel1 = new Utility.Core.Models.ExceptionModel();
                            exceptionModel1.Message = exceptionVo.Message;
                            exceptionModel1.StackTrace = exceptionVo.StackTrace;
                            exceptionModel1.HelpLink = exceptionVo.HelpLink;
                            exceptionModel1.Source = exceptionVo.Source;
                            exceptionModel1.TargetSite = exceptionVo.TargetSite;
                            errorVM.ExceptionList.Add(exceptionModel1);
                        }
                    }
                }
                else
                {
                    Utility.Core.Models.ExceptionModel exceptionModel = new Utility.Core.Models.ExceptionModel();
                    if (StringUtil.isNotBlank(statusCode))
                    {
                        // For example, status "500" becomes "Status - [500].", which is appended
                        // to the GEN2029 message. With no status, the message is shown alone.
                        statusCode = string.Format("Status - [{0}].", statusCode);
                    }
                    else
                    {
                        statusCode = string.Empty;
                    }
                    exceptionModel.Message = Constants.UtilSettings.ApplicationMessages("GEN2029").getMessage() + statusCode;
                    errorVM.ExceptionList = new List<Utility.Core.Models.ExceptionModel> { exceptionModel };
                    errorVM.StatusCode = statusCode;
                }
            }
            catch (Exception exception)
            {
                // Logs the failure and rethrows it unchanged, so the error page's own failure is
                // not hidden.
                logger.fatal("Exception occurred into ErrorPage()", exception);
                throw;
            }
            logger.debug("Exiting from ErrorPage()");
            return View("ErrorPage", errorVM);
        }
    }
}
