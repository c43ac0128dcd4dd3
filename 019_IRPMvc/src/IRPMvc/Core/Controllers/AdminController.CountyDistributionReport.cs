/*
 * Builds and shows the county distribution admin reports. CountyDistributionReportProceed turns
 * the posted model into a month name and a year and picks a report generator by ReportType. It
 * passes the generator's output to ShowOrPrintReport, puts the returned script in
 * ViewBag.JavaScript and copies the collected messages into ModelState. It then re-renders the
 * same admin page. The bind helpers fill the report type, month and delivery type dropdowns from
 * code tables, and each clears ModelState only while it is valid. For that reason both entry
 * points call bindCountyDistributionReportDDL just before returning the view.
 */
using Utility.Core.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using System.Globalization;
using Utility.Standard.Util;
using Utility.Core.Interface;
using Utility.Core.Models.Admin;
using GenServiceLayer.Standard.Interface;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Microsoft.Extensions.Configuration;
using Unity;

namespace IRPMvc.Core.Controllers
{
    public partial class AdminController : BaseController
    {

        #region COUNTY DISTRIBUTION REPORT

        /// <summary>
        /// Redirects to CountyDistributionReportView
        /// </summary>
        private ActionResult CountyDistributionReportProceed(CountyDistributionReportVM model)
        {
            // Drops the binding and validation entries that came in with the posted model before
            // the report is run.
            ModelState.Clear();
            // The session context is taken once here and passed to the ALL and TRBC generators. It
            // is written back to webContext after each report is shown.
            Utility.Standard.Util.SessionContext sctx = webContext.ToSessionContext();
            // A generator is resolved from the Unity container on each call. The TRBC case sets
            // ElectronicDeliveryType on this instance before generating.
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            string script = null;
            string printUnit;
            int scriptLength = 0;
            // A missing ReportYear becomes 0 and is passed to the generators as is, with no range
            // check here.
            short year = model.ReportYear.HasValue ? model.ReportYear.Value : (short)0;
            // Parses a three-letter English abbreviation and returns the full upper-case name,
            // e.g. "Jan" gives "JANUARY". This runs before any validation. An empty ReportMonth
            // gives null, and a non-matching ReportMonth throws here.
            string reportMonth = StringUtil.isEmpty(model.ReportMonth) ? null : DateTime.ParseExact(model.ReportMonth,
                "MMM", CultureInfo.InvariantCulture).ToString("MMMM").ToUpper();
            string delType = model.ElecDelType;

            // Collects the messages from the report run; whatever it holds after the switch is
            // copied into ModelState.
            AppErrors ae = new AppErrors();

            if (ModelState.IsValid)
            {
                if (AppUtil.extractErrors(ae) == null)
                {
                    // Each case calls one generator with ref scriptLength and then shows the
                    // result through ShowOrPrintReport. When scriptLength comes back 0, the report
                    // is still shown, but the errors it returns are dropped and the GEN1355
                    // message is added instead. Otherwise the errors from ShowOrPrintReport are
                    // kept. A ReportType that matches no case generates nothing and leaves
                    // ViewBag.JavaScript unset.
                    switch (model.ReportType)
                    {
                        case "ALL":
                            // ALL differs from the other monthly cases by taking the selected
                            // county distribution and the session context instead of the user id.
                            printUnit = generateReport.generateAllCountyDistReportCsv
                                    (reportMonth, year,
                                        model.CountyDistribution, delType,
                                        sctx, ref scriptLength);
                            if (scriptLength == 0)
                            {
                                _CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext);
                                // Copies sctx back into webContext after the report is shown, so
                                // the session values given to the generator are restored to the
                                // web context.
                                webContext.FromSessionContextVO(sctx);
                                ae.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                            else
                            {
                                ae.addAppErrors(_CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext));
                                webContext.FromSessionContextVO(sctx);
                            }
                            // The script produced through ShowOrPrintReport's out parameter is
                            // handed to the view through ViewBag.
                            ViewBag.JavaScript = script;
                            break;
                        // AF, CD, CRF, CW15, CW16, CWMM and MMC all follow one pattern: they pass
                        // month, year, scriptLength and the user id, and only the generator method
                        // differs.
                        case "AF":
                            printUnit = generateReport.generateAcctssFsRptCSV
                                (reportMonth, year, ref scriptLength, webContext.UserId);
                            if (scriptLength == 0)
                            {
                                _CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext);
                                webContext.FromSessionContextVO(sctx);
                                ae.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                            else
                            {
                                ae.addAppErrors(_CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext));
                                webContext.FromSessionContextVO(sctx);
                            }
                            ViewBag.JavaScript = script;
                            break;
                        case "CD":
                            printUnit = generateReport.generateCountyDist2516RptCSV
                                (reportMonth, year, ref scriptLength, webContext.UserId);
                            if (scriptLength == 0)
                            {
                                _CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext);
                                webContext.FromSessionContextVO(sctx);
                                ae.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                            else
                            {
                                ae.addAppErrors(_CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext));
                                webContext.FromSessionContextVO(sctx);
                            }
                            ViewBag.JavaScript = script;
                            break;
                        case "CRF":
                            printUnit = generateReport.generateCountyRptFsCSV
                                (reportMonth, year, ref scriptLength, webContext.UserId);
                            if (scriptLength == 0)
                            {
                                _CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext);
                                webContext.FromSessionContextVO(sctx);
                                ae.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                            else
                            {
                                ae.addAppErrors(_CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext));
                                webContext.FromSessionContextVO(sctx);
                            }
                            ViewBag.JavaScript = script;
                            break;
                        case "CW15":

                            printUnit = generateReport.generateCWarrant2515RptCSV
                                 (reportMonth, year, ref scriptLength, webContext.UserId);
                            if (scriptLength == 0)
                            {
                                _CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext);
                                webContext.FromSessionContextVO(sctx);
                                ae.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                            else
                            {
                                ae.addAppErrors(_CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext));
                                webContext.FromSessionContextVO(sctx);
                            }
                            ViewBag.JavaScript = script;
                            break;
                        case "CW16":

                            printUnit = generateReport.generateCWarrant2516RptCSV
                                (reportMonth, year, ref scriptLength, webContext.UserId);
                            if (scriptLength == 0)
                            {
                                _CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext);
                                webContext.FromSessionContextVO(sctx);
                                ae.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            }
                            else
                            {
                                ae.addAppErrors(_CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext));
                                webContext.FromSessionContextVO(sctx);
                            }
                            ViewBag.JavaScript = script;
                            break;
                        case "CWMM":
                            printUnit = generateReport.generateCwarrantMobileMachineryRptCSV
                                (reportMonth, year, ref scriptLength, webContext.UserId);
                            if (scriptLength == 0)
                            {
                                _CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext);
                                ae.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                webContext.FromSessionContextVO(sctx);
                            }
                            else
                            {
                                ae.addAppErrors(_CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext));
                                webContext.FromSessionContextVO(sctx);
                            }

                            ViewBag.JavaScript = script;
                            break;

                        case "MMC":
                            printUnit = generateReport.generateMobileMachineryCountRptCSV
                                (reportMonth, year, ref scriptLength, webContext.UserId);
                            if (scriptLength == 0)
                            {
                                _CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext);
                                ae.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                webContext.FromSessionContextVO(sctx);
                            }
                            else
                            {
                                ae.addAppErrors(_CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext));
                                webContext.FromSessionContextVO(sctx);
                            }

                            ViewBag.JavaScript = script;
                            break;

                        // EYDS passes only the year, so the parsed reportMonth plays no part in
                        // this report.
                        case "EYDS":
                            printUnit = generateReport.generateDistributionSummeryReportCSV
                                (year, ref scriptLength, webContext.UserId);
                            if (scriptLength == 0)
                            {
                                _CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext);
                                ae.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                webContext.FromSessionContextVO(sctx);
                            }
                            else
                            {
                                ae.addAppErrors(_CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrCountyDistributionReport, "C", UtilSettings.AppUrl, out script, webContext));
                                webContext.FromSessionContextVO(sctx);
                            }
                            ViewBag.JavaScript = script;
                            break;

                        case "TRBC":
                            // The delivery type is not a parameter of the transmittal recap
                            // generator, so it must be set on the instance before the call below.
                            generateReport.ElectronicDeliveryType = delType;

                            // Passes the county distribution and session context, together with
                            // the fixed values "SRVC" and false.
                            printUnit = generateReport.generateTransmittalRecapReportByCustomer
                                (reportMonth, year,
                                    model.CountyDistribution,
                                    "SRVC", false, sctx, ref scriptLength);
                            if (scriptLength == 0)
                            {
                                // Unlike the other cases, the transmittal recap uses its own
                                // header and passes delType as the third argument instead of "C".
                                _CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrTransmittalRecapCustomer, delType, UtilSettings.AppUrl, out script, webContext);
                                ae.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                                webContext.FromSessionContextVO(sctx);
                            }
                            else
                            {
                                ae.addAppErrors(_CoreUtil.ShowOrPrintReport(printUnit, AppResources.hdrTransmittalRecapCustomer, delType, UtilSettings.AppUrl, out script, webContext));
                                webContext.FromSessionContextVO(sctx);
                            }
                            ViewBag.JavaScript = script;
                            break;

                    }
                    // Moves any collected messages, GEN1355 included, into ModelState so they
                    // appear on the page. If that leaves ModelState invalid, the bind helpers
                    // below keep it, since they clear only a valid state.
                    if (AppUtil.extractString(ae) != null)
                    {
                        _CoreUtil.setModelErrors(ae, ModelState);
                    }
                }
            }
            else
            {
                _CoreUtil.setModelErrors(ae, ModelState);
            }

            // Dropdown lists are rebuilt on every path, including after errors, before the same
            // page is returned.
            bindCountyDistributionReportDDL(model);
            return View(ControllerConstants.DisplayPage.adminCountyDistributionReport.ToString(), model);
        }

        [NonAction]
        private void bindCountyDistributionReportDDL(CountyDistributionReportVM model)
        {
            // Report types are bound first because that step fills in a default ReportDateOption.
            // Delivery types are filtered by the ReportType already on the model.
            bindCountyDistributionReportTypes(model);
            bindMonthList(model);
            model.ElecDelTypeList = bindDeleveiryTypeList(model.ReportType);
            bindCountyDistributionList(model);
        }

        [NonAction]
        private void bindCountyDistributionReportTypes(CountyDistributionReportVM model)
        {
            // Clearing only a valid state keeps error messages added earlier in the request from
            // being wiped before the view shows them.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
            }
            string selCode = string.Empty;
            // Any value other than REPORT_YEARLY, an empty option included, loads the monthly
            // report types from the CLDRMO code table.
            if (model.ReportDateOption == "REPORT_YEARLY")
            {
                selCode = "CLDRYR";
            }
            else
            {
                selCode = "CLDRMO";
            }
            var data = AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable(selCode,
                webContext.UserLanguagePref), false, "").ToSelectListItems();
            // Puts items whose value is ALL (in any case) first and keeps the rest in code-table
            // order; for example, CD, ALL, AF becomes ALL, CD, AF.
            var data1 = data.Where(a => StringUtil.equalsIgnoreCase(a.Value, "ALL")).ToList();
            data1.AddRange(data.Where(a => StringUtil.equalsIgnoreCase(a.Value, "ALL") == false).ToList());
            model.ReportTypeList = data1;

            // Defaulting after the lookup agrees with the CLDRMO list already chosen for an empty
            // option.
            if (StringUtil.isEmpty(model.ReportDateOption))
            {
                model.ReportDateOption = "REPORT_MONTHLY";
            }
        }

        [NonAction]
        private void bindMonthList(CountyDistributionReportVM model)
        {
            if (ModelState.IsValid)
            {
                ModelState.Clear();
            }

            // Month items come from the IFMONTH code table in the user's language, without codes
            // in their text.
            var data = AppUtil.getSelectListItemsWithOutCode(_iCodeTableQueryService.getAllCodeTable("IFMONTH",
                webContext.UserLanguagePref), false, "").ToSelectListItems();
            // Sorts by parsing each item's text as a full English month name in the invariant
            // culture, giving January through December. Text that is not such a name makes
            // ParseExact throw a FormatException.
            model.ReportMonthList = data.OrderBy(x => DateTime.ParseExact
            (x.Text, "MMMM", CultureInfo.InvariantCulture)).ToList();
        }

        ///////////// Start - Added for RTS_CR_0001 /////////////////
        private ActionResult CountyDistributionReportCustom(CountyDistributionReportVM model)
        {
            // Shows the page with freshly bound lists and generates no report.
            bindCountyDistributionReportDDL(model);
            return View(ControllerConstants.DisplayPage.adminCountyDistributionReport.ToString(), model);
        }
        ///////////// End - Added for RTS_CR_0001 /////////////////

        /// <summary>
        /// Binds the deleveiry type list.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        [NonAction]
        private List<SelectListItem> bindDeleveiryTypeList(string reportName)
        {
            if (ModelState.IsValid)
            {
                ModelState.Clear();
            }
            // Delivery types are loaded from the DELTYPE code table in the user's language.
            var data = AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("DELTYPE",
                webContext.UserLanguagePref), false, "").ToSelectListItems();
            // A TRBC report (case-insensitive) keeps only the D delivery type, and every other or
            // empty report type keeps only C. This matches what ShowOrPrintReport receives: "C"
            // for the county reports and delType for TRBC.
            if (!StringUtil.isEmptyTrim(reportName) &&
                StringUtil.equalsIgnoreCase(reportName, "TRBC"))
            {
                data = data.Where(a => StringUtil.equalsIgnoreCase(a.Value, "D")).ToList();
            }
            else
            {
                data = data.Where(a => StringUtil.equalsIgnoreCase(a.Value, "C")).ToList();
            }

            // Removes P entries when DefaultPrinters returns a blank value for the user's
            // location.
            if (StringUtil.isBlank(_serviceUtil.DefaultPrinters(webContext.LocId)))
            {
                data = data.Where(a => !StringUtil.equalsIgnoreCase(a.Value, "P")).ToList();
            }

            // The returned list can be empty if the code table holds no matching value.
            return data;
        }
        #endregion
    }
}
