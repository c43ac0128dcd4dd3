/*
 * This controller code serves the vehicle inquiry screen and the VIN-correction supplement search
 * screen. getVehicleListForInq and getSuppListForVinCorrection answer paged DataTables grid
 * requests. Each reads filters from the posted form, turns blank numeric fields into -1, asks a
 * query service for one block of rows and returns each row as a string array.
 * HandleVinCorrectionSuppSearch binds the posted view model and picks a handler from the pressed
 * button name. That handler shows the empty search page, validates the account in stages in
 * VinCorrectionSuppSearch_Proceed, or handles a grid pick. selectRecord copies a chosen
 * supplement's keys into webContext, creates a new supplement for VIN correction and redirects to
 * the VIN_CORRECTION page.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region ViewInquiryHandler

        /// <summary>
        /// Loads UI with initial dropdown values
        /// </summary>
        /// <returns>Returns an UI</returns>
        [NonAction]
        public ActionResult VehInquiry_Refresh()
        {
            // Builds a fresh view model whose fuel type and vehicle status dropdowns come from the
            // FUELTYPE and VEHSTAT code tables in the user's language. The two calls differ only
            // in the code table and the boolean argument.
            VehicleDetailsVM viewModel = new VehicleDetailsVM();
            var codeTableQueryService = _iCodeTableQueryService;
            viewModel.CdTblFuelType = Constants.AppUtil.getSelectListItemsWithCode(codeTableQueryService.getAllCodeTable("FUELTYPE", webContext.UserLanguagePref),false,"").ToSelectListItems();
            viewModel.CdTblVehicleStatus = Constants.AppUtil.getSelectListItemsWithCode(codeTableQueryService.getAllCodeTable("VEHSTAT", webContext.UserLanguagePref),true,"").ToSelectListItems();
            // Clearing ModelState makes the view render the new model's values rather than any
            // posted values MVC still holds for the same field names.
            ModelState.Clear();
            return View("VehicleInquiry", viewModel);
        }

        #endregion ViewInquiryHandler

        #region InquiryVehicles

        /// <summary>
        /// Its Calling the Queryservice to get the result set.
        /// </summary>
        /// <param name="param">Parameter with fetch a records</param>
        /// <returns>Returns an JsonResult</returns>
        public ActionResult getVehicleListForInq(JQueryDataTableParamModel param)
        {
            // A blank or whitespace-only AccountNo becomes -1, otherwise it is parsed; non-numeric
            // text makes Convert.ToInt32 throw a FormatException.
            int accountNo;
            if (Request.Form["AccountNo"].ToString().Trim() == string.Empty)
                accountNo = -1;
            else
                accountNo = Convert.ToInt32(Request.Form["AccountNo"]);
            // Fleet number and expiration year follow the same -1 rule but are parsed as short, so
            // values outside the Int16 range throw an OverflowException.
            short fleetNo;
            if (Request.Form["FleetNo"].ToString().Trim() == string.Empty)
                fleetNo = Convert.ToInt16(-1);
            else
                fleetNo = Convert.ToInt16(Request.Form["FleetNo"]);
            short fleetExpYear;
            if (Request.Form["FleetExpYear"].ToString().Trim() == string.Empty)
                fleetExpYear = Convert.ToInt16(-1);
            else
                fleetExpYear = Convert.ToInt16(Request.Form["FleetExpYear"]);

            // Blank text filters become an empty string; VIN, plate, fuel type, status and MCSIP
            // are otherwise passed untrimmed, while UnitNo and Title are trimmed.
            String vin = Request.Form["VIN"].ToString().Trim() == string.Empty ? "" : Request.Form["VIN"].ToString();
            String plateNo = Request.Form["PlateNo"].ToString().Trim() == string.Empty ? "" : Request.Form["PlateNo"].ToString();
            String unitNo = Request.Form["UnitNo"].ToString().Trim() == string.Empty ? "" : Request.Form["UnitNo"].ToString().Trim();
            String fuelType = Request.Form["FuelType"].ToString().Trim() == string.Empty ? "" : Request.Form["FuelType"].ToString();
            String vehicleStatus = Request.Form["VehicleStatus"].ToString().Trim() == string.Empty ? "" : Request.Form["VehicleStatus"].ToString();
            String Title = Request.Form["Title"].ToString().Trim() == string.Empty ? "" : Request.Form["Title"].ToString().Trim();
            String mcsip = Request.Form["MCSIP"].ToString().Trim() == string.Empty ? "" : Request.Form["MCSIP"].ToString();

            // The carrier type is always trimmed and passed without a blank check.
            string fleetcarriertype = Request.Form["CMVFleetType"].ToString().Trim();

            // The fuel type list is loaded again here so each grid row can show the fuel type's
            // text instead of its code.
            List<SelectListItem> CdTblFuelType = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("FUELTYPE", webContext.UserLanguagePref), false,"").ToSelectListItems();
            int recordCount = -1;
            SortDirection direction = SortDirection.Descending;
            String sortExpression = String.Empty;
            // Sortable database columns handed to getSortExpressionsForDataTable, which fills
            // sortExpression and direction from the request; a blank result falls back to
            // ACCOUNT_NBR.
            string[] sortExpressions = { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "VIN_ID", "UNIT_NBR", "PLATE_NBR", "PHX_VEH_ID", "VEH_STATUS_IND", "FUEL_TYPE_IND", "FL_CARRIER_TYPE_IND" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortExpressions, out sortExpression, out direction);

            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }
            DataSet vehilceDetails = null;

            var vehicleQueryService = _iVehicleQueryService;
            // The page number is 1-based and uses integer division: with a BlockSize of 50 and
            // iDisplayStart of 100 it is 100/50+1 = 3. recordCount is passed by ref and carries
            // back the total row count used in the JSON.
            vehilceDetails = vehicleQueryService.commonSearchVehicle(accountNo, -1, fleetNo, fleetExpYear, vin, plateNo, Title, unitNo, vehicleStatus, fuelType, mcsip, (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1, sortExpression, direction, Constants.UtilSettings.BlockSize, ref recordCount, fleetcarriertype);

            string welvidexEncryptedString = string.Empty;
            // Only when the search returns exactly one row is a link value built from the page
            // name and that row's keys, joined by CmndStrSep. It goes back URL-decoded as
            // ValueForTree; for zero or several rows ValueForTree stays empty.
            if (vehilceDetails.Tables[0].Rows.Count == 1)
            {
                welvidexEncryptedString = _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.VehicleInquiry.ToString() + CmndStrSep
                + vehilceDetails.Tables[0].Rows[0]["ACCOUNT_NBR"] + CmndStrSep
                + vehilceDetails.Tables[0].Rows[0]["FL_NBR"] + CmndStrSep
                + vehilceDetails.Tables[0].Rows[0]["Fl_EXP_CCYY"] + CmndStrSep
                + vehilceDetails.Tables[0].Rows[0]["SUP_NBR"] + CmndStrSep
                + vehilceDetails.Tables[0].Rows[0]["UNIT_NBR"] + CmndStrSep
                + vehilceDetails.Tables[0].Rows[0]["FL_EXP_MM"] + CmndStrSep
                + vehilceDetails.Tables[0].Rows[0]["VEH_ID"]);
            }

            // Each row becomes an array whose first cell is empty. FL_NBR is zero-padded to three
            // digits (7 gives "007"), and the expiration shows as MM/CCYY (month 3, year 2024
            // gives "03/2024"). Fuel type shows the matching dropdown text, and the last cell
            // holds a per-row getZenleVikForUrl value built from the same keys, in the same order,
            // as the single-row value.
            var d = vehilceDetails.Tables[0].AsEnumerable().Select(t => new[]{ "",
                                                               t.Field<object>("ACCOUNT_NBR").ToString(),
                                                               t.Field<object>("FL_NBR").ToString().PadLeft(3, '0'),
                                                               t.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0') + "/" + t.Field<object>("FL_EXP_CCYY").ToString(),
                                                               t.Field<object>("VIN_ID"),
                                                               t.Field<object>("UNIT_NBR").ToString(),
                                                               t.Field<object>("PLATE_NBR"),
                                                               t.Field<object>("PHX_VEH_ID"),
                                                               getVehilceType(Convert.ToString(t.Field<object>("VEH_STATUS_IND") ?? string.Empty), Convert.ToString(t.Field<object>("REG_STATUS_CD") ?? string.Empty)),
                                                               t.Field<object>("LCS_VEHICLE_STATUS"),StringUtil.isNotBlank(Convert.ToString(t.Field<object>("FUEL_TYPE_IND"))) ? CdTblFuelType.FirstOrDefault(v => v.Value == Convert.ToString(t.Field<object>("FUEL_TYPE_IND"))).Text : string.Empty,
                                                               t.Field<object>("FL_CARRIER_TYPE_IND").ToString().ToUpper(),
                                                               _serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.VehicleInquiry.ToString() + CmndStrSep
                + t.Field<object>("ACCOUNT_NBR").ToString() + CmndStrSep
                               + t.Field<object>("FL_NBR").ToString() + CmndStrSep
                                              + t.Field<object>("Fl_EXP_CCYY").ToString() + CmndStrSep
                                                             + t.Field<object>("SUP_NBR").ToString() + CmndStrSep
                                                                            + t.Field<object>("UNIT_NBR").ToString() + CmndStrSep
                                                                                           + (t.Field<object>("FL_EXP_MM")?.ToString()) + CmndStrSep
                                                                                                          + t.Field<object>("VEH_ID").ToString())

                                                           });

            // Response in the DataTables legacy shape: sEcho is echoed, both totals are
            // recordCount, and clientSideDownload is true only when recordCount does not exceed
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = recordCount,
                iTotalDisplayRecords = recordCount,
                aaData = d,
                clientSideDownload = !(recordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                ValueForTree = HttpUtility.UrlDecode(welvidexEncryptedString)
            });
        }

        /// <summary>
        /// Returns a one-letter status. "D" maps to the first letter of VehicleStatus.DELETED. "A"
        /// with a registration status other than SUSPENDED maps to the first letter of ACTIVE. Any
        /// other vehicle status whose registration status is SUSPENDED maps to the first letter of
        /// SUSPENDED, and anything else gives an empty string. Deleted wins over suspended because
        /// it is tested first.
        /// </summary>
        public string getVehilceType(string vehicleStatus, string regStatusCode)
        {
            string type = string.Empty;
            Dictionary<string, string> statusList = getVehicleStatusList();
            if (vehicleStatus.Equals("D"))
            {
                // When the key is found it equals VehicleStatus.DELETED, so this yields that
                // constant's first character.
                type = statusList.Where(v => v.Key == VehicleStatus.DELETED).FirstOrDefault().Key.Substring(0, 1);
            }
            else if (vehicleStatus.Equals("A") && !(regStatusCode.Equals(VehicleStatus.SUSPENDED)))
            {
                type = statusList.Where(v => v.Key == VehicleStatus.ACTIVE).FirstOrDefault().Key.Substring(0, 1);
            }
            else if (regStatusCode.Equals(VehicleStatus.SUSPENDED))
            {
                type = VehicleStatus.SUSPENDED.Substring(0, 1);
            }
            return type;
        }

        #endregion InquiryVehicles

        /// <summary>
        /// Entry point for the VIN-correction supplement search page. It binds the posted form onto
        /// a new view model, then dispatches on form_button_Name when the request is a postback.
        /// </summary>
        [NonAction]
        public ActionResult HandleVinCorrectionSuppSearch(IFormCollection incommingFormCollection)
        {
            VinCorrectionSuppSearchVM viewModel = new VinCorrectionSuppSearchVM();
            ActionResult actionResult = null;

            // Binding runs synchronously through Wait(). Binding failures are recorded in
            // ModelState, which VinCorrectionSuppSearch_Proceed later reads through
            // ModelState.IsValid.
            TryUpdateModelAsync<VinCorrectionSuppSearchVM>(viewModel).Wait();

            if (IsPostBack)
            {
                switch (viewModel.form_button_Name)
                {
                    // This button, like any button name not listed here, leaves actionResult null,
                    // and the method returns it as is.
                    case Buttons.HtmlButtonBTN_CONFIRM_ADDRESS_CHANGES:
                        break;
                    case Buttons.search:   // the page's buttons (search, reset, cancel, the grid's vicselected); the handler named others no page posts
                        actionResult = VinCorrectionSuppSearch_Proceed(viewModel);
                        break;

                    case Buttons.cancel:
                        actionResult =  Quit();
                        break;

                    case Buttons.reset:
                        // Reset rebuilds the page from a new empty model, discarding what the user
                        // typed.
                        actionResult = VinCorrectionSuppSearch();
                        break;


                    case Buttons.vicselected:
                        actionResult = VinCorrectionSuppSearch_GridSelect(viewModel);
                        break;

                }
            }
            else
            {
                // A first, non-postback request shows the empty search page.
                actionResult =  VinCorrectionSuppSearch();
            }

            // Runs after every branch, with the model name that getModelNameFromActionResult
            // derives from whichever result was chosen.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);
            return actionResult;
        }


        #region VIN_CORRECTION_SEARCH
        [NonAction]
        public ActionResult VinCorrectionSuppSearch()
        {
            ActionResult actionResult = null;
            // Marks AccountNo as the page's required field through setRequiredProps on a new
            // model. It then adds the default info message for external users before rendering the
            // search page.
            ModelState.Clear();
            VinCorrectionSuppSearchVM viewModel = new VinCorrectionSuppSearchVM();
            List<string> RequiredList = new List<string>();
            RequiredList.Add("AccountNo");
            viewModel.setRequiredProps(RequiredList);
            SetDefaultInfoMessage();
            actionResult = View(ControllerConstants.DisplayPage.VIN_CORRECTION_SUPP_SEARCH.ToString(), viewModel);

            return actionResult;
        }

        [NonAction]
        private void SetDefaultInfoMessage()
        {
            // The default message is shown only to external users. errors is a new collection
            // here, so GENWEBP13 is added whenever extractErrors finds nothing in it, and the
            // result is copied into ModelState when extractMessages returns messages.
            if (!webContext.IsInternal)
            {
                AppErrors errors = new AppErrors();

                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GENWEBP13), false));
                }

                if (Constants.AppUtil.extractMessages(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
            }
        }

        [NonAction]
        public ActionResult VinCorrectionSuppSearch_Proceed(VinCorrectionSuppSearchVM model)
        {
            ActionResult actionResult = null;
            // Validates the search in stages: the account's contact-supervisor flag, then the
            // service-provider check for external users, then account status, lock and privacy
            // flags. The first stage that leaves errors hides the grid and returns the search view
            // with those errors in ModelState.
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();


            var accountQueryService = _iAccountQueryService;



            // Convert.ToInt32 on a null AccountNo returns 0, so an empty account number looks up
            // account 0.
            AccountDto accountDto = accountQueryService.getAccount(System.Convert.ToInt32(model.AccountNo));

            // A ContactSupervisorF of "Y", in any case, adds GEN1179 and hides the grid. The check
            // just below stops on anything extractErrors finds in errors, not only this message.
            if(accountDto != null && StringUtil.equalsIgnoreCaseOr("Y", accountDto.ContactSupervisorF)){

                model.isDisplayGrid = false;
                errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1179)));

            }
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
              model.isDisplayGrid = false;
                _CoreUtil.setModelErrors(errors, ModelState);
                return View(ControllerConstants.DisplayPage.VIN_CORRECTION_SUPP_SEARCH.ToString(), model);
            }
            else
            {
                model.isDisplayGrid = true;
            }


            /// Check the service provider permission only in external user
            if (!webContext.IsInternal)
            {
                var webUserUtilityIRP = _webUserUtilityIRP;
                // Null account, fleet or expiration year are sent as 0. The result replaces
                // errors, so the later account checks add to this collection.
                errors = webUserUtilityIRP.checkForServiceProvider(model.AccountNo.HasValue ? System.Convert.ToInt32(model.AccountNo) : 0, model.FleetNo != null ? System.Convert.ToInt16(model.FleetNo) : (short)0, model.ExpirationYear != null ? System.Convert.ToInt16(model.ExpirationYear): (short)0, sessionContext);

                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    model.isDisplayGrid = false;
                    _CoreUtil.setModelErrors(errors, ModelState);
                    return View(ControllerConstants.DisplayPage.VIN_CORRECTION_SUPP_SEARCH.ToString(), model);
                }
                else
                {
                    model.isDisplayGrid = true;
                }
            }

            // With valid model state, ModelState is cleared so the view re-renders the model's
            // current values rather than posted ones.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                model.isDisplayGrid = true;
            }
            var fleetQueryService= _iFleetQueryService;
            List<FleetDto> fleetDetailsList = new List<FleetDto>();
            fleetDetailsList = fleetQueryService.getFleetDtosbyFleetNbr(Convert.ToInt32(model.FleetNo), model.AccountNo.Value);

            AccountDto account = null;
            // A Nullable's ToString returns an empty string only when it has no value, so the
            // account checks run only when an account number was given.
            if (model.AccountNo.ToString() != "")
            {
                account = _iAccountQueryService.fetchAccount(Convert.ToInt64(model.AccountNo));

                // Any status other than ACTIVE_CD reports GEN1269: "I" is worded "Inactive" and
                // every other code "Locked". The lock and privacy checks below can add more
                // errors, and all of them are shown together.
                if ( account != null && account.AcStatusInd != Constants.ACTIVE_CD )
                {
                    string status = "";
                    if (account.AcStatusInd.Equals("I")) status = "Inactive";
                    else status = "Locked";
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1269, status));
                }

                if (account != null && StringUtil.equalsIgnoreCaseOr("Y", account.AcLockF))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1390, AppResources.lblAccLock));
                }

                if (account != null && StringUtil.equalsIgnoreCase(account.AcPrivacyInd, "Y"))
                {
                    // Unlike the lock check, this builds the text by applying string.Format to the
                    // raw GEN1390 message with the delinquent tax hold label.
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1390), AppResources.lblDelinquentTaxHold));
                }
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    model.isDisplayGrid = false;
                    _CoreUtil.setModelErrors(errors, ModelState);
                    return View(ControllerConstants.DisplayPage.VIN_CORRECTION_SUPP_SEARCH.ToString(), model);
                }

            }

            // Past all checks, the override authenticator is reset to null and the search view is
            // rendered with the grid enabled.
            OverrideAuthenticatorVM overrideAuthenticatorVM = null;
            model.overrideAuthenticatorVM = overrideAuthenticatorVM;
            actionResult = View(ControllerConstants.DisplayPage.VIN_CORRECTION_SUPP_SEARCH.ToString(), model);



            return actionResult;
        }

        #endregion VIN_CORRECTION_SEARCH

                public ActionResult getSuppListForVinCorrection(JQueryDataTableParamModel param)
        {
            // Same blank-to-minus-one parsing as the vehicle grid, but the account number comes
            // from the form field AccountNbr. Supplement number is added, and the expiration month
            // is always -1.
            int accountNo;
            if (Request.Form["AccountNbr"].ToString().Trim() == string.Empty)
                accountNo = -1;
            else
                accountNo = Convert.ToInt32(Request.Form["AccountNbr"]);

            short fleetNo;
            if (Request.Form["FleetNo"].ToString().Trim() == string.Empty)
                fleetNo = Convert.ToInt16(-1);
            else
                fleetNo = Convert.ToInt16(Request.Form["FleetNo"]);

            short fleetExpYear, suppNo;
            if (Request.Form["FleetExpYear"].ToString().Trim() == string.Empty)
                fleetExpYear = Convert.ToInt16(-1);
            else
                fleetExpYear = Convert.ToInt16(Request.Form["FleetExpYear"]);

            if (Request.Form["SuppNo"].ToString().Trim() == string.Empty)
                suppNo = Convert.ToInt16(-1);
            else
                suppNo = Convert.ToInt16(Request.Form["SuppNo"]);

            short fleetExpMonth = -1;

            // Fixed supplement type, action and business transaction codes that every search
            // passes to searchSupplementByType.
            string[] suppTypeCode = { "P", "C", "R" };
            string[] suppActionCode = { "AAC", "AFL", "AVE", "AXV", "RWC", "CMB" };
            string[] suppBussTranscd = { "AAC", "AFL", "AVE", "AXT", "RWC", "CVF" } ;

            var supplementQueryService = _iSupplementQueryService;
            DataSet dsSupplement = null;
            int recordCount = -1;
            string sortExpression = String.Empty;
            SortDirection direction = SortDirection.Descending;

            /// Get the query string values sort expression and sort direction from data table
            string[] sortExpressions = {"ACCOUNT_NBR",
                    	"ACCOUNT_NBR",
                    	"FL_NBR",
                        "FL_EXP_CCYY",
                        "FL_EXP_MM",
                        "SUP_NBR",
                        "SUP_TYPE_IND",
                        "SUP_STAT_IND",
                        "CMV_FL_TYPE" };

            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortExpressions, out sortExpression, out direction);
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }

            dsSupplement = supplementQueryService.searchSupplementByType(accountNo, fleetNo, fleetExpYear, fleetExpMonth, suppNo,
                suppTypeCode, suppActionCode, suppBussTranscd, /// These are req parameters
               (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1, sortExpression, direction, Constants.UtilSettings.BlockSize, ref recordCount);

            // Supplement status codes are shown as "code - text" through the SUPPSTS code table.
            // The dictionary indexer requires every returned SUP_STAT_IND to be a key in that
            // table.
            Dictionary<string, string> supplementStatusDictionary = _iCodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref);

            // Fleet and supplement numbers are padded to three digits and the month to two (fleet
            // 7, month 4, supplement 5 give "007", "04", "005").
            var supplementDetails = dsSupplement.Tables[0].AsEnumerable().Select(t => new[]{ string.Empty,
                                                               t.Field<object>("ACCOUNT_NBR").ToString(),
                                                               t.Field<object>("FL_NBR").ToString().PadLeft(3, '0'),
                                                               t.Field<object>("FL_EXP_CCYY").ToString(),
                                                               t.Field<object>("FL_EXP_MM").ToString().PadLeft(2, '0'),
                                                               t.Field<object>("SUP_NBR").ToString().PadLeft(3, '0'),
                                                               t.Field<object>("SUP_TYPE_IND").ToString(),
                                                               t.Field<object>("SUP_STAT_IND").ToString() + " - " +
                                                                    supplementStatusDictionary[t.Field<object>("SUP_STAT_IND").ToString()],
                                                               t.Field<object>("FL_CARRIER_TYPE_IND").ToString()
                                        });

            // Same DataTables response shape as the vehicle grid, without ValueForTree.
            return Json(new { sEcho = param.sEcho,
                iTotalRecords = recordCount,
                iTotalDisplayRecords = recordCount,
                aaData = supplementDetails,
                clientSideDownload = !(recordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))});
        }


        /// <summary>
        /// Loads the fleet and the chosen supplement, then copies the supplement's keys into
        /// webContext. The account, fleet, year and month are then overwritten with the method's
        /// arguments, while VehSupp, OldSupplementNbr and the effective date stay from the
        /// supplement.
        /// </summary>
        private ActionResult selectRecord(int accountNo, short fleetNo, short fltExpYear,short fltExpMnth,VinCorrectionSuppSearchVM model)
        {
            ActionResult actionResult = null;
            SessionContext sessionContext = webContext.ToSessionContext();
            DateTime effDate = new DateTime();
            var fleetQueryService = _iFleetQueryService;
            var supplementQueryService = _iSupplementQueryService;
            AppErrors appErrors = new AppErrors();
            FleetDto fleet = fleetQueryService.getFleet(accountNo, fleetNo, fltExpYear,fltExpMnth);
            SupplementDto supplement = supplementQueryService.getSupplement(accountNo, fleetNo, fltExpYear, fltExpMnth, Convert.ToInt16(model.SupplementNo));
            webContext.AccountNumber = supplement.getAccountNbr();
            webContext.FleetNumber = supplement.getFltNbr();
            webContext.FleetExpCcYy = supplement.getFltExpCcYy();
            webContext.FleetExpMm = supplement.getFltExpMm();
            webContext.VehSupp = supplement.getSuppTypeInd();
            webContext.OldSupplementNbr = supplement.getSuppNbr();
            effDate = supplement.getSuppEffDate();
            webContext.AccountNumber = accountNo;
            webContext.FleetNumber = fleetNo;
            webContext.FleetExpCcYy = fltExpYear;
            webContext.FleetExpMm = fltExpMnth;

            bool isApproved = true;

            // When appErrors holds overridable errors, the OverrideAuthenticatorVM stored in
            // RouteData under "overrideAuthenticatorVM" decides. If it is authenticated, the
            // record is approved and the authenticator is hidden. If not, approval is refused and
            // the authenticator stays shown with those errors.
            if (Constants.AppUtil.extractOverridableErrors(appErrors) != null)
            {
                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                model.ShowOverrideAuthenticator = true;
                OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                if (overrideAuthenticatorVM.IsAuthenticated)
                {
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    isApproved = true;
                    model.ShowOverrideAuthenticator = false;
                }
                else
                {
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    isApproved = false;
                }
            }

            if (Constants.AppUtil.extractErrors(appErrors) == null && isApproved)
            {
                // Creates the new VIN-correction supplement with the old supplement's effective
                // date and the caller's IP address, then marks the supplement status "O".
                _iSupplementCommandService.newSupplementForVinCorrection(sessionContext, effDate, webContext.IPAddress);       
                webContext.SupplementStatus = "O";
                EntClientDto entClientDto = new EntClientDto();
                // The registrant and DBA names come from the business client found through the
                // account's CAN.
                int can = _iAccountQueryService.getCan(webContext.AccountNumber);
                entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                webContext.RegistrantName = entClientDto.bussClient.BussName;
                webContext.DbaName = entClientDto.bussClient.dbaName;
                if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    // Messages are stored in webContext.AppErrors so they reach the VIN_CORRECTION
                    // page after the redirect.
                    webContext.AppErrors.AddAppErrors(appErrors);
                }

                // Copies sessionContext, as passed to newSupplementForVinCorrection, back into
                // webContext before redirecting.
                webContext.FromSessionContextVO(sessionContext);

                    actionResult =  RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VIN_CORRECTION });

                
            }
            else
            {
                // On errors or a refused override, the search view is returned and appErrors is
                // copied into ModelState.
                actionResult = View(ControllerConstants.DisplayPage.VIN_CORRECTION_SUPP_SEARCH.ToString(), model);
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            // Both paths leave the grid visible.
            model.isDisplayGrid = true;
            return actionResult;
        }
    }
}
