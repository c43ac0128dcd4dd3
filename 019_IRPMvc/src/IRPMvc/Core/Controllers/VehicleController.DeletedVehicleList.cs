/*
 * Builds the deleted-vehicle list for the supplement in `webContext`, serves that list as JSON
 * grid rows, checks the document statuses of deleted vehicles, and opens the cancel panel for a
 * single deleted vehicle. Every action keys its queries on the account, fleet, expiration year and
 * month, and supplement number held in `webContext`. Under the renewal function "RWC" the vehicles
 * come from the renewal query as they are. Under any other function, the documents related to each
 * vehicle are fetched and their statuses are copied onto its plate-return, proof-of-sale,
 * proof-of-totaled and terminated-lease fields. `OutstandingDocumtnChecking` reads those fields
 * and appends errors to the collection it is given.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Models.Supplement;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Core.Models.Supplement.DeleteVehicleVM;

namespace IRPMvc.Core.Controllers
{

    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Outstanding documents checking.
        /// </summary>
        /// <param name="deleteVehicleDtos">Delete vehicle dtos.</param>
        /// <param name="errors">Errors.</param>
        /// <returns>AppErrors</returns>
        private AppErrors OutstandingDocumtnChecking(List<DeleteVehicleDto> deleteVehicleDtos, AppErrors errors)
        {
            // Each counter is also the next free index in its matching VIN array, so storing a VIN
            // and then incrementing fills each array from slot zero.
            int plateOutStanding = 0;
            int plateSatisfied = 0;
            int dateGrtrThanCurrtDate = 0;
            // This array is sized to the whole list because any vehicle can land in the
            // future-date bucket; slots that are never filled stay null and are filtered out
            // before the message is built.
            string[] vinDateGrt = new string[deleteVehicleDtos.Count()];

            //Plate Return Date
            string[] vinOutStanding = new string[deleteVehicleDtos.Where(a => a.PlateReturnDocument == Constants.DocumentStatus.OUTSTANDING || a.ProofOfSale == Constants.DocumentStatus.OUTSTANDING || a.ProofOfTotaled == Constants.DocumentStatus.OUTSTANDING || a.TerminatedLease == Constants.DocumentStatus.OUTSTANDING).Count()];
            // The outstanding and satisfied arrays are sized by counting vehicles where any of the
            // four document fields equals that status exactly.
            string[] vinSatisfied = new string[deleteVehicleDtos.Where(a => a.PlateReturnDocument == Constants.DocumentStatus.SATISFIED || a.ProofOfSale == Constants.DocumentStatus.SATISFIED || a.ProofOfTotaled == Constants.DocumentStatus.SATISFIED || a.TerminatedLease == Constants.DocumentStatus.SATISFIED).Count()];
            // The else-if chain puts each vehicle in at most one bucket, and the checks run in
            // order. For example, a vehicle with `ProofOfSale` OUTSTANDING and a future
            // `PlateReturnDate` is counted only as outstanding.
            foreach (DeleteVehicleDto deleteVehicleDto in deleteVehicleDtos)
            {
                if (StringUtil.equalsIgnoreCase(deleteVehicleDto.PlateReturnDocument, Constants.DocumentStatus.OUTSTANDING))
                {
                    vinOutStanding[plateOutStanding] = deleteVehicleDto.Vin;
                    plateOutStanding++;
                }
                else if (StringUtil.equalsIgnoreCase(deleteVehicleDto.ProofOfSale, Constants.DocumentStatus.OUTSTANDING))
                {
                    vinOutStanding[plateOutStanding] = deleteVehicleDto.Vin;
                    plateOutStanding++;
                }
                else if (StringUtil.equalsIgnoreCase(deleteVehicleDto.ProofOfTotaled, Constants.DocumentStatus.OUTSTANDING))
                {
                    vinOutStanding[plateOutStanding] = deleteVehicleDto.Vin;
                    plateOutStanding++;
                }
                else if (StringUtil.equalsIgnoreCase(deleteVehicleDto.TerminatedLease, Constants.DocumentStatus.OUTSTANDING))
                {
                    vinOutStanding[plateOutStanding] = deleteVehicleDto.Vin;
                    plateOutStanding++;
                }
                else if (StringUtil.equalsIgnoreCase(deleteVehicleDto.PlateReturnDocument, Constants.DocumentStatus.SATISFIED) && deleteVehicleDto.PlateReturnDate == DateTime.MinValue)
                {
                    // `DateTime.MinValue` stands for a plate return date that was never entered. A
                    // plate-return document marked satisfied with no date is collected here.
                    vinSatisfied[plateSatisfied] = deleteVehicleDto.Vin;
                    plateSatisfied++;
                }
                else if (deleteVehicleDto.PlateReturnDate != DateTime.MinValue && StringUtil.ConvertToDateTime(deleteVehicleDto.PlateReturnDate).Date > DateTime.Today)
                {
                    // This branch is reached only when no document is outstanding and the vehicle
                    // is not satisfied-without-date. It compares date parts only, so a return date
                    // of today passes and only later dates are collected.
                    vinDateGrt[dateGrtrThanCurrtDate] = deleteVehicleDto.Vin;
                    dateGrtrThanCurrtDate++;
                }
            }

            //No validation if the merge vehicle from DEV application
            if (webContext.IrpFunction.equalsIgnoreCase("DEV") || (webContext.IrpFunction.equalsIgnoreCase("RWC") && webContext.VehSupp.equalsIgnoreCase("DEV")))
            {
                // The outstanding count is reset only for base jurisdiction "ID" with a
                // non-internal user, and only under DEV or under RWC whose vehicle supplement is
                // DEV.
                if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("ID") && !webContext.IsInternal)
                {
                    plateOutStanding = 0;

                }

            }

            // The future-date error fills the IRPVEH453 template with the plate-return-date label
            // and a comma-separated list of the collected VINs, with empty slots dropped first.
            if (dateGrtrThanCurrtDate > 0)
            {
                AppError appErr = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH453), AppResources.lblPlateReturnDate, vinDateGrt.Where(x => !string.IsNullOrEmpty(x)).ToArray().getCommaSeparatedStringFromArray()));
                errors.addAppError(appErr);
            }

            // The satisfied-without-date error uses the IRPVEH454 template in the same way.
            if (plateSatisfied > 0)
            {
                AppError appErr = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH454), AppResources.lblPlateReturnDate, vinSatisfied.Where(x => !string.IsNullOrEmpty(x)).ToArray().getCommaSeparatedStringFromArray()));
                errors.addAppError(appErr);
            }

            // Returns the same collection that was passed in, now holding any new errors.
            return errors;
        }

        /// <summary>
        /// Initialize deleted vehicle list.
        /// </summary>
        /// <returns>ActionResult</returns>
        private ActionResult InitialiZeDeletedVehicleList(bool IsDelVehSelPage)
        {
            // Starts from a fresh view model on page 1. Clearing `ModelState` stops values posted
            // earlier from overriding the freshly built model when the view renders.
            DeleteVehicleVM deleteVehicleVM = new DeleteVehicleVM();
            deleteVehicleVM.DeletedVehicleVMList = new List<VehicleListVM>();
            deleteVehicleVM.CurrentPage = "1";
            this.ModelState.Clear();
            bindAllDropdowns(deleteVehicleVM);
            loadSupplementDetails(deleteVehicleVM);

            // These five context values identify the supplement, and every query below is keyed on
            // them.
            int AccountNo = Convert.ToInt32(webContext.AccountNumber);
            short FleetNo = webContext.FleetNumber;
            short ExpirationYear = webContext.FleetExpCcYy;
            short ExpirationMonth = webContext.FleetExpMm;
            short SupplementNo = webContext.SupplementNbr;

            // The scan choice defaults to "N" when the dropdown and supplement loaders leave it
            // blank.
            if (StringUtil.isBlank(deleteVehicleVM.scanDocumentNowOrLater))
            {
                deleteVehicleVM.scanDocumentNowOrLater = "N";
            }

            List<DeleteVehicleDto> lstDeletedVehicles = null;
            List<McsDocumentRelIrpDto> lstirpDocs = null;
            List<DocumentsVo> documents = new List<DocumentsVo>();

            // Renewal uses the renewal query with empty filters. Other functions use the
            // supplement query with empty unit, VIN and plate filters and the "DEV" list, then
            // enrich each vehicle with its documents.
            if (webContext.IrpFunction == "RWC")
            {
                lstDeletedVehicles = _iVehicleQueryService.fetchDeleteVehicleDtosForRenewal(AccountNo, FleetNo, ExpirationYear, ExpirationMonth, SupplementNo, true, "", "", "");
            }
            else
            {
                lstDeletedVehicles = _iVehicleQueryService.fetchDeleteVehicleDtosInThisSupplement(AccountNo, FleetNo, ExpirationYear, ExpirationMonth, SupplementNo, "", "", "", ["DEV"]);
                // `documents` is cleared for each vehicle, so the status fields are set only from
                // that vehicle's own documents.
                foreach (DeleteVehicleDto vehicleDto in lstDeletedVehicles)
                {
                    var doc = new DocumentsVo();
                    documents.Clear();
                    // One relation query runs per vehicle, plus one document lookup per relation
                    // row, so the number of calls grows with the number of vehicles times the
                    // number of documents.
                    lstirpDocs = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(AccountNo, FleetNo, ExpirationYear, ExpirationMonth, SupplementNo, vehicleDto.VehId, "VEH");
                    foreach (McsDocumentRelIrpDto item in lstirpDocs)
                    {
                        McsDocumentDto? mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(item.DocNbr);
                        doc = doc.convertToDocumentsVo(mcsDocumentDto, item);
                        if (StringUtil.isNotBlank(item.DocType))
                        {
                            // The description comes from code table "VDOCTYP", keyed by document
                            // code in the user's language, and is looked up only when the relation
                            // row has a document type.
                            doc.DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", doc.DocumentCode, webContext.UserLanguagePref);
                        }
                        // Each document also carries the list of statuses offered for selection
                        // and its own status description from code table "DOCSTAT".
                        doc.DocumentStatuses = getDocumentStatues();
                        doc.ShowStatus = _iCodeTableQueryService.getCodeTableDesc("DOCSTAT", doc.Status, webContext.UserLanguagePref);
                        documents.Add(doc);
                    }
                    // Each of the four loops copies status and reference number for one document
                    // type. When several documents share a type, the last one wins. A reference
                    // number is kept only when it converts to a non-zero long, so "0" becomes an
                    // empty string.
                    foreach (DocumentsVo document in documents.Where(a => StringUtil.equalsIgnoreCase(a.DocumentCode, Constants.DocumentType.PLRTN.ToString())))
                    {
                        vehicleDto.PlateReturnDocument = document.Status;
                        vehicleDto.PlateReturnDocumentRefNo = StringUtil.ConvertToLongInt(document.DocumentRefNo) != 0 ? document.DocumentRefNo : string.Empty;
                    }
                    foreach (DocumentsVo document in documents.Where(a => StringUtil.equalsIgnoreCase(a.DocumentCode, Constants.DocumentType.POS.ToString())))
                    {
                        vehicleDto.ProofOfSale = document.Status;
                        vehicleDto.ProofOfSaleDocRefNbr = StringUtil.ConvertToLongInt(document.DocumentRefNo) != 0 ? document.DocumentRefNo : string.Empty;
                    }
                    foreach (DocumentsVo document in documents.Where(a => StringUtil.equalsIgnoreCase(a.DocumentCode, Constants.DocumentType.POT.ToString())))
                    {
                        vehicleDto.ProofOfTotaled = document.Status;
                        vehicleDto.ProofOfTotaledDocRefNbr = StringUtil.ConvertToLongInt(document.DocumentRefNo) != 0 ? document.DocumentRefNo : string.Empty;
                    }
                    foreach (DocumentsVo document in documents.Where(a => StringUtil.equalsIgnoreCase(a.DocumentCode, Constants.DocumentType.TRL.ToString())))
                    {
                        vehicleDto.TerminatedLease = document.Status;
                        vehicleDto.TerminatedLeaseDocRefNbr = StringUtil.ConvertToLongInt(document.DocumentRefNo) != 0 ? document.DocumentRefNo : string.Empty;
                    }
                }
            }
            // The view shows this converted list, so status changes made to the DTOs above must
            // come before this call.
            deleteVehicleVM.DeletedVehicleVMList = ConvertDeleteVehicleDtoToModel(lstDeletedVehicles);


            // Pending errors or messages in the context are copied into `ModelState`. They are
            // cleared only on the select page, so on the redirect path they survive until the page
            // renders.
            if (webContext.AppErrors.Get().extractErrors() != null || webContext.AppErrors.Get().extractMessages() != null)
            {
                this._CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                if (IsDelVehSelPage) webContext.AppErrors.Clear();
            }

            // The view is rendered directly on the select page or when the route already asks for
            // DeletedVehicleList. Otherwise the request is redirected to ProcessRequest with that
            // display page.
            if (IsDelVehSelPage || (RouteData.Values["displayPage"] != null && RouteData.Values["displayPage"].ToString().equalsIgnoreCase("DeletedVehicleList")))
            {
                return View("DeletedVehicleList", deleteVehicleVM);
            }
            else
                return RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.DeletedVehicleList });
        }

        /// <summary>
        /// Loads the deleted vehicles grid.
        /// </summary>
        /// <param name="param">Parameter.</param>
        /// <returns>ActionResult</returns>
        public ActionResult LoadDeletedVehiclesGrd(JQueryDataTableParamModel param)
        {
            DeleteVehicleVM DeleteVehicleVM = new DeleteVehicleVM();

            // The page number comes from integer division of the start offset by the block size,
            // plus one. With a block size of 10 and `iDisplayStart` 20, the page is 3.
            var currentPage = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            string UnitNo = Request.Form["UnitNo"].ToString().Trim();
            string VIN = Request.Form["VIN"].ToString().Trim();
            string PlateNo = Request.Form["PlateNo"].ToString().Trim();

            // Counts how many of the unit, VIN and plate filters were filled in.
            int length = 0;
            if (StringUtil.isNotBlank(UnitNo))
            {
                length++;
            }
            if (StringUtil.isNotBlank(VIN))
            {
                length++;
            }
            if (StringUtil.isNotBlank(PlateNo))
            {
                length++;
            }
            // When more than one filter is given, all three are cleared and the list is not
            // filtered. For example, a VIN plus a plate number returns every deleted vehicle.
            if (length > 1)
            {
                UnitNo = string.Empty;
                VIN = string.Empty;
                PlateNo = string.Empty;
            }

            int iTotalDisplayRecords = 0;
            var pageSize = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);

            SortDirection sortDirection = SortDirection.ASC;
            string sortExpression = string.Empty;
            var sortableColumns = new[] { "UNIT_NBR", "VIN_ID", "PLATE_NBR", "VEH_ID", "SEQ_NBR" };

            this._CoreUtil.getSortExpressionsForDataTable(this.Request, param, sortableColumns, out sortExpression, out sortDirection);
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "UNIT_NBR";
            }

            int AccountNo = Convert.ToInt32(webContext.AccountNumber);
            short FleetNo = webContext.FleetNumber;
            short ExpirationYear = webContext.FleetExpCcYy;
            short ExpirationMonth = webContext.FleetExpMm;
            short SupplementNo = webContext.SupplementNbr;

            if (StringUtil.isBlank(DeleteVehicleVM.scanDocumentNowOrLater))
            {
                DeleteVehicleVM.scanDocumentNowOrLater = "N";
            }

            List<DeleteVehicleDto> lstDeletedVehicles = null;
            List<McsDocumentRelIrpDto> lstirpDocs = null;
            List<DocumentsVo> documents = new List<DocumentsVo>();

            // These are the same branches as in `InitialiZeDeletedVehicleList`, except that the
            // supplement query receives the filters; the renewal query still gets empty ones.
            if (webContext.IrpFunction == "RWC")
            {
                // Do not Change.
                lstDeletedVehicles = _iVehicleQueryService.fetchDeleteVehicleDtosForRenewal(AccountNo, FleetNo, ExpirationYear, ExpirationMonth, SupplementNo, true, "", "", "");
            }
            else
            {
                lstDeletedVehicles = _iVehicleQueryService.fetchDeleteVehicleDtosInThisSupplement(AccountNo, FleetNo, ExpirationYear, ExpirationMonth, SupplementNo, UnitNo, VIN, PlateNo, ["DEV"]);
                foreach (DeleteVehicleDto vehicleDto in lstDeletedVehicles)
                {
                    var doc = new DocumentsVo();
                    documents.Clear();
                    lstirpDocs = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(AccountNo, FleetNo, ExpirationYear, ExpirationMonth, SupplementNo, vehicleDto.VehId, "VEH");
                    foreach (McsDocumentRelIrpDto item in lstirpDocs)
                    {
                        McsDocumentDto? mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(item.DocNbr);
                        doc = doc.convertToDocumentsVo(mcsDocumentDto, item);
                        if (StringUtil.isNotBlank(item.DocType))
                        {
                            doc.DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", doc.DocumentCode, webContext.UserLanguagePref);
                        }
                        doc.DocumentStatuses = getDocumentStatues();
                        doc.ShowStatus = _iCodeTableQueryService.getCodeTableDesc("DOCSTAT", doc.Status, webContext.UserLanguagePref);
                        documents.Add(doc);
                    }
                    foreach (DocumentsVo document in documents.Where(a => StringUtil.equalsIgnoreCase(a.DocumentCode, Constants.DocumentType.PLRTN.ToString())))
                    {
                        vehicleDto.PlateReturnDocument = document.Status;
                        vehicleDto.PlateReturnDocumentRefNo = StringUtil.ConvertToLongInt(document.DocumentRefNo) != 0 ? document.DocumentRefNo : string.Empty;
                    }
                    foreach (DocumentsVo document in documents.Where(a => StringUtil.equalsIgnoreCase(a.DocumentCode, Constants.DocumentType.POS.ToString())))
                    {
                        vehicleDto.ProofOfSale = document.Status;
                        vehicleDto.ProofOfSaleDocRefNbr = StringUtil.ConvertToLongInt(document.DocumentRefNo) != 0 ? document.DocumentRefNo : string.Empty;
                    }
                    foreach (DocumentsVo document in documents.Where(a => StringUtil.equalsIgnoreCase(a.DocumentCode, Constants.DocumentType.POT.ToString())))
                    {
                        vehicleDto.ProofOfTotaled = document.Status;
                        vehicleDto.ProofOfTotaledDocRefNbr = StringUtil.ConvertToLongInt(document.DocumentRefNo) != 0 ? document.DocumentRefNo : string.Empty;
                    }
                    foreach (DocumentsVo document in documents.Where(a => StringUtil.equalsIgnoreCase(a.DocumentCode, Constants.DocumentType.TRL.ToString())))
                    {
                        vehicleDto.TerminatedLease = document.Status;
                        vehicleDto.TerminatedLeaseDocRefNbr = StringUtil.ConvertToLongInt(document.DocumentRefNo) != 0 ? document.DocumentRefNo : string.Empty;
                    }
                }
            }
            DeleteVehicleVM.DeletedVehicleVMList = ConvertDeleteVehicleDtoToModel(lstDeletedVehicles);
            // The total is the full length of the list fetched, and the same value is sent as both
            // the total and the display count.
            iTotalDisplayRecords = lstDeletedVehicles.Count;

            // Each grid row is an array of ten strings. Positions 1 to 5 hold unit, VIN, plate,
            // vehicle id and sequence number; the other positions are blank columns for the client
            // to fill.
            var QueryData = from t in lstDeletedVehicles
                            .AsEnumerable()
                            select new[]
                                {
                                    "",
                                    t.UnitNo.ToString(),
                                    t.Vin.ToString(),
                                    t.PlateNbr.ToString(),
                                    t.VehId.ToString(),
                                    t.SeqNbr.ToString(),
                                    "",
                                    "",
                                    "",
                                    string.Empty,
                                };
            // `sEcho` is returned unchanged so DataTables can match this reply to its request.
            // Pagination is disabled when the total exceeds the client-side record limit.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalDisplayRecords,
                iTotalDisplayRecords,
                isPaginationDisabled = (iTotalDisplayRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                currentPage,
                aaData = QueryData,
            });
        }

        /// <summary>
        /// Deletes the vehicle select.
        /// </summary>
        /// <returns>ActionResult</returns>
        public ActionResult DeleteVehicle_Select()
        {
            // The vehicle id comes from the query string, and the cancel panel is opened with an
            // empty error collection and the select-page flag set.
            int iVehicleID = StringUtil.ConvertToInt(Constants.AppUtil.getQueryStringValue("VehID"));
            string SeqNbr = Constants.AppUtil.getQueryStringValue(ControllerConstants.SeqNbr);
            AppErrors cErrors = new AppErrors();
            return fillCancelPnl(iVehicleID, cErrors, true);
        }

        /// <summary>
        /// Fills the cancel pnl.
        /// </summary>
        /// <param name="vehicleId">Vehicle id.</param>
        /// <param name="cViewErrors">C view errors.</param>
        /// <param name="IsDelVehSelpage">Is delete vehicle select page.</param>
        /// <returns>ActionResult</returns>
        private ActionResult fillCancelPnl(int vehicleId, AppErrors cViewErrors, bool IsDelVehSelpage)
        {
            // Key fields are formatted with zero padding: fleet 7 becomes "007", supplement 12
            // becomes "012", month 3 becomes "03". `fillVehicleView` returns the populated model,
            // which replaces this one.
            VehicleDetailsVM vehicleDetailsVM = new VehicleDetailsVM();
            vehicleDetailsVM.AccountNo = webContext.AccountNumber.ToString();
            vehicleDetailsVM.FleetNo = webContext.FleetNumber.ToString("000");
            vehicleDetailsVM.ExpirationYear = webContext.FleetExpCcYy.ToString();
            vehicleDetailsVM.SupplementNo = webContext.SupplementNbr.ToString("000");
            vehicleDetailsVM.ExpirationMonth = webContext.FleetExpMm.ToString("00");
            vehicleDetailsVM.VehicleIdTxt = vehicleId.ToString();
            vehicleDetailsVM = fillVehicleView(vehicleDetailsVM);

            vehicleDetailsVM.IrpFunction = webContext.IrpFunction;
            vehicleDetailsVM.NoOfVehicle = "1";

            fillDocumentDDl(vehicleDetailsVM);

            // RWC with vehicle supplement DEV is treated as DEV for showing and hiding fields;
            // otherwise the current function is used. `Equals` here is case-sensitive.
            string RenwlADDIrpFunction = (webContext.IrpFunction.Equals("RWC") && webContext.VehSupp.Equals("DEV")) ? webContext.VehSupp : webContext.IrpFunction;
            // The domicile address is looked up by the registration id that the vehicle view has
            // filled in, converted to an int.
            FillDomicileAddress(vehicleDetailsVM, StringUtil.ConvertToInt(vehicleDetailsVM.RegIdHField));
            showHideDetailsForVehicleView(vehicleDetailsVM, RenwlADDIrpFunction);
            vehicleDetailsVM.ShowHideFieldsDetails.ShowNoOfVehicles = false;

            // The vehicle-count field and the audit and lease-change fields are hidden on this
            // panel, through both the visibility dictionary and the show-hide flags.
            ViewData[this._VehicleSelectionVMHelper.cIdForController(m => m.NoOfVehicle).ToString()] = true;
            vehicleDetailsVM.VisiblePropDictionary[this._VehicleDetailsVMHelper.cIdForController(m => m.NoOfVehicle).ToString()] = false;
            vehicleDetailsVM.VisiblePropDictionary[this._VehicleDetailsVMHelper.cIdForController(m => m.LastUpdatedTimeStamp).ToString()] = false;
            vehicleDetailsVM.VisiblePropDictionary[this._VehicleDetailsVMHelper.cIdForController(m => m.LastUpdatedUserID).ToString()] = false;
            vehicleDetailsVM.VisiblePropDictionary[this._VehicleDetailsVMHelper.cIdForController(m => m.OfficeId).ToString()] = false;
            vehicleDetailsVM.VisiblePropDictionary[this._VehicleDetailsVMHelper.cIdForController(m => m.CreateTimeStamp).ToString()] = false;
            vehicleDetailsVM.VisiblePropDictionary[this._VehicleDetailsVMHelper.cIdForController(m => m.CreateUserId).ToString()] = false;
            vehicleDetailsVM.VisiblePropDictionary[this._VehicleDetailsVMHelper.cIdForController(m => m.IsLeaseExpectedToChange).ToString()] = false;
            vehicleDetailsVM.ShowHideFieldsDetails.ShowLastUpdatedUserIdTimeStampAndCreateUserIdTimeStamp = false;
            vehicleDetailsVM.ShowHideFieldsDetails.ShowIsTheLeaseExpectedToChange = false;
            vehicleDetailsVM.IsDelVehSelPage = IsDelVehSelpage;
            // The document section is filled only when the vehicle has related documents under
            // type "VEH".
            List<McsDocumentRelIrpDto> lstirpDocs = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, vehicleId, "VEH");

            if (lstirpDocs.Count > 0)
            {
                FillDocumentSection(lstirpDocs, vehicleDetailsVM);
            }
            //Highlight USDOT # if it differs from the safety USDOT
            if (StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlSafetyUsdot) != StringUtil.ConvertToInt(vehicleDetailsVM.USDOT))
            {
                // The USDOT values are compared as integers, so "0123" and "123" match and are not
                // shown in bold.
                vehicleDetailsVM.IsBoldUsdot = true;
            }
            else
            {
                vehicleDetailsVM.IsBoldUsdot = false;
            }
            // Renders the cancel view with the completed model.
            return View("CancelDeletedvehicle", vehicleDetailsVM);
        }
    }
}
