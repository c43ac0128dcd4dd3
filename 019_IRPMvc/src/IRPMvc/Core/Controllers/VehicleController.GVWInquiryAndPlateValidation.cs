/*
 * Supports the vehicle controller with fee-row building, a weight check tied to form 2290, the
 * delete-vehicle GVW inquiry screen and its paged grid data, vehicle-status alerts, and
 * plate-number pattern checks. The GVW inquiry starts in HandleDelVehicleGVW, which binds the
 * posted form and, by button, shows either the blank search form or the result of
 * LoadGVWDeleteVehProceed. That method runs a first query only to decide whether the grid is
 * shown. getDeleteVehicleGVWInqGrid then answers each paged, sorted data-table request with JSON
 * built from the same query service call. The plate validators return an AppErrors collection,
 * while the alert builder writes its record through the alert command service; they share only the
 * injected services and the web context.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Models.Billing;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Resources;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Functions
        public BillingVM.FeeDetailRow addToFeeList(string feetype, string discription, decimal amount, Boolean iswaive, Boolean isVisible, Boolean displayInFooter, Boolean isWaivable = false)
        {
            // Builds one fee line for the billing view; the optional isWaivable flag defaults to
            // false when callers omit it.
            BillingVM.FeeDetailRow fr = new BillingVM.FeeDetailRow();
            fr.FeeCode = feetype;
            // OriginalFeeAmount and FeeAmount both start at the same amount, so the row begins
            // with no adjustment applied.
            fr.OriginalFeeAmount = amount;
            fr.WaiveF = iswaive;
            fr.isWaivable = isWaivable;
            fr.FeeAmount = amount;
            fr.FeeDescription = discription;
            fr.VisibleF = isVisible;
            fr.DisplayInFooter = displayInFooter;
            return fr;
        }
        private AppErrors docHVUT2290Checking(VehicleDetailsVM vehicleDetailsVM, ref AppErrors appErrors)
        {
            // The branches split on the maximum desired weight: under 55000 with the 2290 document
            // outstanding, or 55000 and above for fleet types outside the foreign power, trailer
            // and logo list. That list of fleet types is repeated in the third branch.
            if (vehicleDetailsVM.VehDtlMaxDesiredWeight.ConvertToInt() < 55000
                && vehicleDetailsVM.HVUTForm2290.equalsIgnoreCase(Constants.DocumentStatus.OUTSTANDING))
            {
                // The under-55000 message is raised only for internal users and goes into the
                // controller's errors collection, not into the appErrors argument that is
                // returned.
                if (webContext.IsInternal)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH367));
                }
            }
            else if (vehicleDetailsVM.VehDtlMaxDesiredWeight.ConvertToInt() >= 55000
               && !vehicleDetailsVM.fleetSelected.FltType.equalsIgnoreCaseOr(new[] { Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Annual_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Rental_Trailer_Fleet }))
            {
                DateTime purchaseDate = vehicleDetailsVM.PurchaseDate.ConvertToDateTime();
                DateTime currentDate;
                DateTime currentDateMinus60Days;
                currentDate = DateTime.Now;
                // Reduces "now" to midnight so the 60-day window below counts whole days.
                currentDate = (currentDate.Date).ConvertToDateTime();
                // For example, run at any time on the 61st day of a month-long stretch, this gives
                // the calendar date exactly 60 days earlier, with no time-of-day part.
                currentDateMinus60Days = currentDate.AddDays(-60);
                // Limits the purchase-date test to the listed IRP functions, to RWC or CMB when
                // the vehicle supplement type is AVE or CVF, to the listed supplement types, or to
                // EOD.
                if (webContext.IrpFunction.equalsIgnoreCaseOr(new[] { "AVE", "AAC", "AFL", "XFF", "AXV", "CVF", "CVN" }) ||
                    ((webContext.IrpFunction.equalsIgnoreCaseOr(new[] { "RWC", "CMB" })) && (webContext.VehSupp.equalsIgnoreCaseOr(new[] { "AVE", "CVF" }))) ||
                    (webContext.VehSupp.equalsIgnoreCaseOr(new[] { "AXT", "AVE", "AFT" })) || webContext.IrpFunction.equalsIgnoreCaseOr(new[] { "EOD" }))
                {
                    if (purchaseDate > currentDateMinus60Days && Constants.Is60DaysValidation)
                    {
                    }
                    else
                    {
                    }
                }
            }
            else if (vehicleDetailsVM.fleetSelected.FltType.equalsIgnoreCaseOr(new[] { Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Annual_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Rental_Trailer_Fleet }))
            {
            }

            // Returns the same appErrors that was passed by ref; the method adds nothing to it
            // itself.
            return appErrors;
        }
        #endregion Functions
        #region DeleteVehicleGVWInquiry

        private ActionResult HandleDelVehicleGVW()
        {
            // Fields are filled from the request by TryUpdateModelAsync; calling Wait blocks until
            // binding completes before the button is read.
            var model = new DeleteVehGVWInqVM();
            ActionResult outcome = null;
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.NEXT_BTN:
                        outcome = LoadGVWDeleteVehProceed(model);
                        break;
                    case Buttons.ANOTHERPERSON_BTN:
                        // Clears ModelState before swapping in a fresh model so posted values and
                        // errors do not repopulate the blank search form.
                        ModelState.Clear();
                        model = new DeleteVehGVWInqVM();
                        outcome = LoadGVWDeleteVeh(model);
                        break;
                    case Buttons.QUIT_BTN:
                        outcome = Quit();
                        break;
                    case Buttons.CONTINUE_BTN:
                        // Continue leaves outcome as null, so the action returns no result and the
                        // helper below receives whatever model name it derives from null.
                        break;
                }
            }
            else
            {
                outcome = LoadGVWDeleteVeh(model);
            }
            // Runs for every branch, with the view's model name taken from the chosen result.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(outcome), webContext);
            return outcome;
        }

        /// <summary>
        /// LoadGVWDeleteVeh
        /// </summary>
        public ActionResult LoadGVWDeleteVeh(DeleteVehGVWInqVM model)
        {
            ModelState.Clear();
            // The grid stays hidden until a search has run successfully.
            model.isDisplayGrid = false;
            List<string> requiredFieldsList = new List<string>();
            requiredFieldsList.Add("AccountNo");
            requiredFieldsList.Add("ExpirationYear");
            requiredFieldsList.Add("FleetNo");
            // Marks account, expiration year and fleet as required on the form; other search
            // fields stay optional.
            model.setRequiredProps(requiredFieldsList);
            return View("DeleteVehicleGVWInquiry", model);
        }

        /// <summary>
        /// LoadGVWDeleteVehProceed
        /// </summary>
        public ActionResult LoadGVWDeleteVehProceed(DeleteVehGVWInqVM model)
        {
            // Clearing first leaves ModelState with no entries, so the IsValid check that follows
            // is true and the query always runs.
            ModelState.Clear();
            if (ModelState.IsValid)
            {
                var appErrors = new AppErrors();
                SessionContext sessionContext = webContext.ToSessionContext();
                // External users must first pass a service-provider check on account, fleet and
                // expiration year. Missing values are sent as 0, and any error stops here with the
                // grid hidden.
                if (!webContext.IsInternal)
                {
                    appErrors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNo.HasValue ? Convert.ToInt32(model.AccountNo) : 0, model.FleetNo != null ? Convert.ToInt16(model.FleetNo) : (Int16)0, model.ExpirationYear != null ? Convert.ToInt16(model.ExpirationYear) : (Int16)0, sessionContext);
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        model.isDisplayGrid = false;
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        return View(ControllerConstants.DisplayPage.DELETE_VEH_GVW.ToString(), model);
                    }
                    model.isDisplayGrid = true;
                }

                var iTotalRecordsCount = -1;
                string sortCol = string.Empty;
                var sortColumnIndex = ((string)Request.Form["iSortCol_0"]).ConvertToInt();
                var sortDirection = Request.Form["sSortDir_0"]; // asc or desc
                // The initial load always sorts by VIN; the posted sort column index and direction
                // fields are read but not used for the column.
                sortCol = "VIN_ID";
                SortDirection sortDirect;
                // A missing direction counts as ascending; any value other than "asc" gives
                // descending.
                if (sortDirection == "asc" || string.IsNullOrEmpty(sortDirection))
                {
                    sortDirect = SortDirection.ASC;
                }
                else
                {
                    sortDirect = SortDirection.DESC;
                }
                // The first load fetches page 1 with the configured block size, and the grid
                // requests later pages itself.
                var currentPage = 1;
                var blockSize = Constants.UtilSettings.BlockSize.ConvertToInt();

                // A missing supplement number is sent as -1, which the grid method also uses for
                // an empty field.
                Int16 SuppNo = model.SupplementNo != null ? Convert.ToInt16(model.SupplementNo) : (Int16)(-1);

                DataSet dsDeleteVehGVWInq = new DataSet();
                
                // AccountNo.Value and the Convert calls assume the account, fleet, year and month
                // were supplied; the total count is returned through the ref argument.
                dsDeleteVehGVWInq = _iVehicleQueryService.getGvwDeleteVehInq(model.AccountNo.Value, Convert.ToInt16(model.FleetNo),
                    Convert.ToInt16(model.ExpirationYear), Convert.ToInt16(model.ExpirationMonth), SuppNo,
                    model.VIN, model.UnitNo, model.PlateNo,
                    currentPage, sortCol, sortDirect, blockSize, ref iTotalRecordsCount);

                // Returning more rows than the ad-hoc row limit adds error GEN1119 instead of
                // showing the grid.
                if (dsDeleteVehGVWInq != null && dsDeleteVehGVWInq.Tables[0].Rows.Count > Constants.IrpSettings.AdHocMaxRows.ConvertToInt())
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1119)));
                }
                // Either errors or messages hide the grid and are copied into ModelState for
                // display.
                if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    model.isDisplayGrid = false;
                }
                else
                {
                    model.isDisplayGrid = true;
                }
            }

            return View("DeleteVehicleGVWInquiry", model);
        }

        /// <summary>
        ///  getDeleteVehicleGVWInqGrid
        /// </summary>
        public ActionResult getDeleteVehicleGVWInqGrid(JQueryDataTableParamModel param)
        {
            var totalRecordsCount = -1;

            // Each numeric filter left blank becomes -1, and each text filter left blank becomes
            // an empty string, before the query runs.
            int accountNumber = (this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : ((string)Request.Form["AccountNo"]).ConvertToInt());
            Int16 FleetNbr = (this.Request.Form["FleetNo"].ToString().Trim() == string.Empty ? (Int16)(-1) : ((string)Request.Form["FleetNo"]).ConvertToShort());
            Int16 FleetExpYear = (this.Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? (Int16)(-1) : ((string)Request.Form["FleetExpYear"]).ConvertToShort());
            Int16 FleetExpMonth = (this.Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? (Int16)(-1) : ((string)Request.Form["FleetExpMonth"]).ConvertToShort());
            Int16 SupNo = (this.Request.Form["SupplementNo"].ToString().Trim() == string.Empty ? (Int16)(-1) : ((string)Request.Form["SupplementNo"]).ConvertToShort());

            string VIN = (this.Request.Form["VIN"].ToString().Trim() == string.Empty ? "" : Request.Form["VIN"].ToString());
            string UnitNo = (this.Request.Form["UnitNo"].ToString().Trim() == string.Empty ? "" : Request.Form["UnitNo"].ToString());
            string PlateNo = (this.Request.Form["PlateNo"].ToString().Trim() == string.Empty ? "" : Request.Form["PlateNo"].ToString());

            SortDirection sortDirect = SortDirection.DESC;
            string sortCol = string.Empty;
            // Column names in the order the grid columns appear; the helper maps the requested
            // column index and direction onto this list.
            string[] sortColList = {"ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "SUP_NBR", "VIN_ID", 
                                    "UNIT_NBR", "PLATE_NBR", "LAST_UPD_TS", "CON_INVOICE_NBR",
                                    "CRDT_TYPE_IND", "CON_CRDT_M", "ORIG_CRDT_M", "CRDT_STATUS_IND"};
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortColList, out sortCol, out sortDirect);

            if (StringUtil.isBlank(sortCol))
            {
                // Falls back to account number when the helper yields no sort column.
                sortCol = "ACCOUNT_NBR";
            }
            var sortColumnIndex = ((string)Request.Form["iSortCol_0"]).ConvertToInt();
            var sortDirection = Request.Form["sSortDir_0"]; // asc or desc

            // Converts the data table's row offset to a 1-based page. For example, with a block
            // size of 25, a start offset of 50 gives 50 / 25 + 1 = 3.
            var currentPage = param.iDisplayStart / Constants.UtilSettings.BlockSize + 1;
            var blockSize = Constants.UtilSettings.BlockSize.ConvertToInt();

            DataSet dsDeleteVehGVWInq = new DataSet();
            dsDeleteVehGVWInq = _iVehicleQueryService.getGvwDeleteVehInq(accountNumber, FleetNbr,
                    FleetExpYear, FleetExpMonth, SupNo,
                    VIN, UnitNo, PlateNo,
                    currentPage, sortCol, sortDirect, blockSize, ref totalRecordsCount);

            // Each row becomes a string array in the grid's column order. Fleet and supplement
            // numbers are padded to three digits, so 7 becomes "007", and the month is padded to
            // two digits before "/" and the year.
            var result = (from x in dsDeleteVehGVWInq.Tables[0].AsEnumerable()
                          select new string[]
                          {
                              x.Field<Object>("ACCOUNT_NBR").ToString(),
                              x.Field<Object>("FL_NBR") != null? x.Field<Object>("FL_NBR").ToString().PadLeft(3, '0') : string.Empty,
                              x.Field<Object>("FL_EXP_MM") !=null && x.Field<Object>("FL_EXP_CCYY") != null? x.Field<Object>("FL_EXP_MM").ToString().PadLeft(2, '0') + '/' + x.Field<Object>("FL_EXP_CCYY").ToString() : string.Empty,
                              x.Field<Object>("SUP_NBR") != null? x.Field<Object>("SUP_NBR").ToString().PadLeft(3, '0') : string.Empty,
                              Convert.ToString(x.Field<Object>("VIN_ID")),
                              Convert.ToString(x.Field<Object>("UNIT_NBR")),
                              Convert.ToString(x.Field<Object>("PLATE_NBR")),
                              Utility.Standard.Util.StringUtil.DateTimeToString((Utility.Standard.Util.StringUtil.ConvertToDateTime(x.Field<Object>("LAST_UPD_TS")))),
                              Convert.ToString(x.Field<Object>("CON_INVOICE_NBR")),
                              Convert.ToString(x.Field<Object>("CRDT_TYPE_IND")),
                              Convert.ToString(x.Field<Object>("CON_CRDT_M")),
                              x.Field<Object>("ORIG_CRDT_M").ToString(),                             
                              _iCodeTableQueryService.getCodeTableDesc("ESCSTAT",
                              x.Field<Object>("CRDT_STATUS_IND").ToString(), webContext.UserLanguagePref)
                          });
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecordsCount,
                iTotalDisplayRecords = totalRecordsCount,
                aaData = result,
                isWarningDisplay = totalRecordsCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });
        }
        #endregion Delete Vehicle GVW Inquiry

        #region Alerts
        public void fillInsertAlertDto(RegistrantDto registrantDto, string vin)
        {
            // Builds a warning-level VEH_STATUS alert for the mobile channel, with every delivery
            // status starting as PEND, and inserts it.
            AlertDto alertDto = new AlertDto();
            alertDto.AppType = "IRP";
            alertDto.AlertType = "VEH_STATUS";
            alertDto.AlertLevel = "WAR";
            alertDto.EmailStatus = "PEND";
            alertDto.TextStatus = "PEND";
            alertDto.MobileStatus = "PEND";
            alertDto.ModuleId = "VEH";
            // A registrant status of SUS reports the vehicle as suspended, using the "S" entry of
            // the status list; any other status uses the "A" entry.
            if (StringUtil.equalsIgnoreCase(registrantDto.getRegSttsCd(), "SUS"))
            {
                string status = Constants.VehicleStatusList.Where(x => x.Key == "S").Select(x => x.Value).FirstOrDefault();
                // The IRPALT006 message is filled with the app type, the VIN and the status label.
                // The same three values are formatted into each language's version for
                // ContentMultiLang.
                alertDto.Content = string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPALT006, false, true), alertDto.AppType, vin, status);
                alertDto.ContentMultiLang = Constants.UtilSettings.GetMultiLanguageErrorMessages(Constants.ErrorMessages.IRPALT006, false, true).Select(x => new MAlertMessageDto
                {
                    LANGUAGE_PREFERENCE = x.LANGUAGE_PREFERENCE,
                    MESSAGE = string.Format(x.MESSAGE, alertDto.AppType, vin, status)
                }).ToList();
            }
            else
            {
                string status = Constants.VehicleStatusList.Where(x => x.Key == "A").Select(x => x.Value).FirstOrDefault();
                alertDto.Content = string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPALT006, false, true), alertDto.AppType, vin, status);
                alertDto.ContentMultiLang = Constants.UtilSettings.GetMultiLanguageErrorMessages(Constants.ErrorMessages.IRPALT006, false, true).Select(x => new MAlertMessageDto
                {
                    LANGUAGE_PREFERENCE = x.LANGUAGE_PREFERENCE,
                    MESSAGE = string.Format(x.MESSAGE, alertDto.AppType, vin, status)
                }).ToList();
            }
            alertDto.CommunicationType = "MBL";
            alertDto.AccountNbr = registrantDto.AccountNo;
            // The fleet expiration is turned into the first day of its expiry month for the
            // program transaction area key.
            DateTime expiryDate = new DateTime((int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, 1);
            alertDto.ProgrameTxnArea = Constants.AppUtil.GetProgramTxnArea(alertDto.AppType, alertDto.AlertType, alertDto.AccountNbr, registrantDto.FleetNo ,expiryDate , registrantDto.SupNo,registrantDto.VehicleID,registrantDto.RegID, vin);
            alertDto.EmailFailureMessage = string.Empty;
            alertDto.TextFailureMessage = string.Empty;
            alertDto.MobileFailureMessage = string.Empty;
            alertDto.CreateTs = DateTime.Now;
            alertDto.CreateUserid = webContext.UserId;
            alertDto.LastUpdTs = DateTime.Now;
            alertDto.LastUpdUserid = webContext.UserId;
            alertDto.WorkstationId = webContext.WorkstationId;
            alertDto.OfficeId = webContext.OfficeId;
            _iAlertCommandService.insertAlertDto(alertDto);
        }
        #endregion Alerts
        public AppErrors validatePlateNbr(string bodytype, string plateNbr)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.isNotBlank(plateNbr))
            {
                // The digit count depends on plate length: more than six characters requires five
                // digits, otherwise four. For example, "1234PA" has six characters and needs four
                // digits, while "12345PA" has seven and needs five.
                int zeroLength = plateNbr.Length > 6 ? 5 : 4;
                // Trailer plates must be digits followed by the P class and one letter, or the P
                // class and one letter followed by the digits. The BS branch does the same with
                // the B class, and any other body type uses two letters before or after the
                // digits.
                if (bodytype.ToUpper().Equals("TR"))
                {
                    if (!Regex.IsMatch(plateNbr, "^(([0-9]{" + zeroLength + "}[P,p][A-Za-z]{1})|([P,p][A-Za-z]{1}[0-9]{" + zeroLength + "}))$"))
                    {
                        // Every pattern failure adds IRPVEH118 with the existing-plate label; a
                        // blank plate number adds nothing.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH118, new string[] { AppResources.lblExistingPlate }));
                    }
                }
                else if (bodytype.ToUpper().Equals("BS"))
                {
                    if (!Regex.IsMatch(plateNbr, "^(([0-9]{" + zeroLength + "}[B,b][A-Za-z]{1})|([B,b][A-Za-z]{1}[0-9]{" + zeroLength + "}))$"))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH118, new string[] { AppResources.lblExistingPlate }));
                    }
                }    
                else
                {
                    if (!Regex.IsMatch(plateNbr, "^(([0-9]{" + zeroLength + "}[A-Za-z]{2})|([A-Za-z]{2}[0-9]{" + zeroLength + "}))$"))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH118, new string[] { AppResources.lblExistingPlate }));
                    }
                }
            }

            return appErrors;
        }
        /// <summary>
        /// This method checks the vanity plates for replace tag page
        /// </summary>
        public AppErrors validateVanityPlates(ReplaceTagVM model, List<ReplaceTagVM.ReplaceTagGridRowVM> ReplaceTagVMList)
        {
            AppErrors appErrors = new AppErrors();
            List<string> vins = new List<string>();
            // Only rows with a vanity plate entered are checked; each failing row adds its VIN to
            // the list reported at the end.
            foreach (ReplaceTagVM.ReplaceTagGridRowVM gridRow in ReplaceTagVMList)
            {
                if (StringUtil.isNotBlank(gridRow.VanityPlateNbr))
                {
                    // Finds the supplement with the highest supplement number for this vehicle in
                    // the selected fleet and expiration, then loads the vehicle to get its body
                    // style and VIN.
                    VehicleSupplementDto vehSuppDto = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(model.AccountNo.ConvertToInt(), model.FleetNo.ConvertToShort(), model.FltExpYear.ConvertToShort(), model.FltExpMonth.ConvertToShort(), gridRow.VehId);
                    VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehSuppDto.VehID);
                    string plateType = string.Empty;

                    #region Getting plate type for WY
                    // For base jurisdiction WY the plate type follows body style: trailer body
                    // types, then ST for allocated trailers, else power unit.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, Constants.TrailerFleetBodyTypes.ToArray()))
                        {
                            plateType = Constants.PlateType.TRAILER;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, new string[] { "ST" }))
                        {
                            plateType = Constants.PlateType.ALLOCATED_TRAILER;
                        }
                        else
                        {
                            plateType = Constants.PlateType.POWERUNIT;
                        }
                    }
                    #endregion Getting plate type for WY

                    #region UAT Setups
                    // In demo mode or for the listed jurisdictions this block overrides any type
                    // set above. DC and CT use IRP plates; the others use single plates for TR and
                    // double plates otherwise.
                    if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "ID", "DC", "CT", "AB", "BC" }))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "DC", "CT" }))
                        {
                            plateType = Constants.PlateType.IRP_PLATES;
                        }
                        else
                        {
                            if (StringUtil.equalsIgnoreCase(vehicleDto.BodyStyleInd, "TR"))
                            {
                                plateType = Constants.PlateType.SINGLE_PLATES;
                            }
                            else
                            {
                                plateType = Constants.PlateType.DOUBLE_PLATES;
                            }

                        }
                    }
                    #endregion UAT Setups
                    string vanityPlateNbr = gridRow.VanityPlateNbr;
                    // The inventory record for the IRP plate type supplies the prefix and suffix
                    // patterns and the end range. When no record is found, the VIN is flagged.
                    CdInventoryDto cdInventoryDto = _iCodeTableQueryService.getCdInventoryDto(Constants.AppTypes.IRP, plateType);
                    if (cdInventoryDto != null)
                    {
                        // checking for prefix regex and not for suffix regex
                        if (StringUtil.isNotBlank(cdInventoryDto.PrefixRegex) && StringUtil.isBlank(cdInventoryDto.SuffixRegex) && vanityPlateNbr.Length <= (cdInventoryDto.EndRange.Length + cdInventoryDto.SuffixRegex.Length + cdInventoryDto.PrefixRegex.Length))
                        {
                            // In the pattern, "@" stands for one uppercase letter and "#" for one
                            // digit. A prefix of "@@" becomes "[A-Z][A-Z]" and is matched against
                            // the first two characters of the uppercased plate.
                            string prefix = cdInventoryDto.PrefixRegex.Replace("@", "[A-Z]").Replace("#", "[0-9]");
                            string fieldPrefix = StringUtil.substring((vanityPlateNbr.ToUpper()), 0, cdInventoryDto.PrefixRegex.Length);
                            if (!Regex.IsMatch(fieldPrefix, prefix))
                            {
                                vins.Add(vehicleDto.VIN);
                            }
                        } // checking for suffix regex and not for prefix regex
                        else if (StringUtil.isNotBlank(cdInventoryDto.SuffixRegex) && StringUtil.isBlank(cdInventoryDto.PrefixRegex) && vanityPlateNbr.Length <= (cdInventoryDto.EndRange.Length + cdInventoryDto.SuffixRegex.Length + cdInventoryDto.PrefixRegex.Length))
                        {

                            string suffix = cdInventoryDto.SuffixRegex.Replace("@", "[A-Z]").Replace("#", "[0-9]");
                            // Takes as many trailing characters as the suffix pattern has,
                            // starting at 0 when the plate is shorter.
                            string fieldSuffix = vanityPlateNbr.ToUpper().Substring(Math.Max(0, vanityPlateNbr.Length - cdInventoryDto.SuffixRegex.Length));
                            if (!Regex.IsMatch(fieldSuffix, suffix))
                            {
                                vins.Add(vehicleDto.VIN);
                            }
                        } // checking for both prefix and suffix regex
                        else if (StringUtil.isNotBlank(cdInventoryDto.PrefixRegex) && StringUtil.isNotBlank(cdInventoryDto.SuffixRegex) && vanityPlateNbr.Length <= (cdInventoryDto.EndRange.Length + cdInventoryDto.SuffixRegex.Length + cdInventoryDto.PrefixRegex.Length))
                        {
                            string prefix = cdInventoryDto.PrefixRegex.Replace("@", "[A-Z]").Replace("#", "[0-9]");
                            string fieldPrefix = StringUtil.substring((vanityPlateNbr.ToUpper()), 0, cdInventoryDto.PrefixRegex.Length);
                            if (!Regex.IsMatch(fieldPrefix, prefix))
                            {
                                vins.Add(vehicleDto.VIN);
                            }
                            string suffix = cdInventoryDto.SuffixRegex.Replace("@", "[A-Z]").Replace("#", "[0-9]");
                            string fieldSuffix = vanityPlateNbr.ToUpper().Substring(Math.Max(0, vanityPlateNbr.Length - cdInventoryDto.SuffixRegex.Length));
                            if (!Regex.IsMatch(fieldSuffix, suffix))
                            {
                                vins.Add(vehicleDto.VIN);
                            }
                        }
                        else if (vanityPlateNbr.Length > (cdInventoryDto.EndRange.Length + cdInventoryDto.SuffixRegex.Length + cdInventoryDto.PrefixRegex.Length))
                        {
                            vins.Add(vehicleDto.VIN);
                        }

                    }
                    else
                    {
                        vins.Add(vehicleDto.VIN);
                    }
                }
            }


            // All failing VINs are reported together in one IRPVEH449 message as a comma-separated
            // list, followed by IRPVEH455.
            if (vins.Count > 0)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH449, new[] { AppResources.lblvanityPlate, StringUtil.getCommaSeparatedStringFromList(vins) }));
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH455));
            }

            return appErrors;
        }
    }
}
