/*
 * Serves the vehicle (unit) status admin screen in two steps. getGvVehicleStatus answers jQuery
 * DataTables server-side paging posts: it reads filter and sort fields from the form, fetches one
 * page of supplement rows from the supplement query service, and returns them as JSON string
 * arrays. Each row carries a last cell built by _serviceUtil.getZenleVikForUrl from the row's key
 * fields. When the user acts on a row, handleGridselect receives that value back as
 * model.grid_argument. It turns it into report keys, generates a PDF ("D") or Excel ("X") report
 * and puts the resulting script in ViewBag before re-rendering the report page.
 */
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Standard.Util;
using Utility.Core.Extensions;
using Utility.Core.Models.Admin;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using Utility.Core.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GenServiceLayer.Standard.Interface;
using Unity;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.Extensions.Primitives;

namespace IRPMvc.Core.Controllers
{
    public partial class AdminController : BaseController
    {
        #region Public Actions

        /// <summary>
        /// Reads paging values from param, but filter and sort values come straight from
        /// Request.Form, so the posted field names must match those read here.
        /// </summary>
        public ActionResult getGvVehicleStatus(JQueryDataTableParamModel param)
        {
            // The supplement-range and registration-year filters are not read from the form here;
            // -1 is always passed for them.
            int iSupNoFrom = -1;
            int iSupNoTo = -1;
            int iELNENORRegYr = -1;

            // A blank or whitespace-only field becomes -1. Any other text goes through
            // StringUtil.ConvertToInt or ConvertToShort.
            int iAccountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : StringUtil.ConvertToInt((string)Request.Form["AccountNo"]);
            short iFleetNo = Request.Form["FleetNo"].ToString().Trim() == string.Empty ? (short)-1 : StringUtil.ConvertToShort((string)Request.Form["FleetNo"]);
            short fleetExpYear = Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? (short)-1 : StringUtil.ConvertToShort((string)Request.Form["FleetExpYear"]);
            short fleetExpMonth = Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? (short)-1 : StringUtil.ConvertToShort((string)Request.Form["FleetExpMonth"]);
            short iSupNo = Request.Form["SupplementNo"].ToString().Trim() == string.Empty ? (short)-1 : StringUtil.ConvertToShort((string)Request.Form["SupplementNo"]);
            DataSet dsSupplement = null;
            ISupplementQueryService service = _iSupplementQueryService;
            int totalRecords = -1;
            string sortColumnName = string.Empty;
            // iSortCol_0 and sSortDir_0 are the DataTables legacy parameters for the first sort
            // column and its direction.
            int sortColumnIndex = StringUtil.ConvertToInt((string)Request.Form["iSortCol_0"]);
            StringValues sSortDir = Request.Form["sSortDir_0"];
            // Without a column list, sorting falls back to ACCOUNT_NBR. Otherwise the DataTables
            // column index picks a name from the comma-separated sColumns, e.g.
            // "a,ACCOUNT_NBR,FL_NBR" with index 2 gives FL_NBR. An index past the list's end
            // throws.
            if (param.sColumns == null)
            {
                sortColumnName = "ACCOUNT_NBR";
            }
            else
            {
                sortColumnName = param.sColumns.Split(',')[sortColumnIndex];
            }
            Utility.Standard.Vo.Enterprise.SortDirection sortDirection;
            // Any direction other than "asc" sorts descending.
            if ((sSortDir == "asc") || (sSortDir.ToString() == null))
            {
                sortDirection = Utility.Standard.Vo.Enterprise.SortDirection.Asc;
            }
            else
            {
                sortDirection = Utility.Standard.Vo.Enterprise.SortDirection.Desc;
            }

            // Turns the row offset into a 1-based page number. With a block size of 10, an
            // iDisplayStart of 20 gives 20/10+1 = 3. The same block size is passed as the page
            // size, so the two stay in step.
            int reqPageNo = param.iDisplayStart / Constants.UtilSettings.BlockSize + 1;

            // totalRecords is filled through ref with the full match count, not the page length.
            // The JSON totals below rely on it.
            dsSupplement = service.getSupplementDSForUnitStatusReport(iAccountNo,
                                                                      iFleetNo,
                                                                      fleetExpYear,
                                                                      fleetExpMonth,
                                                                      iSupNo,
                                                                      iSupNoFrom,
                                                                      iSupNoTo,
                                                                      iELNENORRegYr,
                                                                      reqPageNo,
                                                                      sortColumnName,
                                                                      sortDirection,
                                                                      Constants.UtilSettings.BlockSize,
                                                                      ref totalRecords);

            // Loads the SUPPSTS code table in the user's language, so each status code can be
            // shown with its description. A status code absent from the table makes the dictionary
            // indexer throw.
            Dictionary<string, string> supplementStatusDictionary = _iCodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref);
            // Builds one string array per row in the grid's column order. The first cell is always
            // empty. Fleet and supplement numbers are zero-padded to 3 digits ("7" becomes "007")
            // and the month to 2 ("3" becomes "03").
            var result = dsSupplement.Tables[0].AsEnumerable().Select(t => new[] 
                            { 
                                "", 
                                t.Field<object>("ACCOUNT_NBR").ToString(), 
                                t.Field<object>("FL_NBR").ToString().PadLeft(3,'0'), 
                                t.Field<object>("Fl_EXP_CCYY").ToString(), 
                                t.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0'),
                                t.Field<object>("FL_CARRIER_TYPE_IND").ToString(), 
                                t.Field<object>("SUP_NBR").ToString().PadLeft(3, '0'),
                                t.Field<object>("SUP_TYPE_IND").ToString(), 
                                t.Field<object>("SUP_STAT_IND").ToString()+" - " + supplementStatusDictionary[t.Field<object>("SUP_STAT_IND").ToString()],
                                _serviceUtil.getZenleVikForUrl(t.Field<object>("ACCOUNT_NBR").ToString() +"#"+
                                                                       t.Field<object>("FL_NBR").ToString() + "#" +
                                                                       t.Field<object>("Fl_EXP_CCYY").ToString() + "#" +
                                                                       t.Field<object>("FL_EXP_MM").ToString() + "#" +
                                                                       t.Field<object>("SUP_NBR").ToString() + "#" +
                                                                       t.Field<object>("FL_CARRIER_TYPE_IND").ToString() + "#" +
                                                                       t.Field<object>("SUP_TYPE_IND").ToString() + "#" +
                                                                       t.Field<object>("SUP_STAT_IND").ToString())
                            });


            // sEcho is returned unchanged, so DataTables can match the reply to its request. The
            // same total is used for both record counts, because no separate filtered count is
            // computed.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalDisplayRecords = totalRecords,
                iTotalRecords = totalRecords,
                aaData = result,
                exceedsClientSideMaxRecordCount = totalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
            });
        }

        #endregion

        #region Private Actions

        /// <summary>
        /// This method will handls all the operations done on Grid.
        /// </summary>
        /// <param name="model">This is current model object.</param>
        /// <returns>This will return ActionResult object.</returns>
        private ActionResult handleGridselect(AdminReportSearchVM model)
        {
            // This snapshot of the session is handed to report generation. It is later copied back
            // into webContext after the report call.
            SessionContext sessionContext = webContext.ToSessionContext();
            ActionResult actionResult = null;
            // Marks account, fleet number and fleet expiry year as required on the model, using
            // the control ids that the HTML helper generates.
            List<string> requiredProp = new List<string>();
            requiredProp.Add(CelticGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, w => w.AccountNO).ToString());
            requiredProp.Add(CelticGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, w => w.FleetNo).ToString());
            requiredProp.Add(CelticGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, w => w.FleetExpYear).ToString());
            model.setRequiredProps(requiredProp);
            // The DELTYPE delivery types are narrowed to the "D" and "X" keys, compared
            // case-insensitively. These are the only values the branches below act on.
            Dictionary<string, string> codes = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            // Printer and device type List
            codes = codes.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, "D", "X")) 
                         .ToDictionary(k => k.Key, v => v.Value);

            // The leading empty entry gives the printer drop-down a blank first option. The
            // printer list and device list are filled before the validity check, so the view has
            // them even when validation fails.
            var printerList = new List<string>() { string.Empty };
            printerList.AddRange(_serviceUtil.DefaultPrinters(webContext.LocId).Split(',').ToList<string>());
            model.PrinterList = new List<SelectListItem>();
            foreach (string printer in printerList)
            {
                model.PrinterList.Add(new SelectListItem() { Value = printer, Text = printer });
            }
            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(codes, false, "D").ToSelectListItems();

            // Report generation runs only for a valid model. Otherwise the page is simply
            // re-rendered with its errors.
            if (ModelState.IsValid)
            {
                // Clearing ModelState makes the re-rendered view show the model's values instead
                // of the posted ones. It also leaves room for only the report errors added below.
                ModelState.Clear();
                string retResult = null;
                GenerateReport service = Unity.UnityContainerExtensions.Resolve<GenerateReport>(_iUnityContainer);
                int iAccNo = 0;
                short iFltNo = 0;
                short iFltExpCCYY = 0;
                short iFltExpMM = 0;
                short iSupNo = 0;
                string sPreparedBy = string.Empty;
                bool isRouted = false;

                // A grid_argument means the request came from a grid row. Without one, the keys
                // come from the search fields.
                if (model.grid_argument != null)
                {
                    string grid_argument = _serviceUtil.getCelticDecryptionForUrl(model.grid_argument);
                    // The decrypted text is split on '#' and read by position. At least six fields
                    // are needed, since indices 0 through 5 are read; fewer fields make the
                    // indexing throw.
                    string[] arguments = grid_argument.Split('#');
                    if (arguments.Count() != 0)
                    {
                        AppErrors reportErrors = new AppErrors();
                        iAccNo = StringUtil.ConvertToInt(arguments[0]);
                        iFltNo = StringUtil.ConvertToShort(arguments[1]);
                        iFltExpCCYY = StringUtil.ConvertToShort(arguments[2]);
                        iFltExpMM = StringUtil.ConvertToShort(arguments[3]);
                        iSupNo = StringUtil.ConvertToShort(arguments[4]);
                        sPreparedBy = arguments[5];

                        // Added for display or print.
                        string Url = string.Empty;
                        string[] aRenewalNotice = new string[0];
                        bool bNoRecords = false;
                        // The fleet is looked up again. Its expiry month and CMV fleet type, not
                        // the decoded month, are what get passed to the report generators.
                        Utility.Standard.Dto.IRP.FleetDto fleetVO1 = this._iFleetQueryService.getFleet(iAccNo, iFltNo, iFltExpCCYY, iFltExpMM);
                        // "D" produces the displayable report and "X" the Excel one. For any other
                        // device type, Url stays empty.
                        if (StringUtil.equalsIgnoreCase(model.ElecDevType, "D"))
                        {
                            Url = service.generateUnitStatusReport(iAccNo, iFltNo, iFltExpCCYY, fleetVO1.FltExpMonth, iSupNo, aRenewalNotice, fleetVO1.CMVFleetType, sessionContext, ref bNoRecords);
                        }
                        else if (StringUtil.equalsIgnoreCase(model.ElecDevType, "X"))
                        {
                            Url = service.generateUnitStatusReportInExcel(iAccNo, iFltNo, iFltExpCCYY, fleetVO1.FltExpMonth, iSupNo, aRenewalNotice, fleetVO1.CMVFleetType, sessionContext, ref bNoRecords);
                        }
                        // An empty Url, including one left by an unmatched device type, is
                        // reported as "no records found".
                        if (Url == "")
                        {
                            reportErrors.addAppError("No records found to print the report");
                        }
                        else
                        {
                            if (StringUtil.equalsIgnoreCase(model.ElecDevType, "D"))
                            {
                                // ShowOrPrintReport fills retResult, which the view receives
                                // through ViewBag.JavaScript. Any errors it returns are merged
                                // into reportErrors.
                                reportErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(Url, AppResources.hdrvehicleStatsReport, "D", Constants.UtilSettings.AppUrl, out retResult,webContext));
                                webContext.FromSessionContextVO(sessionContext);
                                ViewBag.JavaScript = retResult;
                            }
                            else
                            {
                                if (StringUtil.equalsIgnoreCase(model.ElecDevType, "X"))
                                {
                                    reportErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(Url, AppResources.hdrvehicleStatsReport, "X", Constants.UtilSettings.AppUrl, out retResult,webContext));
                                    webContext.FromSessionContextVO(sessionContext);
                                    ViewBag.JavaScript = retResult;
                                }

                            }
                        }
                        // The collected errors or messages are copied into ModelState only when at
                        // least one exists, so they appear on the re-rendered page.
                        if (Constants.AppUtil.extractErrors(reportErrors) != null || Constants.AppUtil.extractMessages(reportErrors) != null)
                        {
                            _CoreUtil.setModelErrors(reportErrors, ModelState);
                        }
                    }
                }
                else
                {
                    // Missing search values become -1 before conversion. Unlike the grid path, no
                    // fleet lookup is done here, and null is passed for the fleet type.
                    iAccNo = StringUtil.ConvertToInt(model.AccountNO ?? -1);
                    iFltNo = StringUtil.ConvertToShort(model.FleetNo ?? (short)-1);
                    iFltExpCCYY = StringUtil.ConvertToShort(model.FleetExpYear ?? (short)-1);
                    iFltExpMM = StringUtil.ConvertToShort(model.FleetExpMonth ?? (short)-1);
                    iSupNo = StringUtil.ConvertToShort(model.SupNo ?? (short)-1);
                    isRouted = false;
                    // Added for display or print.
                    string Url = string.Empty;
                    string[] aRenewalNotice = new string[0];
                    // On this path an empty Url is not checked. Results of ShowOrPrintReport go to
                    // the controller's appErrors collection rather than straight to ModelState.
                    if (StringUtil.equalsIgnoreCase(model.ElecDevType, "D"))
                    {
                        Url = service.generateUnitStatusReport(iAccNo, iFltNo, iFltExpCCYY, iFltExpMM, iSupNo, aRenewalNotice, null, sessionContext, ref isRouted);
                    }
                    else if (StringUtil.equalsIgnoreCase(model.ElecDevType, "X"))
                    {
                        Url = service.generateUnitStatusReportInExcel(iAccNo, iFltNo, iFltExpCCYY, iFltExpMM, iSupNo, aRenewalNotice, null, sessionContext, ref isRouted);
                    }
                    if (StringUtil.equalsIgnoreCase(model.ElecDevType, "D"))
                    {
                        string headerKey = string.Empty;
                        // An empty header is passed here, unlike the grid path, which uses the
                        // vehicle status report header resource.
                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(Url, headerKey, "D", Constants.UtilSettings.AppUrl, out retResult,webContext));
                        webContext.FromSessionContextVO(sessionContext);
                        ViewBag.JavaScript = retResult;
                    }
                    if (StringUtil.equalsIgnoreCase(model.ElecDevType, "X"))
                    {
                        string dirPathExcelFormat = string.Empty;
                        // The Excel branch likewise passes an empty string in the header position.
                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(Url, dirPathExcelFormat, "X", Constants.UtilSettings.AppUrl, out retResult,webContext));
                        webContext.FromSessionContextVO(sessionContext);
                        ViewBag.JavaScript = retResult;
                    }
                }
            }
            // Every path ends by rendering the vehicle status report page with the same model.
            // This includes invalid models and failed report generation.
            actionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.DISPLAY_PAGE_ADMIN_VEHICLE_STATUS_REPORT.ToString(), model);
            return actionResult;
        }

        #endregion
    }
}
