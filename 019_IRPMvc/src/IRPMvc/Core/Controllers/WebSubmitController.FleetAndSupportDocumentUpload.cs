/*
 * Handles two upload actions on the web-submission page: one for fleet documents and one for
 * supporting documents, both for a single account, fleet, expiry and supplement. Each action
 * validates the posted model, the chosen document type and the posted files, collecting every
 * problem in one AppErrors list. Only when that list holds no errors does it write files under a
 * folder built from the account and fleet keys. It then records them through the document command
 * service and re-renders the same page with messages copied into ModelState. Both actions call
 * isWithinFolder before touching disk, to check that the document type name keeps the built paths
 * inside the upload folder.
 */
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Utility.Core.Models;
using Utility.Core.Models.WebProcessing;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Interface;
using Utility.Standard;
using Utility.Core.Extensions;
using Utility.Core.Util;
using IRPServiceLayer.Standard.Enterprise.Service;
using System.IO;
using System.Xml.Linq;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        #region Action Methods

        /// <summary>
        /// Saves fleet-level document files and adds one new document row per saved file.
        /// Validation runs in stages: pending-request check, document type, duplicate type, then
        /// per-file checks. The file loop runs only when no error was found before it. On invalid
        /// ModelState it returns the page without any of this work.
        /// </summary>
        private ActionResult fleet_document_upload(SubmitVM mdlSubmit)
        {
            // check if Page Data is valid
            if (ModelState.IsValid)
            {
                // declare needed vars
                AppErrors errors = new AppErrors();

                // load needed drop downs
                bindAllDropDowns(mdlSubmit);

                // set field visibility
                mdlSubmit.VisiblePropDictionary[_SubmitVMHelper.cIdForController(m => m.OfficeLoc)] = false;

                // load View Data
                Submit_ViewList(mdlSubmit, false);
                // These keys identify the submission and are reused for the lookups, for the
                // folder and file names, and for every DTO built below; the nullable values are
                // read with .Value, so they must be present.
                Int32 AccountNo = mdlSubmit.AccountNo.Value;
                Int16 intFleetNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                Int16 intFleetExpyear = mdlSubmit.FltExpYear.Value;
                Int16 intFleetExpmonth = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                Int16 intSUpplementNo = mdlSubmit.SupplementNo.Value;
                string fileName = string.Empty;
                // The folder name uses dashes and the file prefix uses underscores. For example,
                // account 501, fleet 2, expiry year Y, month 7 and supplement 0 give folder
                // "501-2-Y-7-0" and prefix "501_2_Y_7_0".
                string folderPath = AccountNo.ToString() + "-" + intFleetNbr.ToString() + "-" + intFleetExpyear.ToString() + "-" + intFleetExpmonth.ToString() + "-" + intSUpplementNo.ToString();
                string fileNamePath = AccountNo.ToString() + "_" + intFleetNbr.ToString() + "_" + intFleetExpyear.ToString() + "_" + intFleetExpmonth.ToString() + "_" + intSUpplementNo.ToString();
                string folderName = string.Empty;
                List<McsIrWebProcessDocDto> mcsIrWebProcessDocs = new List<McsIrWebProcessDocDto>();
                // For the ADMINISTRATOR role the request lookup gets an empty user ID in place of
                // the caller's ID; every other role passes its own ID.
                string LoginUserID = webContext.UserId;
                if (webContext.Role == "ADMINISTRATOR")
                {
                 LoginUserID = string.Empty;
                }
                // Fetches the existing web-processing request for these keys so a pending one can
                // block the upload.
                McsIrWebProcessDto mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(AccountNo, intFleetExpyear, intFleetNbr, intSUpplementNo, LoginUserID);

                if (mcsIrWebProcessDto != null)
                {
                    // A request with status "PEN" and a priority flag of No adds GENWEBP20; this
                    // error later stops any file from being saved.
                    if (mcsIrWebProcessDto != null && mcsIrWebProcessDto.StatusInd == "PEN"
                        && StringUtil.equalsIgnoreCase(mcsIrWebProcessDto.PriorityInd, Utility.Standard.Util.Constants.YesNoFlags.NO))
                    {                      
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GENWEBP20));                        
                    }
                }

                // A blank document type fails at once. A non-blank one is used as a folder name
                // and inside the file name, so it is checked against the account folder before
                // use.
                if (StringUtil.isEmptyTrim(mdlSubmit.FleetDocumentName)) { errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1287, new string[] { Utility.Standard.Resources.AppResources.lblDocumentType })); }
                else
                {
                    string fleetDocFolder = ReportFolderPath.IRP.WebUserDocumentUploadPath + folderPath;
                    string fleetDocDirectory = fleetDocFolder + "\\" + mdlSubmit.FleetDocumentName;
                    // Checks both the document type subfolder and a sample file path in it. For
                    // example, a type of "..\x" resolves above the account folder, so the check
                    // fails and GEN1287 is reported.
                    if (!isWithinFolder(fleetDocFolder, fleetDocDirectory, fleetDocDirectory + "\\" + fileNamePath + "_" + mdlSubmit.FleetDocumentName.Trim()))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1287, new string[] { Utility.Standard.Resources.AppResources.lblDocumentType }));
                    }
                }
                // The duplicate check runs only if nothing has failed so far, so a bad document
                // type never reaches the query.
                if (errors.size() == 0)
                {
                    List<McsIrWebProcessDocDto> existingFleetDocDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(AccountNo, intFleetExpyear, intFleetNbr, intSUpplementNo, -1, mdlSubmit.FleetDocumentName, intFleetExpmonth, string.Empty, false).ToList();
                    // Any stored row of this document type for these keys rejects the upload with
                    // GEN1445, which names the type.
                    if (existingFleetDocDtos.Count() > 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1445, new string[] { mdlSubmit.FleetDocumentName }));
                    }
                }

                // An empty file collection is reported here. The loop below also reports IRPWEBP33
                // when no matching file has content.
                if ((Request.Form.Files == null) || (Request.Form.Files.Count <= 0)) { errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP33)); }
                // doc_count becomes the sequence number in the saved file names. It starts at 1,
                // and each saved file increases it after use.
                Int32 doc_count = 1;
                if (Request.Form.Files.Count > 0 && errors.size() == 0)
                {
                    Int32 client_ctx = 0;
                    // Every posted file is checked here, including files from other controls. The
                    // name-length and extension rules apply to all of them, while counting only
                    // applies to fleet-document controls.
                    for (Int32 ctx = 0; ctx < Request.Form.Files.Count; ctx++)
                    {
                        string docName = "";
                        // folderName stays empty, so this matches any form field whose name
                        // contains "fleetDocFileControl".
                        if ((Request.Form.Files[ctx].Name).Contains(folderName + "fleetDocFileControl"))
                        {
                            if (Request.Form.Files[ctx].Length > 0)
                            {
                                // The stored rows of this type are queried again for each matching
                                // non-empty file. When rows exist, the next sequence is their
                                // count plus one. For example, two rows give doc_count 3.
                                List<McsIrWebProcessDocDto> mcsIrWebProcessFleetDocDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(AccountNo, intFleetExpyear, intFleetNbr, intSUpplementNo, -1, mdlSubmit.FleetDocumentName, intFleetExpmonth, string.Empty, false).ToList();
                                if (mcsIrWebProcessFleetDocDtos.Count > 0)
                                {
                                    doc_count = mcsIrWebProcessFleetDocDtos.Count + 1;
                                }
                                // If the next sequence number would exceed
                                // MaxDocumentFileUploadLimit, IRPWEBP69 is added, naming the limit
                                // and the document description.
                                if (doc_count > Constants.UtilSettings.MaxDocumentFileUploadLimit)
                                {
                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP69, new string[] { Constants.UtilSettings.MaxDocumentFileUploadLimit.ToString(), getFleetDocumentDescription(mdlSubmit.FleetDocumentName) }));
                                }
                                // Counts matching files that have content; zero at the end means
                                // nothing usable was uploaded.
                                client_ctx++;
                            }
                            docName = mdlSubmit.FleetDocumentName;
                        }

                        // The length is taken from the file name only, without any client
                        // directory part; over 100 characters adds GEN1417, which names the
                        // document type when the control matched.
                        if (System.IO.Path.GetFileName(Request.Form.Files[ctx].FileName).Length > 100) { errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1417, new string[] { docName })); }
                        if (StringUtil.isNotBlank(Request.Form.Files[ctx].FileName))
                        {
                            // validate - the file must have a valid credential file suffix for upload.
                            if (!StringUtil.equalsIgnoreCaseOr(System.IO.Path.GetExtension(Request.Form.Files[ctx].FileName).ToUpper(),
                                new[]
                                {
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.JPG.ToUpper(),
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.PDF.ToUpper(),
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.JPEG.ToUpper(),
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.GIF.ToUpper(),
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.BMP.ToUpper(),
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.PNG.ToUpper()
                                }))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP32));
                            }
                            // 4194304 bytes is 4 × 1024 × 1024, so any file above 4 MiB adds
                            // GEN1285.
                            if (Request.Form.Files[ctx].Length > 4194304)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1285));
                            }
                        }
                    }
                    if (client_ctx == 0) { errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP33)); }
                }
                // Files are written only when the collected list contains no errors; anything
                // found above stops every save.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    if (Request.Form.Files.Count > 0)
                    {
                        for (Int32 ctx = 0; ctx < Request.Form.Files.Count; ctx++)
                        {
                            // If the current file has a length/size of greater than 0 bytes
                            // then grab the file from the Files collection at the index used in the for/next loop
                            if (Request.Form.Files[ctx].Length > 0)
                            {
                                if ((Request.Form.Files[ctx].Name).Contains(folderName + "fleetDocFileControl"))
                                {
                                    fileName = mdlSubmit.FleetDocumentName;
                                    // Adds IRPWEBP34, formatted with the document type, for each
                                    // saved file. It is built with a false flag and reaches the
                                    // page through the messages check near the end.
                                    errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP34), fileName), false));
                                }
                                else
                                {
                                    continue;
                                }
                                //Creating a physical folder
                                string directoryFolder = ReportFolderPath.IRP.WebUserDocumentUploadPath + folderPath + "\\" + fileName;

                                if (!Directory.Exists(directoryFolder))
                                    Directory.CreateDirectory(directoryFolder);

                                string exenstion = System.IO.Path.GetExtension(Request.Form.Files[ctx].FileName);
                                // The post-increment gives each file in one request its own
                                // number. For example, with doc_count 1, two files become
                                // "..._Type_1.pdf" and "..._Type_2.pdf".
                                string UploadfileName = fileNamePath + "_" + fileName.Trim() + "_" + doc_count++ + exenstion.Trim();
                                string path = directoryFolder + "\\" + UploadfileName;

                                // Any file already at this path is removed first; the stream below
                                // is then opened with FileMode.Create and receives the upload's
                                // bytes.
                                if (System.IO.File.Exists(path))
                                    System.IO.File.Delete(path);

                                using (var fileStream = new FileStream(path, FileMode.Create))
                                {
                                    Request.Form.Files[ctx].CopyTo(fileStream);
                                }

                                // Each saved file gets its own row, marked Pending, with the
                                // stored file name, full path and document type. The audit fields
                                // come from webContext, and both timestamps come from local
                                // DateTime.Now.
                                McsIrWebProcessDocDto mcsIrWebProcessDocDto = new McsIrWebProcessDocDto();

                                mcsIrWebProcessDocDto.AccountNbr = mdlSubmit.AccountNo.Value;
                                mcsIrWebProcessDocDto.FlNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                                mcsIrWebProcessDocDto.FlExpCcyy = mdlSubmit.FltExpYear.Value;
                                mcsIrWebProcessDocDto.FlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                                mcsIrWebProcessDocDto.SupNbr = mdlSubmit.SupplementNo.Value;

                                mcsIrWebProcessDocDto.FileName = UploadfileName;
                                mcsIrWebProcessDocDto.Path = path;
                                mcsIrWebProcessDocDto.VinId = string.Empty;
                                mcsIrWebProcessDocDto.DocType = fileName;
                                mcsIrWebProcessDocDto.DocStatus = WebprocessingDocStatus.Pending;
                                mcsIrWebProcessDocDto.OfficeId = webContext.OfficeId;
                                mcsIrWebProcessDocDto.LastUpdTs = DateTime.Now;
                                mcsIrWebProcessDocDto.CreateUserid = webContext.UserId;
                                mcsIrWebProcessDocDto.CreateTs = DateTime.Now;
                                mcsIrWebProcessDocDto.LastUpdUserid = webContext.UserId;
                                mcsIrWebProcessDocDto.WorkstationId = webContext.WorkstationId;
                                mcsIrWebProcessDocs.Add(mcsIrWebProcessDocDto);
                            }
                        }
                    }
                }
                // Rows are inserted in one call after the loop, and only for files already written
                // to disk.
                if (mcsIrWebProcessDocs.Count > 0)
                {
                    _iMcsIrWebProcessDocCommandService.insertMcsIrWebProcessDocDtos(mcsIrWebProcessDocs);
                }
                // Both informational messages and errors are copied into ModelState so the view
                // can show them.
                if (Constants.AppUtil.extractMessages(errors) != null || Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
                // Both document panels are shown and the document list is rebound, so the page
                // reflects any new rows.
                mdlSubmit.isdisplayVehicleDocPanel = true;
                mdlSubmit.isdisplayFleetDocPanel = true;
                bindDocumentList(mdlSubmit);
                return View(DisplayPage.IRPWEBP14.ToString(), mdlSubmit);
            }
            else
            {
                return View(DisplayPage.IRPWEBP14.ToString(), mdlSubmit);
            }
        }
        /// <summary>
        /// Saves supporting-document files. Unlike the fleet action, it keeps one row per document
        /// type, with the file names and paths of all its files joined by commas in that row. Files
        /// are appended to an existing row, or gathered into one new row that is inserted at the
        /// end.
        /// </summary>
        private ActionResult support_document_upload(SubmitVM mdlSubmit)
        {
            if (ModelState.IsValid)
            {
                // The audit fields on the rows built below come from this session context, not
                // from webContext directly.
                SessionContext sessionContext = webContext.ToSessionContext();

                // declare needed vars
                AppErrors errors = new AppErrors();

                // load needed drop downs
                bindAllDropDowns(mdlSubmit);

                // set field visibility
                mdlSubmit.VisiblePropDictionary[_SubmitVMHelper.cIdForController(m => m.OfficeLoc)] = false;

                // load View Data
                Submit_ViewList(mdlSubmit, false);

                Int32 accountNo = mdlSubmit.AccountNo.Value;
                Int16 intFleetNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                Int16 intFleetExpyear = mdlSubmit.FltExpYear.Value;
                Int16 intFleetExpmonth = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                Int16 intSupplementNo = mdlSubmit.SupplementNo.Value;
                string folderName = string.Empty;
                string FolederPath = accountNo.ToString() + "-" + intFleetNbr.ToString() + "-" + intFleetExpyear.ToString() + "-" + intFleetExpmonth.ToString() + "-" + intSupplementNo.ToString();
                string FilederPath = accountNo.ToString() + "_" + intFleetNbr.ToString() + "_" + intFleetExpyear.ToString() + "_" + intFleetExpmonth.ToString() + "_" + intSupplementNo.ToString();
                string fileName = string.Empty;




                // gridHiddenValues is a '#'-separated string, and its sixth part is taken as the
                // supplement type. For example, "a#b#c#d#e#CWT" splits into six parts, giving
                // "CWT"; with five or fewer parts, SupplementType is left as posted.
                if (mdlSubmit.gridHiddenValues != null)
                {

                    string[] _Data = mdlSubmit.gridHiddenValues.Split('#');

                    if (_Data.Count() > 5)
                    {
                        mdlSubmit.SupplementType = _Data[5].ToString();
                    }

                }



                // The second list collects a new row for this document type when none is stored
                // yet. It stays empty until the save loop adds to it, and it is inserted after the
                // loop.
                List<McsIrWebProcessDocDto> existingSupportDocDtos = new List<McsIrWebProcessDocDto>();
                List<McsIrWebProcessDocDto> mcsIrWebProcessFleetSupportDocDtos = new List<McsIrWebProcessDocDto>();
                if (StringUtil.isEmptyTrim(mdlSubmit.SupportDocumentName)) { errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1287, new string[] { Utility.Standard.Resources.AppResources.lblDocumentType })); }
                else
                {
                    string supportDocFolder = ReportFolderPath.IRP.WebUserDocumentUploadPath + FolederPath;
                    string supportDocDirectory = supportDocFolder + "\\" + mdlSubmit.SupportDocumentName;
                    // Same containment check as for fleet documents, using sequence "_1_" in the
                    // sample file name; only the type name can move the path.
                    if (!isWithinFolder(supportDocFolder, supportDocDirectory, supportDocDirectory + "\\" + FilederPath + "_1_" + mdlSubmit.SupportDocumentName))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1287, new string[] { Utility.Standard.Resources.AppResources.lblDocumentType }));
                    }
                }
                if (errors.size() == 0)
                {
                    // Loads the stored row for this supporting document type, and only its first
                    // entry is checked below.
                    existingSupportDocDtos = _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos(accountNo, mdlSubmit.SupportDocumentName, intFleetExpyear, intFleetNbr, intSupplementNo, -1, intFleetExpmonth, string.Empty, false).ToList();
                    // If the stored row is already Approved, the upload is refused with IRPWEBP56,
                    // which uses the type's full name.
                    if (existingSupportDocDtos.Count > 0 && StringUtil.equalsIgnoreCase(existingSupportDocDtos[0].DocStatus, Utility.Standard.Util.Constants.WebprocessingDocStatus.Approved))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP56, new string[] { string.Empty, getDocumentFullName(mdlSubmit.SupportDocumentName, false) }));
                    }
                    else
                    {
                        // Each comma in FileName separates one saved file. For example, with a
                        // limit of 3, "a.pdf,b.pdf,c.pdf" splits into 3 names, so 3 >= 3 and
                        // IRPWEBP68 is added.
                        var mcsDocPath = existingSupportDocDtos.Count > 0 ? existingSupportDocDtos[0].FileName.Split(',') : null;

                        if (existingSupportDocDtos.Count > 0 && mcsDocPath.Length >= Constants.UtilSettings.MaxDocumentFileUploadLimit)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP68, new string[] { Constants.UtilSettings.MaxDocumentFileUploadLimit.ToString(), getFleetDocumentDescription(mdlSubmit.SupportDocumentName) }));
                        }
                    }
                }

                // Per-file checks run only while nothing has failed; docCount counts non-empty
                // files from controls whose name contains "SupportDocFileControl_Name".
                if (Request.Form.Files.Count > 0 && errors.size() == 0)
                {
                    var docCount = 0;
                    for (var ctx = 0; ctx < Request.Form.Files.Count; ctx++)
                    {
                        string docName = "";
                        if ((Request.Form.Files[ctx].Name).Contains(folderName + "SupportDocFileControl_Name"))
                        {
                            if (Request.Form.Files[ctx].Length > 0)
                            {
                                docCount++;
                            }
                            docName = mdlSubmit.SupportDocumentName;
                        }

                        if (System.IO.Path.GetFileName(Request.Form.Files[ctx].FileName).Length > 100) { errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1417, new string[] { docName })); }
                        if (StringUtil.isNotBlank(Request.Form.Files[ctx].FileName))
                        {
                            // validate - the file must have a valid credential file suffix for upload.
                            if (!StringUtil.equalsIgnoreCaseOr(System.IO.Path.GetExtension(Request.Form.Files[ctx].FileName).ToUpper(),
                                new[]
                                {
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.JPG.ToUpper(),
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.PDF.ToUpper(),
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.JPEG.ToUpper(),
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.GIF.ToUpper(),
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.BMP.ToUpper(),
                                                    Utility.Standard.Util.Constants.CredentialFileSuffix.PNG.ToUpper()
                                }))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP32));
                            }
                            // The size limit is set in megabytes and converted to bytes before
                            // comparing; the error message is formatted with the megabyte value.
                            if (Request.Form.Files[ctx].Length > Constants.AppUtil.convertMegabytetoBytes(Constants.UtilSettings.MaxDocumentFileSizeUploadLimit))
                            {
                                errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1285), Constants.UtilSettings.MaxDocumentFileSizeUploadLimit));
                            }
                        }
                    }
                    // If no matching file has content, IRPWEBP33 is added, which also keeps the
                    // save loop below from running.
                    if (docCount == 0) { errors.addAppError(Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP33)); }
                }
                // Saving starts only when the collected list holds no errors.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {

                    if (Request.Form.Files.Count > 0)
                    {
                        for (int ctx = 0; ctx < Request.Form.Files.Count; ctx++)
                        {
                            // If the current file has a length/size of greater than 0 bytes
                            // then grab the file from the Files collection at the index used in the for/next loop
                            if (Request.Form.Files[ctx].Length > 0)
                            {
                                if ((Request.Form.Files[ctx].Name).Contains(folderName + "SupportDocFileControl_Name"))
                                {
                                    fileName = mdlSubmit.SupportDocumentName;
                                    errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPWEBP34), fileName), false));
                                }
                                else
                                {
                                    continue;
                                }


                                // The stored row is queried again for every saved file. Rows built
                                // in this loop are not inserted until after it, so they are
                                // tracked in the local list.
                                List<McsIrWebProcessDocDto> mcsIrWebProcessFleetSupportDocDtos1 = _iMcsIrWebProcessDocCommandService.getMcsIrWebProcessFleetSupportDocDtos(accountNo, mdlSubmit.SupportDocumentName, intFleetExpyear, intFleetNbr, intSupplementNo, -1, intFleetExpmonth, string.Empty, false).ToList();
                                //Creating a physical folder
                                string directoryFolder = ReportFolderPath.IRP.WebUserDocumentUploadPath + FolederPath + "\\" + fileName;

                                if (!Directory.Exists(directoryFolder))
                                    Directory.CreateDirectory(directoryFolder);

                                string exenstion = System.IO.Path.GetExtension(Request.Form.Files[ctx].FileName);
                                // The sequence number is one more than the number of
                                // comma-separated paths. It comes from the stored row if there is
                                // one, or else from the row being built in this request. For
                                // example, a stored Path "p1,p2" gives sequence 3.
                                int FileSequenceNumber = 1;                                
                                if (mcsIrWebProcessFleetSupportDocDtos1.Count>0)
                                {
                                    var mcsDocPath = mcsIrWebProcessFleetSupportDocDtos1[0].Path.Split(',');
                                    FileSequenceNumber = mcsDocPath.Length;
                                    FileSequenceNumber = FileSequenceNumber + 1;
                                }
                                else if (mcsIrWebProcessFleetSupportDocDtos.Count > 0)
                                {
                                    FileSequenceNumber = mcsIrWebProcessFleetSupportDocDtos[0].Path.Split(',').Length + 1;
                                }
                                // The name has the form "<prefix>_<sequence>_<type><extension>";
                                // the extension is used as returned, with no trimming.
                                string UploadfileName = FilederPath + "_" + FileSequenceNumber + "_" + fileName + exenstion;
                                string path = directoryFolder + "\\" + UploadfileName;

                                // There's no need to create a file stream directly here as the SaveAs method takes care
                                // of this for you, using the path mentioned.

                                if (System.IO.File.Exists(path))
                                    System.IO.File.Delete(path);
                                // Writes the uploaded file to the path through the SaveAs
                                // extension, after any file already at that path has been removed.
                                Utility.Core.Extensions.MVCExtensions.SaveAs(Request.Form.Files[ctx], path);
                                

                                McsIrWebProcessDocDto mcsIrWebProcessDocDto = new McsIrWebProcessDocDto();

                                mcsIrWebProcessDocDto.AccountNbr = mdlSubmit.AccountNo.Value;
                                mcsIrWebProcessDocDto.FlNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                                mcsIrWebProcessDocDto.FlExpCcyy = mdlSubmit.FltExpYear.Value;
                                mcsIrWebProcessDocDto.FlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                                mcsIrWebProcessDocDto.SupNbr = mdlSubmit.SupplementNo.Value;
                                mcsIrWebProcessDocDto.FileName = UploadfileName;
                                mcsIrWebProcessDocDto.Path = path;
                                mcsIrWebProcessDocDto.VinId = string.Empty;
                                mcsIrWebProcessDocDto.DocType = fileName;
                                mcsIrWebProcessDocDto.DocStatus = WebprocessingDocStatus.Pending;
                                mcsIrWebProcessDocDto.OfficeId = sessionContext.OfficeId;
                                mcsIrWebProcessDocDto.LastUpdTs = DateTime.Now;
                                mcsIrWebProcessDocDto.CreateUserid = sessionContext.UserId;
                                mcsIrWebProcessDocDto.CreateTs = DateTime.Now;
                                mcsIrWebProcessDocDto.LastUpdUserid = sessionContext.UserId;
                                mcsIrWebProcessDocDto.WorkstationId = sessionContext.WorkstationId;

                                // With a stored row, this file's name and path are added to the
                                // row's lists. The row's Uid1 is copied onto the DTO, and the
                                // update is sent right away.
                                if (mcsIrWebProcessFleetSupportDocDtos1.Count > 0)
                                {
                                    mcsIrWebProcessDocDto.FileName = mcsIrWebProcessFleetSupportDocDtos1[0].FileName + "," + UploadfileName;
                                    mcsIrWebProcessDocDto.Path = mcsIrWebProcessFleetSupportDocDtos1[0].Path + "," + path;
                                    mcsIrWebProcessDocDto.Uid1 = mcsIrWebProcessFleetSupportDocDtos1[0].Uid1;
                                    _iMcsIrWebProcessDocCommandService.updateMcsIrWebProcessDocDto(mcsIrWebProcessDocDto);
                                }
                                else if (mcsIrWebProcessFleetSupportDocDtos.Count > 0)
                                {
                                    mcsIrWebProcessFleetSupportDocDtos[0].FileName = mcsIrWebProcessFleetSupportDocDtos[0].FileName + "," + UploadfileName;
                                    mcsIrWebProcessFleetSupportDocDtos[0].Path = mcsIrWebProcessFleetSupportDocDtos[0].Path + "," + path;
                                }
                                else
                                {
                                    // The first file of a type with no stored row starts a new
                                    // row, which later files in this request extend.
                                    mcsIrWebProcessDocDto.FileName = UploadfileName;
                                    mcsIrWebProcessDocDto.Path = path;
                                    mcsIrWebProcessFleetSupportDocDtos.Add(mcsIrWebProcessDocDto);

                                }
                            }
                        }
                    }
                }
                // Inserts the one new row gathered in the loop, if any. Files appended to a stored
                // row were already sent through the update call above.
                if (mcsIrWebProcessFleetSupportDocDtos.Count > 0)
                {
                    _iMcsIrWebProcessDocCommandService.insertMcsIrWebProcessDocDtos(mcsIrWebProcessFleetSupportDocDtos);
                }
                if (Constants.AppUtil.extractMessages(errors) != null || Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }

                // For supplement types CWT, CFF, CFN, RTG and RECC the vehicle document panel is
                // hidden; all other types show it.
                if (StringUtil.equalsIgnoreCaseOr(mdlSubmit.SupplementType, "CWT", "CFF",
                    "CFN", "RTG", "RECC"))
                {
                    mdlSubmit.isdisplayVehicleDocPanel = false;
                }
                else
                {
                    mdlSubmit.isdisplayVehicleDocPanel = true; //For Special case renewal, Except above supplement types
                }
                mdlSubmit.isdisplaySupportingDocPanel = true;
                bindDocumentList(mdlSubmit);
                
                return View(DisplayPage.IRPWEBP14.ToString(), mdlSubmit);
            }
            else { // Got some Validation errors 
            return View(DisplayPage.IRPWEBP14.ToString(), mdlSubmit); }
        }

        /// <summary>
        /// Returns true when every path, once resolved by Path.GetFullPath (which removes ".."
        /// segments), lies under folder. The check ignores case.
        /// </summary>
        private static bool isWithinFolder(string folder, params string[] paths)
        {
            try
            {
                string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return paths.All(p => Path.GetFullPath(p).StartsWith(root, StringComparison.OrdinalIgnoreCase));
            }
            catch (ArgumentException)
            {
                // Path.GetFullPath throws ArgumentException, or its subclass
                // ArgumentNullException, for a null, empty or malformed path; any of these counts
                // as outside the folder.
                return false;
            }
        }
        #endregion Action Methods
    }
}
