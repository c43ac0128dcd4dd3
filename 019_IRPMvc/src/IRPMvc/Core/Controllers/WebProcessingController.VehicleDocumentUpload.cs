/*
 * Handles a web user's vehicle document upload for one fleet supplement, keyed by account, fleet
 * number, expiry year and month, and supplement number. The action validates in stages and gathers
 * every problem in one AppErrors list. The stages are: conflicts with rows already recorded,
 * required VIN and document type, a plate-return rule, approval status and file-count limit, and
 * finally each posted file's name length, extension and size. Only when that list holds no errors
 * does it write files under the configured upload folder and record them. Recording either updates
 * an existing web-process document row with comma-joined file names and paths, or queues new rows
 * for one insert at the end. There are three save modes (one document for all vehicles, all
 * documents for the fleet, or documents for one VIN), and the valid-model path always ends on the
 * same upload view with the document panel shown.
 */
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Primitives;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers;

public partial class WebProcessingController : BaseController
{
    /// <summary>
    /// Resolves the configured upload root and the target to absolute paths, which collapses any
    /// ".." segments, then reports whether the target's absolute path begins with the root's,
    /// ignoring case. When the root setting is null or empty, the current directory is used as the
    /// root. Callers run it before creating a directory or saving a file, and on false they add a
    /// GEN1287 document-type error instead of touching the disk.
    /// </summary>
    private static bool IsInsideUploadFolder(string target)
    {
        string basePath = Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath;
        string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
        string targetFull = Path.GetFullPath(target);
        return targetFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// Processes the whole upload request in mdlSubmit and always returns the
    /// WebVehicleDocumentUpload view. Precondition: AccountNo, FltExpYear and SupplementNo must
    /// hold values, because their Value is read directly and an empty nullable throws
    /// InvalidOperationException. Validation errors, and the IRPWEBP34 notices added while saving,
    /// reach the page through model state at the end.
    /// </summary>
    [NonAction]
    private ActionResult vehicle_document_upload(SubmitVM mdlSubmit)
    {
        // When model binding failed, everything below is skipped and the view is returned at the
        // bottom without rebinding drop-downs or the view list.
        if (this.ModelState.IsValid)
        {
            SessionContext session = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            bindAllDropDowns(mdlSubmit);
            mdlSubmit.VisiblePropDictionary[_SubmitVMHelper.cIdForController(m => m.OfficeLoc).ToString()] = false;
            Submit_ViewList(mdlSubmit);
            int? accountNo = mdlSubmit.AccountNo;
            int accountNbr = accountNo.Value;
            short flNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
            short? shortValue = mdlSubmit.FltExpYear;
            short flExpYear = shortValue.Value;
            short flExpMonth = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
            shortValue = mdlSubmit.SupplementNo;
            short suppNo = shortValue.Value;
            string fileControlPrefix = string.Empty;
            string suppTyp = string.Empty;
            List<McsIrWebProcessDocDto> webProcessDocList = new List<McsIrWebProcessDocDto>();
            List<McsIrWebProcessDocDto> allvehicleWebProcessDocList = new List<McsIrWebProcessDocDto>();
            // The hidden grid value is a '#'-separated record whose sixth field (index 5) is the
            // supplement type. It is kept in suppTyp for the plate-return rule and copied back
            // onto the model. A record with fewer than six fields throws IndexOutOfRangeException
            // here.
            if (mdlSubmit.gridHiddenValues != null)
            {
                string[] strArr = mdlSubmit.gridHiddenValues.Split('#');
                if (((IEnumerable<string>)strArr).Count() != 0)
                {
                    suppTyp = strArr[5].ToString();
                    mdlSubmit.SupplementType = strArr[5].ToString();
                }
            }
            // Both keys carry the same five numbers with different separators: the dash form names
            // the folder, and the underscore form starts each saved file name. For account 1234,
            // fleet 2, expiry year 99, month 6 and supplement 3 they are "1234-2-99-6-3" and
            // "1234_2_99_6_3". The save branches later append a label or the VIN to each.
            string fileNameSuffix = accountNbr.ToString() + "-" + flNbr.ToString() + "-" + flExpYear.ToString() + "-" + flExpMonth.ToString() + "-" + suppNo.ToString();
            string fileNamePrefix = accountNbr.ToString() + "_" + flNbr.ToString() + "_" + flExpYear.ToString() + "_" + flExpMonth.ToString() + "_" + suppNo.ToString();
            string docType = string.Empty;
            List<McsIrWebProcessDocDto> docList = new List<McsIrWebProcessDocDto>();
            List<McsDocumentRelIrpDto> webDocumentList = new List<McsDocumentRelIrpDto>();
            List<VehicleDto> vehicleList = new List<VehicleDto>();
            List<string> stringList = new List<string>();
            string lsVin = string.Empty;
            // Snapshot of rows already recorded for this supplement, read before anything changes.
            // The first query uses an empty document type with the all-vehicle label as VIN, the
            // second uses that label as both document type and VIN, and the third reads
            // per-vehicle document rows. The three conflict checks below compare the requested
            // mode against these lists.
            webProcessDocList = this._iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNbr, flExpYear, flNbr, suppNo, -1, string.Empty, flExpMonth, AppResources.lblForAllVehicle, false);
            allvehicleWebProcessDocList = this._iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNbr, flExpYear, flNbr, suppNo, -1, AppResources.lblForAllVehicle, flExpMonth, AppResources.lblForAllVehicle, false);
            List<McsIrWebProcessDocDto> webProcessVehDocList = this._iMcsIrWebProcessDocQueryService.getMcsIrWebProcessVehDocDtos(accountNbr, flExpYear, flExpMonth, flNbr, suppNo, string.Empty);
            // Because && binds tighter than ||, this fires for an all-document request in two
            // cases. One is when any per-vehicle row exists. The other is when no VIN is given and
            // a row from the first query has a document type or VIN other than the all-vehicle
            // label.
            if (mdlSubmit.IsForAllDocument && (webProcessVehDocList.Count > 0 || (string.IsNullOrEmpty(mdlSubmit.vin) || mdlSubmit.vin.Trim() == string.Empty) && webProcessDocList.Count > 0 && webProcessDocList.Any(a => a.DocType != AppResources.lblForAllVehicle || a.VinId != AppResources.lblForAllVehicle)))
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP55));
            // An all-vehicle request conflicts with any existing per-vehicle row or all-vehicle
            // row.
            if (mdlSubmit.IsForAllVehicle && (webProcessVehDocList.Count > 0 || allvehicleWebProcessDocList.Count > 0))
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP54));
            // A VIN request conflicts with any row from the first two queries. The test is only
            // for a non-null VIN, so an empty VIN string also reaches it.
            if (mdlSubmit.vin != null && (allvehicleWebProcessDocList.Count > 0 || webProcessDocList.Count > 0))
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP56));
            // Bulk requests without a VIN gather every vehicle on the supplement. vehicleList is
            // filled only here, and both bulk save branches require it to be non-empty, so a
            // supplement with no vehicles saves nothing in those modes.
            if ((string.IsNullOrEmpty(mdlSubmit.vin) || mdlSubmit.vin.Trim() == string.Empty) && (mdlSubmit.IsForAllVehicle || mdlSubmit.IsForAllDocument))
            {
                foreach (VehicleSupplementDto vehicleSupplementDto in this._iVehicleQueryService.fetchVehicleACTSuppDetails(accountNbr, flNbr, flExpYear, flExpMonth, suppNo))
                {
                    VehicleDto vehicleDto = this._iVehicleQueryService.fetchVehicleDetails(vehicleSupplementDto.VehID, vehicleSupplementDto.SeqNo);
                    vehicleList.Add(vehicleDto);
                    webDocumentList.AddRange(this._iDocumentQueryService.getMcsDocumentRelIrpLastUpdateDtoList(StringUtil.ConvertToInt(new int?(accountNbr)), StringUtil.ConvertToInt(new int?((int)flNbr)), StringUtil.ConvertToInt(new int?((int)flExpYear)), StringUtil.ConvertToInt(new int?((int)flExpMonth)), vehicleSupplementDto.VehID, mdlSubmit.documentName));
                }
                // Each related row's document is looked up by number. Documents not found are
                // skipped, and those whose status is OUTSTANDING have their numbers added to
                // stringList.
                foreach (McsDocumentRelIrpDto webDocumentDto in webDocumentList)
                {
                    McsDocumentDto documentDto = this._iDocumentQueryService.getMcsDocumentDto(StringUtil.ConvertToInt(webDocumentDto.DocNbr.ToString()));
                    if (documentDto != null && documentDto.DocStatInd == Constants.DocumentStatus.OUTSTANDING)
                        stringList.Add(documentDto.DocNbr.ToString());
                }
            }
            else if (string.IsNullOrEmpty(mdlSubmit.vin) || mdlSubmit.vin.Trim() == string.Empty)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1287, new string[1]
                {AppResources.lblVin}));
            }
            // A document type is required in every mode. For all-document requests this runs
            // before documentName is replaced by the all-vehicle label further down.
            if (string.IsNullOrEmpty(mdlSubmit.documentName) || mdlSubmit.documentName.Trim() == string.Empty)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1287, new string[1]
                {AppResources.lblDocumentType}));
            }
            // Applies only when the plate-return setting is on and a VIN is given, and only if
            // both the vehicle and its supplement row are found; otherwise the rule is silently
            // skipped.
            if (Constants.IsPlateReturnDate && mdlSubmit.vin != null)
            {
                VehicleDto vehicleDto = this._iVehicleQueryService.fetchVehicleDetails(mdlSubmit.vin);
                if (vehicleDto != null)
                {
                    VehicleSupplementDto vehicleSupplementDto = this._iVehicleQueryService.fetchVehicleSupplementDetails(accountNbr, flNbr, flExpYear, flExpMonth, suppNo, vehicleDto.VehicleID);
                    if (vehicleSupplementDto != null)
                    {
                        // On an RWC supplement, a vehicle with service type DEV or AXF may only
                        // upload PLRTN, and any other vehicle may not upload PLRTN. Either
                        // mismatch adds IRPWEBP46 with the document's full name and the VIN; for
                        // example, service type AXF uploading anything but PLRTN fails this first
                        // test.
                        if (vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr("DEV", "AXF") && !mdlSubmit.documentName.equalsIgnoreCase("PLRTN") && suppTyp.equalsIgnoreCase("RWC"))
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP46, new string[2]
                            {
                                getDocumentFullName(mdlSubmit.documentName),
                                mdlSubmit.vin
                            }));
                        if (!vehicleSupplementDto.SrvcTypeInd.equalsIgnoreCaseOr("DEV", "AXF") && mdlSubmit.documentName.equalsIgnoreCase("PLRTN") && suppTyp.equalsIgnoreCase("RWC"))
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP46, new string[2]
                            {
                                getDocumentFullName(mdlSubmit.documentName),
                                mdlSubmit.vin
                            }));
                    }
                }
            }
            // Second stage, reached only when nothing was added so far: the rows are re-read for
            // the exact document type and key that will be saved.
            if (appErrors.size() == 0)
            {
                string vinKey = string.Empty;
                // Both bulk modes record under the all-vehicle label as VIN; otherwise the VIN
                // itself is the key. The all-document mode also switches documentName to that
                // label, so the file checks and the save branch see the label as the document
                // type.
                if (mdlSubmit.IsForAllVehicle || mdlSubmit.IsForAllDocument)
                    vinKey = AppResources.lblForAllVehicle;
                else
                    vinKey = mdlSubmit.vin;
                if (mdlSubmit.IsForAllDocument)
                    mdlSubmit.documentName = AppResources.lblForAllVehicle;
                webProcessDocList = this._iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNbr, flExpYear, flNbr, suppNo, -1, mdlSubmit.documentName, flExpMonth, vinKey, false);
                allvehicleWebProcessDocList = this._iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNbr, flExpYear, flNbr, suppNo, -1, AppResources.lblForAllVehicle, flExpMonth, vinKey, false);
                // Only the first matching row is inspected. Once it is approved, no further files
                // are accepted for that VIN and document, and IRPWEBP65 is added.
                if (webProcessDocList.Count > 0 && webProcessDocList[0].DocStatus.equalsIgnoreCase(Constants.WebprocessingDocStatus.Approved))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP65, string.Format("VIN :" + vinKey + " and "), getDocumentFullName(mdlSubmit.documentName)));
                }
                else
                {
                    // A row's FileName holds comma-separated names, so the split count is the
                    // number already uploaded. For example, with a limit of 5, the value
                    // "a.pdf,b.pdf,c.pdf,d.pdf,e.pdf" gives 5 and is rejected with IRPWEBP68.
                    // isVINPresent then receives the same appErrors list and the raw VIN.
                    string[] existingFileNames = (string[])null;
                    if (webProcessDocList.Count > 0)
                        existingFileNames = webProcessDocList[0].FileName.Split(',');
                    if (webProcessDocList.Count > 0 && existingFileNames.Length >= Constants.UtilSettings.MaxDocumentFileUploadLimit)
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP68, Constants.UtilSettings.MaxDocumentFileUploadLimit.ToString(), vinKey, mdlSubmit.IsForAllDocument ? AppResources.lblForAllVehicle : getDocumentFullName(mdlSubmit.documentName)));
                    isVINPresent(accountNbr, flNbr, flExpYear, flExpMonth, suppNo, mdlSubmit.vin, appErrors);
                }
            }
            // Third stage, run only when the earlier stages left the list empty. uploadedFileCount
            // counts non-empty files: in all-document mode every posted file counts, otherwise
            // only fields whose names contain "vehicleDocFileControl_Name" (fileControlPrefix is
            // empty, so that text is the whole match).
            if (this.Request.Form.Files.Count > 0 && appErrors.size() == 0)
            {
                int uploadedFileCount = 0;
                for (int index = 0; index < this.Request.Form.Files.Count; ++index)
                {
                    string fileType = "";
                    if (mdlSubmit.IsForAllDocument)
                    {
                        if (this.Request.Form.Files[index].Length > 0L)
                            ++uploadedFileCount;
                        mdlSubmit.documentName = AppResources.lblForAllVehicle;
                        fileType = mdlSubmit.documentName;
                    }
                    else if (mdlSubmit.IsForAllDocument || this.Request.Form.Files[index].Name.Contains(fileControlPrefix + "vehicleDocFileControl_Name"))
                    {
                        if (this.Request.Form.Files[index].Length > 0L)
                            ++uploadedFileCount;
                        fileType = mdlSubmit.documentName;
                    }
                    // The length is measured on the file name with any directory part removed.
                    // fileType names the document in GEN1417 and stays empty for fields that
                    // matched neither branch above.
                    if (Path.GetFileName(this.Request.Form.Files[index].FileName).Length > 100)
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1417, fileType));
                    if (StringUtil.isNotBlank(this.Request.Form.Files[index].FileName))
                    {
                        // The extension is upper-cased and compared against six allowed suffixes,
                        // so ".Pdf" passes. A name without an extension yields an empty string and
                        // gets IRPWEBP32.
                        if (!Path.GetExtension(this.Request.Form.Files[index].FileName).ToUpper().equalsIgnoreCaseOr(new string[]
                        {
                            Constants.CredentialFileSuffix.JPG.ToUpper(),
                            Constants.CredentialFileSuffix.PDF.ToUpper(),
                            Constants.CredentialFileSuffix.JPEG.ToUpper(),
                            Constants.CredentialFileSuffix.GIF.ToUpper(),
                            Constants.CredentialFileSuffix.BMP.ToUpper(),
                            Constants.CredentialFileSuffix.PNG.ToUpper()
                        }))
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP32));
                        // The configured limit is in megabytes and is converted to bytes before
                        // comparing. A file longer than that gets GEN1285 with the limit filled
                        // in.
                        if (this.Request.Form.Files[index].Length > Constants.AppUtil.convertMegabytetoBytes(Constants.UtilSettings.MaxDocumentFileSizeUploadLimit))
                            appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1285), Constants.UtilSettings.MaxDocumentFileSizeUploadLimit));
                    }
                }
                // Files that are all empty, or posted under non-matching fields, leave the count
                // at zero, and IRPWEBP33 is added.
                if (uploadedFileCount == 0)
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP33));
            }
            // Saving starts only when extractErrors finds no errors. The IRPWEBP34 notices added
            // below use AppError with false and come after this gate, so they do not stop the
            // save.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                if (((IReadOnlyCollection<IFormFile>)this.Request.Form.Files).Count > 0)
                {
                    // All-vehicle mode saves only the first posted file, and only when it has
                    // content and the supplement had vehicles.
                    if ((string.IsNullOrEmpty(mdlSubmit.vin) || mdlSubmit.vin.Trim() == string.Empty) && mdlSubmit.IsForAllVehicle)
                    {
                        if (vehicleList.Count > 0 && this.Request.Form.Files[0].Length > 0L)
                        {
                            // docType is set only when the first file's field name matches the
                            // control, and an IRPWEBP34 notice naming the document is queued.
                            if (this.Request.Form.Files[0].Name.Contains(fileControlPrefix + "vehicleDocFileControl_Name"))
                            {
                                docType = mdlSubmit.documentName;
                                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPWEBP34), getDocumentFullName(docType)), false));
                            }
                            // The all-vehicle label is appended to both keys with '/' removed, so
                            // it cannot add a directory level to the folder or file name.
                            fileNameSuffix += AppResources.lblForAllVehicle.Replace("/", string.Empty);
                            fileNamePrefix = accountNbr.ToString() + "_" + flNbr.ToString() + "_" + flExpYear.ToString() + "_" + flExpMonth.ToString() + "_" + suppNo.ToString();
                            fileNamePrefix += AppResources.lblForAllVehicle.Replace("/", string.Empty);
                            List<McsIrWebProcessDocDto> webProcessFleetSupportDocList = this._iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos(accountNbr, mdlSubmit.documentName, flExpYear, flNbr, suppNo, -1, flExpMonth, AppResources.lblForAllVehicle, false);
                            // The folder is root + dash key + backslash + docType, giving each
                            // document type its own subfolder. A path outside the root puts the
                            // error into model state and returns at once, before any file is
                            // written; docList is still empty at that point.
                            string path = Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + fileNameSuffix + "\\" + docType;
                            if (!IsInsideUploadFolder(path))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1287, new string[1]
                                {AppResources.lblDocumentType}));
                                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                                mdlSubmit.isdisplayVehicleDocPanel = true;
                                return this.View(ControllerConstants.DisplayPage.WebVehicleDocumentUpload.ToString(), (object)mdlSubmit);
                            }
                            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                            string extension = Path.GetExtension(this.Request.Form.Files[0].FileName);
                            // The sequence number is the count of comma-separated paths already
                            // stored plus one, or 1 for a new row. For example, a stored Path
                            // "x,y" gives 3 and a name like prefix_3_docType.pdf.
                            int fileSeqNo = 1;
                            if (webProcessFleetSupportDocList.Count > 0)
                            {
                                fileSeqNo = webProcessFleetSupportDocList[0].Path.Split(',').Length;
                                ++fileSeqNo;
                            }
                            string newFileName = fileNamePrefix + "_" + fileSeqNo.ToString() + "_" + docType + extension;
                            string fileName = path + "\\" + newFileName;
                            // The full file name is checked again because it adds the prefix and
                            // the extension taken from the uploaded name.
                            if (!IsInsideUploadFolder(fileName))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1287, new string[1]
                                {AppResources.lblDocumentType}));
                                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                                mdlSubmit.isdisplayVehicleDocPanel = true;
                                return this.View(ControllerConstants.DisplayPage.WebVehicleDocumentUpload.ToString(), (object)mdlSubmit);
                            }
                            // An existing file with the same name is deleted first, so saving with
                            // a repeated sequence number replaces it.
                            if (System.IO.File.Exists(fileName))
                                System.IO.File.Delete(fileName);
                            MVCExtensions.SaveAs(this.Request.Form.Files[0], fileName);
                            // The new row is Pending, uses the all-vehicle label as its VIN, and
                            // is stamped with the session's office, user and workstation and the
                            // current local time.
                            McsIrWebProcessDocDto webProcessDocDto = new McsIrWebProcessDocDto();
                            webProcessDocDto.AccountNbr = mdlSubmit.AccountNo.Value;
                            webProcessDocDto.FlNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                            shortValue = mdlSubmit.FltExpYear;
                            webProcessDocDto.FlExpCcyy = shortValue.Value;
                            webProcessDocDto.FlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                            shortValue = mdlSubmit.SupplementNo;
                            webProcessDocDto.SupNbr = shortValue.Value;
                            webProcessDocDto.FileName = newFileName;
                            webProcessDocDto.Path = fileName;
                            webProcessDocDto.DocStatus = Constants.WebprocessingDocStatus.Pending;
                            webProcessDocDto.VinId = AppResources.lblForAllVehicle;
                            webProcessDocDto.DocType = docType;
                            webProcessDocDto.OfficeId = session.OfficeId;
                            webProcessDocDto.LastUpdTs = DateTime.Now;
                            webProcessDocDto.CreateUserid = session.UserId;
                            webProcessDocDto.CreateTs = DateTime.Now;
                            webProcessDocDto.LastUpdUserid = session.UserId;
                            webProcessDocDto.WorkstationId = session.WorkstationId;
                            // With an existing row, Uid1 is carried over, the comma lists are
                            // extended, and the row is updated immediately. Otherwise the row
                            // waits in docList for the batch insert at the end.
                            if (webProcessFleetSupportDocList.Count > 0)
                            {
                                webProcessDocDto.FileName = webProcessFleetSupportDocList[0].FileName + "," + newFileName;
                                webProcessDocDto.Path = webProcessFleetSupportDocList[0].Path + "," + fileName;
                                webProcessDocDto.Uid1 = webProcessFleetSupportDocList[0].Uid1;
                                this._iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocDto(webProcessDocDto);
                            }
                            else
                            {
                                webProcessDocDto.FileName = newFileName;
                                webProcessDocDto.Path = fileName;
                                docList.Add(webProcessDocDto);
                            }
                        }
                    }
                    else if ((string.IsNullOrEmpty(mdlSubmit.vin) || mdlSubmit.vin.Trim() == string.Empty) && mdlSubmit.IsForAllDocument)
                    {
                        if (vehicleList.Count > 0 && this.Request.Form.Files[0].Length > 0L)
                        {
                            if (this.Request.Form.Files[0].Name.Contains(fileControlPrefix + "vehicleDocFileControl_Name"))
                            {
                                docType = mdlSubmit.documentName;
                                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPWEBP34), getDocumentFullName(docType)), false));
                            }
                            fileNameSuffix += AppResources.lblForAllDocument.Replace("/", string.Empty);
                            fileNamePrefix = accountNbr.ToString() + "_" + flNbr.ToString() + "_" + flExpYear.ToString() + "_" + flExpMonth.ToString() + "_" + suppNo.ToString();
                            fileNamePrefix += AppResources.lblForAllDocument.Replace("/", string.Empty);
                            List<McsIrWebProcessDocDto> webProcessFleetSupportDocList = this._iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos(accountNbr, mdlSubmit.documentName, flExpYear, flNbr, suppNo, -1, flExpMonth, AppResources.lblForAllVehicle, false);
                            string path = Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + fileNameSuffix + "\\" + docType;
                            // Same outside-root handling as the all-vehicle branch: the error goes
                            // to model state and the view is returned before anything is written.
                            if (!IsInsideUploadFolder(path))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1287, new string[1]
                                {AppResources.lblDocumentType}));
                                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                                mdlSubmit.isdisplayVehicleDocPanel = true;
                                return this.View(ControllerConstants.DisplayPage.WebVehicleDocumentUpload.ToString(), (object)mdlSubmit);
                            }
                            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                            string extension = Path.GetExtension(this.Request.Form.Files[0].FileName);
                            int fileSeqNo = 1;
                            // Numbered the same way: existing path count plus one, otherwise 1.
                            if (webProcessFleetSupportDocList.Count > 0)
                            {
                                fileSeqNo = webProcessFleetSupportDocList[0].Path.Split(',').Length;
                                ++fileSeqNo;
                            }
                            string newFileName = fileNamePrefix + "_" + fileSeqNo.ToString() + "_" + docType + extension;
                            string fileName = path + "\\" + newFileName;
                            if (!IsInsideUploadFolder(fileName))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1287, new string[1]
                                {AppResources.lblDocumentType}));
                                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                                mdlSubmit.isdisplayVehicleDocPanel = true;
                                return this.View(ControllerConstants.DisplayPage.WebVehicleDocumentUpload.ToString(), (object)mdlSubmit);
                            }
                            if (System.IO.File.Exists(fileName))
                                System.IO.File.Delete(fileName);
                            MVCExtensions.SaveAs(this.Request.Form.Files[0], fileName);
                            McsIrWebProcessDocDto webProcessDocDto = new McsIrWebProcessDocDto();
                            webProcessDocDto.AccountNbr = mdlSubmit.AccountNo.Value;
                            webProcessDocDto.FlNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                            shortValue = mdlSubmit.FltExpYear;
                            webProcessDocDto.FlExpCcyy = shortValue.Value;
                            webProcessDocDto.FlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                            shortValue = mdlSubmit.SupplementNo;
                            webProcessDocDto.SupNbr = shortValue.Value;
                            webProcessDocDto.FileName = newFileName;
                            webProcessDocDto.Path = fileName;
                            webProcessDocDto.DocStatus = Constants.WebprocessingDocStatus.Pending;
                            webProcessDocDto.VinId = AppResources.lblForAllVehicle;
                            webProcessDocDto.DocType = docType;
                            webProcessDocDto.OfficeId = session.OfficeId;
                            webProcessDocDto.LastUpdTs = DateTime.Now;
                            webProcessDocDto.CreateUserid = session.UserId;
                            webProcessDocDto.CreateTs = DateTime.Now;
                            webProcessDocDto.LastUpdUserid = session.UserId;
                            webProcessDocDto.WorkstationId = session.WorkstationId;
                            // Same update-or-queue choice as above: extend and update an existing
                            // row, or queue a new one for the batch insert.
                            if (webProcessFleetSupportDocList.Count > 0)
                            {
                                webProcessDocDto.FileName = webProcessFleetSupportDocList[0].FileName + "," + newFileName;
                                webProcessDocDto.Path = webProcessFleetSupportDocList[0].Path + "," + fileName;
                                webProcessDocDto.Uid1 = webProcessFleetSupportDocList[0].Uid1;
                                this._iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocDto(webProcessDocDto);
                            }
                            else
                            {
                                webProcessDocDto.FileName = newFileName;
                                webProcessDocDto.Path = fileName;
                                docList.Add(webProcessDocDto);
                            }
                        }
                    }
                    else
                    {
                        // VIN mode saves every posted file that has content and whose field name
                        // matches the control. Other fields are skipped with continue, and each
                        // saved file adds its own IRPWEBP34 notice.
                        for (int index = 0; index < this.Request.Form.Files.Count; ++index)
                        {
                            if (this.Request.Form.Files[index].Length > 0L)
                            {
                                if (this.Request.Form.Files[index].Name.Contains(fileControlPrefix + "vehicleDocFileControl_Name"))
                                {
                                    docType = mdlSubmit.documentName;
                                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPWEBP34), getDocumentFullName(docType)), false));
                                }
                                else
                                    continue;
                                // The VIN, with '/' removed, is appended to both keys, so each VIN
                                // gets its own folder.
                                string vinFileNameSuffix = fileNameSuffix + mdlSubmit.vin.Replace("/", string.Empty);
                                string vinFileNamePrefix = fileNamePrefix + mdlSubmit.vin.Replace("/", string.Empty);
                                // The existing row for this VIN and document type is re-queried
                                // for each file.
                                List<McsIrWebProcessDocDto> vinWebProcessDocList = this._iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNbr, flExpYear, flNbr, suppNo, -1, mdlSubmit.documentName, flExpMonth, mdlSubmit.vin, false);
                                string path = Constants.ReportFolderPath.IRP.WebUserDocumentUploadPath + vinFileNameSuffix + "\\" + docType;
                                // Unlike the bulk branches, a path outside the root adds an error
                                // and skips only this file; the remaining files are still
                                // processed, and the error is shown at the end.
                                if (!IsInsideUploadFolder(path))
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1287, new string[1]
                                    {AppResources.lblDocumentType}));
                                    continue;
                                }
                                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                                string extension = Path.GetExtension(this.Request.Form.Files[index].FileName);
                                // Numbering uses the stored row when one exists, otherwise the row
                                // queued earlier in this request. For example, with two files and
                                // no stored row, the first gets 1 and is queued, and the second
                                // sees one path, gets 2, and is appended, giving "n1,n2".
                                int fileSeqNo = 1;
                                if (vinWebProcessDocList.Count > 0)
                                {
                                    fileSeqNo = vinWebProcessDocList[0].Path.Split(',').Length;
                                    ++fileSeqNo;
                                }
                                else if (docList.Count > 0)
                                    fileSeqNo = docList[0].Path.Split(',').Length + 1;
                                string newFileName = vinFileNamePrefix + "_" + fileSeqNo.ToString() + "_" + docType + extension;
                                string fileName = path + "\\" + newFileName;
                                if (!IsInsideUploadFolder(fileName))
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1287, new string[1]
                                    {AppResources.lblDocumentType}));
                                    continue;
                                }
                                if (System.IO.File.Exists(fileName))
                                    System.IO.File.Delete(fileName);
                                MVCExtensions.SaveAs(this.Request.Form.Files[index], fileName);
                                McsIrWebProcessDocDto webProcessDocDto = new McsIrWebProcessDocDto();
                                webProcessDocDto.AccountNbr = mdlSubmit.AccountNo.Value;
                                webProcessDocDto.FlNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                                shortValue = mdlSubmit.FltExpYear;
                                webProcessDocDto.FlExpCcyy = shortValue.Value;
                                webProcessDocDto.FlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                                shortValue = mdlSubmit.SupplementNo;
                                webProcessDocDto.SupNbr = shortValue.Value;
                                webProcessDocDto.DocStatus = Constants.WebprocessingDocStatus.Pending;
                                webProcessDocDto.VinId = mdlSubmit.vin;
                                webProcessDocDto.DocType = docType;
                                webProcessDocDto.OfficeId = session.OfficeId;
                                webProcessDocDto.LastUpdTs = DateTime.Now;
                                webProcessDocDto.CreateUserid = session.UserId;
                                webProcessDocDto.CreateTs = DateTime.Now;
                                webProcessDocDto.LastUpdUserid = session.UserId;
                                webProcessDocDto.WorkstationId = session.WorkstationId;
                                // There are three outcomes: update the stored row with extended
                                // lists, append to the row already queued in docList, or queue a
                                // new row.
                                if (vinWebProcessDocList.Count > 0)
                                {
                                    webProcessDocDto.FileName = vinWebProcessDocList[0].FileName + "," + newFileName;
                                    webProcessDocDto.Path = vinWebProcessDocList[0].Path + "," + fileName;
                                    webProcessDocDto.Uid1 = vinWebProcessDocList[0].Uid1;
                                    this._iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocDto(webProcessDocDto);
                                }
                                else if (docList.Count > 0)
                                {
                                    docList[0].FileName += "," + newFileName;
                                    docList[0].Path += "," + fileName;
                                }
                                else
                                {
                                    webProcessDocDto.FileName = newFileName;
                                    webProcessDocDto.Path = fileName;
                                    docList.Add(webProcessDocDto);
                                }
                            }
                        }
                    }
                }
            }
            // One batch insert covers the new rows from whichever branch ran; rows updated along
            // the way are not in docList.
            if (docList.Count > 0)
                this._iMcsIrWebProcessDocCommandService.insertMcsIrWebProcessDocDtos(docList);
            // Any error or message, including the IRPWEBP34 notices, is copied into model state so
            // the view can show it.
            if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            // The document panel is shown on every outcome of a valid submission.
            mdlSubmit.isdisplayVehicleDocPanel = true;
            return this.View(ControllerConstants.DisplayPage.WebVehicleDocumentUpload.ToString(), (object)mdlSubmit);
        }
        return this.View(ControllerConstants.DisplayPage.WebVehicleDocumentUpload.ToString(), (object)mdlSubmit);
    }
}
