/*
 * Drives the pending-work page. HandlePending reads the posted form into a PendingVM, dispatches
 * on the clicked button name, and falls back to Pending when no handler gave a result or the
 * request is not a postback. Pending decodes a '#'-separated Id query value to preset filters.
 * setDefaultPagePending then binds the drop-downs, defaults the dates and office, moves queued
 * context messages into ModelState and restores filters saved in TempData. Pending_Proceed
 * validates the date range for a search, while BindPendingGrid answers the data-table's paged
 * requests by querying the pending grid, labelling each row and returning JSON. The webContext
 * IrpFunction value is shared state: Pending sets it to PENDING and setDefaultPagePending reacts
 * when it is SUBMIT.
 */
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Http;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Http;
using Serilog;
using System.Transactions;
using Utility.Core.Models;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public partial class WebProcessingController : BaseController
    {
        #region Event Handlers

        /// <summary>
        /// Marked NonAction, so it is reached from other controller code rather than by routing.
        /// The incomingFormCollection parameter is not read; values come from TryUpdateModelAsync
        /// instead.
        /// </summary>
        [NonAction]
        public ActionResult HandlePending(IFormCollection incommingFormCollection)
        {
            PendingVM mdlPending = new PendingVM();
            ActionResult result = null;

            // Wait blocks until binding finishes, so form_button_Name is filled before the switch
            // reads it.
            TryUpdateModelAsync(mdlPending).Wait();

            // On a first load the page is built directly by Pending and returned, skipping the
            // button dispatch.
            if (IsPostBack)
            {
                switch (mdlPending.form_button_Name)
                {
                    case Buttons.PendingProceed:
                        result = Pending_Proceed(mdlPending);
                        break;
                    case Buttons.PendingQuit:
                        result = Pending_Quit();
                        break;
                    case Buttons.PendingRefresh:
                        result = Pending_Refresh(mdlPending);
                        break;
                    // QuoteProceed sets no result, so it ends in the Pending rebuild below.
                    case Buttons.QuoteProceed:
                        break;
                    case Buttons.WIPGOTO:
                        result = GridWIP(mdlPending);
                        break;
                    case Buttons.GridSelect:
                        result = GridSelect(mdlPending);
                        break;
                    // GridView's return value is not kept, so this case also ends in the Pending
                    // rebuild.
                    case Buttons.GridView:
                        GridView();
                        break;
                    case Buttons.GridReAssign_UpdateLocation:
                        result = GridReAssign_UpdateLocation(mdlPending);
                        break;
                    case Buttons.PendingReAssignPopUpProceed:
                        result = GridReAssign_Proceed(mdlPending);
                        break;
                }
            }
            else
            {
                result = Pending(mdlPending);
                return result;
            }

            // Any handler that returns null, or a button name that matches no case, redisplays the
            // page through Pending.
            if (result == null)
            {
                result = Pending(mdlPending);
            }
            return result;

        }

        /// <summary>
        /// Binds the model again, then reads the Id query value, decrypts it through _serviceUtil
        /// and splits it on '#'.
        /// </summary>
        [NonAction]
        public ActionResult Pending(PendingVM mdlPending)
        {
            TryUpdateModelAsync(mdlPending).Wait();
            string sParameter = Constants.AppUtil.getQueryStringValue("Id");
            string sDecrypted = _serviceUtil.getCelticDecryptionForUrl(sParameter);
            string[] aPara = sDecrypted.Split('#');

            // Only a decoded value with exactly four parts presets filters: part 0 picks which
            // field part 1 fills, and part 2 decides whether part 3 is the office. For example,
            // parts [P, S, L, O], where P equals the lblPending text and L equals the
            // lblServiceLocation text, give Status = S and OfficeLoc = O.
            if (aPara.Length == 4)
            {
                // Pending and Approved both set Status, Paid sets SupplementStatus, and any other
                // part 0 leaves both unchanged.
                if(StringUtil.equalsIgnoreCase(aPara[0], AppResources.lblPending))
                    mdlPending.Status = aPara.Length > 0 ? aPara[1] : string.Empty;                
                else if(StringUtil.equalsIgnoreCase(aPara[0], AppResources.lblApproved))
                    mdlPending.Status = aPara.Length > 0 ? aPara[1] : string.Empty;
                else if (StringUtil.equalsIgnoreCase(aPara[0], AppResources.lblPaid))
                    mdlPending.SupplementStatus = aPara.Length > 0 ? aPara[1] : string.Empty;

                if (StringUtil.equalsIgnoreCase(aPara[2], AppResources.lblServiceLocation))
                {
                    mdlPending.OfficeLoc = aPara.Length > 0 ? aPara[3].ToString() : string.Empty; 
                }
                // A decoded link shows the grid at once and marks the context function as PENDING.
                mdlPending.isDisplayGrid = true;
                this.webContext.IrpFunction = "PENDING";
            }

            // Defaults run after the link values, so an OfficeLoc taken from the link is not
            // replaced by the login office.
            mdlPending = setDefaultPagePending(mdlPending);
            return View(DisplayPage.IRPMvc_WebProcessing_Pending.ToString(), mdlPending);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Prepares the model for display. Order matters because the TempData restore near the end
        /// overwrites the dates and filters set earlier.
        /// </summary>
        private PendingVM setDefaultPagePending(PendingVM mdlPending)
        {
            AppErrors cAppErrors = new AppErrors();
            // Clearing a valid ModelState makes the view render the model's new values rather than
            // the posted ones.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
            }
            bindPendingDropDowns(mdlPending);

           
            ///Location default selection populate from the login office only in the case of internal user
            if (mdlPending.OfficeLoc == null)
            {
                if (this.webContext.IsInternal && !Constants.UtilSettings.AdminRoles.Contains(webContext.RoleDesc))
                {
                    mdlPending.OfficeLoc = this.webContext.OfficeId;
                }
            }
            
            // statusList is rebuilt from the same QUEUESTAT codes, without DEN, that
            // bindPendingDropDowns already used.
            Dictionary<string, string> status = this._iCodeTableQueryService.getAllCodeTable("QUEUESTAT", this.webContext.UserLanguagePref)
              .Where(x => x.Key != "DEN").ToDictionary(x => x.Key, x => x.Value);

            mdlPending.statusList = Constants.AppUtil.getSelectListItemsWithCode(status, true, "").ToSelectListItems();
            // Dates default to yesterday through today.
            mdlPending.FrmDate = StringUtil.DateToString(DateTime.Now.AddDays(-1));
            mdlPending.ToDate = StringUtil.DateToString(DateTime.Now);

            // After a SUBMIT, any IrpMessage joins the shared AppErrors. Errors or messages are
            // then copied into ModelState, and the queue and message are cleared so they show only
            // once. The function then resets to PENDING.
            if (this.webContext.IrpFunction.Equals("SUBMIT"))
            {
                if (StringUtil.isNotBlank(this.webContext.IrpMessage))
                {
                    this.webContext.AppErrors.AddAppError(this.webContext.IrpMessage);
                }


                if (Constants.AppUtil.extractErrors(this.webContext.AppErrors.Get()) != null
                    || Constants.AppUtil.extractMessages(this.webContext.AppErrors.Get()) != null)
                {
                    _CoreUtil.setModelErrors(this.webContext.AppErrors.Get(), ModelState);
                    this.webContext.AppErrors.Clear();
                    this.webContext.IrpMessage = null;

                    
                }

                this.webContext.IrpFunction = "PENDING";
            }  
            // FrmDate and ToDate are flagged as required on the view model.
            var required = new List<string> { "FrmDate", "ToDate" };
            mdlPending.setRequiredProps(required);

            // A non-blank decrypted fromSubmit query value marks a return from a submit, so the
            // previous search is restored.
            if (StringUtil.isNotBlank(this._serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("fromSubmit"))))
            {
                if (TempData["searchParameters"] != null && StringUtil.isNotBlank(TempData["searchParameters"].ToString()))
                {
                    // The TempData string holds '#'-separated fields read by index in this order:
                    // status, supplement type, office, account, legal name, from date, to date,
                    // fleet type, supplement status and assigned-to flag.
                    string[] requestdata = TempData["searchParameters"].ToString().Split('#');
                    if (requestdata.Length > 0)
                    {
                        mdlPending.Status = requestdata[0];
                        mdlPending.supplementType = requestdata[1];
                        mdlPending.OfficeLoc = requestdata[2];
                        mdlPending.AccountNo = StringUtil.ConvertToInt(requestdata[3]);

                        // An account that converts to 0 is stored as null so the field shows
                        // empty.
                        if (mdlPending.AccountNo == 0)
                        {
                            mdlPending.AccountNo = null;
                        }
                        mdlPending.LegalName = requestdata[4];
                        mdlPending.FrmDate = requestdata[5];
                        mdlPending.ToDate = requestdata[6];
                        mdlPending.CMVFleetType = requestdata[7];
                        mdlPending.SupplementStatus = requestdata[8];
                        // Only 'Y', in any letter case, sets IsAssignedToMe.
                        mdlPending.IsAssignedToMe = StringUtil.equalsIgnoreCase("Y", requestdata[9]) ? true : false;
                        mdlPending.isDisplayGrid = true;
                    }

                }
            }

            // IsExcludeClosed is forced true on every display, overriding restored or posted
            // values.
            mdlPending.IsExcludeClosed = true;

            return mdlPending;
        }

        /// <summary>
        /// Fills the model's drop-down lists from the location and code-table services. Both
        /// setDefaultPagePending and Pending_Proceed call it, so a re-rendered form keeps its
        /// lists.
        /// </summary>
        private void bindPendingDropDowns(PendingVM mdlPending)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            List<CdLocationDto> l_CdLocationDto = this._iCdLocationQueryService.getCdLocationDtoList("F");

            // Locations with OffType D are dropped. Dictionary.Add throws if two remaining
            // locations share a LocId.
            l_CdLocationDto.RemoveAll(a => a.OffType.Equals("D"));

            foreach (CdLocationDto d_CdLocationDtoList in l_CdLocationDto)
            {
                d.Add(d_CdLocationDtoList.LocId, d_CdLocationDtoList.LocName);
            }

            // The office filter and the reassign list use the same dictionary with different
            // flags. The reassign list passes ReassignOfficeLoc as the third argument when it is
            // set.
            mdlPending.OfficeLocList = Constants.AppUtil.getSelectListItemsWithCode(d, true, "").ToSelectListItems();

            if (StringUtil.isNotBlank(mdlPending.ReassignOfficeLoc))
                mdlPending.ReassignOfficeLocList = Constants.AppUtil.getSelectListItemsWithCode(d, false, mdlPending.ReassignOfficeLoc).ToSelectListItems();
            else
                mdlPending.ReassignOfficeLocList = Constants.AppUtil.getSelectListItemsWithCode(d, false, "").ToSelectListItems();

            // The V52 entry is removed from the reassign choices only; when it is absent, Find
            // returns null and Remove changes nothing.
            mdlPending.ReassignOfficeLocList.Remove(mdlPending.ReassignOfficeLocList.Find(a => a.Value == "V52"));

            Dictionary<string, string> fltype = this._iCodeTableQueryService.getAllCodeTable("FLTTYPE", this.webContext.UserLanguagePref);
            Dictionary<string, string> fleteietype = this._iCodeTableQueryService.getAllCodeTable("FLTTYPEI", this.webContext.UserLanguagePref);

            // Fleet types from FLTTYPE and then FLTTYPEI are appended, in that order, to whatever
            // CmvFleetTypeList already holds.
            mdlPending.CmvFleetTypeList.AddRange(Constants.AppUtil.getSelectListItemsWithCode(fltype, true, "").ToSelectListItems());
            mdlPending.CmvFleetTypeList.AddRange(Constants.AppUtil.getSelectListItemsWithCode(fleteietype, false, "").ToSelectListItems());


            Dictionary<string, string> lstrequiredcodes = this._iCodeTableQueryService.getAllCodeTable("SUPPTYPE", this.webContext.UserLanguagePref);

            // Supplement types are limited to these twelve codes, and 'NEW IRP' in their labels is
            // shortened to 'NEW'.
            lstrequiredcodes = lstrequiredcodes.Where(a => StringUtil.equalsIgnoreCaseOr(
                a.Key,
                        "AFL",
                        "AVE",
                        "RWC",
                        "AXV",
                        "CVF",
                        "CVN",
                        "CWT",
                        "RCC",
                        "RTG",
                        "RST",
                        "DEV",
                        "CMB")).Select(y => y).ToDictionary(z => z.Key, z => z.Value.Replace("NEW IRP", "NEW"));

            mdlPending.SupplementTypeList = Constants.AppUtil.getSelectListItemsWithCode(lstrequiredcodes, true, "").ToSelectListItems();

            Dictionary<string, string> status = this._iCodeTableQueryService.getAllCodeTable("QUEUESTAT", this.webContext.UserLanguagePref)
                .Where(x => x.Key != "DEN").ToDictionary(x => x.Key, x => x.Value);

            mdlPending.statusList = Constants.AppUtil.getSelectListItemsWithCode(status, true, "").ToSelectListItems();

            List<SelectListItem> lstcodetableoffice = new List<SelectListItem>();

            lstcodetableoffice = Constants.AppUtil.getSelectListItemsWithCode(this._iCodeTableQueryService.getAllCodeTable("SUPPSTS",
                this.webContext.UserLanguagePref), true, "").ToSelectListItems();

            // A fresh list is built from the blank, O, I, P and C entries in that order. Single
            // throws if SUPPSTS lacks any of these values or holds one twice.
            mdlPending.SupplementStatusListItems = new List<SelectListItem>();

            if (mdlPending.SupplementStatusListItems != null)
            {
                mdlPending.SupplementStatusListItems.Clear();
                mdlPending.SupplementStatusListItems.Add(lstcodetableoffice.Single(a => a.Value == ""));
                mdlPending.SupplementStatusListItems.Add(lstcodetableoffice.Single(a => a.Value == "O"));
                mdlPending.SupplementStatusListItems.Add(lstcodetableoffice.Single(a => a.Value == "I"));
                mdlPending.SupplementStatusListItems.Add(lstcodetableoffice.Single(a => a.Value == "P"));
                mdlPending.SupplementStatusListItems.Add(lstcodetableoffice.Single(a => a.Value == "C"));
            }

        }

        /// <summary>
        /// Validates the search dates and rebinds the lists, then re-renders the pending view with
        /// any errors placed in ModelState.
        /// </summary>
        [NonAction]
        public ActionResult Pending_Proceed(PendingVM mdlPending)
        {
            // ModelState is cleared first so that only the errors found here are shown.
            this.ModelState.Clear();
            AppErrors cAppErrors = new AppErrors();


            bindPendingDropDowns(mdlPending);
            cAppErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblFromDate, mdlPending.FrmDate));
            cAppErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate, mdlPending.ToDate));
         
            // The range check runs only when both dates passed validation. A From date two days
            // after To gives -2 days and a GEN1356 error, while equal dates give 0 and pass.
            if (Constants.AppUtil.extractErrors(cAppErrors) == null)
            {
                DateTime from = StringUtil.ConvertToDateTime(mdlPending.FrmDate);
                DateTime to = StringUtil.ConvertToDateTime(mdlPending.ToDate);
                double timespan = (to - from).TotalDays;
                if (timespan < 0)
                    cAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1356, AppResources.lblFromDate, AppResources.lblToDate));
            }

            if (Constants.AppUtil.extractErrors(cAppErrors) != null)
            {
                _CoreUtil.setModelErrors(cAppErrors, ModelState);
            }
            else
            {
                // A missing account becomes -1 and null filter strings become empty.
                int accountnbr = mdlPending.AccountNo ?? -1;
                string legalname = string.Empty;
                string suptype = (mdlPending.supplementType ?? string.Empty).Trim();
                string susstatus = (mdlPending.Status ?? string.Empty).Trim();
                DateTime fromdate = StringUtil.ConvertToDateTime(mdlPending.ToDate ?? string.Empty);
                DateTime todate = StringUtil.ConvertToDateTime(mdlPending.FrmDate ?? string.Empty);
                DateTime conditiontodate = fromdate.AddDays(1);
                string office = mdlPending.OfficeLoc ?? string.Empty;
                string cmv = (object)mdlPending.CMVFleetType == null ? string.Empty : mdlPending.CMVFleetType.Trim() == "CMV" ? "CMV" : "IRP";

                string supplementstatus = (mdlPending.SupplementStatus ?? string.Empty).Trim();

                // External users get the WEBPEN03 message added, and no grid query runs for them.
                if (!webContext.IsInternal)
                {
                    legalname = this.webContext.UserId;
                    cAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("WEBPEN03"));
                    if (Constants.AppUtil.extractErrors(cAppErrors) != null)
                    {
                        this._CoreUtil.setModelErrors(cAppErrors, ModelState);
                    }
                }
                else
                {
                    // Internal users have the filters read again without trimming, and a
                    // first-page query runs sorted descending with BLOCK_SIZE rows. isDisplayGrid
                    // is set after the query returns.
                    DataSet odsGrid = new DataSet();
                    accountnbr = 0;
                    int totalRecord = -1;
                    int length = int.Parse(Constants.UtilSettings.BLOCK_SIZE);

                    accountnbr = mdlPending.AccountNo ??  -1;
                    suptype = (mdlPending.supplementType) ?? string.Empty;
                    susstatus = (mdlPending.Status) ?? string.Empty;
                    fromdate = StringUtil.ConvertToDateTime(mdlPending.FrmDate ?? string.Empty);
                    conditiontodate = StringUtil.ConvertToDateTime(mdlPending.ToDate ?? string.Empty);
                    office = mdlPending.OfficeLoc ?? string.Empty;
                    cmv = mdlPending.CMVFleetType ?? string.Empty;
                    bool isexcludeclosed = mdlPending.IsExcludeClosed;
                    supplementstatus = mdlPending.SupplementStatus ?? string.Empty;
                    // The assigned-to filter is the current user's id only when IsAssignedToMe is
                    // set, and empty otherwise.
                    string assingedTo = mdlPending.IsAssignedToMe ? this.webContext.UserId : string.Empty;
                    
                    odsGrid = this._iMcsIrWebProcessingQueryService.getGridForPending(accountnbr, suptype, susstatus, fromdate, conditiontodate, office, cmv,
                            "", 1, " ", SortDirection.Desc, length,
                            ref totalRecord, isexcludeclosed, supplementstatus, assingedTo);
                    mdlPending.isDisplayGrid = true;
                }
            }

            // Informational messages, not just errors, are also copied to ModelState before
            // rendering.
            if (Constants.AppUtil.extractMessages(cAppErrors) != null)
            {
                _CoreUtil.setModelErrors(cAppErrors, ModelState);
            }
            return View(DisplayPage.IRPMvc_WebProcessing_Pending.ToString(), mdlPending);
        }

        /// <summary>
        /// Server-side source for the data table. It binds the filter fields from the request,
        /// fetches one page from the query service, adds a WIP column and returns JSON in the
        /// sEcho, iTotalRecords and aaData shape that DataTables expects.
        /// </summary>
        public ActionResult BindPendingGrid(JQueryDataTableParamModel param)
        {
            PendingVM mdlPending = new PendingVM();
            DataSet odsGrid = new DataSet();
            int accountnbr = 0;
            DateTime fromdate;
            DateTime todate;
            int totalRecord = -1;
            int length = int.Parse(Constants.UtilSettings.BLOCK_SIZE);

            TryUpdateModelAsync(mdlPending).Wait();

            string accnbr = mdlPending.AccountNo.HasValue ? mdlPending.AccountNo.ToString() : "";
            string suptype = mdlPending.supplementType ?? "";
            string susstatus = mdlPending.Status ?? "";
            string frmdate = mdlPending.FrmDate ?? "";
            string todt = mdlPending.ToDate ?? "";
            string office = mdlPending.OfficeLoc ?? "";
            string cmv = mdlPending.CMVFleetType ?? "";
            string legalname = mdlPending.LegalName ?? "";

            // A blank account means -1, the same "no account" value Pending_Proceed uses.
            accountnbr = accnbr == string.Empty ? -1 :  Convert.ToInt32(accnbr);
            fromdate = StringUtil.ConvertToDateTime(frmdate);
            todate = StringUtil.ConvertToDateTime(todt);
            // The Id form field carries the exclude-closed flag. Only the exact text 'false' turns
            // it off; anything else, including a missing field, keeps closed items excluded.
            bool isexcludeclosed =  Request.Form["Id"].ToString().Trim() == "false" ? false : true;
            string supplementstatus = mdlPending.SupplementStatus ?? "";

            // The same rule applies to AssignedTo: anything but 'false', including a missing
            // field, filters by the current user id.
            string assingedTo = (Request.Form["AssignedTo"].ToString().Trim() == "false" ? false : true) ? this.webContext.UserId : string.Empty;


            string sortExpr = string.Empty;
            SortDirection sortDirect =  SortDirection.Desc;
            string[] aColumncCol = new string[] {};
            // Sort column and direction come from the request. When no column results,
            // SUBMITTED_DT is used.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, aColumncCol, out sortExpr, out sortDirect);

         

            if (StringUtil.isBlank(sortExpr))
            {
                sortExpr = "SUBMITTED_DT";
            }

            // The page number is 1-based and uses integer division: with BLOCK_SIZE 50,
            // iDisplayStart 100 gives 100/50+1 = 3.
            int toIndex = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;

            odsGrid = this._iMcsIrWebProcessingQueryService.getGridForPending(accountnbr, suptype, susstatus, fromdate, todate, office, cmv,
                legalname, toIndex, sortExpr, sortDirect, length,
                ref totalRecord, isexcludeclosed, supplementstatus, assingedTo);
            mdlPending.isDisplayGrid = true;

            // A nullable string WIP column is added to the first table so each row can be labelled
            // below.
            DataColumn col = new DataColumn(DisplayPage.WIP.ToString(), typeof(string));
            col.AllowDBNull = true;
            odsGrid.Tables[0].Columns.Add(col);


          

            // Each row needs one more service call with its ACCOUNT_NBR, FL_EXP_CCYY, FL_NBR and
            // SUP_NBR values, so the number of calls grows with page size.
            foreach (DataRow dr in odsGrid.Tables[0].Rows)
            {
                string susstatuscode = _iMcsIrWebProcessingQueryService.getSupplementForPending(
                     StringUtil.ConvertToInt(dr["ACCOUNT_NBR"].ToString()),
                 StringUtil.ConvertToInt(dr["FL_EXP_CCYY"].ToString()),
                 StringUtil.ConvertToInt(dr["FL_NBR"].ToString()),
                 StringUtil.ConvertToInt(dr["SUP_NBR"].ToString())
                 );

                // Code P labels the row Post-Payment, C or R leave the label blank, and any other
                // code labels it WIP.
                if (StringUtil.equalsIgnoreCaseOr(susstatuscode, "P", "C", "R"))
                {
                    if (StringUtil.equalsIgnoreCase(susstatuscode, "P"))
                    {
                        dr["WIP"] = "Post-Payment";
                    }
                    else
                        dr["WIP"] = string.Empty;
                }
                else
                {
                    dr["WIP"] = "WIP";
                }
            }

            List<String[]> lstresult = GetResultofData(odsGrid);
            // Both totals report the same server count. outOfRange is true when that count exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecord,
                iTotalDisplayRecords = totalRecord,
                aaData = lstresult,
                outOfRange = totalRecord > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)

            });
        }

        #endregion
    }
}
