/*
 * Lists, edits and saves vehicle supplement records for the replace tag, replace cab card and
 * renew sticker functions, for the fleet and supplement held in webContext.
 * ReplaceTagShowVehicleList builds grid rows from stored records through
 * getReplaceTagGridRowsFromVehicleSupplement and overlays values the user posted.
 * updateSelectionEntry maps posted rows back onto freshly fetched supplement records and saves
 * each one with its documents. ReplaceTagGoToBilling chooses the next page once vehicles or a
 * supplement type exist. Every step branches on webContext.IrpFunction and often on the configured
 * base jurisdiction, and saves copy the session and transaction numbers back into webContext.
 */
using System.Collections.Generic;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Serilog;
using Utility.Core.MVC;
using Utility.Standard.Util;
using Unity;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Util;
using Microsoft.Extensions.Options;
using Utility.Core;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Interface;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Refetches every supplement record of the current fleet and supplement and keeps only
        /// those whose VehID matches a posted grid row. It copies that row's values onto the record
        /// by function and jurisdiction, then saves each record with its translog and any
        /// documents. The drop-down lists are rebound so the redisplayed page has its choices.
        /// </summary>
        private void updateSelectionEntry(ReplaceTagVM model)
        {
            // Clearing ModelState makes the re-rendered inputs show the model's values instead of
            // the values that were posted.
            this.ModelState.Clear();
            AppErrors appErrors = new AppErrors();
            SessionContext sessionContext = this.webContext.ToSessionContext();

            // AccountNumber is converted to int for the query; the other keys come straight from
            // webContext.
            VehicleSupplementDto[] vehicleSupplementDtos = this._iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(this.webContext.AccountNumber), this.webContext.FleetNumber, this.webContext.FleetExpCcYy, this.webContext.FleetExpMm, this.webContext.SupplementNbr);
            List<ReplaceTagVM.ReplaceTagGridRowVM> checkedRows = new List<ReplaceTagVM.ReplaceTagGridRowVM>();

            // With no posted rows, checkedRows stays empty, the filter below removes every record
            // and nothing is saved.
            if (model.ReplaceTagVMList != null && model.ReplaceTagVMList.Count > 0)
            {
                checkedRows = model.ReplaceTagVMList;
            }
            ExistingPlateDropdownList(model);
            ReplaceTagBindDropDownLists(model);
            // Example: stored records for vehicles 10, 11 and 12 with posted rows for 11 and 12
            // leave only 11 and 12 to update.
            vehicleSupplementDtos = vehicleSupplementDtos.Where(a => checkedRows.Any(b => a.VehID == b.VehId)).ToArray();

            foreach (VehicleSupplementDto updatedVehSupp in vehicleSupplementDtos)
            {
                // The record's service transaction id is put on webContext before this record is
                // saved.
                webContext.TransectionId = updatedVehSupp.SrvcTransId;
                VehicleSupplementDto updSessVehSupp = updatedVehSupp;

                // The posted row for this vehicle; if several rows share the VehId, the first one
                // is used.
                ReplaceTagVM.ReplaceTagGridRowVM tempRow1 = checkedRows.FirstOrDefault(a => a.VehId == updatedVehSupp.VehID);
                // Default only: TmpAuthF is set again from the posted Ta flag after the function
                // branches, so that later assignment decides the stored value.
                updatedVehSupp.TmpAuthF = "N";
                if (webContext.IrpFunction.Equals(Constants.FunctionTypes.REPLACETAG))
                {
                    // In the MO jurisdiction each posted check box becomes a "Y" or "N" flag,
                    // including the second-plate fields; a blank comment is stored as an empty
                    // string.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.IRP_JURIS.MO))
                    {
                        updatedVehSupp.DelReasonInd = tempRow1.Reason;
                        updatedVehSupp.Comments = StringUtil.isBlank(tempRow1.Comment) ? String.Empty : tempRow1.Comment;
                        updatedVehSupp.SecondPlateF = tempRow1.SecondPlate ? "Y" : "N";
                        updatedVehSupp.SecondPlateFeeOverrideF = tempRow1.SecondPlateFeeOverride ? "Y" : "N";
                        updatedVehSupp.TearFeeOvrrd = tempRow1.TAFeeOverride ? "Y" : "N";
                        updatedVehSupp.PltFeeOvrrdF = tempRow1.ReplacementPlateFeeOverride ? "Y" : "N";
                        updatedVehSupp.TmpAuthF = tempRow1.Ta ? "Y" : "N";
                        // For reason LILW the plate fee override is forced to "Y" even when the
                        // user left it unchecked; for example, reason LILW with the override box
                        // clear is saved as "Y".
                        if (StringUtil.equalsIgnoreCase(updatedVehSupp.DelReasonInd, ReplaceTagVM.ReasonCodes.LILW) && StringUtil.equalsIgnoreCase(updatedVehSupp.PltFeeOvrrdF, "N"))
                        {
                            updatedVehSupp.PltFeeOvrrdF = "Y";
                        }
                    }
                    else
                    {
                        // Other jurisdictions store one plate fee override and a sticker override,
                        // plus the existing-plate choice and number, with blank text stored as an
                        // empty string.
                        updatedVehSupp.PltFeeOvrrdF = tempRow1.FeeOverride ? "Y" : "N";
                        updatedVehSupp.StickerFeeOverride = tempRow1.StkrFeeOverride ? "Y" : "N";
                        updatedVehSupp.DelReasonInd = tempRow1.Reason;
                        updatedVehSupp.Comments = StringUtil.isBlank(tempRow1.Comment) ? String.Empty : tempRow1.Comment;
                        updatedVehSupp.ExistingPlateF = StringUtil.isBlank(tempRow1.UseExistingPlate) ? String.Empty : tempRow1.UseExistingPlate;
                        updatedVehSupp.ExistingPlateNbr = StringUtil.isBlank(tempRow1.ExistingPlate) ? String.Empty : tempRow1.ExistingPlate;
                    }
                }
                else if (webContext.IrpFunction.Equals(Constants.FunctionTypes.REPLACECABCARD))
                {
                    // Replace cab card stores the reason and the cab card and TA fee overrides
                    // from the posted row.
                    updatedVehSupp.TmpAuthF = tempRow1.Ta ? "Y" : "N";
                    updatedVehSupp.DelReasonInd = tempRow1.Reason;
                    updatedVehSupp.CabCardFeeOvrrdF = tempRow1.FeeOverride ? "Y" : "N";
                    updatedVehSupp.TearFeeOvrrd = tempRow1.TAFeeOverride ? "Y" : "N";
                }
                else if (webContext.IrpFunction.Equals(Constants.FunctionTypes.RENEWSTICKER))
                {
                    // Renew sticker takes only the comment from the posted row here.
                    updatedVehSupp.Comments = StringUtil.isBlank(tempRow1.Comment) ? String.Empty : tempRow1.Comment;
                }
                // For any function other than these three, the TA fee override is cleared to an
                // empty string.
                if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Constants.FunctionTypes.RENEWSTICKER, Constants.FunctionTypes.REPLACETAG, Constants.FunctionTypes.REPLACECABCARD))
                {
                    updatedVehSupp.TearFeeOvrrd = string.Empty;
                }
                updatedVehSupp.TmpAuthF = tempRow1.Ta ? "Y" : "N";
                // When Ta is on, the day count is the first comma-separated entry of the
                // TANoOfDays setting, so a setting of "30,60" gives 30; otherwise it is 0. A
                // non-numeric first entry makes Convert.ToInt16 throw.
                updatedVehSupp.TmpAuthDaysNbr = tempRow1.Ta ? Convert.ToInt16(Constants.UtilSettings.TANoOfDays.Split(',')[0]) : Convert.ToInt16(0);
                // Audit stamp: local current time and the logged-in user.
                updatedVehSupp.setLastUpdTs(DateTime.Now);
                updatedVehSupp.setLastUpdUserId(this.webContext.UserId);
                // All posted rows for this vehicle are handed to getDocumentVos.
                List<ReplaceTagVM.ReplaceTagGridRowVM> gridRows = model.ReplaceTagVMList.Where(a => a.VehId == updatedVehSupp.VehID).ToList();
                List<DocumentsVo> docVOList = new List<DocumentsVo>();
                // External users build documents only when no "VEH" document relation exists yet
                // for this vehicle; internal users always build them.
                if (!webContext.IsInternal)
                {
                    List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(updatedVehSupp.AccountNo, (int)updatedVehSupp.FleetNo, (int)updatedVehSupp.SuppNo, (int)updatedVehSupp.FltExpYr, (int)updatedVehSupp.FltExpM, updatedVehSupp.VehID, "VEH");
                    if (mcsDocumentRelIrpDtoList.Count == 0)
                        docVOList = getDocumentVos(gridRows, model);
                }
                else
                    docVOList = getDocumentVos(gridRows, model);
                // The document update runs only when there are documents, passing the user's scan
                // now or later choice.
                if (docVOList.Count > 0) {
                    _iVehicleCommandService.updateVehDocwithTranslog(docVOList, updatedVehSupp, sessionContext, model.scanDocumentNowOrLater);
                }
                // After saving, the session and transaction numbers held in sessionContext are
                // copied back to webContext, so the next record and later requests use them.
                _iVehicleCommandService.updateVehSuppwithTranslog(updSessVehSupp, updatedVehSupp, sessionContext);
                this.webContext.SessionNbr = sessionContext.SessionNbr;
                this.webContext.TransectionId = sessionContext.TransectionId;
            }
        }

        #region Replace Tag
        /// <summary>
        /// Rebuilds the vehicle grid for the current function and returns the VEHCOMMONTL1 view.
        /// The view result is created before the model is filled and returned at the end. When
        /// ModelState is invalid, the posted model is shown unchanged.
        /// </summary>
        [NonAction]
        private ActionResult ReplaceTagShowVehicleList(ReplaceTagVM model)
        {
            // Paging restarts at the first page whenever the list is rebuilt.
            model.CurrentPage = "1";
            ActionResult actionResult = this.View(ControllerConstants.DisplayPage.VEHCOMMONTL1.ToString(), model);

            if (this.ModelState.IsValid)
            {
                // Cleared so the rendered inputs show the rebuilt rows rather than the posted
                // values.
                this.ModelState.Clear();

                FleetDto fleetDto3 = this._iFleetQueryService.getFleet(Convert.ToInt32(this.webContext.AccountNumber), this.webContext.FleetNumber, this.webContext.FleetExpCcYy, this.webContext.FleetExpMm);
                VehicleSupplementDto[] vehicleSupplementDtos = this._iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(this.webContext.AccountNumber), this.webContext.FleetNumber, this.webContext.FleetExpCcYy, this.webContext.FleetExpMm, this.webContext.SupplementNbr);
                // isPermanentTrlFlt is true only when the base jurisdiction is ID, the function is
                // RENEWSTICKER, the fleet was found and its type is the permanent trailer fleet
                // type.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.IRP_JURIS.ID) && StringUtil.equalsIgnoreCase(this.webContext.IrpFunction, Constants.FunctionTypes.RENEWSTICKER) && fleetDto3 != null && StringUtil.equalsIgnoreCase(fleetDto3.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                    model.isPermanentTrlFlt = true;
                else
                    model.isPermanentTrlFlt = false;
                // The stored values come first; the view-type branches below may replace or
                // overlay them.
                List<ReplaceTagVM.ReplaceTagGridRowVM> replaceTagGridRows = getReplaceTagGridRowsFromVehicleSupplement(vehicleSupplementDtos, model);

                // In Edit view, stored rows matching a posted row by VehId are marked selected and
                // take the posted values. Rows are filtered by function: Plate true for replace
                // tag, Sticker true for renew sticker, Plate false for replace cab card. Rows
                // without a posted match keep their stored values and stay unselected.
                if (model.ViewType == ReplaceTagVM.ViewTypes.Edit)
                {
                    if (StringUtil.equalsIgnoreCaseOr(this.webContext.IrpFunction, Constants.FunctionTypes.REPLACETAG))
                    {
                        foreach (ReplaceTagVM.ReplaceTagGridRowVM tempRow in from a in replaceTagGridRows where a.Plate == true select a)
                        {
                            var tagRow = model.ReplaceTagVMList?.FirstOrDefault(a => a.VehId == tempRow.VehId);
                            if (tagRow == null) continue;
                            tempRow.SelectFlag = true;
                            tempRow.Reason = tagRow.Reason;
                            tempRow.Ta = tagRow.Ta;
                            tempRow.Comment = tagRow.Comment;
                            tempRow.TAFeeOverride = tagRow.TAFeeOverride;
                            // MO takes the replacement-plate and second-plate fields; other
                            // jurisdictions take the general fee, sticker, cab card, police check,
                            // vanity plate and remanufacture fields.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.IRP_JURIS.MO))
                            {
                                tempRow.ReplacementPlateFeeOverride = tagRow.ReplacementPlateFeeOverride;
                                tempRow.SecondPlate = tagRow.SecondPlate;
                                tempRow.SecondPlateFeeOverride = tagRow.SecondPlateFeeOverride;
                            }
                            else
                            {
                                tempRow.FeeOverride = tagRow.FeeOverride;
                                tempRow.StkrFeeOverride = tagRow.StkrFeeOverride;
                                tempRow.PoliceVeryfication = tagRow.PoliceVeryfication;
                                tempRow.CabCardFeeOverride = tagRow.CabCardFeeOverride;
                                tempRow.VanityPlateNbr = tagRow.VanityPlateNbr;
                                tempRow.remanufacture = tagRow.remanufacture;
                            }
                        }
                        model.ReplaceTagVMList = replaceTagGridRows;
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(this.webContext.IrpFunction, Constants.FunctionTypes.RENEWSTICKER))
                    {
                        foreach (ReplaceTagVM.ReplaceTagGridRowVM tempRow in from a in replaceTagGridRows where a.Sticker == true select a)
                        {
                            var tagRow = model.ReplaceTagVMList?.FirstOrDefault(a => a.VehId == tempRow.VehId);
                            if (tagRow == null) continue;
                            tempRow.SelectFlag = true;
                            tempRow.Reason = tagRow.Reason;
                            tempRow.FeeOverride = tagRow.FeeOverride;
                            tempRow.StkrFeeOverride = tagRow.StkrFeeOverride;
                            tempRow.TAFeeOverride = tagRow.TAFeeOverride;
                            tempRow.PoliceVeryfication = tagRow.PoliceVeryfication;
                            tempRow.CabCardFeeOverride = tagRow.CabCardFeeOverride;
                            tempRow.Ta = tagRow.Ta;
                            tempRow.Comment = tagRow.Comment;
                            // The verification date is carried over only for a permanent trailer
                            // fleet.
                            if (model.isPermanentTrlFlt)
                            {
                                tempRow.VehicleVerificationDate = tagRow.VehicleVerificationDate;
                            }
                        }
                        model.ReplaceTagVMList = replaceTagGridRows;
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(this.webContext.IrpFunction, Constants.FunctionTypes.REPLACECABCARD))
                    {
                        foreach (ReplaceTagVM.ReplaceTagGridRowVM tempRow in from a in replaceTagGridRows where a.Plate == false select a)
                        {
                            var tagRow = model.ReplaceTagVMList?.FirstOrDefault(a => a.VehId == tempRow.VehId);
                            if (tagRow == null) continue;
                            tempRow.SelectFlag = true;
                            tempRow.Reason = tagRow.Reason;
                            tempRow.FeeOverride = tagRow.FeeOverride;
                            tempRow.StkrFeeOverride = tagRow.StkrFeeOverride;
                            tempRow.TAFeeOverride = tagRow.TAFeeOverride;
                            tempRow.PoliceVeryfication = tagRow.PoliceVeryfication;
                            tempRow.CabCardFeeOverride = tagRow.CabCardFeeOverride;
                            tempRow.Ta = tagRow.Ta;
                            tempRow.Comment = tagRow.Comment;
                        }
                        model.ReplaceTagVMList = replaceTagGridRows;
                    }
                }
                // model.Vin ends up holding the Vin of the last row; an empty list leaves it
                // unchanged.
                foreach (ReplaceTagVM.ReplaceTagGridRowVM gridrow in replaceTagGridRows)
                {
                    model.Vin = gridrow.Vin;
                }
                // Sets the per-row flag the rows need from the model-level permanent trailer
                // decision.
                if (model.isPermanentTrlFlt)
                {
                    replaceTagGridRows.ForEach(e => e.IsPermanentTrlFlt = true);
                }
                // The warning flag depends only on the fleet type, not on jurisdiction or
                // function, so it can be set when isPermanentTrlFlt is false.
                if (StringUtil.equalsIgnoreCase(fleetDto3.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                {
                    replaceTagGridRows.ForEach(e => e.WarningMessageForBlueSkyTrailerFleetFlag = true);
                }
                // In CommonEntry view the stored rows are shown as built.
                if (model.ViewType.ToString().Equals(ControllerConstants.CommonEntry))
                {
                    model.ReplaceTagVMList = replaceTagGridRows;
                }
                else if (model.ViewType.ToString().Equals("View"))
                {
                    // In View mode each stored row is replaced by the whole posted row with the
                    // same VehId, so posted values win where a match exists.
                    for (int i = 0; i < replaceTagGridRows.Count; ++i)
                    {
                        if (model.ReplaceTagVMList != null)
                        {
                            ReplaceTagVM.ReplaceTagGridRowVM tempRow = model.ReplaceTagVMList.FirstOrDefault(a => a.VehId == replaceTagGridRows[i].VehId);
                            if (tempRow != null)
                            {
                                replaceTagGridRows[i] = tempRow;
                            }
                        }
                    }
                    model.ReplaceTagVMList = replaceTagGridRows;
                }
                if (model.ReplaceTagVMList != null)
                {
                    // Rows are shown in ascending Vin order whatever the source.
                    model.ReplaceTagVMList = model.ReplaceTagVMList.OrderBy(e => e.Vin).ToList();
                }
                // Sets the HtmlIdFlags entry keyed by the generated HTML id of the SupplementType
                // field.
                this.HtmlIdFlags[WelvidexGenericHtmlHelper.cIdForController(_ReplaceTagVMHelper, m => m.SupplementType).ToString()] = true;
                this.ReplaceTagBindDropDownLists(model);
                this.ExistingPlateDropdownList(model);
                // The view type is reset to CommonEntry after the rows are built, whatever it was
                // on entry.
                model.ViewType = ReplaceTagVM.ViewTypes.CommonEntry;
                // Pending application errors are moved into ModelState and then cleared, so they
                // show on this page only once.
                if (this.webContext.AppErrors != null && this.webContext.AppErrors.Size() > 0)
                {
                    this._CoreUtil.setModelErrors(this.webContext.AppErrors.Get(), this.ModelState);
                    this.webContext.AppErrors.Clear();
                }
            }
            return actionResult;
        }

        /// <summary>
        /// Builds one grid row per supplement record, in the same order. It loads the fleet once
        /// and the registrant and vehicle details for each record. Fields are filled according to
        /// the current function, with check boxes set when the stored flag equals CHAR_Y, ignoring
        /// case.
        /// </summary>
        [NonAction]
        private List<ReplaceTagVM.ReplaceTagGridRowVM> getReplaceTagGridRowsFromVehicleSupplement(VehicleSupplementDto[] vehicleSupplementDtos, ReplaceTagVM model)
        {
            List<ReplaceTagVM.ReplaceTagGridRowVM> replaceTagGridRowVMList = [];
            FleetDto fleetDto = this._iFleetQueryService.getFleet(Convert.ToInt32(this.webContext.AccountNumber), this.webContext.FleetNumber, this.webContext.FleetExpCcYy, this.webContext.FleetExpMm);
            foreach (VehicleSupplementDto vehicleSupplementDto in vehicleSupplementDtos)
            {
                RegistrantDto registrantDto7 = this._iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                VehicleDto vehicleDto = this._iVehicleQueryService.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());
                ReplaceTagVM.ReplaceTagGridRowVM replaceTagGridRow = new ReplaceTagVM.ReplaceTagGridRowVM();
                replaceTagGridRow.UnitNbr = registrantDto7.getUnitNo();
                replaceTagGridRow.Vin = vehicleDto.getVin();
                replaceTagGridRow.VehId = vehicleSupplementDto.getVehId();
                replaceTagGridRow.PlateNbr = registrantDto7.PlateNbr;
                replaceTagGridRow.UseExistingPlate = vehicleSupplementDto.ExistingPlateF;
                replaceTagGridRow.ExistingPlate = vehicleSupplementDto.ExistingPlateNbr;
                replaceTagGridRow.Reason = vehicleSupplementDto.DelReasonInd;
                replaceTagGridRow.RegId = registrantDto7.RegID;

                if (webContext.IrpFunction.Equals(Constants.FunctionTypes.REPLACETAG))
                {
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.IRP_JURIS.MO))
                    {
                        // The second plate option is enabled only when the registrant's gross
                        // weight group is in EnableSecondPlateWgtGrps.
                        if (Constants.EnableSecondPlateWgtGrps.Contains(registrantDto7.GrossWgtQ)) replaceTagGridRow.IsSecondPlateEnabled = true;
                        replaceTagGridRow.PlateType = string.IsNullOrEmpty(registrantDto7.PlateType) ? "" : registrantDto7.PlateType;
                        // The vehicle type is the BDYSTYL code table description of the trimmed
                        // body style in the user's language, or empty when no body style is
                        // stored.
                        replaceTagGridRow.VehicleType = string.IsNullOrEmpty(vehicleDto.BodyStyleInd) ? "" : this._iCodeTableQueryService.getCodeTableDesc("BDYSTYL", vehicleDto.getBodyStyleInd().Trim(), this.webContext.UserLanguagePref);
                        replaceTagGridRow.SecondPlate = StringUtil.equalsIgnoreCase(vehicleSupplementDto.SecondPlateF, Constants.CHAR_Y);
                        replaceTagGridRow.SecondPlateFeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.SecondPlateFeeOverrideF, Constants.CHAR_Y);
                        replaceTagGridRow.ReplacementPlateFeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.PltFeeOvrrdF, Constants.CHAR_Y);
                    }
                    else
                    {
                        replaceTagGridRow.FeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.PltFeeOvrrdF, Constants.CHAR_Y);
                    }
                    replaceTagGridRow.Plate = true;
                    replaceTagGridRow.Comment = vehicleSupplementDto.Comments;
                    replaceTagGridRow.Sticker = false;
                    replaceTagGridRow.TAFeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.TearFeeOvrrd, Constants.CHAR_Y);
                    replaceTagGridRow.StkrFeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.StickerFeeOverride, Constants.CHAR_Y);
                    replaceTagGridRow.CabCardFeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.CabCardFeeOvrrdF, Constants.CHAR_Y);
                    replaceTagGridRow.Ta = StringUtil.equalsIgnoreCase(vehicleSupplementDto.TmpAuthF, Constants.CHAR_Y);
                    // The vanity plate number is shown only when the existing plate flag equals
                    // CHAR_Y exactly; this comparison is case-sensitive, unlike the others.
                    replaceTagGridRow.VanityPlateNbr = vehicleSupplementDto.ExistingPlateF == Constants.CHAR_Y ? vehicleSupplementDto.ExistingPlateNbr : String.Empty;
                    replaceTagGridRow.remanufacture = StringUtil.equalsIgnoreCase(vehicleSupplementDto.Remanufacture, Constants.CHAR_Y);
                    // The plate expiry stays blank for permanent trailer and logo fleets; other
                    // fleets show the registrant's TrlLstFeeCcYy.
                    replaceTagGridRow.plateExpNbr = StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type) ? string.Empty : registrantDto7.TrlLstFeeCcYy;
                }
                
                // For replace cab card, FeeOverride reflects the cab card fee override flag rather
                // than the plate fee flag, and Sticker follows NewStkrF.
                if (webContext.IrpFunction.Equals(Constants.FunctionTypes.REPLACECABCARD))
                {
                    replaceTagGridRow.Sticker = vehicleSupplementDto.NewStkrF == Constants.CHAR_Y;
                    replaceTagGridRow.Ta = vehicleSupplementDto.TmpAuthF == Constants.CHAR_Y;
                    replaceTagGridRow.Plate = false;
                    replaceTagGridRow.FeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.CabCardFeeOvrrdF, Constants.CHAR_Y);
                    replaceTagGridRow.TAFeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.TearFeeOvrrd, Constants.CHAR_Y);
                }
                // For renew sticker, FeeOverride reflects AdmF, and the verification date comes
                // from the registrant.
                if (webContext.IrpFunction.Equals(Constants.FunctionTypes.RENEWSTICKER))
                {
                    replaceTagGridRow.Sticker = true;
                    replaceTagGridRow.Plate = false;
                    replaceTagGridRow.Ta = vehicleSupplementDto.TmpAuthF == Constants.CHAR_Y;
                    replaceTagGridRow.FeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.AdmF, Constants.CHAR_Y);
                    replaceTagGridRow.TAFeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.TearFeeOvrrd, Constants.CHAR_Y);
                    replaceTagGridRow.StkrFeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.StickerFeeOverride, Constants.CHAR_Y);
                    replaceTagGridRow.CabCardFeeOverride = StringUtil.equalsIgnoreCase(vehicleSupplementDto.CabCardFeeOvrrdF, Constants.CHAR_Y);
                    replaceTagGridRow.VehicleVerificationDate = registrantDto7.VehicleVerificationDate;
                    replaceTagGridRow.Comment = vehicleSupplementDto.Comments;
                }

                replaceTagGridRowVMList.Add(replaceTagGridRow);
            }

            return replaceTagGridRowVMList;
        }
        #endregion

        #region Go To Billing
        /// <summary>
        /// Stays on the VEHCOMMONTL1 view unless vehicles were processed or a supplement type is
        /// set. Otherwise, external users in any of the three functions and internal users in
        /// replace tag are redirected to the ProcessRequest page. All other cases go to the page
        /// returned by the program predictor's edit forward.
        /// </summary>
        [NonAction]
        private ActionResult ReplaceTagGoToBilling(ReplaceTagVM model)
        {
            ActionResult actionResult = View(ControllerConstants.DisplayPage.VEHCOMMONTL1.ToString(), model);
            if (model.VehiclesProcessed > 0 || StringUtil.isNotBlank(model.SupplementType))
            {
                if (!webContext.IsInternal && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Constants.FunctionTypes.REPLACETAG, Constants.FunctionTypes.REPLACECABCARD, Constants.FunctionTypes.RENEWSTICKER))
                {
                    return RedirectToAction(ControllerConstants.ProcessRequest, ControllerConstants.VEHICLE, new { displayPage = ControllerConstants.DisplayPage.PROCESSREQUEST });
                }
                if (webContext.IsInternal && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Constants.FunctionTypes.REPLACETAG))
                {
                    return RedirectToAction(ControllerConstants.ProcessRequest, ControllerConstants.VEHICLE, new { displayPage = ControllerConstants.DisplayPage.PROCESSREQUEST });
                }

                ProgramPredictor programPredictor = this._programPredictor;
                actionResult = programPredictor.getEditForward(this.webContext);
            }
            return actionResult;
        }
        #endregion
    }
}
