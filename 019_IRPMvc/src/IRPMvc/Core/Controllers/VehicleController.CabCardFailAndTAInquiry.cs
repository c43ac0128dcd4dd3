/*
 * Serves two vehicle inquiry screens, cab card failures and TA, each with a Proceed action that
 * checks the search form and renders the page, and a grid action that answers jQuery DataTable
 * requests with one page of rows as JSON. For external users, every Proceed and grid path first
 * runs checkForServiceProvider on account, fleet number and expiration year, and stops with an
 * error page or an empty grid if it reports errors. Blank numeric criteria become -1 for the
 * search services and 0 for that check. Each grid row starts with a cell made by joining key
 * columns with CmndStrSep and passing the result to getZenleVikForUrl. TAInquiry_View_Click takes
 * such a value for TA rows, passes it to getCelticDecryptionForUrl and reads the eight fields back
 * by position.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using Utility.Core;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Linq;
using System.Web;
using Utility.Core.Interface;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Dto;
using static Utility.Standard.Util.Constants;


namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Validates the posted cab card failure search, logs an inquiry event when at least one
        /// criterion is given, and sets isDisplayGrid before returning the same page with any
        /// errors copied into ModelState.
        /// </summary>
        public ActionResult VehicleCabCardFailInquiry_Proceed(Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM model)
        {
            ActionResult retVal = null;
            // Starts empty, so when no check adds an error the final setModelErrors call adds
            // nothing.
            Utility.Standard.Util.AppErrors wsErrors = new AppErrors();
            Utility.Standard.Util.SessionContext sessionContext = this.webContext.ToSessionContext();

            if (this.ModelState.IsValid)
            {
                // Internal users skip the service provider check; external users must pass it
                // before anything else runs.
                if (!webContext.IsInternal)
                {
                    // A null field is sent as 0; other values go through Convert, so a non-numeric
                    // entry throws FormatException here rather than giving a model error.
                    wsErrors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNbr != null ? Convert.ToInt32(model.AccountNbr) : 0,
                                                            model.FleetNbr != null ? Convert.ToInt16(model.FleetNbr) : (short)0,
                                                            model.FleetExpirationYear != null ? Convert.ToInt16(model.FleetExpirationYear) : (short)0, sessionContext);

                    // A non-null result from extractErrors means the check reported errors; the
                    // page returns at once with the grid hidden and no event logged.
                    if (AppUtil.extractErrors(wsErrors) != null)
                    {
                        model.isDisplayGrid = false;

                        _CoreUtil.setModelErrors(wsErrors, this.ModelState);
                        return View(ControllerConstants.DisplayPage.VehicleCabCardFailInquiry.ToString(), model);
                    }
                    else model.isDisplayGrid = true;
                }
                // Every one of the six criteria is blank after trimming, so the search is refused
                // with GEN1001 and the grid is hidden.
                if (StringUtil.trimToEmpty(model.AccountNbr).Equals("") && StringUtil.trimToEmpty(model.FleetNbr).Equals("") && StringUtil.trimToEmpty(model.FleetExpirationYear).Equals("")
                    && StringUtil.trimToEmpty(model.SupplementNbr).Equals("") && StringUtil.trimToEmpty(model.CabCartErrorCode).Equals("") && StringUtil.trimToEmpty(model.FleetExpMonth).Equals(""))
                {
                    wsErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1001));
                    model.isDisplayGrid = false;
                }
                else
                {
                    // Each blank field is stored as -1, and Eventdata joins the same six values in
                    // the order account, fleet, year, month, supplement, error code, each followed
                    // by CmndStrSep. For example, account 123 and fleet 2 with the rest blank
                    // gives 123S2S-1S-1S-1SS, where S is CmndStrSep.
                    Utility.Standard.Dto.Enterprise.McsEventLogDto mcsEventLog = new()
                    {
                        AccountNbr = StringUtil.trimToEmpty(model.AccountNbr).Equals("") ? -1 : Convert.ToInt32(model.AccountNbr),
                        FlNbr = StringUtil.trimToEmpty(model.FleetNbr).Equals("") ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr),
                        FlExpCcyy = StringUtil.trimToEmpty(model.FleetExpirationYear).Equals("") ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetExpirationYear),
                        FlExpMm = StringUtil.trimToEmpty(model.FleetExpMonth).Equals("") ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetExpMonth),
                        SupNbr = StringUtil.trimToEmpty(model.SupplementNbr).Equals("") ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupplementNbr),
                        Eventdata = (StringUtil.trimToEmpty(model.AccountNbr).Equals("") ? -1 : Convert.ToInt32(model.AccountNbr)) + Constants.CmndStrSep.ToString() +
                                    (StringUtil.trimToEmpty(model.FleetNbr).Equals("") ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr)) + Constants.CmndStrSep.ToString() +
                                    (StringUtil.trimToEmpty(model.FleetExpirationYear).Equals("") ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetExpirationYear)) + Constants.CmndStrSep.ToString() +
                                    (StringUtil.trimToEmpty(model.FleetExpMonth).Equals("") ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetExpMonth)) + Constants.CmndStrSep.ToString() +
                                    (StringUtil.trimToEmpty(model.SupplementNbr).Equals("") ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupplementNbr)) + Constants.CmndStrSep.ToString() +
                                    StringUtil.trimToEmpty(model.CabCartErrorCode) + Constants.CmndStrSep.ToString(),
                        EventTs = DateTime.Now,
                        EventType = Constants.EventLog.VEHICLE_CABCARD_FAIL_INQUIRY
                    };

                    // The event is recorded before isDisplayGrid is set, so only searches with
                    // criteria are logged.
                    SetMcsEventLog(mcsEventLog);
                    model.isDisplayGrid = true;
                }
            }
            // Runs for both valid and invalid model state; when binding failed, wsErrors is still
            // empty and isDisplayGrid keeps its posted value.
            _CoreUtil.setModelErrors(wsErrors, this.ModelState);
            retVal = View(ControllerConstants.DisplayPage.VehicleCabCardFailInquiry.ToString(), model);

            return retVal;

        }

        /// <summary>
        /// Answers a DataTable request for the cab card grid. Criteria come from the request form
        /// keys, not from param, which supplies only paging, sorting and sEcho.
        /// </summary>
        public ActionResult FillVehCabCardFailInqGrid(Utility.Core.Models.JQueryDataTableParamModel param)
        {
            // Filled through ref by the search service with the total match count used for both
            // record totals.
            int totalCount = -1;
            Utility.Standard.Util.AppErrors wsErrors = new AppErrors();

            //fetch the parameters of the model from current request
            int acctNbr = -1;
            short flnbr = -1;
            short fleetexpyear = -1;
            short fleetexpmonth = -1;
            short suppNbr = -1;
            string cab_cart_error_cd = string.Empty;

            //fetch the parameters of the model from current request
            acctNbr = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(this.Request.Form["AccountNo"].ToString().Trim());
            // Each blank numeric field becomes -1, the same value the Proceed handler logs for a
            // blank field.
            flnbr = this.Request.Form["FleetNo"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetNo"].ToString().Trim());
            fleetexpyear = this.Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpYear"].ToString().Trim());
            fleetexpmonth = this.Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpMonth"].ToString().Trim());
            suppNbr = this.Request.Form["SupplementNo"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["SupplementNo"].ToString().Trim());
            // The posted code is used as a key into VehicleUnsafeCode.UnsafeCode, and the mapped
            // value, not the posted one, is sent to the search.
            if (this.Request.Form["CabCardErrorCode"].ToString().Trim() != string.Empty)
            {
                cab_cart_error_cd = VehicleUnsafeCode.UnsafeCode[this.Request.Form["CabCardErrorCode"].ToString().Trim()];
            }
            // Negative values are turned back into 0, so the check receives the same numbers
            // Proceed sends for a missing field.
            if (!webContext.IsInternal)
            {
                wsErrors = _webUserUtilityIRP.checkForServiceProvider(acctNbr < 0 ? 0 : acctNbr,
                                                        flnbr < 0 ? (short)0 : flnbr,
                                                        fleetexpyear < 0 ? (short)0 : fleetexpyear, this.webContext.ToSessionContext());
                if (AppUtil.extractErrors(wsErrors) != null)
                {
                    // Returns an empty grid but echoes sEcho, so DataTables can match the reply to
                    // its request.
                    return Json(new
                    {
                        sEcho = param.sEcho,
                        iTotalRecords = 0,
                        iTotalDisplayRecords = 0,
                        aaData = new List<string[]>(),
                        blocking = false
                    });
                }
            }
            Utility.Standard.Vo.Enterprise.SortDirection sortDirection = Utility.Standard.Vo.Enterprise.SortDirection.ASCENDING; ;
            string sortExpression = string.Empty;

            // Names handed to getSortExpressionsForDataTable for resolving the requested sort
            // column.
            string[] columns = new[] { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "SUP_NBR", "FL_CARRIER_TYPE_IND", "VIN_ID", "CAB_CARD_F" };

            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, columns, out sortExpression, out sortDirection);

            // With no sort found in the request, rows are ordered by account number.
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }
            int blockSize = Constants.UtilSettings.BlockSize;
            System.Data.DataSet vehicleCabCardFailInqResults = null;
            try
            {
                // Requests arrive as a row offset but the service takes a page number: with a
                // BLOCK_SIZE of 100 and iDisplayStart 250, integer division gives 2 and the page
                // is 3.
                vehicleCabCardFailInqResults = _iVehicleQueryService.searchVehicleSuppForCabCardFail(acctNbr, flnbr, fleetexpyear, fleetexpmonth, suppNbr, cab_cart_error_cd,
                                                                                             param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1,
                                                                                              sortExpression, sortDirection, blockSize, ref totalCount);
            }
            catch (Exception)
            {
                wsErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY76").getMessage());
                // Any exception from the search gives the client an empty grid instead of an error
                // page.
                return Json(new
                {
                    sEcho = param.sEcho,
                    iTotalRecords = 0,
                    iTotalDisplayRecords = 0,
                    aaData = new List<string[]>(),
                    blocking = false
                });
            }


            //transfer the sorted/paginated result to the model as required by JQuery Datatable
            List<string[]> data = new();
            foreach (System.Data.DataRow row in vehicleCabCardFailInqResults.Tables[0].Rows)
            {
                //create a string array as required by DataTable from the search results, for DataTable
                List<string> lstData = new();
                // Maps the stored flag back to its display form. The flag must be a key of
                // UnsafeCodeDetails; then the UnsafeCode key whose value equals the flag is joined
                // by a hyphen to the detail text. If UnsafeCode maps A to X and UnsafeCodeDetails
                // maps X to some text, the cell reads A-text. An unknown flag gives an empty cell.
                String vehInd = VehicleUnsafeCode.UnsafeCodeDetails.ContainsKey(row["CAB_CARD_F"]?.ToString() + "") ? VehicleUnsafeCode.UnsafeCode.
                                    FirstOrDefault(x => x.Value == row["CAB_CARD_F"]?.ToString() + "").Key + "-" + VehicleUnsafeCode.UnsafeCodeDetails[row["CAB_CARD_F"]?.ToString() + ""] : String.Empty;

                // First cell: the page name followed by seven row columns, all joined with
                // CmndStrSep and passed to getZenleVikForUrl.
                string data1r = _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.VehicleCabCardFailInquiry.ToString() + Constants.CmndStrSep.ToString() +
                                row["ACCOUNT_NBR"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["FL_NBR"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["Fl_EXP_CCYY"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["SUP_NBR"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["UNIT_NBR"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["FL_EXP_MM"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["VEH_ID"]?.ToString() + "");
                lstData.Add(data1r);
                lstData.Add(row["ACCOUNT_NBR"]?.ToString() + "");
                lstData.Add(row["FL_NBR"]?.ToString() + "");
                // The month is padded to two digits, so month 3 becomes 03 followed by a slash and
                // the year column.
                lstData.Add(Convert.ToInt32(row["FL_EXP_MM"]).ToString("00") + "/" + row["FL_EXP_CCYY"]?.ToString() + "");
                lstData.Add(row["SUP_NBR"]?.ToString() + "");
                lstData.Add(row["FL_CARRIER_TYPE_IND"]?.ToString() + "");
                lstData.Add(row["VIN_ID"]?.ToString() + "");
                lstData.Add(vehInd);


                //add it to the data set
                data.Add(lstData.ToArray());
            }
            // blocking is true only when the total count exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,       //total number of records in the data set after filtering
                iTotalDisplayRecords = totalCount,
                aaData = data,                    //data set after filtering  
                blocking = totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });
        }

        /// <summary>
        /// Fills the error code list from code table IOOSMSGS in the user's language, then drops
        /// the entry whose value equals VehicleLevelSuspension, so it is never offered.
        /// </summary>
        public void bindAllDropdowns(Utility.Core.Models.Vehicle.VehicleCabCardFailInquiryVM model)
        {
            model.CabCartErrorCodeList = (_iCodeTableQueryService.getAllCodeTable("IOOSMSGS", webContext.UserLanguagePref)).getSelectListItemsWithCode(true, "").ToSelectListItems();
            model.CabCartErrorCodeList.RemoveAll(a => a.Value == Constants.VehicleSuspension.VehicleLevelSuspension);
        }

        #region  VehicleController-TA Inquiry
        /// <summary>
        /// Entry point for the TA inquiry form: binds a fresh model from the request, fills its
        /// dropdowns, and dispatches on the posted button name to Proceed or Clear, or shows the
        /// empty page on first load.
        /// </summary>
        private ActionResult HandleTAInquiry(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            Utility.Core.Models.Vehicle.TAInquiryVM model = new(); // TA Inquiry
            ActionResult retVal = null;

            // Wait blocks until binding finishes, so the button name and criteria are present
            // before the dropdowns are bound and the switch runs.
            TryUpdateModelAsync(model).Wait();


            // Bound before dispatch so every returned view has its lists; the Clear path binds
            // them again on the new model it creates.
            bindAllDropdowns(model);
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.Proceed:
                        retVal = TAInquiry_Proceed(model);
                        break;
                    case Utility.Core.Util.Buttons.Clear:
                        retVal = TAInquiry(model);
                        break;
                }

            }
            else
            {
                // A first visit carries no Clear button name, so TAInquiry only hides the grid and
                // keeps the bound model.
                retVal = TAInquiry(model);
            }
            // Runs after whichever view was chosen, taking the model name from that result.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(retVal), base.webContext);
            return retVal;

        }

        #endregion
        /// <summary>
        /// Renders the TA inquiry page with the grid hidden; when Clear was pressed it first
        /// replaces the model with an empty one.
        /// </summary>
        public ActionResult TAInquiry(Utility.Core.Models.Vehicle.TAInquiryVM model)
        {
            ActionResult retVal = null;

            if (model.form_button_Name == Utility.Core.Util.Buttons.Clear)
            {
                // ModelState is cleared because the view would otherwise show the posted values
                // and errors instead of the new empty model's.
                this.ModelState.Clear();
                model = new Utility.Core.Models.Vehicle.TAInquiryVM();
                // The new model has no dropdown lists until they are bound again.
                bindAllDropdowns(model);
            }

            model.isDisplayGrid = false;
           retVal = View(ControllerConstants.DisplayPage.TAInquiry.ToString(), model);

            return retVal;

        }
        #region VehicleController-TAInquiry
        /// <summary>
        /// Same flow as the cab card Proceed handler but over nine TA criteria, using isBlank, and
        /// without logging an event.
        /// </summary>
        public ActionResult TAInquiry_Proceed(Utility.Core.Models.Vehicle.TAInquiryVM model)
        {
            ActionResult retVal = null;
            Utility.Standard.Util.SessionContext sessionContext = this.webContext.ToSessionContext();
            Utility.Standard.Util.AppErrors wsErrors = new AppErrors();
            if (this.ModelState.IsValid)
            {
                if (!webContext.IsInternal)
                {
                    wsErrors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNbr != null ? Convert.ToInt32(model.AccountNbr) : 0,
                                                   model.FleetNbr != null ? Convert.ToInt16(model.FleetNbr) : (short)0,
                                                    model.FleetExpirationYear != null ? Convert.ToInt16(model.FleetExpirationYear) : (short)0, sessionContext);

                    // Errors from the provider check end the request here with the grid hidden.
                    if (AppUtil.extractErrors(wsErrors) != null)
                    {
                        model.isDisplayGrid = false;

                        _CoreUtil.setModelErrors(wsErrors, this.ModelState);
                        return View(ControllerConstants.DisplayPage.TAInquiry.ToString(), model);
                    }
                    else model.isDisplayGrid = true;
                }
                // All nine criteria must be blank for GEN1001; any one filled field, such as a
                // plate number, is enough to show the grid.
                if (StringUtil.isBlank(model.AccountNbr) && StringUtil.isBlank(model.FleetNbr) && StringUtil.isBlank(model.FleetExpirationYear) &&
                    StringUtil.isBlank(model.FleetExpirationMonth)
                    && StringUtil.isBlank(model.SupplementNbr) && StringUtil.isBlank(model.Vin) && StringUtil.isBlank(model.UnitNbr) && StringUtil.isBlank(model.PlateNbr) && StringUtil.isBlank(model.Ta))
                {
                    wsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1001));
                    model.isDisplayGrid = false;
                }
                else
                {
                    model.isDisplayGrid = true;
                }
            }
            // Copies any GEN1001 or provider error into ModelState before the page is rendered.
            _CoreUtil.setModelErrors(wsErrors, this.ModelState);

            retVal = View(ControllerConstants.DisplayPage.TAInquiry.ToString(), model);

            return retVal;

        }
        #endregion
        /// <summary>
        /// Answers a DataTable request for the TA grid, reading criteria from form keys; numeric
        /// blanks become -1 and text blanks become empty strings.
        /// </summary>
        public ActionResult FillTAInqGrid(Utility.Core.Models.JQueryDataTableParamModel param)
        {
            int totalCount = -1;
            Utility.Standard.Util.AppErrors wsErrors = new AppErrors();

            //fetch the parameters of the model from current request
            int acctNbr = -1;
            short flnbr = -1;
            short fleetexpyear = -1;
            short fleetexpmonth = -1;
            short suppNbr = -1;
            string Vin = "";
            string UnitNo = "";
            string PlateNo = "";
            string TearNo = "";
            //fetch the parameters of the model from current request
            acctNbr = this.Request.Form["AccountNo"].ToString().Trim().Length == 0 ? -1 : Convert.ToInt32(this.Request.Form["AccountNo"].ToString().Trim());
            flnbr = this.Request.Form["FleetNo"].ToString().Trim().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetNo"].ToString().Trim());
            fleetexpyear = this.Request.Form["FleetExpYear"].ToString().Trim().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpYear"].ToString().Trim());
            fleetexpmonth = this.Request.Form["FleetExpMonth"].ToString().Trim().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["FleetExpMonth"].ToString().Trim());
            suppNbr = this.Request.Form["SupplementNo"].ToString().Trim().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(this.Request.Form["SupplementNo"].ToString().Trim());
            // Text criteria are trimmed; a blank value is sent as an empty string.
            Vin = this.Request.Form["VIN"].ToString().Trim().Length == 0 ? string.Empty : Convert.ToString(this.Request.Form["VIN"].ToString().Trim());
            UnitNo = this.Request.Form["UnitNo"].ToString().Trim().Length == 0 ? string.Empty : Convert.ToString(this.Request.Form["UnitNo"].ToString().Trim());
            PlateNo = this.Request.Form["PlateNo"].ToString().Trim().Length == 0 ? string.Empty : Convert.ToString(this.Request.Form["PlateNo"].ToString().Trim());
            // The value posted as TearNo is passed as the last argument of commonSearchTA.
            TearNo = this.Request.Form["TearNo"].ToString().Trim().Length == 0 ? string.Empty : Convert.ToString(this.Request.Form["TearNo"].ToString().Trim());
            if (!webContext.IsInternal)
            {
                wsErrors = _webUserUtilityIRP.checkForServiceProvider(acctNbr < 0 ? 0 : acctNbr,
                                                        flnbr < 0 ? (short)0 : flnbr,
                                                        fleetexpyear < 0 ? (short)0 : fleetexpyear, this.webContext.ToSessionContext());
                // On provider check errors the client gets an empty grid with sEcho echoed.
                if (AppUtil.extractErrors(wsErrors) != null)
                {
                    return Json(new
                    {
                        sEcho = param.sEcho,
                        iTotalRecords = 0,
                        iTotalDisplayRecords = 0,
                        aaData = new List<string[]>(),
                        blocking = false
                    });
                }
            }
            Utility.Standard.Vo.Enterprise.SortDirection sortDirection = Utility.Standard.Vo.Enterprise.SortDirection.ASCENDING; ;
            string sortExpression = string.Empty;

            // Sort column names for this grid; a blank sort falls back to ACCOUNT_NBR.
            string[] columns = new[] { "ACCOUNT_NBR", "FL_NBR", "Fl_EXP_CCYY", "FL_CARRIER_TYPE_IND", "SUP_NBR", "VIN_ID", "UNIT_NBR", "PLATE_NBR", "TMP_AUTH_NBR" };

            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, columns, out sortExpression, out sortDirection);

            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }
            int blockSize = Constants.UtilSettings.BlockSize;
            // Page number is derived from the row offset as in the cab card grid: with a
            // BLOCK_SIZE of 100, offset 0 gives page 1.
            var TaSearchResults = _iVehicleQueryService.commonSearchTA(acctNbr, flnbr, fleetexpyear, fleetexpmonth, Vin, PlateNo, UnitNo, suppNbr,
                                                                                              param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1,
                                                                                              sortExpression, sortDirection, blockSize, ref totalCount, TearNo);


            //transfer the sorted/paginated result to the model as required by JQuery Datatable
            List<string[]> data = new();
            foreach (System.Data.DataRow row in TaSearchResults.Tables[0].Rows)
            {
                String FLCarrierType = "";
                if (StringUtil.equalsIgnoreCaseOr(row["FL_CARRIER_TYPE_IND"].ToString(), Constants.FleetTypes.For_Hire, Constants.FleetTypes.Private, Constants.FleetTypes.Trailer, Constants.FleetTypes.For_Hire_rental))
                {
                    FLCarrierType = row["FL_CARRIER_TYPE_IND"]?.ToString() ?? "";
                }
                //create a string array as required by DataTable from the search results, for DataTable
                List<string> lstData = new();
                // Eight columns, each followed by CmndStrSep, in the order that
                // TAInquiry_View_Click reads back by index: account, fleet, year, month,
                // supplement, VIN, unit, plate.
                string data1r = _serviceUtil.getZenleVikForUrl(row["ACCOUNT_NBR"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["FL_NBR"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["Fl_EXP_CCYY"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["FL_EXP_MM"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["SUP_NBR"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["VIN_ID"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["UNIT_NBR"]?.ToString() + "" + Constants.CmndStrSep.ToString() +
                                row["PLATE_NBR"]?.ToString() + "" + Constants.CmndStrSep.ToString());
                lstData.Add(data1r);
                lstData.Add(row["ACCOUNT_NBR"]?.ToString() + "");
                // Padded to three digits, so fleet 7 shows as 007; a DBNull value would make
                // Convert.ToInt32 throw.
                lstData.Add(Convert.ToInt32(row["FL_NBR"]).ToString("000") + "");
                // Shown as a two-digit month, a slash and the year, such as 03 followed by the
                // year.
                lstData.Add(Convert.ToInt32(row["FL_EXP_MM"]).ToString("00") + "/" + row["FL_EXP_CCYY"]?.ToString() + "");
                lstData.Add(row["FL_CARRIER_TYPE_IND"]?.ToString() + "");
                // The supplement number is padded the same way, so 12 shows as 012.
                lstData.Add(Convert.ToInt32(row["SUP_NBR"]).ToString("000") + "");
                lstData.Add(row["VIN_ID"]?.ToString() + "");
                lstData.Add(row["UNIT_NBR"]?.ToString() + "");
                lstData.Add(row["PLATE_NBR"]?.ToString() + "");
                lstData.Add(row["TMP_AUTH_NBR"]?.ToString() + "");

                //add it to the data set
                data.Add(lstData.ToArray());
            }
            // Both totals use totalCount; blocking flags totals above CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,       //total number of records in the data set after filtering
                iTotalDisplayRecords = totalCount,
                aaData = data,                    //data set after filtering  
                blocking = totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });

        }
        /// <summary>
        /// Opens the TA detail view for a grid row whose first cell value is passed back as
        /// arguments.
        /// </summary>
        public ActionResult TAInquiry_View_Click(String arguments)
        {

            ActionResult retVal = null;

            Utility.Core.Models.Vehicle.TaInquiryViewVM viewModel = new();

            if (ModelState.IsValid)
            {
                int acctNbr = 0;
                short flNbr = 0;
                short fleetExpCcyy = 0;
                short fleetExpMm = 0;
                short suppNbr = 0;
                string vin = String.Empty;
                string unitNbr = String.Empty;
                string tempPlate = String.Empty;

                // Splits on CmndStrSep. The trailing separator added by FillTAInqGrid yields a
                // ninth, empty element, which is never read.
                String[] argumentArray = _serviceUtil.getCelticDecryptionForUrl(arguments)
                                    .Split(Constants.CmndStrSep);

                // Indexes 0 to 4 are numeric and go through Convert; 5 to 7 are kept as strings.
                acctNbr = Convert.ToInt32(argumentArray[0]);
                flNbr = Convert.ToInt16(argumentArray[1]);
                fleetExpCcyy = Convert.ToInt16(argumentArray[2]);
                fleetExpMm = Convert.ToInt16(argumentArray[3]);
                suppNbr = Convert.ToInt16(argumentArray[4]);
                vin = Convert.ToString(argumentArray[5]);
                unitNbr = Convert.ToString(argumentArray[6]);
                tempPlate = Convert.ToString(argumentArray[7]);



                //populate the vehicle common details
                FillTearInquiry(acctNbr, flNbr, fleetExpCcyy, fleetExpMm, suppNbr, vin,unitNbr,tempPlate, viewModel);
              
                //Changed as required for formating the zipcode based on the user language preference
				if ( viewModel.Addressess.Count > 0 ){
					  // Only the first two addresses are converted, each with its own Jur, and
					  // only when Zip is not null.
					  if ( viewModel.Addressess[0].Zip !=null ){
						  viewModel.Addressess[0].Zip = AppUtil.convertZipCode( viewModel.Addressess[0].Zip, viewModel.Addressess[0].Jur );
					  } 
					 // The second address is converted only when the list has more than one entry.
					 if (viewModel.Addressess.Count>1 && viewModel.Addressess[1].Zip!=null){
							viewModel.Addressess[1].Zip = AppUtil.convertZipCode( viewModel.Addressess[1].Zip, viewModel.Addressess[1].Jur );
					  } 
				}
 				// The view is returned only when the model state is valid.
 				retVal = View(ControllerConstants.DisplayPage.TAInquiryView.ToString(), viewModel);

            }

            return retVal;

        }

    }
}
