/*
 * Handles the replace-tag screen's postbacks. Grid choices are applied to vehicle supplement
 * records, the grid is shown or hidden when the supplement type changes, each RTG vehicle's plate
 * is checked against an external registration lookup, required-document lists are built, and the
 * user is sent on to the cancel screen. Each step reads the current account, fleet, fleet expiry
 * and supplement number from webContext. Each returns the REPLACE_TAG view with its messages
 * placed in ModelState through _CoreUtil.setModelErrors. The function code in
 * webContext.IrpFunction (RTG, RCC or RST) decides which grid columns are applied and which
 * documents are listed.
 */
#region Namespace
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Core.Util;
using Utility.Core.MVC;
using Utility.Core.Interface;
using Utility.Standard.Dto.UIC;
using Utility.Core.Models.Account;
using Utility.Standard.Dto.UIC.LCS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
#endregion
namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Non Actions

        /// <summary>
        /// Applies the checked grid rows to their vehicle supplement records. An invalid model
        /// comes back unchanged with its validation errors. Otherwise each supplement whose vehicle
        /// is in ReplaceTagVMList is updated with a before copy for the transaction log. A success
        /// message is added and the document statuses are reset once at least one record has been
        /// written.
        /// </summary>
        [NonAction]
        private ActionResult ReplaceTagProceedFromUpdateView(ReplaceTagVM model)
        {
            // The result is built before validation so that an invalid model falls through to the
            // final return as it was posted.
            ActionResult rsltReplaceTagView = View(DisplayPage.REPLACE_TAG.ToString(), model);

            if (ModelState.IsValid)
            {
                // Clearing ModelState makes the redisplayed view render the values set on the
                // model below rather than the posted ones, and drops earlier errors.
                ModelState.Clear();

                AppErrors errors = new AppErrors();

                // One SessionContext is shared by every write in the loop; its SessionNbr and
                // TransectionId are read back into webContext after each write.
                SessionContext context = webContext.ToSessionContext();

                VehicleSupplementDto[] vehSuppColl = _iVehicleQueryService.fetchVehicleSuppDetails(
                                                                                                 Convert.ToInt32(webContext.AccountNumber),
                                                                                                 webContext.FleetNumber,
                                                                                                 webContext.FleetExpCcYy,
                                                                                                 webContext.FleetExpMm,
                                                                                                 webContext.SupplementNbr);

                List<ReplaceTagVM.ReplaceTagGridRowVM> checkedRows = model.ReplaceTagVMList;

                // The drop-down lists are rebound here so the view has its options whether or not
                // any record is updated.
                ReplaceTagBindDropDownLists(model);
                ExistingPlateDropdownList(model);

                // Keeps only supplements whose VehID appears in the grid, in the fetched order;
                // for example, fetched vehicles 10, 11 and 12 with grid rows for 11 and 12 leave
                // two records.
                vehSuppColl = vehSuppColl.Where(a => checkedRows.Any(b => a.VehID == b.VehId))
                                         .ToArray();

                // Set at the end of each pass, so it is true exactly when the filter above left at
                // least one record; with none, no message is added and the first view is returned.
                bool at_least_one_updated = false;
                foreach (VehicleSupplementDto vehSuppDto in vehSuppColl)
                {
                    // The supplement's own service transaction is made current before its update;
                    // it is replaced from the context after the write.
                    webContext.TransectionId = vehSuppDto.SrvcTransId;

                    // Snapshot of the record before any field below is changed; it is passed as
                    // the old image to updateVehSuppwithTranslog.
                    VehicleSupplementDto vehSuppDtoOld = new VehicleSupplementDto(vehSuppDto);

                    // The registrant is fetched twice: obj is left untouched as the before image
                    // for the "B" log entry, while objnew is edited, saved and logged as "A".
                    var obj = _iVehicleQueryService.fetchRegistrantDetails(vehSuppDto.RegId);
                    var objnew = _iVehicleQueryService.fetchRegistrantDetails(vehSuppDto.RegId);

                    // The row for this vehicle is matched by VehId; if several rows share a VehId,
                    // the first is used.
                    ReplaceTagVM.ReplaceTagGridRowVM row = checkedRows.FirstOrDefault(a => a.VehId == vehSuppDto.VehID);
                    vehSuppDto.TmpAuthF = "N";

                    // RTG copies the grid's check boxes into "Y"/"N" flags on the record.
                    if (webContext.IrpFunction.Equals("RTG"))
                    {
                        vehSuppDto.SecondPlateF = row.SecondPlate ? "Y" : "N";
                        vehSuppDto.SecondPlateFeeOverrideF = row.SecondPlateFeeOverride ? "Y" : "N";
                        // With base jurisdiction MO the plate fee override comes from the
                        // ReplacementPlateFeeOverride column; elsewhere it comes from FeeOverride.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                        {
                            vehSuppDto.PltFeeOvrrdF = row.ReplacementPlateFeeOverride ? "Y" : "N";
                        }
                        else
                        {
                            vehSuppDto.PltFeeOvrrdF = row.FeeOverride ? "Y" : "N";
                        }
                        vehSuppDto.StickerFeeOverride = row.StkrFeeOverride ? "Y" : "N";
                        vehSuppDto.TearFeeOvrrd = row.TAFeeOverride ? "Y" : "N";
                        vehSuppDto.DelReasonInd = row.Reason;
                        vehSuppDto.CabCardFeeOvrrdF = row.CabCardFeeOverride ? "Y" : "N";
                        vehSuppDto.Comments = StringUtil.isBlank(row.Comment) ? string.Empty : row.Comment;
                        // NewPlateF and the existing-plate fields both depend on VanityPlateNbr.
                        // When a number is entered, it is stored as the existing, personalized
                        // plate. When the field is empty, a new plate is flagged and the
                        // existing-plate fields are cleared.
                        vehSuppDto.NewPlateF = StringUtil.isBlank(row.VanityPlateNbr) ? "Y" : "N";
                        vehSuppDto.Remanufacture = row.remanufacture ? "Y" : "N";
                        if (StringUtil.isNotEmpty(row.VanityPlateNbr))
                        {
                            vehSuppDto.ExistingPlateF = "Y";
                            vehSuppDto.ExistingPlateNbr = row.VanityPlateNbr;
                            vehSuppDto.PersonalizedF = "Y";
                        }
                        else
                        {
                            vehSuppDto.ExistingPlateF = "N";
                            vehSuppDto.ExistingPlateNbr = string.Empty;
                            vehSuppDto.PersonalizedF = "N";
                        }
                    }
                    else if (webContext.IrpFunction.Equals("RCC"))
                    {
                        // Only in base jurisdiction DC is the sticker flag taken from the grid;
                        // elsewhere NewStkrF keeps its fetched value.
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                        {
                            vehSuppDto.NewStkrF = row.Sticker ? "Y" : "N";
                        }

                        vehSuppDto.TmpAuthF = row.Ta ? "Y" : "N";
                        vehSuppDto.DelReasonInd = row.Reason;
                        vehSuppDto.CabCardFeeOvrrdF = row.FeeOverride ? "Y" : "N";
                        vehSuppDto.TearFeeOvrrd = row.TAFeeOverride ? "Y" : "N";
                        // Both CabCardFeeOvrrdF and AdmF follow the same FeeOverride check box in
                        // RCC.
                        vehSuppDto.AdmF = row.FeeOverride ? "Y" : "N";
                    }
                    else if (webContext.IrpFunction.Equals("RST"))
                    {
                        vehSuppDto.StickerFeeOverride = row.StkrFeeOverride ? "Y" : "N";
                        vehSuppDto.TearFeeOvrrd = row.TAFeeOverride ? "Y" : "N";
                        vehSuppDto.DelReasonInd = row.Reason;
                        vehSuppDto.AdmF = row.FeeOverride ? "Y" : "N";
                        vehSuppDto.Comments = StringUtil.isBlank(row.Comment) ? string.Empty : row.Comment;
                        vehSuppDto.CabCardFeeOvrrdF = row.CabCardFeeOverride ? "Y" : "N";
                        // For a permanent trailer fleet the verification date is set on objnew,
                        // which is saved further down; an empty date goes through
                        // ConvertToDateTime with an empty string.
                        if (model.isPermanentTrlFlt)
                        {
                            objnew.VehicleVerificationDate = row.VehicleVerificationDate.HasValue ? StringUtil.ConvertToDateTime(row.VehicleVerificationDate) : StringUtil.ConvertToDateTime(string.Empty);
                        }

                    }
                    // For any function code other than these three, none of the branches above ran
                    // and the tear fee override is blanked.
                    if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction,
                                       new string[] { "RST", "RTG", "RCC" }))
                    {
                        vehSuppDto.TearFeeOvrrd = string.Empty;
                    }

                    // Applies to every function code. A checked TA uses the first comma-separated
                    // entry of the TANoOfDays setting, so "30,60" gives 30, and an unchecked TA
                    // gives 0; Convert.ToInt16 throws if that entry is not a number.
                    vehSuppDto.TmpAuthF = row.Ta ? "Y" : "N";
                    vehSuppDto.TmpAuthDaysNbr = row.Ta ? ((Convert.ToInt16(Constants.UtilSettings.TANoOfDays.Split(',')[0])))
                                                           : Convert.ToInt16(0);
                    vehSuppDto.setLastUpdTs(DateTime.Now);
                    vehSuppDto.setLastUpdUserId(webContext.UserId);

                    // The old and new images go together so the command service can write the
                    // change and its log entry; the context then carries the session and
                    // transaction numbers used.
                    _iVehicleCommandService.updateVehSuppwithTranslog(vehSuppDtoOld, vehSuppDto, context);

                    webContext.SessionNbr = context.SessionNbr;
                    webContext.TransectionId = context.TransectionId;

                    // For permanent trailer fleets the registrant write is bracketed by before
                    // ("B") and after ("A") log entries for MCS_IR_REG under the context's
                    // transaction.
                    if (model.isPermanentTrlFlt)
                    {
                        _irpTransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_IR_REG, "U", "B", TransLog.VEHICLE, obj.getString());
                        webContext.SessionNbr = context.SessionNbr;
                        webContext.TransectionId = context.TransectionId;
                        objnew.setLastUpdUserId(webContext.UserId);
                        objnew.setLastUpdTs(DateTime.Now);
                        objnew.OfficeId = webContext.OfficeId;
                        _iVehicleCommandService.updateRegistrant(objnew);
                        _irpTransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_IR_REG, "U", "A", TransLog.VEHICLE, objnew.getString());
                        webContext.SessionNbr = context.SessionNbr;
                        webContext.TransectionId = context.TransectionId;
                    }

                    at_least_one_updated = true;
                }
                if (at_least_one_updated)
                {
                    // Success message IRPVEH270 is added only after at least one write.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH270));

                    // The view returns to normal mode with the three document statuses reset to
                    // outstanding for the next entry.
                    model.ViewType = ReplaceTagVM.ViewTypes.NORMAL;
                    model.Srlv6 = DocumentStatus.OUTSTANDING;
                    model.OriginalOwnerShip = DocumentStatus.OUTSTANDING;
                    model.PoliceReport = DocumentStatus.OUTSTANDING;

                    // Emptying the grid list means the redisplayed view shows no selected rows.
                    model.ReplaceTagVMList.Clear();
                    _CoreUtil.setModelErrors(errors, ModelState);
                    // When vehicles were processed, a ViewData flag keyed by the SupplementType
                    // control's generated id is set to true.
                    if (model.VehiclesProcessed > 0)
                    {
                        ViewData[WelvidexGenericHtmlHelper.cIdForController(_ReplaceTagVMHelper,
                                                                                    m => m.SupplementType).ToString()] = true;
                    }
                    rsltReplaceTagView = View(DisplayPage.REPLACE_TAG.ToString(), model);
                }
            }

            return rsltReplaceTagView;
        }

        /// <summary>
        /// Shows the grid whenever a supplement type is chosen; the vehicle count is shown and
        /// required only for "RPT", compared case-sensitively. A null or blank type hides all
        /// three.
        /// </summary>
        private ActionResult SupplementType_SelectedIndexChanged(ReplaceTagVM model)
        {
            ActionResult rtn = null;
            model.IsDisplayGrid = false;
            if (StringUtil.isNotBlank(model.SupplementType))
            {
                model.IsDisplayGrid = true;

                if (model.SupplementType.Equals("RPT"))
                {
                    model.isVehicleCountDisplay = true;
                    model.isVehicleCountRequired = true;
                }
                else
                {
                    model.isVehicleCountDisplay = false;
                    model.isVehicleCountRequired = false;
                }
            }
            else
            {
                model.IsDisplayGrid = false;
                model.isVehicleCountDisplay = false;
                model.isVehicleCountRequired = false;
            }

            rtn = View(DisplayPage.REPLACE_TAG.ToString(), model);

            return rtn;

        }

        /// <summary>
        /// Checks each RTG vehicle's registrant plate against the plate the external registration
        /// lookup returns. It adds one IRPVEH488 message per mismatch, an IRPSUPP44 error when the
        /// supplement has no RTG vehicles, and IRPVEH487 when nothing was wrong.
        /// </summary>
        private ActionResult btnRegistration_Click(ReplaceTagVM model)
        {
            Boolean errorOccured = false;

            fillDocumentDDl(model);

            ActionResult rsltReplaceTagView = View(DisplayPage.REPLACE_TAG.ToString(), model);

            // Only supplement records with function RTG are fetched.
            List<VehicleSupplementDto> vehSupplementCollection = _iVehicleQueryService.fetchVehicleSuppDetails(
                                                                                                    Convert.ToInt32(webContext.AccountNumber),
                                                                                                    webContext.FleetNumber,
                                                                                                    webContext.FleetExpCcYy,
                                                                                                    webContext.FleetExpMm,
                                                                                                    webContext.SupplementNbr,
                                                                                                    new string[] { "RTG" });
            if (vehSupplementCollection != null && vehSupplementCollection.Count > 0)
            {
                for (int i = 0; i < vehSupplementCollection.Count; i++)
                {
                    // The fleet vehicle detail supplies the RegId used to find the registrant
                    // whose plate is compared.
                    var vehDetail = _iVehicleQueryService.getFleetVehicleDetail(
                                                                  vehSupplementCollection[i].AccountNo,
                                                                   vehSupplementCollection[i].FleetNo,
                                                                    vehSupplementCollection[i].FltExpYr,
                                                                   vehSupplementCollection[i].FltExpM,
                                                                   vehSupplementCollection[i].VehID);

                    var vehicleIdDetail = _iVehicleQueryService.fetchVehicleDetails(vehSupplementCollection[i].VehID);

                    var registrant = _iVehicleQueryService.fetchRegistrantDetails(vehDetail.RegId);

                    UICInput uicInput = null;
                    UICOutput uicOutput = null;
                    // The lookup is by system VIN only, taken from getPhoenixVehId; plate and VIN
                    // are sent empty.
                    LcsGetVehicleRegInfoRequest lcsGetVehicleRegInfoRequest = new LcsGetVehicleRegInfoRequest
                    {
                        plate = string.Empty,
                        systemVin = vehicleIdDetail.getPhoenixVehId(),
                        vin = string.Empty,
                        searchCriteria = "SystemVin"
                    };
                    uicInput = new UICInput
                    {
                        ParameterDto = lcsGetVehicleRegInfoRequest,
                        InterfaceName = "VELLENOService",
                        UNAME = webContext.UserId,
                        OperationName = "GetVehicleRegInfo"
                    };

                    // A null output or a null response is skipped, so that vehicle adds no
                    // message.
                    uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());

                    if (uicOutput != null)
                    {
                        if (uicOutput.ResponseDto != null)
                        {
                            // The cast throws InvalidCastException if the response is of another
                            // type.
                            LcsVehicleDto lcsVehicle = (LcsVehicleDto)uicOutput.ResponseDto;
                            if (lcsVehicle != null)
                            {
                                // When both plates exist they are compared ignoring case; a
                                // mismatch reports the VIN, the registrant plate and the external
                                // plate.
                                if (lcsVehicle.LcsPlateInfo != null && registrant.PlateNbr != null)
                                {
                                    if (!StringUtil.equalsIgnoreCase(lcsVehicle.LcsPlateInfo.Plate, registrant.PlateNbr))
                                    {
                                        errorOccured = true;
                                        errors.addAppError(
                                                        Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH488, new string[]
                                                        {
                                                            vehicleIdDetail.VIN, registrant.PlateNbr, lcsVehicle.LcsPlateInfo.Plate
                                                        }));
                                    }
                                }
                                else if (lcsVehicle.LcsPlateInfo != null || registrant.PlateNbr != null)
                                {
                                    // Exactly one side has a plate here; the missing one is shown
                                    // as an empty string. For example, registrant plate "ABC123"
                                    // with no external plate info gives VIN, "ABC123", "". If both
                                    // are missing, no message is added.
                                    errorOccured = true;
                                    errors.addAppError(
                                                     Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH488, new string[]
                                                     {
                                                            vehicleIdDetail.VIN, registrant.PlateNbr == null ? "" : registrant.PlateNbr,
                                                            lcsVehicle.LcsPlateInfo == null ? "" : lcsVehicle.LcsPlateInfo.Plate
                                                     }));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty or null result means there is nothing to compare, so only this error is
                // reported.
                errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP44));
            }

            // The success message is added only if no error was collected and no plate mismatch
            // was flagged.
            if (Constants.AppUtil.extractErrors(errors) == null && !errorOccured)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH487));
            }

            _CoreUtil.setModelErrors(errors, ModelState);
            rsltReplaceTagView = View(DisplayPage.REPLACE_TAG.ToString(), model);

            return rsltReplaceTagView;

        }

        /// <summary>
        /// Builds the document entries for the selected vehicles from the model-level statuses and
        /// numbers, so every vehicle gets the same values. RTG adds a police report and an original
        /// ownership entry per vehicle, RST adds one SRLV6 entry, and any other code adds none;
        /// three RTG rows give six entries.
        /// </summary>
        private List<DocumentsVo> getDocumentVos(List<ReplaceTagVM.ReplaceTagGridRowVM> models, ReplaceTagVM replaceTagVM)
        {
            bool isInternal = webContext.IsInternal;
            List<DocumentsVo> documentList = new List<DocumentsVo>();
            foreach (var selectedVehicle in models)
            {
                if (webContext.IrpFunction.Equals("RTG"))
                {
                    documentList.Add(getListofDocumetVo(Constants.DocumentNames.PoliceReport, "PLCRP", replaceTagVM.PoliceReport
                        , replaceTagVM.PoliceReport, replaceTagVM.PoliceReportDocRefNbr, replaceTagVM.PoliceReportDocNbr));
                    documentList.Add(getListofDocumetVo(Constants.DocumentNames.OriginalOwnerShip, "OOSP"
                        , replaceTagVM.OriginalOwnerShip, replaceTagVM.OriginalOwnerShip, replaceTagVM.OriginalOwnerShipDocRefNbr, replaceTagVM.OriginalOwnerShipDocNbr));
                }
                else if (webContext.IrpFunction.Equals("RST"))
                {
                    documentList.Add(getListofDocumetVo(Constants.DocumentNames.Srlv6, "SRLV6", replaceTagVM.Srlv6
                                             , replaceTagVM.Srlv6, replaceTagVM.Srlv6DocRefNbr, replaceTagVM.Srlv6DocNbr));
                }
                if (webContext.IrpFunction.Equals("RTG"))
                {
                    if (!isInternal)
                    {
                        // The police report for this vehicle is two entries from the end, because
                        // RTG adds it just before original ownership. For users who are not
                        // internal, that entry's status is set to "O" on each pass.
                        documentList[documentList.Count - 2].Status = "O";
                    }
                }
            }
            return documentList;
        }

        /// <summary>
        /// Binds the posted form to a new ReplaceTagVM only to validate it. If valid, it clears the
        /// stored grid list in TempData and redirects to ProcessRequest for the cancel page,
        /// passing grid_argument on unchanged.
        /// </summary>
        [NonAction]
        private ActionResult ReplaceTagCancelVehicleDetailsInit(IFormCollection incommingFormCollection)
        {
            ReplaceTagCancelVehicleVM replaceTagCancelVehicleVM = new ReplaceTagCancelVehicleVM();

            ReplaceTagVM replaceVM = new ReplaceTagVM();
            ActionResult rslt = View(DisplayPage.REPLACE_TAG.ToString(), replaceVM);
            // Wait blocks until binding finishes so that ModelState is filled before IsValid is
            // checked.
            TryUpdateModelAsync<ReplaceTagVM>(replaceVM).Wait();
            if (ModelState.IsValid)
            {
                // The raw grid_argument form value is forwarded as a route value without
                // inspection.
                string s = Request.Form["grid_argument"];
                TempData["ReplaceTagVMList"] = null;
                rslt = RedirectToAction("ProcessRequest", "VEHICLE",
                                            new
                                            {
                                                displayPage = ControllerConstants.DisplayPage.REPLACE_TAG_CANCEL,
                                                grid_argument = s   // the name ReplaceTagCancelVehicleDetails reads (my_auto_submit_grid: nothing read it)
                                            });
            }
            return rslt;
        }
        #endregion

    }
}
