/*
 * Builds the user create and update page: CreateUser chooses required and disabled field names
 * from webContext.IrpFunction, loads a stored user through fillMainPnl on the update paths, and
 * renders the CreateUser view with collected messages handed to ModelState. bindAllDropDowns and
 * bindDropDownForRoleAndServiceLocation fill the select lists the view needs, and
 * FillDropDownByUserType returns the role and service-location lists as JSON for one user type.
 * GenerateAndSendRegistrationCode stores a new registration code with an expiry time and then
 * emails it. The methods share the controller's webContext, ModelState and TempData and its
 * injected query and command services.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using EntMvc.Core.Util;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.UserManagement;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Core.Util;
using Utility.Core.Extensions;
using Microsoft.AspNetCore.Http;
using System;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using GenOutbound.Standard;
using GenServiceLayer.Standard.Service.ICommand;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using System.Linq;
using Utility.Core.Models.Address;
using Utility.Core;
using Utility.Core.Models.Comments;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Mvc.Filters;
using System.IO;
using static Utility.Standard.Util.ControllerConstants;
using Serilog;

namespace EntMvc.Core.Controllers
{
    public partial class UserManagementController : BaseController
    {
        /// <summary>
        /// NonAction keeps MVC routing from exposing this method, so another action of the
        /// controller must call it with the bound model. When ModelState is invalid nothing is
        /// built and the method returns null.
        /// </summary>
        [NonAction]
        public ActionResult CreateUser(CreateUserVM model)
        {
            // Falls back to the logged-in user's id when the model carries none; the value is used
            // only on the update paths, and only when TempData holds no UserId.
            string kxh = StringUtil.isNotBlank(model.UserId)? model.UserId: webContext.UserId;
            
            // Clearing ModelState also drops the posted attempted values, which form helpers would
            // otherwise show in place of the fresh model's values, and it leaves the IsValid check
            // below true, so a reset always reaches the view.
            if (model.form_button_Name == Buttons.Reset)
            {
                //set default values in case of reset
                model = new CreateUserVM();
                this.ModelState.Clear();//This is to ensure the model is cleared correctly
                // The new model has no lists, so they are rebound; this also creates
                // Addressess[0], which later steps index directly.
                bindAllDropDowns(model);
            }
            ActionResult mvResult = null;
            // Collects informational and error messages from both branches; they are passed on
            // with ModelState just before the view is built.
            Utility.Standard.Util.AppErrors uiErrors = new AppErrors();
            if (this.ModelState.IsValid)
            {
                // Holds HTML field names as the view renders them, produced by cNameFor from the
                // expressions. The address fields use literal "Addressess[0]." names because the
                // address is the first item of an indexed list.
                List<string> requiredlist = new List<string>();
                requiredlist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.UserId).ToString());
                requiredlist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.UserName).ToString());
                requiredlist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.Status).ToString());
                requiredlist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.StatusEffDate).ToString());
                requiredlist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.UserType).ToString());
                requiredlist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.EmailAddress).ToString());
                requiredlist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.EffectiveDate).ToString());
                // Field names rendered read-only; the status effective, password effective and
                // expiry dates are disabled on every path.
                List<string> disablelist = new List<string>();

                disablelist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.StatusEffDate).ToString());
                disablelist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.EffectiveDate).ToString());
                disablelist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.ExpiryDate).ToString());

                // Create path: both temporary password fields become required, and the address
                // fields become required for external users or when BaseJuris is "ON", compared
                // without case.
                if (webContext.IrpFunction.Equals("CREATE_USER"))
                {
                    requiredlist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.TempPassword).ToString());
                    requiredlist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.TempConfirmPassword).ToString());
                    if (!webContext.IsInternal)
                    {
                        requiredlist.Add("Addressess[0].AddrLine1");
                        requiredlist.Add("Addressess[0].Zip");
                        requiredlist.Add("Addressess[0].Jur");
                        requiredlist.Add("Addressess[0].City");
                        requiredlist.Add("Addressess[0].Country");

                    }
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {
                        requiredlist.Add("Addressess[0].AddrLine1");
                        requiredlist.Add("Addressess[0].Zip");
                        requiredlist.Add("Addressess[0].Jur");
                        requiredlist.Add("Addressess[0].City");
                        requiredlist.Add("Addressess[0].Country");
                    }
                    // Set after any reset and regardless of posted values, so a new user always
                    // starts with today's start, status effective and password effective dates.
                    model.StartDate = StringUtil.DateToString(DateTime.Today);
                    model.StatusEffDate = StringUtil.DateToString(DateTime.Today);
                    model.EffectiveDate = StringUtil.DateToString(DateTime.Today);
                    // ENTCLT155 is added with the flag false, unlike the ENTCLT285 messages on the
                    // update paths, which are added without it.
                    uiErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCLT155").Message, false));

                }

                else if (webContext.IrpFunction.Equals("UPDATE_USER") || webContext.IrpFunction.Equals("UPDATE_PROFILE"))
                {
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {
                        requiredlist.Add("Addressess[0].AddrLine1");
                        requiredlist.Add("Addressess[0].Zip");
                        requiredlist.Add("Addressess[0].Jur");
                        requiredlist.Add("Addressess[0].City");
                        requiredlist.Add("Addressess[0].Country");
                    }
                    // A UserId in TempData takes precedence over kxh; reading it through the
                    // indexer marks the entry for removal at the end of the request.
                    if (TempData["UserId"] == null)
                    {
                        model.UserId = kxh;
                    }
                    else
                    {
                        model.UserId = TempData["UserId"].ToString();
                    }
                    // Must follow the UserId assignment because every lookup inside keys on
                    // model.UserId; it overwrites the model's fields with the stored record.
                    fillMainPnl(model);
                    // The key cannot be edited on update. PsUserEmailId is locked only when
                    // fillMainPnl copied one, which happens just for non-"I" users.
                    disablelist.Add("UserId");
                    if (StringUtil.IsNotNull(model.PsUserEmailId))
                    {
                        disablelist.Add(_HtmlHelperCreateUserVM.cNameFor(a => a.PsUserEmailId).ToString());
                    }
                    // Profile editing additionally locks EndDate and the user name; the user-name
                    // entry comes from cIdForController rather than cNameFor.
                    if (webContext.IrpFunction.Equals("UPDATE_PROFILE"))
                    {
                        disablelist.Add("EndDate");
                        disablelist.Add(_HtmlHelperCreateUserVM.cIdForController(m => m.UserName).ToString());
                    }
                    // The role and service-location lists depend on model.UserType, which
                    // fillMainPnl has just loaded, so this call has to come after it.
                    bindDropDownForRoleAndServiceLocation(model);

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {
                        requiredlist.Add("Addressess[0].AddrLine1");
                        requiredlist.Add("Addressess[0].Zip");
                        requiredlist.Add("Addressess[0].Jur");
                        requiredlist.Add("Addressess[0].City");
                        requiredlist.Add("Addressess[0].Country");
                    }

                    // A stored user without a mainframe id gets ENTCLT285 here; on UPDATE_USER the
                    // later check adds ENTCLT285 once more, with the mainframe label as its
                    // argument.
                    if (string.IsNullOrEmpty(model.MainframeUserId))
                    {
                        uiErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT285").getMessage());
                    }
                }
                // Applied after all branches so that the additions from whichever path ran are
                // included.
                model.setDisableProp(disablelist);
                model.setRequiredProps(requiredlist);
                UploadImage_LoadDefaulfValue(model);
                // User type "W" always gets "ONMODTheme", overriding any preference fillMainPnl
                // loaded.
                if(model.UserType == "W")
                {
                    model.UserPreference = "ONMODTheme";
                }
                if (string.IsNullOrEmpty(model.MainframeUserId) && webContext.IrpFunction.Equals("UPDATE_USER"))
                {
                    uiErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT285", new string[] { AppResources.lblMainframeuid }).getMessage());
                }
                // Hands the collected messages to _CoreUtil together with ModelState, so they must
                // all be gathered before this call.
                _CoreUtil.setModelErrors(uiErrors, this.ModelState);
                mvResult = View(DisplayPage.CreateUser.ToString(), model);
            }
            return mvResult;
        }

        /// <summary>
        /// NonAction, called with a model whose UserId and EmailAddress identify the recipient. The
        /// code's end time is now plus RegistrationCodeTimeout minutes; for example, a timeout of
        /// 15 at 10:00 gives 10:15. The code is stored before the email is sent, so it stays saved
        /// even when sending fails.
        /// </summary>
        [NonAction]
        public ActionResult GenerateAndSendRegistrationCode(CreateUserVM model)
        {
            ActionResult mvResult = null;
            var regCode = Constants.AppUtil.saltingRegCode();
            var regCodeEndDate = DateTime.Now.AddMinutes(Constants.UtilSettings.RegistrationCodeTimeout);
            _MvUserCommandService.updateRegistrationCode(model.UserId, regCode, regCodeEndDate);
            EmailVo emailVo = new EmailVo();
            // Only the text before the first ":" of the generated value goes into the email, while
            // updateRegistrationCode stored the full value.
            emailVo.SsoRegistrationCode = regCode.Split(":")[0];
            emailVo.RegCodeTimeOutMinutes = Constants.UtilSettings.RegistrationCodeTimeout;
            // The logo is read from disk on each call and embedded as Base64; a missing file
            // throws after the code is already stored.
            emailVo.Logo = Convert.ToBase64String(System.IO.File.ReadAllBytes(Constants.AppUtil.getPhysicalPath("~/wwwroot/Content/themes/DefaultTheme/images/Demo_Login.png")));
            string subject = EmailTemplateTxt.SSORegistrationCode;
            Utility.Standard.Util.AppErrors errostemp = new Utility.Standard.Util.AppErrors();
            // Errors returned by the send are collected, handed on with ModelState, and the same
            // model is re-rendered.
            errostemp.addAppErrors(this._CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT",
                                    new System.Collections.Generic.List<string>() { "" }, emailVo, model.EmailAddress, subject, "Email", null));
            _CoreUtil.setModelErrors(errostemp, this.ModelState);
            mvResult = View(DisplayPage.CreateUser.ToString(), model);
            return mvResult;
        }

        /// <summary>
        /// Requires model.UserId, model.Addressess[0] and model.ProfileImageWebCamVM to be set. It
        /// loads the user, its roles, security record and comments by that id and copies them onto
        /// the model.
        /// </summary>
        private void  fillMainPnl(CreateUserVM model)
        {
            AppErrors uiErrors = new AppErrors();
            MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(model.UserId);
            List<MvUserRoleDto> roles = _MvUserRoleQueryService.getMvUserRoleDtoListByUserId(model.UserId);
            MvUserSecurityDto uCerDto = _MvUserSecurityQueryService.getMvUserSecurityDtoByUserId(model.UserId);
            List<CommentDtoVO> userComments = _CommentQueryService.getCommentDtosForCommon("ENT", model.UserId, "USERID", "USER");
            // Every loaded comment is marked editable before the list is put on a fresh
            // CommentsVM.
            userComments.ForEach(a => a.EditableComment = true);
            model.commentsVM1 = new CommentsVM();
            model.commentsVM1.CommentList = model.commentsVM1.SetCommentList(userComments);
            model.UserId = mvUserDto.UserId;
            model.UserName = mvUserDto.UserName;
            model.Status = mvUserDto.UserStatusInd; 
            model.UserPreference = mvUserDto.UserPrefer;
            model.EffectiveDate = StringUtil.DateToString(uCerDto.PasswordEffTs);
            model.ExpiryDate = StringUtil.DateToString(uCerDto.PasswordExpDt);
            model.StatusEffDate = StringUtil.DateToString(mvUserDto.UserStatusTs);
            model.StartDate = StringUtil.DateToString(mvUserDto.UserBeginDt);
            model.EndDate = StringUtil.DateToString(mvUserDto.UserEndDt);
            model.MainframeUserId = mvUserDto.MainframeUserId;
            model.DefaultPrinter = mvUserDto.DefaultPrinter;
            model.UserType = mvUserDto.UserType;
            // Surrounding whitespace is trimmed from the stored email; UserEmail must be non-null
            // here.
            model.EmailAddress = mvUserDto.UserEmail.Trim();
            model.Addressess[0].AddrLine1 = mvUserDto.AddrLine1;
            model.Addressess[0].AddrLine2 = mvUserDto.AddrLine2;
            model.Addressess[0].City = mvUserDto.City;
            model.Addressess[0].Country = mvUserDto.Country;
            model.Addressess[0].County = mvUserDto.Cnty;
            model.Addressess[0].Jur = mvUserDto.Jur;
            model.Addressess[0].Zip = mvUserDto.PostCd;
            // An account number of 0 shows as blank: 0 gives "", while 1234 gives "1234".
            model.AccountNbr = mvUserDto.AccountNo == 0 ? string.Empty : mvUserDto.AccountNo.ToString(); 
            model.LocationId = mvUserDto.PermitIssue == "" ? "" : mvUserDto.PermitIssue;
            model.UserLanguagePref = mvUserDto.UserLanguagePreference;
            // The badge number is kept only when ReportingServiceId converts to a positive
            // integer; for example, "42" is kept and "0" becomes empty.
            model.BadgeNbr = (StringUtil.ConvertToInt(mvUserDto.ReportingServiceId) > 0) ? mvUserDto.ReportingServiceId: string.Empty;
            model.DefaultLocationId = mvUserDto.DefaultLocation == "" ? string.Empty : mvUserDto.DefaultLocation;
            string pstrProfileImage = mvUserDto.User_Profile_Image;
            // The stored image is used only when the posted view model has no path and no updated
            // image, so a freshly uploaded picture is not replaced by the saved one. The saved
            // file is looked for under CurrentDirectory plus "UserProfilePhotoTempFiles\", and its
            // path goes through _ServiceUtil.getCelticEncrypted before being placed in the image
            // source.
            if (StringUtil.isBlank(model.ProfileImageWebCamVM.ImageFilePath) && !(model.ProfileImageWebCamVM.isImageUpdated))
            { 
                if (mvUserDto != null)
                {
                    if (System.IO.File.Exists(Constants.UtilSettings.CurrentDirectory + "UserProfilePhotoTempFiles\\" + pstrProfileImage))
                    {
                        model.ProfileImageWebCamVM.ImageFilePath = Constants.UtilSettings.CurrentDirectory + "UserProfilePhotoTempFiles\\" + pstrProfileImage;
                        model.ProfileImageWebCamVM.ImageFileSrc = CelticHtmlHelper.cSrcForImageTags(_HtmlHelperCreateUserVM, _ServiceUtil.getCelticEncrypted(model.ProfileImageWebCamVM.ImageFilePath), Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/").ToString();
                    }
                }
            }
            // This copy decides whether CreateUser locks the field: only non-"I" users with a
            // stored value get it.
            if(StringUtil.IsNotNull(mvUserDto.PsUserEmail) && mvUserDto.UserType != "I")
            {
                model.PsUserEmailId = mvUserDto.PsUserEmail;
            }
            // The role grid is rebuilt from the stored roles. OrderSeq is the zero-based row
            // index, and each row is marked "New".
            model.RoleList = new List<Role>();
            int rowCount = 0;
            foreach (MvUserRoleDto mvUserRoleDto in roles)
            {
                Role roleVM = new Role();
                roleVM.OrderSeq = rowCount.ToString();
                roleVM.LocationId = mvUserRoleDto.LocId.ToString();
                roleVM.RoleId = mvUserRoleDto.RoleId.ToString();
                // The same role is looked up twice, once for its name and once for its
                // description.
                roleVM.RoleName = _MvRoleQueryService.getMvRoleDto(mvUserRoleDto.RoleId).RoleName;
                roleVM.RoleDescription = _MvRoleQueryService.getMvRoleDto(mvUserRoleDto.RoleId).RoleDesc;
                CdLocationDto cdlocationDto = _CdLocationQueryService.getCdLocationDto(mvUserRoleDto.LocId);
                // Shows "LocId-LocName", and falls back to repeating the id when the location is
                // not found; for example, id 12 with no match gives "12-12".
                roleVM.Location = mvUserRoleDto.LocId.ToString() + "-" + (cdlocationDto == null ? mvUserRoleDto.LocId.ToString() : cdlocationDto.LocName);
                roleVM.Status = "New";
                model.RoleList.Add(roleVM);
                rowCount++;
            }

            Base64Decoder base64Decoder = new Base64Decoder();
            // Both password fields get the stored value, or empty when it is null, so the pair
            // always matches.
            model.Password = uCerDto.UserPassword == null ? string.Empty : uCerDto.UserPassword;
            model.ConfirmPassword = uCerDto.UserPassword == null ? string.Empty : uCerDto.UserPassword;
            model.SecretAnwer = uCerDto.UserSecretAnswer;
            model.SecretQuestion = uCerDto.UserSecretQuestion;
        }

        /// <summary>
        /// Routable action for client-side refreshes: a throwaway model holding only UserType is
        /// bound, and its role and service-location lists are returned as JSON under roleIds and
        /// serviceLocations.
        /// </summary>
        public ActionResult FillDropDownByUserType(string UserType)
        {
            List<List<SelectListItemVo>> dropDownList = new List<List<SelectListItemVo>>();
            List<CdLocationDto> locations = new List<CdLocationDto>();   
            CreateUserVM model = new CreateUserVM();
            model.UserType = UserType;
            bindDropDownForRoleAndServiceLocation(model);
            return Json(new { roleIds = model.RoleIdList, serviceLocations = model.SrvcLocationList });
        }

        /// <summary>
        /// Fills every select list the user page uses and ensures a first address with a
        /// jurisdiction list; the flag changes only the arguments of the status-list calls.
        /// </summary>
        private void bindAllDropDowns(CreateUserVM model, bool isUpdateUserSearchPage = false)
        {
            List<string> secretQuestions = new List<string>();
            // Questions come from a comma-separated setting; "A,B" gives two items.
            secretQuestions.AddRange(Constants.UtilSettings.SecretQuestions.Split(',').ToList());
            model.SecretQuestionList = Constants.AppUtil.getSelectListItemsWithOutCode(secretQuestions, true, "").ToSelectListItems();
            Dictionary<string, string> statuses;
            List<string> defPriners;
            // Mobile functions keep every status, including pending, and remove user types "I",
            // "W" and " " from their own copy.
            if (webContext.IrpFunction.Equals("MBL_CREATEUSER") || webContext.IrpFunction.Equals("MBL_UPDATEUSER"))
            {
                statuses = Constants.Status;
                if (isUpdateUserSearchPage)
                {
                    model.StatusList = Constants.AppUtil.getSelectListItemsWithOutCode(statuses, true, "").ToSelectListItems();
                }
                else
                {
                    model.StatusList = Constants.AppUtil.getSelectListItemsWithOutCode(statuses, false, "P").ToSelectListItems();
                }
                // A copy: removing from the shared Constants.UserType itself took the types off every later page of the process
                // (the user report's list then threw, the create page offered E where D was meant).
                Dictionary<string, string> usertypes = new Dictionary<string, string>(Constants.UserType);
                usertypes.Remove("I");
                usertypes.Remove("W");
                usertypes.Remove(" ");
                model.UserTypeList = Constants.AppUtil.getSelectListItemsWithOutCode(usertypes, false, "D").ToSelectListItems();
            }
            else
            {
                //No pending in Enterprise UI
                statuses = Constants.Status.Where(x => !StringUtil.equalsIgnoreCase(x.Value, AppResources.lblPending)).ToDictionary(x => x.Key, x => x.Value);
                if (isUpdateUserSearchPage)
                {
                    model.StatusList = Constants.AppUtil.getSelectListItemsWithOutCode(statuses, true, "").ToSelectListItems();
                }
                else
                {
                    model.StatusList = Constants.AppUtil.getSelectListItemsWithOutCode(statuses, true, "").ToSelectListItems();
                }
                Dictionary<string, string> usertypes = new Dictionary<string, string>(Constants.UserType);
                // Enterprise pages offer every user type except "D".
                usertypes.Remove("D");

                model.UserTypeList = Constants.AppUtil.getSelectListItemsWithOutCode(usertypes, true, "").ToSelectListItems();
            }
            
            model.UserPreferenceList = Constants.AppUtil.getSelectListItemsWithOutCode(Constants.UtilSettings.UserPreferences, true, "").ToSelectListItems();
            
            // Language options come from the LANGPREF code table in the current user's language.
            Dictionary<string, string> LanguageValues = _CodeTableQueryService.getAllCodeTable("LANGPREF", webContext.UserLanguagePref);
            model.UserLanguagePrefList = Constants.AppUtil.getSelectListItemsWithOutCode(LanguageValues, false, "").ToSelectListItems();
            
            defPriners = new List<string>();
            // Printers are the comma-separated defaults for the current user's location.
            defPriners.AddRange(_ServiceUtil.DefaultPrinters(webContext.LocId).Split(',').ToList());
            model.DefaultPrinterList = Constants.AppUtil.getSelectListItemsWithOutCode(defPriners, true, "").ToSelectListItems();

            // CreateUser's literal address field names and fillMainPnl's indexing both rely on
            // this first entry existing.
            if(model.Addressess == null)
            {
                model.Addressess = new List<AddressVM>();
                model.Addressess.Add(new AddressVM() { index = 0, ParentPropertyName = "Addressess", AddressType = "P" });
            }
            model.Addressess[0].JurList = _cdJurQueryService.getJur(true).ToSelectListItems();
            // A posted address without a type defaults to "P", the same as a newly created one.
            if (model.Addressess[0].AddressType == null) model.Addressess[0].AddressType = "P";

            // Runs last so it sees the model's current UserType, which is empty on a fresh model.
            bindDropDownForRoleAndServiceLocation(model);

        }
    }
}
