/*
 * Drives the reset-password screen and the mobile create or update user screen of the user
 * management controller. ResetPassword reads webContext.IrpFunction to decide which password
 * fields are shown, required and locked. It preloads user status and last-update data from the
 * user and user-security query services and then renders the page. ResetPassword_Proceed validates
 * the posted form, performs the reset, and then redirects, quits or re-renders with errors.
 * HandleMobileCreateUser binds the posted form to a new CreateUserVM and, by the pressed button,
 * sends it to MobileCreateUser to prepare the form or to MobileCreateUser_Proceed_click to
 * validate it, with messages gathered in an AppErrors instance and copied into ModelState just
 * before a view is returned.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models.UserManagement;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Interface;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Core.Extensions;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Core.Models;
using Microsoft.AspNetCore.Http;

namespace EntMvc.Core.Controllers
{
    public partial class UserManagementController : BaseController
    {
        #region ResetPassword

        /// <summary>
        /// Builds the reset-password page for the current IrpFunction. Each branch sets display
        /// flags, adds to the required and disabled property lists, and fills UserId, UserName,
        /// UserStatus and the last-update fields. The lists and collected messages are then
        /// attached to the model before rendering. It is called with the posted model, and when the
        /// Reset button was pressed the form is rebuilt from a blank model.
        /// </summary>
        [NonAction]
        public ActionResult ResetPassword(ResetPasswordVM model)
        {
            ActionResult returnView = null;
            AppErrors appError = new AppErrors();
            bool isFromLogin = false;
           
            if (model.form_button_Name == Buttons.Reset)
            {
                // Captured before the model is replaced below, because the new ResetPasswordVM
                // would lose the posted isFromLogin flag; the RESET_PASSWORD branch later restores
                // it from this local.
                if (webContext.IrpFunction.Equals("RESET_PASSWORD") && model.isFromLogin)
                {
                    isFromLogin = true;                   
                }
                model = new ResetPasswordVM();
                // Clearing ModelState drops posted values and validation errors so the blank model
                // renders as a fresh form; bindAllDropDowns then refills the secret question list
                // that the new model lacks.
                ModelState.Clear();
                bindAllDropDowns(model);

            }
            // Defaults for every function: only the new-password section is visible, and the
            // branches below switch on the old password or secret question sections as needed.
            model.isDisplayOldPassword = false;
            model.isDisplaySecQueAns = false;
            model.isDisplayResetPassword = true;
            model.isDisplayLoginLink = false;
            // Base fields required in every branch; branches append more, for example CHANGE
            // PASSWORD adds OldPassword, SecretQuestion and SecretAnwer.
            List<string> requiredProperties = new List<string>() { "UserId", "Password", "ConfirmPassword", "SecretQuestion", "SecretAnwer", "EmailAddress" };
            List<string> disableProperties = new List<string>();
            // HTML line breaks separate the four password rule resource texts, and the result is
            // passed as the argument of message ENTUSER46 in several branches.
            string passwordMessage = "<br>" + AppResources.lblpass1 + "<br>" + AppResources.lblpass2 + "<br>" + AppResources.lblpass4 + "<br>" + AppResources.lblpass3;

            #region DisplayLogic

            // statement:  model.UserStatus & LastUpdatedBy & LastUpdatedTimestamp  is fetched from database separately
            if (webContext.IrpFunction.Equals("RESETPASSWORD"))
            {

                // Self-service change: message ENTCLT60 is shown, the old password becomes visible
                // and required, and UserId is taken from the logged-in user and locked.
                appError.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT60").getMessage());
                model.isDisplayOldPassword = true;
                requiredProperties.Add("OldPassword");
                model.UserId = webContext.UserId;
                disableProperties.Add("UserId");
                // The rule message appears when either the internal or the external authentication
                // setting equals "T", whatever this user's type is; other branches test the
                // setting for the user's own type instead.
                if (Constants.UtilSettings.AuthenticationForInternalUser == "T" || Constants.UtilSettings.AuthenticationForExternalUser == "T")
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER46", new string[] { passwordMessage }).getMessage());
                }
                MvUserDto mvUserLockInfoDto = _MvUserQueryService.getMvUserDto(model.UserId);
                MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(model.UserId);

                // A missing user record gives an empty status; a status indicator of "A" gives the
                // upper-cased active label, and any other value gives the upper-cased inactive
                // label.
                model.UserStatus = mvUserLockInfoDto != null ? mvUserLockInfoDto.UserStatusInd.Equals("A") ? AppResources.lblactive.ToUpper() : AppResources.lblinactive.ToUpper() : string.Empty;
                model.LastUpdatedUserId = mvUserSecurityDto != null ? mvUserSecurityDto.LastUpdUserid : string.Empty;
                model.LastUpdatedTimestamp = mvUserSecurityDto != null ? StringUtil.DateTimeToString(mvUserSecurityDto.LastUpdTs) : string.Empty;
            }
            else if (webContext.IrpFunction.Equals("FORGET_PASSWORD") || webContext.IrpFunction.Equals("NEW_USER"))
            {
                // Identity comes from the web context rather than the form, and UserId is locked
                // so it cannot be edited.
                model.UserId = webContext.UserId;
                model.UserName = webContext.UserName;
                disableProperties.Add("UserId");
                MvUserDto mvUserLockInfoDto = _MvUserQueryService.getMvUserDto(model.UserId);
                MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(model.UserId);
                // Only fills a blank language preference: a current culture named "fr" gives
                // French, and any other culture or no culture gives English.
                if(StringUtil.isBlank(webContext.UserLanguagePref))
                {
                    if (AppResources.Culture != null && AppResources.Culture.Name != null)
                        webContext.UserLanguagePref = AppResources.Culture.Name == "fr" ? LanguagePreferences.FRENCH : LanguagePreferences.ENGLISH;
                    else
                        webContext.UserLanguagePref = LanguagePreferences.ENGLISH;
                }
                // Here the rule message depends on the authentication setting for this user's type
                // and is skipped when no user record is found.
                if (mvUserLockInfoDto != null && (Constants.AppUtil.getAuthenticationbyUserType(mvUserLockInfoDto.UserType) == "T"))
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER46", new string[] { passwordMessage }).getMessage());
                }

                model.UserStatus = mvUserLockInfoDto != null ? mvUserLockInfoDto.UserStatusInd.Equals("A") ? AppResources.lblactive.ToUpper() : AppResources.lblinactive.ToUpper() : string.Empty;
                model.LastUpdatedUserId = mvUserSecurityDto != null ? mvUserSecurityDto.LastUpdUserid : string.Empty;
                model.LastUpdatedTimestamp = mvUserSecurityDto != null ? StringUtil.DateTimeToString(mvUserSecurityDto.LastUpdTs) : string.Empty;
            }
            else if (webContext.IrpFunction.Equals("SECRET_QUE_ANS"))
            {
                // Shows only the secret question section and hides the new-password section.
                model.isDisplayResetPassword = false;
                model.isDisplaySecQueAns = true;

            }
            else if (webContext.IrpFunction.Equals("CHANGE PASSWORD"))
            {
                // Requires the old password plus the secret question and answer, and prefills the
                // question and answer from the stored security record; this branch expects both
                // the user record and the security record to exist for webContext.UserId, since it
                // reads their fields directly.
                model.isDisplayOldPassword = true;
                model.isDisplaySecQueAns = true;
                requiredProperties.Add("OldPassword");
                requiredProperties.Add("SecretQuestion");
                requiredProperties.Add("SecretAnwer");
                model.UserId = webContext.UserId;
                disableProperties.Add("UserId");
                MvUserDto mvUserLockInfoDto = _MvUserQueryService.getMvUserDto(model.UserId);
                model.UserName = mvUserLockInfoDto.UserName.Trim();
                MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(model.UserId);
                model.SecretQuestion = mvUserSecurityDto.UserSecretQuestion;
                model.SecretAnwer = mvUserSecurityDto.UserSecretAnswer;
                if (Constants.AppUtil.getAuthenticationbyUserType(mvUserLockInfoDto.UserType) == "T")
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER46", new string[] { passwordMessage }).getMessage());
                }
                // Messages queued in the web context are moved into this page's list and then
                // cleared there, so they show once.
                appError.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }
            else if (webContext.IrpFunction.Equals("RESET_PASSWORD"))
            {
                // isFromLogin becomes true only when a query-string value named Item exists and
                // decodes to non-blank text; a missing value gives false.
                Base64Decoder decoder = new Base64Decoder();
                model.isFromLogin = (Constants.AppUtil.getQueryStringValue("Item") == null ? false : (StringUtil.isNotBlank(decoder.GetDecoded(Constants.AppUtil.getQueryStringValue("Item").ToString())) ? true : false));

                // External users get status and last-update data for the logged-in user here;
                // internal users get them after UserId is settled further below.
                if (!webContext.IsInternal)
                { 
                    MvUserDto mvUserLockInfoDto = _MvUserQueryService.getMvUserDto(webContext.UserId);
                    MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(webContext.UserId);

                    model.UserName = mvUserLockInfoDto == null ? string.Empty : mvUserLockInfoDto.UserName;
                    model.UserStatus = mvUserLockInfoDto != null ? mvUserLockInfoDto.UserStatusInd.Equals("A") ? AppResources.lblactive.ToUpper() : AppResources.lblinactive.ToUpper() : string.Empty;
                    model.LastUpdatedUserId = mvUserSecurityDto != null ? mvUserSecurityDto.LastUpdUserid : string.Empty;
                    model.LastUpdatedTimestamp = mvUserSecurityDto != null ? StringUtil.DateTimeToString(mvUserSecurityDto.LastUpdTs) : string.Empty;
                }

                if (!webContext.IsInternal)
                {
                    model.UserId = webContext.UserId;
                    disableProperties.Add("UserId");
                    // The flag captured before a Reset can only turn isFromLogin on, never off.
                    if (isFromLogin)
                    {
                        model.isFromLogin = true;
                    }

                }
                else
                {
                    if (isFromLogin)
                    {
                        model.isFromLogin = true;
                    }
                    // An internal user coming from login acts on their own account; otherwise
                    // model.UserId keeps the posted value, which is null after a Reset, and the
                    // lookups below use that value.
                    if (model.isFromLogin)
                    {
                        model.UserId = webContext.UserId;
                        model.UserName = webContext.UserName;
                        disableProperties.Add("UserId");
                    }
                    MvUserDto mvUserLockInfoDto = _MvUserQueryService.getMvUserDto(model.UserId);
                    MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(model.UserId);

                    model.UserStatus = mvUserLockInfoDto != null ? mvUserLockInfoDto.UserStatusInd.Equals("A") ? AppResources.lblactive.ToUpper() : AppResources.lblinactive.ToUpper() : string.Empty;
                    model.LastUpdatedUserId = mvUserSecurityDto != null ? mvUserSecurityDto.LastUpdUserid : string.Empty;
                    model.LastUpdatedTimestamp = mvUserSecurityDto != null ? StringUtil.DateTimeToString(mvUserSecurityDto.LastUpdTs) : string.Empty;
                }
                // When the page was reached from login, either by the flag or by FromProgram being
                // "Login", the secret question and answer must also be supplied.
                if (model.isFromLogin || webContext.FromProgram == "Login")
                {
                    model.isDisplaySecQueAns = true;
                    requiredProperties.Add("SecretQuestion");
                    requiredProperties.Add("SecretAnwer");
                }
                if (Constants.UtilSettings.AuthenticationForInternalUser == "T" || Constants.UtilSettings.AuthenticationForExternalUser == "T")
                {
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER46", new string[] { passwordMessage }).getMessage());
                }

            }
            #endregion

            // Messages move into ModelState only after every branch has run, so all collected
            // messages show on the rendered page.
            _CoreUtil.setModelErrors(appError, ModelState);
            model.setRequiredProps(requiredProperties);
            model.setDisableProp(disableProperties);
            returnView = View(DisplayPage.ResetPassword.ToString(), model);

            return returnView;
        }

        /// <summary>
        /// Handles the Proceed button. When the model bound without errors, it converts the model
        /// to a DTO and validates it. If validation leaves no errors, it calls the command service
        /// reset with the client IP address. A successful reset redirects to change location when
        /// no office is set and otherwise quits, and any other outcome re-renders the reset page.
        /// </summary>
        [NonAction]
        public ActionResult ResetPassword_Proceed(ResetPasswordVM model)
        {
            ActionResult returnView = null;
            AppErrors appErrors = new AppErrors();
            bool resultPasswordReset = false;

            string ipAddress = webContext.IPAddress;

            if (ModelState.IsValid)
            {
                ModelState.Clear();
                // The same DTO instance goes to validation and to the command service, and is
                // copied back to the view model afterwards.
                ResetPasswordDto resetPasswordDto = convertToResetPasswordDto(model);

                _MvUserQueryService.validateResetPassword(appErrors, resetPasswordDto, webContext.ToSessionContext());
                // The reset runs only when validation added no errors; messages on their own do
                // not block it.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    resultPasswordReset = _MvUserCommandService.ResetPassword(appErrors, resetPasswordDto, webContext.ToSessionContext(), ipAddress);
                    if (resultPasswordReset)
                    {
                        // With a blank OfficeId, IrpFunction is switched to CHANGE_LOCATION before
                        // redirecting, so the next request handles location selection.
                        if (StringUtil.isBlank(webContext.OfficeId))
                        {
                            webContext.IrpFunction = "CHANGE_LOCATION";

                            var url = "/UserManagement/ProcessRequest/" + DisplayPage.ChangeLocation.ToString();
                            // The final URL joins the start URL, the Ent path and the
                            // ProcessRequest route for the ChangeLocation page, and replaces the
                            // relative value built just above.
                            url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/UserManagement/ProcessRequest/" + DisplayPage.ChangeLocation.ToString();
                            returnView = Redirect(url);
                        }
                        else
                        {
                            returnView = Quit();
                        }                        
                    }                 
                }
                // Runs whether or not the reset succeeded, refilling the model from the DTO and
                // reloading status and last-update fields for redisplay.
                convertToResetPasswordVM(model, resetPasswordDto);
            }

            // A null result here means no redirect or quit happened: the model was invalid,
            // validation found errors, or the reset did not succeed.
            if (returnView == null)
            {


                // Errors and messages are copied into ModelState only when at least one of either
                // exists.
                if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null )
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                returnView = View(DisplayPage.ResetPassword.ToString(), model);

            }
            return returnView;
        }

        /// <summary>
        /// This function is to Convert ResetPasswordVM to ResetPasswordDto
        /// </summary>
        /// <param name="model">ResetPasswordVM</param>
        /// <returns></returns>
        private ResetPasswordDto convertToResetPasswordDto(ResetPasswordVM model)
        {
            // Copies fields one to one, except that EmailAddress maps to EmailId.
            ResetPasswordDto resetPasswordDto = new ResetPasswordDto();

            resetPasswordDto.UserId = model.UserId;
            resetPasswordDto.OldPassword = model.OldPassword;
            resetPasswordDto.Password = model.Password;
            resetPasswordDto.ConfirmPassword = model.ConfirmPassword;
            resetPasswordDto.SecretQuestion = model.SecretQuestion;
            resetPasswordDto.UserName = model.UserName;
            resetPasswordDto.SecretAnwer = model.SecretAnwer;
            resetPasswordDto.isDisplayOldPassword = model.isDisplayOldPassword;
            resetPasswordDto.isDisplaySecQueAns = model.isDisplaySecQueAns;
            resetPasswordDto.isDisplayResetPassword = model.isDisplayResetPassword;
            resetPasswordDto.isDisplayLoginLink = model.isDisplayLoginLink;
            resetPasswordDto.isFromLogin = model.isFromLogin;

            resetPasswordDto.EmailId = model.EmailAddress;

            return resetPasswordDto;

        }

        /// <summary>
        /// This function is to Convert ResetPasswordDto to ResetPasswordVM
        /// </summary>
        /// <param name="model">ResetPasswordVM</param>
        /// <param name="resetPasswordDto">ResetPasswordDto</param>
        /// <returns></returns>
        private void convertToResetPasswordVM(ResetPasswordVM model, ResetPasswordDto resetPasswordDto)
        {
            // Reverses convertToResetPasswordDto, with EmailId going back to EmailAddress; status
            // and last-update fields are then reloaded from the query services because the DTO
            // does not carry them.
            model.UserId = resetPasswordDto.UserId;
            model.OldPassword = resetPasswordDto.OldPassword;
            model.Password = resetPasswordDto.Password;
            model.ConfirmPassword = resetPasswordDto.ConfirmPassword;
            model.SecretQuestion = resetPasswordDto.SecretQuestion;
            model.UserName = resetPasswordDto.UserName;
            model.EmailAddress = resetPasswordDto.EmailId;
            model.SecretAnwer = resetPasswordDto.SecretAnwer;
            model.isDisplayOldPassword = resetPasswordDto.isDisplayOldPassword;
            model.isDisplaySecQueAns = resetPasswordDto.isDisplaySecQueAns;
            model.isDisplayResetPassword = resetPasswordDto.isDisplayResetPassword;
            model.isDisplayLoginLink = resetPasswordDto.isDisplayLoginLink;
            model.isFromLogin = resetPasswordDto.isFromLogin;
            MvUserDto mvUserLockInfoDto = _MvUserQueryService.getMvUserDto(model.UserId);
            MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(model.UserId);
            model.UserStatus = mvUserLockInfoDto != null ? mvUserLockInfoDto.UserStatusInd.Equals("A") ? AppResources.lblactive.ToUpper() : AppResources.lblinactive.ToUpper() : string.Empty;
            model.LastUpdatedUserId = mvUserSecurityDto != null ? mvUserSecurityDto.LastUpdUserid : string.Empty;
            model.LastUpdatedTimestamp = mvUserSecurityDto != null ? StringUtil.DateTimeToString(mvUserSecurityDto.LastUpdTs) : string.Empty;
        }
        #endregion

        #region ResetPassword_Quit
        /// <summary>
        /// Chooses where Quit leads from the reset page. Reset or change password not started from
        /// login calls Quit. An external user changing password from login also quits, since the
        /// first test already covers every case without login. All other cases redirect to the Ent
        /// path with its last 30 characters removed.
        /// </summary>
        [NonAction]
        public ActionResult ResetPassword_Quit(ResetPasswordVM model)
        {
            ActionResult returnView = null;
            Base64Decoder decoder = new Base64Decoder();

            if ((webContext.IrpFunction.Equals("RESET_PASSWORD") || webContext.IrpFunction.Equals("CHANGE PASSWORD")) && !model.isFromLogin)
            {
                returnView = Quit();
            }
            else if(!webContext.IsInternal && webContext.IrpFunction.Equals("CHANGE PASSWORD"))
            {
                returnView = Quit();
            }
            else
            {
                // Returns at once with the redirect; the Substring call expects EntPath to be at
                // least 30 characters long.
                return Redirect(Constants.UtilSettings.EntPath.Substring(0, Constants.UtilSettings.EntPath.Length - 30));
            }
            return returnView;
        }

        #endregion

        /// <summary>
        /// Bind All DropDowns in Reseet password screen
        /// </summary>
        /// <param name="model">ResetPasswordVM</param>
        private void bindAllDropDowns(ResetPasswordVM model)
        {
            // The SecretQuestions setting is split on commas, and each entry becomes one option in
            // the secret question dropdown without trimming.
            List<string> securityQuestionList = new List<string>();

            securityQuestionList.AddRange(Constants.UtilSettings.SecretQuestions.Split(',').ToList());
            model.SecretQuestionList = Constants.AppUtil.getSelectListItemsWithOutCode(securityQuestionList, true, "").ToSelectListItems();
        }



        #region HandleMobileCreateUser
        /// <summary>
        /// Entry point for the mobile create-user form: it binds posted values into a new
        /// CreateUserVM, refills its dropdowns and, on post-back, dispatches by the pressed button.
        /// </summary>
        [NonAction]
        public ActionResult HandleMobileCreateUser(IFormCollection incommingFormCollection)
        {
            CreateUserVM model = new CreateUserVM();

            ActionResult returnView = null;

            ModelState.Clear();
            // Wait blocks until model binding finishes, so the switch below sees the bound
            // form_button_Name.
            TryUpdateModelAsync(model).Wait();
            bindAllDropDowns(model, false);

            // A first visit that is not a post-back only prepares the form.
            if (IsPostBack)
            {
                Buttons form_button_name = model.form_button_Name;

                switch (form_button_name)
                {
                    case Buttons.Proceed: returnView = MobileCreateUser_Proceed_click(model);
                        break;
                    case Buttons.Reset: returnView = MobileCreateUser(model);
                        break;
                    case Buttons.Quit: returnView = Quit();
                        break;
                    // Add and any unmatched button set no result, so the method returns null for
                    // them.
                    case Buttons.Add: 
                        break;
                    default:
                        
                        break;

                }
            }
            else
            {
                returnView = MobileCreateUser(model);
            }
            return returnView;
        }

        /// <summary>
        /// Prepares the create or update form. Update functions load the existing user and lock
        /// identity fields, while create locks status and user type and prefills the account
        /// number. Returns null when ModelState holds errors.
        /// </summary>
        [NonAction]
        public ActionResult MobileCreateUser(CreateUserVM model)
        {
            // Saved before a Reset replaces the model, so the update functions still know which
            // user to reload.
            string userId = model.UserId;
            if (model.form_button_Name == Buttons.Reset)
            {
                model = new CreateUserVM();
                ModelState.Clear();
                bindAllDropDowns(model, false);
            }
            ActionResult returnView = null;
            AppErrors appError = new AppErrors();
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                #region DisplayLogic

             

                // Required field names come from the HTML helper for each property expression, so
                // they follow the view model's property names.
                List<string> requiredProperties = new List<string>() {  CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.UserId).ToString(),
                                                                    CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.UserName).ToString(),
                                                                    CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.Status).ToString(),
                                                                    CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.AccountNbr).ToString(),
                                                                    CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.UserType).ToString(),
                                                                    CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.EmailAddress).ToString(),
                                                                    CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.StartDate).ToString(),                                                                   
                };

                List<string> disableProperties = new List<string>();

                if (webContext.IrpFunction.Equals("MBL_UPDATEUSER") || webContext.IrpFunction.Equals("UPDATE_PROFILE"))
                {
                    // A TempData UserId, when present, takes precedence over the saved id; reading
                    // TempData here marks that entry for removal at the end of the request.
                    if (TempData["UserId"] == null)
                    {
                        model.UserId = userId;
                    }
                    else
                    {
                        model.UserId = TempData["UserId"].ToString();
                    }
                    // Runs before the PsUserEmailId check, so that check sees whatever fillMainPnl
                    // placed on the model.
                    fillMainPnl(model);
                    disableProperties.Add("UserId");
                    disableProperties.Add(CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.UserType).ToString());
                    disableProperties.Add(CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.StartDate).ToString());
                    // An email already present on the model is shown read-only.
                    if (StringUtil.IsNotNull(model.PsUserEmailId))
                    {
                        disableProperties.Add(CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.PsUserEmailId).ToString());
                    }
                    // Profile updates also lock EndDate and the user name, and the name is
                    // identified with cIdForController rather than cNameFor.
                    if (webContext.IrpFunction.Equals("UPDATE_PROFILE"))
                    {
                        disableProperties.Add("EndDate");
                        disableProperties.Add(CelticGenericHtmlHelper.cIdForController<CreateUserVM, string>(_HtmlHelperCreateUserVM, m => m.UserName).ToString());
                    }
                    bindDropDownForRoleAndServiceLocation(model);
                }
                else
                {
                    disableProperties.Add(CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.Status).ToString());
                    disableProperties.Add(CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.UserType).ToString());
                    // For create, the account number comes from the context only when positive;
                    // for example 0 gives an empty string and 1234 gives "1234".
                    model.AccountNbr = webContext.AccountNumber > 0 ? webContext.AccountNumber.ToString() : string.Empty;
                }
                // External users can never edit the account number, in either create or update.
                if (!webContext.IsInternal)
                {
                    disableProperties.Add(CelticGenericHtmlHelper.cNameFor<CreateUserVM, string>(_HtmlHelperCreateUserVM, a => a.AccountNbr).ToString());
                }

                #endregion DisplayLogic

                model.setDisableProp(disableProperties);
                model.setRequiredProps(requiredProperties);
                // User type "W" always gets the BlueTheme preference, replacing any posted value.
                if (model.UserType == "W")
                {
                    model.UserPreference = "BlueTheme";
                }

                
                _CoreUtil.setModelErrors(appError, ModelState);
                returnView = View(DisplayPage.MobileCreateUser.ToString(), model);
            }
            return returnView;

        }

        /// <summary>
        /// Handles Proceed on the mobile user form. For profile updates it refreshes the data and
        /// the preference options, then validates the whole model. It goes to the preference data
        /// view when there are no errors and back to the form otherwise. Returns null when
        /// ModelState holds errors.
        /// </summary>
        public ActionResult MobileCreateUser_Proceed_click(CreateUserVM model)
        {
            ActionResult returnView = null;
            AppErrors appErrors = new AppErrors();

            if (ModelState.IsValid)
            {
                ModelState.Clear();

                if (webContext.IrpFunction == "UPDATE_PROFILE")
                {
                    // setDataInModelForProfileFunction returns the model used from here on, and
                    // the preference list is rebuilt from the UserPreferences setting.
                    model = setDataInModelForProfileFunction(model);
                    model.UserPreferenceList = Constants.AppUtil.getSelectListItemsWithOutCode(Constants.UtilSettings.UserPreferences, true, "").ToSelectListItems();
                }
                validateAllMobileUser(appErrors, webContext, model);
               
                // Messages without errors still move forward to the preference view, where those
                // messages are displayed.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    if (Constants.AppUtil.extractMessages(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }                   
                    returnView = View("MobileCreateUserPreferenceData", model);
                }
                else
                {
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                    returnView = View(DisplayPage.MobileCreateUser.ToString(), model);
                }
                // The filter runs after the view result is created, but on the same model object
                // that MVC renders only when the result executes, so the view sees the roles
                // without those whose status is "Deleted".
                if (model.RoleList != null && model.RoleList.Count > 0)
                {
                    model.RoleList = model.RoleList.Where(a => a.Status != "Deleted").ToList();
                }
            }
            return returnView;
        }
        #endregion
    }
}
