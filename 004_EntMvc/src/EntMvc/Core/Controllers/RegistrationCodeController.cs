/*
 * Drives the page where a signed-in user enters an emailed registration code. A first non-postback
 * visit generates a code with an expiry, stores it for the session's user and emails it. A
 * postback is routed by the pressed button to verify, refresh, resend or quit. Verify compares the
 * typed value with the stored code, checks the expiry, records the sign-on and hands off to the
 * disclaimer or password flow. A wrong code can count toward a lockout. Every path but quit
 * re-renders the same view, with messages written into ModelState.
 */
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Account;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

using GenServiceLayer.Standard.Service.IQuery;

namespace EntMvc.Core.Controllers
{
    public class RegistrationCodeController : BaseController
    {
		private readonly IMvUserSecurityQueryService _IMvUserSecurityQueryService;
		private readonly GeneralController _GeneralController;
		private readonly IdentityController _identityController;
		private readonly WebSessionContext _WebSessionContext;
		private readonly ICoreUtil _ICoreUtil;
		private readonly IUtilSettings _IUtilSettings;
		private readonly ICorrespondenceCommandService _ICorrespondenceCommandService;
		private readonly IMvUserCommandService _IMvUserCommandService;
		private readonly IMvUserQueryService _IMvUserQueryService;
		
        public static string ControllerName
        {
            get { return "RegistrationCode"; }
        }

		public RegistrationCodeController(IMvUserSecurityQueryService iMvUserSecurityQueryService, GeneralController generalController,
									IdentityController identityController, IHttpContextAccessor httpContextAccessor,
									ICoreUtil iCoreUtil, IUtilSettings iUtilSettings, ICorrespondenceCommandService iCorrespondenceCommandService,
									IMvUserCommandService iMvUserCommandService, IMvUserQueryService iMvUserQueryService) : base()
        {
			_IMvUserSecurityQueryService = iMvUserSecurityQueryService;
			_GeneralController = generalController;
			_identityController = identityController;
			// The session context is captured once, at construction. This requires an HttpContext
			// with session state when the controller is built, and every action then reads and
			// writes this same object.
			_WebSessionContext = httpContextAccessor.HttpContext.Session.GetSessionContext();
			_ICoreUtil = iCoreUtil;
			_IUtilSettings = iUtilSettings;
			_ICorrespondenceCommandService = iCorrespondenceCommandService;
			_IMvUserCommandService = iMvUserCommandService;
			_IMvUserQueryService = iMvUserQueryService;
        }

        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult result;
            // Both page names lead to the same handler. Any other page yields null.
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.REGISTRATIONCODEINPUT:   // the name IdentityController's sign-ins send the user to
                case ControllerConstants.DisplayPage.RegistrationCode:
                    result = RegistrationCode(incommingFormCollection);
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

		//Control Method to process the incoming request
        private ActionResult RegistrationCode(IFormCollection incommingFormCollection)
        {
			RegistrationCodeModel viewModel = new RegistrationCodeModel();
			ActionResult actionResult = null;

			// Binds the posted form into the model by blocking on the async binder. The bound
			// form_button_Name selects the action. CommandName_None or an unlisted name leaves
			// actionResult null, and null is returned.
			TryUpdateModelAsync<RegistrationCodeModel>(viewModel).GetAwaiter().GetResult();
			if (IsPostBack)
			{
				switch (viewModel.form_button_Name)
				{
					case Buttons.CommandName_None:
						break;
					case Buttons.CommandName_OK:
						actionResult = RegistrationCode_Proceed(viewModel);
						break;
					case Buttons.CommandName_Refresh:
						actionResult = RegistrationCode_Refresh(viewModel);
						break;
					case Buttons.CommandName_Resend:
						actionResult = RegistrationCode_Resend(viewModel);
						break;
					case Buttons.CommandName_Quit:
						actionResult = RegistrationCode_Quit();
						break;
				}
			}
			else
			{
				actionResult = RegistrationCodeSearch(viewModel);
			}
            
            return actionResult;
        }

		//Load RegistrationCode page
		private ActionResult RegistrationCodeSearch(RegistrationCodeModel model)
		{
			AppErrors appErrors = new AppErrors();
			// A fresh code and its expiry are computed on every search load. The expiry uses local
			// time, matching the DateTime.Now comparison in RegistrationCode_Proceed.
			string registrationCode = Constants.AppUtil.saltingRegCode();
			DateTime RegTimeOut = DateTime.Now.AddMinutes(Constants.UtilSettings.RegistrationCodeTimeout);
			string webSessionGUID = _WebSessionContext.SessionGUID;

			// Nulling SessionGUID at the end of this method means only the first load in a session
			// stores and emails a code. Later non-postback loads skip this block and just show the
			// messages.
			if (webSessionGUID != null)
			{
				_IMvUserCommandService.updateRegistrationCode(_WebSessionContext.UserId, registrationCode, RegTimeOut);
				MvUserDto mvUserDto = _IMvUserQueryService.getMvUserDto(_WebSessionContext.UserId);

				EmailVo emailVo = new EmailVo();
				// Only the text before the first ':' is emailed. RegistrationCode_Proceed compares
				// against the same prefix: a stored value of "A:B" is sent and checked as "A". A
				// value with no colon is used whole.
				emailVo.SsoRegistrationCode = registrationCode.Split(":")[0];
				emailVo.RegCodeTimeOutMinutes = Constants.UtilSettings.RegistrationCodeTimeout;
				emailVo.Logo = Convert.ToBase64String(System.IO.File.ReadAllBytes(Constants.AppUtil.getPhysicalPath("~/wwwroot/Content/themes/DefaultTheme/images/Demo_Login.png")));
				string emailTemplate = EmailTemplateTxt.SSORegistrationCode;

				appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN14"));
				// Errors from the send call are passed through ConvertToMaskedEmailAddr, so any
				// message quoting the address shows it masked.
				appErrors.addAppErrors(this.ConvertToMaskedEmailAddr(_ICorrespondenceCommandService.sendEmailForAllApp(_WebSessionContext.ToSessionContext(), "ENT", new List<string> { "" }, emailVo, mvUserDto.UserEmail, emailTemplate, "Email", null), mvUserDto.UserEmail));
			}
			
			// This message is added whether or not a code was sent.
			appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN20"));
			_ICoreUtil.setModelErrors(appErrors, ModelState);
			_WebSessionContext.SessionGUID = null;
			return View(ControllerConstants.DisplayPage.RegistrationCode.ToString(), model);
		}

		//Perform Validation & Proceed to next if no error
		private ActionResult RegistrationCode_Proceed(RegistrationCodeModel model)
		{
            AppErrors appErrors = new AppErrors();
            string userCode = string.Empty;
            string SessioGUID = string.Empty;
            string idcardmasked = string.Empty;

            SessionContext sessionContext = _WebSessionContext.ToSessionContext();

            List<string> properties = new List<string>();
            properties.Add("RegistrationCode");
            // Marks RegistrationCode as required on the model before validation.
            model.setRequiredProps(properties);
			MvUserSecurityDto mvUserSecurityDto = _IMvUserSecurityQueryService.getMvUserSecurityDtoByUserId(_WebSessionContext.UserId);
            // The stored code is reduced to its part before the first ':' so it matches what was
            // emailed.
            userCode = mvUserSecurityDto.SsoRegistrationCode.Split(":")[0];
            SessioGUID = sessionContext.SsoOid;
            // The flag passed to updateSsoOid depends only on sessionContext.IsInternal.
            idcardmasked = sessionContext.IsInternal ? "AZ" : "PU"; 


            if(StringUtil.isBlank(model.RegistrationCode))
			{
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lbSSOlRegistrationCodeNotification }));
            }
            else
            {
                // An exact match still fails when the expiry is unset (DateTime.MinValue) or not
                // strictly after now. That case adds ENTLGN11 and does not count as a failed
                // attempt.
                if (StringUtil.equals(model.RegistrationCode, userCode))
                {
                    DateTime regCodeExpiryDT = mvUserSecurityDto.SsoRegistrationExpiry;
                    DateTime currentDT = DateTime.Now;
                    if (regCodeExpiryDT != DateTime.MinValue && regCodeExpiryDT > currentDT)
                    {
                        _IMvUserSecurityQueryService.updateSsoOid(sessionContext.UserId, SessioGUID, idcardmasked);

                        // If AuthorizeUser returns false, no redirect happens and the page
                        // re-renders with whatever errors have been collected.
                        if (_identityController.AuthorizeUser(sessionContext.UserId))
                        {
                            // When the disclaimer page is skipped, or the user is internal, the
                            // flow continues as if the disclaimer was accepted. External users
                            // otherwise go to the password confirmation page.
                            if (Constants.IsSkipDisclaimerPage)
                            {
                                return _GeneralController.Disclaimer_Agree(model);
                            }
                            else
                            {
                                if (sessionContext.IsInternal)
                                {
                                    return _GeneralController.Disclaimer_Agree(model);
                                }
                                else
                                {
                                    return RedirectToAction("ProcessRequest", "General", new { displayPage = ControllerConstants.DisplayPage.Password_ConfirmPassword });
                                }
                            }
                        }
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN11"));
                    }
                }
                else
                {
                    MvUserDto midifyMvUserDto = _IMvUserQueryService.getMvUserDto(sessionContext.UserId);
                    // Both variables refer to the same object, so the increment below changes the
                    // fetched DTO in place before it is saved.
                    MvUserDto currentMvUserDto  = midifyMvUserDto;
                    // Attempts are counted only when LoginAttemptFail is "Y". Otherwise a wrong
                    // code produces no message from this branch.
                    if (_IUtilSettings.LoginAttemptFail.Equals("Y"))
                    {
                        currentMvUserDto.LoginAttemptCount = midifyMvUserDto.LoginAttemptCount + 1;
                        // With LoginAttemptCount "3" and a stored count of 1, the count becomes 2
                        // and ENTLGN04 is given 3-2=1. From a stored count of 2 it becomes 3,
                        // which reaches the limit, so the status is set to "I" and ENTLGN21 is
                        // added.
                        if (currentMvUserDto.LoginAttemptCount >= StringUtil.ConvertToInt(_IUtilSettings.LoginAttemptCount))
                        {
                            currentMvUserDto.UserStatusInd = "I";
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN21"));
                        }
                        else 
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN10"));
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN04", new string[] { (StringUtil.ConvertToInt(_IUtilSettings.LoginAttemptCount) - currentMvUserDto.LoginAttemptCount).ToString() }));
                        }

                        // The new count, and the status when it changed, are persisted on every
                        // counted failure.
                        _IMvUserQueryService.updateMvUserDto(currentMvUserDto);
                    }
                }
            }
            // Errors left in the session by other steps, such as the authorization call, are
            // merged into this page's messages. The session list is then cleared so they are shown
            // only once.
            string errorCheck = Constants.AppUtil.extractStringWithComma(_WebSessionContext.AppErrors.Get());
            if (errorCheck != null)
			{
                appErrors.addAppErrors(_WebSessionContext.AppErrors.Get());
                _WebSessionContext.AppErrors.Clear();
            }

            _ICoreUtil.setModelErrors(appErrors, ModelState);
			return View(ControllerConstants.DisplayPage.RegistrationCode.ToString(), model);
        }

		//Clear the error and Input Fields   
		private ActionResult RegistrationCode_Refresh(RegistrationCodeModel model)
		{
			// Clearing ModelState makes the view render the emptied RegistrationCode rather than
			// the posted value, and drops earlier validation messages.
			ModelState.Clear();
			model.RegistrationCode = string.Empty;
			List<string> properties = new List<string>();
			properties.Add("RegistrationCode");
			model.setRequiredProps(properties);
			AppErrors appErrors = new AppErrors();
			appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN14"));
			_ICoreUtil.setModelErrors(appErrors, ModelState);
			return View(ControllerConstants.DisplayPage.RegistrationCode.ToString(), model);
		}

		//Resend for New RegistrationCode   
		private ActionResult RegistrationCode_Resend(RegistrationCodeModel model)
		{
			AppErrors appErrors = new AppErrors();
			EmailVo emailVo = new EmailVo();
			MvUserDto mvUserDto = _IMvUserQueryService.getMvUserDto(_WebSessionContext.UserId);
			// Resend overwrites the stored code and expiry, so a previously emailed code no longer
			// matches in RegistrationCode_Proceed. Unlike RegistrationCodeSearch, this does not
			// depend on SessionGUID.
			string registrationCode = Constants.AppUtil.saltingRegCode();
			DateTime RegTimeOut = DateTime.Now.AddMinutes(Constants.UtilSettings.RegistrationCodeTimeout);

			_IMvUserCommandService.updateRegistrationCode(_WebSessionContext.UserId, registrationCode, RegTimeOut);

			emailVo.SsoRegistrationCode = registrationCode.Split(":")[0];
			emailVo.RegCodeTimeOutMinutes = Constants.UtilSettings.RegistrationCodeTimeout;
			emailVo.Logo = Convert.ToBase64String(System.IO.File.ReadAllBytes(Constants.AppUtil.getPhysicalPath("~/wwwroot/Content/themes/DefaultTheme/images/Demo_Login.png")));
			string emailTemplate = EmailTemplateTxt.SSORegistrationCode;

			// The send errors are added before ENTLGN14, the reverse of the order used when the
			// page is first loaded.
			appErrors.addAppErrors(this.ConvertToMaskedEmailAddr(_ICorrespondenceCommandService.sendEmailForAllApp(_WebSessionContext.ToSessionContext(), "ENT", new List<string> { "" }, emailVo, mvUserDto.UserEmail, emailTemplate, "Email", null), mvUserDto.UserEmail));
			appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN14"));


			_ICoreUtil.setModelErrors(appErrors, ModelState);
			return View(ControllerConstants.DisplayPage.RegistrationCode.ToString(), model);
		}

		//Return to Login Page
		private ActionResult RegistrationCode_Quit()
        {
            // Leaves this flow by redirecting to the login page through LoginController's
            // ProcessRequest.
            ActionResult result = RedirectToAction("ProcessRequest", LoginController.ControllerName, new { displayPage = ControllerConstants.DisplayPage.Login_Login });
            return result;
        }

		//Mask email address before returning it to the user.
		private AppErrors ConvertToMaskedEmailAddr(AppErrors errors, String emailAddr)
		{
			AppErrors newErrors = new AppErrors();
			string pattern = @"(?<=[\w]{1})[\w\-._\+%]*(?=[\w]{1}@)";
			foreach (AppError error in errors.IrpError)
			{
				string maskedEmailAddr = System.Text.RegularExpressions.Regex.Replace(emailAddr, pattern, m => new string('*', m.Length));
				// Only GEN1329 and GEN4138 messages are rebuilt with the lower-cased masked
				// address. Every other error is copied through as is, and the original order is
				// kept.
				if (error.Message.Contains(ErrorMessages.GEN1329))
				{
					newErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1329, new string[] { "Email", maskedEmailAddr.ToLower() }));
				}
				else if (error.Message.Contains("GEN4138"))
				{
					newErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4138", new string[] { maskedEmailAddr.ToLower() }));
				}
				else
				{
					newErrors.addAppError(error);
				}
			}

			return newErrors;
		}

		private static AppLogger logger = new AppLogger(typeof(RegistrationCodeController));
	}
}
