/*
 * Validates the search inputs for administrative reports before they run, picking the rules by the
 * current IRP function name in webContext. validateAdminreport builds a new AppErrors and applies
 * the checks for the matched function. These include year and month formats, date formats and
 * order, dates not in the future, range-length limits, delivery-method requirements and fleet
 * lookups through the fleet query service. It returns the collected errors and, for several
 * functions, writes defaulted values back into the view model it was given. Within a case, later
 * comparisons are often gated on the earlier format checks having found nothing. Two other helpers
 * serve the supplements-not-paid screen: one fills its delivery-method and fleet-type lists from
 * code tables and marks year and month as required, and one adds a year error to the controller's
 * own appErrors.
 */
using System;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Core.Models.Admin;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class AdminController : BaseController
    {
        /// <summary>
        /// Each call starts from an empty AppErrors and returns it. A function name that no case
        /// matches, or a case holding only break (ACCOUNT_LIST, YEAR END VEHICLE, DAILY ACCOUNTING
        /// REPORT, SUPPLEMENTS_PAID_NOT_COMPLETED), returns it with nothing added. Cases add errors
        /// rather than stopping, so one call can report several problems. Several cases assign to
        /// properties of the model passed in, and the caller sees those changes after the call.
        /// </summary>
        public AppErrors validateAdminreport(AdminReportSearchVM mdlAdminReportSearch)
        {
            var appErrors = new AppErrors();


            // The switch compares webContext.IrpFunction with exact, case-sensitive string
            // literals, so a name in any other casing or spelling gets no checks at all.
            switch (webContext.IrpFunction)
            {
                case "Annual Report of Plan Activity":

                    // A null ReportYear is passed as an empty string, so ValidateYear always
                    // receives a string.
                    string lsYear = mdlAdminReportSearch.ReportYear != null
              ? mdlAdminReportSearch.ReportYear.ToString()
              : string.Empty;

                    appErrors.addAppErrors(Constants.AppUtil
                    .ValidateYear(lsYear, AppResources.lblReportYear));

                    break;
                case "ACCOUNT_LIST":

                    break;

                case "AUDIT_APPORTIONED_VEH_LISTING":

                    // Missing bounds default to 0, but the comparison below also requires both to
                    // be non-null, so giving only one bound never raises the error. For example,
                    // start 2025 with end 2024 adds GEN1356 with the start and end labels, while
                    // start 2025 with no end adds nothing.
                    short liStartYear = mdlAdminReportSearch.startFleetExpYear ?? Convert.ToInt16(0);
                    short liEndYear = mdlAdminReportSearch.EndFleetExpYear ?? Convert.ToInt16(0);

                    if (mdlAdminReportSearch.startFleetExpYear != null && mdlAdminReportSearch.EndFleetExpYear != null
                        && liStartYear > liEndYear)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1356
                                                                              , [AppResources.lblStartFleetExpirationYear, AppResources.lblEndFleetExpirationYear]));
                    }

                    break;
                case "JURIDICTIONAL_DIST/FEE_LISTING":
                    // The fleet is looked up by fleet number and account number after StringUtil
                    // conversion. When no fleet is found, the intrastate check is skipped and only
                    // the year-range check below applies.
                    FleetDto fleetDto = _iFleetQueryService.getFleetDtobyFleetNbr
                                           (StringUtil.ConvertToShort(mdlAdminReportSearch.FleetNo), StringUtil.ConvertToInt(mdlAdminReportSearch.AccountNO));

                    if (fleetDto != null)
                    {
                        // An intrastate CMV fleet is rejected for this report. The message is
                        // ADMREP15, filled with the report heading and with the intrastate and
                        // fleet labels joined by a space.
                        if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                        {
                            appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.ADMREP15),
                                [AppResources.hdrJurDistFeeListing, AppResources.lblIntrastate + " " + AppResources.lblFleet])));
                        }
                    }

                    // The variables declared in the AUDIT_APPORTIONED_VEH_LISTING section are in
                    // scope here because all switch sections share one declaration space. They
                    // must be assigned again before use in this section, with the same null-to-0
                    // defaulting and the same both-present rule.
                    liStartYear = mdlAdminReportSearch.startFleetExpYear ?? Convert.ToInt16(0);
                    liEndYear = mdlAdminReportSearch.EndFleetExpYear ?? Convert.ToInt16(0);

                    if (mdlAdminReportSearch.startFleetExpYear != null && mdlAdminReportSearch.EndFleetExpYear != null
                        && liStartYear > liEndYear)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1356
                                                                              , [AppResources.lblStartFleetExpirationYear, AppResources.lblEndFleetExpirationYear]));
                    }

                    break;

                case "YEAR END VEHICLE":

                    break;

                case "JUR_FEE_REPORT":
                    // Null dates become empty strings and are written back to the model, so the
                    // ValidateDate calls below and the caller never see null for these fields.
                    mdlAdminReportSearch.FromDt = mdlAdminReportSearch.FromDt ?? string.Empty;
                    mdlAdminReportSearch.ToDt = mdlAdminReportSearch.ToDt ?? string.Empty;

                    if (mdlAdminReportSearch.FromDt != null)
                    {
                        appErrors.addAppErrors(Constants.AppUtil
                        .ValidateDate(AppResources.lblFromDate, mdlAdminReportSearch.FromDt));
                    }

                    if (mdlAdminReportSearch.ToDt != null)
                    {
                        appErrors.addAppErrors(Constants.AppUtil
                         .ValidateDate(AppResources.lblToDate, mdlAdminReportSearch.ToDt));
                    }

                    // The order check runs only when extractErrors returns null for what has been
                    // collected so far, so a date that failed the format checks is never converted
                    // and compared. For example, a well-formed from date one day after a
                    // well-formed to date adds IRPREP19 with the from and to labels.
                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        if (StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt) > StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt))
                        {
                            appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPREP19),
                                AppResources.lblFromDate, AppResources.lblToDate)));
                        }
                    }
                    // Delivery type P needs a printer, and a Printer value that is empty after
                    // trimming adds IRPPAY67. This check runs whatever the date checks found.
                    if (StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "P") && StringUtil.isEmptyTrim(mdlAdminReportSearch.Printer))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }


                    break;
                case "ADMINISTRATION FEE REVENUE":
                    // Unlike JUR_FEE_REPORT, this case trims the dates before both validation and
                    // conversion, so surrounding spaces do not affect the result.
                    mdlAdminReportSearch.FromDt = mdlAdminReportSearch.FromDt ?? string.Empty;
                    mdlAdminReportSearch.ToDt = mdlAdminReportSearch.ToDt ?? string.Empty;

                    appErrors.addAppErrors(Constants.AppUtil
                   .ValidateDate(AppResources.lblFromDate, mdlAdminReportSearch.FromDt.Trim()));

                    appErrors.addAppErrors(Constants.AppUtil
                     .ValidateDate(AppResources.lblToDate, mdlAdminReportSearch.ToDt.Trim()));

                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        if (StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt.Trim()) > StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt.Trim()))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPREP19
                                                        , [AppResources.lblFromDate, AppResources.lblToDate]));
                        }
                    }

                    // The range length is checked by calendar year, then by month and day;
                    // liFromMonth and liToMonth take the years of the two dates. The range must
                    // end before the same month and day one year after the start. For example,
                    // 2023-03-15 to 2024-03-14 passes (year gap 1, same month, 15 > 14), while
                    // 2023-03-15 to 2024-03-15 adds IRPGEN244, as does any year gap of 2 or more.
                    // A to date in an earlier year gives a negative gap and adds nothing here.
                    if (Constants.AppUtil.extractErrors(appErrors) == null || appErrors.AppError.Length == 0)
                    {
                        DateTime fromDate = StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt.Trim());
                        DateTime toDate = StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt.Trim());

                        int liFromMonth = fromDate.Year;
                        int liToMonth = toDate.Year;

                        if ((liToMonth - liFromMonth) > 1)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN244));
                        }
                        else if ((liToMonth - liFromMonth) == 1)
                        {
                            if (fromDate.Month < toDate.Month || (fromDate.Month == toDate.Month && fromDate.Day <= toDate.Day))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN244));
                            }
                        }
                    }
                    break;
                case "OFFICE STATISTICS":
                    mdlAdminReportSearch.FromDt = mdlAdminReportSearch.FromDt ?? string.Empty;
                    mdlAdminReportSearch.ToDt = mdlAdminReportSearch.ToDt ?? string.Empty;
                    // The e-mail address is also defaulted to an empty string, so the Trim call in
                    // the e-mail branch below never meets null.
                    mdlAdminReportSearch.EmailId = mdlAdminReportSearch.EmailId ?? string.Empty;
                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblFromDate, mdlAdminReportSearch.FromDt.Trim()));

                    appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate, mdlAdminReportSearch.ToDt.Trim()));

                    // Delivery type C cannot be combined with the all-reports report type, and
                    // that pairing adds IRPREP46. Both comparisons ignore case.
                    if (StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "C")
                        && StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ReportType, OfficeStatReportMode.AllReport))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPREP46));
                    }

                    // For e-mail delivery the address is trimmed before validation.
                    if (StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "E"))
                    {
                        appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmail, mdlAdminReportSearch.EmailId.Trim()));
                    }

                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        if (StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt.Trim()) > StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt.Trim()))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPREP19, AppResources.lblFromDate, AppResources.lblToDate));
                        }
                    }

                    if (Constants.AppUtil.extractErrors(appErrors) == null || appErrors.AppError.Length == 0)
                    {
                        DateTime fromDate = StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt.Trim());
                        DateTime toDate = StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt.Trim());

                        int liFromMonth = fromDate.Year;
                        int liToMonth = toDate.Year;

                        // The one-year limit applies only when ProccessMode is exactly "M", while
                        // the weekly limit below matches "W" ignoring case. The two tests are
                        // separate ifs, and a mode that matches neither adds no range error.
                        if (mdlAdminReportSearch.ProccessMode == "M")
                        {

                            if ((liToMonth - liFromMonth) > 1)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN244));
                            }
                            else if ((liToMonth - liFromMonth) == 1)
                            {
                                if (fromDate.Month < toDate.Month || (fromDate.Month == toDate.Month && fromDate.Day <= toDate.Day))
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN244));
                                }
                            }
                        }
                        if (StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ProccessMode, "W"))
                        {
                            // The week count is fractional, which makes the limit 112 days. A
                            // 112-day span gives exactly 16 weeks and passes, while 113 days gives
                            // about 16.14 and adds IRPREP47 filled with "16". A negative span from
                            // reversed dates stays under the limit.
                            double dateDiffInWeek = (toDate - fromDate).TotalDays / 7;
                            if (dateDiffInWeek > 16)
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPREP47), "16"));
                            }
                        }
                    }

                    break;

                // Both functions share this validation. Their order error is GEN1356 with the from
                // and to labels, not the IRPREP19 used by the other date-range reports.
                case "TA REPORT":
                case "NON BILLED TA":
                    mdlAdminReportSearch.FromDt = mdlAdminReportSearch.FromDt ?? string.Empty;
                    mdlAdminReportSearch.ToDt = mdlAdminReportSearch.ToDt ?? string.Empty;

                    if (mdlAdminReportSearch.FromDt != null)
                    {
                        appErrors.addAppErrors(Constants.AppUtil
                        .ValidateDate(AppResources.lblFromDate, mdlAdminReportSearch.FromDt));
                    }

                    if (mdlAdminReportSearch.ToDt != null)
                    {
                        appErrors.addAppErrors(Constants.AppUtil
                         .ValidateDate(AppResources.lblToDate, mdlAdminReportSearch.ToDt));
                    }

                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        if (StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt) > StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1356
                                                                              , [AppResources.lblFromDate, AppResources.lblToDate]));
                        }
                    }

                    break;

                case "SUPPLEMENT_KEYED":
                    // Null start and end dates become empty strings and are kept in the model, so
                    // ValidateDate below always receives a value.
                    mdlAdminReportSearch.StartDate = mdlAdminReportSearch.StartDate ?? string.Empty;
                    mdlAdminReportSearch.EndDate = mdlAdminReportSearch.EndDate ?? string.Empty;

                    if (mdlAdminReportSearch.StartDate != null)
                    {
                        appErrors.addAppErrors(Constants.AppUtil
                        .ValidateDate(AppResources.lblStartDate, mdlAdminReportSearch.StartDate));
                    }

                    if (mdlAdminReportSearch.EndDate != null)
                    {
                        appErrors.addAppErrors(Constants.AppUtil
                         .ValidateDate(AppResources.lblEndDt, mdlAdminReportSearch.EndDate));
                    }

                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        if (StringUtil.ConvertToDateTime(mdlAdminReportSearch.StartDate) > StringUtil.ConvertToDateTime(mdlAdminReportSearch.EndDate))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1356
                                                                              , [AppResources.lblStartDate, AppResources.lblEndDt]));
                        }
                        // The future-date checks run only when the dates are well formed and in
                        // order, so a reversed range reports only the order error. Each date later
                        // than the current local time from DateTime.Now adds GEN03 with its own
                        // label, so both dates can be reported together.
                        if (Constants.AppUtil.extractErrors(appErrors) == null)
                        {
                            if (mdlAdminReportSearch.StartDate != null && StringUtil.ConvertToDateTime(mdlAdminReportSearch.StartDate) > DateTime.Now)

                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN03", AppResources.lblStartDate));
                            }
                            if (mdlAdminReportSearch.EndDate != null && StringUtil.ConvertToDateTime(mdlAdminReportSearch.EndDate) > DateTime.Now)

                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN03", AppResources.lblEndDt));
                            }
                        }
                    }
                    break;

                case "SUPPLEMENT_TRACKING":
                    // Null dates are replaced with the converter's result for empty input and
                    // written back to the model. No format validation happens in this case, so the
                    // order check and both future-date checks below run independently and can each
                    // add an error.
                    mdlAdminReportSearch.FromDate = mdlAdminReportSearch.FromDate ?? StringUtil.ConvertToDateTime(string.Empty);

                    mdlAdminReportSearch.ToDate = mdlAdminReportSearch.ToDate ?? StringUtil.ConvertToDateTime(string.Empty);


                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        if (StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDate) > StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDate))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1356
                                                                              , [AppResources.lblFromDate, AppResources.lblToDate]));
                        }
                        if (StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDate) > DateTime.Now)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN03", AppResources.lblFromDate));
                        }
                        if (StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDate) > DateTime.Now)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN03", AppResources.lblToDate));
                        }
                    }
                    break;

                case "NON-RENEWED_ACC_REPORT":

                    // FleetExpYear and FleetExpMonth are nullable, and a null value becomes an
                    // empty string through ToString. That empty string is what ValidateYear and
                    // ValidateMonth then receive.
                    appErrors.addAppErrors(Constants.AppUtil
                        .ValidateYear(mdlAdminReportSearch.FleetExpYear.ToString(),
                       AppResources.lblFleetExpirationYear));

                    appErrors.addAppErrors(Constants.AppUtil
                    .ValidateMonth(mdlAdminReportSearch.FleetExpMonth.ToString(), AppResources.lblFleetExpirationMonth));

                    break;

                case "DAILY ACCOUNTING REPORT":

                    break;

                case "ORIGINALS_NOT_PAID":

                    // Year and Month are checked the same way as in NON-RENEWED_ACC_REPORT, and
                    // the errors use the fleet expiration year and month labels.
                    appErrors.addAppErrors(Constants.AppUtil
                        .ValidateYear(mdlAdminReportSearch.Year.ToString(),
                       AppResources.lblFleetExpirationYear));

                    appErrors.addAppErrors(Constants.AppUtil
                    .ValidateMonth(mdlAdminReportSearch.Month.ToString(), AppResources.lblFleetExpirationMonth));

                    break;

                case "SUPPLEMENTS_PAID_NOT_COMPLETED":
                    break;

                case "IRP_IFTA_REPORT":
                    // The fleet is fetched only when account, fleet number, expiration year and
                    // expiration month are all present and greater than zero. Otherwise, or when
                    // no fleet is found, this report adds no error. A fleet whose FltType equals
                    // the trailer type, ignoring case, adds GEN1436.
                    if (mdlAdminReportSearch.AccountNO > 0 && mdlAdminReportSearch.FleetExpMonth != null && mdlAdminReportSearch.FleetNo != null && mdlAdminReportSearch.FleetExpYear != null && mdlAdminReportSearch.FleetExpMonth > 0 && mdlAdminReportSearch.FleetNo > 0 && mdlAdminReportSearch.FleetExpYear > 0)
                    {
                        FleetDto iftaFleetDto = _iFleetQueryService.fetchFleetDto(StringUtil.ConvertToInt(mdlAdminReportSearch.AccountNO), StringUtil.ConvertToShort(mdlAdminReportSearch.FleetNo), StringUtil.ConvertToShort(mdlAdminReportSearch.FleetExpYear), StringUtil.ConvertToShort(mdlAdminReportSearch.FleetExpMonth));
                        if (iftaFleetDto != null)
                        {
                            if (StringUtil.equalsIgnoreCase(iftaFleetDto.FltType, FleetTypes.Trailer)) appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1436))));
                        }
                    }
                    break;

                case "CERTIFIED CHEQUE REPORT":

                    // Only e-mail delivery (type E) needs an address. A value StringUtil.isBlank
                    // reports as blank adds IRPPAY01 with the e-mail label, and only a non-blank
                    // value goes to format validation, so these two kinds of error never appear
                    // together.
                    if (StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "E"))
                    {
                        if (StringUtil.isBlank(mdlAdminReportSearch.EmailId))
                        {
                            appErrors.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01)
                                    , AppResources.lblEmail));
                        }
                        else
                        {
                            appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmail, mdlAdminReportSearch.EmailId));
                        }
                    }
                    break;

                case "VEHICLE_GVW_REPORT":

                    // The dates are converted directly, with no null defaulting or format check.
                    // The three checks are independent, so a from date after the to date with both
                    // in the future adds three errors.
                    DateTime fromDt = StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDate);
                    DateTime toDt = StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDate);

                    if (fromDt > toDt)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1356)
                            , [AppResources.lblFromDate, AppResources.lblToDate]));
                    }
                    if (fromDt > DateTime.Now)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN03", AppResources.lblFromDate));
                    }
                    if (toDt > DateTime.Now)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN03", AppResources.lblToDate));
                    }


                    break;
            }



            return appErrors;
        }

        public static string generateAccLstExcelReport(string pdfFilePath)
        {
            logger.debug("Entering GenerateReport.generateAccLstExcelReport() ");
            String accountListingPDFPath = "";

            try
            {
                return accountListingPDFPath;

            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateAccLstExcelReport()" + e.Message, e);
                throw new Exception("Error in executing GenerateReport:generateAccLstExcelReport()" + e.Message, e);

            }

        }

        private void SupplementsNotPaid_init(AdminReportSearchVM adminReportSearchVM)
        {
            // Delivery methods come from the DELTYPE code table in the user's language. Codes F,
            // E, P, C and M are removed so they are not offered here, and Remove on a code that is
            // absent simply returns false.
            Dictionary<string, string> deliveryMethods = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);

            deliveryMethods.Remove("F");

            deliveryMethods.Remove("E");
            deliveryMethods.Remove("P");
            deliveryMethods.Remove("C");
            deliveryMethods.Remove("M");

            adminReportSearchVM.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(deliveryMethods, false, "")
                                                                         .ToSelectListItems();

            // Fleet types come from the FLTAPTYP code table in the same language. This list is
            // built with true as the second argument to getSelectListItemsWithCode, where the
            // delivery list passes false.
            Dictionary<string, string> fltDTypeCds = _iCodeTableQueryService.getAllCodeTable("FLTAPTYP", webContext.UserLanguagePref);
            adminReportSearchVM.Fleettypes = Constants.AppUtil.getSelectListItemsWithCode(fltDTypeCds, true, "")
                                                                         .ToSelectListItems();

            // The DOM ids for Year and Month are produced by the HTML helper and registered with
            // setRequiredProps, so both fields are flagged as required on the form.
            List<string> domElementIdListFleetExpYear = new();
            domElementIdListFleetExpYear.Add(_htmlHelperAdminReportSearchVM.cIdForController(m => m.Year).ToString());
            domElementIdListFleetExpYear.Add(_htmlHelperAdminReportSearchVM.cIdForController(m => m.Month).ToString());
            adminReportSearchVM.setRequiredProps(domElementIdListFleetExpYear);
        }

        private void SupplementsNotPaid_ServerValidate(AdminReportSearchVM adminReportSearchVM)
        {
            // The label defaults to a fixed English text and switches to the report-year resource
            // when the current function is YEAR END VEHICLE. This lets the same year check serve
            // both screens with the right label.
            string fleetExpirationYearDisplayName = "Fleet Expiration Year";
            if (webContext.IrpFunction == "YEAR END VEHICLE")
            {
                fleetExpirationYearDisplayName = AppResources.lblReportYear;
            }
            // The error goes into the controller's appErrors member, not into a returned object,
            // so the caller must read the result from there.
            appErrors.addAppErrors(Constants.AppUtil
                    .ValidateYear(adminReportSearchVM.Year.ToString() + string.Empty, fleetExpirationYearDisplayName));
        }
    }
}
