/*
 * Handles the supplement search and comment inquiry screens: a form post is bound into a view
 * model, routed by the pressed button, and answered with the search or inquiry view. For
 * supplement search, HandleSupplementSearch sends a first visit or Reset to supplementSearch,
 * which sets default document statuses and page messages. It sends Search to GridSelect, which
 * reads the chosen fleet from the posted grid argument and either shows an error on the search
 * page or moves on through selectRecord. For comment inquiry, HandleCommentInquirySearch shows the
 * inquiry page, while getCommentInqDS answers the data table's paging requests with JSON rows
 * built by GetResultofCommentInquiry. Both handlers pass the resulting view's model name to
 * DoWebProLogicForIrpOO before returning.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Core.Models.Supplement;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers { 
    public partial class SupplementController : BaseController {

        /// <summary>
        /// Fills the supplement type list from the SUPPTYPE code table in the user's language; when
        /// intrastate is not allowed, the AACI and AFLI entries are dropped, compared without
        /// regard to case.
        /// </summary>
        [NonAction]
        public void bindFICmvSuppType(SupplementInquiryVM model) {
            model.SupplementTypeList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("SUPPTYPE", webContext.UserLanguagePref), true, "").ToList().ToSelectListItems();
            if(!Constants.IsIntrastateAllowed){
                model.SupplementTypeList = model.SupplementTypeList.Where(x => !StringUtil.equalsIgnoreCaseOr(x.Value, "AACI", "AFLI")).ToList();
            }
        }

        /// <summary>
        /// This method is used to handle supplement search form request like post or get
        /// </summary>
        /// <returns>
        /// This method will return actionresult
        /// </returns>
        [NonAction]
        public ActionResult HandleSupplementSearch(IFormCollection incommingFormCollection) {
            // The model starts empty and is filled from the request by TryUpdateModelAsync; Wait
            // blocks on it so the rest of the handler runs synchronously.
            SupplementSearchViewModel model = new SupplementSearchViewModel();
            ActionResult results = null;
            TryUpdateModelAsync(model).Wait();
            // Call this method to bind drop down present in supplement search page.
            bindDocumentDropDown(model);

            // A postback is answered according to the pressed button, while a first visit goes
            // straight to the default search page.
            if(IsPostBack) {


                // OutstandingOrSubStorage, HVUTSearch, DocumentsSearch, GridSelect and Fwd leave
                // results null, and so does any button value not listed, so the handler returns
                // null for them.
                switch(model.form_button_Name) {
                    case Buttons.OutstandingOrSubStorage:
                    case Buttons.HVUTSearch:
                    case Buttons.DocumentsSearch:
                        break;
                    case Buttons.Proceed:
                        results = supplementSearchProceed(model,incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        // Quit clears pending application errors and returns at once, so the
                        // previous-page step at the end of the handler is skipped.
                        webContext.AppErrors.Clear();
                        return Quit();
                    case Buttons.Reset:
                        // Reset throws away the bound input and clears ModelState, so posted
                        // values and messages do not carry into the fresh page; supplementSearch
                        // then sets the effective date to today again.
                        model = new SupplementSearchViewModel();
                        ModelState.Clear();
                        model.suppEffectiveDate = StringUtil.ConvertToDateTime(DateTime.Now.Date.ToShortDateString());
                        results = supplementSearch(model);
                        break;
                    case Buttons.Search:
                        // Search is handled as a grid selection: GridSelect reads the chosen row
                        // from the grid_argument form field, not from the bound model.
                        results = GridSelect(model);
                        break;
                    case Buttons.GridSelect:
                    case Buttons.Fwd:
                        break;
                }
            } else {
                results = supplementSearch(model);
            }
            // Assigning Previous Page Name
            this._CoreUtil.DoWebProLogicForIrpOO(false, false, this._CoreUtil.getModelNameFromActionResult(results), this.webContext);
            return results;
        }

        
        /// <summary>
        /// This is a method is used to handle user grid select event and execute suitable business logic
        /// </summary>
        /// <param name="suppSearchModel">
        /// This parameter holds the supplement search model
        /// </param>
        /// <param name="can"> 
        /// This parameter is not used.
        /// </param>
        /// <returns>
        /// This method will return action result
        /// </returns>
        [NonAction]
        public ActionResult GridSelect(SupplementSearchViewModel suppSearchModel, int can = 0) {
            ActionResult retVal = null;
            // ModelState is cleared so the view renders the values set on the model below instead
            // of the posted ones.
            ModelState.Clear();
            AppErrors errors = new AppErrors();
            
            // The grid argument is a '#'-separated string of account, fleet number, expiry year
            // and expiry month; for example "1234#2#2025#6" gives account 1234, fleet 2, year
            // 2025, month 6.
            var grid_row_values = Request.Form["grid_argument"].ToString().Split('#');
            // The parts are parsed without checks, so a missing part or non-numeric text throws
            // here.
            int tAcctNbr = Convert.ToInt32(grid_row_values[0].ToString());
            short tFleetNbr = short.Parse(grid_row_values[1].ToString());
            short tFleetExpYear = short.Parse(grid_row_values[2].ToString());
            short tFleetExpMonth = short.Parse(grid_row_values[3].ToString());
            // Fleets come back sorted ascending by FL_EXP_CCYY, and only the first one is examined
            // below; an empty result throws at dtoFleet[0].
            FleetDto[] dtoFleet = searchFleetDtoToGetFleetDtos(tAcctNbr, tFleetNbr, tFleetExpYear, tFleetExpMonth, "FL_EXP_CCYY", SortDirection.Asc);

            // Under RST, logo fleets are refused, and permanent trailer fleets are refused too
            // unless the user is internal, in which case this branch does nothing and the checks
            // below still run.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RST")
                && StringUtil.equalsIgnoreCaseOr(dtoFleet[0].FltType, CMVFleetTypes.Logo_Fleet_Type, CMVFleetTypes.Permanent_Trailer_Fleet)) {
                if (StringUtil.equalsIgnoreCaseOr(dtoFleet[0].FltType, CMVFleetTypes.Permanent_Trailer_Fleet) && webContext.IsInternal) {
                    // Need to proceed.
                } else {
                // The fleet type code is looked up in the FLTTYPEI table so that IRPSUPP61 can
                // name its description beside the supplement header.
                string fleet_type = _iCodeTableQueryService.getCodeTableDtoByCode("FLTTYPEI", dtoFleet[0].FltType).getTableE();
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP61, webContext.SupplementDescHeader, fleet_type));
                // When extractErrors reports the error, the search page is shown again with the
                // customer grid and the message; otherwise control falls through to the checks
                // below.
                if (Constants.AppUtil.extractErrors(errors) != null) {
                    _CoreUtil.setModelErrors(errors, ModelState);
                    suppSearchModel.isDisplayCustGrid = true;
                    return View(DisplayPage.displaySupplementSearch.ToString(), suppSearchModel);
                }
            }
            }
            // The checks from here form one else-if chain: the first matching function and fleet
            // type decides. A function listed here whose fleet type does not match still reaches
            // the final branch and selectRecord.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC") && StringUtil.equalsIgnoreCase(dtoFleet[0].FltType, CMVFleetTypes.CONVERTER_GEAR)) {
                // RWC refuses converter gear fleets with IRPFLT112; unlike the other refusals,
                // this one does not set the customer grid flag.
                errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT112));
                if (Constants.AppUtil.extractErrors(errors) != null) {
                    _CoreUtil.setModelErrors(errors, ModelState);
                    return View(DisplayPage.displaySupplementSearch.ToString(), suppSearchModel);
                }
            } else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AVE") && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT")) {
                // For vehicle reinstatement under AVE, a model that already holds a non-zero
                // account, a fleet number above zero and an expiry year above zero goes through
                // selectRecord. Otherwise the selected row is copied into the model and the search
                // page is shown again.
                if (suppSearchModel.AccountNo != 0 && suppSearchModel.FleetNbr > 0 && suppSearchModel.FltExpYear > 0) {
                    retVal = selectRecord(tAcctNbr, tFleetNbr, tFleetExpYear, tFleetExpMonth, suppSearchModel);
                    // Proceed to Supplement
                    // To handle negative scenario
                    const string VIN = "";
                    // With an empty VIN and a limit of 10 records, the autocomplete query is run
                    // for the session context. When it returns no VIN, the selectRecord result is
                    // replaced by the search page with IRPVEH050.
                    const int NUM_OF_RECS = 10;
                    DataSet ds = _iVehicleQueryService.getVehicleVinAmendforAutoComplete(VIN, NUM_OF_RECS, webContext.ToSessionContext());
                    List<String> listVIN = new List<String>();
                    // Only the first column of the first table is read from each row, trimmed.
                    foreach (DataRow rowVIN in ds.Tables[0].Rows) {
                        listVIN.Add(rowVIN[0].ToString().Trim());
                    }
                    if (listVIN.Count == 0) {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH050));
                        if (Constants.AppUtil.extractErrors(errors) != null) {
                            suppSearchModel.isDisplayCustGrid = true;
                            _CoreUtil.setModelErrors(errors, ModelState);
                            return View(DisplayPage.displaySupplementSearch.ToString(), suppSearchModel);
                        }
                    }

                } else {
                    // The row's account, fleet and year go into both the numeric fields and the hf
                    // text fields, and the effective date is taken from the fleet.
                    suppSearchModel.AccountNo = tAcctNbr;
                    suppSearchModel.FleetNbr = tFleetNbr;
                    suppSearchModel.FltExpYear = tFleetExpYear;
                    suppSearchModel.suppEffectiveDate = dtoFleet[0].FltEffDate;
                    suppSearchModel.hfAccountNo = tAcctNbr.ToString();
                    suppSearchModel.hfFleetNo = tFleetNbr.ToString();
                    suppSearchModel.hfFleetExpYr = tFleetExpYear.ToString();
                    suppSearchModel.isDisplayCustGrid = true;
                    retVal = View(DisplayPage.displaySupplementSearch.ToString(), suppSearchModel);
                }
            } else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "XFF") && StringUtil.equalsIgnoreCase(dtoFleet[0].CMVFleetType, CMV_FLEET_TYPES.INTRASTATE)) {
                string fleet_type = _iCodeTableQueryService.getCodeTableDtoByCode("FLTTYPEI", dtoFleet[0].FltType).getTableE();
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP61, webContext.SupplementDescHeader, fleet_type));
                if (Constants.AppUtil.extractErrors(errors) != null) {
                    suppSearchModel.isDisplayCustGrid = true;
                    _CoreUtil.setModelErrors(errors, ModelState);
                    return View(DisplayPage.displaySupplementSearch.ToString(), suppSearchModel);
                }
            } else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RTG") && StringUtil.equalsIgnoreCase(dtoFleet[0].FltType, CMVFleetTypes.Foreign_Power_Fleet)) {
                string fleet_type = _iCodeTableQueryService.getCodeTableDtoByCode("FLTTYPEI", dtoFleet[0].FltType).getTableE();
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP61, webContext.SupplementDescHeader, fleet_type));
                if (Constants.AppUtil.extractErrors(errors) != null) {
                    suppSearchModel.isDisplayCustGrid = true;
                    _CoreUtil.setModelErrors(errors, ModelState);
                    return View(DisplayPage.displaySupplementSearch.ToString(), suppSearchModel);
                }
            } else {
                // Every case not caught above goes on to selectRecord with the customer grid
                // shown.
                suppSearchModel.isDisplayCustGrid = true;
                retVal = selectRecord(tAcctNbr, tFleetNbr, tFleetExpYear, tFleetExpMonth, suppSearchModel);
            }
            // retVal is null when a refusal branch in the chain added an error that extractErrors
            // did not report.
            return retVal;
        }
        [NonAction]
        public ActionResult supplementSearch(SupplementSearchViewModel model) {
            BaseViewModel baseModel = new BaseViewModel();
            model.suppEffectiveDate = model.suppEffectiveDate =StringUtil.ConvertToDateTime(DateTime.Today);
            List<string> hasValueRequired = new List<string>();
            // setRequiredProps receives the ids the view-model helper builds for AccountNo and
            // suppEffectiveDate.
            hasValueRequired.Add(_SupplementSearchViewModelHelper.cIdForController(m => m.AccountNo).ToString());
            hasValueRequired.Add(_SupplementSearchViewModelHelper.cIdForController(m => m.suppEffectiveDate).ToString());
            model.setRequiredProps(hasValueRequired);
            //Populate the drop down list
            bindDocumentDropDown(model);

            // Each document starts as outstanding, except power of attorney, which starts as not
            // required.
            model.HVUT = DocumentStatus.OUTSTANDING;
            model.SignaturePage = DocumentStatus.OUTSTANDING;
            model.LeaseContract = DocumentStatus.OUTSTANDING;
            model.PowerOfAttorney = DocumentStatus.NOTREQUIRED;
            model.InsuranceDocument = DocumentStatus.OUTSTANDING;
            model.DesignatedAuthority = DocumentStatus.OUTSTANDING;
            model.PSCForm4 = DocumentStatus.OUTSTANDING;
            // These five extra documents are set only in demo mode or when the base jurisdiction
            // is ID, DC, CT, AB or BC; elsewhere they keep the model's defaults.
            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC")) {
                model.IRPRequirementsForm = DocumentStatus.OUTSTANDING;
                model.StatementOfUnderstanding = DocumentStatus.OUTSTANDING;
                model.InstallmentAgreement = DocumentStatus.NOTREQUIRED;
                model.SafetyResponsibilityForm = DocumentStatus.OUTSTANDING;
                model.OwnerPermissionToRegister = DocumentStatus.OUTSTANDING;
            }

            //If Not Internal Messages,
            if (!webContext.IsInternal) {
                // For external users under AJU, GEN1178 is added; the inner check repeats the
                // outer IsInternal test, so it holds whenever this line is reached.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU")) {
                    if (!webContext.IsInternal) {
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1178)));
                    }
                }
                // GENWEBP13 is added only when extractErrors finds no error, so it is left out
                // after GEN1178 has been added.
                if (Constants.AppUtil.extractErrors(errors) == null) {
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GENWEBP13), false));
                }
                // DEV adds GEN1443 after the GENWEBP13 check, so both messages can appear together
                // for an external DEV user.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "DEV")) {
                    if (!webContext.IsInternal) {
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1443)));
                    }
                }
            }

            // Vehicle reinstatement under AVE adds GEN1454 for internal and external users alike.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AVE") && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT")) {
                errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1454), false));
            }
            // The collected messages reach the view only by being copied into ModelState, which
            // happens when extractMessages finds any.
            if (Constants.AppUtil.extractMessages(errors) != null) {
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            // When the current action is CUST_DASHBOARD, the account number is filled in from the
            // web context.
            if (StringUtil.equalsIgnoreCase(webContext.CurrentAction, "CUST_DASHBOARD")) {
                model.AccountNo = webContext.AccountNumber;
            }
            return View(DisplayPage.displaySupplementSearch.ToString(), model);
        }



        /// <summary>
        /// The status list comes from the DOCSTAT table: internal users under RWC get it built with
        /// OUTSTANDING, external users get it with SYSTEMCOLLECTED, and internal users under any
        /// other function get no list set.
        /// </summary>
        private void bindDocumentDropDown(SupplementSearchViewModel model) {
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC") && webContext.IsInternal) {
                
                model.DocStatusList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref), false, DocumentStatus.OUTSTANDING).ToSelectListItems();

            } else if (!webContext.IsInternal) {
                model.DocStatusList = Constants.AppUtil.getSelectListItemsWithCode((_iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref)), false, DocumentStatus.SYSTEMCOLLECTED).ToSelectListItems();
            }
        }

        #region "Supplement Inquiry"
        /// <summary>
        /// This method is used to handle comment inquiry search form request like post or get
        /// </summary>
        /// <returns>
        /// This method will return action result
        /// </returns>
        private ActionResult HandleCommentInquirySearch(IFormCollection incommingFormCollection) {
            // Unlike the supplement search handler, ModelState is cleared before binding, and only
            // Proceed, Quit and Reset produce a result; Search, the grid buttons and unlisted
            // values return null.
            SupplementInquiryVM model = new SupplementInquiryVM();
            ActionResult results = null;
            ModelState.Clear();
            TryUpdateModelAsync(model).Wait();


            if (IsPostBack) {
                switch(model.form_button_Name) {
                    case Buttons.OutstandingOrSubStorage:
                        break;
                    case Buttons.Proceed:
                        results = commentInquiryProceed(model,incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        // Quit returns before the previous-page step and, unlike supplement
                        // search, clears no errors.
                        return Quit();
                    case Buttons.Reset:
                        // Reset shows the inquiry page with a new empty model instead of the bound
                        // one.
                        results = commentInquiry(new SupplementInquiryVM());
                        break;
                    case Buttons.Search:
                        break;
                    case Buttons.GridSelect:
                    case Buttons.Fwd:
                        break;
                }
            } else {
                results = commentInquiry(model);
            }
            // Assigning Previous Page Name
            this._CoreUtil.DoWebProLogicForIrpOO(false, false, this._CoreUtil.getModelNameFromActionResult(results), this.webContext);
            return results;
        }


        /// <summary>
        /// This method is used to display comment inquiry search page
        /// </summary>
        /// <returns>
        /// This method will return action result
        /// </returns>
        [NonAction]
        public ActionResult commentInquiry(SupplementInquiryVM model) {
            BaseViewModel baseModel = new BaseViewModel();
            ModelState.Clear();
            // ModelState is cleared so the view shows the model passed in, which is empty after
            // Reset, rather than posted values.
            return View(DisplayPage.SupplementInquiry.ToString(), model);
        }

        /// <summary>
        /// This method returns the fleet search results for the comment inquiry grid
        /// </summary>
        /// <param name="param">
        /// jquery datamodel
        /// </param>
        /// <returns></returns>
        public ActionResult getCommentInqDS(JQueryDataTableParamModel param) {
            // Each blank numeric filter becomes -1, so a blank FleetNo gives -1; non-blank text
            // that is not a number throws in Convert.
            int tAccountNbr = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32((string)Request.Form["AccountNo"]);
            short tFleetNbr = Request.Form["FleetNo"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16((string)Request.Form["FleetNo"]);
            short tFleetExpYear = Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16((string)Request.Form["FleetExpYear"]);
            int tCvor = Request.Form["CVOR"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32((string)Request.Form["CVOR"]);
            int tTin = Request.Form["TIN"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32((string)Request.Form["TIN"]);
            // The LegalName form field is read into usDot and passed to the inquiry after the TIN
            // and CVOR values.
            string usDot = Request.Form["LegalName"].ToString().Trim();
            ISupplementQueryService dao = _iSupplementQueryService;

            DataSet dtCommentInquiry = null;
            

            // totRecords is passed by ref and receives the total match count used for the grid
            // totals and for castAsList.
            int totRecords = -1;

            //Fetching Sort Columns from Query parameters. 
            SortDirection sortDirection = SortDirection.Asc;
            string sortExpression = string.Empty;
            string[] cols = new string[] { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "CMV_FL_TYPE", "LEGAL_NAME", "DBA_NAME", "TIN", "USDOT" };
            // The sort expression and direction are filled from the request using these column
            // names; a blank expression falls back to ACCOUNT_NBR.
            this._CoreUtil.getSortExpressionsForDataTable(Request, param, cols, out sortExpression, out sortDirection);

            if (StringUtil.isBlank(sortExpression)) {
                sortExpression = "ACCOUNT_NBR";
            }
            // The page number comes from the grid's start offset: if BlockSize were 50 and
            // iDisplayStart 100, page 100 / 50 + 1 = 3 would be requested, with integer division
            // dropping any partial block.
            int clientMaxRecords = Constants.UtilSettings.BlockSize;

            dtCommentInquiry = this._iFleetQueryService.getDsFleetDtoForInquiry(tAccountNbr, tFleetNbr, tFleetExpYear, Convert.ToInt16(0), tTin, tCvor, usDot, string.Empty, false, param.iDisplayStart / clientMaxRecords + 1, sortExpression, sortDirection, clientMaxRecords, ref totRecords);
            string enq_param = string.Empty;
            // When exactly one row matches, enq_param gets an account summary link built from that
            // row's page name, account, fleet, year, registrant, TIN, CVOR and an empty field,
            // each followed by the separator; otherwise it stays empty.
            if(dtCommentInquiry.Tables[0].Rows.Count == 1) {
                enq_param = _serviceUtil.getZenleVikForUrl(DisplayPage.displaySupplementAccountSummary.ToString() + Constants.CmndStrSep +
                    dtCommentInquiry.Tables[0].Rows[0]["ACCOUNT_NBR"]?.ToString() + Constants.CmndStrSep +
                    dtCommentInquiry.Tables[0].Rows[0]["FL_NBR"]?.ToString() + Constants.CmndStrSep +
                    dtCommentInquiry.Tables[0].Rows[0]["Fl_EXP_CCYY"]?.ToString() + Constants.CmndStrSep +
                    dtCommentInquiry.Tables[0].Rows[0]["REGISTRANT_NAME"]?.ToString() + Constants.CmndStrSep +
                    dtCommentInquiry.Tables[0].Rows[0]["TIN"]?.ToString() + Constants.CmndStrSep +
                    dtCommentInquiry.Tables[0].Rows[0]["FL_CVOR"]?.ToString() + Constants.CmndStrSep +
                    string.Empty + Constants.CmndStrSep
                    ).ToString();
            }
            List<String[]> data = GetResultofCommentInquiry(dtCommentInquiry);
            // The response uses the DataTables server-side shape: sEcho echoes the request and
            // both totals are totRecords. castAsList is true when totRecords exceeds
            // CLIENT_SIDE_MAX_RECORDS, and ValueForTree carries the URL-decoded link.
            return Json(new {
                sEcho = param.sEcho,
                iTotalRecords = totRecords,
                iTotalDisplayRecords = totRecords,
                aaData = data,
                castAsList = totRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
                ValueForTree = System.Web.HttpUtility.UrlDecode(enq_param)
            });
        }

        /// <summary>
        /// This method is used to bind result set to grid view.
        /// </summary>
        /// <param name="dt">It holds datatable object</param>
        /// <returns>System.Collections.Generic.List<System.String[]></returns>
        public List<String[]> GetResultofCommentInquiry(DataSet dt) {
            List<String[]> results = new List<String[]>();
            // Each row becomes ten strings in grid order: an empty first cell, account, fleet,
            // expiry as MM/CCYY, the IRP or intrastate label, registrant, DBA name, TIN, CVOR and
            // the popup link.
            int cols = dt.Tables[0].Columns.Count;
            int rows = dt.Tables[0].Rows.Count;
            for(int i = 0; i < rows; i++) {
                string strCMVTYPE = "";
                // Any fleet type other than IRP, including a blank one, is shown with the
                // intrastate label.
                if(StringUtil.equalsIgnoreCaseOr(dt.Tables[0].Rows[i]["CMV_FL_TYPE"].ToString(), CMV_FLEET_TYPES.IRP)) {
                    strCMVTYPE = AppResources.lblIRP;
                } else {
                    strCMVTYPE = AppResources.lblIntrastate;
                }
                List<string> dataList = new List<string>();
                dataList.Add(string.Empty);
                dataList.Add(dt.Tables[0].Rows[i]["ACCOUNT_NBR"]?.ToString() + string.Empty);
                // Fleet number 7 becomes "007"; a blank or null value gives an empty string, which
                // Convert.ToInt16 rejects with an exception.
                dataList.Add(Convert.ToInt16(dt.Tables[0].Rows[i]["FL_NBR"]?.ToString() + string.Empty).ToString("000"));
                // Month 6 with year 2025 is shown as "06/2025".
                dataList.Add((Convert.ToInt32(dt.Tables[0].Rows[i]["FL_EXP_MM"])).ToString("00") + "/" + dt.Tables[0].Rows[i]["FL_EXP_CCYY"]?.ToString() + string.Empty);
                dataList.Add(strCMVTYPE);
                dataList.Add(dt.Tables[0].Rows[i]["REGISTRANT_NAME"]?.ToString() + string.Empty);
                dataList.Add(dt.Tables[0].Rows[i]["FL_DBA_NAME"]?.ToString() + string.Empty);
                dataList.Add(dt.Tables[0].Rows[i]["TIN"]?.ToString() + string.Empty);

                dataList.Add(dt.Tables[0].Rows[i]["FL_CVOR"]?.ToString() + string.Empty);
                // The fleet summary link uses a different field order from the account summary
                // link above: account, fleet, year, TIN, CVOR, registrant, month. Each field is
                // followed by a separator, including the last. The row's view (CommentInquiryView) reads it under
                // SupplementInquiryPopUp, as text (the page's name plus the separator char added as numbers gave another page's name).
                dataList.Add(_serviceUtil.getZenleVikForUrl(DisplayPage.SupplementInquiryPopUp.ToString() + Constants.CmndStrSep +
                              dt.Tables[0].Rows[i]["ACCOUNT_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep +
                              dt.Tables[0].Rows[i]["FL_NBR"]?.ToString() + string.Empty + Constants.CmndStrSep +
                              dt.Tables[0].Rows[i]["Fl_EXP_CCYY"]?.ToString() + string.Empty + Constants.CmndStrSep +
                              dt.Tables[0].Rows[i]["TIN"]?.ToString() + string.Empty + Constants.CmndStrSep +
                              dt.Tables[0].Rows[i]["FL_CVOR"]?.ToString() + string.Empty + Constants.CmndStrSep +
                              dt.Tables[0].Rows[i]["REGISTRANT_NAME"]?.ToString() + string.Empty + Constants.CmndStrSep +
                              dt.Tables[0].Rows[i]["FL_EXP_MM"]?.ToString() + string.Empty + Constants.CmndStrSep
                              )); 

                // Each row is stored as an array so the JSON response emits it as an array of
                // strings.
                results.Add(dataList.ToArray());
            }
            return results;
            }
        #endregion
    }
}
