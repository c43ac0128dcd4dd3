/*
 * Handles the create-user, update-user, reset-password and role-assignment screens of the user
 * management controller. Each Handle* entry point binds the posted form into a view model, fills
 * its dropdowns, and then either renders the first view or routes to a button handler chosen by
 * form_button_Name. On Proceed, the view model is turned into user, role and security DTOs plus a
 * comment list, which go to the user command service for an insert or an update. The current
 * function in webContext picks the path. Result messages are queued in webContext.AppErrors, and
 * UpdateUser later copies them into ModelState and clears them.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Models.UserManagement;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace EntMvc.Core.Controllers
{
    public partial class UserManagementController : BaseController
    {
        #region Private Methods
        /// <summary>
        /// The method is used to validate if USER ID entered by user is valid for particular User Type selected
        /// Constraints :-
        /// 1. Internal User Id can not contain hypen " - "
        /// </summary>
        /// <param name="userType">Type of user</param>
        /// <param name="userId">User ID</param>
        /// <returns>AppErrors AppErrors Instance</returns>
        private AppErrors validateForUserId(string userType, string userId)
        {
            // Errors are collected, not thrown; an empty AppErrors means the id passed these
            // checks.
            AppErrors appErrors = new AppErrors();


            // The id rules below only run when the user type's authentication is not anonymous.
            if (Constants.AppUtil.getAuthenticationbyUserType(userType) != Constants.Anonymous)
            {
                // Internal users ("I") are only checked for a hyphen; the length limits in the
                // else branch never apply to them.
                if (StringUtil.equalsIgnoreCase(userType, "I"))
                {
                    if (userId.Contains("-"))
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT254"), AppResources.lblUserId, "10"));
                    }
                }
                else if (StringUtil.isNotBlank(userId))
                {
                    // The trimmed length must lie within the configured range, both ends
                    // inclusive. If the limits were 6 and 12, a trimmed id of 5 or 13 characters
                    // adds an error and 6 to 12 passes. A blank id skips this check.
                    if (userId.Trim().Length > Constants.UtilSettings.MaxUserIdLength || userId.Trim().Length < Constants.UtilSettings.MinUserIdLength)
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT208"), AppResources.lblUserId, "between " + Constants.UtilSettings.MinUserIdLength + " to " + Constants.UtilSettings.MaxUserIdLength));

                }
            }
            if (StringUtil.equalsIgnoreCase(userType, Constants.AppUtil.ExternalUser))
            {

                bool validAlphaNumeric = true;

                string alphanum;
              
                if (userId.Trim().Length < 2 || !userId.Trim().Substring(0, 2).All(Char.IsLetter))
                {
                    validAlphaNumeric = false;
                }
                alphanum = userId.Length >= 2 ? userId.Substring(2) : string.Empty;
                int alphanumlen = alphanum.Trim().Length;
                int count = alphanum.Count(Char.IsLetter);
                if (count > 1)
                {
                    validAlphaNumeric = false;
                }

                if ((count > 0 && !(alphanum.Substring(alphanumlen - 1)).All(Char.IsLetter)))
                {
                    validAlphaNumeric = false;
                }


                if (!validAlphaNumeric && !(StringUtil.equalsIgnoreCase(Constants.UtilSettings.AuthenticationForExternalUser, Constants.Anonymous)))
                {
                }

            }


            // Callers decide what to do with the collected errors; this method never blocks the
            // request itself.
            return appErrors;
        }
        #endregion Private Methods

        #region Controller Methods
        /// <summary>
        /// Validates a role row before it is added on the client and returns JSON rather than a
        /// view. When the row is valid, the role name and description are resolved from the stored
        /// role by its id.
        /// </summary>
        public ActionResult btnAddRole_Click(string RoleId, string RoleName, string SrvcLocation, string SrvcLocationName)
        {
            AppErrors appErrors = new AppErrors ();
            string RoleDescription = string.Empty;
            // RoleId and SrvcLocation are both required, and both checks run so that every missing
            // field is reported at once.
            if (StringUtil.isBlank(RoleId))
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT101"), AppResources.lblRoleId));
            }
            if (StringUtil.isBlank(SrvcLocation))
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT101"), AppResources.lblWorkLocation));
            }
            // A role listed in the comma-separated service provider or web user role settings may
            // only be given at the web user location. For example, a web user role paired with any
            // other location adds the mismatch error, which names both the location and the role.
            if (!StringUtil.equalsIgnoreCase(SrvcLocation, Constants.UtilSettings.WebUserLocation) && (StringUtil.equalsIgnoreCaseOr(RoleName, Constants.UtilSettings.ServiceProviderRole.Split(',')) || StringUtil.equalsIgnoreCaseOr(RoleName, Constants.UtilSettings.WebUserRole.Split(','))))
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT172"), SrvcLocationName, RoleName));
            }
            // A null result from extractErrors means nothing was added above, so RoleId is known
            // to be non-blank before Convert.ToInt32 runs.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                MvRoleDto mvRoleDto = _MvRoleQueryService.getMvRoleDto(Convert.ToInt32(RoleId));
                // The posted RoleName is replaced by the stored name, so the client always shows
                // the name held for that id.
                RoleName = mvRoleDto.RoleName;
                RoleDescription = mvRoleDto.RoleDesc;
            }
            else
            {
                // On failure the errors also go into ModelState, and the JSON keeps the posted
                // RoleName with an empty description.
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            // The errors are flattened to a string with extractString so the client script can
            // show them beside the role name and description.
            return Json(new { RoleName, RoleDescription, appErrors = Constants.AppUtil.extractString(appErrors) });

        }

        #region CreateUser
        [NonAction]
        private void BindCommentGrid(CreateUserVM model)
        {
        }
        public ActionResult HandleCreateUserView(IFormCollection incommingFormCollection)
        {
            CreateUserVM model = new CreateUserVM();
            ActionResult urlToRedirectTo = null;

            // Binds the posted form into the new model, waiting synchronously on the async binder
            // so the model is filled before the dropdowns are bound.
            TryUpdateModelAsync<CreateUserVM>(model).Wait();
            bindAllDropDowns(model);
            if (IsPostBack)
            {
                // Only the first two addresses have their zip codes converted to the database
                // format; any further addresses are left as posted.
                if (model.Addressess.Count > 0)
                {
                    if (model.Addressess[0].Zip != null)
                    {
                        model.Addressess[0].Zip = Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[0].Zip);
                    }
                    if (model.Addressess.Count > 1)
                    {
                        if (model.Addressess[1].Zip != null)
                        {
                            model.Addressess[1].Zip = Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[1].Zip);
                        }
                    }
                }
                // A button value that matches neither case leaves urlToRedirectTo null, and null
                // is returned.
                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED: urlToRedirectTo = CreateUserView_Proceed_Click(model); break;
                    case Buttons.BACK: urlToRedirectTo = CreateUserView_Back_Click(model); break;
                }
            }
            else
            {
                // On the first request the confirmation view is rendered with the freshly bound
                // model.
                urlToRedirectTo = CreateUserView(model);
            }

            return urlToRedirectTo;
        }
        public ActionResult CreateUserView(CreateUserVM model)
        {
            // Renders the confirmation view by its display page name, without running validation.
            return View(ControllerConstants.DisplayPage.CreateUserView.ToString(), model);
        }

        public ActionResult CreateUserView_Back_Click(CreateUserVM model)
        {
            // ModelState is cleared so the edit screen shows the model's values rather than stale
            // posted values or errors.
            ModelState.Clear();
            return View(ControllerConstants.DisplayPage.CreateUserScreen.ToString(), model);
        }
        /// <summary>
        /// This method is be called if 'Proceed' button is pressed 
        /// This would create the user with the alloted role assigned to it
        /// </summary>
        /// <param name="model"></param>
        /// <returns> ActionResult</returns>
        public ActionResult CreateUserView_Proceed_Click(CreateUserVM model)
        {
            List<CommentDtoVO> comments = new List<CommentDtoVO>();
            // For a profile update the model is rebuilt first, so the DTOs below are built from
            // the rebuilt model rather than the posted one.
            if (webContext.IrpFunction == Constants.Function.UPDATE_PROFILE)
            {
                model = setDataInModelForProfileFunction(model);
            }
            MvUserDto dto = convertToMvUserDto(model);
            List<MvUserRoleDto> mvUserRoleDtoList = convertToMvUserRoleDtoList(model);
            MvUserSecurityDto mvUserSecurityDto = convertToMvUserSecurityDto(model);
            // A missing comments view model or list gives an empty comment list, never null.
            if (model.commentsVM1 == null || model.commentsVM1.CommentList == null)
            {
                comments = new List<CommentDtoVO>();
            }
            else
            {
                comments = getCommentList(model.commentsVM1.CommentList);
            }
            // Create path: the service reports problems through appErrors and sets
            // isPasswordExpired through its out parameter.
            if (webContext.IrpFunction.Equals(Constants.Function.CREATE_USER))
            {
                AppErrors appErrors = webContext.AppErrors.Get();
                bool isPasswordExpired;
                // The overload that takes comments is only used when at least one comment survived
                // getCommentList.
                if (comments.Count > 0)
                    _MvUserCommandService.insertUserDetails(webContext.ToSessionContext(), dto, mvUserRoleDtoList, mvUserSecurityDto, out isPasswordExpired, comments, appErrors);
                else
                    _MvUserCommandService.insertUserDetails(webContext.ToSessionContext(), dto, mvUserRoleDtoList, mvUserSecurityDto, out isPasswordExpired, appErrors);
                // Errors and messages from the service are copied into the shared webContext store
                // only when there is something to copy.
                if (StringUtil.IsNotNull(Constants.AppUtil.extractErrors(appErrors)) || StringUtil.IsNotNull(Constants.AppUtil.extractMessages(appErrors)))
                {
                    webContext.AppErrors.AddAppErrors(appErrors);
                }
                // A success message naming the user is always added afterwards; isPasswordExpired
                // decides which of the two messages is used.
                if (isPasswordExpired)
                {
                    webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT3", AppResources.lblUser, model.UserId));
                }
                else
                {
                    webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT150", AppResources.lblUser, model.UserId));
                }
            }
            else if (webContext.IrpFunction.Equals(Constants.Function.UPDATE_USER) || webContext.IrpFunction.Equals(Constants.Function.UPDATE_PROFILE))
            {
                /*practice the image delete if the image is changed while update user*/
                if (!string.IsNullOrEmpty(model.ProfileImageWebCamVM.ImageFilePath) && model.ProfileImageWebCamVM.isImageUpdated)
                {
                    // The stored image file is deleted only when a path exists and the webcam view
                    // model marks the image as changed.
                    DeleteImageFilefromPath(model);
                }

                // Update and profile-update share this call. The service writes its errors
                // straight into the webContext store.
                _MvUserCommandService.updateUserDetails(dto, mvUserRoleDtoList, mvUserSecurityDto, comments, webContext.AppErrors.Get(), webContext.ToSessionContext());
                // An inactive status picks a different confirmation message; every other status
                // gets the same one.
                if (StringUtil.equalsIgnoreCase(model.Status, Constants.Inactive))
                    webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT241", model.UserId));
                else
                    webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT240", model.UserId));
            }
            // After an admin update the search screen is shown again; create and profile update
            // both end in Quit().
            if (webContext.IrpFunction == Constants.Function.UPDATE_USER)
            {
                return UpdateUser();
            }
            else
            {
                return Quit();
            }
        }

        /// <summary>
        /// The method is used to set the data from session to ViewModel to get the data of Jurisdiction, City and counties
        /// besed on the city and county id passed in session 
        /// </summary>
        /// <param name="model"></param>
        /// <returns>CreateUserVM ViewModel with the data</returns>
        private CreateUserVM setDataInModelForProfileFunction(CreateUserVM model)
        {
            // Builds a new model with one empty address so fillMainPnl and bindAllDropDowns have
            // an address to fill.
            CreateUserVM vm = new CreateUserVM();

            vm.Addressess = new List<AddressVM>();
            vm.Addressess.Add(new AddressVM());

            // UserId and the image model are copied before fillMainPnl runs, which lets that call
            // use them to load the stored data.
            vm.UserId = model.UserId;
            vm.ProfileImageWebCamVM = model.ProfileImageWebCamVM;

            fillMainPnl(vm);
            bindAllDropDowns(vm);

            // Only these user-editable fields are copied back from the posted model; all others
            // keep the values set by fillMainPnl and bindAllDropDowns. The posted address list
            // replaces the placeholder one.
            vm.UserName = model.UserName;
            vm.EmailAddress = model.EmailAddress;
            vm.UserPreference = model.UserPreference;
            vm.UserLanguagePref = model.UserLanguagePref;
            vm.Addressess = model.Addressess;
            vm.MainframeUserId = model.MainframeUserId;
            vm.RequiredProps = model.RequiredProps;
            vm.DisableProp = model.DisableProp;
            model = vm;
            return model;
        }
        /// <summary>
        /// The method is used to compose the entity dto from view model which is to be used
        /// </summary>
        /// <param name="model"></param>
        /// <returns>MvUserDto dto</returns>
        private MvUserDto convertToMvUserDto(CreateUserVM model)
        {
            // Maps the view model onto the user DTO. Addressess must contain at least one entry,
            // because only index 0 is read.
            MvUserDto dto = new MvUserDto();
            dto.UserId = model.UserId;
            dto.UserName = model.UserName;
            dto.UserStatusInd = model.Status;
            // The status timestamp is set to the current local time on every save, whether or not
            // the status changed.
            dto.UserStatusTs = DateTime.Now;
            dto.UserBeginDt = StringUtil.ConvertToDateTime(model.StartDate);
            dto.UserEndDt = StringUtil.ConvertToDateTime(model.EndDate);
            dto.UserPrefer = model.UserPreference;
            dto.UserEmail = model.EmailAddress.Trim();
            dto.UserType = model.UserType;
            // First-login is "Y" only when all three hold: the user is external, external
            // authentication is set to temporary, and the identity server is disabled. Any other
            // combination gives "N".
            if (StringUtil.equalsIgnoreCase(dto.UserType, Constants.AppUtil.ExternalUser) && StringUtil.equalsIgnoreCase(Constants.UtilSettings.AuthenticationForExternalUser, Constants.Temporary) && !Constants.UtilSettings.IdentityServerEnabled)
                dto.IsFirstLoginInd = ControllerConstants.YesInd;
            else
                dto.IsFirstLoginInd = ControllerConstants.NoInd;
            dto.DefaultPrinter = model.DefaultPrinter;
            dto.AddrLine1 = model.Addressess[0].AddrLine1;
            dto.AddrLine2 = model.Addressess[0].AddrLine2;
            // An empty or null account number is stored as 0, and any other value is parsed as an
            // int.
            dto.AccountNo = (model.AccountNbr == string.Empty || model.AccountNbr == null) ? 0 : Convert.ToInt32(model.AccountNbr);
            dto.Cnty = model.Addressess[0].County;
            dto.Country = model.Addressess[0].Country;
            // A null mainframe id is stored as an empty string.
            dto.MainframeUserId = model.MainframeUserId == null ? string.Empty : model.MainframeUserId;
            // added to save preferred language of user
            dto.UserLanguagePreference = model.UserLanguagePref;

            // LoginAttemptCount is only set when the status is active; for other statuses it keeps
            // the DTO's default.
            if (dto.UserStatusInd.Equals(ControllerConstants.ACTIVE))
            {
                dto.LoginAttemptCount = 0;
            }

            dto.Jur = model.Addressess[0].Jur;
            dto.City = model.Addressess[0].City;
            dto.PostCd = model.Addressess[0].Zip;
            List<Role> roles = model.RoleList;
            // Each iteration overwrites OfficeId, so the last role's location wins. With an empty
            // RoleList, OfficeId keeps its default.
            foreach (Role role in roles)
            {
                dto.OfficeId = role.LocationId;
            }
            dto.UserExistsF = ControllerConstants.NO_INDICATOR;
            dto.PermitIssue = model.LocationId;
            dto.DefaultLocation = model.DefaultLocationId;
            // A blank badge number is stored as "0".
            dto.ReportingServiceId = StringUtil.isBlank(model.BadgeNbr) ? "0" : model.BadgeNbr;

            string userProfileImage = string.Empty;

            //Fetch the image from Webcam only if the file path is not null
            if (!string.IsNullOrEmpty(model.ProfileImageWebCamVM.ImageFilePath))
            {
                //split the path to get the file name that is saved in database
                userProfileImage = _ServiceUtil.getCelticDecrypted(model.ProfileImageWebCamVM.ImageFilePath).Split("UserProfilePhotoTempFiles\\")[1];

            }

            // The stored image name is the part of the decrypted path after the
            // "UserProfilePhotoTempFiles\" segment. When there is no path, the name is an empty
            // string.
            dto.User_Profile_Image = userProfileImage;

            return dto;
        }

        /// <summary>
        /// The method is used to compose the entity Dto's from view model which is to be used pass the data to view
        /// </summary>
        /// <param name="model"></param>
        /// <returns>List<MvUserRoleDto> dto</returns>
        private List<MvUserRoleDto> convertToMvUserRoleDtoList(CreateUserVM model)
        {
            // Creates one role DTO per role row, each stamped with the current time as its
            // effective date.
            List<Role> roles = model.RoleList;
            List<MvUserRoleDto> mvUserRoleDtoList = new List<MvUserRoleDto>();
            foreach (Role role in roles)
            {
                MvUserRoleDto mvUserRoleDto = new MvUserRoleDto();
                mvUserRoleDto.UserId = model.UserId;
                // RoleId is a string in the view model and is converted to int here.
                mvUserRoleDto.RoleId = StringUtil.ConvertToInt(role.RoleId);
                mvUserRoleDto.LocId = role.LocationId;
                mvUserRoleDto.CdEffDt = DateTime.Now;
                mvUserRoleDtoList.Add(mvUserRoleDto);
            }
            return mvUserRoleDtoList;
        }
        /// <summary>
        /// The method is used to compose the Dto's from view model which is to be used pass to the commandLayer
        /// </summary>
        /// <param name="model"></param>
        /// <returns>MvUserSecurityDto Dto</returns>
        /// 
        private MvUserSecurityDto convertToMvUserSecurityDto(CreateUserVM model)
        {
            // Builds the security record with the password expiry date, the trimmed secret
            // question and answer, and the password as posted.
            MvUserSecurityDto dto = new MvUserSecurityDto();
            double interval = 0;
            dto.UserId = model.UserId;
            dto.PasswordEffTs = StringUtil.ConvertToDateTime(DateTime.Now);
            // With the identity server enabled, the expiry comes from a fixed configured date
            // instead of a per-user-type interval.
            if (Constants.UtilSettings.IdentityServerEnabled)
            {
                DateTime pwdExpdDt = StringUtil.ConvertToDateTime(Constants.UtilSettings.PasswordExpDt);
                dto.PasswordExpDt = pwdExpdDt;
            }
            else
            {
                // Internal users use the internal interval setting, and every other user type uses
                // the external one.
                if (StringUtil.equalsIgnoreCase(model.UserType, ControllerConstants.INTERNAL_USER))
                    interval = Convert.ToDouble(Constants.UtilSettings.INTERNAL_USER_INTERVAL);
                else
                    interval = Convert.ToDouble(Constants.UtilSettings.EXTERNAL_USER_INTERVAL);
                //subtracting 1 to exclude today's date from count since auto expire batch would only start expiring user
                //from next working day
                interval--;
                // For example, an interval setting of 90 becomes 89, so the expiry date is today
                // plus 89 days.
                dto.PasswordExpDt = DateTime.Today.AddDays(interval);
            }
            dto.UserSecretQuestion = StringUtil.trim(model.SecretQuestion);
            dto.UserSecretAnswer = StringUtil.trim(model.SecretAnwer);
            dto.LastUpdTs = DateTime.Now;
            dto.UserPassword = model.Password;
            return dto;
        }

        /// <summary>
        /// The method is used to convert CommentModel to Dto
        /// </summary>
        /// <param name="commentList"></param>
        /// <returns>List<CommentDtoVO></returns>
        public List<CommentDtoVO> getCommentList(IEnumerable<CommentsModel> commentList)
        {
            // Converts the grid's comments to DTOs and skips any marked deleted, so deleted
            // comments are never sent to the service.
            List<CommentDtoVO> comments = new List<CommentDtoVO>();
            CommentDtoVO cDto = null;

            foreach (var model in commentList)
            {
                cDto = new CommentDtoVO();
                if (!model.CmntDeleted)
                {
                    // TempRowIndex is reset to 0 on every kept comment. The boolean DelAllowed
                    // becomes "Y" or "N" through setDelAllowed.
                    cDto.TempRowIndex = 0;
                    cDto.CommentTxt = model.CommentTxt;
                    cDto.CommentType = model.commentType;
                    cDto.AccessLevel = model.AccessLevel;
                    cDto.LastUpdTs = StringUtil.ConvertToDateTime(model.LastUpdTs);
                    cDto.LastUpdUserid = model.LastUpdUserid;
                    // CommentNbr is parsed with Convert.ToInt32.
                    cDto.CommentNbr = Convert.ToInt32(model.CommentNbr);
                    cDto.setDelAllowed(model.DelAllowed ? "Y" : "N");
                    comments.Add(cDto);
                }
            }
            return comments;
        }
        #endregion

        #region UpdateUser
        /// <summary>
        /// This method is to be called when POST
        /// </summary>
        /// <returns>
        /// ActionResult
        /// </returns>
        [NonAction]
        public ActionResult HandleUpdateUser(IFormCollection incommingFormCollection)
        {
            // Binds the post and fills the dropdowns with the extra flag used for the update
            // screen before dispatching on the button.
            CreateUserVM model = new CreateUserVM();
            ActionResult urlToRedirectTo = null;

            TryUpdateModelAsync<CreateUserVM>(model).Wait();
            bindAllDropDowns(model, true);
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.SELECT: urlToRedirectTo = UpdateUser_Select(model); break;
                    // Save does not bind anything: it starts again with an empty search model
                    // through UpdateUser().
                    case Buttons.SAVE: urlToRedirectTo = UpdateUser(); break;
                    case Buttons.QUIT: urlToRedirectTo = Quit(); break;
                    case Buttons.SEARCH: urlToRedirectTo = UpdateUser_Search(model); break;
                    // A timeout logoff leaves urlToRedirectTo null, and null is returned.
                    case Buttons.TIMEOUT_LOGOFF: /* No Action required*/ break;
                }
            }
            else
            {
                // user is accessing the screen for the first time
                urlToRedirectTo = UpdateUser(model);
            }

            return urlToRedirectTo;
        }

        /// <summary>
        /// This method is not returning View as ReturnType as this is not handled by any action.
        /// Please refer MCA 407 function of 1.1.1 Tag
        /// </summary>
        /// <returns>ActionResult</returns>
        [NonAction]
        public ActionResult UpdateUser()
        {
            // Starts a fresh search screen. Clearing ModelState stops earlier posted values from
            // being rendered over the empty model.
            CreateUserVM model = new CreateUserVM();
            ModelState.Clear();
            bindAllDropDowns(model, true);
            return UpdateUser(model);
        }

        /// <summary>
        /// This method is not returning View as ReturnType as this is not handled by any action.
        /// Please refer MCA 407 function of 1.1.1 Tag
        /// </summary> 
        /// <param name="model"></param>
        /// <returns>ActionResult</returns>
        [NonAction]
        public ActionResult UpdateUser(CreateUserVM model)
        {
            ActionResult urlToRedirectTo = null;

            // For a profile update the user is always the logged-in user. Their id is passed
            // through TempData to the edit screen, which is reached by redirect.
            if (webContext.IrpFunction == Constants.Function.UPDATE_PROFILE)
            {
                TempData["UserId"] = webContext.UserId;

                urlToRedirectTo = RedirectToAction("ProcessRequest", ControllerName, new { displayPage = ControllerConstants.DisplayPage.CreateUserScreen.ToString() });
            }
            else
            {
                // Messages queued by earlier steps, such as the save confirmation, are moved into
                // ModelState and then cleared, so they show once on this view.
                if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                {
                    _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                    webContext.AppErrors.Clear();
                }
                // The grid stays hidden until a search succeeds.
                model.isDisplayGrid = false;
                urlToRedirectTo = View(ControllerConstants.DisplayPage.UpdateUserView.ToString(), model);
            }

            return urlToRedirectTo;
        }

        /// <summary>
        /// This method is a helper method to UpdateUser() Page.
        /// This method is called if SEARCH button is pressed in the Update User View
        /// Does Error checking
        /// </summary>
        /// <returns>ActionResult</returns>
        [NonAction]
        public ActionResult UpdateUser_Search(CreateUserVM model)
        {
            AppErrors appErrors = new AppErrors();
            // When ModelState is invalid, the view is returned as is, with its validation errors
            // and the grid flag unchanged.
            if (ModelState.IsValid)
            {
                // An account number of "0" is rejected with the allowed range 1 to 999999999. A
                // blank number passes, because trimToEmpty gives "" and not "0".
                if (StringUtil.trimToEmpty(model.AccountNbr) == "0")
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, [AppResources.lblAccountNo, Constants.Numeric.ONE_AS_STRING, "999999999"]));
                }
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // The grid is only shown when no error was added.
                    model.isDisplayGrid = true;
                }
                else
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            return View(ControllerConstants.DisplayPage.UpdateUserView.ToString(), model);
        }

        /// <summary>
        /// This method is used to return the DataSet to bind to the grid
        /// The operation is made asynchronous.
        /// </summary>
        /// <param name="model">JQueryDataTableParamModel model with paging information</param>
        /// <returns>ActionResult</returns>
        public ActionResult BindUpdateUserGrid(JQueryDataTableParamModel param)
        {
            // Search filters are read from the raw form. An empty AccountNo becomes -1, which is
            // passed to the query service as the account filter.
            string strUserID = Request.Form["UserID"].ToString();
            string strUserName = Request.Form["UserName"].ToString();
            int accountNo = Request.Form["AccountNo"].ToString() == string.Empty ? -1 : Convert.ToInt32(Request.Form["AccountNo"].ToString());
            string strStatus = Request.Form["Status"].ToString();
            string strRole = Request.Form["Role"].ToString();
            string strUserType = Request.Form["UserType"].ToString();
            string strSrvcLocation = Request.Form["SrvcLocation"].ToString();
            int totalResults = -1;
            SortDirection sortType = SortDirection.ASC;
            string sortColumnName = string.Empty;
            // The column order must match the grid's columns, because the data-table sort index is
            // resolved against this array. The rows added below follow the same order.
            string[] columns = new[] { "USER_ID", "USER_NAME", "ACCOUNT_NBR", "USER_STATUS_IND", "ROLE_DESC", "LOC_ID", "USER_TYPE" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, columns, out sortColumnName, out sortType);
            // When the request gives no sort column, results sort by account number.
            if (StringUtil.isBlank(sortColumnName))
            {
                sortColumnName = "ACCOUNT_NBR";
            }

            // Converts the data-table row offset to a 1-based page number. For example, a start of
            // 20 with a length of 10 gives page 3.
            int currentPageIndex = (param.iDisplayStart / param.iDisplayLength) + 1;
            // totalResults is passed by ref and filled with the total match count, which is
            // reported to the grid below.
            DataSet dataSet = _MvUserQueryService.getMvUserDataSet(strUserID, strUserName, accountNo, strStatus, strRole, strUserType, strSrvcLocation, currentPageIndex, sortColumnName, sortType, Constants.UtilSettings.BlockSize, ref totalResults);
            var cdLocationDtoList = _CdLocationQueryService.getCdLocationDtoList(ControllerConstants.FACILITY);
            List<string[]> lstReturnValue = new List<string[]>();
            // Only the first table of the returned DataSet is read.
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                //special case of not showing user records of WebuserID, KioskUserID and BatchOfficeUserID in
                //view mode of UAF
                if (!StringUtil.equalsIgnoreCaseOr((row["USER_ID"]?.ToString() + string.Empty), new string[]
                    {
                        Constants.UtilSettings.WebUserId,
                        Constants.UtilSettings.KIOSKUserId,
                        Constants.UtilSettings.BatchOfficeUserId
                    }))
                {
                    // Rows whose user id equals one of the configured web, kiosk or batch office
                    // ids are left out of the output. Every other row is mapped in column order.
                    string desr = string.Empty;
                    var cdLoc = cdLocationDtoList.Where(a => a.LocId == row["LOC_ID"]?.ToString() + string.Empty).ToList();
                    // Status and user type codes are replaced by their display text when the
                    // lookup has them; unknown codes are shown raw.
                    row["USER_STATUS_IND"] = Constants.Status.ContainsKey(row["USER_STATUS_IND"].ToString())
                        ? Constants.Status[row["USER_STATUS_IND"].ToString()]
                        : row["USER_STATUS_IND"].ToString();
                    row["USER_TYPE"] = Constants.UserType.ContainsKey(row["USER_TYPE"].ToString()) ? 
                        Constants.UserType[row["USER_TYPE"].ToString()] : row["USER_TYPE"].ToString(); 
                    List<string> columnValueList = new List<string>();
                    columnValueList.Add(row["USER_ID"]?.ToString() + string.Empty);
                    columnValueList.Add(row["USER_NAME"]?.ToString() + string.Empty);
                    var accNo = row["ACCOUNT_NBR"]?.ToString() + string.Empty;
                    // A stored account number of 0 is shown as an empty cell.
                    columnValueList.Add(accNo.Equals("0") ? string.Empty : accNo);
                    columnValueList.Add(row["USER_STATUS_IND"]?.ToString() + string.Empty);
                    columnValueList.Add(row["ROLE_DESC"]?.ToString() + string.Empty);
                    columnValueList.Add(row["LOC_ID"]?.ToString() + desr);
                    columnValueList.Add(row["USER_TYPE"]?.ToString() + string.Empty);
                    lstReturnValue.Add(columnValueList.ToArray());
                }
            }
            // sholdPageClick is true when the total exceeds the client-side maximum record
            // setting.
            var returnValue = Json(new { sEcho = param.sEcho, iTotalRecords = totalResults, iTotalDisplayRecords = totalResults, aaData = lstReturnValue, sholdPageClick = (totalResults > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });
            return returnValue;
        }

        /// <summary>
        /// This method is a helper method to UpdateUser() Page.
        /// This method is called if SELECT button is pressed in the Update User View
        /// </summary>
        /// <returns>ActionResult</returns>
        [NonAction]
        public ActionResult UpdateUser_Select(CreateUserVM model)
        {
            AppErrors appErrors = new AppErrors();
            ActionResult urlToRedirectTo = null;

            // When ModelState is invalid, null is returned and no redirect happens.
            if (ModelState.IsValid)
            {
                // The first segment of the grid argument, split on the command separator, is the
                // selected user's id. It is passed to the edit screen through TempData.
                string selectedRow = model.grid_argument.Split(Constants.CmndStrSep)[0];
                TempData["UserId"] = selectedRow;
                urlToRedirectTo = RedirectToAction("ProcessRequest", ControllerName, new { displayPage = ControllerConstants.DisplayPage.CreateUserScreen.ToString() });
            }

            return urlToRedirectTo;
        }

        #endregion

        #region ResetPassword

        [NonAction]
        public ActionResult HandleResetPassword(IFormCollection incommingFormCollection)
        {
            // Same bind-then-dispatch pattern as the other handlers, here for the reset password
            // model.
            ResetPasswordVM model = new ResetPasswordVM();
            ActionResult urlToRedirectTo = null;

            TryUpdateModelAsync<ResetPasswordVM>(model).Wait();
            bindAllDropDowns(model);
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED: urlToRedirectTo = ResetPassword_Proceed(model); break;
                    case Buttons.SAVE: urlToRedirectTo = ResetPassword(model); break;
                    case Buttons.QUIT: urlToRedirectTo = ResetPassword_Quit(model); break;
                    case Buttons.GLB_LOGOFF:
                        // With single-session mode set to "Y", the stored session row is deleted
                        // only when its GUID matches this session. A row written by a different
                        // session is left in place.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowSingleSessionForUser, "Y"))
                        {
                            //delete the session entry in MV_USER_SESSION while logging off
                            var mvUserSessionDto = _mvUserSessionQueryService.getMvUserSessionDto(webContext.UserId);
                            // After the row is deleted, SessionGUIDStored is reset so the next
                            // login stores its session again.
                            if (mvUserSessionDto != null &&  StringUtil.equalsIgnoreCase(mvUserSessionDto.SessnGuid, webContext.SessionGUID)) {
                                _mvUserSessionCommandService.deleteMvUserSessionDto(webContext.UserId);
                                //reset the flag for storing unique session when user will come back after relogin
                                webContext.SessionGUIDStored = false;
                            }
                        }
                        // Logoff runs whether or not the session row was deleted.
                        urlToRedirectTo = _BasePageController.logOffApplication(webContext.ToSessionContext());
                        break;
                    case Buttons.TIMEOUT_LOGOFF: /* No Action required*/ break;
                }
            }
            else
            {
                // The first request renders the reset password view through ResetPassword with the
                // bound model.
                urlToRedirectTo = ResetPassword(model);
            }
            return urlToRedirectTo;
        }
        #endregion
        #endregion Controller Methods
    }
}
