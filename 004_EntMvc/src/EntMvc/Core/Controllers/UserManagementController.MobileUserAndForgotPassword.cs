/*
 * Validates, creates and updates mobile users, and runs the forgot-password flow that resets a
 * password or redirects to the question-and-answer reset. Each Handle* method binds a fresh view
 * model from the posted form, fills its drop-downs and then, on postback, dispatches on
 * form_button_Name to a handler; on first load it just renders the view. The shared webContext
 * carries the current function code in IrpFunction, and most branches depend on it:
 * "MBL_CREATEUSER", "MBL_UPDATEUSER", "UPDATE_PROFILE" or "FORGET_PASSWORD". Messages are
 * collected in webContext.AppErrors or local AppErrors and moved into ModelState so the view can
 * show them.
 */
using static Utility.Standard.Util.ControllerConstants;
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Antiforgery;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Primitives;
using EntMvc.Core.Util;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Extensions;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using Unity;
using System.Security.Claims;
using Utility.Standard.Vo.Enterprise;
using Microsoft.Extensions.DependencyInjection;
using Utility.Core.Models.UserManagement;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Http.Features;
using System.Linq;
using EntServiceLayer.Standard.Service.ICommand;

namespace EntMvc.Core.Controllers
{
    public partial class UserManagementController : BaseController
    {
        /// <summary>
        /// Adds every rule violation to the caller's errors and never throws for a failed rule.
        /// Several checks only run while errors is still empty, so the caller should pass an
        /// AppErrors with no earlier entries, and the order of the checks below changes which
        /// messages appear.
        /// </summary>
        public void validateAllMobileUser(AppErrors errors, WebSessionContext webContext, CreateUserVM model)
        {
            webContext.IrpMessage = null;
            // The duplicate-id check is skipped for MBL_UPDATEUSER and UPDATE_PROFILE, because
            // there the id is meant to exist already. For every other function with a non-blank
            // id, finding a stored user with that id adds ENTCLT98.
            if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new String[] { "MBL_UPDATEUSER", "UPDATE_PROFILE" }) && StringUtil.isNotBlank(model.UserId))
            {

                // extractErrors looks at the whole collection, so the database lookup is skipped
                // once any error has been recorded.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(model.UserId);
                    if (mvUserDto == null) { } else { errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT98").getMessage()); }
                }
            }

            // Blank and length checks on the id apply only when creating. The length uses the
            // trimmed id: with hypothetical limits of 6 and 10, "  abc  " trims to 3 characters
            // and fails with a "between 6 to 10" message.
            if (webContext.IrpFunction.Equals("MBL_CREATEUSER"))
            {
                if (StringUtil.isBlank(model.UserId))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblUserId }));
                }
                else if (model.UserId.Trim().Length > Constants.UtilSettings.MaxUserIdLength || model.UserId.Trim().Length < Constants.UtilSettings.MinUserIdLength)
                {
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT208"), AppResources.lblUserId, "between " + Constants.UtilSettings.MinUserIdLength.ToString() + " to " + Constants.UtilSettings.MaxUserIdLength.ToString()));
                }
            }
            // The name, status and user type checks are independent, so each blank field adds its
            // own ENTCLT101 message naming that field.
            if (StringUtil.isBlank(model.UserName))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblUserName }));
            }
            if (StringUtil.isBlank(model.Status))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblStatus }));
            }
            if (StringUtil.isBlank(model.UserType))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblUserType }));
            }
            //Validate user start and end date

            DateTime startDate = DateTime.MinValue;
            // DateTime.MinValue marks a date that was not parsed, and the start-to-end comparison
            // further down relies on that marker.
            DateTime endDate = DateTime.MinValue;
            // The date is only converted when the whole error list is still empty after its format
            // check. Any earlier error, such as a blank name, leaves startDate at MinValue, which
            // also skips the past-date and ordering checks. Example: a blank UserName plus a start
            // date after the end date yields only the name error.
            if (StringUtil.isNotBlank(model.StartDate))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblStartDate, model.StartDate));
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    startDate = StringUtil.ConvertToDateTime(model.StartDate);
                    // A start date before today is rejected only when creating, so existing users
                    // can keep a start date that has already passed.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new String[] { "MBL_CREATEUSER" }) && StringUtil.ConvertToDateTime(model.StartDate).Date < DateTime.Today)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT84", new string[] { AppResources.lblStartDate }));
                    }
                }
            }
            if (StringUtil.isNotBlank(model.EndDate))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblEndDt, model.EndDate));
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    endDate = StringUtil.ConvertToDateTime(model.EndDate);
                    // The end date must not be in the past for both create and update, but
                    // UPDATE_PROFILE skips this rule.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new String[] { "MBL_CREATEUSER", "MBL_UPDATEUSER" }) && StringUtil.ConvertToDateTime(model.EndDate).Date < DateTime.Today)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT84", new string[] { AppResources.lblEndDt }));
                    }
                }
            }
            // The ordering check only runs when both dates were parsed. A start date after the end
            // date adds ENTUSER35, while equal dates pass.
            if (startDate != DateTime.MinValue && endDate != DateTime.MinValue)
            {
                if (startDate > endDate)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER35", new string[] { AppResources.lblStartDate, AppResources.lblEndDt }));
                }
            }
            if (StringUtil.isNotBlank(model.EmailAddress))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailAddress));
            }

            // A non-empty account number is converted with Convert.ToInt32 and looked up as a
            // client; when no client is found, ENTCLT89 quotes the entered value.
            if (!StringUtil.equalsIgnoreCase(model.AccountNbr, string.Empty))
            {
                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(Convert.ToInt32(model.AccountNbr));
                if (entClientDto == null)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT89", new string[] { model.AccountNbr }));
                }
            }

        }


        /// <summary>
        /// This action method handles create user. It load bind all dropdown with values
        /// and checks page has been submitted to proceed accordingly 
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>

        public ActionResult HandleMobileCreateUserView(IFormCollection incommingFormCollection)
        {
            CreateUserVM model = new CreateUserVM();
            ActionResult result = null;

            // Clearing ModelState before binding drops entries from any earlier binding, so only
            // this request's binding results remain.
            ModelState.Clear();
            // Binding is forced to finish synchronously with Wait so the model is filled before
            // the drop-downs and the button switch read it.
            TryUpdateModelAsync(model).Wait();
            bindAllDropDowns(model, false);
            // Any button other than BACK or PROCEED matches no case, so result stays null.
            if (IsPostBack)
            {
                switch (model.form_button_Name)// Form action changes depending on which button is being clicked.
                {
                    case Buttons.BACK:
                        result = MobileCreateUserView_Back_Click(model);
                        break;
                    case Buttons.PROCEED:
                        result = MobileCreateUserView_Proceed_Click(model);
                        break;

                }
            }
            else
            {

                result = MobileCreateUserView(model);
            }

            return result;
        }

        /// <summary>
        /// This action method load create user page for first time
        /// </summary>
        /// <returns></returns>
        public ActionResult MobileCreateUserView(CreateUserVM model)
        {
            // The first load renders the CreateMobileUser view, while the back handler below
            // renders the MobileCreateUser view.
            return View(DisplayPage.CreateMobileUser.ToString(), model);
        }

        /// <summary>
        /// This action method handles back click
        /// </summary>
        /// <returns></returns>
        public ActionResult MobileCreateUserView_Back_Click(CreateUserVM model)
        {
            // Clearing ModelState makes the view take its values from the model rather than from
            // the posted values held in ModelState.
            ModelState.Clear();
            return View(DisplayPage.MobileCreateUser.ToString(), model);
        }
        /// <summary>
        /// This method saves the created or updated mobile user on proceed click
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ActionResult MobileCreateUserView_Proceed_Click(CreateUserVM model)
        {
            List<CommentDtoVO> commentDtoVO = new List<CommentDtoVO>();
            // For a user editing their own profile the model is first rebuilt by
            // setDataInModelForProfileFunction, so the conversions below work on that result.
            if (webContext.IrpFunction == "UPDATE_PROFILE")
            {
                model = setDataInModelForProfileFunction(model);
            }

            MvUserDto mvMobileUserDto = convertToMvMobileUserDto(model);
            // This overrides the UserLanguagePref copied from the model inside
            // convertToMvMobileUserDto, so mobile users are always saved with "E".
            mvMobileUserDto.UserLanguagePreference = "E";
            List<MvUserRoleDto> mvMobileUserRoleDtoList = convertToMvMobileUserRoleDtoList(this.webContext, model);
            MvUserSecurityDto mvMobileUserSecurityDto = convertToMvMobileUserSecurityDto(model);



            // Only MBL_CREATEUSER inserts; MBL_UPDATEUSER and UPDATE_PROFILE update. Any other
            // function saves nothing but still calls Quit.
            if (webContext.IrpFunction.Equals("MBL_CREATEUSER"))
            {
                _MvUserCommandService.insertUserDetails(webContext.ToSessionContext(), mvMobileUserDto, mvMobileUserRoleDtoList, mvMobileUserSecurityDto,out bool status, webContext.AppErrors.Get());
                // The invitation mail is only sent when the insert reports success through the out
                // flag.
                if(status)
                {
                AppErrors invitationErrors = SendInvitationMail(mvMobileUserDto);
                webContext.AppErrors.AddAppErrors(invitationErrors);
                // The ADMREP11 confirmation naming the e-mail address is added only when sending
                // the invitation produced no errors.
                if (Constants.AppUtil.extractErrors(invitationErrors) == null)
                    webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ADMREP11, new string[] { model.EmailAddress }));

                }
                // ENTCLT3 naming the user id is added whether or not the insert succeeded.
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT3", new string[] { AppResources.lblUser, model.UserId }));
            }
            else if (webContext.IrpFunction.Equals("MBL_UPDATEUSER") || webContext.IrpFunction.Equals("UPDATE_PROFILE"))
            {
                    // The comment list passed here is the empty list created at the top of the
                    // method.
                    _MvUserCommandService.updateUserDetails(mvMobileUserDto, mvMobileUserRoleDtoList, mvMobileUserSecurityDto, commentDtoVO, webContext.AppErrors.Get(), webContext.ToSessionContext());
                if (model.ResendInvitation)
                {
                    webContext.AppErrors.AddAppErrors(SendInvitationMail(mvMobileUserDto));
                }
                // Status "I" selects ENTCLT241; any other status, including blank, selects
                // ENTCLT240.
                if (StringUtil.equalsIgnoreCase(model.Status, "I"))
                    webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT241", new string[] { model.UserId }));
                else
                    webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT240", new string[] { model.UserId }));

              
            }
           // Every path ends in Quit, so the messages queued in webContext.AppErrors are what
           // carry the outcome forward.
           return Quit();
            }


        /// <summary>
        /// This method converts UI model class object CreateUserVM  to mvMobileUserDto.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private MvUserDto convertToMvMobileUserDto(CreateUserVM model)
        {
            // The lookup result is dereferenced below without a null check, so the session user
            // must exist.
            MvUserDto tempMvUserDto = _MvUserQueryService.getMvUserDto(this.webContext.UserId);
            MvUserDto mvUserDto = new MvUserDto();
            mvUserDto.UserId = model.UserId;
            mvUserDto.UserName = model.UserName;
            // On create the status is always "P", whatever the form posted; for every other
            // function the posted status is used.
            if (StringUtil.equals(this.webContext.IrpFunction, "MBL_CREATEUSER"))
            {
                mvUserDto.UserStatusInd = "P";
            }
            else
            {
                mvUserDto.UserStatusInd = model.Status;
            }

            mvUserDto.UserBeginDt = StringUtil.ConvertToDateTime(model.StartDate);
            mvUserDto.UserEndDt = StringUtil.ConvertToDateTime(model.EndDate);
            mvUserDto.UserEmail = model.EmailAddress?.Trim();
            mvUserDto.UserType = model.UserType;
            // IsFirstLoginInd is "Y" only when all three hold: user type "W",
            // AuthenticationForExternalUser converts to the string "T", and the identity server is
            // disabled. Otherwise it is "N".
            if (StringUtil.equalsIgnoreCase(mvUserDto.UserType, "W") && StringUtil.equalsIgnoreCase(Convert.ToString(Constants.UtilSettings.AuthenticationForExternalUser), "T") && !Constants.UtilSettings.IdentityServerEnabled)
                mvUserDto.IsFirstLoginInd = "Y";
            else
                mvUserDto.IsFirstLoginInd = "N";
            mvUserDto.UserStatusTs = tempMvUserDto.UserStatusTs;
            mvUserDto.UserPrefer = tempMvUserDto.UserPrefer;
            mvUserDto.DefaultPrinter = tempMvUserDto.DefaultPrinter;
            mvUserDto.AddrLine1 = tempMvUserDto.AddrLine1;
            mvUserDto.AddrLine2 = tempMvUserDto.AddrLine2;
            mvUserDto.AccountNo = StringUtil.ConvertToInt(model.AccountNbr);
            mvUserDto.Cnty = tempMvUserDto.Cnty;
            mvUserDto.MainframeUserId = string.Empty;            
            mvUserDto.UserLanguagePreference = model.UserLanguagePref;
            // The login attempt count is reset to 0 only for status "A"; for other statuses it
            // keeps the DTO's default value.
            if (mvUserDto.UserStatusInd.Equals("A"))
            {
                mvUserDto.LoginAttemptCount = 0;
            }
            mvUserDto.City = tempMvUserDto.City;
            mvUserDto.PostCd = tempMvUserDto.PostCd;
            // When the session user has a blank jurisdiction, the configured BaseJuris is used
            // instead.
            mvUserDto.Jur = StringUtil.isBlank(tempMvUserDto.Jur) ? Constants.UtilSettings.BaseJuris : tempMvUserDto.Jur;
            mvUserDto.OfficeId = tempMvUserDto.OfficeId;
            mvUserDto.UserExistsF = "N";
            return mvUserDto;
        }

        /// <summary>
        /// This method converts UI model class object CreateUserVM to MvUserRoleDtoList 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private List<MvUserRoleDto> convertToMvMobileUserRoleDtoList(WebSessionContext webContext, CreateUserVM model)
        {
            // Always returns a single role entry, whatever the model holds, so every mobile user
            // gets the same role.
            List<MvUserRoleDto> MvUserRoleDtoList = new List<MvUserRoleDto>();
            MvUserRoleDto tempMvuserRoleDto = new MvUserRoleDto();
            tempMvuserRoleDto.UserId = model.UserId;
            // The role id comes from a lookup by the name "DRIVER", so that role must exist; the
            // result is used without a null check.
            MvRoleDto mvRoleDto = _MvRoleQueryService.getMvRoleDtoByName("DRIVER");
            tempMvuserRoleDto.RoleId = mvRoleDto.RoleId;
            // The location comes from configuration and the office from the session, not from the
            // form, and the effective date is the current time.
            tempMvuserRoleDto.LocId = Constants.UtilSettings.WebUserLocation;
            tempMvuserRoleDto.OfficeId = webContext.OfficeId;
            tempMvuserRoleDto.CdEffDt = DateTime.Now;
            MvUserRoleDtoList.Add(tempMvuserRoleDto);

            return MvUserRoleDtoList;
        }
        /// <summary>
        /// This method converts UI model class object CreateUserVM to mvMobileUserSecurityDto .
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private MvUserSecurityDto convertToMvMobileUserSecurityDto(CreateUserVM model)
        {
            MvUserSecurityDto mvUserSecurityDto = new MvUserSecurityDto();
            mvUserSecurityDto.UserId = model.UserId;
            // The password is always saved empty here, for both create and update.
            mvUserSecurityDto.UserPassword = string.Empty; ;
            // On update the stored secret question and answer are carried over so the save does
            // not overwrite them. On create both are blanked. For UPDATE_PROFILE neither branch
            // runs, so both are left unset.
            if (StringUtil.equals(this.webContext.IrpFunction, "MBL_UPDATEUSER"))
            {
                MvUserSecurityDto tempMvUserSecurityDto = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(mvUserSecurityDto.UserId);
                mvUserSecurityDto.UserSecretAnswer = tempMvUserSecurityDto.UserSecretAnswer;
                mvUserSecurityDto.UserSecretQuestion = tempMvUserSecurityDto.UserSecretQuestion;

            }
            else if (StringUtil.equals(this.webContext.IrpFunction, "MBL_CREATEUSER"))
            {
                mvUserSecurityDto.UserSecretAnswer = string.Empty;
                mvUserSecurityDto.UserSecretQuestion = string.Empty;
            }
            mvUserSecurityDto.LastUpdTs = DateTime.Now;
            mvUserSecurityDto.PasswordEffTs = StringUtil.ConvertToDateTime(DateTime.Now);
            // With the identity server enabled, the expiry comes from the configured PasswordExpDt
            // string. Otherwise it is today at midnight plus EXTERNAL_USER_INTERVAL days, so an
            // interval of 90 expires 90 days after today's midnight.
            if (Constants.UtilSettings.IdentityServerEnabled)
            {
                DateTime utcPassExpDt = StringUtil.ConvertToDateTime(Constants.UtilSettings.PasswordExpDt);
                mvUserSecurityDto.PasswordExpDt = utcPassExpDt;
            }
            else
            {
                mvUserSecurityDto.PasswordExpDt = DateTime.Today.AddDays(Convert.ToDouble(Constants.UtilSettings.EXTERNAL_USER_INTERVAL)); ;
            }
            return mvUserSecurityDto;
        }







        /// <summary>
        /// This action method handles update User. It loads drop down with value and 
        /// check whether page is submitted to procced accordingly
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult HandleMobileUpdateUser(IFormCollection incommingFormCollection)
        {
            CreateUserVM model = new CreateUserVM();
            ActionResult result = null;
            // Unlike the create handler, ModelState is not cleared before binding, so the validity
            // checks in the Search and Select handlers see this binding's results.
            TryUpdateModelAsync(model).Wait();
            bindAllDropDowns(model, true);
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.SELECT:
                        result = UpdateMobileUser_Select(model);
                        break;
                    case Buttons.CANCEL:
                        result = UpdateMobileUser();
                        break;
                    case Buttons.QUIT:
                        result = Quit();
                        break;
                    case Buttons.SEARCH:
                        result = UpdateMobileUser_Search(model);
                        break;
                    // INQUIRE and any unmatched button leave result null.
                    case Buttons.INQUIRE:
                        break;
                }
            }
            else
            {
                result = UpdateMobileUser(model);
            }
            return result;
        }

        /// <summary>
        /// This action method load update User page for first time
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult UpdateMobileUser()
        {
            // Resets the page to an empty model, with cleared ModelState and fresh drop-downs,
            // which is how CANCEL returns to the empty search page.
            CreateUserVM model = new CreateUserVM();
            ModelState.Clear();
            bindAllDropDowns(model, true);
            return UpdateMobileUser(model);
        }

        /// <summary>
        /// This action method passed UI model class object and used it to create update user view
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult UpdateMobileUser(CreateUserVM model)
        {
            ActionResult ret = null;
           
                // A user editing their own profile skips the search page: their id is put in
                // TempData, which survives one redirect, and the request is sent to the CreateUser
                // page.
                if (webContext.IrpFunction == "UPDATE_PROFILE")
                {
                    TempData["UserId"] = webContext.UserId;
                    ret = RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.CreateUser.ToString() });
                }
                else
                {
                    // The grid stays hidden until a search succeeds.
                    model.isDisplayGrid = false;
                    ret = View(DisplayPage.UpdateMobileUser.ToString(), model);
                }
            return ret;
        }

        /// <summary>
        /// This method validates user input and loads searched users in grid.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult UpdateMobileUser_Search(CreateUserVM model)
        {
            AppErrors errors = new AppErrors();
            // When binding failed, the view is re-rendered without changing the grid flag or
            // adding messages.
            if (this.ModelState.IsValid)
            {
                // Only an account number that trims to exactly "0" is rejected, with GEN1225 and
                // the allowed range 1 to 999999999; blank or other values pass.
                if(( StringUtil.trimToEmpty(model.AccountNbr))=="0")
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblAccountNo, "1", "999999999" }));

                }
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    model.isDisplayGrid = true;
                }
                else
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
            }
            return View(DisplayPage.UpdateMobileUser.ToString(), model);
        }
        /// <summary>
        /// This method redirect to create user view after selecting a user from grid.
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult UpdateMobileUser_Select(CreateUserVM model)
        {
            ActionResult ret = null;
            // An invalid ModelState returns null here instead of a view.
            if (this.ModelState.IsValid)
            {
                // The grid argument is split on CmndStrSep and only its first segment, the user
                // id, is used. Example: with a separator "|", "ABC|X" yields "ABC".
                string argumentStr = model.grid_argument.Split(Constants.CmndStrSep)[0];
                // TempData carries the id across the redirect to the MobileCreateUser page.
                TempData["UserId"] = argumentStr;
                ret = RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.MobileCreateUser.ToString() });
            }
            return ret;
        }
        /// <summary>
        /// This method sends the invitation mail to the user.
        /// </summary>
        /// <param name="mvUserDto"></param>
        /// <returns></returns>
        private AppErrors SendInvitationMail(MvUserDto mvUserDto)
        {
            logger.info("Entering into SendInvitationMail");
            AppErrors errors = new AppErrors();
            try
            {
                // The template is the MobileInvitation letter with the arguments 1 and "E"; its
                // FileName is used below to build the template path.
                LetterTemplateDto letterTemplateDto1 = this._CorrespondenceQueryService.getLetterTemplateDto(Constants.NotificationType.MobileInvitation, 1, "E");
                EmailVo emailVoForRqstPw = new EmailVo();
                // Name and id are upper-cased for the mail body; a null name or id throws, and the
                // catch below turns that into ENTCLT21.
                emailVoForRqstPw.User = mvUserDto.UserName.ToUpper();
                emailVoForRqstPw.UserId = mvUserDto.UserId.ToUpper();
                // The business name shown in the mail comes from the client found by the user's
                // account number.
                EntClientDto entClientDto = this._entClientQueryService.getEntDetalsByCAN(Convert.ToInt32(mvUserDto.AccountNo));
                emailVoForRqstPw.ExtIntUserName = entClientDto.bussClient.getBusName();
                emailVoForRqstPw.Subject =AppResources.lblMBLMailSubInvitation;
                emailVoForRqstPw.ApplUrl = Constants.UtilSettings.RegistrationVerificationLink;
                string subject = Constants.NotificationType.MobileInvitation;

                string filepath = letterTemplateDto1.FileName;
                // The path is EmailTemplate, then the MobileInvitation type, then "/" and the file
                // name. Example: "Templates/", "Invite" and "a.html" give
                // "Templates/Invite/a.html".
                string tempPath = Constants.UtilSettings.EmailTemplate + Constants.NotificationType.MobileInvitation + "/" + filepath;
                MailSender mailSender = new MailSender("", mvUserDto.UserEmail, "", subject, tempPath, true, (IEmailVo)emailVoForRqstPw, "");
                bool blnIsTrue = mailSender.send();
                // A false return from send is treated like an exception and adds the same ENTCLT21
                // message.
                if (!blnIsTrue)
                {
                    logger.info("Mail not send");
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT21")));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred into SendInvitationMail(), Error Message:" + e.Message + "\n Exception Stack:" + e.StackTrace);
                errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT21")));
            }
            logger.info("Exiting from SendInvitationMail");
            return errors;
        }

        #region "Forgot Password"
        /// <summary>
        /// this action method handles forgot password page calling different actions methods depending on the action 
        /// buttons  clicked
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult HandleForgotPassword(IFormCollection incommingFormCollection)
        {
            ForgotPasswordVM model = new ForgotPasswordVM();
            ActionResult result = null;
            TryUpdateModelAsync(model).Wait();

            bindAllDropDowns(model);
            // The function code is reset to FORGET_PASSWORD on every request before dispatch,
            // whatever the session held.
            this.webContext.IrpFunction = "FORGET_PASSWORD";
            if (IsPostBack)
            {
                // Buttons other than PROCEED, CANCEL and QUIT leave result null.
                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED:
                        result = ForgotPassword_Proceed(model);
                        break;
                    case Buttons.CANCEL:
                        result = ForgotPassword(model);
                        break;
                    case Buttons.QUIT:
                        result = ForgotPassword_Quit();
                        break;
                }
            }
            else
            {
                result = ForgotPassword(model);
            }
            return result;
        }

        /// <summary>
        /// this action method renders the forgot password page
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult ForgotPassword(ForgotPasswordVM model)
        {
            // CANCEL discards the posted values: a new model, cleared ModelState and re-bound
            // questions give an empty form.
            if (model.form_button_Name == Buttons.CANCEL)
            {
                model = new ForgotPasswordVM();
                ModelState.Clear();
                bindAllDropDowns(model);
            }
            // UserId is marked required and DummyEmail disabled through the view model's property
            // lists.
            List<string> required = new List<string>();
            required.Add("UserId");
            TempData["UserCultureOnLoginpage"] = "EN";
            List<string> disabled = new List<string>();
            disabled.Add("DummyEmail");
            model.setDisableProp(disabled);
            model.setRequiredProps(required);
            // Queued session messages are moved into ModelState and then cleared, so each one
            // shows only once.
            _CoreUtil.setModelErrors(this.webContext.AppErrors.Get(), this.ModelState);
            this.webContext.AppErrors.Clear();
            return View(DisplayPage.ForgotPassword.ToString(), model);
        }

        /// <summary>
        /// this action method proceeds with the flow on clicking proceed button
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult ForgotPassword_Proceed(ForgotPasswordVM model)
        {
            // The default result re-renders the same page; only the question-and-answer path swaps
            // it for a redirect.
            AppErrors appErrors = new AppErrors();
            ActionResult result = View(DisplayPage.ForgotPassword.ToString(), model);
            if (this.ModelState.IsValid)
            { 
                // ModelState is cleared before the service validation, so the page only shows
                // messages from this flow.
                this.ModelState.Clear();
                ResetPasswordDto resetPasswordDto = convertToResetPasswordDto(model);
                // validateForgotPassword reports its problems by adding them to appErrors, and the
                // rest of the flow runs only when it added none.
                this._MvUserQueryService.validateForgotPassword(appErrors, resetPasswordDto); 
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    this.webContext.IrpFunction = "FORGET_PASSWORD";
                    webContext.UserId = model.UserId;
                    //getting userName to display on caravan page
                    MvUserDto mvUserDto = this._MvUserQueryService.getMvUserDto(model.UserId);
                    if (mvUserDto != null)
                    {
                        this.webContext.UserName = mvUserDto.UserName;
                    }

                    // When both a secret question and an answer are supplied, the flow goes to the
                    // CaravanReset page instead of e-mailing a new password.
                    if (StringUtil.isNotEmpty(model.SecretQuestion) && StringUtil.isNotEmpty(model.SecretAnwer))
                    {
                        result = this.RedirectToAction("ProcessRequest", "UserManagement", new { displayPage = DisplayPage.CaravanReset.ToString() });
                    }
                    else if (StringUtil.equalsIgnoreCase(mvUserDto.UserEmail, model.ConfirmEmail))
                    {
                        // When the stored e-mail equals the confirmation e-mail ignoring case, an
                        // 8-character random password is generated. If they differ, this method
                        // adds no message and the page re-renders.
                        string pwdString = Convert.ToString(this._entClientQueryService.getRandomPassword(8));
                        // The user is loaded again, and this second DTO is the one whose
                        // first-login flag and timestamp are saved.
                        MvUserDto userDtoForfgtUser = this._MvUserQueryService.getMvUserDto(model.UserId);
                        //set 'Y' to indicate reset password
                        if (!Constants.UtilSettings.IdentityServerEnabled)
                        {
                            // Without the identity server the user is flagged "Y" so the next
                            // login is treated as a first login; with it the flag is "N".
                            userDtoForfgtUser.IsFirstLoginInd = "Y";
                        }
                        else
                        {
                            userDtoForfgtUser.IsFirstLoginInd = "N";
                        }
                        userDtoForfgtUser.LastUpdTs = DateTime.Now;
                        this._MvUserCommandService.updateMvUserDto(userDtoForfgtUser);
                        // The security record is read through the DAO, not the query service, and
                        // is then overwritten with the new password and the reset flag "Y".
                        MvUserSecurityDto mvUserDtoForfgtUserSecurity = this._MvUserSecurityDao.getMvUserSecurityDtoByUserId(model.UserId);
                        mvUserDtoForfgtUserSecurity.UserId = model.UserId;
                        mvUserDtoForfgtUserSecurity.UserPassword = pwdString;
                        mvUserDtoForfgtUserSecurity.PasswordResetReqF = "Y";
                        mvUserDtoForfgtUserSecurity.CreateTs = DateTime.Now;
                        // With the identity server enabled, the expiry comes from configuration;
                        // otherwise the new password expires 48 hours from now.
                        if (Constants.UtilSettings.IdentityServerEnabled)
                        {                            
                            DateTime utcPassExpDt = StringUtil.ConvertToDateTime(Constants.UtilSettings.PasswordExpDt);
                            mvUserDtoForfgtUserSecurity.PasswordExpDt = utcPassExpDt;
                        }
                        else
                        {
                            mvUserDtoForfgtUserSecurity.PasswordExpDt = DateTime.Now.AddHours(48);
                        }
                        mvUserDtoForfgtUserSecurity.LastUpdTs = DateTime.Now;
                        // The reset itself runs through the command service, which is passed the
                        // user's type, and any errors it returns are added to appErrors.
                        appErrors.addAppErrors(this._MvUserCommandService.resetPWMvUserSecurityDto(mvUserDtoForfgtUserSecurity, userDtoForfgtUser.UserType, this.webContext.ToSessionContext()));
                        
                        string URLtoMt = "";
                        // User type "I" gets the notification application URL; every other type
                        // gets the external application URL.
                        URLtoMt = (mvUserDto.UserType == "I") ? utilSettings.AppUrlPathForEmailNotification : utilSettings.EntExternalApplicationUrl;
                        // The credentials mail is only sent when the reset produced no errors. It
                        // goes to the address typed as the confirmation e-mail, with the "ENT"
                        // application code and the customer template role.
                        if (Constants.AppUtil.extractErrors(appErrors) == null)
                        {
                            EmailVo emailVoForRqstPw = new EmailVo();
                            emailVoForRqstPw.UserId = model.UserId;
                            emailVoForRqstPw.Password = pwdString;
                            emailVoForRqstPw.FeedbackComment = string.Empty;
                            emailVoForRqstPw.IsForgetPassword = "Y";
                            emailVoForRqstPw.Subject = AppResources.lblCredentials;
                            emailVoForRqstPw.MtUrl = URLtoMt;
                            string role = EmailTemplateTxt.Customer;
                            appErrors.addAppErrors(this._CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string> { "" }, emailVoForRqstPw, model.ConfirmEmail, role, "Email"));
                        }
                        // Any message left after the reset and the mail is shown on the
                        // re-rendered page.
                        if (Constants.AppUtil.extractString(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        }
                    }
                }
                else
                {
                    // Validation failures go straight to ModelState and the original view is
                    // re-rendered.
                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
            }
            return result;
        }

        /// <summary>
        /// This method converts forgotpassworVM to ResetPasswordDto
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private ResetPasswordDto convertToResetPasswordDto(ForgotPasswordVM model)
        {
            ResetPasswordDto resetPasswordDto = new ResetPasswordDto();
            resetPasswordDto.UserId = model.UserId;
            resetPasswordDto.SecretQuestion = model.SecretQuestion;
            resetPasswordDto.SecretAnwer = model.SecretAnwer;
            resetPasswordDto.ConfirmEmail = model.ConfirmEmail;

            // ContactEmail is only filled when the user exists and the stored e-mail is not the
            // empty string; otherwise it keeps the DTO's default.
            MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(model.UserId);
            if (mvUserDto != null)
            {
                if (mvUserDto.UserEmail != string.Empty)
                {
                    resetPasswordDto.ContactEmail = mvUserDto.UserEmail;
                }
            }


            return resetPasswordDto;
        }

        /// <summary>
        /// Checks whether the password contains a numeric or special character
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        private bool isContainNumericOrSpecialCharacter(string password)
        {
            // Returns true at the first character that is not a letter and appears in the fixed
            // set of punctuation and digits. Example: "abc1" returns true at '1', "ab c" returns
            // false because a space is not in the set, and an empty string returns false.
            char[] unicode = password.ToCharArray();
            for (int i = 0; i < unicode.Count(); i++)
            {
                if (!char.IsLetter(unicode[i]))
                {
                    if ("!@%&+~?$#^*(){}[].-_1234567890".Contains(unicode[i]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// this action method redirects to to login page on clicking 
        /// quit button on forgot password page
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult ForgotPassword_Quit()
        {
            // Redirects to EntPath with its last 30 characters cut off, so EntPath must be at
            // least 30 characters long or Substring throws ArgumentOutOfRangeException.
            return this.Redirect(Constants.UtilSettings.EntPath.Substring(0, Constants.UtilSettings.EntPath.Length - 30));

        }

        /// <summary>
        /// this method  bind all the dropdowns on forgot password view page
        /// </summary>
        /// <param name="model"></param>
        private void bindAllDropDowns(ForgotPasswordVM model)
        {
            List<string> secretQuestionList = new List<string>();
            // The setting is split on commas without trimming, so "A, B" yields "A" and " B" as
            // two questions.
            secretQuestionList.AddRange((Constants.UtilSettings.SecretQuestions.Split(',')).ToList());
            model.SecretQuestionList = Constants.AppUtil.getSelectListItemsWithOutCode(secretQuestionList, true, "").ToSelectListItems();
        }
        #endregion
        /// <summary>
        /// this method returns the contact email based on user id
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public JsonResult ContactEmailLoad(string userId)
        {
            // Returns the stored e-mail in masked form as JSON, or an empty EmailAddress when the
            // user is not found or has an empty e-mail.
            MvUserDto mvUserdto = _MvUserQueryService.getMvUserDto(userId);
            string EmailAddress = string.Empty;
            if (mvUserdto != null)
            {
                if (mvUserdto.UserEmail != string.Empty)
                {
                    EmailAddress = Constants.AppUtil.GetMaskEmailAddress(mvUserdto.UserEmail);
                }
            }
            return Json(new { EmailAddress });
        }
    }
}
