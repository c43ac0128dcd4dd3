/*
 * Builds the role and location dropdowns for the user entry page, checks a proposed user id and
 * answers with JSON, sets a theme preference by user type, and validates the create or update
 * form. Each submit then goes either to a confirmation page or back to the entry page.
 * btnCheckIfExist_Click sets the isUserExistAD member, and CreateUser_Proceed_click reads it to
 * decide which password fields to lock after a failed submit. Most branches depend on
 * webContext.IrpFunction (CREATE_USER, UPDATE_USER, UPDATE_PROFILE) and on the user type codes
 * "I", "W" or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Core.Models.UserManagement;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Core.Util;
using System.Linq.Expressions;
using Utility.Core.Models;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;

namespace EntMvc.Core.Controllers
{
    public partial class UserManagementController : BaseController
    {
        /// <summary>
        /// Fills the role and location select lists from the query services, and the user type
        /// decides which locations appear and whether a blank first entry is offered. Example: type
        /// "W" gives a blank entry plus only the external location; type "I" gives a blank entry
        /// plus every location except the external one; any other non-empty type gives all
        /// locations with no blank entry.
        /// </summary>
        private void bindDropDownForRoleAndServiceLocation(CreateUserVM model)
        {
            // Empty filters fetch the full role list, which is then sorted by name for display.
            List<MvRoleDto> results = _MvRoleQueryService.getMvRoleDtoListForInquiry(string.Empty, string.Empty);
            results = results.OrderBy(a => a.RoleName).ToList();
            List<CdLocationDto> locations = new List<CdLocationDto>();
            // This list is narrowed per user type below, and the narrowed list feeds LocationList
            // as well as the service and default lists.
            locations = _CdLocationQueryService.getCdLocationDtoList("B");
            model.RoleIdList = new List<SelectListItem>();
            // The blank first item lets the role dropdown start with nothing selected.
            model.RoleIdList.Add(new SelectListItem { Text = "", Value = "" });
            List<string> restrictRoles = Constants.UtilSettings.RestrictRoles.Split(',').ToList();
            restrictRoles = restrictRoles.Select(x => x.ToUpper()).ToList();
            foreach (var item in results)
            {
                model.RoleIdList.Add(new SelectListItem { Text = item.RoleName, Value = item.RoleId.ToString() });
            }
            model.SrvcLocationList = new List<SelectListItem>();
            model.DefaultLocationList = new List<SelectListItem>();

            // Empty and "I" get their blank entries here, and "W" adds its own in the next branch,
            // so no type receives two.
            if (StringUtil.isEmpty(model.UserType) || StringUtil.equalsIgnoreCase(model.UserType, "I"))
            {
                model.SrvcLocationList.Add(new SelectListItem { Text = "", Value = "" });
                model.DefaultLocationList.Add(new SelectListItem { Text = "", Value = "" });
            }
          
            // The "W" branch leaves LocationList untouched, so it keeps what the model already
            // held unless the BaseJuris override below replaces it.
            if (StringUtil.equalsIgnoreCase(model.UserType, "W"))
            {
                model.SrvcLocationList.Add(new SelectListItem { Text = "", Value = "" });
                model.DefaultLocationList.Add(new SelectListItem { Text = "", Value = "" });
                //only Outside user can select "OUTSIDE" location
                locations = locations.Where(a => a.LocId == Constants.IrpSettings.ExternalLocation).ToList();
            }
            else
            {
                //code for district using cdlocation to populate the dropdown instead of codetable
                List<SelectListItem> srvcLocationList = new List<SelectListItem>();
                if (StringUtil.equalsIgnoreCase(model.UserType, "I"))
                {//only internal users does not select "OUTSIDE" location
                    locations = locations.Where(a => a.LocId != Constants.IrpSettings.ExternalLocation).ToList();
                }
                foreach (CdLocationDto item in locations)
                {
                    srvcLocationList.Add(new SelectListItem { Text = item.LocId + "-" + item.LocName, Value = item.LocId });
                }
                // Only an empty user type gets a blank top entry in LocationList; "I" and other
                // types start with the first location.
                if (StringUtil.isEmpty(model.UserType))
                {
                    srvcLocationList.Insert(0, new SelectListItem { Text = "", Value = "" });
                }
                model.LocationList = srvcLocationList;
            }

            // The restricted entries are uppercased and compared exactly with LocId, so an office
            // is excluded only when its LocId matches an entry in uppercase.
            List<string> restrictOffice = Constants.UtilSettings.RestrictOffice.Split(',').ToList();
            restrictOffice = restrictOffice.Select(x => x.ToUpper()).ToList();
            // The service and default location lists receive identical entries in the form
            // "LocId-LocName".
            foreach (CdLocationDto item in locations)
            {
                    // for avoiding selection of some offices like USHQC
                    if (!restrictOffice.Any(x => x.ToUpper().Equals(item.LocId))){
                        model.SrvcLocationList.Add(new SelectListItem { Text = item.LocId.ToString()+ "-" + item.LocName, Value = item.LocId.ToString() });
                        model.DefaultLocationList.Add(new SelectListItem { Text = item.LocId.ToString() + "-" + item.LocName, Value = item.LocId.ToString() });
                    }
            }
            
            // For BaseJuris "ID" the location list comes from the PMTLOC code table in the user's
            // language, replacing whatever was built from the location records above.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                Dictionary<string, string> resources = _CodeTableQueryService.getAllCodeTable("PMTLOC", webContext.UserLanguagePref);
                model.LocationList = Constants.AppUtil.getSelectListItemsWithCode(resources, true, string.Empty).ToSelectListItems();
            }
            // During the create and update-user functions, the role whose display text equals the
            // driver label is dropped; the match is on localized text, not on the role id.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CREATE_USER", "UPDATE_USER" }) && model.RoleIdList != null)
            {
                model.RoleIdList.RemoveAll(a => a.Text == AppResources.lblDriver);
            }
        }

        /// <summary>
        /// Validates a proposed user id for the given type. Returns JSON with showError, whether
        /// the authenticator knows the id, the message field and the joined message text. It also
        /// sets isUserExistAD, which CreateUser_Proceed_click reads later.
        /// </summary>
        public ActionResult btnCheckIfExist_Click(string UserId, string UserType)
        {
            AppErrors appErrors = new AppErrors();
            string message = string.Empty;
            bool showError = true;

            // When either input is blank, only the required-field errors are reported and
            // showError stays true.
            if (StringUtil.isEmptyTrim(UserId) || StringUtil.isEmptyTrim(UserType))
            {
                if (StringUtil.isEmptyTrim(UserId))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblUserId).getMessage());
                }
                if (StringUtil.isEmptyTrim(UserType))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", AppResources.lblUserType).getMessage());
                }
            }
            else
            {
                // Length limits apply only to types whose authentication code is not "A"; for "A"
                // the id is checked against the authenticator further down. Example: with limits
                // of 6 and 20, a 4-character id adds ENTCLT208.
                if (Constants.AppUtil.getAuthenticationbyUserType(UserType.Trim()) != "A")
                {
                    // Count() on a string counts its characters, so this compares the id's length.
                    if (UserId.Count() > Constants.UtilSettings.MaxUserIdLength || UserId.Count() < Constants.UtilSettings.MinUserIdLength)
                    {
                        //Account Name Length may be incorrect
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT208"), AppResources.lblUserId, "between " + Constants.UtilSettings.MinUserIdLength.ToString() + " to " + Constants.UtilSettings.MaxUserIdLength.ToString()));
                    }
                }
                appErrors.addAppErrors(validateForUserId(UserType, UserId));
                // The lookups run only when no errors have been collected so far.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    MvUserDto exists = null;
                    showError = false;
                    // The flag is reset before the check, so the value returned reflects only this
                    // call.
                    isUserExistAD = false;
                    if (Constants.AppUtil.getAuthenticationbyUserType(UserType.Trim()) == "A")
                    {
                        if (_Authenticator.UserExists(UserId))
                        {
                            isUserExistAD = true;
                        }
                    }
                    exists = _MvUserQueryService.getMvUserDto(UserId);
                    // An id containing a space is rejected here even after earlier validation
                    // passed; this test comes before the existence test, so such an id reports
                    // only ENTUSER50.
                    if (UserId.Contains(" "))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER50"));
                        showError = true;
                    }
                    else if (exists != null)
                    {
                        showError = true;
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT98").getMessage());
                    }
                    else
                    {                     
                            // Unlike the errors above, this message is built with false as its
                            // second argument, and showError stays false for this outcome.
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCLT97").getMessage(), false));
                    }
                }
            }

            return Json(new { showError, isUserExistAD, message, AppError = Constants.AppUtil.extractString(appErrors) });
        }
        /// <summary>
        /// NonAction keeps this from being reached by a request; it re-renders CreateUser with a
        /// preference that matches the user type.
        /// </summary>
        [NonAction]
        public ActionResult Select_User_Type(CreateUserVM model)
        {
            // Clearing ModelState makes the view render the changed model values rather than the
            // posted ones.
            ModelState.Clear();
            if (model.UserType == "I")
            {                
                model.UserPreference = "";
            }
            else if (model.UserType == "W")
            {
                // "W" users default to BlueTheme, while "I" and every other type get an empty
                // preference.
                model.UserPreference = "BlueTheme";
            }
            else
            {
                model.UserPreference = "";
            }       
            return View("CreateUser", model);
        }

        /// <summary>
        /// Validates the create or update form and picks the next page. Success leads to the
        /// confirmation page; failure returns to the entry page with errors shown and some fields
        /// locked.
        /// </summary>
        public ActionResult CreateUser_Proceed_click(CreateUserVM model)
        {
            ActionResult ctx = null;
            AppErrors appErrors = new AppErrors();
            List<string> disable = new List<string>();
            bool isUpdateUser = StringUtil.equalsIgnoreCase(webContext.IrpFunction, "UPDATE_USER");
            if(webContext.IrpFunction == "UPDATE_PROFILE")
            {
                // For profile updates the model is rebuilt before validation, and the preference
                // list is reloaded.
                model = setDataInModelForProfileFunction(model);
                model.UserPreferenceList = Constants.AppUtil.getSelectListItemsWithOutCode(Constants.UtilSettings.UserPreferences, true, string.Empty).ToSelectListItems();
            }

            // With exactly one role and no default location chosen, that role's location becomes
            // the default, so a single-role user needs no separate choice.
            if (model.RoleList != null && model.RoleList.Count == 1 && StringUtil.isBlank(model.DefaultLocationId))
            {
                model.DefaultLocationId = model.RoleList[0].LocationId;
            }

            // validateAll collects errors and informational messages into appErrors, and the
            // branch below depends on whether any errors exist.
            validateAll(appErrors, webContext, model);

            if ((isUpdateUser || StringUtil.equalsIgnoreCase(webContext.IrpFunction, "UPDATE_PROFILE")) && 
                StringUtil.isNotBlank(model.ProfileImageWebCamVM.ImageFilePath)
                && !model.ProfileImageWebCamVM.isImageUpdated
                )
            {
                {
                    // ImageUpdate acts as a once-only guard: on the first pass it goes from 0 to 1
                    // and the path is encrypted, so a repeated submit does not encrypt an already
                    // encrypted path.
                    if (model.ProfileImageWebCamVM.ImageUpdate == 0)
                    {
                        model.ProfileImageWebCamVM.ImageUpdate = model.ProfileImageWebCamVM.ImageUpdate + 1;
                        model.ProfileImageWebCamVM.ImageFilePath = _ServiceUtil.getCelticEncrypted(model.ProfileImageWebCamVM.ImageFilePath);
                    }

                }

            }

            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                // Informational messages are still copied into ModelState so they appear on the
                // confirmation page.
                if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                // Only the first two addresses have their zip converted, each against its own
                // jurisdiction.
                if (model.Addressess.Count > 0)
                {
                    if (model.Addressess[0].Zip != null) { model.Addressess[0].Zip = model.Addressess[0].Zip.convertZipCode(model.Addressess[0].Jur); }
                    if (model.Addressess.Count > 1 && model.Addressess[1].Zip != null) { model.Addressess[1].Zip = model.Addressess[1].Zip.convertZipCode(model.Addressess[1].Jur); }
                 }
                ctx = View(ControllerConstants.DisplayPage.ConfirmUserPage.ToString(), model);
            }
            else
            {
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);

                    // Temp password fields are locked only when btnCheckIfExist_Click found the id
                    // in the authenticator and the type uses authentication code "A"; otherwise
                    // the list starts empty.
                    if (isUserExistAD && Constants.AppUtil.getAuthenticationbyUserType(model.UserType) == "A")
                    {
                        disable.Add("TempPassword");
                        disable.Add("TempConfirmPassword");
                    }
                    else
                    {
                        disable.Clear();
                    }
                    // The status effective date is locked on every failed submit.
                    disable.Add(CelticGenericHtmlHelper.cNameFor(_HtmlHelperCreateUserVM, a => a.StatusEffDate).ToString());

                    if (isUpdateUser)
                    {
                        disable.Add(CelticGenericHtmlHelper.cNameFor(_HtmlHelperCreateUserVM, a => a.StartDate).ToString());
                    }
                    // Profile updates lock both the user id and the name, while user updates lock
                    // only the user id.
                    if (webContext.IrpFunction == "UPDATE_PROFILE")
                    {
                        disable.Add(CelticGenericHtmlHelper.cIdForController(_HtmlHelperCreateUserVM, m => m.UserId).ToString());
                        disable.Add(CelticGenericHtmlHelper.cIdForController(_HtmlHelperCreateUserVM, m => m.UserName).ToString());
                    }
                    else if (webContext.IrpFunction == "UPDATE_USER")
                    {
                        disable.Add(CelticGenericHtmlHelper.cIdForController(_HtmlHelperCreateUserVM, m => m.UserId).ToString());
                    }
                    model.setDisableProp(disable);
                }
                ctx = View(ControllerConstants.DisplayPage.CreateUserPage.ToString(), model);
            }
            // This runs after the view result is created on either path. The view renders later
            // from the same model object, so the page shows the role list without deleted entries.
            if (model.RoleList != null && model.RoleList.Count > 0)
            {
                model.RoleList = model.RoleList.Where(a => a.Status != "Deleted").ToList();
            }
            return ctx;
        }
    }
}
