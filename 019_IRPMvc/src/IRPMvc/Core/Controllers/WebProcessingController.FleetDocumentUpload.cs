/*
 * Handles the upload of fleet-level documents for a web-processing submission and rebuilds the
 * fees summary page afterwards. The upload handler first collects every validation problem into
 * one error list: a document type must be chosen, must stay inside the submission's upload folder,
 * and must not already be recorded, and each posted file's name length, extension and size are
 * checked. Only when no errors were found are the matching files written to disk, each followed by
 * a pending document record, and all records are inserted in one batch. The file also maps
 * document codes to display names, loads and saves submission comments, and prepares the fees
 * summary view for vehicle document upload.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Core;
using System.IO.Compression;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Comments;
using Utility.Core.Models.WebProcessing;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPMvc.Core.Controllers
{
    public partial class WebProcessingController : BaseController
        {
        /// <summary>
        /// Validation, saving and reporting run in a fixed order on the shared appErrors list.
        /// Errors are checked before anything touches the disk. A confirmation entry is added for
        /// each saved file. The batch insert runs only when at least one file was saved. All
        /// entries are then copied into ModelState, and the page is re-rendered in every case.
        /// </summary>
        private ActionResult fleet_document_upload(SubmitVM mdlSubmit)
        {

            // When model binding fails, the same view is returned at once, without binding
            // drop-downs or reloading the document list.
            if (ModelState.IsValid)
            {
                Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();
                // Fill in mandatory information
                bindAllDropDowns(mdlSubmit);

                // We need to do some validation before doing anything. This will happen first.
                mdlSubmit.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController<SubmitVM, string>(_SubmitVMHelper, m => m.OfficeLoc).ToString()] = false;
                Submit_ViewList(mdlSubmit);
                int accountNumber = (int)mdlSubmit.AccountNo;
                short fleetNumber = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                short expiryYear = (short)mdlSubmit.FltExpYear;
                short expiryMonth = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                short supplementNumber = (short)mdlSubmit.SupplementNo;
                // idValue is never assigned after this point, so the name checks below match any
                // form field whose name contains "fleetDocFileControl_Name".
                string idValue = string.Empty;
                // UniqueId names the submission's folder, and UniqId prefixes stored file names.
                // Numbers are not zero-padded, so account 500, fleet 2, month 6 and supplement 1
                // give "500-2-<year>-6-1" here and "500_2_<year>_6_1" below.
                string UniqueId = accountNumber.ToString() + "-" + fleetNumber.ToString() + "-" + expiryYear.ToString() + "-" + expiryMonth.ToString() + "-" + supplementNumber.ToString();

                // UniqId will append strings to it to have unique file names.
                string UniqId = accountNumber.ToString() + "_" + fleetNumber.ToString() + "_" + expiryYear.ToString() + "_" + expiryMonth.ToString() + "_" + supplementNumber.ToString();
                // Holds the document type of the file being saved. It is set only for parts from
                // the fleet document control.
                string mcsIrWebProcessDocDto_DocumentCatalogueType = string.Empty;
                // Collects one record per saved file for the single batch insert. Its count also
                // decides whether a stored name gets an index suffix.
                List<McsIrWebProcessDocDto> lstMcsIrWebProcessDocDto = new List<McsIrWebProcessDocDto>();
                // What filename are we going to be giving?
                if (StringUtil.isEmptyTrim(mdlSubmit.FleetDocumentName))
                {
                    // A blank or whitespace-only document type stops the upload here. No file or
                    // path checks that depend on the type are run.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1287, AppResources.lblDocumentType));
                }
                else
                {
                    // The document type comes from the request and is used as both a folder name
                    // and part of the file name. The two folders and the file path are resolved
                    // and compared against the account folder, so values such as ".." or values
                    // with separators are rejected with the same message used for a missing type.
                    string accountFolder = ReportFolderPath.IRP.WebUserDocumentUploadPath + UniqueId;
                    string docTypeFolder = accountFolder + "\\" + mdlSubmit.FleetDocumentName;
                    string docFilePath = docTypeFolder + "\\" + UniqId + "_" + mdlSubmit.FleetDocumentName;
                    if (!IsPathUnderFolder(accountFolder, docTypeFolder) || !IsPathUnderFolder(accountFolder, docFilePath))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1287, AppResources.lblDocumentType));
                    }
                }
                // The duplicate lookup runs only when the type passed the checks above. Any
                // existing record of this type for the same account, fleet, expiry and supplement
                // blocks a second upload with GEN1445.
                if (appErrors.size() == 0)
                {
                    List<McsIrWebProcessDocDto> existingDocs = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNumber, expiryYear, fleetNumber, supplementNumber, -1, mdlSubmit.FleetDocumentName, expiryMonth, string.Empty, false);
                    if (existingDocs.Count() > 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1445, mdlSubmit.FleetDocumentName));
                    }
                }
                // Per-file checks run only when files were posted and no error exists yet. If the
                // request has no files at all, this block, including the at-least-one-file check,
                // is skipped, and nothing is saved.
                if (Request.Form.Files.Count > 0 && appErrors.size() == 0)
                {
                    int countFiles = 0;
                    for (int i = 0; i < Request.Form.Files.Count; i++)
                    {
                        // fileName stays empty for parts from other controls, so a too-long name
                        // from such a part produces GEN1417 with an empty argument.
                        string fileName = "";
                        // Only non-empty parts from the fleet document control count toward the
                        // required file.
                        if (Request.Form.Files[i].Name.Contains(idValue + "fleetDocFileControl_Name"))
                        {
                            if (Request.Form.Files[i].Length > 0)
                            {
                                ++countFiles;
                            }
                            fileName = mdlSubmit.FleetDocumentName;
                        }
                        // The length limit applies to every posted part. Path.GetFileName removes
                        // any directory part the client sent before the name is measured.
                        if (Path.GetFileName(Request.Form.Files[i].FileName).Length > 100)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1417, fileName));
                        }
                        // Parts with a blank client file name skip the extension and size checks.
                        if (StringUtil.isNotBlank(Request.Form.Files[i].FileName))
                        {
                            // The extension and every allowed suffix are upper-cased before
                            // comparison, so "scan.Pdf" and "scan.PDF" are treated the same.
                            if (!StringUtil.equalsIgnoreCaseOr(Path.GetExtension(Request.Form.Files[i].FileName).ToUpper(), CredentialFileSuffix.JPG.ToUpper(), CredentialFileSuffix.PDF.ToUpper(),
                                CredentialFileSuffix.JPEG.ToUpper(), CredentialFileSuffix.GIF.ToUpper(), CredentialFileSuffix.BMP.ToUpper(), CredentialFileSuffix.PNG.ToUpper()))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP32));
                            }
                            // IFormFile.Length is in bytes, so the limit is 4 MiB (4 × 1024 ×
                            // 1024). A file of exactly 4194304 bytes passes.
                            if (Request.Form.Files[i].Length > 4194304)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1285));
                            }
                        }
                    }
                    // Errors from the loop build up rather than stopping it, so the user sees
                    // every file problem together with the missing-file error.
                    if (countFiles == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP33));
                    }
                }
                // Files are written only when extractErrors finds nothing. The confirmation
                // entries added in the loop are built with a false flag and reported through the
                // same path as errors further down.
                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    if (Request.Form.Files.Count > 0)
                    {
                        for (int i = 0; i < Request.Form.Files.Count; i++)
                        {
                            // Empty parts are skipped before the control-name check, so they never
                            // create a folder or a record.
                            if (Request.Form.Files[i].Length > 0)
                            {
                                if (Request.Form.Files[i].Name.Contains(idValue + "fleetDocFileControl_Name"))
                                {
                                    mcsIrWebProcessDocDto_DocumentCatalogueType = mdlSubmit.FleetDocumentName;
                                    // The confirmation text fills IRPWEBP34 with the fleet
                                    // document description for the type. An unknown code gives an
                                    // empty description.
                                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPWEBP34), getFleetDocumentDescription(mcsIrWebProcessDocDto_DocumentCatalogueType)), false));
                                }
                                else
                                {
                                    // Parts from other controls are skipped before any folder or
                                    // file work.
                                    continue;
                                }

                                // This is the same folder that was checked for containment
                                // earlier, because the catalogue type equals the model's document
                                // type. Directory.CreateDirectory also creates the missing account
                                // folder.
                                string subdirectoryLoc = ReportFolderPath.IRP.WebUserDocumentUploadPath + UniqueId + "\\" + mcsIrWebProcessDocDto_DocumentCatalogueType;
                                if (!Directory.Exists(subdirectoryLoc))
                                    Directory.CreateDirectory(subdirectoryLoc);

                                // The client's extension is kept as sent, case included, in the
                                // stored name.
                                string FileExtension = Path.GetExtension(Request.Form.Files[i].FileName);
                                // The first stored name in a request is fixed per document type:
                                // prefix, type code and the client's extension; later files in the
                                // same request also carry their index. For example,
                                // "500_2_<year>_6_1_SGN.pdf". A new upload of the same type and
                                // extension lands on the same path.
                                string mcsIrWebProcessDocDto_FileName = UniqId + "_" + mcsIrWebProcessDocDto_DocumentCatalogueType + (lstMcsIrWebProcessDocDto.Count > 0 ? "_" + i.ToString() : string.Empty) + FileExtension;
                                // The suffix uses the form index i, not a running count, so
                                // numbers can skip. If the first saved file is at index 0 and the
                                // next is at index 3, the second becomes "..._SGN_3.jpg".
                                string mcsIrWebProcessDocDto_Path = subdirectoryLoc + "\\" + mcsIrWebProcessDocDto_FileName;
                                // Any file already at this path is removed, and FileMode.Create
                                // would also truncate it. A repeat upload with the same name
                                // therefore replaces the old content.
                                if (System.IO.File.Exists(mcsIrWebProcessDocDto_Path))
                                    System.IO.File.Delete(mcsIrWebProcessDocDto_Path);
                                // The using block closes the stream before the record is built, so
                                // the file is complete on disk before it is queued for insert.
                                using (var fileStream = new FileStream(mcsIrWebProcessDocDto_Path, FileMode.Create))
                                {
                                    Request.Form.Files[i].CopyTo(fileStream);
                                }

                                // The record repeats the submission keys by parsing the model
                                // fields again, uses the stored name and full path, and starts
                                // with Pending status. CreateTs and LastUpdTs come from separate
                                // DateTime.Now calls and can differ slightly.
                                McsIrWebProcessDocDto mcsIrWebProcessDocDto = new McsIrWebProcessDocDto();
                                mcsIrWebProcessDocDto.AccountNbr = (int)mdlSubmit.AccountNo;
                                mcsIrWebProcessDocDto.FlNbr = StringUtil.ConvertToShort(mdlSubmit.FleetNbr);
                                mcsIrWebProcessDocDto.FlExpCcyy = (short)mdlSubmit.FltExpYear;
                                mcsIrWebProcessDocDto.FlExpMm = StringUtil.ConvertToShort(mdlSubmit.FltExpMm);
                                mcsIrWebProcessDocDto.SupNbr = (short)mdlSubmit.SupplementNo;
                                mcsIrWebProcessDocDto.FileName = mcsIrWebProcessDocDto_FileName;
                                mcsIrWebProcessDocDto.Path = mcsIrWebProcessDocDto_Path;
                                mcsIrWebProcessDocDto.VinId = string.Empty;
                                mcsIrWebProcessDocDto.DocType = mcsIrWebProcessDocDto_DocumentCatalogueType;
                                mcsIrWebProcessDocDto.DocStatus = WebprocessingDocStatus.Pending;
                                mcsIrWebProcessDocDto.OfficeId = webContext.OfficeId;
                                mcsIrWebProcessDocDto.LastUpdTs = DateTime.Now;
                                mcsIrWebProcessDocDto.CreateUserid = webContext.UserId;
                                mcsIrWebProcessDocDto.CreateTs = DateTime.Now;
                                mcsIrWebProcessDocDto.LastUpdUserid = webContext.UserId;
                                mcsIrWebProcessDocDto.WorkstationId = webContext.WorkstationId;
                                lstMcsIrWebProcessDocDto.Add(mcsIrWebProcessDocDto);
                            }
                        }
                    }
                }

                // One batch insert covers every file saved in this request. Files are already on
                // disk by this point.
                if (lstMcsIrWebProcessDocDto.Count > 0)
                {
                    _iMcsIrWebProcessDocCommandService.insertMcsIrWebProcessDocDtos(lstMcsIrWebProcessDocDto);
                }
                // Confirmation messages and errors both go into ModelState through setModelErrors,
                // so success notices appear in the same place as validation errors.
                if (Utility.Standard.Util.Constants.AppUtil.extractMessages(appErrors) != null
                    || Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                // Both document panels are forced visible. The document list is rebuilt after the
                // insert, so it is read after any new records were added.
                mdlSubmit.isdisplayVehicleDocPanel = true;
                mdlSubmit.isdisplayFleetDocPanel = true;
                bindDocumentList(mdlSubmit);
                return View(ControllerConstants.DisplayPage.FeesSummary.ToString(), mdlSubmit);
            }
            else
            {
                return View(ControllerConstants.DisplayPage.FeesSummary.ToString(), mdlSubmit);

            }
        }
        /// <summary>
        /// Both paths are resolved with Path.GetFullPath, and a trailing separator is added to the
        /// base. For example, base "C:\Up\500" does not accept "C:\Up\5001\x", and a type of "..\x"
        /// resolves outside the base and fails. The length check also rejects a path equal to the
        /// base. Comparison ignores case, and an empty base means the current directory.
        /// </summary>
        private static bool IsPathUnderFolder(string baseFolder, string path)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseFull += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path);
            return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) && full.Length > baseFull.Length;
        }
        /// <summary>
        /// Maps a document code to its display label. Some codes depend on
        /// Constants.UtilSettings.BaseJuris, compared case-insensitively. The switch on docCode is
        /// case-sensitive, and unknown or null codes return an empty string. "POS" and "INS" give
        /// different text here than in getFleetDocumentDescription.
        /// </summary>
        public string getDocumentFullName(string docCode)
        {
            string docFullName = string.Empty;
            switch (docCode)
            {
                case "HVUT":
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                    {
                        docFullName = AppResources.lblTaxesPaid;
                    }
                    else
                    {
                        docFullName = "Form 2290";
                    }
                    break;
                case "BOSL":
                    docFullName = DocumentNames.BillofSale;
                    break;
                case "LSC":
                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "DC", "CT"))
                    {
                        docFullName = AppResources.lblLeaseAgreement;
                    }
                    else
                    {
                        docFullName = DocumentNames.LeaseContract;
                    }
                    break;
                case "REG":
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
                    {
                        docFullName = AppResources.lblCountyRegDoc;
                    }
                    else
                    {
                        docFullName = DocumentNames.CountyRegistration;
                    }
                    break;
                case "TTL":
                    docFullName = "Title Document";
                    break;
                case "INS":
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                    {
                        docFullName = AppResources.lblInsuranceDocument;
                    }
                    else
                    {
                        docFullName = "Insurance Document";
                    }
                    break;
                case "PVT":
                    docFullName = "Privilege Tax";
                    break;
                case "PF4":
                    docFullName = "PSC Form 4";
                    break;
                case "SRF":
                    docFullName = "Safety Responsibility Form";
                    break;
                case "OPR":
                    docFullName = "Owner Permission to Register";
                    break;
                case "INR":
                    docFullName = "Inspection Report";
                    break;
                case "POS":
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        docFullName = "Proof of Sale";
                    }
                    else
                    {
                        docFullName = "Property Tax";
                    }
                    break;
                case "IFC":
                    docFullName = "Inspection Fee Compliance";
                    break;
                case "FADI":
                    docFullName = "Federal Annual DOT Inspection";
                    break;
                case "VI":
                    docFullName = "VIN Verification";
                    break;
                case "INQ":
                    docFullName = "Inspector Qualifications";
                    break;
                case "SLI":
                    docFullName = "Salvage Inspection";
                    break;
                case "PLDT":
                    docFullName = "Permit Letter For Dump Trucks";
                    break;
                case "POW":
                    docFullName = "Proof Of Ownership";
                    break;
                case "PLRTN":
                    docFullName = AppResources.lblplatereturndocument;
                    break;
                case "EDS":
                    docFullName = AppResources.lblEstimatedDistanceDocument;
                    break;
                case "CBR":
                    docFullName = AppResources.lblCurrentBaseStateRegDocument;
                    break;
                case "TRL":
                    docFullName = "Terminated Lease";
                    break;
                case "POT":
                    docFullName = "Proof of Totalled";
                    break;
            }
            return docFullName;
        }
        /// <summary>
        /// Gives the fleet document description used in the upload confirmation. Unknown or null
        /// codes give an empty string. "INSF" follows the jurisdiction rule that "INS" follows in
        /// getDocumentFullName, while "INS" here is fixed text. The non-CT "S15" text ends with a
        /// space.
        /// </summary>
        public string getFleetDocumentDescription(string docType)
        {
            string docDescription = string.Empty;
            switch (docType)
            {
                case "SGN":
                    docDescription = DocumentNames.SignaturePage;
                    break;
                case "POA":
                    docDescription = "Power Of Attorney";
                    break;
                case "AMR":
                    docDescription = "Agreement to Prepare and Maintain Records";
                    break;
                case "S15":
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                    {
                        docDescription = AppResources.lblIRPSchedule;
                    }
                    else
                    {
                        docDescription = "IRP Schedule A/E ";
                    }
                    break;
                case "POS":
                    docDescription = "Property Tax";
                    break;
                case "CWR":
                    docDescription = "Certification of Pellavel Established Place of Business or Residency";
                    break;
                case "DAU":
                    docDescription = "Designated Authority";
                    break;
                case "IRF":
                    docDescription = "IRP Requirements Form";
                    break;
                case "SOU":
                    docDescription = "Statement of Understanding";
                    break;
                case "ITA":
                    docDescription = "Installment Agreement";
                    break;
                case "DIC":
                    docDescription = "Distance Certification";
                    break;
                case "INSF":
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                    {
                        docDescription = AppResources.lblInsuranceDocument;
                    }
                    else
                    {
                        docDescription = "Insurance Document";
                    }
                    break;
                case "ELD":
                    docDescription = "ELD Certification";
                    break;
                case "IRP31":
                    docDescription = "IRP - 31";
                    break;
                case "VDOT":
                    docDescription = "Verification of DOT";
                    break;
                case "VOSOS":
                    docDescription = "Verification of Secretary #/Proof of social Security#";
                    break;
                case "PPUCR":
                    docDescription = "Proof of Paid UCR";
                    break;
                case "IDOCP":
                    docDescription = "Driver's licence or ID of contact person";
                    break;
                case "INS":
                    docDescription = "Insurance";
                    break;
                case "PBQUE":
                    docDescription = DocumentNames.PlaceOfBusinessQues;
                    break;
                case "LAUTH":
                    docDescription = DocumentNames.LetterOfAuthentication;
                    break;
                case "BSREG":
                    docDescription = DocumentNames.BusinessRegistration;
                    break;
            }
            return docDescription;
        }

        /// <summary>
        /// Loads "SUB" comments for the submission's account, fleet, expiry and supplement.
        /// External users see only comments they last updated or comments with access level "P".
        /// Both branches create a fresh view model with an empty "SUB" edit comment, and the list
        /// is replaced only when comments exist.
        /// </summary>
        public void setCommentsinModel(SubmitVM mdlSubmit)
        {
            List<CommentDtoVO> dto = _iCommentQueryService.getCommentDtosForIRP(-1, (int)mdlSubmit.AccountNo,
                StringUtil.ConvertToInt(mdlSubmit.FleetNbr), StringUtil.ConvertToInt(mdlSubmit.FltExpYear),
                StringUtil.ConvertToInt(mdlSubmit.FltExpMm), StringUtil.ConvertToInt(mdlSubmit.SupplementNo),
                -1, "SUB", AppType.IRP, -1);

            if (!webContext.IsInternal)
                dto = dto.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();

            if (dto.Count > 0)
            {
                mdlSubmit.commentsVM1 = new CommentsVM { editComment = new CommentsModel { commentType = "SUB" }, CommentList = new List<CommentsModel>() };
                mdlSubmit.commentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(dto).ToVMs();
            }
            else
            {
                mdlSubmit.commentsVM1 = new CommentsVM { editComment = new CommentsModel { commentType = "SUB" }, CommentList = new List<CommentsModel>() };

            }
        }
        /// <summary>
        /// Saves the comments held in commentsVM1 as "SUB" comments under the vehicle transaction
        /// log. When there is no comments view model, an empty list is passed.
        /// </summary>
        public void insertUpdateComments(SubmitVM mdlSubmit)
        {

            // Set up the parameters we need.
            Utility.Standard.Util.SessionContext sessionContext = webContext.ToSessionContext();
            List<CommentDtoVO> lstDocLevelCommentDtoVO = (mdlSubmit.commentsVM1 == null) ? new List<CommentDtoVO>()
                : mdlSubmit.commentsVM1.getCommentList();
            _iCommentCommandService.insertupdateCommentDto(Utility.Standard.Util.AppType.IRP, sessionContext,
                lstDocLevelCommentDtoVO, -1, -1, "SUB", GenServiceLayer.Standard.Util.TransLog.VEHICLE);
        }
        /// <summary>
        /// Prepares the fees summary view with the vehicle document panel open. It loads the user's
        /// web-process record for the submission, builds a '#'-joined key string from it, and reads
        /// the supplement type back from that string. It also fills the legal name and reports
        /// status for external users.
        /// </summary>
        [NonAction]
        private ActionResult Vehicle_Upload_Select(SubmitVM mdlSubmit)
        {
            if (StringUtil.equalsIgnoreCase(mdlSubmit.grid_target, "GridData") || !webContext.IsInternal || webContext.IsInternal)
            {
                {

                    Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();
                    mdlSubmit.isdisplayVehicleDocPanel = true;
                    Submit_ViewList(mdlSubmit);

                    // For external users the grid argument is used first. It is replaced whenever
                    // the web-process record is found.
                    if (!webContext.IsInternal) mdlSubmit.gridHiddenValues = mdlSubmit.grid_argument;
                    McsIrWebProcessDto mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(StringUtil.ConvertToInt(mdlSubmit.AccountNo), StringUtil.ConvertToShort(mdlSubmit.FltExpYear), StringUtil.ConvertToShort(mdlSubmit.FleetNbr), StringUtil.ConvertToShort(mdlSubmit.SupplementNo), webContext.UserId);

                    if (mcsIrWebProcessDto != null)
                    {
                        FleetDto fltDto = _iFleetQueryService.getFleet(mcsIrWebProcessDto.AccountNbr, mcsIrWebProcessDto.FlNbr, mcsIrWebProcessDto.getFltExpCcyy(), mcsIrWebProcessDto.FlExpMm);// taken from the web processing service directly.

                        string fltType = (fltDto != null ? fltDto.FltType : string.Empty);
                        // The key string is made of seven fields in order: account, fleet, expiry
                        // year, month, supplement, supplement type and fleet type. For example,
                        // "500#2#<year>#6#1#A#T" gives data[5] = "A" below. The fleet type is
                        // empty when the fleet lookup returns null.
                        mdlSubmit.gridHiddenValues = mcsIrWebProcessDto.AccountNbr.ToString() + "#" +
                                                  mcsIrWebProcessDto.FlNbr.ToString() + "#" +
                                                  mcsIrWebProcessDto.getFltExpCcyy().ToString() + "#" +
                                                  mcsIrWebProcessDto.FlExpMm.ToString() + "#" +
                                                  mcsIrWebProcessDto.SupNbr.ToString() + "#" +
                                                  mcsIrWebProcessDto.SupTypeInd.ToString() + "#" + fltType;

                    }
                    bindDocumentList(mdlSubmit);

                    // The legal name is looked up through the account's getCan value and the
                    // client record. The name is left unchanged when no client is found.
                    int can = _iAccountQueryService.getCan(StringUtil.ConvertToInt(mdlSubmit.AccountNo));
                    EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                    if (entClientDto != null)
                        mdlSubmit.LegalName = entClientDto.bussClient.BussName;

                    if (mdlSubmit != null && mdlSubmit.gridHiddenValues != null)
                    {
                        string gridData = mdlSubmit.gridHiddenValues;
                        string[] data = gridData.Split('#');
                        string supType = string.Empty;

                        // Index 5 needs at least six parts. A shorter grid argument leaves
                        // SupplementType unchanged.
                        if (data.Count() > 5)
                        {
                            supType = data[5];
                            mdlSubmit.SupplementType = supType;
                        }

                    }
                    // The vehicle panel flag is set at the start of this method, so every external
                    // user gets this notice. It uses the GEN1285 text with "[E]" changed to "[I]"
                    // and is added with a false flag.
                    if (mdlSubmit.isdisplayVehicleDocPanel || mdlSubmit.isdisplayFleetDocPanel)
                    {
                        if (!webContext.IsInternal)
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1285).Replace("[E]", "[I]"), false));
                        }
                    }
                    // For external users, a record with status "CLS" or "PEN" marks the submission
                    // as submitted. The record's supplement type then replaces any value taken
                    // from the key string.
                    if (!webContext.IsInternal)
                    {
                        if (mcsIrWebProcessDto != null && StringUtil.equalsIgnoreCaseOr(mcsIrWebProcessDto.StatusInd, "CLS", "PEN"))
                        {
                            mdlSubmit.isSubmitted = true;
                        }
                        if (mcsIrWebProcessDto != null)
                            mdlSubmit.SupplementType = mcsIrWebProcessDto.SupTypeInd;
                    }
                    if (Utility.Standard.Util.Constants.AppUtil.extractMessages(appErrors) != null || Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                    getIsPending(mdlSubmit);
                    return View(ControllerConstants.DisplayPage.FeesSummary.ToString(), mdlSubmit);
                }
            }
            else
                return View(ControllerConstants.DisplayPage.FeesSummary.ToString(), mdlSubmit);

        }
    }
}
