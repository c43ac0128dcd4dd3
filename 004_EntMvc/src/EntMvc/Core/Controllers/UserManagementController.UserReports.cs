/*
 * Runs the user-management report screen for two functions, the users report and the
 * roles-and-functions report, chosen by webContext.IrpFunction. HandleUserReports sends a GET or a
 * posted button either to a fresh load of the search page or to UserReportSearch_Proceed. Both
 * paths fill the select lists through bindDropDownforUsernReportSearch and render the
 * UserManagementReports view with the model. On proceed, the form is validated and the shared
 * _EntGenerateReport object produces the report once its delivery type and details are set. The
 * result is then handled by delivery code D, E, P or X, and any messages reach the page through
 * ModelState.
 */
using static Utility.Standard.Util.ControllerConstants;
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using EntServiceLayer.Standard.Util;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models.UserManagement;
using Utility.Standard.Dto.Enterprise;
using GenDataLayer.Standard;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using EntUICOutbound.Standard;
using EntUICOutbound.Standard.Service;
using Microsoft.Extensions.Hosting;
using Serilog;
using Utility.Core.Models;
using Utility.Core.Util;
using Buttons = Utility.Core.Util.Buttons;

#endregion

namespace EntMvc.Core.Controllers
{
    public partial class UserManagementController : BaseController
    {
        #region handleUserReports

        /// <summary>
        /// Entry point for the report screen. On a post the model is filled from the form and the
        /// pressed button picks the path; a GET shows the search page. A posted button name that
        /// matches none of the three cases leaves result null, and null is returned.
        /// </summary>
        private ActionResult HandleUserReports(IFormCollection incommingFormCollection)
        {
            var model = new CreateUserVM();

            ActionResult result = null;

            if (IsPostBack)
            {
                // Blocks on the async model binding so that form_button_Name and the search fields
                // are set before the switch reads them.
                TryUpdateModelAsync(model).Wait();

                switch (model.form_button_Name)
                {
                    case Buttons.UserReport_Proceed:
                        result = UserReportSearch_Proceed(model);
                        break;
                    case Buttons.quit:
                        // Quit returns at once instead of going through result.
                        return Quit();
                    case Buttons.back:
                        // Back drops the posted values; UserReportSearchLoad also builds its own
                        // fresh model, so the form is reset either way.
                        model = new CreateUserVM();
                        result = UserReportSearchLoad(incommingFormCollection, model);
                        break;
                }
            }
            else
            {
                result = UserReportSearchLoad(incommingFormCollection, model);
            }

            return result;
        }

        /// <summary>
        /// The form collection and the incoming model are both ignored. A new CreateUserVM replaces
        /// the model, and ModelState is cleared so that no posted values or errors show on the
        /// reloaded page. Only the two report functions get their select lists bound; any other
        /// function renders the same view with a model whose lists were not bound here.
        /// </summary>
        private ActionResult UserReportSearchLoad(IFormCollection incommingFormCollection, CreateUserVM model)
        {

            model = new CreateUserVM();
            ActionResult result = null;
            ModelState.Clear();

            switch (webContext.IrpFunction)
            {
                case IrpFuncCode.USER_REPORT:
                    model = new CreateUserVM();
                    ModelState.Clear();
                    bindDropDownforUsernReportSearch(model);
                    break;

                case IrpFuncCode.ROLES_FUNCTION_REPORT:
                    model = new CreateUserVM();
                    ModelState.Clear();
                    bindDropDownforUsernReportSearch(model);
                    break;
            }

            result = View(DisplayPage.UserManagementReports.ToString(), model);
            return result;
        }

        
        
        /// <summary>
        /// Fills the model's select lists for the current function. Printer and delivery-type lists
        /// are built for both functions, and the role list is built for both. User preference, user
        /// type and status lists are built only for the users report. RoleIdList is appended to
        /// rather than assigned, so it must already be non-null on the model.
        /// </summary>
        private void bindDropDownforUsernReportSearch(CreateUserVM model)
        {
            var codeList_DELTYPE = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            // When the location has no default printers, delivery code P is removed from the code
            // table, so printing can't be chosen.
            if (StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            {
                codeList_DELTYPE.Remove("P");
            }
            // The printer list starts with a blank entry followed by the comma-separated default
            // printers, each used as both value and text. For example, "PR1,PR2" gives "", "PR1",
            // "PR2".
            List<string> printers = new();
            printers.Add(string.Empty);
            printers.AddRange(_ServiceUtil.DefaultPrinters(webContext.LocId).Split(',').ToList());
            model.PrinterList = new List<SelectListItem>();
            foreach (string str in printers)
            {
                model.PrinterList.Add(new SelectListItem()
                {
                    Value = str,
                    Text = str
                });
            }

            switch (webContext.IrpFunction)
            {
                case IrpFuncCode.ROLES_FUNCTION_REPORT:
                    //ElectronicDeliveryTypes should be filtered to have keys as P,E,X,D
                    codeList_DELTYPE = codeList_DELTYPE.Where(a => a.Key.equalsIgnoreCaseOr("P", "D", "E", "X"))
                                                       .ToDictionary(a => a.Key, a => a.Value);
                    model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(codeList_DELTYPE, false, "D").ToSelectListItems();


                    // Roles are fetched with two empty arguments; each role becomes an option with
                    // its id as the value and its description as the text.
                    List<MvRoleDto> MvRoleList = _MvRoleQueryService.getMvRoleDtoListForInquiry("", "");
                    foreach (MvRoleDto al in MvRoleList)
                    {
                        // An option is preselected when its description equals the part of
                        // model.RoleId before the first '-'. For example, RoleId "Clerk-7" selects
                        // the role described as "Clerk"; a null RoleId selects none.
                        model.RoleIdList.Add(new SelectListItem
                        {
                            Value = al.RoleId.ToString(),
                            Selected = model.RoleId != null && al.RoleDesc.Equals(model.RoleId.Split('-')[0]),
                            Text = al.RoleDesc.ToString()
                        });
                    }
                    // "ALL" is inserted at index 0 so it heads the list above the roles.
                    model.RoleIdList.Insert(0, new SelectListItem
                    {
                        Text = AppResources.lblAll,
                        Value = "ALL"
                    });
                    break;
                case IrpFuncCode.USER_REPORT:
                    // Same P, D, E, X filter as the roles report, with keys compared regardless of
                    // case.
                    codeList_DELTYPE = codeList_DELTYPE.Where(a => a.Key.equalsIgnoreCaseOr("P", "D", "E", "X"))
                                                       .ToDictionary(a => a.Key, a => a.Value);
                    model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(codeList_DELTYPE, false, "D").ToSelectListItems();
                    Dictionary<string, string> UserPreferenceListFromDB = new();
                    // Each user item is keyed by its Text. Dictionary.Add throws on a duplicate
                    // key, so two items with the same Text would fail the page load.
                    List<ListItemVo> ListUserPreference = _MvUserQueryService.getAllMvUserForInternal();

                    foreach (ListItemVo sp in ListUserPreference)
                    {
                        UserPreferenceListFromDB.Add(sp.Text, sp.Value);
                    }
                    model.UserPreferenceList = Constants.AppUtil.getSelectListItemsWithOutCode(UserPreferenceListFromDB, false, "").ToSelectListItems();
                    // The all-users entry is appended last and is preselected.
                    model.UserPreferenceList.Add(new SelectListItem
                    {
                        Text = AppResources.lblalluser,
                        Value = "ALL",
                        Selected = true
                    });
                    model.UserTypeList = Constants.AppUtil.getSelectListItemsWithOutCode(Constants.UserType, false, "").ToSelectListItems();
                    model.UserTypeList.Insert(0, new SelectListItem { Text = AppResources.lblAll, Value = "ALL" });
                    // Service provider "W" goes in at index 3, after ALL and the first two
                    // Constants.UserType entries. List.Insert throws if the list has fewer than
                    // three items at that point.
                    model.UserTypeList.Insert(3, new SelectListItem
                    {
                        Text = AppResources.lblServiceProvider,
                        Value = "W"
                    });
                    model.StatusList = Constants.AppUtil.getSelectListItemsWithOutCode(Constants.Status, false, "").ToSelectListItems();
                    model.StatusList.Insert(0, new SelectListItem { Text = AppResources.lblAll, Value = "ALL" });
                    // Builds the same role list as the roles report, including the preselection
                    // based on RoleId.
                    List<MvRoleDto> ListRoles = _MvRoleQueryService.getMvRoleDtoListForInquiry("", "");

                    foreach (MvRoleDto al in ListRoles)
                    {
                        model.RoleIdList.Add(new SelectListItem
                        {
                            Value = al.RoleId.ToString(),
                            Selected = model.RoleId != null && al.RoleDesc.Equals(model.RoleId.Split('-')[0]),
                            Text = al.RoleDesc.ToString()
                        });
                    }
                    model.RoleIdList.Insert(0, new SelectListItem { Text = AppResources.lblAll, Value = "ALL" });
                    break;

            }
        }

        /// <summary>
        /// Handles the Proceed button. Select lists are rebuilt first so the same view can be shown
        /// again, then the model is validated, and the report runs only when validation returns no
        /// errors. Every outcome, including errors and the print status message, ends in the same
        /// view, with messages placed in ModelState.
        /// </summary>
        private ActionResult UserReportSearch_Proceed(CreateUserVM model)
        {
            // Snapshot of the session taken before any report call; each download or X path
            // restores webContext from it afterwards.
            var sessionContext = webContext.ToSessionContext();
            string reportIRefno = string.Empty;
            bool result = false;
            string downloadUrl = null;
            AppErrors appErrors = new();

            bindDropDownforUsernReportSearch(model);
            appErrors = validatereport(model);
            string userIdForReport = string.Empty;
            // Internal users (type "I") are reported by UserId and every other type by
            // SrvcLocation. This is decided before the role handling below may change UserType to
            // "W", so E and W requests use SrvcLocation.
            if (StringUtil.equalsIgnoreCase(model.UserType, "I"))
                userIdForReport = model.UserId;
            else
                userIdForReport = model.SrvcLocation;

            if (appErrors.extractErrors() == null)
            {
                switch (webContext.IrpFunction)
                {
                    case IrpFuncCode.USER_REPORT:

                        MvRoleDto roleDto = null;

                        if (!StringUtil.equalsIgnoreCase(model.RoleId, "ALL")) //If given role id is null or ALL, it is direct report request. Else will do validations ahead.
                            roleDto = _MvRoleQueryService.getMvRoleDto(StringUtil.ConvertToInt(model.RoleId));

                        //If external srvc prvdr requested for report for role id, then roleDto will be null 
                        if (roleDto == null)
                        {
                            // With no role found, the request is remapped only when RoleId is ALL
                            // or the external or service-provider label and UserType is E or W.
                            // For W the service-provider role is looked up by name, and for E the
                            // external role by its upper-cased label. In both cases RoleId becomes
                            // that role's id and UserType becomes "W". For example, RoleId "ALL"
                            // with UserType "E" ends as the external role's id with UserType "W".
                            if (StringUtil.equalsIgnoreCaseOr(model.RoleId, "ALL", AppResources.lblExternal, AppResources.lblServiceProvider))
                            {
                                if (StringUtil.equalsIgnoreCaseOr(model.UserType, "E", "W"))
                                {
                                    if (StringUtil.equalsIgnoreCase(model.UserType, "W")) //To send callout and service_P
                                        roleDto = _MvRoleQueryService.getMvRoleDtoByName(AppResources.lblsrvcprvdr);
                                    else
                                        roleDto = _MvRoleQueryService.getMvRoleDtoByName(AppResources.lblExternal.ToUpper()); //To Send callout value
                                    model.RoleId = roleDto.RoleId.ToString();
                                    model.UserType = "W";
                                }
                            }

                        }
                        else //if any other role - and requested for service provider - have to make userType as E and roleId as the external id
                        {
                            // Applies the same remapping when the selected role's name is ALL, the
                            // external label or the service-provider label.
                            if (StringUtil.equalsIgnoreCaseOr(roleDto.RoleName, "ALL", AppResources.lblExternal, AppResources.lblsrvcprvdr))
                            {
                                if (StringUtil.equalsIgnoreCaseOr(model.UserType, "E", "W"))
                                {
                                    if (StringUtil.equalsIgnoreCase(model.UserType, "W")) //To send callout and service_P
                                        roleDto = _MvRoleQueryService.getMvRoleDtoByName(AppResources.lblsrvcprvdr);
                                    else
                                        roleDto = _MvRoleQueryService.getMvRoleDtoByName(AppResources.lblExternal.ToUpper()); //To Send callout value
                                    model.RoleId = roleDto.RoleId.ToString();
                                    model.UserType = "W";
                                }
                            }
                        }

                        // The generate call reads these properties from the shared report object,
                        // so they must be set before it runs.
                        _EntGenerateReport.ElectronicDeliveryType = model.ElecDevType;
                        _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;
                        reportIRefno = string.Empty;
                        // Returns the report reference and reports success through result.
                        reportIRefno = _EntGenerateReport.generateSecurityUsersReport(userIdForReport, model.UserType, model.Status,
                                                                                      model.RoleId, model.StartDate, model.StatusEffDate,
                                                                                      model.EndDate, model.EndDateTo, model.Printer, ref result,
                                                                                      webContext.ToSessionContext());
                        // D, E and P are compared case-sensitively here, while X below ignores
                        // case. For D on success, the errors from the display call are kept. On
                        // failure it is still called to get the download URL, its errors are
                        // dropped and GEN1355 is added instead.
                        if (model.ElecDevType.Equals("D"))
                        {
                            if (result)
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportIRefno, AppResources.lblusersreport, "D",
                                                                                   Constants.UtilSettings.AppUrl, out downloadUrl, webContext));
                                webContext.FromSessionContextVO(sessionContext);
                            }
                            else
                            {
                                _CoreUtil.ShowOrPrintReport(reportIRefno, AppResources.lblusersreport, "D",
                                                            Constants.UtilSettings.AppUrl, out downloadUrl, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                        }

                        // downloadUrl stays null unless the D branch set it, so for other delivery
                        // types this clears the auto-download script until X sets it again.
                        ViewBag.JavaScript = downloadUrl; // THIS WILL Auto Download with browser based option

                        if (model.ElecDevType.Equals("E"))
                        {
                            EmailVo mailTo = new EmailVo();
                            mailTo.Subject = AppResources.lblusersreport.ToUpper();
                            string versionOrPackage = EmailTemplateTxt.TemplateVersion; //Default Version
                            // The email result replaces appErrors, so the outcome of the email
                            // alone decides which messages are shown.
                            appErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT",
                                                                                         new List<string> { reportIRefno }, mailTo, model.EmailId,
                                                                                         versionOrPackage, "Email", null);
                        }

                        if (model.ElecDevType.Equals("P"))
                        {
                            // For printing, the report object's Message replaces the reference and
                            // is shown through an AppError built with false.
                            reportIRefno = _EntGenerateReport.Message; // Print Status
                            appErrors.addAppError(new AppError(reportIRefno, false));
                        }
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType, "X"))
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportIRefno, AppResources.lblusersreport, "X",
                                                                               Constants.UtilSettings.AppUrl, out downloadUrl, webContext));
                            webContext.FromSessionContextVO(sessionContext);
                            ViewBag.JavaScript = downloadUrl; // THIS WILL Auto Download with browser based option
                            // On failure, any messages from the X call are discarded and only
                            // GEN1355 remains.
                            if (!result)
                            {
                                appErrors = new();
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                        }
                        break;

                    case IrpFuncCode.ROLES_FUNCTION_REPORT:
                        // The roles-and-functions report follows the same delivery handling but
                        // passes only RoleId and Printer and skips the role remapping; X here is
                        // compared case-sensitively.
                        _EntGenerateReport.ElectronicDeliveryType = model.ElecDevType;
                        _EntGenerateReport.ElectronicDeliveryDetails = model.Printer;

                        string reportEntryfile = string.Empty;
                        reportEntryfile = _EntGenerateReport.generateRolesFunctionsReport(model.RoleId, model.Printer, ref result, webContext.ToSessionContext());
                        if (model.ElecDevType.Equals("D"))
                        {
                            if (result)
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportEntryfile, AppResources.lblrolefunctionsreport, "D", Constants.UtilSettings.AppUrl, out downloadUrl, webContext));
                                webContext.FromSessionContextVO(sessionContext);
                            }
                            else
                            {
                                _CoreUtil.ShowOrPrintReport(reportEntryfile, AppResources.lblrolefunctionsreport, "D", Constants.UtilSettings.AppUrl, out downloadUrl, webContext);
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                webContext.FromSessionContextVO(sessionContext);
                            }
                        }

                        ViewBag.JavaScript = downloadUrl;

                        if (model.ElecDevType.Equals("E"))
                        {
                            EmailVo mailTo = new EmailVo();
                            mailTo.Subject = AppResources.lblrolefunctionsreport.ToUpper();
                            string versionOrPackage = EmailTemplateTxt.TemplateVersion; //Default Version
                            appErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string> { reportEntryfile }, mailTo, model.EmailId, versionOrPackage, "Email", null);
                        }
                        if (model.ElecDevType.Equals("P"))
                        {
                            // The print status is stored in reportIRefno, which this branch uses
                            // for nothing else.
                            reportIRefno = _EntGenerateReport.Message; // Print Status
                            appErrors.addAppError(new AppError(reportIRefno, false));
                        }
                        if (model.ElecDevType.Equals("X"))
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportEntryfile, AppResources.lblrolefunctionsreport, "X", Constants.UtilSettings.AppUrl, out downloadUrl, webContext));
                            webContext.FromSessionContextVO(sessionContext);
                            ViewBag.JavaScript = downloadUrl;

                            if (!result)
                            {
                                appErrors = new();
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                        }
                        break;
                }
                // Only messages still present after delivery are copied to ModelState for display.
                if (appErrors.extractString() != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            else
            {
                // Validation failed, so its errors are shown and no report is generated.
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            return View(DisplayPage.UserManagementReports.ToString(), model);
        }

        #endregion handleUserReports
    }
}
