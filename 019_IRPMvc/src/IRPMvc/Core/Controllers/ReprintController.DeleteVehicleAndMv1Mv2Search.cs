/*
 * Drives two reprint screens, one for deleting vehicles and one for MV-1/MV-2, and serves the
 * paged rows of the MV-1/MV-2 grid. Each handler binds the posted form into a new view model,
 * picks a branch by the pressed button (search, generate, quit, or clear/page load), and then runs
 * web pro logic using the model name of the resulting view. The MV-1/MV-2 search checks an
 * external user's access to the account and looks up the fleet to get its stored expiry month. It
 * writes account, fleet, expiry and supplement into webContext and fetches the first block of
 * vehicles only to set disableCCGenerate, which page setup reads to enable or disable Generate.
 * The grid rows are loaded separately through FillMv1Mv2Grid, which repeats the access check and
 * fleet lookup from raw form values and answers with DataTables JSON.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IRPMvc.Core.Models;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.ReprintIrp;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
namespace IRPMvc.Core.Controllers
{
    public partial class ReprintController : BaseController
    {
        #region ReprintDeleteVehicle
        /// <summary>
        /// NonAction keeps this handler from being routed directly. When COMPLETECLOSE is pressed,
        /// or the button name matches no case, result stays null and that null is passed on to the
        /// web pro step.
        /// </summary>
        [NonAction]
        public ActionResult HandleReprintDeleteVehicle(IFormCollection incommingFormCollection)
        {
            var model = new ReprintDeleteVehicleVM();
            ActionResult result = null;
            // The binding is waited on synchronously, so form_button_Name and the search fields
            // are filled before the switch reads them.
            this.TryUpdateModelAsync(model).Wait();

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.COMPLETECLOSE:
                        break;
                    case Buttons.SEARCH:
                        {
                            result = ReprintDeleteVehicle_Search(model);
                            break;
                        }
                    case Buttons.GENERATE:
                        {
                            result = RerintDeleteVehicle_Generate(model);
                            break;
                        }
                    case Buttons.QUIT:
                        {
                            // Quit returns at once, so the web pro logic below does not run for
                            // it.
                            return Quit();
                        }
                    case Buttons.CLEAR:
                        // Clear goes through the same page-load path as a first, non-postback
                        // visit.
                        result = ReprintDeleteVehicle_PageLoad(model);
                        break;
                }

            }
            else //non-postback
            {
                result = ReprintDeleteVehicle_PageLoad(model);
            }

            /*********************BEGIN WEB PRO LOGIC*****************************/
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(result), webContext);
            /*********************END WEB PRO LOGIC*****************************/

            return result;
        }


        #endregion ReprintDeleteVehicle

        #region ReprintMV1MV2

        /// <summary>
        /// Uses the same button dispatch as the delete-vehicle handler. Clear and first load both
        /// go through ReprintMV1MV2, which throws away the posted values.
        /// </summary>
        [NonAction]
        public ActionResult HandleReprintMV1MV2(IFormCollection incommingFormCollection)
        {
            var model = new ReprintMv1Mv2VM();

            ActionResult result = null;
            // The module name is set before binding and dispatch, so every branch, Quit included,
            // runs with it.
            webContext.ModuleName = "ReprintMv1Mv2";
            this.TryUpdateModelAsync(model).Wait();

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.COMPLETECLOSE:
                        break;
                    case Buttons.SEARCH:
                        {
                            result = RerintMv1Mv2_Search(model);
                            break;
                        }
                    case Buttons.GENERATE:
                        {
                            result = RerintMv1Mv2_Generate(model);
                            break;
                        }
                    case Buttons.QUIT:
                        {
                            return Quit();
                        }
                    case Buttons.CLEAR:
                        result = ReprintMV1MV2(model);
                        break;
                }

            }
            else //non-postback
            {
                result = ReprintMV1MV2(model);
            }

            /*********************BEGIN WEB PRO LOGIC*****************************/
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(result), webContext);
            /*********************END WEB PRO LOGIC*****************************/

            return result;
        }

        /// <summary>
        /// Builds the empty search page. ModelState is cleared and the model is replaced, so no
        /// posted value or validation message survives. When the user came from the customer
        /// dashboard (CurrentAction "CUST_DASHBOARD", matched in any case), the account number is
        /// filled in from webContext.
        /// </summary>
        [NonAction]
        public ActionResult ReprintMV1MV2(ReprintMv1Mv2VM model)
        {
            ModelState.Clear();

            model = new ReprintMv1Mv2VM();
            setPageLoadForReprintMv1Mv2(model);
            // Stips:52257_Reprint MV-1/MV-2 from clicking dashboard options
            // Stips:52195_Reprint MV1/MV2_account reference when accessed from customer dashboard
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.CurrentAction, "CUST_DASHBOARD"))
            {
                model.AccountNo = webContext.AccountNumber;
            }
            return View("ReprintMv1Mv2", model);
        }
        /// <summary>
        /// Setup shared by every render of this view: it fills the electronic delivery dropdown
        /// first and then sets the required and disabled fields. Both ReprintMV1MV2 and
        /// returnReprintMv1Mv2 call it.
        /// </summary>
        private void setPageLoadForReprintMv1Mv2(ReprintMv1Mv2VM model)
        {
            bindElecronicDelieveryDdl(ControllerConstants.DisplayPage.Reprint_Mv1_Mv2, null, null, null, null, null, reprintMv1Mv2VM: model);
            setPropertiesForReprintMv1Mv2(model);
        }
        private void setPropertiesForReprintMv1Mv2(ReprintMv1Mv2VM model)
        {
            List<string> requiredProps = new List<string>();
            requiredProps.Add(nameof(model.AccountNo));
            requiredProps.Add(nameof(model.FleetNbr));
            requiredProps.Add(nameof(model.FltExpYear));
            // Account, fleet number and expiry year are the fields marked as required; supplement,
            // month and the text filters stay optional.
            model.setRequiredProps(requiredProps);

            List<string> disableProps = new List<string>();
            // Generate is disabled whenever disableCCGenerate is false. The search sets that field
            // just before rendering, true when it finds vehicles and false when it finds none, so
            // in a search response Generate is enabled only when rows exist.
            if (!disableCCGenerate)
            {
                disableProps.Add(buttonPrefix + Buttons.GENERATE.ToString());
            }
            model.setDisableProp(disableProps.ToList());


        }

        /// <summary>
        /// Does nothing but re-render when the bound model is invalid. The vehicle rows fetched
        /// here are not put on the model; only their count matters, because it sets
        /// disableCCGenerate. The grid itself is filled by FillMv1Mv2Grid.
        /// </summary>
        [NonAction]
        private ActionResult RerintMv1Mv2_Search(ReprintMv1Mv2VM model)
        {
            FleetDto fleetDto = null;
            if ((ModelState.IsValid))
            {
                AppErrors appErrors = new AppErrors();
                var sessionContext = webContext.ToSessionContext();

                if (webContext.IsInternal == false)   //If External User, check for User name and account relation access =======
                {
                    // A missing account, fleet or year is passed to the access check as 0.
                    appErrors = _webUserUtilityIRP.checkForServiceProvider(
                                model.AccountNo.HasValue ? Convert.ToInt32(model.AccountNo) : 0,
                                model.FleetNbr.HasValue ? Convert.ToInt16(model.FleetNbr) : (short)0,
                                model.FltExpYear.HasValue ? Convert.ToInt16(model.FltExpYear) : (short)0,
                                sessionContext);

                    // On access errors the grid is hidden and the errors are copied into
                    // ModelState before returning, so the webContext update and the fetch below
                    // never run.
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        model.isDisplayMv1Mv2Grid = false;
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        return returnReprintMv1Mv2(model);
                    }
                    model.isDisplayMv1Mv2Grid = true;
                }

                // ModelState is cleared here, so the IsValid check below depends only on errors
                // copied in from this.appErrors.
                ModelState.Clear();
                model.reprintMv1Mv2VM = null;
                if (Constants.AppUtil.extractString(this.appErrors) != null)
                {
                    _CoreUtil.setModelErrors(this.appErrors, ModelState);
                }
                if (ModelState.IsValid)
                {
                    int accountNbr = -1;
                    short fleetNbr = -1;
                    short fltExpYear = -1;
                    short supNbr = -1;
                    short fltExpMonth = -1;
                    string vin = null;
                    string plateNbr = null;
                    string unitNo = null;
                    int noOfRows = 0;

                    ArrayList alreadyPrintedRenwalIds = new ArrayList();


                    // Missing numeric inputs become -1. For example, a blank supplement number is
                    // sent as -1 to both the fleet lookup and the vehicle fetch.
                    accountNbr = (!model.AccountNo.HasValue ? -1 : Convert.ToInt32(model.AccountNo));
                    fleetNbr = (!model.FleetNbr.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr));
                    fltExpYear = (!model.FltExpYear.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear));
                    supNbr = (!model.SupNbr.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNbr));
                    fltExpMonth = (!model.FltExpMM.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMM));

                    // Text filters are trimmed, and null or blank values become "". A unit number
                    // made only of spaces also ends up "", because it is trimmed after the length
                    // check.
                    vin = (model.VIN == null || model.VIN.Trim().Length == 0 ? "" : Convert.ToString(model.VIN.Trim()));
                    plateNbr = (model.PlateNbr == null || model.PlateNbr.Trim().Length == 0 ? "" : Convert.ToString(model.PlateNbr.Trim()));
                    unitNo = (model.UnitNbr == null || model.UnitNbr.Length == 0 ? "" : Convert.ToString(model.UnitNbr.Trim()));


					//Fleet CcYy and Mm has been substituted from Table
					//One reason: Because, at UI, CcYy won't be ccYYYY and only it will be YY
					//Second reason, at UI, Mm won't be in 2 digits. It will be M
					//Because of this reason empty string check happen everywhere
					fleetDto = _iFleetQueryService.getFleet(accountNbr, fleetNbr, fltExpYear, fltExpMonth);
					// When no fleet matches, the month stays as entered, or -1 if it was blank.
					if (fleetDto != null)
						fltExpMonth = fleetDto.getFltExpMonth();

					// The first block is sorted by unit number in ascending order.
					string sortExp = "UNIT_NBR";
                    SortDirection sortDir = SortDirection.asc;

                    // The search key is stored with the month taken from the fleet record when one
                    // was found, not the month typed on the form.
                    webContext.AccountNumber = accountNbr;
                    webContext.FleetNumber = fleetNbr;
                    webContext.FleetExpCcYy = fltExpYear;
                    webContext.FleetExpMm = fltExpMonth;
                    webContext.SupplementNbr = supNbr;

                    sessionContext.setUserId(webContext.UserId);
                    sessionContext.setUserLanguagePref(webContext.UserLanguagePref);

                    // Fetches page 1 of BLOCK_SIZE rows, and noOfRows receives the total through
                    // ref. Internal users pass DateTime.MinValue as the date argument; external
                    // users pass today's date.
                    VehicleSelectionDto[] vehicleSelectionDtos = _iVehicleQueryService.fetchRecordsForReprintMV1MV2(sortExp, sortDir, supNbr, accountNbr, fleetNbr, fltExpYear, fltExpMonth, plateNbr, vin, unitNo, 1,
                            Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref noOfRows, webContext.IsInternal == true ? DateTime.MinValue : DateTime.Now.Date);

                    // The grid is shown in both branches; only disableCCGenerate differs between
                    // them.
                    if (vehicleSelectionDtos.Length > 0)
                    {

                        model.isDisplayMv1Mv2Grid = true;
                        disableCCGenerate = true;
                    }
                    else
                    {
                        model.isDisplayMv1Mv2Grid = true;
                        disableCCGenerate = false;

                    }

                }


            }
            return returnReprintMv1Mv2(model, fleetDto);
        }

        /// <summary>
        /// Runs page setup again, so the dropdown, required fields and Generate state reflect what
        /// the search set, then renders the view by its full path.
        /// </summary>
        private ActionResult returnReprintMv1Mv2(ReprintMv1Mv2VM model, FleetDto fleetDto = null)
        {
            setPageLoadForReprintMv1Mv2(model);
            return View("~/Views/Reprint/ReprintMv1Mv2.cshtml", model);

        }

        //For paging
        public ActionResult FillMv1Mv2Grid(JQueryDataTableParamModel param)
        {
            // Unlike the handlers above, this has no NonAction and is reachable as an action for
            // the grid's paging requests. It reads the search values from raw form fields, not
            // from a bound model.
            int totalRecordCount = 0;
            ReprintcabcardVM reprintMV1MV2VM = new ReprintcabcardVM();
            //If user is r, get the Account Number, FleetNumber, FltExpYear from the Search panel
            int accountNbr = (Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["AccountNo"]));
            // Blank values, including whitespace-only ones, become -1; other values go through
            // Convert, so they must be numeric. The form keys used here (FleetNo, FleetExpYear,
            // VinNbr, plateNbr, unitNbr) differ from the model property names.
            short fleetNbr = (Request.Form["FleetNo"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetNo"]));
            short fltExpYear = (Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetExpYear"]));
            short supNbr = (Request.Form["SupNbr"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["SupNbr"]));


            short fltExpMonth = (Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetExpMonth"]));

            string vin = (Request.Form["VinNbr"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["VinNbr"].ToString().Trim()));
            string plateNbr = (Request.Form["plateNbr"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["plateNbr"].ToString().Trim()));
            string unitNo = (Request.Form["unitNbr"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["unitNbr"].ToString().Trim()));

            // Negative placeholders are turned back into 0 for the access check, the same value
            // the search passes for missing inputs.
            if (webContext.IsInternal == false)   //If External User, check for User name and account relation access =======
            {
                AppErrors accessErrors = _webUserUtilityIRP.checkForServiceProvider(
                            accountNbr < 0 ? 0 : accountNbr,
                            fleetNbr < 0 ? Convert.ToInt16(0) : fleetNbr,
                            fltExpYear < 0 ? Convert.ToInt16(0) : fltExpYear,
                            webContext.ToSessionContext());

                if (Constants.AppUtil.extractErrors(accessErrors) != null)
                {
                    // When access is denied, an empty DataTables response is returned with sEcho
                    // echoed back, so the client can pair it with its request.
                    return Json(new
                    {
                        sEcho = param.sEcho,
                        iTotalRecords = 0,
                        iTotalDisplayRecords = 0,
                        aaData = new string[0][],
                        isClientSideDataTableEnabled = false
                    });
                }
            }

            // These defaults are overwritten by the out parameters of
            // getSortExpressionsForDataTable, which picks the column from the names given.
            SortDirection sortDir = SortDirection.desc;
            string sSortCol_ = "";

            _CoreUtil.getSortExpressionsForDataTable(Request, param, new string[] { "UNIT_NBR", "VIN_ID", "PLATE_NBR", "SUP_NBR", "MV1", "MV2" }, out sSortCol_, out sortDir);
            // When the request supplies no sort column, rows are sorted by supplement number, in
            // whatever direction came back from the call above.
            if (StringUtil.isBlank(sSortCol_))
            {
                sSortCol_ = "SUP_NBR";
            }


			//Fleet CcYy and Mm has been substituted from Table
			//One reason: Because, at UI, CcYy won't be ccYYYY and only it will be YY
			//Second reason, at UI, Mm won't be in 2 digits. It will be M
			//Because of this reason empty string check happen everywhere

			FleetDto fleetDto = _iFleetQueryService.getFleet(accountNbr, fleetNbr, fltExpYear, fltExpMonth);
			// As in the search, the month from the stored fleet replaces the posted one only when
			// a fleet is found.
			if (fleetDto != null)
				fltExpMonth = fleetDto.getFltExpMonth();

			webContext.AccountNumber = accountNbr;
            webContext.FleetNumber = fleetNbr;
            webContext.FleetExpCcYy = fltExpYear;
            webContext.FleetExpMm = fltExpMonth;
            webContext.SupplementNbr = supNbr;

           // The session context is taken after the search key is written to webContext. Its
           // account, fleet and expiry values feed isFRPFleet, and the result is stored back on it
           // as IsFRPFleet.
           var sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId(webContext.UserId);
            sessionContext.setUserLanguagePref(webContext.UserLanguagePref);
            bool blnPendingCount = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(sessionContext.AccountNumber), sessionContext.FleetNumber, sessionContext.FleetExpCcYy, sessionContext.FleetExpMm);
            sessionContext.IsFRPFleet = blnPendingCount;

            // Turns the zero-based DataTables row offset into a one-based page number by integer
            // division. With a block size of 50, offsets 100 and 120 both give page 3.
            int gridPageIndex = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;

            //now get the vehicles
            VehicleSelectionDto[] vehicleSelectionDtos = _iVehicleQueryService.fetchRecordsForReprintMV1MV2(sSortCol_, sortDir, supNbr, accountNbr, fleetNbr, fltExpYear, fltExpMonth, plateNbr, vin, unitNo, gridPageIndex,
                    Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref totalRecordCount, webContext.IsInternal == true ? DateTime.MinValue : DateTime.Now.Date);


            reprintMV1MV2VM.isDisplayCabCardGrid = true;
            // Each row is seven strings: a leading "false", then unit, VIN, plate, supplement, MV1
            // and MV2, in the same order as the sort column names.
            var result = from vehicleTran in vehicleSelectionDtos
                         select new[] { "false", vehicleTran.UnitNo.ToString(), vehicleTran.Vin.ToString(), vehicleTran.PlateNo.ToString(), vehicleTran.SuppNo.ToString(), vehicleTran.MV1Nbr.ToString(), vehicleTran.MV2Nbr.ToString() };

            // The total from the fetch is reported as both the total and the filtered count.
            // isClientSideDataTableEnabled is true only when that total exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordCount,
                iTotalDisplayRecords = totalRecordCount,
                aaData = result,
                isClientSideDataTableEnabled = (totalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }
        #endregion
    }
}
