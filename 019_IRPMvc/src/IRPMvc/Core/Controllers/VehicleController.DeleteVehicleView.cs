/*
 * Handles the delete-vehicle step of a supplement: posted grid rows become DeleteVehicleDto
 * records, and each one is turned into vehicle, supplement and registrant data for the vehicle
 * command service. New deletions are saved as supplement entries, while updates also rewrite the
 * status of documents already linked to the vehicle. After the per-vehicle loop, the DMS web
 * service is called once for the whole batch, messages move from the SessionContext to webContext,
 * and the delete page is rebuilt from scratch. Session number, transaction id and DMS URL are
 * copied from the SessionContext back to webContext after each service call, so webContext always
 * reflects the latest SessionContext state. The other private methods build dropdowns, page
 * defaults and document DTOs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Models.Supplement;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Actions
        
        /// <summary>
        /// NonAction keeps MVC from routing requests here, so other controller code calls it with
        /// the posted model. An invalid ModelState only redisplays the entry view. A valid one
        /// saves every row, then returns the freshly initialised delete page rather than the posted
        /// model.
        /// </summary>
        [NonAction]
        public ActionResult DeleteVehicleView_Proceed(DeleteVehicleVM model, IFormCollection incomingFormCollection)
        {
            // One SessionContext is shared by every loop iteration, so a TransectionId changed for
            // one vehicle is still in place for the next, until it is reset from the transaction
            // log after the loop.
            SessionContext sessionContext = webContext.ToSessionContext();
            // Both branches add exactly one supplement per delete row, in the same order, so these
            // two lists stay index-aligned when they are passed together to the DMS call.
            List<DeleteVehicleDto> deleteVehicleDtoList = new List<DeleteVehicleDto>();
            List<VehicleSupplementDto> vehicleSupplementDtoList = new List<VehicleSupplementDto>();

            if (ModelState.IsValid)
            {
                #region  Save deleted vehicles to vehicle supplement

                // IsUpdate false means the rows are new deletions to insert; true means
                // already-saved deletions are being edited.
                if (model.IsUpdate == false)
                {
                    AppErrors appErrors = new AppErrors();

                    // Every row of DeletedVehicleVMList is converted, whatever its SelectFlag.
                    deleteVehicleDtoList = GetSelectedDeleteVehicleDto(model);

                    if (deleteVehicleDtoList.Count > 0)
                    {
                        foreach (var item in deleteVehicleDtoList)
                        {
                            // Strips newlines carried over from the grid cells, e.g. "U12\n"
                            // becomes "U12". UnitNo and Vin must be non-null here because Replace
                            // is called on them directly.
                            item.UnitNo = item.UnitNo.Replace("\n", string.Empty);
                            item.Vin = item.Vin.Replace("\n", string.Empty);
                        }
                    }

                    // Exactly three document entries are built once, with their statuses taken
                    // from the model, and the same list is passed with every deleted vehicle.
                    List<DocumentsVo> documentsVoList = new List<DocumentsVo>();

                    documentsVoList.Add(getListofDocumetVo(Constants.DocumentNames.PoliceReport, "PLCRP", model.PoliceReport, string.Empty, "0", string.Empty));
                    documentsVoList.Add(getListofDocumetVo(Constants.DocumentNames.OriginalPlatePortionOwnership, "OPPOS", model.OriginalPlatePortionOwnership, string.Empty, "0", string.Empty));
                    documentsVoList.Add(getListofDocumetVo(Constants.DocumentNames.LetterOfAuthentication, "LAUTH", model.LetterofAuthorization, string.Empty, "0", string.Empty));

                    foreach (DeleteVehicleDto deleteVehicleDto in deleteVehicleDtoList)
                    {
                        VehicleDto vehicleDto = getVehicleDto(deleteVehicleDto);

                        // The row's own sequence number overrides whatever getVehicleDto returned,
                        // so the supplement entry points at the row the user picked.
                        vehicleDto.SequenceNo = deleteVehicleDto.SeqNbr;
                        vehicleDto.ScanDocumentNowOrLater = model.scanDocumentNowOrLater;

                        // The second argument is false on this insert path and true on the update
                        // path.
                        VehicleSupplementDto vehicleSupplementDto = getVehicleSupplementDto(deleteVehicleDto, false);

                        RegistrantDto registrantDto = getRegistrantDto(vehicleSupplementDto.getRegId());

                        // For the CMB and RWC functions the registrant's CcPermnentF is blanked
                        // before saving.
                        if(StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CMB", "RWC"))
                            registrantDto.setCcPermnentF(string.Empty);
                        // A delete reason of "INA" changes the registrant status code to "TRN";
                        // any other reason leaves the status as loaded.
                        if (deleteVehicleDto.DelReason == "INA")
                        {
                            registrantDto.setRegSttsCd("TRN");
                        }

                        // RWC saves through devSupplementForRenewal and sends documents separately
                        // below; every other function uses insertVehicleSupplement, which takes
                        // the document list in the same call.
                        if (sessionContext.getIrpFunction() == "RWC")
                        {
                            _iVehicleCommandService.devSupplementForRenewal(sessionContext, vehicleDto, registrantDto, vehicleSupplementDto, sessionContext.IPAddress, appErrors);

                            // Only non-internal users on RWC get a notification row. Its text
                            // reads, for example, "VIN - '1ABC' / Unit No. - '42' is Deleted.",
                            // with the unit number taken from the registrant record rather than
                            // the cleaned grid value.
                            if (!webContext.IsInternal)
                            {
                                McsIrRwcNotificationDto mcsIrRwcNotificationDto = new McsIrRwcNotificationDto();
                                mcsIrRwcNotificationDto.AccountNbr = webContext.AccountNumber;
                                mcsIrRwcNotificationDto.CreateTs = System.DateTime.Now;
                                mcsIrRwcNotificationDto.CreateUserid = webContext.UserId;
                                mcsIrRwcNotificationDto.FlExpCcyy = webContext.FleetExpCcYy;
                                mcsIrRwcNotificationDto.FlExpMm = webContext.FleetExpMm;
                                mcsIrRwcNotificationDto.FlNbr = webContext.FleetNumber;
                                mcsIrRwcNotificationDto.Module = "VEHICLE";
                                mcsIrRwcNotificationDto.SupNbr = webContext.SupplementNbr;
                                mcsIrRwcNotificationDto.WorkstationId = webContext.WorkstationId;
                                mcsIrRwcNotificationDto.NotificationTxt = "VIN - '" + vehicleDto.VIN + "' / Unit No. - '" + registrantDto.UnitNo + "' is Deleted.";
                                _mcsIrRwcNotificationDao.insertMcsIrRwcNotificationDto(mcsIrRwcNotificationDto);
                            }

                            // Copied right after the service call so webContext holds the session
                            // number and transaction id the service left on the SessionContext.
                            webContext.SessionNbr = sessionContext.SessionNbr;
                            webContext.TransectionId = sessionContext.TransectionId;

                            // The list always has its three entries on this path, so documents are
                            // saved for every RWC vehicle.
                            if (documentsVoList != null && documentsVoList.Count > 0)
                            {
                                // Documents are stored under the supplement's own service
                                // transaction id. That id stays on the shared SessionContext for
                                // later vehicles.
                                sessionContext.TransectionId = vehicleSupplementDto.SrvcTransId;
                                _iVehicleCommandService.insertUpdateDocuments(documentsVoList, sessionContext, vehicleDto.VehicleID, string.Empty);

                                webContext.SessionNbr = sessionContext.SessionNbr;
                                webContext.TransectionId = sessionContext.TransectionId;
                                webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;
                            }
                        }
                        else
                        {
                            _iVehicleCommandService.insertVehicleSupplement(sessionContext, vehicleDto, registrantDto, vehicleSupplementDto, sessionContext.IPAddress, appErrors, documentsVoList);

                            webContext.SessionNbr = sessionContext.SessionNbr;
                            webContext.TransectionId = sessionContext.TransectionId;
                        }

                        vehicleSupplementDtoList.Add(vehicleSupplementDto);
                    }

                    // Errors are collected across all vehicles and checked only after the loop, so
                    // every earlier vehicle has already been sent to the service when a failure is
                    // shown. On error the entry view is redisplayed and the DMS call is skipped.
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {                        
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        return View("DeleteVehicleView", model);
                    }
                    else
                    {
                        // The IRPVEH246 success message goes onto the SessionContext so it reaches
                        // webContext with the other messages after the DMS call.
                        sessionContext.AppErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH246).getMessage(), false));
                    }
                }
                else
                {
                    // The update path builds its rows with ModelToDeleteVehicleDto instead of the
                    // insert path's converter.
                    deleteVehicleDtoList = ModelToDeleteVehicleDto(model);

                    if (deleteVehicleDtoList.Count > 0)
                    {
                        foreach (var item in deleteVehicleDtoList)
                        {
                            item.UnitNo = item.UnitNo.Replace("\n", string.Empty);
                            item.Vin = item.Vin.Replace("\n", string.Empty);
                        }
                    }

                    foreach (DeleteVehicleDto deleteVehicleDto in deleteVehicleDtoList)
                    {
                        VehicleDto vehicleDto = getVehicleDto(deleteVehicleDto);

                        // VehId and SeqNbr are refreshed from the stored vehicle before use. The
                        // document lookup below and the supplement build depend on the stored
                        // VehId.
                        deleteVehicleDto.VehId = vehicleDto.VehicleID;
                        deleteVehicleDto.SeqNbr = vehicleDto.SequenceNo;

                        VehicleSupplementDto vehicleSupplementDto = getVehicleSupplementDto(deleteVehicleDto, true);

                        RegistrantDto registrantDto = getRegistrantDto(vehicleSupplementDto.getRegId());

                        if (deleteVehicleDto.DelReason == "INA")
                        {
                            registrantDto.setRegSttsCd("TRN");
                        }

                        List<DocumentsVo> documentsToUpdate = new List<DocumentsVo>();
                        // Fetches the document links already recorded for this vehicle under the
                        // current account, fleet, expiry and supplement, using the "VEH" code.
                        List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpDto = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId
                            (sessionContext.AccountNumber, sessionContext.FleetNumber, sessionContext.FleetExpCcYy, sessionContext.FleetExpMm, sessionContext.SupplementNbr, deleteVehicleDto.VehId, "VEH");

                        foreach (Utility.Standard.Dto.IRP.McsDocumentRelIrpDto mcsDocumentRelIrpDtoItem in mcsDocumentRelIrpDto)
                        {
                            // PLRTN documents are updated in every jurisdiction, but POS, POT and
                            // TRL only when BaseJuris is "ID"; other types are not added to the
                            // update list. A blank row status becomes OUTSTANDING, so ProofOfSale
                            // "" gives OUTSTANDING while a chosen value is kept as is.
                            if (StringUtil.equalsIgnoreCase(mcsDocumentRelIrpDtoItem.DocType, "PLRTN"))
                            {
                                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDtoItem.DocNbr);
                                mcsDocumentDto.DocStatInd = StringUtil.isBlank(deleteVehicleDto.PlateReturnDocument) ? Constants.DocumentStatus.OUTSTANDING : deleteVehicleDto.PlateReturnDocument;
                                DocumentsVo documentsVo = new DocumentsVo();
                                documentsVo = documentsVo.convertToDocumentsVo(mcsDocumentDto, mcsDocumentRelIrpDtoItem);

                                documentsToUpdate.Add(documentsVo);
                            }
                            else if (StringUtil.equalsIgnoreCase(mcsDocumentRelIrpDtoItem.DocType, "POS") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                            {
                                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDtoItem.DocNbr);
                                mcsDocumentDto.DocStatInd = StringUtil.isBlank(deleteVehicleDto.ProofOfSale) ? Constants.DocumentStatus.OUTSTANDING : deleteVehicleDto.ProofOfSale;
                                DocumentsVo documentsVo = new DocumentsVo();
                                documentsVo = documentsVo.convertToDocumentsVo(mcsDocumentDto, mcsDocumentRelIrpDtoItem);

                                documentsToUpdate.Add(documentsVo);
                            }
                            else if (StringUtil.equalsIgnoreCase(mcsDocumentRelIrpDtoItem.DocType, "POT") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                            {
                                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDtoItem.DocNbr);
                                mcsDocumentDto.DocStatInd = StringUtil.isBlank(deleteVehicleDto.ProofOfTotaled) ? Constants.DocumentStatus.OUTSTANDING : deleteVehicleDto.ProofOfTotaled;
                                DocumentsVo documentsVo = new DocumentsVo();
                                documentsVo = documentsVo.convertToDocumentsVo(mcsDocumentDto, mcsDocumentRelIrpDtoItem);

                                documentsToUpdate.Add(documentsVo);
                            }
                            else if (StringUtil.equalsIgnoreCase(mcsDocumentRelIrpDtoItem.DocType, "TRL") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                            {
                                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDtoItem.DocNbr);
                                mcsDocumentDto.DocStatInd = StringUtil.isBlank(deleteVehicleDto.TerminatedLease) ? Constants.DocumentStatus.OUTSTANDING : deleteVehicleDto.TerminatedLease;
                                DocumentsVo documentsVo = new DocumentsVo();
                                documentsVo = documentsVo.convertToDocumentsVo(mcsDocumentDto, mcsDocumentRelIrpDtoItem);

                                documentsToUpdate.Add(documentsVo);
                            }
                        }

                        // The vehicle, registrant, supplement and rebuilt document statuses are
                        // saved in one update call, with an empty comment list and null for the
                        // remaining optional arguments.
                        _iVehicleCommandService.updateVehicle(sessionContext, vehicleDto, registrantDto, vehicleSupplementDto, null, null, sessionContext.IPAddress
                            , new List<CommentDtoVO>(), documentsToUpdate, null, null, string.Empty, null);

                        webContext.SessionNbr = sessionContext.SessionNbr;
                        webContext.TransectionId = sessionContext.TransectionId;
                        webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;
                        
                        vehicleSupplementDtoList.Add(vehicleSupplementDto);
                    }

                    // On the update path the IRPVEH247 message is added without checking for
                    // errors first.
                    sessionContext.AppErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH247).getMessage(), false));
                }
                #endregion

                // Runs for both paths with the aligned delete and supplement lists, after all
                // vehicles are saved.
                _iVehicleCommandService.callDMSWebServiceForDEVSupplement(sessionContext, deleteVehicleDtoList, vehicleSupplementDtoList, model.scanDocumentNowOrLater);

                webContext.OpenDMSUrl = sessionContext.OpenDMSUrl;

                // Messages and errors are copied to webContext only when at least one exists, so
                // InitializeForDeletevehicle can show them.
                if (Constants.AppUtil.extractMessages(sessionContext.AppErrors) != null || Constants.AppUtil.extractErrors(sessionContext.AppErrors) != null)
                {
                    webContext.AppErrors.AddAppErrors(sessionContext.AppErrors);
                }

                // Restores the transaction id recorded in the transaction log for this session
                // number, undoing the per-vehicle document switches made in the loop.
                sessionContext.setTransectionId(_iTransLogQueryService.getOldServiceTransId(sessionContext.getSessionNbr()));
                webContext.TransectionId = sessionContext.TransectionId;

                // The posted model is discarded; the page is rebuilt empty with any carried
                // messages.
                return InitializeForDeletevehicle(incomingFormCollection);
            }
            else
            {
                return View("DeleteVehicleView", model);
            }
        }

        /// <summary>
        /// Only a BaseJuris of "ON" yields entries, always the three document types in a fixed
        /// order; other jurisdictions get an empty list.
        /// </summary>
        private List<McsDocumentDto> FillDocumentDtosFromMainPnl(DeleteVehicleVM model)
        {
            List<McsDocumentDto> listMcsDocumentDto = new List<McsDocumentDto>();

            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ON"))
            {
                listMcsDocumentDto.Add(getMcsDocumentDto(AppResources.lblPoliceReport, model.PoliceReportDocRefNbr, model.PoliceReport, model.PoliceReportDocNbr, "PLCRP"));
                listMcsDocumentDto.Add(getMcsDocumentDto(AppResources.lblOriginalPlatePortionOwnership, model.OriginalPlatePortionOwnershipDocRefNbr, model.OriginalPlatePortionOwnership, model.OriginalPlatePortionOwnershipDocNbr, "OPPOS"));
                listMcsDocumentDto.Add(getMcsDocumentDto(AppResources.lblletterOfAuth, model.LetterofAuthorizationDocRefNbr, model.LetterofAuthorization, model.LetterofAuthorizationDocNbr, "LAUTH"));
            }

            return listMcsDocumentDto;
        }

        /// <summary>
        /// Fills a document record from webContext identity fields and the current time. DocRefNbr
        /// is converted from hfValue with ConvertToLongInt. DocNbr is 0 when docNbr is blank, so ""
        /// gives 0 and "17" gives 17.
        /// </summary>
        private McsDocumentDto GetMcsDocumentDto(string docRefNbr, string hfValue, string docStatusInd, string docNbr, string DocType)
        {
            var mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.AccountNbr = this.webContext.AccountNumber;
            mcsDocumentDto.ApplicationType = "IRP";
            mcsDocumentDto.DocRefNbr = StringUtil.ConvertToLongInt(hfValue);
            mcsDocumentDto.DocStatInd = docStatusInd;
            mcsDocumentDto.OfficeId = this.webContext.OfficeId;
            mcsDocumentDto.LastUpdTs = DateTime.Now;
            mcsDocumentDto.LastUpdUserid = this.webContext.UserId;
            mcsDocumentDto.DocNbr = StringUtil.isNotBlank(docNbr) ? StringUtil.ConvertToInt(docNbr) : 0;
            mcsDocumentDto.WorkStationId = this.webContext.WorkstationId;
            mcsDocumentDto.DocType = DocType;

            return mcsDocumentDto;
        }

        /// <summary>
        /// As with the document list, only BaseJuris "ON" produces the three relation records, all
        /// tagged with module "DEV".
        /// </summary>
        private List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto> FillDocumentDtoRelIrpDtosFromMainPnl(DeleteVehicleVM model)
        {
            List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto> listMcsDocumentRelIrpDto = new List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto>();
            string modulename = "DEV";

            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ON"))
            {
                listMcsDocumentRelIrpDto.Add(GetDocumentDtoFromMainPnl(model, "PLCRP", modulename));
                listMcsDocumentRelIrpDto.Add(GetDocumentDtoFromMainPnl(model, "OPPOS", modulename));
                listMcsDocumentRelIrpDto.Add(GetDocumentDtoFromMainPnl(model, "LAUTH", modulename));
            }
            return listMcsDocumentRelIrpDto;
        }

        private Utility.Standard.Dto.IRP.McsDocumentRelIrpDto GetDocumentDtoFromMainPnl(DeleteVehicleVM model, string DocType, string modulename)
        {

            Utility.Standard.Dto.IRP.McsDocumentRelIrpDto mcsDocumentRelIrpDto = new Utility.Standard.Dto.IRP.McsDocumentRelIrpDto();

            // A new SessionContext is built from webContext for each record, so the values reflect
            // webContext at call time.
            SessionContext context = webContext.ToSessionContext();
            mcsDocumentRelIrpDto.AccountNbr = context.AccountNumber;
            mcsDocumentRelIrpDto.DocType = DocType;
            mcsDocumentRelIrpDto.ModuleName = modulename;
            mcsDocumentRelIrpDto.OfficeId = context.OfficeId;
            mcsDocumentRelIrpDto.FlNbr = context.getFleetNumber();
            // Month and year are read by parsing the webContext expiry strings as dates and taking
            // the Month or Year part, narrowed to short.
            mcsDocumentRelIrpDto.FlExpMm = (short)StringUtil.ConvertToDateTime(webContext.FleetExpMm).Month;
            mcsDocumentRelIrpDto.FlExpCcyy = (short)StringUtil.ConvertToDateTime(webContext.FleetExpCcYy).Year;
            mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
            mcsDocumentRelIrpDto.LastUpdUserid = context.getUserId();
            mcsDocumentRelIrpDto.WorkStationId = context.WorkstationId;

            return mcsDocumentRelIrpDto;
        }

        /// <summary>
        /// Maps every grid row to a DeleteVehicleDto with delete reason, dates and document
        /// statuses. Refund and UnUsed are always "N".
        /// </summary>
        private List<DeleteVehicleDto> GetSelectedDeleteVehicleDto(DeleteVehicleVM model)
        {
            List<DeleteVehicleDto> deleteVehicleDtoList = new List<DeleteVehicleDto>();

            foreach (var item in model.DeletedVehicleVMList)
            {
                DeleteVehicleDto deleteVehicleDto = new DeleteVehicleDto();
                deleteVehicleDto.VehId = StringUtil.ConvertToInt(item.vehId);
                deleteVehicleDto.PlateReturnF = item.PlateReturnFlag;
                deleteVehicleDto.DelReason = item.PlateStatusFlag;
                deleteVehicleDto.DelDate = StringUtil.ConvertToDateTime(item.DeleteDate);

                // With IsPlateReturnDate off, the return date is set to DateTime.MinValue and no
                // plate-return document status is set.
                if (Constants.IsPlateReturnDate)
                {
                    deleteVehicleDto.PlateReturnDate = StringUtil.ConvertToDateTime(item.PlateReturnDate);
                    deleteVehicleDto.PlateReturnDocument = item.PlateReturnDocumentFlag;
                }
                else
                {
                    deleteVehicleDto.PlateReturnDate = DateTime.MinValue;
                }

                // Only for BaseJuris "ID". Internal users supply all three document statuses from
                // the row. External users get them from the delete reason. For example, "SLD"
                // makes proof of sale OUTSTANDING and the other two NOTREQUIRED, "TTD" and "TRL"
                // do the same for their own document, and any other reason leaves all three unset.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {
                    if (webContext.IsInternal)
                    {
                        deleteVehicleDto.ProofOfSale = item.ProofOfSale;
                    }
                    else
                    {
                        if (StringUtil.equalsIgnoreCase(deleteVehicleDto.DelReason, "SLD"))
                        {
                            deleteVehicleDto.ProofOfSale = Constants.DocumentStatus.OUTSTANDING;
                            deleteVehicleDto.ProofOfTotaled = Constants.DocumentStatus.NOTREQUIRED;
                            deleteVehicleDto.TerminatedLease = Constants.DocumentStatus.NOTREQUIRED;
                        }
                    }
                    if (webContext.IsInternal)
                    {
                        deleteVehicleDto.ProofOfTotaled = item.ProofOfTotaled;
                    }
                    else
                    {
                        if (StringUtil.equalsIgnoreCase(deleteVehicleDto.DelReason, "TTD"))
                        {
                            deleteVehicleDto.ProofOfTotaled = Constants.DocumentStatus.OUTSTANDING;
                            deleteVehicleDto.ProofOfSale = Constants.DocumentStatus.NOTREQUIRED;
                            deleteVehicleDto.TerminatedLease = Constants.DocumentStatus.NOTREQUIRED;
                        }
                    }
                    if (webContext.IsInternal)
                    {
                        deleteVehicleDto.TerminatedLease = item.TerminatedLease;
                    }
                    else
                    {
                        if (StringUtil.equalsIgnoreCase(deleteVehicleDto.DelReason, "TRL"))
                        {
                            deleteVehicleDto.TerminatedLease = Constants.DocumentStatus.OUTSTANDING;
                            deleteVehicleDto.ProofOfSale = Constants.DocumentStatus.NOTREQUIRED;
                            deleteVehicleDto.ProofOfTotaled = Constants.DocumentStatus.NOTREQUIRED;
                        }
                    }
                }               
                deleteVehicleDto.Comment = item.Comment;
                deleteVehicleDto.UnitNo = item.UnitNbr;
                deleteVehicleDto.Vin = item.VIN;
                deleteVehicleDto.PlateNbr = item.PlateNbr;
                deleteVehicleDto.SeqNbr = StringUtil.ConvertToInt(item.seqNbr);
                deleteVehicleDto.Refund = "N";
                deleteVehicleDto.UnUsed = "N";
                // The boolean grid flag is stored as "Y" or "N".
                deleteVehicleDto.PellavelFlag = item.PellavelFlag ? "Y" : "N";
                                
                deleteVehicleDtoList.Add(deleteVehicleDto);
            }

            return deleteVehicleDtoList;
        }

        /// <summary>
        /// Fills the model's dropdown lists in place from code tables in the user's language and
        /// returns the same model.
        /// </summary>
        private DeleteVehicleVM bindAllDropdowns(DeleteVehicleVM model)
        {
            Dictionary<string, string> yesOrNoCodeTables = _iCodeTableQueryService.getAllCodeTable("YES&NO", webContext.UserLanguagePref);
            // Yes/no options are sorted by value in descending order, and an empty first entry
            // lets the user make no choice.
            model.PlateReturnList = Constants.AppUtil.getSelectListItemsWithOutCode(yesOrNoCodeTables, false, string.Empty).OrderByDescending(x => x.Value).Select(x => x).ToList().ToSelectListItems();
            model.PlateReturnList.Insert(0, new SelectListItem { Text = "", Value = "" });

            Dictionary<string, string> plateStatusCodes = _iCodeTableQueryService.getAllCodeTable("PLATSTAT", webContext.UserLanguagePref);
            model.PlateStatusList = Constants.AppUtil.getSelectListItemsWithCode(plateStatusCodes, true, string.Empty).Select(x => x).ToList().ToSelectListItems();

            // External users on RWC cannot choose plate return "Y" or the TRM and MSG plate
            // statuses. List.Remove with a null Find result just returns false, so an absent code
            // is harmless.
            if (!webContext.IsInternal && webContext.IrpFunction == "RWC")
            {
                model.PlateReturnList.Remove(model.PlateReturnList.Find(a => a.Value.Equals("Y")));
                model.PlateStatusList.Remove(model.PlateStatusList.Find(a => a.Value.Equals("TRM")));
                model.PlateStatusList.Remove(model.PlateStatusList.Find(a => a.Value.Equals("MSG")));
            }

            Dictionary<string, string> docStatCodes = _iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref);
            model.DocumentStatusList = Constants.AppUtil.getSelectListItemsWithCode(docStatCodes, false, string.Empty).ToSelectListItems();

            // For ID, FL and MO the vehicle delete reasons are appended to the plate status list.
            // MO then removes the DELETED status from the combined list.
            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "FL", "MO"))
            {
                Dictionary<string, string> vehDelRsns = _iCodeTableQueryService.getAllCodeTable("VEHDELRSNS", webContext.UserLanguagePref);
                model.PlateStatusList.AddRange(Constants.AppUtil.getSelectListItemsWithCode(vehDelRsns, false, string.Empty).ToSelectListItems());

                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "MO"))
                {
                    model.PlateStatusList.Remove(model.PlateStatusList.Find(a => a.Value.Equals(Constants.VehicleStatus.DELETED)));
                }
            }

            return model;
        }
        
        /// <summary>
        /// Builds a fresh empty delete page. ModelState is cleared first so posted values do not
        /// override the new model when the view renders.
        /// </summary>
        private ActionResult InitializeForDeletevehicle(IFormCollection incommingFormCollection)
        {
            ModelState.Clear();
            DeleteVehicleVM model = new DeleteVehicleVM();
            model.DeletedVehicleVMList = new List<DeleteVehicleVM.VehicleListVM>();
            model.isDisplayGrid = true;
            model.scanDocumentNowOrLater = "N";

            foreach (var item in model.DeletedVehicleVMList)
            {
                item.scanDocumentNowOrLater = "N";
            }
            loadSupplementDetails(model);
            bindAllDropdowns(model);
            // All three document statuses start as OUTSTANDING.
            model.PoliceReport = Constants.DocumentStatus.OUTSTANDING;
            model.OriginalPlatePortionOwnership = Constants.DocumentStatus.OUTSTANDING;
            model.LetterofAuthorization = Constants.DocumentStatus.OUTSTANDING;
            setDisableProperties(model);

            model.CurrentPage = "1";
            // Pending messages from earlier steps move into ModelState and are cleared from
            // webContext, so each is shown only once.
            if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null)
            {
               _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
               webContext.AppErrors.Clear();
            }

            return View("DeleteVehicle", model);
        }

        /// <summary>
        /// Leaves the delete step only when no grid row is still selected. A selected row adds
        /// error IRPVEH249 and redisplays the page, and a null row list counts as none selected.
        /// </summary>
        [NonAction]
        private ActionResult DeleteVehicle_Done(DeleteVehicleVM model, IFormCollection incommingFormCollection)
        {
            AppErrors appErrors = new AppErrors();

            if (ModelState.IsValid)
            {
                // Cleared before adding the error so the redisplayed page shows only IRPVEH249,
                // not stale state.
                ModelState.Clear();

                if (model.DeletedVehicleVMList != null && model.DeletedVehicleVMList.Where(a => a.SelectFlag).Count() > 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH249));
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
                else
                {
                    // The next page is chosen by _programPredictor from webContext.
                    ActionResult actionResult = _programPredictor.getEditForward(webContext);
                    return actionResult;
                }
            }

            // Reached when a row is still selected or the model is invalid; an invalid model keeps
            // its existing ModelState errors.
            return View("DeleteVehicle", model);
        }
        #endregion
    }
}
