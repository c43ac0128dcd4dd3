/*
 * Runs the vehicle transaction inquiry, in three parts: the search page, the grid data behind it
 * and the detail screen for one vehicle. Proceed logs the search, makes external users pass a
 * service-provider check and requires at least one criterion. It then only counts the matches and
 * rejects more than 5000. The rows come later from getVehicleTransactionInquiryListForGrid, which
 * reads the posted form fields, fetches one block-sized page and returns it in the jQuery
 * DataTables server-side JSON shape. fillVehicleTransactionInquiryDetails loads the supplement,
 * vehicle, fleet and registrant for one vehicle and points webContext at that supplement.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPMvc.Core.Util;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Vo.IRP;
using GenServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

#endregion

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Vehicle Transaction Inquiry
        /// <summary>
        /// Handles the Proceed button. It returns the inquiry view with the grid shown or hidden.
        /// It never returns rows, because the grid requests them separately.
        /// </summary>
        [NonAction]
        public ActionResult VehicleTransactionInquiry_btnProceed(VehicleTransactionInquiryVM mdlVinTransInquiry,IFormCollection incommingFormCollection)
        {
            // Both dropdown lists are rebuilt on every post. Otherwise the view would have no
            // fleet types or supplement types to show when it is returned with errors.
            List<SelectListItem> FleetTypeList = _iCodeTableQueryService.getAllCodeTable("FLTTYPE", webContext.UserLanguagePref).getSelectListItemsWithCode(true,"").ToSelectListItems();
            List<SelectListItem> FleetTypeListItem = _iCodeTableQueryService.getAllCodeTable("FLTTYPEI", webContext.UserLanguagePref).getSelectListItemsWithCode(false,"").ToSelectListItems();
            foreach (var selectListItem in FleetTypeListItem)
                FleetTypeList.Add(selectListItem);

            // Each item is copied into a new SelectListItem with upper-cased text. FLTTYPE entries
            // come first and FLTTYPEI entries follow in their own order.
            mdlVinTransInquiry.cmvFleetTypeListItems = FleetTypeList.AsEnumerable().Select(t => new SelectListItem() { Text = t.Text.ToUpper(), Value = t.Value }).ToList();

            bindFICmvSuppType(mdlVinTransInquiry);

            // A fresh AppErrors replaces any errors from an earlier use of the shared field, so
            // only this request's errors reach the model state.
            errors = new AppErrors();
            // With no form collection the service type stays UNKNOWN. Enum.Parse throws if
            // ServiceNameForNextPage names no ServicesType member.
            var typeOfService = Enums.ServicesType.UNKNOWN;
            if (incommingFormCollection != null)
                typeOfService = (Enums.ServicesType)Enum.Parse(typeof(Enums.ServicesType),
                    incommingFormCollection["ServiceNameForNextPage"].ConvertToStriNgStrim());

            // Only UNKNOWN runs the search. Any other service type falls through to the final
            // return, which shows the view with the lists bound and no search.
            switch (typeOfService)
            {
                case Enums.ServicesType.UNKNOWN:

                    // The logged values use 0 or "" for blank fields, while the search further
                    // down uses -1. For example, a blank account is logged as 0 but searched as
                    // -1.
                    var objMcsEventLogDto = new McsEventLogDto();
                    
                    var accountNo = mdlVinTransInquiry.AccountNo == null
                    ? 0
                    : Convert.ToInt32(mdlVinTransInquiry.AccountNo);
                    
                    var fleetNo = mdlVinTransInquiry.FleetNo == null
                    ? Convert.ToInt16(0)
                    : Convert.ToInt16(mdlVinTransInquiry.FleetNo);
                    
                    var expireYear = mdlVinTransInquiry.FleetExpYear == null
                    ? Convert.ToInt16(0)
                    : Convert.ToInt16(mdlVinTransInquiry.FleetExpYear);
                    
                    var titleNo = mdlVinTransInquiry.TitleNo == null
                    ? ""
                    : mdlVinTransInquiry.TitleNo;
                    
                    // VIN, plate and unit are trimmed here, and the same trimmed values are passed
                    // to the count query.
                    var vin = mdlVinTransInquiry.VIN != null ? mdlVinTransInquiry.VIN.Trim() : "";
                    
                    var plateNo = mdlVinTransInquiry.PlateNo != null ? mdlVinTransInquiry.PlateNo.Trim() : "";
                    
                    var unitNo = mdlVinTransInquiry.UnitNo != null ? mdlVinTransInquiry.UnitNo.Trim() : "";
                    
                    var weightGroupNo = mdlVinTransInquiry.WgtGroupNo == null
                    ? 0
                    : Convert.ToInt32(mdlVinTransInquiry.WgtGroupNo);
                    
                    var supplementNo = mdlVinTransInquiry.SupplementNo == null
                    ? 0
                    : Convert.ToInt32(mdlVinTransInquiry.SupplementNo);

                    objMcsEventLogDto.AccountNbr = accountNo;
                    objMcsEventLogDto.FlNbr = fleetNo;
                    objMcsEventLogDto.FlExpCcyy = expireYear;
                    objMcsEventLogDto.VinI = vin;
                    objMcsEventLogDto.PlateNbr = plateNo;
                    objMcsEventLogDto.WgtGroupNbr = weightGroupNo;
                    objMcsEventLogDto.SupNbr = supplementNo;
                    // Joins nine values with CmndStrSep in this order: account, fleet, expiry
                    // year, supplement, VIN, plate, unit, title and weight group. An empty form
                    // logs 0, 0, 0, 0, four empty strings and 0.
                    objMcsEventLogDto.Eventdata = objMcsEventLogDto.AccountNbr
                                                    + Constants.CmndStrSep
                                                    + objMcsEventLogDto.FlNbr
                                                    + Constants.CmndStrSep
                                                    + objMcsEventLogDto.FlExpCcyy
                                                    + Constants.CmndStrSep
                                                    + objMcsEventLogDto.SupNbr
                                                    + Constants.CmndStrSep
                                                    + vin
                                                    + Constants.CmndStrSep
                                                    + plateNo
                                                    + Constants.CmndStrSep
                                                    + unitNo
                                                    + Constants.CmndStrSep
                                                    + titleNo
                                                    + Constants.CmndStrSep
                                                    + weightGroupNo;
                    objMcsEventLogDto.EventTs = DateTime.Now;
                    objMcsEventLogDto.EventType = Constants.EventLog.VEHICLE_TRANSACTION_INQUIRY;
                    // The event is written before the access check and the empty-form check, so
                    // rejected searches are logged too.
                    SetMcsEventLog(objMcsEventLogDto);
                   
                    errors = new AppErrors();

                    // Only external users are checked against the account, fleet and expiry year.
                    // Internal users skip straight to the criteria check.
                    if (!webContext.IsInternal)
                    {
                        errors = _webUserUtilityIRP.checkForServiceProvider(accountNo, fleetNo, expireYear, webContext.ToSessionContext());
                        // A non-null result from extractErrors means the user may not view this
                        // fleet. The page then returns at once with the grid hidden.
                        if (errors.extractErrors() != null)
                        {
                            mdlVinTransInquiry.isDisplayVinTransInquiryGrid = false;
                            _CoreUtil.setModelErrors(errors, ModelState);
                            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString(), mdlVinTransInquiry);
                        }
                        else
                        {
                            mdlVinTransInquiry.isDisplayVinTransInquiryGrid = true;
                        }
                    }

                    // All ten listed fields must be null to reject the search with GEN1001.
                    // TitleNo and FleetExpMonth are not in the list, so a form with only one of
                    // those filled passes this check.
                    if (mdlVinTransInquiry.AccountNo == null && mdlVinTransInquiry.FleetNo == null && mdlVinTransInquiry.FleetExpYear == null && mdlVinTransInquiry.SupplementNo == null && mdlVinTransInquiry.VIN == null && mdlVinTransInquiry.PlateNo == null && mdlVinTransInquiry.UnitNo == null && mdlVinTransInquiry.WgtGroupNo == null && mdlVinTransInquiry.cmvFleetType == null && mdlVinTransInquiry.SupplementType == null)
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1001));
                        if (errors.extractErrors() != null)
                        {
                            _CoreUtil.setModelErrors(errors, ModelState);
                        }
                        return View(Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString(), mdlVinTransInquiry);
                    }

                    mdlVinTransInquiry.isDisplayVinTransInquiryGrid = true;

                    // These paging and sort values feed only the count query, which fetches page 1
                    // sorted ascending by ACCOUNT_NBR.
                    var blockSize = UtilSettings.BlockSize;
                    var totalCount = -1;
                    const int currentIndex = 1;
                    const string sortingText = "ACCOUNT_NBR";
                    var sortExpText = "";
                    const SortDirection sortDirection = SortDirection.Ascending;
                    
                    // Any blank criterion becomes -1. The grid request uses the same value for
                    // blank fields.
                    var acct = mdlVinTransInquiry.AccountNo == null ? -1 : mdlVinTransInquiry.AccountNo.ConvertToInt();
                    // The fleet and year reuse the values converted for the event log. For
                    // example, FleetNo "7" becomes 7, and a null FleetNo becomes -1.
                    var flt = mdlVinTransInquiry.FleetNo == null ? Convert.ToInt16(-1) : Convert.ToInt16(fleetNo);
                    var mm = mdlVinTransInquiry.FleetExpMonth == null ? Convert.ToInt16(-1) : Convert.ToInt16(mdlVinTransInquiry.FleetExpMonth);
                    var yy = mdlVinTransInquiry.FleetExpYear == null ? Convert.ToInt16(-1) : Convert.ToInt16(expireYear);
                    var suppNo = mdlVinTransInquiry.SupplementNo == null ? Convert.ToInt16(-1) : Convert.ToInt16(supplementNo);
                    
                    var wgtNo = mdlVinTransInquiry.WgtGroupNo == null ? -1 : mdlVinTransInquiry.WgtGroupNo.ConvertToInt();
                    var suppTypeID = "";
                    // Only totalCount is used from this call. Title is passed as null and the
                    // supplement type as empty, so neither narrows the count.
                    _iVehicleQueryService.getDsForVehicleTransactionInquiryCount(acct,flt,yy, mm, suppNo,vin, plateNo, unitNo,wgtNo,null, sortExpText, currentIndex, sortingText, sortDirection, blockSize, ref totalCount, suppTypeID);
                    // More than 5000 matches adds GEN1119. Exactly 5000 passes.
                    if (totalCount > 5000)
                    {
                        errors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.GEN1119)));
                    }

                    // Any error or message, including the GEN1119 limit, hides the grid so that
                    // the client does not load rows.
                    if (errors.extractErrors() != null || errors.extractMessages() != null)
                    {
                        _CoreUtil.setModelErrors(errors, ModelState);
                        mdlVinTransInquiry.isDisplayVinTransInquiryGrid = false;
                    }

                    return View(Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString(), mdlVinTransInquiry);
            }
            // Reached only for a service type other than UNKNOWN.
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString(), mdlVinTransInquiry);

        }



        /// <summary>
        /// Clears the posted state and redirects through ProcessRequest with the inquiry page as
        /// displayPage, so the browser reloads the page with a new GET.
        /// </summary>
        [NonAction]
        public ActionResult VehicleTransactionInquiry_btnRefresh()
        {
            ModelState.Clear();

            return RedirectToAction("ProcessRequest", "VEHICLE",
                new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleTransactionInquiry});
        }

        [NonAction]
        public ActionResult VehicleTransactionInquiry_btnQuit()
        {
            return Quit();
        }


        /// <summary>
        /// Builds the same upper-cased fleet-type list and supplement-type list as Proceed, and
        /// shows the form without searching.
        /// </summary>
        public ActionResult VehicleTransactionInquiry(VehicleTransactionInquiryVM mdlVinTransInquiry)
        {
            List<SelectListItem> lstFleetType = _iCodeTableQueryService.getAllCodeTable("FLTTYPE", webContext.UserLanguagePref).getSelectListItemsWithCode(true,"").ToSelectListItems();
            List<SelectListItem> FleetTypeListItem = _iCodeTableQueryService.getAllCodeTable("FLTTYPEI",webContext.UserLanguagePref).getSelectListItemsWithCode(false,"").ToSelectListItems();
            foreach (var selectListItem in FleetTypeListItem)
                lstFleetType.Add(selectListItem);

            mdlVinTransInquiry.cmvFleetTypeListItems = lstFleetType.AsEnumerable().Select(t => new SelectListItem() { Text = t.Text.ToUpper(), Value = t.Value }).ToList();

            bindFICmvSuppType(mdlVinTransInquiry);
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString(), mdlVinTransInquiry);
        }

        /// <summary>
        /// Loads the SUPPTYPE code table as dropdown items for the search form.
        /// </summary>
        [NonAction]
        private void bindFICmvSuppType(VehicleTransactionInquiryVM model)
        {
            model.SupplementTypeList = _iCodeTableQueryService.getAllCodeTable("SUPPTYPE", webContext.UserLanguagePref)
                                .getSelectListItemsWithCode(true,"").ToList().ToSelectListItems();
            // When intrastate work is not allowed, the AACI and AFLI codes are dropped. The match
            // ignores case.
            if (!Constants.IsIntrastateAllowed)
            {
                model.SupplementTypeList = model.SupplementTypeList.Where(x => !(x.Value.equalsIgnoreCaseOr(new string[] { "AACI", "AFLI" }))).ToList();
            }
        }

        /// <summary>
        /// Fetches one page of the inquiry through the vehicle query service, using the configured
        /// block size as the page size. The total number of matches is returned through totalCount.
        /// </summary>
        protected DataSet getVehicleTransactionInquiryList(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, short SupplementNo, string VIN, string PlateNo, string UnitNo, int WgtGroupNo, string TitleNo, string FleetType, int currentIndex, string sortingText, SortDirection sortDirection, ref int totalCount, string supplementType)
        {
            AppErrors errors = new AppErrors();
            DataSet dsVinTransInquiry = null;
            var blockSize = UtilSettings.BlockSize;
            dsVinTransInquiry = _iVehicleQueryService.getDsForVehicleTransactionInquiry(AccountNo, FleetNo, FleetExpYear,
                FleetExpMonth, SupplementNo, VIN, PlateNo, UnitNo, WgtGroupNo, TitleNo, FleetType, currentIndex, sortingText,
                sortDirection, blockSize, ref totalCount, supplementType)!;

            return dsVinTransInquiry;
        }
        #endregion

        /// <summary>
        /// Serves the grid's server-side requests. The criteria come from the posted form fields,
        /// not from param, which supplies only paging, sorting and sEcho.
        /// </summary>
        public ActionResult getVehicleTransactionInquiryListForGrid(JQueryDataTableParamModel param)
        {
            // A blank or whitespace-only field becomes -1, and any other value is converted to a
            // number. The VIN, plate, unit, fleet type and supplement type strings are passed
            // through trimmed.
            var accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Request.Form["AccountNo"].ToString().Trim().ConvertToInt();
            var fleetNo = Request.Form["FleetNo"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Request.Form["FleetNo"].ToString().Trim().ConvertToShort();
            // The expiry month is always sent as -1, the value that blank fields get.
            short expireMonth = -1;
            var expireYear = Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Request.Form["FleetExpYear"].ToString().Trim().ConvertToShort();
            var suppNo = Request.Form["SupplementNo"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Request.Form["SupplementNo"].ToString().Trim().ConvertToShort();
            var vin = Request.Form["VIN"].ToString().Trim();
            var vinHidden = Request.Form["SystemVIN"].ToString().Trim();
            var plateNo = Request.Form["PlateNo"].ToString().Trim();
            var unitNo = Request.Form["UnitNo"].ToString().Trim();
            var weightGroupNo = Request.Form["WgtGroupNo"].ToString().Trim() == string.Empty ? -1 : Request.Form["WgtGroupNo"].ToString().Trim().ConvertToInt();
            var cmvFleetType = Request.Form["CMVFleetType"].ToString().Trim();
            var hdnCmvSuppType = Request.Form["SupplementType"].ToString().Trim();
            DataSet dsVinTransInquiry = null;
            var currentPage = 1;
            var totalRecords = -1;
            var sortForDataTable = string.Empty;
            #region "Data table param"

            // These database column names are what _CoreUtil chooses from when it turns the
            // requested sort into a sort expression.
            var sortColumnsForDataTable = new string[] { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "SUP_NBR", "SRVC_TYPE_IND", "SUP_STAT_IND", "VIN_ID", "PLATE_NBR", "UNIT_NBR", "PHX_VEH_ID", "WGT_GROUP_NBR", "FL_CARRIER_TYPE_IND", "SRVC_TRANS_ID" };
            string sortExpressionTemp;
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortColumnsForDataTable, out sortExpressionTemp, out var sortDirectionTemp);
            // When no sort column comes back, the grid is sorted by ACCOUNT_NBR.
            if (sortExpressionTemp.isBlank())
            {
                sortForDataTable = "ACCOUNT_NBR";
            }
            else
            {
                sortForDataTable = sortExpressionTemp;
            }
            // Converts the row offset to a 1-based page. For example, with a block size of 50,
            // iDisplayStart 100 gives page 3 and iDisplayStart 0 gives page 1.
            currentPage = (param.iDisplayStart / UtilSettings.BlockSize) + 1;

            #endregion

            dsVinTransInquiry = getVehicleTransactionInquiryList(accountNo, fleetNo, expireYear, expireMonth, suppNo, vin, plateNo, unitNo, weightGroupNo, null, cmvFleetType, currentPage, sortForDataTable, sortDirectionTemp, ref totalRecords, hdnCmvSuppType);

            string newUrl = string.Empty;

            // Only a result of exactly one row builds newUrl from the page name and seven key
            // columns joined by CmndStrSep. For any other count, ValueForTree stays empty.
            if (dsVinTransInquiry.Tables[0].Rows.Count == 1)
            {
                newUrl = (_serviceUtil.getZenleVikForUrl
                    (ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString() + Constants.CmndStrSep
                    + dsVinTransInquiry.Tables[0].Rows[0]["ACCOUNT_NBR"] + Constants.CmndStrSep
                    + dsVinTransInquiry.Tables[0].Rows[0]["FL_NBR"] + Constants.CmndStrSep
                    + dsVinTransInquiry.Tables[0].Rows[0]["FL_EXP_MM"] + Constants.CmndStrSep
                    + dsVinTransInquiry.Tables[0].Rows[0]["Fl_EXP_CCYY"] + Constants.CmndStrSep
                    + dsVinTransInquiry.Tables[0].Rows[0]["SUP_NBR"] + Constants.CmndStrSep
                    + dsVinTransInquiry.Tables[0].Rows[0]["VEH_ID"] + Constants.CmndStrSep
                    + dsVinTransInquiry.Tables[0].Rows[0]["UNIT_NBR"])
                ).ToString().Replace(" ", "&nbsp;");
            }

            // Replaces each row's service-type code with its SUPPTYPE description, matched
            // case-insensitively and put into proper case. Every code in the result must exist in
            // that table, because .Value is read on the match.
            var supplementList = _iCodeTableQueryService.getAllCodeTable("SUPPTYPE", webContext.UserLanguagePref);
            for (int i = 0; i < dsVinTransInquiry.Tables[0].Rows.Count; i++)
            {
                dsVinTransInquiry.Tables[0].Rows[i]["SRVC_TYPE_IND"] = supplementList.Where(a => a.Key.equalsIgnoreCase(dsVinTransInquiry.Tables[0].Rows[i]["SRVC_TYPE_IND"].ToString())).FirstOrDefault().Value.ChangeToProperCaseForSpecialWords();
            }

            // Each row becomes a string array. The first cell is empty, and the fleet is padded to
            // three digits, so 7 becomes "007". The expiry shows as MM/CCYY, so month 3 becomes
            // "03/" followed by the year. Status comes from SUPPSTS and unit spaces become &nbsp;.
            // A weight group above 0 is shown as it is; otherwise it shows "0" when
            // WGT_GROUP_TYPE_IND is T and is blank in other cases. The last cell is the encoded
            // link key for that row.
            var query = (from t in dsVinTransInquiry.Tables[0].AsEnumerable() select new[] { string.Empty, t.Field<object>("ACCOUNT_NBR").ToString(), t.Field<object>("FL_NBR").ToString().PadLeft(3, '0'), Convert.ToInt32(t.Field<object>("FL_EXP_MM")).ToString("00") + "/" + t.Field<object>("Fl_EXP_CCYY").ToString(), t.Field<object>("SUP_NBR").ToString(), t.Field<object>("SRVC_TYPE_IND").ToString(), _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", t.Field<object>("SUP_STAT_IND").ToString(), webContext.UserLanguagePref), t.Field<object>("VIN_ID").ToString(), t.Field<object>("PLATE_NBR").ToString(), t.Field<object>("PHX_VEH_ID").ToString(), t.Field<object>("UNIT_NBR").ToString().Replace(" ", "&nbsp;"), t.Field<object>("WGT_GROUP_NBR").ToString().ConvertToInt() > 0 ? t.Field<object>("WGT_GROUP_NBR").ToString() : t.Field<object>("WGT_GROUP_TYPE_IND").ToString().equalsIgnoreCase("T") ? "0" : string.Empty, t.Field<object>("FL_CARRIER_TYPE_IND").ToString().ToUpper(), t.Field<object>("SRVC_TRANS_ID").ToString(), _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString() + Constants.CmndStrSep + t.Field<object>("ACCOUNT_NBR").ToString() + Constants.CmndStrSep + t.Field<object>("FL_NBR").ToString() + Constants.CmndStrSep + t.Field<object>("FL_EXP_MM").ToString() + Constants.CmndStrSep + t.Field<object>("Fl_EXP_CCYY").ToString() + Constants.CmndStrSep + t.Field<object>("SUP_NBR").ToString() + Constants.CmndStrSep + t.Field<object>("VEH_ID").ToString() + Constants.CmndStrSep + t.Field<object>("UNIT_NBR").ToString()) });

            // Both record totals are the same count from the service, because the grid applies no
            // separate filtering. LastPage is true when the count is above
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecords,
                iTotalDisplayRecords = totalRecords,
                aaData = query,
                LastPage = totalRecords > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS),
                ValueForTree = System.Web.HttpUtility.UrlDecode(newUrl),
            });
        }

        /// <summary>
        /// AccountNo, FleetExpYear and FleetExpMonth must have values, because .Value is read on
        /// each. The method returns without changing the model when no supplement exists for the
        /// given vehicle id.
        /// </summary>
        public void fillVehicleTransactionInquiryDetails(VehicleInquiryDetailsVM mdlVehicleInquiryDetails, int VehicleId)
        {

            VehicleDto vehicleDto = null;
            VehicleSupplementDto vehicleSupplementDto = null;
            RegistrantDto registrantDto = new RegistrantDto();
            FleetDto fleet = new FleetDto();

            vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetails(mdlVehicleInquiryDetails.AccountNo.Value, Convert.ToInt16(mdlVehicleInquiryDetails.FleetNo), mdlVehicleInquiryDetails.FleetExpYear.Value, mdlVehicleInquiryDetails.FleetExpMonth.Value, Convert.ToInt16(mdlVehicleInquiryDetails.SupplementNo), VehicleId);
            if (vehicleSupplementDto == null)
                return;
            // The vehicle is fetched by the supplement's SeqNo, so the vehicle details match the
            // version recorded on that supplement.
            vehicleDto = _iVehicleQueryService.fetchVehicleDetails(VehicleId,vehicleSupplementDto.SeqNo);

            // Method for fetching Fleet
            fleet = _iFleetQueryService.getFleet(mdlVehicleInquiryDetails.AccountNo.Value,
               Convert.ToInt16(mdlVehicleInquiryDetails.FleetNo), mdlVehicleInquiryDetails.FleetExpYear.Value,
                mdlVehicleInquiryDetails.FleetExpMonth.Value);

            if (vehicleSupplementDto != null)
                registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDto.RegId);

            // The supplement header is read with the keys from the vehicle supplement. It supplies
            // the effective date here and the supplement type further down.
            var supplementDto = _iSupplementQueryService.getSupplement(
                vehicleSupplementDto.AccountNo, vehicleSupplementDto.FleetNo, vehicleSupplementDto.getFltExpCcYy(),
                vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.SuppNo);

            if (supplementDto != null)
            {
                mdlVehicleInquiryDetails.SupplementEffDate = supplementDto.SuppEffDate.DateToString();
            }

            // Each panel is filled only when its record was found, so a missing vehicle or
            // registrant leaves that panel at its defaults.
            if (vehicleDto != null)
                FillVehicleDetails(vehicleDto, mdlVehicleInquiryDetails);



            if (vehicleSupplementDto != null)
                SuppDtoToViewPnl(vehicleSupplementDto, fleet, mdlVehicleInquiryDetails);

            if (registrantDto != null && vehicleSupplementDto != null)
                RegistrantDtoToViewPnl(registrantDto, vehicleSupplementDto, mdlVehicleInquiryDetails);

            // For AXF or AXT service types, the AXV supplement with the same service transaction
            // id supplies the unit, VIN and plate of the other vehicle. Its registrant and vehicle
            // records are then read without null checks.
            if (vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr("AXF", "AXT"))
            {
                var vehSupplementAXV = _iVehicleQueryService.getFromVehicleSupplementDetailsAXV(
                    mdlVehicleInquiryDetails.AccountNo.Value, Convert.ToInt16(mdlVehicleInquiryDetails.FleetNo),
                    mdlVehicleInquiryDetails.FleetExpYear.Value, mdlVehicleInquiryDetails.FleetExpMonth.Value,
                    Convert.ToInt16(mdlVehicleInquiryDetails.SupplementNo), VehicleId, vehicleSupplementDto.SrvcTransId);

                if (vehSupplementAXV != null)
                {
                    var registrantDtoAXV = _iVehicleQueryService.fetchRegistrantDetails(vehSupplementAXV.RegId);
                    var vehicleDtoAXV = _iVehicleQueryService.fetchVehicleDetails(vehSupplementAXV.VehID,vehSupplementAXV.SeqNo);

                    mdlVehicleInquiryDetails.ToVehicleUnitNo = registrantDtoAXV.UnitNo;
                    mdlVehicleInquiryDetails.ToVehicleVIN = vehicleDtoAXV.VIN;
                    mdlVehicleInquiryDetails.ToVehiclePlateNo = registrantDtoAXV.PlateNbr;
                }
            }

            if (vehicleSupplementDto != null)
            {
                // Calls VehicleSuppDtoTemp only when the supplement header was found and its type
                // is CVF or CVN, case-insensitively.
                if (supplementDto != null && supplementDto.getSuppTypeInd().equalsIgnoreCaseOr("CVF", "CVN"))
                {
                    VehicleSuppDtoTemp(vehicleDto, vehicleSupplementDto);
                }
            }

            // Points webContext at this supplement's account, fleet, expiry and supplement number.
            // Other controller methods, such as vehicleSupplementDtoToMainPnl, read these keys
            // from webContext.
            SessionContext sessionContext = webContext.ToSessionContext();
            webContext.AccountNumber = Convert.ToInt32(vehicleSupplementDto.getAccountNo());
            webContext.FleetNumber = vehicleSupplementDto.getFleetNo();
            webContext.FleetExpCcYy = vehicleSupplementDto.getFltExpCcYy();
            webContext.FleetExpMm = vehicleSupplementDto.getFltExpMm();
            webContext.SupplementNbr = vehicleSupplementDto.getSupNo();
            var primaryKeyID = -1;
            // Comments are fetched for the vehicle id under relation type "VEH" with primary key
            // -1. The comment panel is set only when at least one comment comes back.
            List<CommentDtoVO> commentDtoList = _iCommentQueryService.getCommentDtosForIRP(sessionContext, vehicleSupplementDto.VehID, "VEH", primaryKeyID);
            if (commentDtoList.Count > 0)
                mdlVehicleInquiryDetails.CommentsVM1.SetCommentList(commentDtoList);
        }

        /// <summary>
        /// Copies vehicle fields to the inquiry panel. Make, fuel type, colour and body style are
        /// stored as codes and are shown through their code-table descriptions in the user's
        /// language. Only the first colour is looked up, and combined axles are cast to int.
        /// </summary>
        protected void FillVehicleDetails(VehicleDto vehicleDto, VehicleInquiryDetailsVM mdlVehicleInquiryDetails)
        {
            //Fill Vehicle Details PANEL 
            mdlVehicleInquiryDetails.VIN = Convert.ToString(vehicleDto.VIN);
            mdlVehicleInquiryDetails.Year = vehicleDto.ModelCCYY;
            string make = string.Empty;
            make = _iCodeTableQueryService.getCodeTableDesc("VEHMAKE", vehicleDto.ModelMakeInd, webContext.UserLanguagePref);
            mdlVehicleInquiryDetails.Make = make;
            mdlVehicleInquiryDetails.FuelType = _iCodeTableQueryService.getCodeTableDesc("FUELTYPE", vehicleDto.FuelTypeInd, webContext.UserLanguagePref);
            mdlVehicleInquiryDetails.EmptyWeigt = vehicleDto.UnladenWeight;
            mdlVehicleInquiryDetails.Color = _iCodeTableQueryService.getCodeTableDesc("COLOUR", vehicleDto.Color.getColor( Colours.Color1), webContext.UserLanguagePref);

            mdlVehicleInquiryDetails.VehicleType = _iCodeTableQueryService.getCodeTableDesc("BDYSTYL", vehicleDto.BodyStyleInd, webContext.UserLanguagePref);
            mdlVehicleInquiryDetails.Axles = vehicleDto.Axles;
            mdlVehicleInquiryDetails.CombineAxles = (int)vehicleDto.CombinedAxles;
            mdlVehicleInquiryDetails.Seats = vehicleDto.Seats;
            mdlVehicleInquiryDetails.Model = vehicleDto.ModelModelInd;
        }
    }
}
