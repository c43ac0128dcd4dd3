/*
 * Prepares and checks the admin controller's ledger report page and its admin report search page.
 * For the ledger page, `LedgerReportPageLoad` starts from a fresh model. `bindLedgerReportDDl`
 * then fills the report type, office, delivery channel and printer lists. `validateLedgerReport`
 * collects date and delivery errors into an `AppErrors`, and `SendEmail` passes one file path and
 * the model's address to the correspondence service. `getDeliveryTypeListJson` returns the
 * delivery choices for a chosen report type as JSON, and `HandleAdminReportSearch` routes search
 * postbacks by button name. The code reads `webContext` (role, location, language, function) and
 * shares controller `ModelState` throughout.
 */
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Utility.Standard.Util;

using static Utility.Standard.Resources.AppResources;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Core.Models.Admin;
using Microsoft.AspNetCore.Http;
using Utility.Standard;
using Utility.Core.Models;
namespace IRPMvc.Core.Controllers
{
    public partial class AdminController : BaseController
    {

        [NonAction]
        private AppErrors SendEmail(ref AppErrors appErrors, SessionContext context, string[] countPath, LedgerReportVM model)
        {
            // The subject, template and notification URL are fixed values, so only the attachment
            // and recipient vary between calls.
            Utility.Standard.Vo.Enterprise.EmailVo emailVo = new Utility.Standard.Vo.Enterprise.EmailVo();
            emailVo.Subject = "Ledger Report";
            String EmailTemplateTxt = Constants.EmailTemplateTxt.CREDENTIALTEMPLATE;
            emailVo.MtUrl = Utility.Standard.Util.Constants.UtilSettings.AppUrlPathForEmailNotification;
            // Only the second entry of `countPath` is attached, so the array needs at least two
            // elements or an `IndexOutOfRangeException` is thrown. The service result is merged
            // into the same `AppErrors` that is also returned.
            appErrors.addAppErrors(_iCorrespondenceCommandService.sendEmailForAllApp(context, "IRP"/*In this API only IRP uses this so hard coding as IRP*/, new List<string>() { countPath[1] }, emailVo, model.EmailId, EmailTemplateTxt, "Email"));
            return appErrors;
        }

        /// <summary>
        /// Method for Irp Ledger Validation
        /// </summary>
        /// <param name="appErrors"></param>
        /// <param name="model"></param>

        [NonAction]
        private void validateLedgerReport(AppErrors appErrors, LedgerReportVM model)
        {

            // Date rules depend on `PaymentDateOption` first and report type second. With
            // `PAYMENT_DATE` or `DEPOSIT_DATE` set, only types S, W, E, U and A get date checks.
            // The P/D branch runs only when the option is null or matches neither value, so option
            // `PAYMENT_DATE` with type P checks no date.
            if (model.PaymentDateOption != null && StringUtil.equalsIgnoreCase(model.PaymentDateOption, "PAYMENT_DATE"))
            {
                if (StringUtil.equalsIgnoreCaseOr(model.ReportType, new string[] { "S", "W", "E", "U", "A" }))
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(lblPaymentFromDate, model.FromDate));
                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(lblToDate, model.ToDate));
                    // The order check runs only when `extractErrors` finds nothing in the whole
                    // collection, so an error already added by the caller also skips it.
                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        // A positive `CompareTo` means the from date is later than the to date,
                        // and equal dates pass. For example, from 03/10 and to 03/05 adds
                        // `IRPREP19`, formatted with the from and to labels.
                        if (StringUtil.ConvertToDateTime(model.FromDate).CompareTo(StringUtil.ConvertToDateTime(model.ToDate)) > 0)
                        {
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPREP19), lblFromDate, lblToDate)));
                        }
                    }
                }
            }
            else if (model.PaymentDateOption != null && StringUtil.equalsIgnoreCase(model.PaymentDateOption, "DEPOSIT_DATE"))
            {
                if (StringUtil.equalsIgnoreCaseOr(model.ReportType, new string[] { "S", "W", "E", "U", "A" }))
                {
                    // A null `PaymentDate` is passed as an empty string, so `ValidateDate` reports
                    // the deposit date as missing rather than skipping it.
                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(lblDepoDate, model.PaymentDate.HasValue ? StringUtil.DateToString(model.PaymentDate.Value) : string.Empty));
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.ReportType, new string[] { "P", "D" }))
            {
                // Types P and D always need a deposit date, taken from the same nullable
                // `PaymentDate` field.
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(lblDepoDate, model.PaymentDate.HasValue ? StringUtil.DateToString(model.PaymentDate.Value) : string.Empty));
            }
            // Delivery checks apply only when a delivery type is posted. "P" is matched exactly,
            // while "E" is matched ignoring case.
            if (model.ElecDelType != null)
            {
                if (model.ElecDelType.Equals("P"))
                {
                    // A printer name of only spaces counts as missing, because it is trimmed
                    // before the empty comparison.
                    if (model.PrinterName == null || model.PrinterName.Trim().Equals(string.Empty))
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY67)));
                    }
                }
                else if (StringUtil.equalsIgnoreCase(model.ElecDelType, "E"))
                {
                    // A blank address gets the required-field message, and only a non-blank
                    // address goes on to format validation.
                    if (StringUtil.isBlank(model.EmailId))
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY01), lblEmail));

                    }
                    else
                        appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(Utility.Standard.Resources.AppResources.lblEmail, model.EmailId));
                }
            }
        }

        [NonAction]
        private ActionResult LedgerReportPageLoad(IFormCollection incommingFormCollection, LedgerReportVM model)
        {
            // The incoming model is replaced and `ModelState` cleared, so posted values cannot
            // repopulate the freshly loaded page.
            model = new LedgerReportVM();
            ModelState.Clear();
            bindLedgerReportDDl(incommingFormCollection, model);
            return View(ControllerConstants.DisplayPage.LedgerReport.ToString(), model);
        }

        [NonAction]
        private void bindLedgerReportDDl(IFormCollection incommingFormCollection, LedgerReportVM model)
        {
            // Report types are bound first because that step may clear `ModelState` and defaults
            // `PaymentDateOption`. The office step then reads `ReportType` to pick which locations
            // to show.
            bindLedgerReportTypes(model);
            showOfficeLocation(model);
            bindLedgerReportElectDelChannel(model);
            forPrinters(model);
        }

        [NonAction]
        private void bindLedgerReportElectDelChannel(LedgerReportVM model)
        {
            // Loads the DELTYPE code table in the user's language and keeps only D and E.
            // `getDeliveryTypeListJson` supplies a different subset once a report type is picked.
            List<SelectListItem> ListCodeTable = (ListCodeTable = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), false, "D").ToSelectListItems());
            ListCodeTable = (from a in ListCodeTable
                             where a.Value == "D" || a.Value == "E"
                             select a).ToList();
            // The empty list is overwritten on the next line by the filtered list.
            model.ElecDelTypeList = new List<SelectListItem>();
            model.ElecDelTypeList = ListCodeTable;
        }


        /// <summary>
        /// Bind Ledger Report Types
        /// </summary>
        /// <param name="model"></param>
        [NonAction]
        private void bindLedgerReportTypes(LedgerReportVM model)
        {
            // `ModelState` is cleared only when valid, so any validation messages stay visible
            // when the page is redisplayed.
            if (ModelState.IsValid == true)
                ModelState.Clear();


            List<SelectListItem> ListCodeTable = (ListCodeTable = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("LEDREP", webContext.UserLanguagePref), false, "").ToSelectListItems());
            // The P entry is appended after the LEDREP code table items. Its text reads "P - DAILY
            // PERMIT DETAILS".
            ListCodeTable.Add(new SelectListItem() { Text = "P" + " - " + "DAILY PERMIT DETAILS", Value = "P" });
            // For the CSR ledger function only type D survives, which also drops the P entry added
            // above.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CSR Ledger Report"))
            {
                ListCodeTable = (from a in ListCodeTable
                                 where a.Value == "D"
                                 select a).ToList();
            }
            model.ReportTypeList = new List<SelectListItem>();
            model.ReportTypeList = ListCodeTable;
            // A blank option defaults to `PAYMENT_DATE`, the branch whose dates
            // `validateLedgerReport` checks as a from/to pair.
            if (StringUtil.isBlank(model.PaymentDateOption))
            {
                model.PaymentDateOption = "PAYMENT_DATE";
            }
        }

        [NonAction]
        private void showOfficeLocation(LedgerReportVM model)
        {
            // Collects control identifiers that are handed to `setDisableProp` at the end.
            List<string> displayProps = new List<string>();
            string[] strSuperUserRoles = Constants.IrpSettings.SuperRoles.Split(',');
            string[] strLBPRoles = Constants.UtilSettings.RoleLBP.Split(',');
            // Report type W limits the office list to web-user offices and omits the all-offices
            // entry.
            if ((model.ReportType != null) && (model.ReportType.Equals("W")))
                bindLocationDdl(true, model);
            else
                bindLocationDdl(false, model);
            // Users outside both the super and LBP role lists get the location control added to
            // the disable list, unless their role has financial location enabled.
            if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, strSuperUserRoles) && !StringUtil.equalsIgnoreCaseOr(webContext.Role, strLBPRoles))
            {
                bool finLocControlVo = Constants.AppUtil.checkForFinancialLocationEnable(webContext.Role.ToString());
                if (!finLocControlVo)
                    displayProps.Add(_htmlHelperledgerReport.cIdForController(m => m.ServiceLocation).ToString());
            }
            // The CSR ledger function always adds the location control, even when the role check
            // above already added it.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CSR Ledger Report"))
            {
                displayProps.Add(_htmlHelperledgerReport.cIdForController(m => m.ServiceLocation).ToString());
            }
            if (model.ReportType != null)
            {
                // Report type C adds the control's name form from `cNameFor`, not the id form used
                // elsewhere.
                if (StringUtil.equalsIgnoreCase(model.ReportType, "C"))
                {
                    displayProps.Add(_htmlHelperledgerReport.cNameFor(m => m.ServiceLocation).ToString());
                }
            }
            // For any type other than W, an empty location defaults to the user's own `LocId`.
            // Collection roles are then forced to "O", which matches the all-offices entry that
            // `bindLocationDdl` adds for non-W lists.
            if (model.ReportType == null || !(model.ReportType.Equals("W")))
            {
                if (string.IsNullOrEmpty(model.ServiceLocation))
                    model.ServiceLocation = webContext.LocId.ToString();
                if (StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.CollectionRoles.Split(',')))
                {
                    model.ServiceLocation = "O";
                }
            }
            model.setDisableProp(displayProps);
        }

        [NonAction]
        public void bindLocationDdl(Boolean bindWebUserLoc, LedgerReportVM model)
        {
            // Takes the "F" location list and drops every office of type D before any other
            // filtering.
            List<CdLocationDto> cdLocations = _iCdLocationQueryService.getCdLocationDtoList("F");
            cdLocations.RemoveAll(a => (a.OffType.Equals("D")));
            // When `bindWebUserLoc` is true, only type W offices remain.
            if (bindWebUserLoc)
            {
                cdLocations = (from a in cdLocations
                               where a.OffType == "W"
                               select a).ToList();
            }
            model.ServiceLovationList = new List<SelectListItem>();
            // The application type list is filled here as well, so every caller of this method
            // gets it.
            List<SelectListItem> lstAppType = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("LEDAPPTYPE", webContext.UserLanguagePref), false, "").ToSelectListItems();
            model.ApplicationTypeList = lstAppType.ToList();
            // Locations are sorted by name before the CSR filter, which keeps only the office
            // whose trimmed `LocId` equals the user's trimmed `OfficeId`.
            cdLocations = cdLocations.OrderBy(a => a.LocName).ToList();
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CSR Ledger Report"))
            {
                cdLocations = (from a in cdLocations
                               where a.LocId.Trim() == webContext.OfficeId.Trim()
                               select a).ToList();
            }
            foreach (CdLocationDto cdLoc in cdLocations)
            {
                // Each entry shows "LocId-LocName" and posts the `LocId` as its value.
                model.ServiceLovationList.Add(new SelectListItem() { Text = cdLoc.LocId.ToString() + "-" + cdLoc.LocName, Value = cdLoc.LocId.ToString() });
            }

            // The all-offices choice "O" is added last, only for the non-web-user list.
            if (!(bindWebUserLoc))
            {
                model.ServiceLovationList.Add(new SelectListItem() { Text = Utility.Standard.Resources.AppResources.txtAllOffice, Value = "O" });
            }

        }

        [NonAction]
        private void forPrinters(LedgerReportVM model)
        {
            model.PrinterList = new List<SelectListItem>();
            // The location's default printer string is split on commas, and each piece becomes
            // both the text and the value. An empty string yields one item with empty text.
            model.PrinterList.AddRange(
            _serviceUtil.DefaultPrinters(webContext.LocId).Split(',').ToList<string>().Select(a => new SelectListItem() { Text = a, Value = a }).ToList());
        }



        #region LedgerReport Actions
        /// <summary>
        /// Called with the selected report type to refresh the delivery choices. A null or empty
        /// type returns null instead of JSON.
        /// </summary>
        public ActionResult getDeliveryTypeListJson(string reportType)
        {
            List<SelectListItem> ListCodeTable = new List<SelectListItem>();

            if (string.IsNullOrEmpty(reportType))
            {
                return null;
            }
            else
            {
                ListCodeTable = (ListCodeTable = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), false, "D").ToSelectListItems());
                // Type C keeps delivery codes D and C, and every other type keeps D and P.
                if (reportType == "C")
                {
                    ListCodeTable = (from a in ListCodeTable
                                     where a.Value == "D" || a.Value == "C"
                                     select a).ToList();
                }
                else
                {
                    ListCodeTable = (from a in ListCodeTable
                                     where a.Value == "D" || a.Value == "P"
                                     select a).ToList();
                }
                // P is removed when the user's location has no default printers. For example, type
                // S at a location with a blank printer string returns only D.
                if (StringUtil.isBlank(_serviceUtil.DefaultPrinters(webContext.LocId)))
                {
                    ListCodeTable = (from a in ListCodeTable
                                     where !StringUtil.equalsIgnoreCase(a.Value, "P")
                                     select a).ToList();
                }
                return Json(ListCodeTable);
            }
        }

        #endregion

        #region AdminReport Search Actions
        /// <summary>
        /// Every call starts from a new search model. A postback binds the form into it
        /// synchronously with `Wait()`, then branches on `form_button_Name`.
        /// </summary>
        private ActionResult HandleAdminReportSearch(IFormCollection incommingFormCollection)
        {
            AdminReportSearchVM mdlAdminReportSearch = new AdminReportSearchVM();
            ActionResult viewAdminReportSarch = null;

            if (this.IsPostBack)
            {
                TryUpdateModelAsync<AdminReportSearchVM>(mdlAdminReportSearch).Wait();
                switch (mdlAdminReportSearch.form_button_Name)
                {
                    case Buttons.Proceed:
                        viewAdminReportSarch = AdminReportSearchProceedBtn_Click(mdlAdminReportSearch);
                        break;
                    // Main menu returns `Quit()` at once, skipping the shared return below.
                    case Buttons.goToMainMenu:
                        return Quit();
                    case Buttons.reset:
                        mdlAdminReportSearch = new AdminReportSearchVM();
                        viewAdminReportSarch = AdminReportSearchLoad(incommingFormCollection, mdlAdminReportSearch);
                        break;
                    // `numericPopup` and unknown buttons leave the result null.
                    case Buttons.numericPopup:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                viewAdminReportSarch = AdminReportSearchLoad(incommingFormCollection, mdlAdminReportSearch);
            }
            return viewAdminReportSarch;
        }
        /// <summary>
        /// The passed model is replaced and `ModelState` cleared. Dropdowns are bound once here, so
        /// functions that keep this model retain those lists.
        /// </summary>
        private ActionResult AdminReportSearchLoad(IFormCollection incommingFormCollection, AdminReportSearchVM mdlAdminReportSearch)
        {
            mdlAdminReportSearch = new AdminReportSearchVM();
            ActionResult viewAdminReportSarch = null;
            ModelState.Clear();
            bindDropDownforAdminReportSearch(mdlAdminReportSearch);

            // `webContext.IrpFunction` selects the setup. Several cases create yet another model,
            // which discards the binding above, and bind it again.
            switch (webContext.IrpFunction)
            {
                case "Annual Report of Plan Activity":
                    mdlAdminReportSearch = new AdminReportSearchVM();
                    ModelState.Clear();
                    // Defaults the range to January 1 of the current year through today. For
                    // example, any day in a given year starts the range on January 1 of that year.
                    mdlAdminReportSearch.FromDate = new DateTime(DateTime.Now.Year, 1, 1);
                    mdlAdminReportSearch.ToDate = DateTime.Today;
                    RequiredProperty(mdlAdminReportSearch);
                    bindDropDownforAdminReportSearch(mdlAdminReportSearch);
                    showHideDetails(mdlAdminReportSearch);
                    break;
                case "ACCOUNT_LIST":
                case "CMV_VEHICLE_REG_REPORT":
                    mdlAdminReportSearch = new AdminReportSearchVM();
                    ModelState.Clear();
                    RequiredProperty(mdlAdminReportSearch);
                    bindDropDownforAdminReportSearch(mdlAdminReportSearch);
                    showHideDetails(mdlAdminReportSearch);
                    List<string> displayPropsAcctListRep = new List<string>();
                    // When the base jurisdiction is one of the listed codes, the county
                    // distribution control is disabled.
                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "WV", "ID", "DC", "CT", "AB", "BC" }))
                    {
                        displayPropsAcctListRep.Add(_htmlHelperAdminReportSearchVM.cIdForController(m => m.CountyDistribution).ToString());
                    }
                    mdlAdminReportSearch.setDisableProp(displayPropsAcctListRep);
                    break;
                case "TA REPORT":
                case "EQUIPMENT_BY_USDOT":
                    ModelState.Clear();
                    Dictionary<string, string> dicfleetTypes = _iCodeTableQueryService.getAllCodeTable("FLTAPTYP", webContext.UserLanguagePref);
                    // TA and USDOT equipment reports keep the first model and add the FLTAPTYP
                    // fleet type list to it.
                    mdlAdminReportSearch.Fleettypes = Constants.AppUtil.getSelectListItemsWithCode(dicfleetTypes, true, "").ToSelectListItems();

                    break;
                case "NON BILLED TA":

                    ModelState.Clear();
                    break;
                case "PRISM SUSPENSION/DENIAL":

                case "VEHICLE_GVW_REPORT":
                case "SUPPLEMENT_TRACKING":




                    mdlAdminReportSearch = new AdminReportSearchVM();
                    ModelState.Clear();
                    showHideDetails(mdlAdminReportSearch);
                    bindDropDownforAdminReportSearch(mdlAdminReportSearch);

                    break;

                // These two functions use the model bound before the switch without changes.
                case "JURIDICTIONAL_DIST/FEE_LISTING":

                    break;
                case "AUDIT_APPORTIONED_VEH_LISTING":

                    break;
                case "NON-RENEWED_ACC_REPORT":



                    // Fields are named here as literal property names rather than through the HTML
                    // helper used in other cases.
                    List<String> displayPropsNonRen = new List<String>();
                    displayPropsNonRen.Add("FleetExpYear");
                    displayPropsNonRen.Add("FleetExpMonth");

                    // Non-renewed reports default to last year's fleets only, with expiry year and
                    // month required.
                    mdlAdminReportSearch.LastYearFleetOnly = true;
                    mdlAdminReportSearch.setRequiredProps(displayPropsNonRen);
                    break;
                case "YEAR END VEHICLE":
                    // Initialization for year-end vehicles is done by a helper on the existing
                    // model, followed by field visibility setup.
                    AnnualActivityPlan_init(mdlAdminReportSearch);
                    showHideDetails(mdlAdminReportSearch);
                    break;
                case "JUR_FEE_REPORT":
                    List<String> displayPropsJuriFeeReport = new List<String>();
                    // `FromDt` and `ToDt` are marked required through their generated control ids.
                    displayPropsJuriFeeReport.Add(_htmlHelperAdminReportSearchVM.cIdForController(m => m.FromDt).ToString());
                    displayPropsJuriFeeReport.Add(_htmlHelperAdminReportSearchVM.cIdForController(m => m.ToDt).ToString());
                    mdlAdminReportSearch.setRequiredProps(displayPropsJuriFeeReport);
                    break;
                case "LARGE_ACCOUNTS":
                    // Large accounts default the vehicle threshold to 100.
                    mdlAdminReportSearch.NumberofVehicles = 100;
                    break;
                case "DAILY_USER_REPORT":
                    List<String> displayPropsDailyUserReport = new List<String>();
                    // The daily user report requires `InventoryDate` and fills its own dropdowns.
                    displayPropsDailyUserReport.Add("InventoryDate");
                    mdlAdminReportSearch.setRequiredProps(displayPropsDailyUserReport);
                    showHideDetails(mdlAdminReportSearch);
                    FillDropDownlist(mdlAdminReportSearch);
                    break;
                case "ORIGINALS_NOT_PAID":
                    SupplementsNotPaid_init(mdlAdminReportSearch);
                    break;
                case "SUPPLEMENTS_PAID_NOT_COMPLETED":
                    SupplementsPaidNotCompleted_init(mdlAdminReportSearch);
                    break;
                case "SUPPLEMENT_REPORT":
                    Supplement_init(mdlAdminReportSearch);
                    break;
                case "ACCOUNT_PAID_REPORT":
                    AccountPaidReport_init(mdlAdminReportSearch);
                    break;
                case "ADMINISTRATION FEE REVENUE":
                case "OFFICE STATISTICS":
                    mdlAdminReportSearch = new AdminReportSearchVM();
                    ModelState.Clear();
                    RequiredProperty(mdlAdminReportSearch);
                    bindDropDownforAdminReportSearch(mdlAdminReportSearch);
                    showHideDetails(mdlAdminReportSearch);
                    break;
                case "CERTIFIED CHEQUE REPORT":
                    mdlAdminReportSearch = new AdminReportSearchVM();
                    ModelState.Clear();
                    // `FromDate` takes `DateTime.Now`, so it carries the time of day, unlike the
                    // `DateTime.Today` values elsewhere.
                    mdlAdminReportSearch.FromDate = DateTime.Now;
                    RequiredProperty(mdlAdminReportSearch);
                    bindDropDownforAdminReportSearch(mdlAdminReportSearch);
                    showHideDetails(mdlAdminReportSearch);
                    break;
                case "SUPPLEMENT_KEYED":
                    Dictionary<string, string> dictSm = _iCodeTableQueryService.getAllCodeTable("FLTAPTYP", webContext.UserLanguagePref);
                    // `Dictionary.Add` throws `ArgumentException` if the code table already has a
                    // P key. The permit entry is added before conversion to list items.
                    dictSm.Add("P", "PERMIT".ToUpper());
                    mdlAdminReportSearch.Fleettypes = Constants.AppUtil.getSelectListItemsWithCode(dictSm, true, "").ToSelectListItems();
                    List<string> displayPropsSuppKeyed = new List<string>();
                    // Start and end dates are required for the supplement-keyed report.
                    displayPropsSuppKeyed.Add(_htmlHelperAdminReportSearchVM.cIdForController(m => m.StartDate).ToString());
                    displayPropsSuppKeyed.Add(_htmlHelperAdminReportSearchVM.cIdForController(m => m.EndDate).ToString());
                    mdlAdminReportSearch.setRequiredProps(displayPropsSuppKeyed);
                    break;
                case "INACTIVE_ACCOUNT":
                    mdlAdminReportSearch = new AdminReportSearchVM();
                    ModelState.Clear();
                    bindDropDownforAdminReportSearch(mdlAdminReportSearch);
                    showHideDetails(mdlAdminReportSearch);
                    break;
                case "AGING_REPORT":
                    // The run date is stored as text in `Constants.DateFormat`, not as a
                    // `DateTime`.
                    mdlAdminReportSearch.RunDate = DateTime.Today.ToString(Constants.DateFormat);
                    break;

            }
            // Functions matching no case fall through and render with the model bound before the
            // switch.
            viewAdminReportSarch = View(ControllerConstants.DisplayPage.AdminReportSearch.ToString(), mdlAdminReportSearch);

            return viewAdminReportSarch;
        }

        #endregion AdminReport Search Actions
    }
}
