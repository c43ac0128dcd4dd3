/*
 * Builds and serves the replace-tag screens of the vehicle controller from the account, fleet and
 * supplement values held in webContext. ReplaceTagDetails assembles the page model along one of
 * three paths: a vehicle list handed over in TempData, a selected view type, or a fresh entry.
 * fillCommonEntryForReplaceTag and CountVehicleForReplaceTag fill the header and vehicle count on
 * each path. loadGridForReplaceTag answers the grid's paging requests with JSON and, for a vehicle
 * search, first locates the matching page through getPageNumberForGivenVehicleDetails and
 * sortForReplaceTag. On the cancel-vehicle screen, the Back button serializes the list into
 * TempData["ReplaceTagVMList"] and redirects, which is the hand-off that ReplaceTagDetails' first
 * path reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Util;

using Utility.Standard;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;

using IRPServiceLayer.Standard.Service;
using IRPServiceLayer.Standard.Service.IQuery;

using IRPUICOutbound.Standard.Service;
using GenServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.Service;
using GenOutbound.Standard.Service.Impl;

using Utility.Standard.Extensions;

using StringUtil = Utility.Standard.Util.StringUtil;
using Constants = Utility.Standard.Util.Constants;
using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using System.CodeDom;
using System.Data;
using Newtonsoft.Json.Linq;
using System.Data.SqlTypes;
using System.Net.Http;
using Microsoft.AspNetCore.Http.Features;
using System.Net.Mail;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;

using Utility.Standard.Dto.IRP;

using Utility.Core.Models.Vehicle;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController 
    {
        #region Replace Tag

        /// <summary>
        /// Loads the fleet and the supplement's vehicles, clears the search fields, and moves
        /// pending session errors and IrpMessage into this request's errors. It then flags an ID
        /// permanent trailer fleet under RST and builds the view on one of three paths. The shared
        /// tail sorts the list and refreshes TransectionId.
        /// </summary>
        [NonAction()]
        private ActionResult ReplaceTagDetails(ReplaceTagVM model)
        {
            ActionResult action = null;

            // fleetDto is used here only for the permanent trailer check, which tests it for null
            // before reading FltType.
            FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            VehicleSupplementDto[] vehicleSupplements = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            // Grid rows built from the supplement's vehicles; the first two paths put them into
            // model.ReplaceTagVMList after their view is created.
            List<ReplaceTagVM.ReplaceTagGridRowVM> replaceTagGridRows = getReplaceTagGridRowsFromVehicleSupplement(vehicleSupplements, model);
            // Blank search criteria, so the page opens with empty Unit, VIN and Plate filters.
            model.UnitNbr = "";
            model.Vin = "";
            model.PlateNbr = "";
            // Errors queued in the session are copied once and then cleared, so they are not shown
            // again on the next request.
            errors.addAppErrors(webContext.AppErrors.Get());
            webContext.AppErrors.Clear();
            //To display error message after redirecting to replace tag from cancel replaced
            if (StringUtil.isNotBlank(webContext.IrpMessage))
            {
                // IrpMessage is consumed and nulled so the message appears only on this one
                // render.
                errors.addAppError(webContext.IrpMessage);
                webContext.IrpMessage = null;
            }
            //Added for ID Permanent Trailer Fleet
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") &&
                StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RST") &&
                fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.FltType, CMVFleetTypes.Permanent_Trailer_Fleet))
            {
                // Besides the IRPSUPP08 warning, this flag makes the shared tail set Sticker to
                // false on every row.
                model.isPermanentTrlFlt = true;
                errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP08));
            }
            else
            {
                model.isPermanentTrlFlt = false;
            }
            // First path: a serialized list in TempData, written by ReplaceTagDetailsInit when
            // Back is pressed on the cancel-vehicle screen.
            if (TempData["ReplaceTagVMList"] != null && StringUtil.isNotBlank(TempData["ReplaceTagVMList"].ToString()))
            {
                // Clearing ModelState makes the view render the values set on model rather than
                // the posted ones.
                this.ModelState.Clear();

                fillCommonEntryForReplaceTag(model);

                model.ReplaceTagVMList = new List<ReplaceTagVM.ReplaceTagGridRowVM>();
                // The list just created is passed as the second argument to DeSerializeObject, and
                // the result replaces it.
                model.ReplaceTagVMList = Utility.Standard.Util.SerializationUtil.DeSerializeObject<List<ReplaceTagVM.ReplaceTagGridRowVM>>(TempData["ReplaceTagVMList"].ToString(), model.ReplaceTagVMList);
                ExistingPlateDropdownList(model);
                ReplaceTagBindDropDownLists(model);
                // A returned list always reopens on page 1 in the Selected view.
                model.CurrentPage = "1";
                model.ViewType = ReplaceTagVM.ViewTypes.Selected;

                // Sets the SupplementType entry of buttonConfig to true, as the third path does
                // when vehicles have been processed.
                buttonConfig[CelticGenericHtmlHelper.cIdForController(this._ReplaceTagVMHelper, m => m.SupplementType).ToString()] = true;

                action = View(DisplayPage.REPLACETAG_VEHICLE_TAB.ToString(), model);

                model.ReplaceTagVMList = replaceTagGridRows;
            }
            else if (TempData["ViewType"] != null && StringUtil.isNotBlank(TempData["ViewType"].ToString()) && StringUtil.equalsIgnoreCase(model.ViewType.ToString(), ReplaceTagVM.ViewTypes.Selected.ToString()))
            {
                this.ModelState.Clear();
                fillCommonEntryForReplaceTag(model);                
                action = ReplaceTagShowVehicleList(model);
                model.ReplaceTagVMList = replaceTagGridRows;
            }
            else
            {
                // Third path: the header and count are filled first, because VehiclesProcessed,
                // set during that call, decides the buttonConfig value below.
                fillCommonEntryForReplaceTag(model);               
                fillReplaceTagVMListForReplaceTagCommonEntry(model);               
                SupplmentTypedDropDownLists(model);
                // Refresh clears SupplementType before SupplementType_SelectedIndexChanged runs,
                // so that handler sees no selection.
                string buttonName = model.form_button_Name.ToString();
                if (buttonName == "Refresh")
                {
                    model.SupplementType = null;
                }
                // For example, three supplement vehicles give true and none gives false;
                // CountVehicleForReplaceTag sets only a length or 0, so one of the two branches
                // always runs.
                if (model.VehiclesProcessed > 0)
                {
                    buttonConfig[CelticGenericHtmlHelper.cIdForController(this._ReplaceTagVMHelper, m => m.SupplementType).ToString()] = true;
                }
                else if (model.VehiclesProcessed == 0)
                {
                    buttonConfig[CelticGenericHtmlHelper.cIdForController(this._ReplaceTagVMHelper, m => m.SupplementType).ToString()] = false;
                }
                SupplementType_SelectedIndexChanged(model);
                fillDocumentDDl(model);
                // Document fields start from fixed defaults: scan flag "N", and police report,
                // original ownership and Srlv6 all OUTSTANDING.
                model.scanDocumentNowOrLater = "N";
                model.PoliceReport = Constants.DocumentStatus.OUTSTANDING;
                model.OriginalOwnerShip = Constants.DocumentStatus.OUTSTANDING;
                model.Srlv6 = Constants.DocumentStatus.OUTSTANDING;
                action = View(DisplayPage.REPLACETAG_VEHICLE_TAB.ToString(), model);

                
                }
            //Execute Here Also
            if (model.ReplaceTagVMList != null)
            {
                model.ReplaceTagVMList = model.ReplaceTagVMList.OrderBy(a => a.UnitNbr).ToList();
                if (model.isPermanentTrlFlt && model.ReplaceTagVMList.Count > 0)
                {                    
                    model.ReplaceTagVMList.ForEach(a => a.Sticker = false);
                }
            }
            SetErrors(errors);
            // TransectionId is refreshed from the transaction log for the session on every path.
            webContext.TransectionId = _iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr);
            return action;
        }

        /// <summary>
        /// Loads the DOCSTAT code table in the user's language as select items for the document
        /// status dropdowns.
        /// </summary>
        private void fillDocumentDDl(ReplaceTagVM replaceTagVM)
        {
            var codeTableQuery = _iCodeTableQueryService;
            replaceTagVM.CdTblDocumentStatus = Constants.AppUtil.getSelectListItemsWithCode(codeTableQuery.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref), false, "").ToSelectListItems(); ;
        }

        /// <summary>
        /// To Fill ReplaceTagVMList for Replace Tag Common Entry
        /// Check whether ReplaceTagVMList is empty or not
        /// </summary>
        [NonAction()]
        private void fillReplaceTagVMListForReplaceTagCommonEntry(ReplaceTagVM model)
        {
            // Any view type other than UnSelected marks every existing row selected; a null list
            // is skipped by ?.. UnSelected drops the list and returns to page 1. The model always
            // leaves as UnSelected, so a second call clears the list.
            if (model.ViewType != ReplaceTagVM.ViewTypes.UnSelected)
            {
                model.ReplaceTagVMList?.ForEach(a => a.SelectFlag = true);
            }
            else
            {
                model.ReplaceTagVMList = null;
                model.CurrentPage = "1";
            }
            model.ViewType = ReplaceTagVM.ViewTypes.UnSelected;
        }

        [NonAction()]
        private void fillCommonEntryForReplaceTag(ReplaceTagVM model)
        {
            // Convert.ToInt16 throws on non-numeric values or values outside the short range.
            int account = Convert.ToInt32(webContext.AccountNumber); 
            Int16 fleetNbr = Convert.ToInt16(webContext.FleetNumber);
            Int16 cc = Convert.ToInt16(webContext.FleetExpCcYy);
            Int16 mm = Convert.ToInt16(webContext.FleetExpMm);
            Int16 suppNbr = Convert.ToInt16(webContext.SupplementNbr);
            FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);    
            model.AccountNo = account.ToString();
            // Header numbers are zero-padded: fleet 7 gives "007", month 3 gives "03", and
            // supplement 12 gives "012".
            model.FleetNo = fleetNbr.ToString("000");
            model.RegistrantName = webContext.RegistrantName.Trim();
            model.DbaName = webContext.DbaName;
            // A non-blank header description wins over SupplementDesc; either one is uppercased.
            model.SupplementDesc = StringUtil.trimToEmpty(webContext.SupplementDescHeader) == "" ? webContext.SupplementDesc.ToUpper() : webContext.SupplementDescHeader.ToUpper();
            model.FltExpMonth = mm.ToString("00");
            model.FltExpYear = cc.ToString();
            model.FltExpMonthYear = mm.ToString("00") + "/" + cc.ToString();
            model.SupplementNo = suppNbr.ToString("000");
            // A positive USDOT becomes nine digits, for example 1234 gives "000001234"; zero or
            // less gives an empty string.
            model.UsdotNbr = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString().PadLeft(9, '0') : "";
            // Intrastate CMV fleets read the FLTTYPEI table and all others read FLTTYPE; the
            // FltType description is uppercased.
            model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen
                    ((StringUtil.equalsIgnoreCase(CMV_FLEET_TYPES.INTRASTATE, fleetDto.CMVFleetType)) ? "FLTTYPEI" : "FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref).ToUpper();
            model.UsdotNbr = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString("000000000") : "";
            model.Tin = fleetDto.TinNbr;
            // SupplementEffDate is set only when the supplement is found; otherwise it keeps its
            // existing value.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm), StringUtil.ConvertToShort(webContext.SupplementNbr));
            if (supplementDto != null)
                model.SupplementEffDate = supplementDto.SuppEffDate;
            // The count comes last, so VehiclesProcessed always reflects the current supplement.
            CountVehicleForReplaceTag(model);
        }

        [NonAction()]
        private void CountVehicleForReplaceTag(ReplaceTagVM model)
        {
            // With no vehicles, the count is 0 and both program names are set to REPLACETAGVEHICLE
            // before _tabAction computes and applies the next tab location.
            VehicleSupplementDto[] vehicleSupplements = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            if (vehicleSupplements.Length > 0)
            {
                model.VehiclesProcessed = vehicleSupplements.Length;
            }
            else
            {
                // Show empty page if no vehicles are returned
                model.VehiclesProcessed = 0;
                webContext.FromProgram = "REPLACETAGVEHICLE";
                webContext.ToProgram = "REPLACETAGVEHICLE";
                TabAction tabAction = _tabAction;
                tabAction.GetNextLocation(webContext, "REPLACETAGVEHICLE");
                tabAction.setTabAction(webContext);
            }
        }

        /// <summary>
        /// Answers grid paging requests. The page number is StartRecordNo / BLOCK_SIZE + 1 in
        /// integer division; for example, a start of 40 with a block of 20 gives page 3.
        /// </summary>
        public ActionResult loadGridForReplaceTag(JQueryDataTableParamModel param)
        {
            ////1 Skip the records on paging 
            List<VehicleSuppSearchDto> vehicles = new List<VehicleSuppSearchDto>();
            int currentPage = StringUtil.ConvertToInt(this.Request.Form["StartRecordNo"].ToString()) / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1; // 1 2 3
            // Stays -1, with an empty list, when the IRP function is not RCC, RTG or RST.
            int totalVehiclesOnServer = -1;
            string unitNbr = StringUtil.isBlank(this.Request.Form["UnitNo"].ToString()) ? string.Empty : StringUtil.trim(this.Request.Form["UnitNo"].ToString());
            string vinId = StringUtil.isBlank(this.Request.Form["VIN"].ToString()) ? string.Empty : StringUtil.trim(this.Request.Form["VIN"].ToString());
            string plateNbr = StringUtil.isBlank(this.Request.Form["PlateNo"].ToString()) ? string.Empty : StringUtil.trim(this.Request.Form["PlateNo"].ToString());
            ReplaceTagVM.ViewTypes viewType = ReplaceTagVM.ViewTypes.UnSelected; Enum.TryParse(StringUtil.isBlank(this.Request.Form["ViewType"].ToString()) ? string.Empty : StringUtil.trim(this.Request.Form["ViewType"].ToString()), out viewType);
            bool isReplaceTag = false;
            Utility.Standard.Util.SessionContext sessionCtx = webContext.ToSessionContext();
            Utility.Core.Util.Buttons button = Buttons.Empty;
            // When parsing fails, Enum.TryParse sets button to the enum's zero value rather than
            // keeping Buttons.Empty.
            Enum.TryParse<Buttons>(StringUtil.isBlank(this.Request.Form["Button"].ToString()) ? string.Empty : StringUtil.trim(this.Request.Form["Button"].ToString()), out button);
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RCC", "RTG", "RST"))
            {
                // A vehicle search moves to the page holding the match. If the lookup reports
                // errors, the page computed from StartRecordNo is restored, even if the ref
                // argument already changed it.
                if (button == Buttons.SearchVehicle)
                {
                    int currentPageOld = currentPage;
                    var appErrs = Constants.AppUtil.extractErrors(getPageNumberForGivenVehicleDetails(param, unitNbr, vinId, plateNbr, ref currentPage));
                    if (appErrs != null)
                    {
                        currentPage = currentPageOld;
                    }
                }

                string sortingText = string.Empty;
                Utility.Standard.Vo.Enterprise.SortDirection sortingDirection = Utility.Standard.Vo.Enterprise.SortDirection.DESC;
                string[] sColumnHeaderNames = { "UNIT_NBR", "VIN_ID", "PLATE_NBR" };
                // The sort column and direction come from the request; a blank column falls back
                // to UNIT_NBR.
                _CoreUtil.getSortExpressionsForDataTable(Request, param, sColumnHeaderNames, out sortingText, out sortingDirection);
                if (StringUtil.isBlank(sortingText))
                {
                    sortingText = "UNIT_NBR";
                }

                // Always true here, since the enclosing condition already matched these three
                // functions.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RCC", "RTG", "RST"))
                {
                    isReplaceTag = true;
                }
                // Fetches one block of vehicles for the page; the server-side total comes back
                // through the ref argument.
                vehicles = _iSupplementQueryService.getActiveVehicleDuplicateplate(sortingText, sortingDirection, webContext.SupplementNbr, Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, Convert.ToInt32(currentPage), Constants.UtilSettings.BlockSize, ref totalVehiclesOnServer, isReplaceTag, sessionCtx.IrpFunction);
                // Filters only the block just fetched, using the first non-blank of unit, VIN or
                // plate, in that order. Each is an exact match after uppercasing the input, so
                // "a1" matches UnitNo "A1". Paging is then reset to page 1 and the total to the
                // match count.
                if ((StringUtil.isNotBlank(unitNbr) || StringUtil.isNotBlank(vinId)) || StringUtil.isNotBlank(plateNbr))
                {
                    if (StringUtil.isNotBlank(unitNbr))
                    {
                        vehicles = vehicles.Where(a => a.UnitNo == unitNbr.ToUpper()).ToList();
                    }
                    else if (StringUtil.isNotBlank(vinId))
                    {
                        vehicles = vehicles.Where(a => a.VinId == vinId.ToUpper()).ToList();
                    }
                    else if (StringUtil.isNotBlank(plateNbr))
                    {
                        vehicles = vehicles.Where(a => a.PlateNo == plateNbr.ToUpper()).ToList();
                    }
                    currentPage = 1;
                    totalVehiclesOnServer = vehicles.Count;
                }

            }
            // The first column is the unchecked selection box. Spaces in unit numbers become
            // &nbsp; so the grid does not collapse them.
            var veh = vehicles.Select(t => new string[] { "false", t.UnitNo.ToString().Replace(" ", "&nbsp;"), t.VinId.ToString(), t.PlateNo.ToString(), t.SuppNo.ToString() });

            // Both totals carry the same value. The warning flag is set when the total exceeds
            // CLIENT_SIDE_MAX_RECORDS, and currentPage tells the client which page was chosen.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalVehiclesOnServer,
                iTotalDisplayRecords = totalVehiclesOnServer,
                aaData = veh,
                bDisplayTheClientSideWarning = (totalVehiclesOnServer > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                currentPage = currentPage
            });
        }

        /// <summary>
        /// Reads iSortCol_0 and sSortDir_0 from the form. Index 0 keeps the caller's sortingText,
        /// which becomes UNIT_NBR when blank. Any other index takes that entry of the
        /// comma-separated sColumns; for example, "SEL,UNIT_NBR,VIN_ID" with index 2 gives
        /// "VIN_ID". A null param gives UNIT_NBR.
        /// </summary>
        [NonAction()]
        private Utility.Standard.Vo.Enterprise.SortDirection sortForReplaceTag(JQueryDataTableParamModel param, ref string sortingText)
        {
            Utility.Standard.Vo.Enterprise.SortDirection sortingDirection;
            int sortColIndx = StringUtil.ConvertToInt(this.Request.Form["iSortCol_0"]);
            var dir = this.Request.Form["sSortDir_0"];
            if (sortColIndx != 0)
            {
                sortingText = (param == null) ? "UNIT_NBR" : param.sColumns.Split(',')[sortColIndx];
            }
            if ((sortingText == null) || (sortingText.Trim() == string.Empty))
            {
                sortingText = "UNIT_NBR";
            }
            // "asc" in any case, or no direction, sorts ascending; every other value sorts descending.
            if (string.IsNullOrEmpty(dir) || StringUtil.equalsIgnoreCase(dir, "asc"))
            {
                sortingDirection = Utility.Standard.Vo.Enterprise.SortDirection.ASC;
            }
            else
            {
                sortingDirection = Utility.Standard.Vo.Enterprise.SortDirection.DESC;
            }
            return sortingDirection;
        }
        /// <summary>
        /// Counts the non-blank criteria; with none, GEN1104 is added and no lookup runs. For other
        /// functions than the six listed, no error is added and pageNo is left unchanged.
        /// </summary>
        [NonAction()]
        private AppErrors getPageNumberForGivenVehicleDetails(JQueryDataTableParamModel param, string unitNbr, string vin, string plateNbr, ref int pageNo)
        {
            AppErrors appErr = new AppErrors();
            string sortingText = string.Empty;
            Utility.Standard.Vo.Enterprise.SortDirection sortingDirection = sortForReplaceTag(param, ref sortingText);
            string suppTypeDesc = "";
            int selectedCriteria = 0;
            if (StringUtil.isNotBlank(StringUtil.trimToEmpty(unitNbr)))
            {
                selectedCriteria++;
            }
            if (StringUtil.isNotBlank(StringUtil.trimToEmpty(vin)))
            {
                selectedCriteria++;
            }
            if (StringUtil.isNotBlank(StringUtil.trimToEmpty(plateNbr)))
            {
                selectedCriteria++;
            }

            if (selectedCriteria == 0)
            {
                appErr.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1104) + suppTypeDesc);
            }
            if (Constants.AppUtil.extractErrors(appErr) == null)
            {
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RTG", "RCC", "RST"))
                {
                    // RST leaves isReplaceTag false; only RCC and RTG set it.
                    bool isReplaceTag = false; ;
                    if (webContext.IrpFunction.Equals("RCC") || webContext.IrpFunction.Equals("RTG"))
                    {
                        isReplaceTag = true;
                    }
                    // The first lookup passes true. When it yields -1, the same search is repeated
                    // with false.
                    pageNo = _iSupplementQueryService.getActiveVehicleForDuplicateplateForSearchVehicle(
                                       sortingText, sortingDirection, webContext.SupplementNbr,
                                       webContext.AccountNumber,
                                       webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                                       Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE),
                                       plateNbr, unitNbr, vin, true, isReplaceTag);
                    if (pageNo == -1)
                    {
                        pageNo = _iSupplementQueryService.getActiveVehicleForDuplicateplateForSearchVehicle(
                                       sortingText, sortingDirection, webContext.SupplementNbr,
                                       webContext.AccountNumber,
                                       webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                                       Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE),
                                       plateNbr, unitNbr, vin, false, isReplaceTag);
                        // -1 from both lookups adds IRPVEH000. A page from only the second lookup
                        // still sets pageNo but adds IRPVEH235, so loadGridForReplaceTag restores
                        // its earlier page.
                        if (pageNo == -1)
                        {
                            appErr.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH000));
                        }
                        else
                        {
                            appErr.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH235));
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CWT", "CFF", "CFN"))
                {
                    int totalVehicles = 0;
                    pageNo = _iVehicleQueryService.getPageNoFleetVehicleSelectionDtos(sortingText, sortingDirection, webContext.AccountNumber,
                        webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, 0,
                        Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), unitNbr, vin, plateNbr, ref totalVehicles);
                    // For CWT, CFF and CFN, a returned page of 0 means no match and adds
                    // IRPVEH000.
                    if (pageNo == 0)
                    {
                        appErr.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH000));
                    }
                }
            }
            return appErr;
        }

        /// <summary>
        /// Reloads the PLATDISP code table on each access. Ordering by the bool key puts "OTHR"
        /// first, since false sorts before true, and the stable OrderBy keeps the other items in
        /// order; for example, A, OTHR, B becomes OTHR, A, B.
        /// </summary>
        private List<SelectListItem> ReplacePlateReasonList
        {
            get
            {
                Dictionary<string, string> replaceTagRsnDesc = _iCodeTableQueryService.getAllCodeTable("PLATDISP", webContext.UserLanguagePref);
                List<SelectListItem> replId = Constants.AppUtil.getSelectListItemsWithCode(replaceTagRsnDesc, false, "").ToSelectListItems();
                replId = replId.OrderBy(a => a.Value != "OTHR").ToList(); 
                return replId;
            }
        }

        #endregion Replace Tag

        #region Replace Tag Cancel Vehicle 

        /// <summary>
        /// Binds the form into a new model, waiting synchronously on TryUpdateModelAsync. A
        /// postback dispatches on Back, CancelReplcedVehicle or Quit, and any other button leaves
        /// action null. A first load shows the cancel details. The disable properties are set after
        /// the result is built, on the same model that result holds.
        /// </summary>
        [NonAction()]
        private ActionResult HandleReplaceTagCancelVehicle(IFormCollection incommingFormCollection)
        {
            ReplaceTagCancelVehicleVM model = new ReplaceTagCancelVehicleVM();
            ActionResult action = null;
            this.TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Back:
                        action = ReplaceTagDetailsInit(model);
                        break;
                    case Buttons.CancelReplcedVehicle:
                        action = ReplaceTagCancelVehicle(model);
                        break;
                    case Buttons.Quit:
                        action = Quit();
                        break;
                }
            }
            else
            {
                action = ReplaceTagCancelVehicleDetails(model);
            }
            model.setDisableProp(DisableControles());
            return action;
        }

        #endregion Replace Tag Cancel Vehicle

        /// <summary>
        /// The default result redisplays the cancel screen. When ModelState is valid after the
        /// details are filled, the list is serialized into TempData for the first path of
        /// ReplaceTagDetails, and the request is redirected.
        /// </summary>
        private ActionResult ReplaceTagDetailsInit(ReplaceTagCancelVehicleVM model)
        {
            ActionResult action = View(DisplayPage.REPLACETAG_VEHICLE_CANCEL.ToString(), model);
            ReplaceTagCancelVehicleDetails(model);
            if (ModelState.IsValid)
            {
                this.ModelState.Clear();
                TempData["ReplaceTagVMList"] = Utility.Standard.Util.SerializationUtil.SerializeObject(model.ReplaceTagVM.ReplaceTagVMList);
                action = this.RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.REPLACE_TAG_VIEW });   // the replace plate page (REPLACETAG_VEHICLE_TAB: no case answered it)
            }
            return action;
        }
    }
}
