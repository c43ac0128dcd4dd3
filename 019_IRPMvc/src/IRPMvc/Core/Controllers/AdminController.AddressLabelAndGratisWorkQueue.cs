/*
 * Serves two admin screens: one builds address-label reports for carrier fleets, and the other
 * searches a gratis work queue. For address labels, search and generate both run
 * ValidateGenerateAddressLabelPage, copy any errors from the appErrors field into ModelState, and
 * end in returnGenerateAddressLabel, which rebinds the dropdowns and field state before rendering.
 * The fleet grid for selected carriers is served by FillFleetGrid, which formats rows through
 * GetResultofFleetGrid and writes the current filters into webContext. Generate picks all, active
 * or ticked fleets, asks GenerateReport for a file and passes its name to ShowOrPrintReport. The
 * gratis queue dispatches posted buttons in handleGratisWorkQueue and
 * handleGratisWorkQueueDetails, and getGvgWorkQueuList returns paged, sorted queue rows as
 * DataTables JSON with status codes turned into descriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json;
using System.Data;
using System.Net.Http.Headers;
using System.Net.Http;
using Unity;
using Unity.Resolution;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Admin;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using IRPMvc.Core.Util;
using Newtonsoft.Json;
using Serilog.Core;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Constants = Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class AdminController : BaseController
    {
        // Methods
        private ActionResult returnGenerateAddressLabel(GenerateAddressLabelVM model) 
        {
            // The option lists are rebuilt here because every path that redisplays the address
            // label page ends in this method: first load, search and generate alike.
            bindElecronicDelieveryDdl(model);
            bindReportTypeDdl(model);
            List<string> lstProps = new List<string>();
            // Only the report type control is marked required. Its id comes from the view model
            // expression through the html helper, so it matches the rendered element.
            lstProps.Add(CelticGenericHtmlHelper.cIdForController<GenerateAddressLabelVM, string>(
                _htmlHelperGenerateAddressLabelVM, m => m.SelectedReportType).ToString());
            model.setRequiredProps(lstProps);
            List<string> lstDisabledProps = new List<string>();
            // Proceed stays disabled until a selected-carriers search has set IsDisplayGrid,
            // because before that there are no grid rows to pick fleets from.
            if (!model.IsDisplayGrid)
            {
                lstDisabledProps.Add("btn" + Buttons.Proceed.ToString());
            }
            model.setDisableProp(lstDisabledProps);
            // A missing page number defaults to the first grid page.
            if (model.currentPageNbr == null)
            {
                model.currentPageNbr = "1";
            }

            return View(ControllerConstants.DisplayPage.GenerateAddressLabel.ToString(), model);
        }

        private void bindElecronicDelieveryDdl(GenerateAddressLabelVM model)
        {
            // Fill Electronic Delivery Types
            Dictionary<string, string> dictionary = this._iCodeTableQueryService.getAllCodeTable("DELTYPE", this.webContext.UserLanguagePref);
            // The DELTYPE code table is narrowed to the single entry with key D, so the dropdown
            // offers only that delivery type.
            dictionary = dictionary.Where(a => a.Key == "D").ToDictionary(a => a.Key, a => a.Value);
            model.ElectronicDelieveryTypes = Constants.AppUtil.getSelectListItemsWithCode(dictionary, false, "").ToSelectListItems();

            // A null or whitespace selection falls back to D, the only option left after the
            // filter.
            if (model.SelectedElectronicDelieveryType == null || model.SelectedElectronicDelieveryType.Trim().Length == 0)
            {
                model.SelectedElectronicDelieveryType = "D";
            }
        }

        private void bindReportTypeDdl(GenerateAddressLabelVM model)
        {
            // Fill Report Types
            List<string> lstReportTypes = new List<string>();
            lstReportTypes.Add(AppResources.lblAllCarriers);
            lstReportTypes.Add(AppResources.lblActiveCarriers);
            lstReportTypes.Add(AppResources.lblSelectedCarriers);

            // Report types carry no codes, so the label text is also the value. That is why later
            // checks compare SelectedReportType against the AppResources labels.
            model.ReportTypes = Constants.AppUtil.getSelectListItemsWithOutCode(lstReportTypes, true, "").ToSelectListItems();

            // A null or whitespace selection is normalized to the empty string, which
            // ValidateGenerateAddressLabelPage treats as no report type chosen.
            if (model.SelectedReportType == null || model.SelectedReportType.Trim().Length == 0)
            {
                model.SelectedReportType = "";
            }
        }

        private ActionResult GenerateAddressLabel_Search(GenerateAddressLabelVM model)
        {
            // Page validation runs only when model binding succeeded. ModelState is cleared first,
            // so the page rules and service results decide which errors are shown.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                ValidateGenerateAddressLabelPage(model);

            }

            // Errors gathered in the appErrors field are copied into ModelState, which makes the
            // next IsValid check fail when validation found problems.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            if (ModelState.IsValid)
            {
                try
                {
                    // Convert.ToInt32 turns a null account number into 0. For selected carriers,
                    // validation has already required a value in range.
                    int iAccountNbr = Convert.ToInt32(model.AccountNo);
                    // A blank TIN, fleet expiration year or fleet number becomes -1, the same
                    // value FillFleetGrid sends for an empty filter.
                    int iTinNbr = model.TinNbr == null ? Convert.ToInt32(-1) : Convert.ToInt32(model.TinNbr);
                    short iFleetExpirationYear = model.FltExpYearFleetPnl == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYearFleetPnl);

                    short iFleetNbr = model.FleetNbr == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);

                    string strLegalName = model.LegalName == null ? "" : model.LegalName.Trim();
                    int iTotalRecords = -1;
                    int iBlkNo = 1;
                    string sortColumnName = "FL_NBR";                 
                    SortDirection sortOrder = SortDirection.Ascending;

                    // Fetches the first block, sorted ascending by FL_NBR, to learn whether any
                    // fleet matches the filters. iTotalRecords is passed by ref for the service to
                    // fill.
                    var dsFltGrid = _iFleetQueryService.getDsFleetDtoFor(iAccountNbr, iTinNbr, Convert.ToInt32(-1), iFleetNbr, iFleetExpirationYear, "",
                        string.Empty, string.Empty, iBlkNo, sortColumnName, sortOrder, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref iTotalRecords, strLegalName, false);

                    // Only the selected-carriers report uses the grid. Earlier fleet selections
                    // are dropped and IsDisplayGrid is set, which also lets
                    // returnGenerateAddressLabel leave Proceed enabled.
                    if (StringUtil.equalsIgnoreCase(model.SelectedReportType, AppResources.lblSelectedCarriers))
                    {
                        model.generateAddressLabelVM = null;
                        model.IsDisplayGrid = true;

                        // With no matching fleets the grid is still turned on, but IRPGEN297 is
                        // added and pushed into ModelState so the page reports the empty result.
                        if (dsFltGrid.Tables[0].Rows.Count == 0)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPGEN297));
                            if (Constants.AppUtil.extractErrors(appErrors) != null)
                            {
                                _CoreUtil.setModelErrors(appErrors, ModelState);
                            }
                        }
                    }
                }
                catch (Exception generateAddressLabel_Search)
                {
                    // The failure is logged and rethrown wrapped with the method name, keeping the
                    // original exception as InnerException.
                    logger.fatal("Exception in AddressLabel.GenerateAddressLabel_Search " + generateAddressLabel_Search.Message, generateAddressLabel_Search);
                    throw new Exception("Exception in AddressLabel.GenerateAddressLabel_Search " + generateAddressLabel_Search.Message, generateAddressLabel_Search);
                }
            }
            
            return returnGenerateAddressLabel(model); 
        }
        /// <summary>
        /// Adds problems to the appErrors field rather than to ModelState; callers copy them over
        /// afterwards. Which checks apply depends on SelectedReportType, which holds the label text
        /// picked in the report type dropdown.
        /// </summary>
        protected void ValidateGenerateAddressLabelPage(GenerateAddressLabelVM model)
        {
            // strFleetNbr holds the trimmed AccountNo and strCompanyShortName the trimmed
            // FleetNbr. trimToEmpty turns null inputs into empty strings, so the later == ""
            // checks cover null too.
            string strFleetNbr = StringUtil.trimToEmpty(model.AccountNo);
            string strCompanyShortName = StringUtil.trimToEmpty(model.FleetNbr);
            string strFltExpirationYear = StringUtil.trimToEmpty(model.FltExpYear);
            string strFltExpirationMonth = StringUtil.trimToEmpty(model.FltExpMm);
            string strTinNbr = StringUtil.trimToEmpty(model.TinNbr);

            // An empty string means no report type was picked.
            if (model.SelectedReportType == "")
            {
                appErrors.addAppError(Constants.UtilSettings.ErrorMessages("IFTALEDGER00"));
            }

            // All and active carriers are filtered only by expiration year and month, and each is
            // checked only when entered.
            if (StringUtil.equalsIgnoreCaseOr(model.SelectedReportType, AppResources.lblAllCarriers, AppResources.lblActiveCarriers))
            {
                if (strFltExpirationYear.Trim().Length > 0)
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateYear(strFltExpirationYear, AppResources.lblFleetExpirationYear));
                }

                if (strFltExpirationMonth.Trim().Length > 0)
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateMonth(strFltExpirationMonth, AppResources.lblFleetExpirationMonth));
                }

                // A month given without a year is rejected with GEN1260; a year alone is allowed.
                if (strFltExpirationYear.Trim() == "" && strFltExpirationMonth.Trim() != "")
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1260));
                }
            }
            
            else if (StringUtil.equalsIgnoreCase(model.SelectedReportType, AppResources.lblSelectedCarriers))
            {
                // Selected carriers take the year from FltExpYearFleetPnl instead of FltExpYear,
                // and no month check applies in this branch.
                strFltExpirationYear = StringUtil.trimToEmpty(model.FltExpYearFleetPnl);

                //  Check if account number is entered
                if (strFleetNbr == "")
                {
                    // An account number is required for this report type.
                    appErrors.addAppError(
                                new AppError(
                                            Constants.UtilSettings.ErrorMessages("ENTCLT34")
                                 ));
                }
                //  Integer validation for Account Number
                else
                {
                    if (strFleetNbr != "")
                    {
                        // The accepted account range is 1 to 999999999; for example, 0 or
                        // 1000000000 adds GEN1075.
                        if (Convert.ToInt32(strFleetNbr) <= 0 ||
                            Convert.ToInt32(strFleetNbr) > 999999999)
                        {
                            appErrors.addAppError(
                                    new AppError(
                                            Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1075)
                                 ));
                        }
                    }
                    
                    // A TIN, when entered, must fall in the same 1 to 999999999 range, or GEN1076
                    // is added.
                    if (strTinNbr != "")
                    {
                        if (Convert.ToInt32(strTinNbr) <= 0 ||
                            Convert.ToInt32(strTinNbr) > 999999999)
                        {
                            appErrors.addAppError(
                                        new AppError(
                                                Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1076)
                                    ));
                        }
                    }                    
                }

                // Numeric validation for Fleet Number                
                if (strCompanyShortName != "")
                {
                    // A fleet number must be 1 to 999 when entered, which fits the three-digit
                    // padding used in GetResultofFleetGrid; for example, 1000 adds GEN1080.
                    if (Convert.ToInt16(strCompanyShortName) <= 0 ||
                        Convert.ToInt16(strCompanyShortName) > 999)
                    {
                        appErrors.addAppError(
                                    new AppError(
                                            Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1080)
                                 ));
                    }
                }
                
                // Numeric validation for Year                
                if (strFltExpirationYear.Length > 0)
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateYear(strFltExpirationYear, AppResources.lblFleetExpirationYear));
                }

                // The client lookup below runs only when an account number is given without a TIN.
                // With both present no lookup happens, and with no account the required-account
                // error above already applies.
                EntClientDto entClientDto = null;

                // validation to see client exists if only AN has been entered, not if account # and TIN are entered.
                if (strFleetNbr.Length > 0 && strTinNbr.Length > 0)
                {
                   //  do nothing
                }
                //  blank Account Nbr passed into get client, 
                //  get client returns a allow blank Account Nbr but
                //  we dont want to allow it.
                else if (strFleetNbr.Length > 0)
                {
                    // A null result means no client has that account number, which is reported as
                    // GEN1296 through ApplicationMessages.
                    entClientDto = _iCustomerQueryService.getEntClientDtoByCan(Convert.ToInt32(strFleetNbr));
                    if (entClientDto != null)
                    {
                    }
                    else
                    {
                        appErrors.addAppError(
                              Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1296));
                    }
                }
            }
        }


        /// <summary>
        /// Revalidates the page and, when grid rows were posted, also requires at least one ticked
        /// row (GEN1335) before any report is built.
        /// </summary>
        private ActionResult GenerateAddressLabel_Generate(GenerateAddressLabelVM model)
        {

            if (ModelState.IsValid)
            {
                ModelState.Clear();
                ValidateGenerateAddressLabelPage(model);

                // The selection check applies only when grid rows came back. With no rows, the
                // selected-carriers branch below produces no file and GEN1100 is reported instead.
                if (model.generateAddressLabelVM != null && model.generateAddressLabelVM.Count > 0)
                {
                    bool blnIsSelected = model.generateAddressLabelVM.Any(a => a.isSelected);
                    if (!blnIsSelected)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1335));
                    }
                }
            }

            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            
            if (ModelState.IsValid)
            {
                // Year and month start at 0. For all and active carriers they are filled only from
                // entered values, so generateAddressLbl receives 0 for an unset filter.
                short iExpirationCcYy = 0;
                short iExpirationMm = 0;
                string strfileName = "";
                // GenerateReport is resolved from the Unity container on each call.
                GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
                try
                {
                    if (StringUtil.equalsIgnoreCaseOr(model.SelectedReportType, AppResources.lblAllCarriers, AppResources.lblActiveCarriers))
                    {
                        if (StringUtil.trimToEmpty(model.FltExpYear).Length > 0)
                        {
                            iExpirationCcYy = Convert.ToInt16(model.FltExpYear);
                        }

                        if (StringUtil.trimToEmpty(model.FltExpMm).Length > 0)
                        {
                            iExpirationMm = Convert.ToInt16(model.FltExpMm);
                        }
                    }

                    // All and active carriers both pass a null fleet array and differ only in the
                    // status array: empty for all, { "A" } for active.
                    if (StringUtil.equalsIgnoreCaseOr(model.SelectedReportType, AppResources.lblAllCarriers))
                    {
                        strfileName = generateReport.generateAddressLbl(iExpirationCcYy, iExpirationMm, null, new string[0]);
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(model.SelectedReportType, AppResources.lblActiveCarriers))
                    {
                        strfileName = generateReport.generateAddressLbl(iExpirationCcYy, iExpirationMm, null, new string[] { "A" });
                    }
                    else if (StringUtil.equalsIgnoreCase(model.SelectedReportType, AppResources.lblSelectedCarriers))
                    {
                        if (model.generateAddressLabelVM != null && model.generateAddressLabelVM.Count > 0)
                        {
                            List<FleetDto> fleets = new List<FleetDto>();
                            var generateAddr = model.generateAddressLabelVM;

                            // Only ticked rows are kept, and each one is looked up again by its
                            // account, fleet number and expiration year.
                            generateAddr = generateAddr.Where(a => a.isSelected).ToList();

                            foreach (GenerateAddressLabelVM g in generateAddr)
                            {
                                int AccountNumber = Convert.ToInt32(g.AccountNo);
                                short FleetNbr = Convert.ToInt16(g.FleetNbr);
                                // iExpirationCcYy is overwritten for each row, while iExpirationMm
                                // is still 0 because the month is read only for all and active
                                // carriers, so every lookup passes month 0.
                                iExpirationCcYy = Convert.ToInt16(g.FltExpYearFleetPnl);
                                FleetDto fleet = _iFleetQueryService.getFleet(AccountNumber, FleetNbr, iExpirationCcYy, iExpirationMm);
                                // Rows whose fleet lookup returns null are skipped. If none
                                // remain, no report is generated and GEN1100 follows.
                                if (fleet != null)
                                {
                                    fleets.Add(fleet);
                                }

                            }
                            if (fleets.Count > 0)
                            {
                                // For selected carriers the call passes the collected fleet list
                                // with year 0, month 0 and a null status array.
                                strfileName = generateReport.generateAddressLbl(0, 0, fleets.ToArray(), null);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(strfileName))
                    {
                        string url;
                        // webContext is copied before ShowOrPrintReport and restored from the copy
                        // afterwards, so whatever that call changes in the context does not
                        // outlast it.
                        SessionContext webContextClone = this.webContext.ToSessionContext();
                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(strfileName, AppResources.hdrAddressLables, "D", Constants.UtilSettings.AppUrl,
                            out url, webContext));
                        this.webContext.FromSessionContextVO(webContextClone);
                        // The url produced by ShowOrPrintReport reaches the view through
                        // ViewBag.JavaScript, and any messages it returns are added to appErrors.
                        ViewBag.JavaScript = url;
                    }
                    else
                    {
                        // An empty file name means nothing was generated, which is reported as
                        // GEN1100.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1100));
                    }

                    // Both informational messages and errors are pushed into ModelState here,
                    // unlike the earlier check, which looks only at errors.
                    if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                }
                catch (Exception GenerateAddressLabel_Generate)
                {
                    logger.fatal("Exception in AddressLabel.GenerateAddressLabel_Generate " + GenerateAddressLabel_Generate.Message, GenerateAddressLabel_Generate);
                    throw new Exception("Exception in AddressLabel.GenerateAddressLabel_Generate " + GenerateAddressLabel_Generate.Message, GenerateAddressLabel_Generate);
                }
            }
            return returnGenerateAddressLabel(model);
            
        }
        /// <summary>
        /// Serves the fleet grid data for the address label page as DataTables JSON. Filters are
        /// read from named form fields rather than from param: blank numbers become -1 and blank
        /// names become empty strings.
        /// </summary>
        public ActionResult FillFleetGrid(JQueryDataTableParamModel param)
        {
            //Grid Filter Parameters
            int iAccountNbr = this.Request.Form["accountNbr"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(this.Request.Form["accountNbr"]);
            short iFleetNbr = this.Request.Form["fleetNbr"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["fleetNbr"]);
            short iFleetExpirationYear = this.Request.Form["fltExpYearFleetPnl"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["fltExpYearFleetPnl"]);
            
            string strLegalName = this.Request.Form["legalName"].ToString().Trim() == string.Empty ? "" : Convert.ToString(this.Request.Form["legalName"]).Trim();
            int iTinNbr = this.Request.Form["tinNbr"].ToString().Trim() == string.Empty ? Convert.ToInt32(-1) : Convert.ToInt32(this.Request.Form["tinNbr"]);
            string strDbaName = this.Request.Form["DBAName"].ToString().Trim() == string.Empty ? "" : Convert.ToString(this.Request.Form["DBAName"]).Trim();

            // Grid Sorting Parameters
            string sortColumnName = string.Empty;
            var sortOrder = SortDirection.Descending;
            string[] colNames = new string[] { "AccountNbr", "fleetNbr", "RegistrantName", "FltExpYear","FltExpMonth"};
            // The helper maps the requested sort to one of colNames and sets the direction. If it
            // yields no column, sorting falls back to FL_NBR.
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, colNames, out sortColumnName, out sortOrder);
            if (StringUtil.isBlank(sortColumnName)) { sortColumnName = "FL_NBR"; }
            // The current filter values are written into webContext, replacing whatever it held
            // for account, fleet, TIN, expiration year and names.
            webContext.AccountNumber = iAccountNbr;
            webContext.FleetNumber = iFleetNbr;
            webContext.Tin = iTinNbr;
            webContext.FleetExpCcYy = iFleetExpirationYear;
            webContext.RegistrantName = strLegalName;
            webContext.DbaName = strDbaName;
            int iRecordCount = -1;
            // StartRecordNo is the index of the first row requested. Dividing it by the block size
            // and adding 1 gives the page number; for example, with a block size of 25,
            // StartRecordNo 50 gives page 3.
            int pageCnt = StringUtil.ConvertToInt(this.Request.Form["StartRecordNo"].ToString()) / (Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
            
            var dt = _iFleetQueryService.getDsFleetDtoFor(iAccountNbr, Convert.ToInt32(iTinNbr), Convert.ToInt32(-1), iFleetNbr,
                iFleetExpirationYear, strDbaName,
                string.Empty, string.Empty, pageCnt, sortColumnName, sortOrder, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref iRecordCount,
                strLegalName, false);

            var fleetGridData = GetResultofFleetGrid(dt);
            // iRecordCount, filled by the service through ref, serves as both the total and the
            // filtered count. isShowReportOption turns on when it exceeds CLIENT_SIDE_MAX_RECORDS,
            // and CurrentPageRecord echoes the computed page.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iRecordCount,
                iTotalDisplayRecords = iRecordCount,
                aaData = fleetGridData,
                isShowReportOption = iRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
                CurrentPageRecord = pageCnt,
            });
        }
        /// <summary>
        /// Turns each row into six strings: a leading "false" for the unticked selection column,
        /// then account, fleet number, registrant name, expiration year and month. This is the
        /// order of the five sortable names in FillFleetGrid, after the selection column.
        /// </summary>
        public List<string[]> GetResultofFleetGrid(DataSet dt)
        {
            int totnum = dt.Tables[0].Rows.Count;
            List<string[]> gridData = new List<string[]>();
            for (int iIndex = 0; iIndex < totnum; iIndex++)
            {
                List<string> row = new List<string>();
                row.Add("false");
                // ?.ToString() plus string.Empty turns a null value into an empty string.
                row.Add(dt.Tables[0].Rows[iIndex]["ACCOUNT_NBR"]?.ToString() + string.Empty);
                short fNo = Convert.ToInt16(dt.Tables[0].Rows[iIndex]["FL_NBR"]?.ToString() + string.Empty);
                // The fleet number is zero-padded to three digits, so 7 becomes 007.
                row.Add(fNo.ToString("000"));
                row.Add(dt.Tables[0].Rows[iIndex]["REGISTRANT_NAME"]?.ToString() + string.Empty);
                row.Add(dt.Tables[0].Rows[iIndex]["FL_EXP_CCYY"]?.ToString() + string.Empty);
                row.Add(dt.Tables[0].Rows[iIndex]["FL_EXP_MM"]?.ToString() + string.Empty);

                gridData.Add(row.ToArray());
            }
            return gridData;
        }

        /// <summary>
        /// The attribute keeps MVC from routing to this method. It builds the gratis work queue
        /// page and chooses a handler from the posted button.
        /// </summary>
        [NonAction]
        private ActionResult handleGratisWorkQueue()
        {
            GratisWorkQueueVM model = new GratisWorkQueueVM();
            ActionResult actionResult = null;
            // On a post, the form is bound into a new model by waiting synchronously on
            // TryUpdateModelAsync, then form_button_Name picks the handler.
            if (IsPostBack)
            {
                this.TryUpdateModelAsync<GratisWorkQueueVM>(model).Wait();

                switch (model.form_button_Name)
                {
                    case Buttons.Submit:
                        actionResult = GratisWorkQueue_Search(model);
                        break;

                    // Quit returns at once; the other cases reach the shared return below.
                    case Buttons.Quit:
                        return Quit();

                    // Refresh discards the posted values and reloads an empty page.
                    case Buttons.Refresh:
                        model = new GratisWorkQueueVM();
                        actionResult = GratisWorkQueueLoad(model);
                        break;
                    case Buttons.Select:
                        actionResult = GratisWorkQueue_GridSelect(model);
                        break;
                    case Buttons.Back:
                        break;
                }
            }
            else
            {
                actionResult = GratisWorkQueueLoad(model);
            }

            return actionResult;
        }

        /// <summary>
        /// The passed model is replaced with a new one and ModelState is cleared, so first load and
        /// Refresh both render empty search fields with filled dropdowns and no required fields.
        /// </summary>
        private ActionResult GratisWorkQueueLoad(GratisWorkQueueVM model)
        {
            ActionResult result = null;
            ModelState.Clear();
            model = new GratisWorkQueueVM();
            BindAllDropdowns(model);
            List<string> requiredProps = new List<string>();
            model.setRequiredProps(requiredProps);
            result = View(ControllerConstants.DisplayPage.GratisWorkQueue.ToString(), model);
            return result;
        }

        /// <summary>
        /// Errors go to a local AppErrors created here and are copied into ModelState at the end.
        /// At least one of report date, VIN, account number or status must be given; otherwise
        /// GEN1368 is added and the grid stays hidden.
        /// </summary>
        private ActionResult GratisWorkQueue_Search(GratisWorkQueueVM model)
        {
            AppErrors appErrors = new AppErrors();
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                if (!model.ReportDate.HasValue && model.VIN == null && !model.AccountNo.HasValue && model.Status == null)
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1368)));
                }
                else
                {
                    // With any criterion present, isDisplayGrid is set so the page shows the queue
                    // grid.
                    model.isDisplayGrid = true;
                }
            }

            _CoreUtil.setModelErrors(appErrors, ModelState);
            // Dropdowns are rebound on every render, whether the search passed or not.
            BindAllDropdowns(model);
            return View(ControllerConstants.DisplayPage.GratisWorkQueue.ToString(), model);
        }

        private void BindAllDropdowns(GratisWorkQueueVM model)
        {
            // Each list is built from a code table in the user's preferred language.
            model.StatusList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("GRTWQSTS", webContext.UserLanguagePref), true).ToSelectListItems();
            model.BodyStyleList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("BDYSTYL", webContext.UserLanguagePref), true).ToSelectListItems();
            model.MakeList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("VEHMAKE", webContext.UserLanguagePref), true).ToSelectListItems();
            model.FuelTypeList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("FUELTYPE", webContext.UserLanguagePref), true).ToSelectListItems();
            model.ModelList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("BDYSTYL", webContext.UserLanguagePref), true).ToSelectListItems();
        }

        /// <summary>
        /// Serves the gratis work queue grid as DataTables JSON. A blank report date becomes
        /// DateTime.MinValue and a blank account number becomes -1, while VIN and status are passed
        /// as trimmed strings that may be empty.
        /// </summary>
        public ActionResult getGvgWorkQueuList(JQueryDataTableParamModel param)
        {
            // Code to fill the variable for Grid Filter
            DateTime dtReportDate = this.Request.Form["ReportDate"].ToString().Trim() == string.Empty ? DateTime.MinValue : StringUtil.ConvertToDateTime(this.Request.Form["ReportDate"]);
            int iAccountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : StringUtil.ConvertToInt(this.Request.Form["AccountNo"]);
            string strVIN = this.Request.Form["VIN"].ToString().Trim();
            string strStatus = this.Request.Form["Status"].ToString().Trim();

            DataSet dsMcsWorkQueueDetails = null;
            
            int count = -1;
            string orderBy = string.Empty;
            
            //Sort Columns variable declaration
            int iSortCol = StringUtil.ConvertToInt(this.Request.Form["iSortCol_0"]);
            var sortOrder = this.Request.Form["sSortDir_0"];
            string[] sortableColumns = new string[] { "QUEUE_ID", "VIN_ID", "MODEL_CCYY", "MODEL_MAKE_IND", "FUEL_TYPE_IND",
                "BODY_STYLE_IND", "OWNER_NAME", "STATUS", "REASONS" };
            orderBy = "VIN_ID";
            // The sort column is the client-reported name at index iSortCol_0, used only if it
            // matches an entry of sortableColumns ignoring case. For example, sColumns
            // "QUEUE_ID,vin_id" with iSortCol_0 1 sorts by VIN_ID, while an unknown name or an
            // out-of-range index keeps the VIN_ID default.
            if (param.sColumns != null)
            {
                string[] requestedColumns = param.sColumns.Split(',');
                if (iSortCol >= 0 && iSortCol < requestedColumns.Length)
                {
                    string requestedColumn = requestedColumns[iSortCol].Trim();
                    string matchedColumn = sortableColumns.FirstOrDefault(c => string.Equals(c, requestedColumn, StringComparison.OrdinalIgnoreCase));
                    if (matchedColumn != null)
                    {
                        orderBy = matchedColumn;
                    }
                }
            }

            SortDirection sortDir;
            // Only "asc" gives ascending order; any other value sorts descending.
            if (sortOrder == "asc" || sortOrder.ToString() == null)
            {
                sortDir = SortDirection.Ascending;
            }
            else
            {
                sortDir = SortDirection.Descending;
            }

            // Variable Declaration for Pagination
            int pageCnt = (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1;

            // The page is iDisplayStart divided by BlockSize plus 1; for example, a start of 50
            // with a block size of 25 gives page 3. The service gets BLOCK_SIZE as the page size
            // and fills count by ref.
            try
            {
                dsMcsWorkQueueDetails = _iMcsWorkQueueQueryService.getMcsWorkQueueDetails(dtReportDate, strVIN, iAccountNo, strStatus, orderBy, sortDir, pageCnt, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref count);
            }
            catch (Exception ex)
            {
                // Failures are logged with the full exception text and rethrown wrapped, keeping
                // the original as InnerException.
                logger.fatal("Exception in AdminController.getGvgWorkQueuList(). Exception : " + ex?.ToString());
                throw new Exception("Exception in AdminController.getGvgWorkQueuList(). Exception : " + ex?.ToString(), ex);
            }

            var result = new object();
            var workQueueStatusDictionary = _iCodeTableQueryService.getAllCodeTable("GRTWQSTS", webContext.UserLanguagePref);
            // An empty key is added so a blank status maps to a blank description. Codes missing
            // from the table show their raw trimmed value instead.
            workQueueStatusDictionary.Add("", "");
            // When the query returned no data set, aaData is an empty object rather than rows.
            if (dsMcsWorkQueueDetails != null)
            {
                // Each row becomes a nine-value array in the same order as sortableColumns, with
                // STATUS replaced by its GRTWQSTS description.
                result = dsMcsWorkQueueDetails.Tables[0].AsEnumerable().Select(t => new object[]
                {
                    t.Field<object>("QUEUE_ID"),
                    t.Field<object>("VIN_ID"),
                    t.Field<object>("MODEL_CCYY"),
                    t.Field<object>("MODEL_MAKE_IND"),
                    t.Field<object>("FUEL_TYPE_IND"),                    
                    t.Field<object>("BODY_STYLE_IND"),
                    t.Field<object>("OWNER_NAME"),
                    workQueueStatusDictionary.TryGetValue(Convert.ToString(t.Field<object>("STATUS")).Trim(), out string statusDesc) ? statusDesc : Convert.ToString(t.Field<object>("STATUS")).Trim(),
                    t.Field<object>("REASONS")
                });
            }

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = count,
                iTotalDisplayRecords = count,
                aaData = result,
                isShowReportOption = (count > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        private ActionResult GratisWorkQueue_GridSelect(GratisWorkQueueVM model)
        {
            // grid_argument is parsed as the queue id and stored in QueueId before the details
            // page loads.
            model.QueueId = Convert.ToInt32(model.grid_argument);
            return GratisWorkQueueDetailsLoad(model);
        }

        /// <summary>
        /// Save goes to GratisWorkQueueDetails_Proceed, Cancel goes to GratisWorkQueueDetails_Back,
        /// and Refresh reloads with the posted model. A first visit loads with an empty model.
        /// </summary>
        private ActionResult handleGratisWorkQueueDetails()
        {
            GratisWorkQueueVM model = new GratisWorkQueueVM();
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                // Binding waits synchronously on TryUpdateModelAsync, so the switch sees the
                // posted button name.
                this.TryUpdateModelAsync<GratisWorkQueueVM>(model).Wait();

                switch (model.form_button_Name)
                {
                    case Buttons.Save:
                        actionResult = GratisWorkQueueDetails_Proceed(model);
                        break;

                    case Buttons.Cancel:
                        actionResult = GratisWorkQueueDetails_Back(model);
                        break;

                    case Buttons.Refresh:
                        actionResult = GratisWorkQueueDetailsLoad(model);
                        break;
                }
            }
            else
            {
                actionResult = GratisWorkQueueDetailsLoad(model);
            }

            return actionResult;
        }
    }
}
