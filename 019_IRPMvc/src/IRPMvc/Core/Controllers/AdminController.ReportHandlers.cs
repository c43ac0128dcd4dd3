using System;
using System.Collections.Generic;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Models.Admin;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;
using Constants = Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// The set-up, validation and proceed handlers of the Admin report search that the report
    /// switch calls for the annual plan activity, the year-end vehicle, the supplements paid but
    /// not completed and the account paid reports.
    /// </summary>
    public partial class AdminController : BaseController
    {
        /// <summary>
        /// Offers display and print delivery and the fleet types, and marks the report year as
        /// required.
        /// </summary>
        private void AnnualActivityPlan_init(AdminReportSearchVM adminReportSearchVM)
        {
            Dictionary<string, string> deliveryMethods = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            Dictionary<string, string> displayOrPrint = new Dictionary<string, string>();
            foreach (var deliveryMethod in deliveryMethods)
            {
                if (StringUtil.equalsIgnoreCaseOr(deliveryMethod.Key, "D", "P"))
                {
                    displayOrPrint.Add(deliveryMethod.Key, deliveryMethod.Value);
                }
            }
            adminReportSearchVM.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(displayOrPrint, false, "D").ToSelectListItems();

            Dictionary<string, string> fltDTypeCds = _iCodeTableQueryService.getAllCodeTable("FLTAPTYP", webContext.UserLanguagePref);
            adminReportSearchVM.Fleettypes = Constants.AppUtil.getSelectListItemsWithCode(fltDTypeCds, true, "").ToSelectListItems();

            List<string> requiredIds = new List<string>();
            requiredIds.Add(_htmlHelperAdminReportSearchVM.cIdForController(m => m.ReportYear).ToString());
            adminReportSearchVM.setRequiredProps(requiredIds);
        }

        /// <summary>
        /// Adds a report-year error to the controller's appErrors when the year is missing or out
        /// of range.
        /// </summary>
        private void AnnualActivityPlan_ServerValidate(AdminReportSearchVM adminReportSearchVM)
        {
            string lsYear = adminReportSearchVM.ReportYear != null ? adminReportSearchVM.ReportYear.ToString() : string.Empty;
            appErrors.addAppErrors(Constants.AppUtil.ValidateYear(lsYear, AppResources.lblReportYear));
        }

        /// <summary>
        /// Same lists and required fields as the originals-not-paid report: display or
        /// spreadsheet delivery, fleet types, fleet expiration year and month.
        /// </summary>
        private void SupplementsPaidNotCompleted_init(AdminReportSearchVM adminReportSearchVM)
        {
            SupplementsNotPaid_init(adminReportSearchVM);
        }

        /// <summary>
        /// Builds the supplements paid but not completed report for the fleet expiration year and
        /// month and shows it ("D") or offers the spreadsheet ("X"). GEN1355 when nothing is found.
        /// </summary>
        private ActionResult SupplementsPaidNotCompleted_Proceed(AdminReportSearchVM adminReportSearchVM)
        {
            SupplementsNotPaid_ServerValidate(adminReportSearchVM);
            appErrors.addAppErrors(Constants.AppUtil.ValidateMonth(adminReportSearchVM.Month.ToString(), AppResources.lblFleetExpirationMonth));

            if (appErrors.extractErrors() == null && ModelState.IsValid)
            {
                ModelState.Clear();
                SessionContext scPre = webContext.ToSessionContext();
                GenerateReport reportGenerator = _iUnityContainer.Resolve<GenerateReport>();
                bool isDataFound = false;
                string filePath = string.Empty;
                string filenameAbsolute = null;
                short year = Convert.ToInt16(adminReportSearchVM.Year ?? 0);
                short month = Convert.ToInt16(adminReportSearchVM.Month ?? 0);
                string fleetType = adminReportSearchVM.FltType ?? string.Empty;

                if (StringUtil.equalsIgnoreCase(adminReportSearchVM.ElecDevType, "X"))
                {
                    filePath = reportGenerator.SupplementPaidNotCompletedReportInExcel(year, month, fleetType, ref isDataFound, webContext.UserId, webContext.UserLanguagePref, "X");
                }
                else
                {
                    filePath = reportGenerator.SupplementPaidNotCompletedReport(year, month, fleetType, ref isDataFound, webContext.UserId, webContext.UserLanguagePref, "D");
                }

                if (isDataFound && StringUtil.isNotBlank(filePath))
                {
                    string deliveryType = StringUtil.equalsIgnoreCase(adminReportSearchVM.ElecDevType, "X") ? "X" : "D";
                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(filePath, AppResources.lblSupplementPaidButNotCompleted, deliveryType, Constants.UtilSettings.AppUrl, out filenameAbsolute, webContext));
                    webContext.FromSessionContextVO(scPre);
                    ViewBag.JavaScript = filenameAbsolute;
                }
                else
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1355), false));
                }
            }
            SetErrors(appErrors);
            return View(DisplayPage.ADMIN_REPORT_SEARCH.ToString(), adminReportSearchVM);
        }

        /// <summary>
        /// Offers the service locations (the user's own office first chosen), display or
        /// spreadsheet delivery, and marks the date range as required.
        /// </summary>
        private void AccountPaidReport_init(AdminReportSearchVM adminReportSearchVM)
        {
            Dictionary<string, string> deliveryMethods = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            Dictionary<string, string> displayOrExcel = new Dictionary<string, string>();
            foreach (var deliveryMethod in deliveryMethods)
            {
                if (StringUtil.equalsIgnoreCaseOr(deliveryMethod.Key, "D", "X"))
                {
                    displayOrExcel.Add(deliveryMethod.Key, deliveryMethod.Value);
                }
            }
            adminReportSearchVM.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(displayOrExcel, false, "D").ToSelectListItems();
            adminReportSearchVM.ServiceLocationList = Constants.AppUtil.getLocationSelectListItemsWithCode(_iCdLocationQueryService.getCdLocationDtoList("F"), false).ToSelectListItems();
            if (adminReportSearchVM.ServiceLocation == null)
            {
                adminReportSearchVM.ServiceLocation = webContext.OfficeId;
            }

            List<string> requiredIds = new List<string>();
            requiredIds.Add(_htmlHelperAdminReportSearchVM.cIdForController(m => m.FromDt).ToString());
            requiredIds.Add(_htmlHelperAdminReportSearchVM.cIdForController(m => m.ToDt).ToString());
            adminReportSearchVM.setRequiredProps(requiredIds);
        }

        /// <summary>
        /// Builds the account paid report of one office for the date range and shows it ("D") or
        /// offers the spreadsheet ("X"). GEN1355 when no paid supplement is found.
        /// </summary>
        private ActionResult AccountPaidReport_Proceed(AdminReportSearchVM adminReportSearchVM)
        {
            adminReportSearchVM.FromDt = adminReportSearchVM.FromDt ?? string.Empty;
            adminReportSearchVM.ToDt = adminReportSearchVM.ToDt ?? string.Empty;
            appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblFromDate, adminReportSearchVM.FromDt.Trim()));
            appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate, adminReportSearchVM.ToDt.Trim()));

            if (appErrors.extractErrors() == null && ModelState.IsValid)
            {
                ModelState.Clear();
                SessionContext scPre = webContext.ToSessionContext();
                GenerateReport reportGenerator = _iUnityContainer.Resolve<GenerateReport>();
                bool isDataFound = false;
                string filenameAbsolute = null;
                string deliveryType = StringUtil.equalsIgnoreCase(adminReportSearchVM.ElecDevType, "X") ? "X" : "D";
                string filePath = reportGenerator.GenerateAccountPaid(StringUtil.ConvertToDateTime(adminReportSearchVM.FromDt), StringUtil.ConvertToDateTime(adminReportSearchVM.ToDt),
                    adminReportSearchVM.ServiceLocation, ref isDataFound, adminReportSearchVM.Printer, deliveryType, scPre);

                if (isDataFound && StringUtil.isNotBlank(filePath))
                {
                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(filePath, AppResources.lblAccountPaid, deliveryType, Constants.UtilSettings.AppUrl, out filenameAbsolute, webContext));
                    webContext.FromSessionContextVO(scPre);
                    ViewBag.JavaScript = filenameAbsolute;
                }
                else
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1355), false));
                }
            }
            SetErrors(appErrors);
            return View(DisplayPage.ADMIN_REPORT_SEARCH.ToString(), adminReportSearchVM);
        }
    }
}
