/*
 * Drives the cab card reprint screen: it prepares the view's required and disabled fields, runs
 * the fleet vehicle search posted by the form, and answers the data table's paged grid requests as
 * JSON. The search and the grid request follow the same path. For external users they check the
 * service provider first. They then look up the fleet to take its stored expiry month, copy the
 * fleet keys into the web context, and call the same vehicle query service. The search only checks
 * whether any vehicle exists and records that in disableCCGenerate, which the property setup reads
 * to decide the generate button state, while the grid rows themselves come only from
 * FillCabcardGrid.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Utility.Core.Models;
using Utility.Core.Models.ReprintIrp;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using DataTable = System.Data.DataTable;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Core.Interface;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace IRPMvc.Core.Controllers
{
        /// <summary>
        ///  Reprint controller.
        /// </summary>
        public partial class ReprintController : BaseController
        {
            /// <summary>
            /// more dependency injections
            /// </summary>
            // hide parent version, this one is more forgiving/less strict, particularly with enum types
            // properties used for IRENEW-2345
            // reset in set*ForPrefix() methods
            /// <summary>
            /// Set by the search: true when the first page of matches holds at least one vehicle.
            /// While it is false, which is also the field default, the generate cab card button is
            /// added to the disabled list.
            /// </summary>
            #region reprint Cabcard
            /// <summary>
            /// Purpose: This method would set properties for the view during page load.
            /// </summary>
            /// <param name="model"> This parameter stores the input name entered in front end page. </param>
            /// <param name="fleetDto"> This parameter stores the fleet being reprinted. </param>
            private void setPropertiesForReprintCabcard(ReprintcabcardVM model, FleetDto fleetDto = null)
            {
                // Account, fleet number and fleet expiry year are marked required; the supplement
                // number is not, and the search demands it itself only when ReprintAllVehicle is
                // set.
                var requiredProps = new List<string>();
                requiredProps.Add("AccountNo");
                requiredProps.Add("FleetNbr");
                requiredProps.Add("FltExpYear");
                model.setRequiredProps(requiredProps);
                var disabledProps = new List<string>();

                // Plate Fleet only (3/27/17)
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC") || (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.FltType, CMVFleetTypes.Permanent_Trailer_Fleet)))
                {
                    // The new decal option is disabled when the base jurisdiction setting equals
                    // "DC" ignoring case, or when a fleet was supplied whose type is the permanent
                    // trailer fleet type; with a null fleetDto only the jurisdiction test can
                    // apply.
                    disabledProps.Add(CelticGenericHtmlHelper.cIdForController(_ReprintcabcardVMHelper, m => m.IssueNewDecal).ToString());
                }

                // The field is read at call time, so calling this after the search has set it
                // makes the button reflect that search's result.
                if (!disableCCGenerate)
                {
                    disabledProps.Add(buttonPrefix + Buttons.Generatecabcard.ToString());
                }


                model.setDisableProp(disabledProps);
            }
            /// <summary>
            /// Purpose: This method would set properties for the view during page load.
            /// </summary>
            /// <param name="model"> This parameter stores the input name entered in front end page. </param>
            /// <param name="fleetDto"> This parameter stores the fleet being reprinted. </param>
            private void setPageLoadForReprintCabcard(ReprintcabcardVM model, FleetDto fleetDto = null)
            {

                // Binds the electronic delivery drop-down for the reprint page before the field
                // properties are set; only the display page and the model are passed, and every
                // other argument is null.
                bindElecronicDelieveryDdl(ControllerConstants.DisplayPage.Reprint_Ctc_index, null, null, model, null, null, null, null, null);
                setPropertiesForReprintCabcard(model, fleetDto);

            }
            /// <summary>
            /// Purpose: This method would search the fleet's vehicles for reprint Cabcard.
            /// </summary>
            /// <returns> It returns ActionResult. </returns>
        [NonAction]
        private ActionResult RerintCabcard_Search(ReprintcabcardVM model)
            {
            // Stays null unless the search reaches the fleet lookup, so early returns pass a null
            // fleet and the decal rule then rests on the jurisdiction alone.
            FleetDto fleetDto = null;
            if (ModelState.IsValid)
                {
                var providerErrors = new AppErrors();
                SessionContext sessionContext = webContext.ToSessionContext();
                // Only external users go through the service provider check; absent account, fleet
                // or year values are sent as zero here, unlike the -1 used for the vehicle query
                // below.
                if (!webContext.IsInternal)
                {
                    providerErrors = _webUserUtilityIRP.checkForServiceProvider(
                        model.AccountNo.HasValue ? Convert.ToInt32(model.AccountNo) : 0,
                        model.FleetNbr.HasValue ? Convert.ToInt16(model.FleetNbr) : (Int16)0,
                        model.FltExpYear.HasValue ? Convert.ToInt16(model.FltExpYear) : (Int16)0,
                        sessionContext);
                    // Any extracted error stops the search: the grid is hidden, the errors are
                    // copied into ModelState, and the view is returned with no fleet.
                    if (Constants.AppUtil.extractErrors(providerErrors) != null)
                    {
                        model.isDisplayCabCardGrid = false;

                        _CoreUtil.setModelErrors(providerErrors, ModelState);

                        return returnReprintCabcard(model, fleetDto);
                    }
                    model.isDisplayCabCardGrid = true;
                }

                // Clearing ModelState discards the earlier binding and validation results, so from
                // here on only the errors added below decide whether the query runs.
                ModelState.Clear();
                    model.reprintcabcardVM = null;
                    if (model.ReprintAllVehicle == true)
                    {
                        // Reprinting all vehicles needs a supplement number; without one a GEN1226
                        // message naming the supplement number label is added to appErrors.
                        if (model.SupNbr == null)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1226, AppResources.lblSupplementNo));
                        }

                    }
                    // appErrors is not local to this method, so whatever it already holds is
                    // copied into ModelState as well and blocks the query.
                    if (Constants.AppUtil.extractString(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }

                    if (ModelState.IsValid)
                    {
                        int AccountNo1 = -1;
                        Int16 FleetNo1 = -1;
                        Int16 FleetExpYear1 = -1;
                        Int16 SupNo1 = -1;
                        Int16 FleetExpMonth1 = -1;
                        string strVin_Nbr = null;
                        string strPlate_Nbr = null;
                        string strUnit_Nbr = null;
                        Int32 TotalCountvehicleinfo = 0;
                        ArrayList Resultarray = new ArrayList();

                        // Missing numeric inputs become -1 and blank text inputs become an empty
                        // string, the same encoding FillCabcardGrid uses for blank form fields, so
                        // both send matching arguments to the vehicle query.
                        AccountNo1 = !model.AccountNo.HasValue ? -1 : Convert.ToInt32(model.AccountNo);
                        FleetNo1 = !model.FleetNbr.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
                        FleetExpYear1 = !model.FltExpYear.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear);
                        SupNo1 = !model.SupNbr.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNbr);
                        FleetExpMonth1 = !model.FltExpMM.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMM);
                        strVin_Nbr = (model.VIN == null || model.VIN.Trim() == "") ? "" : Convert.ToString(model.VIN.Trim());
                        strPlate_Nbr = (model.PlateNbr == null || model.PlateNbr.Trim() == "") ? "" : Convert.ToString(model.PlateNbr.Trim());
                        strUnit_Nbr = (model.UnitNbr == null || model.UnitNbr == "") ? "" : Convert.ToString(model.UnitNbr.Trim());
                        // The month passed may be -1; when the fleet is found, its stored expiry
                        // month replaces it, so the session and the vehicle query use that month.
                        // With no fleet, the -1 is kept.
                        fleetDto = _iFleetQueryService.getFleet(AccountNo1, FleetNo1, FleetExpYear1, FleetExpMonth1);
                        if (fleetDto != null) FleetExpMonth1 = fleetDto.getFltExpMonth();
                        // The search always sorts by unit number ascending, whereas the grid falls
                        // back to supplement number when the table sends no usable sort column.
                        string sortExpress = "UNIT_NBR";
                        SortDirection sortDirection = SortDirection.Ascending;
                        //Start- Changed the sort expression to UNIT_NBR as per Scrum-482
                        //Refresh Session Values
                        webContext.AccountNumber = AccountNo1;
                        webContext.FleetNumber = FleetNo1;
                        webContext.FleetExpCcYy = FleetExpYear1;
                        webContext.FleetExpMm = FleetExpMonth1;
                        webContext.SupplementNbr = SupNo1;
                        
                        // sessionContext was built from webContext before the assignments above,
                        // so only the user id and language are refreshed on it here.
                        sessionContext.setUserId(webContext.UserId);
                        sessionContext.setUserLanguagePref(webContext.UserLanguagePref);
                        // Asks for page 1 with BLOCK_SIZE rows, and the total count comes back
                        // through the ref argument. Internal users pass DateTime.MinValue as the
                        // date and external users today's date.
                        VehicleSelectionDto[] vehicleSelectionDtos = _iVehicleQueryService.fetchvehiclesupplementforreprintCabcard(sortExpress, sortDirection, SupNo1, AccountNo1,
                        FleetNo1, FleetExpYear1, FleetExpMonth1, strPlate_Nbr, strVin_Nbr, strUnit_Nbr, 1,
                         Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref TotalCountvehicleinfo, webContext.IsInternal ? DateTime.MinValue : DateTime.Now.Date);
                        //End
                        if (vehicleSelectionDtos.Length > 0)
                        {
                            // The grid is shown whether or not vehicles were found; only the
                            // generate button state depends on the result being non-empty, and the
                            // rows are not kept here.
                            model.isDisplayCabCardGrid = true;
                            disableCCGenerate = true;
                        }
                        else
                        {
                            model.isDisplayCabCardGrid = true;
                            disableCCGenerate = false;
                        }

                    }

                }

                // Also reached with a null fleet when ModelState was invalid on entry or the
                // supplement check added errors.
                return returnReprintCabcard(model, fleetDto);
            }

            /// <summary>
            /// Purpose: This method would fill the values to cab card grid.
            /// </summary>
            /// <param name="param"> This parameter stores the js Data table param model. </param>
            /// <returns> It returns Json. </returns>
            public ActionResult FillCabcardGrid(JQueryDataTableParamModel param)
            {
                // Filled by the vehicle query through its ref parameter with the total number of
                // matches.
                int iTotalRecords = 0;

                ReprintcabcardVM CancelSearchVM = new ReprintcabcardVM();
                // Each value is read from the posted form rather than from param; a blank or
                // whitespace value becomes -1 for numbers and an empty string for text, and a
                // non-numeric value makes Convert throw a FormatException.
                int AccountNo = this.Request.Form["AccountNo"].ToString().Trim() == String.Empty ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
                short FleetNo = this.Request.Form["FleetNo"].ToString().Trim() == String.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetNo"]);
                short FleetExpYear = this.Request.Form["FleetExpYear"].ToString().Trim() == String.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetExpYear"]);
                short SupNbr = this.Request.Form["SupNbr"].ToString().Trim() == String.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["SupNbr"]);
                short FleetExpMonth = this.Request.Form["FleetExpMonth"].ToString().Trim() == String.Empty ? Convert.ToInt16(-1) : Convert.ToInt16(Request.Form["FleetExpMonth"]);
                string strVinNbr = this.Request.Form["VinNbr"].ToString().Trim() == String.Empty ? "" : Convert.ToString(Request.Form["VinNbr"]).Trim();
                string strPlateNbr = this.Request.Form["plateNbr"].ToString().Trim() == String.Empty ? "" : Convert.ToString(Request.Form["plateNbr"]).Trim();
                string strUnitNbr = this.Request.Form["unitNbr"].ToString().Trim() == String.Empty ? "" : Convert.ToString(Request.Form["unitNbr"]).Trim();

                if (!webContext.IsInternal)
                {
                    SessionContext providerContext = webContext.ToSessionContext();
                    // For external users a failed provider check answers with an empty page that
                    // still echoes sEcho, so the table draws no rows.
                    var providerErrors = _webUserUtilityIRP.checkForServiceProvider(AccountNo, FleetNo, FleetExpYear, providerContext);
                    if (Constants.AppUtil.extractErrors(providerErrors) != null)
                    {
                        return Json(new { sEcho = param.sEcho, iTotalRecords = 0, iTotalDisplayRecords = 0, aaData = new string[0][], tableDisplayType = false });
                    }
                }

                //Start-  changed sortExpress and SortDirection as per Scrum-482
                string sortExpress = string.Empty;
                //Start- Changed the sort expression to UNIT_NBR as per Scrum-482
                SortDirection sortDirection = SortDirection.Ascending;
                string[] columnNames = {
                                              "UNIT_NBR" ,"VIN_ID","PLATE_NBR", "FL_EXP_CCYY", "FL_EXP_MM","SUP_NBR"
                                          };
                // Maps the table's requested sort column onto one of these database column names;
                // when nothing maps, only the expression falls back to SUP_NBR, and the direction
                // stays whatever was returned.
                _CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames, out sortExpress, out sortDirection);
                if(StringUtil.isBlank(sortExpress)) {
                    sortExpress = "SUP_NBR";
                }

                //End

                //2020.11.06 added fleetdto
                FleetDto fleetDto = _iFleetQueryService.getFleet(AccountNo, FleetNo, FleetExpYear, FleetExpMonth);
                // As in the search, a found fleet replaces the posted month, which may be -1, with
                // its stored expiry month.
                if (fleetDto != null) FleetExpMonth = fleetDto.getFltExpMonth();

                //Set Session Values
                webContext.AccountNumber = AccountNo;
                webContext.FleetNumber = FleetNo;
                webContext.FleetExpCcYy = FleetExpYear;
                webContext.FleetExpMm = FleetExpMonth;
                webContext.SupplementNbr = SupNbr;
                // The session context is built after the web context values are set, so isFRPFleet
                // below sees this request's account, fleet, year and month.
                SessionContext sessionContextcabcard = webContext.ToSessionContext();
                sessionContextcabcard.setUserId(webContext.UserId);
                sessionContextcabcard.setUserLanguagePref(webContext.UserLanguagePref);

                bool blnFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(sessionContextcabcard.AccountNumber),
                                                                   sessionContextcabcard.FleetNumber,
                                                                   sessionContextcabcard.FleetExpCcYy,
                                                                   sessionContextcabcard.FleetExpMm);
                sessionContextcabcard.IsFRPFleet = blnFRPFleet;

                // The page number comes from the row offset: with a block size of 25 and
                // iDisplayStart 50, 50 / 25 + 1 requests page 3. Integer division maps an offset
                // of 60 to page 3 as well.
                VehicleSelectionDto[] vehicleSelectionDtos = _iVehicleQueryService.fetchvehiclesupplementforreprintCabcard(sortExpress, sortDirection, SupNbr, AccountNo,
                FleetNo, FleetExpYear, FleetExpMonth, strPlateNbr, strVinNbr, strUnitNbr, param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1,
                Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref iTotalRecords, webContext.IsInternal ? DateTime.MinValue : DateTime.Now.Date);

                CancelSearchVM.isDisplayCabCardGrid = true;

                // Each row is seven strings: a leading "false", then unit, VIN, plate, the expiry
                // as year, slash and two-digit month (month 3 becomes 03), supplement number and
                // supplement type.
                var result = from c in vehicleSelectionDtos
                             select new string[] {
                                        "false",
                                        c.UnitNo.ToString(),
                                        c.Vin.ToString(),
                                        c.PlateNo.ToString(),
                                        (c.FltExpYear.ToString() + " / "+ c.FltExpMonth.ToString("00")).ToString(),
                                        c.SuppNo.ToString(),
                                        c.SuppType.ToString()
                            };
                // Both counts report the same total; tableDisplayType becomes true only when that
                // total exceeds CLIENT_SIDE_MAX_RECORDS.
                return Json(new { sEcho = param.sEcho, iTotalRecords = iTotalRecords, iTotalDisplayRecords = iTotalRecords, aaData = result, tableDisplayType = iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS) });
            }

            #endregion Reprint Cabcard

        }
    }
