/*
 * Validates and stores vehicle document uploads for one fleet supplement, then redisplays the
 * document upload page. The single action reads the fleet key from the submitted model and checks
 * the web process status, existing document rows, VIN and document type choices, and each uploaded
 * file, collecting every problem in one AppErrors list. Only when that list is empty does it write
 * files to disk, update matching document rows at once and queue new rows for one batch insert at
 * the end. Three save paths exist: all vehicles with no VIN, all documents with no VIN, and one
 * named VIN. isValidPathSegment guards the VIN and document type text that become folder and file
 * names.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard;
using IRPUICOutbound.Standard;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Account;
using Utility.Core.Models.Customer;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Core.Util.WelvidexGenericHtmlHelper;
using static Utility.Standard.Util.Constants.CredentialFileSuffix;
using static Utility.Standard.Util.Constants.IrpRelatedAppConstants;
using static Utility.Standard.Util.Constants;
using AppResources = Utility.Standard.Resources.AppResources;
using Convert = System.Convert;
using ControllerConstants = Utility.Standard.Util.ControllerConstants;
using Enum = System.Enum;
using TaskStatus = System.Threading.Tasks.TaskStatus;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Http.Extensions;
using System.Net.Mime;
using System.Net.Sockets;
using System.Data.Common;
using Microsoft.AspNetCore.Authorization;

#endregion

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {

        #region Document Upload

        /// <summary>
        /// Runs only while ModelState is valid, and every outcome ends on the WebDocumentUpload
        /// view with the same model. Errors never throw back to the caller; they are added to
        /// ModelState so the view can show them.
        /// </summary>
        [NonAction]
        private ActionResult vehicle_document_upload(SubmitVM mdlSubmit)
        {
            // On an invalid model the method skips all lookups and dropdown binding and returns
            // the view unchanged.
            if(ModelState.IsValid)
            {
                // The session context supplies OfficeId, UserId and WorkstationId, which are
                // stamped on every document row this request inserts or updates.
                var lSessionContext = webContext.ToSessionContext();
                // Every check adds to this one list rather than returning early. The save steps
                // run only when it holds no errors, and the final insert runs only when it holds
                // neither errors nor messages.
                var appErrors = new AppErrors();

                //bind dropDowns
                bindAllDropDowns(mdlSubmit);
                // Forces the office location field to be visible on the redisplayed page.
                mdlSubmit.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_SubmitVMHelper, m => m.OfficeLoc).ToString()] = true;

                Submit_ViewList(mdlSubmit);

                // These five values form the fleet supplement key used by every query below. The
                // later (int) and (short) casts of the nullable values throw
                // InvalidOperationException if any of them has no value.
                int? accNo = mdlSubmit.AccountNo;
                short? flNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                short? flExpyr = mdlSubmit.FltExpYear;
                short? flExpmm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                short? supNbr = mdlSubmit.SupplementNo;

                // errorString later holds the selected document types for the success message, the
                // folder name and the new rows' DocType.
                string errorString = string.Empty;
                string plteType = string.Empty;
                // gridHiddenValues is a '#'-delimited row; its sixth field (index 5) is taken as
                // the supplement type and kept in plteType for the plate return rule further down.
                if(mdlSubmit.gridHiddenValues != null)
                {
                    string hiddenNewRow = mdlSubmit.gridHiddenValues;
                    string[] SplitArray = hiddenNewRow.Split('#');
                    if(SplitArray.Count() != 0)
                    {
                        plteType = SplitArray[5].ToString();
                        mdlSubmit.SupplementType = SplitArray[5].ToString();
                    }
                }
                // The hyphen form names the upload folder and the underscore form names the file.
                // For account 1001, fleet 2, year Y, month 6 and supplement 1 they give
                // "1001-2-Y-6-1" and "1001_2_Y_6_1".
                string sFileName = accNo + "-" + flNbr + "-" + flExpyr + "-" + flExpmm + "-" + supNbr;
                string sFileName1 = accNo + "_" + flNbr + "_" + flExpyr + "_" + flExpmm + "_" + supNbr;
                // strFileName is never reassigned, so each form field name check below only asks
                // whether the name contains "VehicleDocFileControl_Name".
                string strFileName = string.Empty;
                // RepDependent and RepDependent1 are queried twice: first to detect blanket
                // uploads before validation, then again with the user's actual selection once no
                // errors are present.
                var RepDependent = new List<McsIrWebProcessDocDto>();
                var RepDependent1 = new List<McsIrWebProcessDocDto>();
                // Rows for new document records gather here and are written together by
                // insertMcsIrWebProcessDocDtos at the end, and only if no error or message was
                // recorded.
                var McsIrWebProcessDocDtosList = new List<McsIrWebProcessDocDto>();
                var McsDocumentRelIrp = new List<McsDocumentRelIrpDto>();
                var VehicleList = new List<VehicleDto>();
                var DocNoList = new List<string>();
                string selectedDocTypes = string.Empty;
                string vinNoForDocList = string.Empty;
                string role = webContext.UserId;
                // Administrators pass an empty string instead of their user id when the web
                // process record is looked up.
                if(webContext.Role == "ADMINISTRATOR")
                {
                    role = string.Empty;
                }
                McsIrWebProcessDto mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto((int)accNo, (short)flExpyr, (short)flNbr, supNbr.Value, role);
                //Ability to add Veh document in existing process
                if(mcsIrWebProcessDto != null)
                {
                    // An existing process can take a new document only while its status is INP or
                    // ACR or its priority indicator is not an empty string; otherwise GENWEBP20 is
                    // recorded.
                    if(mcsIrWebProcessDto != null && !(mcsIrWebProcessDto.StatusInd.equalsIgnoreCaseOr("INP", "ACR")) && (mcsIrWebProcessDto.PriorityInd).equalsIgnoreCase(""))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GENWEBP20));
                    }
                }
                // A request with no file parts is rejected with IRPWEBP33; the per-file loop
                // further down repeats this check for files that are present but empty.
                if(Request.Form.Files == null || !(Request.Form.Files.Count > 0))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP33));
                }
                //for ALl Document Added
                RepDependent = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos((int)accNo, (short)flExpyr, (short)flNbr, supNbr.Value, -1, string.Empty, (short)flExpmm, AppResources.lblForAllVehicle, false);
                //for All Veh
                RepDependent1 = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos((int)accNo, (short)flExpyr, (short)flNbr, supNbr.Value, -1, AppResources.lblForAllVehicle, (short)flExpmm, AppResources.lblForAllVehicle, false);

                // IRPWEBP56 is recorded when a VIN is given while a row for every vehicle and
                // every document already exists. It is also recorded when either "for all" box is
                // unchecked and both earlier lookups found rows.
                if(mdlSubmit.vin != null && RepDependent1.Count > 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP56));
                }
                else if((!mdlSubmit.IsForAllDocument || !mdlSubmit.IsForAllVehicle) && RepDependent1.Count > 0 && RepDependent.Count > 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP56));
                }
                // With no VIN and either "for all" box checked, the request covers the whole
                // fleet. VehicleList gets one entry per vehicle on the active supplement, and that
                // count later lets the all-vehicle and all-document saves proceed.
                if((mdlSubmit.vin == null || mdlSubmit.vin.Trim() == string.Empty) && (mdlSubmit.IsForAllVehicle || mdlSubmit.IsForAllDocument))
                {
                    // Each supplement entry supplies a VehID and SeqNo; the related document rows
                    // for each vehicle are filtered by mdlSubmit.documentName.
                    VehicleSupplementDto[] fleetDetails = _iVehicleQueryService.fetchVehicleACTSuppDetails((int)accNo, (short)flNbr, (short)flExpyr, (short)flExpmm, (short)supNbr);
                    foreach(VehicleSupplementDto v in fleetDetails)
                    {
                        VehicleList.Add(_iVehicleQueryService.fetchVehicleDetails(v.VehID, v.SeqNo));
                        McsDocumentRelIrp.AddRange(_iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(StringUtil.ConvertToInt(accNo), StringUtil.ConvertToInt(flNbr), StringUtil.ConvertToInt(flExpyr), StringUtil.ConvertToInt(flExpmm), v.VehID, mdlSubmit.documentName));
                    }

                    //check Document status is Outstanidng only 
                    foreach(McsDocumentRelIrpDto mcsdocrel in McsDocumentRelIrp)
                    {
                        McsDocumentDto vDCO = _iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(mcsdocrel.DocNbr.ToString()));
                        if(vDCO != null)
                        {
                            if(vDCO.DocStatInd == DocumentStatus.OUTSTANDING)
                            {
                                DocNoList.Add(vDCO.DocNbr.ToString());
                            }
                        }
                    }
                }
                else if(mdlSubmit.vin == null || mdlSubmit.vin.Trim() == string.Empty)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1287, AppResources.lblVin));
                }
                // A document type is required unless "for all documents" is checked, since that
                // box supplies the type itself.
                if((mdlSubmit.vehDocumentName == null || mdlSubmit.vehDocumentName.Length == 0) && !mdlSubmit.IsForAllDocument)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1287, AppResources.lblDocumentType));
                }

                // The plate return rule applies only when Constants.IsPlateReturnDate is set and
                // the VIN resolves to both a vehicle and a supplement record for this fleet key.
                if(Constants.IsPlateReturnDate)
                {
                    VehicleDto veh;
                    VehicleSupplementDto vehs;
                    if(mdlSubmit.vin != null)
                    {
                        veh = _iVehicleQueryService.fetchVehicleDetails(mdlSubmit.vin);
                        if(veh != null)
                        {
                            vehs = _iVehicleQueryService.fetchVehicleSupplementDetails((int)accNo, (short)flNbr, (short)flExpyr, (short)flExpmm, (short)supNbr, veh.VehicleID);
                            if(vehs != null)
                            {


                                if(mdlSubmit.vehDocumentName != null && mdlSubmit.vehDocumentName.Length != 0)
                                {
                                    for(var i = 0; i < mdlSubmit.vehDocumentName.Length; i++)
                                    {
                                        selectedDocTypes = selectedDocTypes + mdlSubmit.vehDocumentName[i] + ", ";
                                        // With supplement type RWC, a DEV or AXF vehicle may take
                                        // only PLRTN documents, and any other vehicle may take
                                        // anything but PLRTN. Each selected type that breaks the
                                        // rule adds its own IRPWEBP46 error naming the document
                                        // and VIN.
                                        if(vehs.SrvcTypeInd.equalsIgnoreCaseOr("DEV", "AXF"))
                                        {
                                            if(!(mdlSubmit.vehDocumentName[i]).equalsIgnoreCase("PLRTN") && (plteType).equalsIgnoreCase("RWC"))
                                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP46, getDocumentFullName(mdlSubmit.vehDocumentName[i], false), mdlSubmit.vin));
                                        }

                                        if(!vehs.SrvcTypeInd.equalsIgnoreCaseOr("DEV", "AXF"))
                                        {
                                            if((mdlSubmit.vehDocumentName[i]).equalsIgnoreCase("PLRTN") && (plteType).equalsIgnoreCase("RWC"))
                                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP46, getDocumentFullName(mdlSubmit.vehDocumentName[i], false), mdlSubmit.vin));
                                        }
                                    }
                                    // Removing one character at Length - 2 drops the last comma
                                    // and keeps the space. For example, "A, B, " becomes "A, B ".
                                    selectedDocTypes = selectedDocTypes.Remove(selectedDocTypes.Length - 2, 1);
                                }
                            }
                        }
                    }
                }


                // "For all documents" replaces the selection with the single all-vehicle label, so
                // the stored DocType and the folder name use that label.
                if(mdlSubmit.IsForAllDocument)
                {
                    mdlSubmit.vehDocumentName = new[] { AppResources.lblForAllVehicle };
                }
                // The list is rebuilt here because the plate return block builds it only for one
                // case. Every later query, message and file name uses this final value.
                if(mdlSubmit.vehDocumentName != null && mdlSubmit.vehDocumentName.Length != 0)
                {
                    selectedDocTypes = string.Empty;
                    for(var i = 0; i < mdlSubmit.vehDocumentName.Length; i++)
                    {
                        // Append each entry, comma delimited
                        selectedDocTypes = selectedDocTypes + mdlSubmit.vehDocumentName[i] + ", ";
                    }
                    // The trailing space left here is dropped later by the Trim calls or by the
                    // sWhitespace replacement applied to paths and names.
                    selectedDocTypes = selectedDocTypes.Remove(selectedDocTypes.Length - 2, 1);
                }
                if(appErrors.size() == 0)
                {
                    string vinval = string.Empty;
                    // Either "for all" box makes the stored VIN the all-vehicle label; otherwise
                    // the entered VIN is used as typed.
                    if(mdlSubmit.IsForAllVehicle || mdlSubmit.IsForAllDocument)
                    {
                        vinval = AppResources.lblForAllVehicle;
                    }
                    else
                    {
                        vinval = mdlSubmit.vin;
                    }
                    // The last argument is true here, unlike the blanket lookups above; both calls
                    // use the final selection and the chosen VIN value.
                    RepDependent = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos((int)accNo, (short)flExpyr, (short)flNbr, supNbr.Value, -1, selectedDocTypes, (short)flExpmm, vinval, true);
                    RepDependent1 = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos((int)accNo, (short)flExpyr, (short)flNbr, supNbr.Value, -1, AppResources.lblForAllVehicle, (short)flExpmm, vinval, false);
                    // Only the first returned row is checked. If it is already Approved, nothing
                    // more can be uploaded for that VIN and document type, and IRPWEBP65 is
                    // recorded.
                    if(RepDependent.Count > 0 && (RepDependent[0].DocStatus).equalsIgnoreCase(WebprocessingDocStatus.Approved))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP65, string.Format("VIN :" + vinval + " and "), getDocumentFullName(selectedDocTypes, true)));
                    }
                    else
                    {
                        // An existing row keeps all its stored files as one comma-separated
                        // FileName, so the number of parts is the number of files already
                        // uploaded.
                        var fileNamSplit = new string[] { };
                        if(RepDependent.Count > 0)
                            fileNamSplit = RepDependent[0].FileName.Split(',');

                        // The limit is reached when the part count equals or exceeds
                        // MaxDocumentFileUploadLimit. With a limit of 3, "a.pdf,b.pdf,c.pdf"
                        // splits into 3 parts and IRPWEBP68 is recorded.
                        if(RepDependent.Count > 0 && !(fileNamSplit.Length < Constants.UtilSettings.MaxDocumentFileUploadLimit))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP68, Constants.UtilSettings.MaxDocumentFileUploadLimit.ToString(), vinval, mdlSubmit.IsForAllDocument ? AppResources.lblForAllVehicle : getDocumentFullName(selectedDocTypes, true)));
                        }

                        // isVINPresent is given the fleet key, the entered VIN and the same
                        // appErrors list.
                        isVINPresent((int)accNo, (short)flNbr, (short)flExpyr, (short)flExpmm, (short)supNbr, mdlSubmit.vin, appErrors);
                    }
                }
                // This per-file pass only validates. filesize counts the non-empty files that will
                // be considered for saving, and nothing is written here.
                if(Request.Form.Files.Count > 0 && appErrors.size() == 0)
                {
                    int filesize = 0;
                    for(var i = 0; i < Request.Form.Files.Count; i++)
                    {
                        string data = "";
                        // Under "for all documents" every non-empty file counts. Otherwise only
                        // parts whose form field name contains "VehicleDocFileControl_Name" count,
                        // and data stays empty for other parts.
                        if(mdlSubmit.IsForAllDocument)
                        {
                            if(Request.Form.Files[i].Length > 0)
                            {
                                filesize++;
                            }
                            mdlSubmit.vehDocumentName = new[] { AppResources.lblForAllVehicle };
                            data = selectedDocTypes;
                        }
                        else
                            if(mdlSubmit.IsForAllDocument || Request.Form.Files[i].Name.Contains(strFileName + "VehicleDocFileControl_Name"))
                        {
                            if(Request.Form.Files[i].Length > 0)
                            {
                                filesize++;
                            }
                            data = selectedDocTypes;
                        }
                        // Client file names longer than 100 characters are rejected with GEN1417,
                        // which takes the document type list as its argument.
                        if(Path.GetFileName(Request.Form.Files[i].FileName).Length > 100)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1417, data));
                        }
                        if(Request.Form.Files[i].FileName.isNotBlank())
                        {
                            // The extension is compared case-insensitively with the JPG, PDF,
                            // JPEG, GIF, BMP and PNG constants. A name with no extension yields an
                            // empty string and fails the check.
                            if(!System.IO.Path.GetExtension(Request.Form.Files[i].FileName).ToUpper().equalsIgnoreCaseOr(new[] { JPG.ToUpper(), PDF.ToUpper(), JPEG.ToUpper(), GIF.ToUpper(), BMP.ToUpper(), PNG.ToUpper() }))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP32));
                            }
                            // MaxDocumentFileSizeUploadLimit is expressed in megabytes and
                            // converted to bytes before comparing. Each oversized file adds its
                            // own GEN1285 message.
                            if(Request.Form.Files[i].Length > Constants.AppUtil.convertMegabytetoBytes(Constants.UtilSettings.MaxDocumentFileSizeUploadLimit))
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1285), Constants.UtilSettings.MaxDocumentFileSizeUploadLimit));
                            }
                        }
                    }
                    // Files can all be present yet empty or not matching the field name; in that
                    // case nothing remains to save and IRPWEBP33 is reported again.
                    if(filesize == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP33));
                    }
                }
                // applicationMessageOutput stays an empty AppError unless a save builds the
                // IRPWEBP34 success message, which is added to ModelState only after a successful
                // insert.
                var applicationMessageOutput = new AppError();
                // Saving begins only when validation left no errors. The three branches below are
                // exclusive: all vehicles with no VIN, all documents with no VIN, or a specific
                // VIN.
                if(Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    if(Request.Form.Files.Count > 0)
                    {
                        // The all-vehicle and all-document branches handle only Files[0]; any
                        // further files in the request are not saved by them.
                        if((mdlSubmit.vin == null || mdlSubmit.vin.Trim() == string.Empty) && mdlSubmit.IsForAllVehicle)
                        {
                            if(VehicleList.Count > 0)
                            {
                                if(Request.Form.Files[0].Length > 0)
                                {
                                    // checkFileName holds existing all-vehicle rows for the
                                    // selected types and feeds the file number. checkAllVinNo
                                    // holds rows with an empty type filter for the VIN field,
                                    // which is blank in this branch.
                                    var checkFileName = _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos((int)accNo, selectedDocTypes, (short)flExpyr, (short)flNbr, (short)supNbr, -1, (short)flExpmm, AppResources.lblForAllVehicle, true);
                                    var checkAllVinNo = _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos((int)accNo, string.Empty, (short)flExpyr, (short)flNbr, (short)supNbr, -1, (short)flExpmm, mdlSubmit.vin, false);
                                    if(checkAllVinNo.Count() > 0)
                                    {
                                        // When no existing file name contains the selection joined
                                        // with underscores, each type is checked alone. IRPWEBP70
                                        // is recorded if a type appears in no file name or an
                                        // all-vehicle type row exists, unless the selection is the
                                        // all-vehicle label.
                                        if(checkAllVinNo.Where(a => a.FileName.Contains(selectedDocTypes.Replace(", ", "_").Trim())).Count() == 0)
                                        {
                                            var arraydoc = selectedDocTypes.Split(", ");
                                            foreach(var doc in arraydoc)
                                            {
                                                if((checkAllVinNo.Where(a => a.FileName.Contains(doc)).Count() == 0 && !selectedDocTypes.equalsIgnoreCase(AppResources.lblForAllVehicle)) ||
                                                   (!selectedDocTypes.equalsIgnoreCase(AppResources.lblForAllVehicle) && checkAllVinNo.Where(a => a.DocType == AppResources.lblForAllVehicle).Count() != 0))
                                                {
                                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP70, checkAllVinNo.FirstOrDefault().VinId, checkAllVinNo.FirstOrDefault().FileName));
                                                    // One IRPWEBP70 is enough; the break stops further
                                                    // types from adding duplicate errors.
                                                    break;
                                                }
                                            }
                                        }

                                        // When both "for all" boxes are checked, every existing
                                        // row must already be an all-vehicle, all-document row.
                                        // Any row with another VinId or DocType adds IRPWEBP70.
                                        if(mdlSubmit.IsForAllVehicle && mdlSubmit.IsForAllDocument &&
                                           (checkAllVinNo.Where(a => a.VinId != AppResources.lblForAllVehicle).Count() > 0 || checkAllVinNo.Where(a => a.DocType != AppResources.lblForAllVehicle).Count() > 0))
                                        {
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP70, checkAllVinNo.FirstOrDefault().VinId, checkAllVinNo.FirstOrDefault().FileName));
                                        }
                                    }
                                    // The joined types become a folder and file name part, so they
                                    // must pass isValidPathSegment unless they are the all-vehicle
                                    // label.
                                    if(!selectedDocTypes.equalsIgnoreCase(AppResources.lblForAllVehicle) && !isValidPathSegment(selectedDocTypes.Replace(", ", "_")))
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1287, AppResources.lblDocumentType));
                                    }
                                    // The number is one more than the count of distinct stored
                                    // file names that contain the joined types. Two such names
                                    // give 3; none gives 1.
                                    int FileNameAppend = 1;
                                    if(checkFileName.Count > 0)
                                    {
                                        FileNameAppend = checkFileName.Where(a => a.FileName.Contains(selectedDocTypes.Replace(", ", "_").Trim())).Select(a => a.FileName).Distinct().Count() + 1;
                                    }
                                    if(FileNameAppend > Constants.UtilSettings.MaxDocumentFileUploadLimit)
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP68, Constants.UtilSettings.MaxDocumentFileUploadLimit.ToString(), AppResources.lblForAllVehicle, mdlSubmit.IsForAllDocument ? AppResources.lblForAllVehicle : getDocumentFullName(selectedDocTypes, true)));
                                    }
                                    else
                                    {
                                        // Checked again because the two checks just above may have
                                        // added errors after the earlier extractErrors call.
                                        if(Constants.AppUtil.extractErrors(appErrors) == null)
                                        {
                                            // The success message and errorString are set only
                                            // when the field name matches. Otherwise errorString
                                            // stays empty and the folder and file name get no type
                                            // part.
                                            if(Request.Form.Files[0].Name.Contains(strFileName + "VehicleDocFileControl_Name"))
                                            {
                                                errorString = selectedDocTypes;
                                                applicationMessageOutput = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP34), errorString), false);
                                            }
                                            sFileName += "-" + AppResources.lblForAllVehicle != null ? AppResources.lblForAllVehicle.Replace("/", string.Empty) : string.Empty;
                                            sFileName1 = accNo + "_" + flNbr + "_" + flExpyr + "_" + flExpmm + "_" + supNbr;
                                            sFileName1 += "_" + AppResources.lblForAllVehicle != null ? AppResources.lblForAllVehicle.Replace("/", string.Empty) : string.Empty;
                                            // The folder is the upload root, then the hyphen base
                                            // name, then the types with ", " turned into "_". It
                                            // is created when missing before the file is saved.
                                            string saveTitlePath1 = ReportFolderPath.IRP.WebUserDocumentUploadPath + sFileName + "\\" + errorString.Replace(", ", "_");
                                            saveTitlePath1 = sWhitespace.Replace(saveTitlePath1, "");
                                            if(!Directory.Exists(saveTitlePath1))
                                                Directory.CreateDirectory(saveTitlePath1);
                                            string newfileType1 = System.IO.Path.GetExtension(Request.Form.Files[0].FileName);
                                            // The name is the underscore base, the file number,
                                            // the joined types and the original extension. For
                                            // number 3 and types "A, B " it ends in "_3_A_B.pdf".
                                            string newFileName1 = sFileName1 + "_" + FileNameAppend.ToString() + "_" + errorString.Replace(", ", "_").Trim() + newfileType1.Trim();
                                            string Fpath1 = saveTitlePath1 + "\\" + newFileName1;
                                            Fpath1 = sWhitespace.Replace(Fpath1, "");
                                            // Any file already at the target path is deleted
                                            // before SaveAs writes the upload.
                                            if(System.IO.File.Exists(Fpath1))
                                                System.IO.File.Delete(Fpath1);
                                            this.Request.Form.Files[0].SaveAs(Fpath1);
                                            // The row is only queued here. It reaches the store
                                            // through the batch insert at the end, and only if no
                                            // error or message is recorded later.
                                            var mcsIrWebProcessDocDto = new McsIrWebProcessDocDto();
                                            mcsIrWebProcessDocDto.AccountNbr = mdlSubmit.AccountNo.Value;
                                            mcsIrWebProcessDocDto.FlNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                                            mcsIrWebProcessDocDto.FlExpCcyy = mdlSubmit.FltExpYear.Value;
                                            mcsIrWebProcessDocDto.FlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                                            mcsIrWebProcessDocDto.SupNbr = mdlSubmit.SupplementNo.Value;
                                            mcsIrWebProcessDocDto.FileName = sWhitespace.Replace(newFileName1, "");
                                            mcsIrWebProcessDocDto.Path = Fpath1;
                                            mcsIrWebProcessDocDto.DocStatus = WebprocessingDocStatus.Pending;
                                            // Rows saved by this branch carry the all-vehicle
                                            // label as VinId so the blanket lookups above can find
                                            // them.
                                            mcsIrWebProcessDocDto.VinId = AppResources.lblForAllVehicle;
                                            mcsIrWebProcessDocDto.DocType = errorString;
                                            mcsIrWebProcessDocDto.OfficeId = lSessionContext.OfficeId;
                                            mcsIrWebProcessDocDto.LastUpdTs = DateTime.Now;
                                            mcsIrWebProcessDocDto.CreateUserid = lSessionContext.UserId;
                                            mcsIrWebProcessDocDto.CreateTs = DateTime.Now;
                                            mcsIrWebProcessDocDto.LastUpdUserid = lSessionContext.UserId;
                                            mcsIrWebProcessDocDto.WorkstationId = lSessionContext.WorkstationId;
                                            mcsIrWebProcessDocDto.FileName = newFileName1;
                                            mcsIrWebProcessDocDto.Path = Fpath1;
                                            McsIrWebProcessDocDtosList.Add(mcsIrWebProcessDocDto);
                                        }
                                    }
                                }
                            }
                        }
                        else
                                if((mdlSubmit.vin == null || mdlSubmit.vin.Trim() == string.Empty) && mdlSubmit.IsForAllDocument)
                        {
                            // Same flow as the all-vehicle branch, except that the file number
                            // counts every existing row returned for the selection rather than
                            // distinct file names.
                            if(VehicleList.Count > 0)
                            {
                                if(Request.Form.Files[0].Length > 0)
                                {
                                    var checkAllVinNo = _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos((int)accNo, selectedDocTypes, (short)flExpyr, (short)flNbr, (short)supNbr, -1, (short)flExpmm, AppResources.lblForAllVehicle, true);

                                    int FileNameAppend = 1;
                                    if(checkAllVinNo.Count > 0)
                                    {
                                        // With two existing rows the new file gets number 3, and
                                        // number 1 is used when none exist.
                                        FileNameAppend = checkAllVinNo.Count + 1;
                                    }
                                    if(FileNameAppend > Constants.UtilSettings.MaxDocumentFileUploadLimit)
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP68, Constants.UtilSettings.MaxDocumentFileUploadLimit.ToString(), mdlSubmit.vin, mdlSubmit.IsForAllDocument ? AppResources.lblForAllVehicle : getDocumentFullName(selectedDocTypes, true)));
                                    }
                                    else
                                    {
                                        if(Request.Form.Files[0].Name.Contains(strFileName + "VehicleDocFileControl_Name"))
                                        {
                                            errorString = selectedDocTypes;
                                            applicationMessageOutput = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP34), errorString), false);
                                        }
                                        sFileName += "-" + AppResources.lblForAllDocument != null ? AppResources.lblForAllDocument.Replace("/", string.Empty) : string.Empty;
                                        sFileName1 = accNo + "_" + flNbr + "_" + flExpyr + "_" + flExpmm + "_" + supNbr;
                                        sFileName1 += "_" + AppResources.lblForAllDocument != null ? AppResources.lblForAllDocument.Replace("/", string.Empty) : string.Empty;
                                        string saveTitlePath1 = ReportFolderPath.IRP.WebUserDocumentUploadPath + sFileName + "\\" + errorString.Replace(", ", "_");
                                        // The folder path goes to Directory.CreateDirectory before
                                        // the sWhitespace replacement; only the full file path
                                        // below passes through that replacement.
                                        if(!Directory.Exists(saveTitlePath1))
                                            Directory.CreateDirectory(saveTitlePath1);
                                        string newfileType1 = System.IO.Path.GetExtension(Request.Form.Files[0].FileName);
                                        string newFileName1 = sFileName1 + "_" + FileNameAppend.ToString() + "_" + errorString.Replace(", ", "_").Trim() + newfileType1.Trim();
                                        string Fpath1 = saveTitlePath1 + "\\" + newFileName1;
                                        Fpath1 = sWhitespace.Replace(Fpath1, "");
                                        if(System.IO.File.Exists(Fpath1))
                                            System.IO.File.Delete(Fpath1);
                                        this.Request.Form.Files[0].SaveAs(Fpath1);
                                        var mcsIrWebProcessDocDto = new McsIrWebProcessDocDto();
                                        mcsIrWebProcessDocDto.AccountNbr = mdlSubmit.AccountNo.Value;
                                        mcsIrWebProcessDocDto.FlNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                                        mcsIrWebProcessDocDto.FlExpCcyy = mdlSubmit.FltExpYear.Value;
                                        mcsIrWebProcessDocDto.FlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                                        mcsIrWebProcessDocDto.SupNbr = mdlSubmit.SupplementNo.Value;
                                        mcsIrWebProcessDocDto.FileName = sWhitespace.Replace(newFileName1, "");
                                        mcsIrWebProcessDocDto.Path = Fpath1;
                                        mcsIrWebProcessDocDto.DocStatus = WebprocessingDocStatus.Pending;
                                        // This branch also stores the all-vehicle label as VinId,
                                        // with DocType holding the all-document selection text.
                                        mcsIrWebProcessDocDto.VinId = AppResources.lblForAllVehicle;
                                        mcsIrWebProcessDocDto.DocType = errorString;
                                        mcsIrWebProcessDocDto.OfficeId = lSessionContext.OfficeId;
                                        mcsIrWebProcessDocDto.LastUpdTs = DateTime.Now;
                                        mcsIrWebProcessDocDto.CreateUserid = lSessionContext.UserId;
                                        mcsIrWebProcessDocDto.CreateTs = DateTime.Now;
                                        mcsIrWebProcessDocDto.LastUpdUserid = lSessionContext.UserId;
                                        mcsIrWebProcessDocDto.WorkstationId = lSessionContext.WorkstationId;
                                        mcsIrWebProcessDocDto.FileName = newFileName1;
                                        mcsIrWebProcessDocDto.Path = Fpath1;
                                        McsIrWebProcessDocDtosList.Add(mcsIrWebProcessDocDto);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // docUpdated records whether an existing row was extended, so the form
                            // can be cleared afterwards even though nothing is inserted in that
                            // case.
                            bool docUpdated = false;
                            // Every file part is visited, but only non-empty parts whose field
                            // name matches are saved. Both lookups run again for each file.
                            for(var i = 0; i < Request.Form.Files.Count; i++)
                            {
                                if(Request.Form.Files[i].Length > 0)
                                {
                                    var checkVinNo = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos((int)accNo, (short)flExpyr, (short)flNbr, (short)supNbr, -1, selectedDocTypes, (short)flExpmm, mdlSubmit.vin, true);
                                    var checkforAllVin = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos((int)accNo, (short)flExpyr, (short)flNbr, (short)supNbr, -1, AppResources.lblForAllVehicle, (short)flExpmm, mdlSubmit.vin, true);
                                    // Uploading under the all-vehicle label for one VIN is refused
                                    // with IRPWEBP70 when that VIN already has rows and none of
                                    // the matched file names contains the label.
                                    if(selectedDocTypes.equalsIgnoreCase(AppResources.lblForAllVehicle))
                                    {
                                        var checkAllVinNo = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos((int)accNo, (short)flExpyr, (short)flNbr, (short)supNbr, -1, string.Empty, (short)flExpmm, mdlSubmit.vin, true);
                                        if(checkAllVinNo.Count > 0 && checkVinNo.Where(a => a.FileName.Contains(AppResources.lblForAllVehicle)).Count() == 0)
                                        {
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP70, mdlSubmit.vin, checkAllVinNo.FirstOrDefault().FileName));
                                        }
                                    }
                                    // A VIN that already has an all-vehicle type row cannot take
                                    // specific document types as well.
                                    if(checkforAllVin.Count > 0 && !selectedDocTypes.equalsIgnoreCase(AppResources.lblForAllVehicle))
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP70, mdlSubmit.vin, checkforAllVin.FirstOrDefault().FileName));
                                    }

                                    // The VIN becomes part of the folder and file names with "/"
                                    // removed, so it must pass isValidPathSegment.
                                    if(mdlSubmit.vin != null && !isValidPathSegment(mdlSubmit.vin.Replace("/", string.Empty)))
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1287, AppResources.lblVin));
                                    }
                                    if(!selectedDocTypes.equalsIgnoreCase(AppResources.lblForAllVehicle) && !isValidPathSegment(selectedDocTypes.Replace(", ", "_")))
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1287, AppResources.lblDocumentType));
                                    }
                                    int FileNameAppend = 1;
                                    if(checkVinNo.Count > 0)
                                    {
                                        // The file number is one more than the count of distinct
                                        // existing names holding the joined types. IRPWEBP70 is
                                        // recorded if none match but one of the types already sits
                                        // in another file name.
                                        FileNameAppend = checkVinNo.Where(a => a.FileName.Contains(selectedDocTypes.Replace(", ", "_").Trim())).Select(a => a.FileName).Distinct().Count() + 1;
                                        if(checkVinNo.Where(a => a.FileName.Contains(selectedDocTypes.Replace(", ", "_").Trim())).Count() == 0)
                                        {
                                            var arraydoc = selectedDocTypes.Split(", ");
                                            foreach(var doc in arraydoc)
                                            {
                                                if(checkVinNo.Where(a => a.FileName.Contains(doc)).Count() != 0)
                                                {
                                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP70, mdlSubmit.vin, checkVinNo.Where(a => a.FileName.Contains(doc)).FirstOrDefault().FileName));
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else if(McsIrWebProcessDocDtosList.Count > 0)
                                        FileNameAppend = McsIrWebProcessDocDtosList[0].Path.Split(',').Length + 1;

                                    // The limit is checked per file; once a file fails, the
                                    // extractErrors check below stops every later file in the loop
                                    // from being saved.
                                    if(FileNameAppend > Constants.UtilSettings.MaxDocumentFileUploadLimit)
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP68, Constants.UtilSettings.MaxDocumentFileUploadLimit.ToString(), mdlSubmit.vin, mdlSubmit.IsForAllDocument ? AppResources.lblForAllVehicle : selectedDocTypes));
                                    }
                                    else
                                    {
                                        if(Constants.AppUtil.extractErrors(appErrors) == null)
                                        {
                                            if(Request.Form.Files[i].Name.Contains(strFileName + "VehicleDocFileControl_Name"))
                                            {
                                                errorString = selectedDocTypes;
                                                applicationMessageOutput = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP34), errorString), false);
                                                // The VIN, with "/" removed, is appended with no
                                                // separator. Supplement 1 and VIN "ABC" end the base
                                                // name in "-1ABC".
                                                sFileName = accNo + "-" + flNbr + "-" + flExpyr + "-" + flExpmm + "-" + supNbr + (mdlSubmit.vin != null ? mdlSubmit.vin.Replace("/", string.Empty) : string.Empty);
                                                sFileName1 = accNo + "_" + flNbr + "_" + flExpyr + "_" + flExpmm + "_" + supNbr + (mdlSubmit.vin != null ? mdlSubmit.vin.Replace("/", string.Empty) : string.Empty);
                                                string saveTitlePath1 = ReportFolderPath.IRP.WebUserDocumentUploadPath + sFileName + "\\" + errorString.Replace(", ", "_");
                                                if(!Directory.Exists(saveTitlePath1))
                                                    Directory.CreateDirectory(saveTitlePath1);
                                                string newfileType1 = System.IO.Path.GetExtension(Request.Form.Files[i].FileName);
                                                string newFileName1 = sFileName1 + "_" + FileNameAppend.ToString() + "_" + errorString.Replace(", ", "_").Trim() + newfileType1.Trim();
                                                string Fpath1 = saveTitlePath1 + "\\" + newFileName1;
                                                Fpath1 = sWhitespace.Replace(Fpath1, "");
                                                if(System.IO.File.Exists(Fpath1))
                                                    System.IO.File.Delete(Fpath1);
                                                this.Request.Form.Files[i].SaveAs(Fpath1);
                                                // Existing rows are updated at once rather than
                                                // queued. Each keeps its own DocType and Uid1 and
                                                // receives the first row's FileName and Path with
                                                // the new file appended after a comma.
                                                if(checkVinNo.Count > 0)
                                                {
                                                    #region updateingdocrecord                                                       

                                                    var mcsIrWebProcessDocDto = new McsIrWebProcessDocDto();
                                                    mcsIrWebProcessDocDto.AccountNbr = mdlSubmit.AccountNo.Value;
                                                    mcsIrWebProcessDocDto.FlNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                                                    mcsIrWebProcessDocDto.FlExpCcyy = mdlSubmit.FltExpYear.Value;
                                                    mcsIrWebProcessDocDto.FlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                                                    mcsIrWebProcessDocDto.SupNbr = mdlSubmit.SupplementNo.Value;
                                                    mcsIrWebProcessDocDto.DocStatus = WebprocessingDocStatus.Pending;
                                                    mcsIrWebProcessDocDto.VinId = mdlSubmit.vin;
                                                    mcsIrWebProcessDocDto.OfficeId = lSessionContext.OfficeId;
                                                    mcsIrWebProcessDocDto.LastUpdTs = DateTime.Now;
                                                    mcsIrWebProcessDocDto.CreateUserid = lSessionContext.UserId;
                                                    mcsIrWebProcessDocDto.CreateTs = DateTime.Now;
                                                    mcsIrWebProcessDocDto.LastUpdUserid = lSessionContext.UserId;
                                                    mcsIrWebProcessDocDto.WorkstationId = lSessionContext.WorkstationId;
                                                    foreach(var doc in checkVinNo)
                                                    {
                                                        mcsIrWebProcessDocDto.DocType = doc.DocType.Trim();
                                                        mcsIrWebProcessDocDto.FileName = checkVinNo[0].FileName + "," + sWhitespace.Replace(newFileName1, "");
                                                        mcsIrWebProcessDocDto.Path = checkVinNo[0].Path + "," + Fpath1;
                                                        mcsIrWebProcessDocDto.Uid1 = doc.Uid1;
                                                        _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocDto(mcsIrWebProcessDocDto);
                                                        #endregion
                                                    }
                                                    // Setting docUpdated makes the loop's end clear the
                                                    // VIN and selection even though nothing may be left
                                                    // to insert.
                                                    docUpdated = true;
                                                }
                                                else if(McsIrWebProcessDocDtosList.Count > 0)
                                                {
                                                    // A later file of the same request joins the rows queued for the first.
                                                    foreach(var doc in McsIrWebProcessDocDtosList)
                                                    {
                                                        doc.FileName += "," + newFileName1;
                                                        doc.Path += "," + Fpath1;
                                                    }
                                                }
                                                else
                                                {
                                                    // One new row per selected type, all sharing the
                                                    // same file. "A, B " splits on "," into "A" and " B
                                                    // ", and Trim gives "A" and "B".
                                                    var arraydoc = errorString.Split(",");
                                                    for(int a = 0; a < arraydoc.Count(); a++)
                                                    {
                                                        var mcsIrWebProcessDocDto = new McsIrWebProcessDocDto();
                                                        mcsIrWebProcessDocDto.AccountNbr = mdlSubmit.AccountNo.Value;
                                                        mcsIrWebProcessDocDto.FlNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                                                        mcsIrWebProcessDocDto.FlExpCcyy = mdlSubmit.FltExpYear.Value;
                                                        mcsIrWebProcessDocDto.FlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                                                        mcsIrWebProcessDocDto.SupNbr = mdlSubmit.SupplementNo.Value;
                                                        mcsIrWebProcessDocDto.DocStatus = WebprocessingDocStatus.Pending;
                                                        mcsIrWebProcessDocDto.VinId = mdlSubmit.vin;
                                                        mcsIrWebProcessDocDto.OfficeId = lSessionContext.OfficeId;
                                                        mcsIrWebProcessDocDto.LastUpdTs = DateTime.Now;
                                                        mcsIrWebProcessDocDto.CreateUserid = lSessionContext.UserId;
                                                        mcsIrWebProcessDocDto.CreateTs = DateTime.Now;
                                                        mcsIrWebProcessDocDto.LastUpdUserid = lSessionContext.UserId;
                                                        mcsIrWebProcessDocDto.WorkstationId = lSessionContext.WorkstationId;
                                                        mcsIrWebProcessDocDto.DocType = arraydoc[a].Trim();
                                                        mcsIrWebProcessDocDto.FileName = newFileName1;
                                                        mcsIrWebProcessDocDto.Path = Fpath1;
                                                        McsIrWebProcessDocDtosList.Add(mcsIrWebProcessDocDto);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Clears the selection and VIN so the redisplayed form does not offer
                            // the same upload again.
                            if(docUpdated)
                            {
                                mdlSubmit.vehDocumentName = new string[0];
                                mdlSubmit.vin = "";
                            }
                        }
                    }
                }
                // A message or an error skips the insert, and queued rows are dropped. Files saved
                // and rows updated earlier in this request are already written and stay that way.
                if(Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                else
                {
                    if(McsIrWebProcessDocDtosList.Count > 0)
                    {
                        // All queued rows go in one call. The success message is then added
                        // through the same setModelErrors route as errors, and the upload fields
                        // are cleared.
                        _iMcsIrWebProcessDocCommandService.insertMcsIrWebProcessDocDtos(McsIrWebProcessDocDtosList);
                        appErrors.addAppError(applicationMessageOutput);
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        mdlSubmit.Form_Dropdown_Name = "";
                        mdlSubmit.UploadFile = "";
                        mdlSubmit.vehDocumentName = new string[0];
                        mdlSubmit.vin = "";
                    }
                }
                // The valid path redisplays with dropdowns bound and either the errors or the
                // success message in ModelState.
                return View(ControllerConstants.DisplayPage.WebDocumentUpload.ToString(), mdlSubmit);
            }
            else
            {
                // The invalid path skips bindAllDropDowns, so the view gets the posted model as it
                // arrived.
                return View(ControllerConstants.DisplayPage.WebDocumentUpload.ToString(), mdlSubmit);
            }

        }

        /// <summary>
        /// Returns true for null or empty text, which callers may therefore skip. Otherwise it
        /// rejects invalid file name characters and either slash, and rejects text that is only
        /// dots after the sWhitespace replacement. "A_B" passes; ".." and "A/B" fail.
        /// </summary>
        private bool isValidPathSegment(string segment)
        {
            // Callers pass optional parts, so an absent segment counts as valid here instead of
            // failing.
            if(string.IsNullOrEmpty(segment))
                return true;
            // The dots check uses the compact form, but the character checks test the original
            // segment. A segment that becomes empty after the replacement is accepted.
            string compact = sWhitespace.Replace(segment, "");
            return segment.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
                && segment.IndexOfAny(new[] { '\\', '/' }) < 0
                && (compact.Length == 0 || compact.Trim('.').Length > 0);
        }

        #endregion

    }
}
