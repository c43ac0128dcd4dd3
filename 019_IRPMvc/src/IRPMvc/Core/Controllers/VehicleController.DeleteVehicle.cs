/*
 * Handles deleting vehicles from the supplement identified by webContext: searching for a vehicle
 * to delete, loading the page header, counting vehicles already deleted, and validating the posted
 * list of deleted vehicles. DeleteVehicle_Find checks the search fields and stops when the vehicle
 * supplement search returns any record whose service type is not RWC; it queries deletion
 * candidates only after that. loadSupplementDetails fills the header and then calls
 * DeletedVehicle, whose count feeds setDisableProperties and, when zero, moves the tab flow on. On
 * the list page, HandleDeletedVehicleList binds the post and dispatches on the pressed button, and
 * DeletedVehicleList_Update maps rows to DTOs, validates them in two stages, and on failure maps
 * them back for redisplay. The get...Dto helpers reload stored records and stamp them with the
 * session's user, office, keys and current time, resetting fields that a deletion does not carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Supplement;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Service.IQuery;

namespace IRPMvc.Core.Controllers
{

    public partial class VehicleController : BaseController
    {
        #region Delete Vehicle Start

        [NonAction]
        protected ActionResult DeleteVehicle_Find(DeleteVehicleVM model,
            IFormCollection incommingFormCollection)
        {
            // Nothing is searched or validated when model binding failed; the view is simply
            // redisplayed with the binding errors.
            if (ModelState.IsValid)
            {
                // Clearing ModelState drops the binding entries before this method adds its own
                // errors through setModelErrors.
                ModelState.Clear();
                AppErrors appErrors = new AppErrors();

                // Counts how many of the three search criteria are filled in, because only one of
                // them may be used at a time. For example, a unit number "12" and a VIN "ABC123"
                // give a count of 2, which is rejected.
                int riValue = 0;
                if (StringUtil.isNotBlank(model.UnitNbr))
                {
                    riValue++;
                }
                if (StringUtil.isNotBlank(model.VIN))
                {
                    riValue++;
                }
                if (StringUtil.isNotBlank(model.PlateNbr))
                {
                    riValue++;
                }

                if (riValue > 1)
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH007));
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    return View("DeleteVehicle", model);
                }

                // Reached only when at most one criterion is filled in, so this branch runs a
                // search on exactly one criterion.
                if ((StringUtil.isNotBlank(model.UnitNbr)
                            || StringUtil.isNotBlank(model.VIN))
                        || StringUtil.isNotBlank(model.PlateNbr))
                {
                    // A VIN shorter than six characters is rejected before any query. For example,
                    // "AB12" has length 4 and returns GEN1358, while "AB1234" passes.
                    if (StringUtil.isNotBlank(model.VIN) && model.VIN.Length < 6)
                    {
                        appErrors.addAppError(Constants.UtilSettings
                            .ApplicationMessages(ErrorMessages.GEN1358));
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        return View("DeleteVehicle", model);
                    }

                    // The account, fleet, expiry and supplement keys come from the session context
                    // and not from the posted model, so the search is always scoped to the
                    // supplement currently open.
                    int accountNbr = Convert.ToInt32(
                            webContext.AccountNumber);
                    short fleetNbr = webContext.FleetNumber;
                    short fleetCcYy = webContext.FleetExpCcYy;
                    short fleetMm = webContext.FleetExpMm;
                    short supplementNbr = webContext.SupplementNbr;
                    int blockSize = Constants.UtilSettings.BlockSize;
                    int pageNbr = 1;
                    // Blank criteria are turned into empty strings for fetchDeleteVehicleDtos;
                    // searchVehicleSupp below is still given the raw, possibly null, model values.
                    string unitNbr = model.UnitNbr ?? string.Empty;
                    string plateNbr = model.PlateNbr ?? string.Empty;
                    string vin = model.VIN ?? string.Empty;

                    var deletedVehicleDtoList = new List<DeleteVehicleDto>();
                    // Looks for the searched vehicle among the supplement's vehicle records so
                    // that a vehicle already present there cannot be chosen for deletion again.
                    VehicleSupplementDto[] vehSupp = this
                        ._iVehicleQueryService.searchVehicleSupp(accountNbr,
                        fleetNbr, fleetCcYy, fleetMm, supplementNbr, model.VIN,
                        model.PlateNbr, model.UnitNbr, string.Empty);

                    if (ArrayUtil.isNotEmpty(vehSupp))
                    {
                        // Records with service type RWC are dropped before the check, so only
                        // non-RWC records block the search.
                        vehSupp = (from a in vehSupp
                                   where !StringUtil.equalsIgnoreCase(a.SrvcTypeInd, "RWC")
                                   select a).ToArray();
                    }

                    // Any remaining record ends the search with IRPVEH355 and the query for
                    // deletion candidates is skipped.
                    if (null != vehSupp && vehSupp.Length > 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings
                            .ApplicationMessages(ErrorMessages.IRPVEH355));
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);

                        return View("DeleteVehicle", model);
                    }

                    // Candidates are limited to the "SUS" inventory indicator, and the RWC filter
                    // is switched off only when the current IRP function itself is RWC.
                    string[] vehicleInvntryInd = { "SUS" };
                    string irpFunction = webContext.IrpFunction;
                    bool filterRWC = (webContext.IrpFunction.Equals("RWC")
                                ? false : true);

                    // pageNbr starts at 1 and is passed both as the requested page and by
                    // reference; the returned list is used here only to decide whether the grid is
                    // shown.
                    deletedVehicleDtoList = this
                        ._iVehicleQueryService.fetchDeleteVehicleDtos(
                        "UNIT_NBR", SortDirection.ASC, accountNbr,
                        fleetNbr, fleetCcYy, fleetMm, supplementNbr, unitNbr, vin,
                        plateNbr, pageNbr, blockSize, ref pageNbr, vehicleInvntryInd, 
                        irpFunction, filterRWC);

                    // An empty result hides the grid and queues IRPVEH000; that error is moved
                    // into ModelState by the check after this block.
                    if (deletedVehicleDtoList.Count == 0)
                    {
                        model.isDisplayGrid = false;
                        appErrors.addAppError(Constants.UtilSettings
                            .ErrorMessages(ErrorMessages.IRPVEH000));
                    }
                    else
                    {
                        model.isDisplayGrid = true;
                    }
                }
                else if (StringUtil.isBlank(model.UnitNbr)
                            && StringUtil.isBlank(model.VIN)
                            && StringUtil.isBlank(model.PlateNbr))
                {
                    appErrors.addAppError(Constants.UtilSettings
                        .ApplicationMessages(ErrorMessages.GEN1104));
                }

                // Errors queued in the branches above are copied into ModelState only when
                // extractErrors finds at least one.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
            }

            return View("DeleteVehicle", model);
        }

        [NonAction]
        public ActionResult DeleteVehicle_VehicleList(DeleteVehicleVM model,
            IFormCollection incommingFormCollection)
        {

            // The posted model and form are ignored; the redirect tells ProcessRequest to show the
            // deleted-vehicle list page and passes isPrevious as true.
            return RedirectToAction("ProcessRequest", "VEHICLE",
                new
                {
                    displayPage =
                            ControllerConstants.DisplayPage.DELETED_VEHICLE_LIST,
                    isPrevious = true
                });
        }

        /// <summary>
        /// This method is to load initial default page for DeleteVehicle.
        /// </summary>
        private void loadSupplementDetails(DeleteVehicleVM model)
        {
            // The supplement is read first because its effective date supplies both
            // SupplementEffDate and the default DeletionDate below.
            SupplementDto suppDto = this._iSupplementQueryService.getSupplement(webContext.AccountNumber,
            webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
            webContext.SupplementNbr);

            model.AccountNo = webContext.AccountNumber.ToString();
            // Numeric keys are zero-padded for display: fleet 7 becomes "007", month 3 becomes
            // "03", and supplement 12 becomes "012".
            model.FleetNo = webContext.FleetNumber.ToString("000");
            model.RegistrantName = webContext.RegistrantName;
            model.FltExpMonth = webContext.FleetExpMm.ToString("00");
            model.FltExpYear = webContext.FleetExpCcYy.ToString();
            model.SupplementNo = webContext.SupplementNbr
                                        .ToString("000");
            model.SupplementDesc = webContext.SupplementDescHeader.ToUpper();
            // Trailer fleets are labelled CMV and every other fleet is labelled IRP.
            model.CMVFleetType = webContext.IsTrailerFleet
                    ? AppResources.lblCmv : AppResources.lblIRP;
            var fltDto = _iFleetQueryService.fetchFleetDto(
                Convert.ToInt32(webContext.AccountNumber),
                Convert.ToInt16(webContext.FleetNumber),
                Convert.ToInt16(webContext.FleetExpCcYy),
                Convert.ToInt16(webContext.FleetExpMm));

            // Intrastate CMV fleets look up their fleet type in code table FLTTYPEI and all other
            // fleets use FLTTYPE, both in the user's language and upper-cased.
            if (StringUtil.equalsIgnoreCase(fltDto.CMVFleetType,
                CMV_FLEET_TYPES.INTRASTATE))
            {
                model.FleetType = this._iCodeTableQueryService
                .getCodeTableDescWithHyphen("FLTTYPEI",
                fltDto.FltType, webContext.UserLanguagePref).ToUpper();
            }
            else
            {
                model.FleetType = this._iCodeTableQueryService
                    .getCodeTableDescWithHyphen("FLTTYPE",
                    fltDto.FltType, webContext.UserLanguagePref).ToUpper();
            }
            // A positive USDOT number is left-padded to nine digits, for example 12345 becomes
            // "000012345", and zero or a negative value shows as an empty string.
            model.USDOT = fltDto.UsdotNbr > 0 ? fltDto.UsdotNbr.ToString().PadLeft(9, '0') : "";
            model.Tin = fltDto.TinNbr;
            // When no supplement is found, both date fields keep their existing values.
            if (suppDto != null)
            {
                model.SupplementEffDate = suppDto.SuppEffDate;
                model.DeletionDate = StringUtil.DateToString(suppDto.getSuppEffDate());
            }
            model.DbaName = fltDto.DBA;

            // Runs last so that the deleted-vehicle count and any tab move are based on the
            // session keys already shown in the header.
            DeletedVehicle(model);
        }

        private List<DeleteVehicleDto> ModelToDeleteVehicleDto(DeleteVehicleVM model)
        {
            List<DeleteVehicleDto> deleteVehicleDtos = new List<DeleteVehicleDto>();

            // Builds one DeleteVehicleDto per posted grid row, converting the string dates and ids
            // with StringUtil.
            foreach (DeleteVehicleVM.VehicleListVM vehModel in model.DeletedVehicleVMList)
            {
                DeleteVehicleDto dto = new DeleteVehicleDto();
                dto.PlateReturnF = vehModel.PlateReturnFlag;
                dto.DelReason = vehModel.PlateStatusFlag;
                dto.DelDate = StringUtil.ConvertToDateTime(vehModel.DeleteDate);
                dto.VehId = StringUtil.ConvertToInt(vehModel.vehId);
                dto.SeqNbr = StringUtil.ConvertToInt(vehModel.seqNbr);
                dto.Comment = vehModel.Comment;
                dto.CRDocument = vehModel.OriginalPlatePortionOwnerShip;
                dto.BOSDocument = vehModel.BillOfSale;
                // Internal users post each document status directly. For external users the
                // statuses are derived from the deletion reason in the three blocks below.
                if (webContext.IsInternal)
                {
                    dto.ProofOfSale = vehModel.ProofOfSale;
                }
                else
                {
                    // For an external user, reason SLD marks proof of sale as outstanding and the
                    // other two documents as not required. Because each reason sets all three
                    // statuses and the reasons differ, at most one of the three blocks applies to
                    // a row; a row with any other reason keeps its default statuses.
                    if (StringUtil.equalsIgnoreCase(dto.DelReason, "SLD"))
                    {
                        dto.ProofOfSale = DocumentStatus.OUTSTANDING;
                        dto.ProofOfTotaled = DocumentStatus.NOTREQUIRED;
                        dto.TerminatedLease = DocumentStatus.NOTREQUIRED;
                    }
                }
                dto.ProofOfSaleDocRefNbr = vehModel.ProofOfSaleDocRefNbr;

                if (webContext.IsInternal)
                {
                    dto.ProofOfTotaled = vehModel.ProofOfTotaled;                    
                }
                else
                {
                    // Reason TTD makes proof of totaled the outstanding document and marks the
                    // other two as not required.
                    if (StringUtil.equalsIgnoreCase(dto.DelReason, "TTD"))
                    {
                        dto.ProofOfTotaled = DocumentStatus.OUTSTANDING;
                        dto.ProofOfSale = DocumentStatus.NOTREQUIRED;
                        dto.TerminatedLease = DocumentStatus.NOTREQUIRED;
                    }
                }
                dto.ProofOfTotaledDocRefNbr = vehModel.ProofOfTotaledDocRefNbr;

                if (webContext.IsInternal)
                {
                    dto.TerminatedLease = vehModel.TerminatedLease;                    
                }
                else
                {
                    // Reason TRL makes the terminated lease the outstanding document and marks the
                    // other two as not required.
                    if (StringUtil.equalsIgnoreCase(dto.DelReason, "TRL"))
                    {
                        dto.TerminatedLease = DocumentStatus.OUTSTANDING;
                        dto.ProofOfSale = DocumentStatus.NOTREQUIRED;
                        dto.ProofOfTotaled = DocumentStatus.NOTREQUIRED;
                    }
                }
                dto.TerminatedLeaseDocRefNbr = vehModel.TerminatedLeaseDocRefNbr;

                dto.UnitNo = vehModel.UnitNbr;
                dto.Vin = vehModel.VIN;
                dto.PlateNbr = vehModel.PlateNbr;
                dto.PlateReturnDocument = vehModel.PlateReturnDocumentFlag;
                dto.PlateReturnDate = StringUtil.ConvertToDateTime(vehModel.PlateReturnDate);
                deleteVehicleDtos.Add(dto);
                // The boolean checkbox is stored as "Y" or "N"; ConvertDeleteVehicleDtoToModel
                // maps "Y", in any case, back to true.
                dto.PellavelFlag = vehModel.PellavelFlag ? "Y" : "N";
                // The plate return reference is copied only when it differs from an empty string,
                // so a blank field leaves the DTO's value untouched.
                if (!StringUtil.equalsIgnoreCase(vehModel.PlateReturnDocRefNumber, string.Empty))
                {
                    dto.PlateReturnDocumentRefNo = vehModel.PlateReturnDocRefNumber;
                }
            }
            return deleteVehicleDtos;
        }

        private void DeletedVehicle(DeleteVehicleVM model)
        {
            // Reads only the first page of deletion candidates for the session's supplement with
            // no search criteria, sorted by unit number in ascending order.
            List<DeleteVehicleDto> dtos = null;
            string sortBy = "UNIT_NBR";

            int pageNbr = 0;
            // The block size here comes from the BLOCK_SIZE string setting converted with
            // StringUtil, while DeleteVehicle_Find reads the numeric BlockSize setting.
            int blockSize = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
            // The renewal function RWC uses its own query; every other function uses the "SUS"
            // inventory query with the RWC filter off.
            if (webContext.IrpFunction == "RWC")
            {
                dtos = this._iVehicleQueryService
                              .fetchDeleteVehicleDtosForRenewal(sortBy, SortDirection.ASC,
                              Convert.ToInt32(webContext.AccountNumber),
                              webContext.FleetNumber, webContext.FleetExpCcYy,
                              webContext.FleetExpMm, webContext.SupplementNbr, false,
                              string.Empty, string.Empty, string.Empty, 1, blockSize,
                              ref pageNbr);
            }
            else
            {
                string[] vehicleInvntryInd
                    = { "SUS" };
                dtos = this._iVehicleQueryService
                                .fetchDeleteVehicleDtos(sortBy, SortDirection.ASC,
                                Convert.ToInt32(webContext.AccountNumber),
                                webContext.FleetNumber, webContext.FleetExpCcYy,
                                webContext.FleetExpMm, webContext.SupplementNbr,
                                string.Empty, string.Empty, string.Empty, 1, blockSize,
                                ref pageNbr, vehicleInvntryInd,
                                webContext.IrpFunction, false);
            }

            // An empty candidate list hides the grid; a non-empty list leaves isDisplayGrid as it
            // was.
            if (dtos.Count == 0)
            {
                model.isDisplayGrid = false;
            }

            // Counts vehicles already deleted in this supplement: for RWC, the length of the
            // renewal deleted-supplement records; otherwise, the DTOs with indicator "DEV".
            int noOfDeletedVehicleCount = 0;
            if (webContext.IrpFunction == "RWC")
            {
                VehicleSupplementDto[] vehSupp
                    = this._iVehicleQueryService.fetchDeletedVehicleSuppDetailsForRenewal(
                        Convert.ToInt32(webContext.AccountNumber),
                        webContext.FleetNumber, webContext.FleetExpCcYy,
                        webContext.FleetExpMm, webContext.SupplementNbr);
                noOfDeletedVehicleCount = vehSupp.Length;
            }
            else
            {
                List<DeleteVehicleDto> dtose = this._iVehicleQueryService
                        .fetchDeleteVehicleDtosInThisSupplement(
                        Convert.ToInt32(webContext.AccountNumber),
                        webContext.FleetNumber,
                        webContext.FleetExpCcYy,
                        webContext.FleetExpMm,
                        webContext.SupplementNbr,
                        string.Empty, string.Empty, string.Empty,
                        new[] { "DEV" });
                noOfDeletedVehicleCount = dtose.Count;
            }

            // Stored as a string because setDisableProperties parses it back with
            // StringUtil.ConvertToInt to decide which buttons to disable.
            model.NoOfDeletedVehicle = noOfDeletedVehicleCount.ToString();

            // With nothing deleted yet, both FromProgram and ToProgram are set to DELETE_VEHICLE.
            // The tab action then computes the next location from webContext and applies it, in
            // that order.
            if (noOfDeletedVehicleCount == 0)
            {
                webContext.FromProgram = "DELETE_VEHICLE";
                webContext.ToProgram = "DELETE_VEHICLE";
                TabAction tabAction = this._tabAction;
                string iTN = "DELETE_VEHICLE";
                tabAction.GetNextLocation(webContext, iTN);
                tabAction.setTabAction(webContext);
            }
        }

        private DeleteVehicleVM setDisableProperties(DeleteVehicleVM model)
        {
            // The header fields are always read-only; the action buttons are added by name, with
            // buttonPrefix placed before the button constant.
            List<string> disableProps = new List<string>();
            disableProps.Add("AccountNo");
            disableProps.Add("FleetNo");
            disableProps.Add("SupplementNo");
            disableProps.Add("RegistrantName");
            disableProps.Add("FleetType");
            disableProps.Add("FltExpYear");
            disableProps.Add("FltExpMonth");
            disableProps.Add("SupplementDesc");
            disableProps.Add("NoOfDeletedVehicle");
            disableProps.Add("USDOT");
            // With no deleted vehicles, Find is disabled. Clear is also disabled unless the
            // function is RWC or CMB. With a count above zero, only the vehicle-list button is
            // disabled. For example, count "0" under RWC disables Find and leaves Clear and
            // VehicleList enabled, while count "3" disables VehicleList only.
            if (StringUtil.ConvertToInt(model.NoOfDeletedVehicle) == 0)
            {
                disableProps.Add((buttonPrefix
                        + Utility.Core.Util.Buttons.DeleteVehicle_Find).ToString());
            }
            if (StringUtil.ConvertToInt(model.NoOfDeletedVehicle) == 0
                && !StringUtil.equalsIgnoreCaseOr(
                            this.webContext.IrpFunction, "RWC",
                            "CMB"))
            {
                disableProps.Add((buttonPrefix
                            + Utility.Core.Util.Buttons.DeleteVehicle_Clear).ToString());
            }
            if (StringUtil.ConvertToInt(model.NoOfDeletedVehicle) > 0)
            {
                disableProps.Add((buttonPrefix
                            + Utility.Core.Util.Buttons.DeleteVehicle_VehicleList).ToString());
            }
            model.setDisableProp(disableProps);
            return model;
        }

        private List<DeleteVehicleVM.VehicleListVM> ConvertDeleteVehicleDtoToModel(
                List<DeleteVehicleDto> deleteVehicleDtos)
        {
            List<DeleteVehicleVM.VehicleListVM> deletedVehicles =
                new List<DeleteVehicleVM.VehicleListVM>();
            // The DOCSTAT code table is loaded once, before the loop, and shared by the two
            // document status lists of every row.
            Dictionary<string, string> docStatus = this._iCodeTableQueryService
                    .getAllCodeTable("DOCSTAT",
                    this.webContext.UserLanguagePref);

            foreach (DeleteVehicleDto dto in deleteVehicleDtos)
            {
                DeleteVehicleVM.VehicleListVM model = new DeleteVehicleVM.VehicleListVM();
                // Every rebuilt row starts selected.
                model.SelectFlag = true;
                model.UnitNbr = dto.UnitNo;
                model.VIN = dto.Vin;
                model.PlateNbr = dto.PlateNbr;
                model.PlateReturnDate = dto.PlateReturnDate;
                model.OriginalPlatePortionOwnerShip = dto.CRDocument;
                model.BillOfSale = dto.BOSDocument;
                model.Comment = dto.Comment;
                model.vehId = dto.VehId.ToString();
                model.seqNbr = dto.SeqNbr.ToString();
                model.DeleteDate = dto.DelDate;
                model.PellavelFlag
                    = (StringUtil.equalsIgnoreCase(dto.PellavelFlag, "Y") ? true : false);

                // The YES&NO and PLATSTAT code tables are fetched again for each row, with an
                // empty string as the third argument to getSelectListItemsWithCode.
                Dictionary<string, string> plateReturns = this._iCodeTableQueryService
                    .getAllCodeTable("YES&NO",
                    this.webContext.UserLanguagePref);
                model.PlateReturnList = Constants.AppUtil.getSelectListItemsWithCode(
                    plateReturns,false,
                    "").Select(x => x).ToList().ToSelectListItems();

                Dictionary<string, string> plateStatus = this._iCodeTableQueryService
                    .getAllCodeTable("PLATSTAT",
                    this.webContext.UserLanguagePref);
                model.PlateStatusList = Constants.AppUtil.getSelectListItemsWithCode(
                        plateStatus,
                        false,
                        "").Select(x => x).ToList().ToSelectListItems();

                // Unlike the lists above, this passes the row's plate return document status as
                // the third argument to getSelectListItemsWithCode.
                model.DocumentStatusList = Constants.AppUtil.getSelectListItemsWithCode(
                        docStatus,
                        false,
                        dto.PlateReturnDocument).ToSelectListItems();
                model.PlateReturnFlag = dto.PlateReturnF;
                model.PlateStatusFlag = dto.DelReason;

                // Depends on BillOfSale having been copied from BOSDocument earlier in the loop,
                // because its third argument is read from the row model rather than from the DTO.
                model.DocumentBOSStatusList = Constants.AppUtil.getSelectListItemsWithCode(
                        docStatus,
                        false,
                        model.BillOfSale).ToSelectListItems();
                model.PlateReturnDocumentFlag = dto.PlateReturnDocument;
                model.PlateReturnDocRefNumber = dto.PlateReturnDocumentRefNo;
                model.ProofOfSale = dto.ProofOfSale;
                model.ProofOfSaleDocRefNbr = dto.ProofOfSaleDocRefNbr;
                model.ProofOfTotaled = dto.ProofOfTotaled;
                model.ProofOfTotaledDocRefNbr = dto.ProofOfTotaledDocRefNbr;
                model.TerminatedLease = dto.TerminatedLease;
                model.TerminatedLeaseDocRefNbr = dto.TerminatedLeaseDocRefNbr;
                deletedVehicles.Add(model);
            }
            return deletedVehicles;
        }

        private VehicleDto getVehicleDto(DeleteVehicleDto deleteVehicleDto)
        {
            // Reloads the stored vehicle by its VIN and stamps the service and update times,
            // office and user from the session.
            VehicleDto vehicleDto = this._iVehicleQueryService
                        .fetchVehicleDetails(deleteVehicleDto.Vin);
            vehicleDto.setVehicleSrvcTs(System.DateTime.Now);
            vehicleDto.setLastUpdTs(System.DateTime.Now);
            vehicleDto.OfficeId = webContext.OfficeId;
            vehicleDto.setLastUpdUserId(webContext.UserId);
            return vehicleDto;
        }

        private VehicleSupplementDto getVehicleSupplementDto(DeleteVehicleDto deleteVehicleDto,
                    bool forUpdate)
        {
            int accountNbr = Convert.ToInt32(webContext.AccountNumber);
            short fleetNbr = webContext.FleetNumber;
            short fleetCcYy = webContext.FleetExpCcYy;
            short fleetMm = webContext.FleetExpMm;
            short supNbr = webContext.SupplementNbr;

            VehicleSupplementDto vehSupDto = null;

            // An update reads the supplement record by vehicle id alone; otherwise the previous
            // record for the weight group is read using both the vehicle id and the sequence
            // number.
            if (forUpdate)
            {
                vehSupDto = this._iVehicleQueryService
                                .fetchVehicleSupplementDetails(accountNbr, fleetNbr,
                                fleetCcYy, fleetMm, supNbr, deleteVehicleDto.VehId);                
            }
            else
            {
                vehSupDto = this._iVehicleQueryService
                    .prevVehSupDtoForWtGrpNo(accountNbr, fleetNbr, fleetCcYy,
                            fleetMm, supNbr,
                            deleteVehicleDto.VehId, deleteVehicleDto.SeqNbr);                
            }

            // Every field below is overwritten after the fetch, so the returned record carries the
            // deletion data and the session's keys whichever query supplied it.
            vehSupDto.setVehicleSrvcTs(System.DateTime.Now);
            vehSupDto.setLastUpdTs(System.DateTime.Now);
            vehSupDto.setLastUpdUserId(webContext.UserId);
            vehSupDto.OfficeId = webContext.OfficeId;
            vehSupDto.setCabCardReturnF(deleteVehicleDto.CabcardReturnF);
            vehSupDto.setAdmF("");
            // The plate-returned flag, deletion reason, deletion date and plate return date are
            // the values carried over from the deletion row.
            vehSupDto.setPlateReturnedF(deleteVehicleDto.PlateReturnF);
            // Transfer fields are blanked or zeroed, except the transfer-from supplement number,
            // which is set to the current supplement.
            vehSupDto.setTfrPlateType("");
            vehSupDto.setTfrPlateCcYy("");
            vehSupDto.setTfrFrmFleetCcYy((short)0);
            vehSupDto.setTfrFrmFleetMm((short)0);
            vehSupDto.setNewPlateF("N");
            vehSupDto.setNewStkrF("N");
            vehSupDto.setMfrmUpdtF("");
            vehSupDto.setMfrmPayId("");
            vehSupDto.setOldMfrmPayId("");
            vehSupDto.setDistinctiveTagF("");
            vehSupDto.setWgtIncrsF("");
            vehSupDto.setTfr180DayF("");
            vehSupDto.setTfrPlateNbr("");
            vehSupDto.setTfrFrmAcNbr(0);
            vehSupDto.setTfrFrmFleetNbr((short)0);
            // The transfer-from supplement is set to the session's supplement number even though
            // the other transfer-from keys are zero.
            vehSupDto.setTfrFrmSupNbr(webContext.SupplementNbr);
            vehSupDto.setCntyPlateType("");
            vehSupDto.setSrvcTypeInd("");
            vehSupDto.setDelReasonInd(deleteVehicleDto.DelReason);
            vehSupDto.setDelDt(deleteVehicleDto.DelDate);
            vehSupDto.PlateReturnDate = deleteVehicleDto.PlateReturnDate;

            // The create time and user are also replaced with the current time and the session
            // user.
            vehSupDto.setCreateTs(System.DateTime.Now);
            vehSupDto.setCreateUserId(webContext.UserId);
            vehSupDto.setComments(deleteVehicleDto.Comment ?? string.Empty);
            // Account, fleet, expiry and supplement keys are taken from the session, so the record
            // always belongs to the supplement currently open.
            vehSupDto.setAccountNo(Convert.ToInt32(webContext.AccountNumber));
            vehSupDto.setFleetNo(webContext.FleetNumber);
            vehSupDto.setFltExpCcYy(webContext.FleetExpCcYy);
            vehSupDto.setFltExpMm(webContext.FleetExpMm);
            vehSupDto.setSupNo(webContext.SupplementNbr);
            vehSupDto.setVehId(deleteVehicleDto.VehId);
            vehSupDto.setCabCardPrintf("");
            vehSupDto.setTmpAuthF("N");
            vehSupDto.setOtherDocF("");
            vehSupDto.setCntyPlateNbr("");
            vehSupDto.setCntyWgt(0);
            vehSupDto.setCreditMm((short)0);
            vehSupDto.setBackMonthQ((short)0);
            vehSupDto.setBackWgt(0);
            vehSupDto.setTmpAuthDaysNbr((short)0);
            vehSupDto.StickerFeeOverride = string.Empty;
            // Non-use, base jurisdiction credit waiver and refund come from the deletion row;
            // every fee override flag is set to "N" and every inspection and parking fee to zero.
            vehSupDto.NonUseF = deleteVehicleDto.UnUsed;
            vehSupDto.BaseJurCreditWaiveF = deleteVehicleDto.PellavelFlag;
            vehSupDto.RefundInd = deleteVehicleDto.Refund;
            vehSupDto.CabCardFeeOvrrdF = "N";
            vehSupDto.PltFeeOvrrdF = "N";
            vehSupDto.TearFeeOvrrd = "N";
            vehSupDto.TaxAdjAmount = decimal.Zero;
            vehSupDto.InspectionFee = decimal.Zero;
            vehSupDto.OriginalInspectionFee = decimal.Zero;            
            vehSupDto.ReInspectionFee = decimal.Zero;
            vehSupDto.OriginalReInspectionFee = decimal.Zero;            
            vehSupDto.LateInspectionFee = decimal.Zero;
            vehSupDto.OriginalLateInspectionFee = decimal.Zero;            
            vehSupDto.ParkingFee = decimal.Zero;
            vehSupDto.InspectionFeeOvrrd = "N";
            vehSupDto.ReInspectionFeeOvrrd = "N";
            vehSupDto.LateInspectionFeeOvrrd = "N";
            return vehSupDto;
        }

        private RegistrantDto getRegistrantDto(int regId)
        {
            // Reloads the registrant by id and stamps the update time, office and user.
            RegistrantDto regDto = this._iVehicleQueryService.fetchRegistrantDetails(regId);
            regDto.setLastUpdTs(System.DateTime.Now);
            regDto.OfficeId = webContext.OfficeId;
            regDto.setLastUpdUserId(webContext.UserId);
            // Status, tax id type and temporary authorization number are blanked, legal weight is
            // zeroed, every issue, effective, expiry and shipment date is set to
            // DateTime.MinValue, and the GA title indicator is set to "N".
            regDto.setRegSttsCd("");
            regDto.setLegalWgtQ(0);
            regDto.setTaxIdType("");
            regDto.setTmpAuthNbr("");
            regDto.setRegIssDt(System.DateTime.MinValue);
            regDto.setRegEffDt(System.DateTime.MinValue);
            regDto.setTmpAuthIssDt(System.DateTime.MinValue);
            regDto.setTmpAuthEffDt(System.DateTime.MinValue);
            regDto.setTmpAuthExpDt(System.DateTime.MinValue);
            regDto.setShipmentDt(System.DateTime.MinValue);
            regDto.GATitleInd = "N";
            return regDto;
        }

        private ActionResult HandleDeletedVehicleList(IFormCollection incommingFormCollection)
        {
            DeleteVehicleVM model = new DeleteVehicleVM();
            model.DeletedVehicleVMList = new List<DeleteVehicleVM.VehicleListVM>();
            ActionResult retfrmPost = null;
            // Dropdowns are bound before the posted values are applied, so both a first load and a
            // post start from populated lists.
            this.bindAllDropdowns(model);

            // A first request renders the initial list directly; only a post reaches the button
            // dispatch below.
            if (IsPostBack)
            {
                // Blocks on the asynchronous model update so that form_button_Name and the rows
                // are filled in before the switch reads them.
                this.TryUpdateModelAsync(model).Wait();
            }
            else
            {
                return this.InitialiZeDeletedVehicleList(false);
            }

            switch (model.form_button_Name)
            {
                // Delete hands off to InitializeForDeletevehicle with the raw form collection.
                case Utility.Core.Util.Buttons.DeleteVehicle_Delete:
                    retfrmPost = this.InitializeForDeletevehicle(incommingFormCollection);
                    break;

                // Clear, Find, the search button and any unknown button leave retfrmPost null, so
                // the method returns null for them.
                case Utility.Core.Util.Buttons.DeleteVehicle_Clear:
                    break;

                case Utility.Core.Util.Buttons.DeleteVehicle_Find:
                    break;

                case Utility.Core.Util.Buttons.Quit:   // the list page's Quit button (PAGE_QUIT: nothing posted it)
                    return this.Quit();

                case Utility.Core.Util.Buttons.DeleteVehicle_SearchButton:
                    break;

                case Utility.Core.Util.Buttons.Update:   // the list page's Update button (DeleteVehicle_Update: nothing posted it)
                    retfrmPost = this.DeletedVehicleList_Update(model, incommingFormCollection);
                    break;

                default:
                    break;
            }

            return retfrmPost;
        }

        public ActionResult DeletedVehicleList_Update(DeleteVehicleVM model,
            IFormCollection incommingFormCollection)
        {
            // ModelState is cleared so that only the validation errors raised below are shown.
            this.ModelState.Clear();
            SessionContext ctx = webContext.ToSessionContext();
            // The rows are converted to DTOs before validation because the second validation stage
            // checks the DTO list.
            List<DeleteVehicleDto> deleteVehsDtos = this.ModelToDeleteVehicleDto(model);
            // Supplement-level validation runs first, on the value object built from the model.
            this.errors = this._iSupplementQueryService.ValidateForDeleteVehicle(
                        model.ToDeleteVehicleVo(), ctx);
            // The DEV check runs only when the first stage found no errors, and its errors are
            // merged into the same collection.
            if (Constants.AppUtil.extractErrors(this.errors) == null)
            {
                this.errors.addAppErrors(this._iVehicleQueryService
                        .validateForDEV(deleteVehsDtos, ctx));
            }

            if (Constants.AppUtil.extractErrors(this.errors) == null)
            {
                if (Constants.AppUtil.extractErrors(this.errors) != null
                        || Constants.AppUtil.extractMessages(this.errors) != null)
                {
                    // Any remaining messages are copied into ModelState so that they appear on the
                    // confirmation view.
                    this._CoreUtil.setModelErrors(this.errors, this.ModelState);
                }
                
                // On success the model is flagged as an update, its dropdowns are rebound, and it
                // is shown in DeleteVehicleView.
                model.IsUpdate = true;
                this.bindAllDropdowns(model);

                return View("DeleteVehicleView", model);
            }
            else
            {
                // On failure the rows are rebuilt from the DTOs, which restores each row's
                // dropdown lists and shows external users the document statuses derived from the
                // deletion reason, and the list page is redisplayed with the errors.
                model.DeletedVehicleVMList = ConvertDeleteVehicleDtoToModel(deleteVehsDtos);
                this._CoreUtil.setModelErrors(this.errors, this.ModelState);               
                return View("DeletedVehicleList", model);
            }
        }
    }
        #endregion Delete Vehile End
}
